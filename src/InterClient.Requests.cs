/*
 * Builds and sends the client's outgoing requests over the game socket. Each public method gets a
 * little-endian buffer from BuildBA that starts with a 16-bit message type, then appends its
 * arguments in a fixed order: numbers as 32-bit ints and strings as UTF-8 ended by a zero byte
 * through writeString. SendMsg then adds a 4-byte header built from the length, transforms the
 * body with position-dependent XOR keys and starts an asynchronous send, holding sendMutex while
 * it does. A few requests also update shared client state before sending: the movement step
 * counter, the skill timestamps and send tag, the use-item tag and the ping watchdog. readString
 * is the reading counterpart of writeString.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Net.Sockets;

namespace InterMsg
{
    public partial class InterClient
    {
        /// <summary>
        /// Text longer than 511 characters is cut to its first 511 UTF-16 characters before
        /// encoding, so the UTF-8 byte count can still exceed 511. pos is written after the
        /// string's zero terminator, and a null msg throws at msg.Length before anything is sent.
        /// </summary>
        public void NormalChat(string msg, int pos)
        {
            ByteArray byteArray = BuildBA(12608);
            if (msg.Length > 511)
            {
                msg = msg.Substring(0, 511);
            }
            writeString(byteArray, msg);
            byteArray.writeInt(pos);
            SendMsg(byteArray);
        }

        public void MapChat(string msg, int pos)
        {
            // Builds its header inline instead of calling BuildBA, but the result is the same: a
            // little-endian buffer that begins with the type short, followed by the same
            // text-then-pos layout as NormalChat.
            ByteArray byteArray = new ByteArray();
            byteArray.endian = Endian.LITTLE_ENDIAN;
            byteArray.writeShort(12544);
            if (msg.Length > 511)
            {
                msg = msg.Substring(0, 511);
            }
            writeString(byteArray, msg);
            byteArray.writeInt(pos);
            SendMsg(byteArray);
        }

        public void PrivateChat(string target, string msg, int pos)
        {
            ByteArray byteArray = BuildBA(12560);
            // Only msg is truncated; the target name is written in full, ahead of the message.
            writeString(byteArray, target);
            if (msg.Length > 511)
            {
                msg = msg.Substring(0, 511);
            }
            writeString(byteArray, msg);
            byteArray.writeInt(pos);
            SendMsg(byteArray);
        }

        public void WorldChat(string msg, int pos)
        {
            ByteArray byteArray = BuildBA(12640);
            if (msg.Length > 511)
            {
                msg = msg.Substring(0, 511);
            }
            writeString(byteArray, msg);
            byteArray.writeInt(pos);
            SendMsg(byteArray);
        }

        public void HornChat(string msg, int pos)
        {
            ByteArray byteArray = BuildBA(12624);
            // The limit here is 256, not 511, so a 300-character message sends only its first 256
            // characters.
            if (msg.Length > 256)
            {
                msg = msg.Substring(0, 256);
            }
            writeString(byteArray, msg);
            byteArray.writeInt(pos);
            SendMsg(byteArray);
        }

        public void VcoinShopList(int shop_id, int flags)
        {
            // The server reads fields in the order they are written, so shop_id must stay ahead of
            // flags.
            ByteArray byteArray = BuildBA(13200);
            byteArray.writeInt(shop_id);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }

        public void GuildChat(string msg, int pos)
        {
            ByteArray byteArray = BuildBA(12576);
            if (msg.Length > 511)
            {
                msg = msg.Substring(0, 511);
            }
            writeString(byteArray, msg);
            byteArray.writeInt(pos);
            SendMsg(byteArray);
        }

        public void GetChartInfo(int chart_type, int page)
        {
            ByteArray byteArray = BuildBA(15184);
            byteArray.writeInt(chart_type);
            byteArray.writeInt(page);
            SendMsg(byteArray);
        }

        public void GroupDisband()
        {
            // The body is only the 2-byte type, so SendMsg sees a length of 2: it encrypts no
            // whole 4-byte blocks and two tail bytes.
            ByteArray byteArray = BuildBA(14465);
            SendMsg(byteArray);
        }

        public void PushHuntLifeReq(int type, int param)
        {
            ByteArray byteArray = BuildBA(16284);
            byteArray.writeInt(type);
            byteArray.writeInt(param);
            SendMsg(byteArray);
        }

        public void InfoItemExchange(int pos, int type_id, int exchange_type)
        {
            // Same three-int layout as ItemExchange; only the message type differs.
            ByteArray byteArray = BuildBA(13936);
            byteArray.writeInt(pos);
            byteArray.writeInt(type_id);
            byteArray.writeInt(exchange_type);
            SendMsg(byteArray);
        }

        public void ItemExchange(int pos, int type_id, int exchange_type)
        {
            ByteArray byteArray = BuildBA(13952);
            byteArray.writeInt(pos);
            byteArray.writeInt(type_id);
            byteArray.writeInt(exchange_type);
            SendMsg(byteArray);
        }

        public void DirectFly(int id)
        {
            ByteArray byteArray = BuildBA(13408);
            byteArray.writeInt(id);
            SendMsg(byteArray);
        }

        public void SteelEquip(int pos, int type_id)
        {
            ByteArray byteArray = BuildBA(14928);
            byteArray.writeInt(pos);
            byteArray.writeInt(type_id);
            SendMsg(byteArray);
        }

        public void ProtectEquip(int pos, int type_id)
        {
            ByteArray byteArray = BuildBA(13984);
            byteArray.writeInt(pos);
            byteArray.writeInt(type_id);
            SendMsg(byteArray);
        }

        public void TradeInvite(string target_player_name)
        {
            // The name goes out as UTF-8 with a trailing zero byte; an empty name still sends that
            // single zero byte.
            ByteArray byteArray = BuildBA(13568);
            writeString(byteArray, target_player_name);
            SendMsg(byteArray);
        }

        public void AddDepotSlot(int num)
        {
            ByteArray byteArray = BuildBA(15104);
            byteArray.writeInt(num);
            SendMsg(byteArray);
        }

        public void FreshGift()
        {
            ByteArray byteArray = BuildBA(15216);
            SendMsg(byteArray);
        }

        public void AgreeTradeInvite(string inviter)
        {
            ByteArray byteArray = BuildBA(13584);
            writeString(byteArray, inviter);
            SendMsg(byteArray);
        }

        public void GroupPickMode()
        {
            ByteArray byteArray = BuildBA(14448);
            SendMsg(byteArray);
        }

        public void GetItemDesp(int item_id, string item_name, int force)
        {
            // The field order is id, zero-terminated name, then force; reordering would shift
            // every field that follows the string.
            ByteArray byteArray = BuildBA(13968);
            byteArray.writeInt(item_id);
            writeString(byteArray, item_name);
            byteArray.writeInt(force);
            SendMsg(byteArray);
        }

        public void GetItemDesp(int item_id, string item_name)
        {
            // Convenience overload that always sends force as 0.
            GetItemDesp(item_id, item_name, 0);
        }

        public void CloseTrade()
        {
            ByteArray byteArray = BuildBA(13600);
            SendMsg(byteArray);
        }

        public void TradeAddGameMoney(int val)
        {
            // val is sent as a signed 32-bit int with no range check here, so negative values go
            // out unchanged.
            ByteArray byteArray = BuildBA(13632);
            byteArray.writeInt(val);
            SendMsg(byteArray);
        }

        public void TradeAddVcoin(int val)
        {
            ByteArray byteArray = BuildBA(13664);
            byteArray.writeInt(val);
            SendMsg(byteArray);
        }

        public void TradeSubmit()
        {
            ByteArray byteArray = BuildBA(13616);
            SendMsg(byteArray);
        }

        public void TradeAddItem(int pos, int type_id)
        {
            // pos and type_id travel together, like in the other item requests here, and the pair
            // is sent exactly as given.
            ByteArray byteArray = BuildBA(13728);
            byteArray.writeInt(pos);
            byteArray.writeInt(type_id);
            SendMsg(byteArray);
        }

        public void Turn(int dir)
        {
            ByteArray byteArray = BuildBA(12832);
            byteArray.writeInt(dir);
            SendMsg(byteArray);
        }

        public void freshHPMP()
        {
            ByteArray byteArray = BuildBA(12928);
            SendMsg(byteArray);
        }

        public void Walk(int dir, int newx, int newy)
        {
            // Walk, SlowWalk and Run all advance the same mMoveStep counter before writing it, so
            // every movement message of any kind carries a number one higher than the last one
            // sent.
            mMoveStep++;
            ByteArray byteArray = new ByteArray();
            byteArray.endian = Endian.LITTLE_ENDIAN;
            byteArray.writeShort(12800);
            // This layout is y, x, time, dir, step; Run writes the same values in a different
            // order, so each message type's field order must be kept as is.
            byteArray.writeInt(newy);
            byteArray.writeInt(newx);
            byteArray.writeUnsignedInt(getcurtime());
            byteArray.writeInt(dir);
            byteArray.writeInt(mMoveStep);
            SendMsg(byteArray);
        }

        public void SlowWalk(int dir, int newx, int newy)
        {
            mMoveStep++;
            // SlowWalk also stores its step number in mRunTag, which Walk and Run leave unchanged.
            mRunTag = mMoveStep;
            ByteArray byteArray = new ByteArray();
            byteArray.endian = Endian.LITTLE_ENDIAN;
            byteArray.writeShort(13509);
            byteArray.writeInt(newy);
            byteArray.writeInt(newx);
            byteArray.writeUnsignedInt(getcurtime());
            byteArray.writeInt(dir);
            byteArray.writeInt(mMoveStep);
            SendMsg(byteArray);
        }

        public void Run(int dir, int newx, int newy)
        {
            mMoveStep++;
            ByteArray byteArray = new ByteArray();
            byteArray.endian = Endian.LITTLE_ENDIAN;
            byteArray.writeShort(12816);
            // Run writes the step first, then dir, y, x and the time. This differs from Walk's
            // order even though the values are the same.
            byteArray.writeInt(mMoveStep);
            byteArray.writeInt(dir);
            byteArray.writeInt(newy);
            byteArray.writeInt(newx);
            byteArray.writeUnsignedInt(getcurtime());
            SendMsg(byteArray);
        }

        public void Fly(string maptag, int newx, int newy, int level = 1, string npcname = "", int type = 0)
        {
            // With the defaults, level is sent as 1, npcname as a lone zero byte, and type as 0.
            ByteArray byteArray = BuildBA(16273);
            writeString(byteArray, maptag);
            byteArray.writeInt(newx);
            byteArray.writeInt(newy);
            byteArray.writeInt(level);
            writeString(byteArray, npcname);
            byteArray.writeInt(type);
            SendMsg(byteArray);
        }

        public void UseSkill(int skill_type, int paramX, int paramY, uint paramID, int auto = 0)
        {
            // A skill type of 0 is replaced by 100 before throttling and sending, so both values
            // share one timestamp entry and go out as 100.
            if (skill_type == 0)
            {
                skill_type = 100;
            }
            // Throttle: if this skill was sent before, a near skill (by InterSkill.IsNearSkill)
            // needs at least 600 getcurtime units since that send and any other skill needs 1000,
            // or the call returns silently and changes nothing. For example, last send 5000 and
            // now 5400 means a near skill is dropped, because 400 < 600.
            if (mSkillTimeRecord.ContainsKey(skill_type))
            {
                if (InterSkill.IsNearSkill(skill_type))
                {
                    if (getcurtime() - mSkillTimeRecord[skill_type] < 600)
                    {
                        return;
                    }
                }
                else
                {
                    if (getcurtime() - mSkillTimeRecord[skill_type] < 1000)
                    {
                        return;
                    }
                }
            }
            // The timestamp is updated only on the paths that actually send, so dropped calls do
            // not push the cooldown window forward.
            mSkillTimeRecord[skill_type] = getcurtime();
            // mSkillSendTag goes up once per skill message sent and is written after the target
            // id, so each sent skill carries a distinct, increasing tag.
            mSkillSendTag++;
            ByteArray byteArray = BuildBA(12880);
            byteArray.writeInt(skill_type);
            byteArray.writeInt(paramX);
            byteArray.writeInt(paramY);
            byteArray.writeUnsignedInt(paramID);
            byteArray.writeInt(mSkillSendTag);
            byteArray.writeUnsignedInt(getcurtime());
            byteArray.writeInt(auto);
            SendMsg(byteArray);
        }

        public void CollectPlant(uint paramID)
        {
            ByteArray byteArray = BuildBA(12976);
            byteArray.writeUnsignedInt(paramID);
            SendMsg(byteArray);
        }

        public void Attack(int param)
        {
            ByteArray byteArray = BuildBA(12848);
            byteArray.writeInt(param);
            SendMsg(byteArray);
        }

        public void NpcTalk(int npcid, string param)
        {
            ByteArray byteArray = BuildBA(13312);
            // The int id is reinterpreted as unsigned, keeping its bits: -1 goes out as
            // 4294967295.
            byteArray.writeUnsignedInt((uint)npcid);
            writeString(byteArray, param);
            SendMsg(byteArray);
        }

        public void IconTalk(string npcname, string map, string param)
        {
            ByteArray byteArray = BuildBA(13316);
            // Three zero-terminated strings follow each other with no lengths, so the order
            // npcname, map, param is the only way to tell them apart.
            writeString(byteArray, npcname);
            writeString(byteArray, map);
            writeString(byteArray, param);
            SendMsg(byteArray);
        }

        public void LeaveGuild()
        {
            ByteArray byteArray = BuildBA(14256);
            SendMsg(byteArray);
        }

        public void ItemTalk(int item_id, int seed, string param)
        {
            ByteArray byteArray = BuildBA(13920);
            // Two ints come before the string here, unlike NpcTalk, where the string comes after a
            // single id.
            byteArray.writeInt(item_id);
            byteArray.writeInt(seed);
            writeString(byteArray, param);
            SendMsg(byteArray);
        }

        public void NpcShop(uint npcid, int page)
        {
            ByteArray byteArray = BuildBA(13328);
            // npcid is already unsigned here, unlike NpcTalk, which casts from int.
            byteArray.writeUnsignedInt(npcid);
            byteArray.writeInt(page);
            SendMsg(byteArray);
        }

        public void NpcBuy(uint npcid, int page, int pos, int good_id, int type_id, int num)
        {
            ByteArray byteArray = BuildBA(13360);
            byteArray.writeUnsignedInt(npcid);
            byteArray.writeInt(page);
            byteArray.writeInt(pos);
            byteArray.writeInt(good_id);
            byteArray.writeInt(type_id);
            byteArray.writeInt(num);
            SendMsg(byteArray);
        }

        public void InfoPlayer(string player_name)
        {
            // Before requesting a player's info, the cached equipment window at key 0 is emptied,
            // so entries from an earlier query are gone before the request goes out.
            if (mTargetEquipWindow.ContainsKey(0))
            {
                mTargetEquipWindow[0].Clear();
            }
            // The lock on mMap.mMiniGhosts keeps other code that locks the same dictionary from
            // changing it while it is enumerated. Enumerating a Dictionary while it is being
            // modified throws.
            lock (mMap.mMiniGhosts)
            {
                foreach (uint current in mMap.mMiniGhosts.Keys)
                {
                    InterGhost ghost = mMap.mMiniGhosts[current];
                    // The info items are cleared for every ghost whose name matches and also for
                    // the ghost stored under key 0, whatever its name.
                    if (ghost.mName == player_name || current == 0u)
                    {
                        ghost.mInfoItems.Clear();
                    }
                }
            }
            ByteArray byteArray = BuildBA(12944);
            writeString(byteArray, player_name);
            SendMsg(byteArray);
        }

        public void NpcRepair(uint npcid, int pos, int type_id, int flags)
        {
            ByteArray byteArray = BuildBA(13344);
            byteArray.writeUnsignedInt(npcid);
            byteArray.writeInt(pos);
            byteArray.writeInt(type_id);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }

        public void PickUp(uint itemid)
        {
            ByteArray byteArray = BuildBA(12864);
            byteArray.writeUnsignedInt(itemid);
            SendMsg(byteArray);
        }

        public void UpdateChinaLimit(string id, string name, int type)
        {
            ByteArray byteArray = BuildBA(15152);
            // Two zero-terminated strings followed by an int; the int can only be located after
            // both terminators.
            writeString(byteArray, id);
            writeString(byteArray, name);
            byteArray.writeInt(type);
            SendMsg(byteArray);
        }

        public void EquipReRandAdd(int posEquip, int posAdd)
        {
            // The equipment position comes first and the additive item's position second; both are
            // plain slot numbers passed through unchanged.
            ByteArray byteArray = BuildBA(14880);
            byteArray.writeInt(posEquip);
            byteArray.writeInt(posAdd);
            SendMsg(byteArray);
        }

        public void ReqEquipData(int pos, int level)
        {
            ByteArray byteArray = BuildBA(13507);
            byteArray.writeInt(pos);
            byteArray.writeInt(level);
            SendMsg(byteArray);
        }

        public void EquipClean(int posEquip)
        {
            ByteArray byteArray = BuildBA(14944);
            byteArray.writeInt(posEquip);
            SendMsg(byteArray);
        }

        public void EquipExchangeUpgrade(int posEquipFrom, int posEquipTo, int posAdd, int payType)
        {
            // The source, target and additive positions are followed by payType, all as 32-bit
            // ints in this order.
            ByteArray byteArray = BuildBA(14896);
            byteArray.writeInt(posEquipFrom);
            byteArray.writeInt(posEquipTo);
            byteArray.writeInt(posAdd);
            byteArray.writeInt(payType);
            SendMsg(byteArray);
        }

        public void EquipPrayerUpgrade(int posEquip, int type)
        {
            ByteArray byteArray = BuildBA(13497);
            byteArray.writeInt(posEquip);
            byteArray.writeInt(type);
            SendMsg(byteArray);
        }

        public void SwithSlaveAIMode()
        {
            ByteArray byteArray = BuildBA(13184);
            SendMsg(byteArray);
        }

        public void GroupChat(string msg, int pos)
        {
            ByteArray byteArray = BuildBA(12592);
            // Uses the same 511-character cut and text-then-pos layout as the other chat requests.
            if (msg.Length > 511)
            {
                msg = msg.Substring(0, 511);
            }
            writeString(byteArray, msg);
            byteArray.writeInt(pos);
            SendMsg(byteArray);
        }

        public void TaskClick(int task_id, string param)
        {
            ByteArray byteArray = BuildBA(13152);
            byteArray.writeInt(task_id);
            writeString(byteArray, param);
            SendMsg(byteArray);
        }

        public void SplitItem(int position, int type_id, int num)
        {
            ByteArray byteArray = BuildBA(13511);
            byteArray.writeInt(position);
            byteArray.writeInt(type_id);
            byteArray.writeInt(num);
            SendMsg(byteArray);
        }

        public void BagUseItem(int position, int type_id, int use_count = 1)
        {
            ByteArray byteArray = BuildBA(13824);
            // mUseItemSendTag is incremented just before it is written, so the first use after it
            // starts at zero sends 1. With the default use_count, one item is requested.
            byteArray.writeInt(position);
            byteArray.writeInt(type_id);
            byteArray.writeInt(use_count);
            mUseItemSendTag++;
            byteArray.writeInt(mUseItemSendTag);
            SendMsg(byteArray);
        }

        public void SortItem(int flags)
        {
            ByteArray byteArray = BuildBA(13904);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }

        public void MergeSteel(int pos1, int pos2, int pos3, int posadd, int pay_type)
        {
            // Five ints in fixed order: three item positions, the additive position, then
            // pay_type.
            ByteArray byteArray = BuildBA(14848);
            byteArray.writeInt(pos1);
            byteArray.writeInt(pos2);
            byteArray.writeInt(pos3);
            byteArray.writeInt(posadd);
            byteArray.writeInt(pay_type);
            SendMsg(byteArray);
        }

        public void UpgradeEquip(int posEquip, int fupos, int typeid)
        {
            ByteArray byteArray = BuildBA(14864);
            byteArray.writeInt(posEquip);
            byteArray.writeInt(fupos);
            byteArray.writeInt(typeid);
            SendMsg(byteArray);
        }

        public void DoGemStoneFusion(int gemPosOne, int gemPosTwo, int gemPosThree, int gemPosFour, int gemPosCenter, int gemPosProbItem, int autoBuyProb)
        {
            // Seven ints; the four gem positions, the center, the prob item and autoBuyProb are
            // sent as given, with no check that they differ.
            ByteArray byteArray = BuildBA(14866);
            byteArray.writeInt(gemPosOne);
            byteArray.writeInt(gemPosTwo);
            byteArray.writeInt(gemPosThree);
            byteArray.writeInt(gemPosFour);
            byteArray.writeInt(gemPosCenter);
            byteArray.writeInt(gemPosProbItem);
            byteArray.writeInt(autoBuyProb);
            SendMsg(byteArray);
        }

        public void DoGemStoneInlay(int stone1pos, int stone2pos, int stone3pos, int stone4pos, int equiptPos)
        {
            // Four stone positions are followed by the equipment position, which comes last.
            ByteArray byteArray = BuildBA(14868);
            byteArray.writeInt(stone1pos);
            byteArray.writeInt(stone2pos);
            byteArray.writeInt(stone3pos);
            byteArray.writeInt(stone4pos);
            byteArray.writeInt(equiptPos);
            SendMsg(byteArray);
        }

        public void DestoryItem(int position, int type_id)
        {
            ByteArray byteArray = BuildBA(13888);
            // Same pos-then-type layout as DropItem; only the message type differs.
            byteArray.writeInt(position);
            byteArray.writeInt(type_id);
            SendMsg(byteArray);
        }

        public void ItemPositionExchange(int _from, int to)
        {
            ByteArray byteArray = BuildBA(13856);
            // The first int is the source slot and the second the destination.
            byteArray.writeInt(_from);
            byteArray.writeInt(to);
            SendMsg(byteArray);
        }

        public void ListGuild(int flags)
        {
            ByteArray byteArray = BuildBA(14080);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }

        public void SetGuildInfo(string guild_name, string desp, string notice)
        {
            // guild_name, desp and notice go out as three zero-terminated UTF-8 strings, in that
            // order.
            ByteArray byteArray = BuildBA(14144);
            writeString(byteArray, guild_name);
            writeString(byteArray, desp);
            writeString(byteArray, notice);
            SendMsg(byteArray);
        }

        public void ChangeGuildSet(string guild_name, uint opera)
        {
            ByteArray byteArray = BuildBA(16399);
            // The operation value is written unsigned right after the name's terminator.
            writeString(byteArray, guild_name);
            byteArray.writeUnsignedInt(opera);
            SendMsg(byteArray);
        }

        public void OneKeyDecomposeEquip(int bigPosFlag, string posFlag)
        {
            ByteArray byteArray = BuildBA(16400);
            // The int flag comes first, then the string; the string is not parsed or checked here.
            byteArray.writeInt(bigPosFlag);
            writeString(byteArray, posFlag);
            SendMsg(byteArray);
        }
        public void DecomposeEquip(int position, int itemTypeID)
        {
            ByteArray byteArray = BuildBA(16401);
            byteArray.writeInt(position);
            byteArray.writeInt(itemTypeID);
            SendMsg(byteArray);
        }


        /// <summary>
        /// Timer Elapsed handler, so it can run on a timer thread while other requests are being
        /// sent, which sendMutex in SendMsg serializes. Each tick records mPingTick and increments
        /// mPingWatchDog.
        /// </summary>
        public void Ping(object source, ElapsedEventArgs e)
        {
            mPingTick = getcurtime();
            mPingWatchDog += 1u;
            // Counting from zero, the 31st increment is the first to pass 30. From then on, every
            // tick raises the disconnect notification while the counter stays above 30, and the
            // ping is still sent afterwards.
            if (mPingWatchDog > 30u)
            {
                InterClientEvent.Call_NOTIFY_DISCONNECT("Ping");
            }
            ByteArray byteArray = BuildBA(15120);
            SendMsg(byteArray);
        }

        public void GetGuildInfo(string guild_name, int flags)
        {
            ByteArray byteArray = BuildBA(14096);
            // The guild name is followed by the flags int.
            writeString(byteArray, guild_name);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }

        public void FriendChange(string name, int title)
        {
            ByteArray byteArray = BuildBA(14592);
            // The title is written after the name, as an int.
            writeString(byteArray, name);
            byteArray.writeInt(title);
            SendMsg(byteArray);
        }

        public void FriendFresh()
        {
            ByteArray byteArray = BuildBA(14608);
            SendMsg(byteArray);
        }

        public void JoinGuild(string guild_name, int flags)
        {
            ByteArray byteArray = BuildBA(14128);
            writeString(byteArray, guild_name);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }

        public void CreateGuild(string guild_name, int flags)
        {
            ByteArray byteArray = BuildBA(14112);
            writeString(byteArray, guild_name);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }

        /// <summary>
        /// The whole request is one free-form string passed through unchanged.
        /// </summary>
        public void ServerScript(string param)
        {
            ByteArray byteArray = BuildBA(15200);
            writeString(byteArray, param);
            SendMsg(byteArray);
        }

        public void ListGuildMember(string guild_name, int list_type)
        {
            ByteArray byteArray = BuildBA(14160);
            writeString(byteArray, guild_name);
            byteArray.writeInt(list_type);
            SendMsg(byteArray);
        }

        public void ListGuildEnemy(string guild_name)
        {
            ByteArray byteArray = BuildBA(14176);
            writeString(byteArray, guild_name);
            SendMsg(byteArray);
        }

        public void ListGuildFriend(string guild_name)
        {
            ByteArray byteArray = BuildBA(14192);
            writeString(byteArray, guild_name);
            SendMsg(byteArray);
        }

        public void ChangeGuildMemberTitle(string guild_name, string nick_name, int dir)
        {
            // dir follows two zero-terminated strings, so it can only be read once both
            // terminators are found.
            ByteArray byteArray = BuildBA(14208);
            writeString(byteArray, guild_name);
            writeString(byteArray, nick_name);
            byteArray.writeInt(dir);
            SendMsg(byteArray);
        }

        public void ChangeEnemyGuild(string guild_name, string enemy_guild_name, int action)
        {
            ByteArray byteArray = BuildBA(14224);
            // The same string-string-int layout is used for enemy and friend guild changes; only
            // the type differs.
            writeString(byteArray, guild_name);
            writeString(byteArray, enemy_guild_name);
            byteArray.writeInt(action);
            SendMsg(byteArray);
        }

        public void ChangeFriendGuild(string guild_name, string friend_guild_name, int action)
        {
            ByteArray byteArray = BuildBA(14240);
            writeString(byteArray, guild_name);
            writeString(byteArray, friend_guild_name);
            byteArray.writeInt(action);
            SendMsg(byteArray);
        }

        public void UndressItem(int position)
        {
            ByteArray byteArray = BuildBA(13840);
            byteArray.writeInt(position);
            SendMsg(byteArray);
        }

        public void CancelTask(int task_id)
        {
            ByteArray byteArray = BuildBA(13168);
            byteArray.writeInt(task_id);
            SendMsg(byteArray);
        }

        public void NPCSell(uint npc_id, int pos, int type_id)
        {
            ByteArray byteArray = BuildBA(13376);
            // npc_id is written unsigned, then the slot and item type as signed ints.
            byteArray.writeUnsignedInt(npc_id);
            byteArray.writeInt(pos);
            byteArray.writeInt(type_id);
            SendMsg(byteArray);
        }

        public void BatchNpcSell(uint npc_id, int[] sellPos)
        {
            ByteArray _sendBa = BuildBA(16383);
            _sendBa.writeUnsignedInt(npc_id);
            // The positions follow npc_id directly with no count in front, so the number of
            // entries is known only from the message length. An empty array sends just the id, and
            // a null array throws at sellPos.Length.
            for (int i = 0; i < sellPos.Length; i++)
            {
                _sendBa.writeInt(sellPos[i]);
            }
            SendMsg(_sendBa);
        }
        public void ExtractUpgradeStone(int posEquipt, int posProbItem, int autoBuyItemTypeId)
        {
            ByteArray _sendBa = BuildBA(16384);
            _sendBa.writeInt(posEquipt);
            _sendBa.writeInt(posProbItem);
            _sendBa.writeInt(autoBuyItemTypeId);
            SendMsg(_sendBa);
        }

        public void GetSkillDesp(int iSkillID,int iLevel)
        {
            // The skill id is followed by the level, both as ints.
            ByteArray _sendBa = BuildBA(16385);
            _sendBa.writeInt(iSkillID);
            _sendBa.writeInt(iLevel);
            SendMsg(_sendBa);
        }
        public void SuperEquipComposite(int item1_pos, int item2_pos, int item3_pos, int item4_pos, int item5_pos, int protector_pos, int req_type)
        {
            // Five item positions, then the protector position, then the request type, making
            // seven ints in this order.
            ByteArray _sendBa = BuildBA(16387);
            _sendBa.writeInt(item1_pos);
            _sendBa.writeInt(item2_pos);
            _sendBa.writeInt(item3_pos);
            _sendBa.writeInt(item4_pos);
            _sendBa.writeInt(item5_pos);
            _sendBa.writeInt(protector_pos);
            _sendBa.writeInt(req_type);
            SendMsg(_sendBa);
        }
        public void GetChartPlayerFacade(string _name)
        {
            ByteArray _ba = BuildBA(16396);
            // A single zero-terminated name forms the whole body.
            writeString(_ba,_name);
            SendMsg(_ba);
        }
        public void DropItem(int pos, int type_id)
        {
            ByteArray byteArray = BuildBA(13872);
            byteArray.writeInt(pos);
            byteArray.writeInt(type_id);
            SendMsg(byteArray);
        }

        public void OpenRong()
        {
            ByteArray byteArray = BuildBA(13072);
            SendMsg(byteArray);
        }

        public void SaveShortcut(List<object> shortcuts)
        {
            // A count is written first, then three ints for each entry. Each element must be a
            // Dictionary<object, object> with keys "shortcut_id", "type" and "param" holding boxed
            // ints. A missing key throws KeyNotFoundException, and a value of any other type
            // throws InvalidCastException when unboxed.
            ByteArray byteArray = BuildBA(13120);
            byteArray.writeInt(shortcuts.Count);
            foreach (Dictionary<object, object> current in shortcuts)
            {
                byteArray.writeInt((int)current["shortcut_id"]);
                byteArray.writeInt((int)current["type"]);
                byteArray.writeInt((int)current["param"]);
            }
            SendMsg(byteArray);
        }

        public void SavePlayerSetting(int size, object[] obj)
        {
            ByteArray byteArray = BuildBA(13216);
            // size, not obj.Length, decides how many values are written. A size larger than the
            // array throws IndexOutOfRangeException, and each element must be a boxed int.
            byteArray.writeInt(size);
            for (int i = 0; i < size; i++)
            {
                byteArray.writeInt((int)obj[i]);
            }
            SendMsg(byteArray);
        }

        public void TaskDesp(int task_id)
        {
            ByteArray byteArray = BuildBA(13136);
            byteArray.writeInt(task_id);
            SendMsg(byteArray);
        }

        public void ChangeAttackMode(int attack_mode)
        {
            ByteArray byteArray = BuildBA(13056);
            byteArray.writeInt(attack_mode);
            SendMsg(byteArray);
        }

        public void Relive(int type, int cost = 100)
        {
            // Unless given, cost is sent as 100.
            ByteArray byteArray = BuildBA(12912);
            byteArray.writeInt(type);
            byteArray.writeInt(cost);
            SendMsg(byteArray);
        }

        public void CreateGroup(int flags)
        {
            ByteArray byteArray = BuildBA(14336);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }

        public void MergeEquip(int target_id, int param1, int param2, int param3, int param4, int param5, int param6)
        {
            // target_id is followed by six parameters, sent as given.
            ByteArray byteArray = BuildBA(14912);
            byteArray.writeInt(target_id);
            byteArray.writeInt(param1);
            byteArray.writeInt(param2);
            byteArray.writeInt(param3);
            byteArray.writeInt(param4);
            byteArray.writeInt(param5);
            byteArray.writeInt(param6);
            SendMsg(byteArray);
        }

        public void LeaveGroup()
        {
            ByteArray byteArray = BuildBA(14352);
            SendMsg(byteArray);
        }

        public void OneWorldGroup(string srcid, int newx, int newy, int dir)
        {
            ByteArray byteArray = BuildBA(16260);
            // The string comes first, then x, y and dir; note that x precedes y here, unlike in
            // Walk.
            writeString(byteArray, srcid);
            byteArray.writeInt(newx);
            byteArray.writeInt(newy);
            byteArray.writeInt(dir);
            SendMsg(byteArray);
        }

        public void JoinGroup(int group_id)
        {
            ByteArray byteArray = BuildBA(14368);
            byteArray.writeInt(group_id);
            SendMsg(byteArray);
        }

        public void InviteGroup(string player_name)
        {
            ByteArray byteArray = BuildBA(14400);
            writeString(byteArray, player_name);
            SendMsg(byteArray);
        }

        public void FreshVcoin()
        {
            ByteArray byteArray = BuildBA(13680);
            SendMsg(byteArray);
        }

        public void AgreeJoinGroup(string player_name)
        {
            ByteArray byteArray = BuildBA(14384);
            writeString(byteArray, player_name);
            SendMsg(byteArray);
        }

        public void AgreeInviteGroup(string player_name, int group_id)
        {
            // The player name is followed by the group id.
            ByteArray byteArray = BuildBA(14416);
            writeString(byteArray, player_name);
            byteArray.writeInt(group_id);
            SendMsg(byteArray);
        }

        public void GroupSetLeader(string player_name)
        {
            ByteArray byteArray = BuildBA(14432);
            writeString(byteArray, player_name);
            SendMsg(byteArray);
        }
        public void RebornAttributeChange(int type, int mDCReb = 0, int mMCReb = 0, int mSCReb = 0, int mACReb = 0, int mMACReb = 0, int mAccuracyReb = 0, int mDodgeReb = 0, int mHPReb = 0, int mMPReb = 0)
        {
            // All ten ints are always written. Callers that set only type send zeros for the other
            // nine fields.
            ByteArray byteArray = BuildBA(16265);
            byteArray.writeInt(type);
            byteArray.writeInt(mDCReb);
            byteArray.writeInt(mMCReb);
            byteArray.writeInt(mSCReb);
            byteArray.writeInt(mACReb);
            byteArray.writeInt(mMACReb);
            byteArray.writeInt(mAccuracyReb);
            byteArray.writeInt(mDodgeReb);
            byteArray.writeInt(mHPReb);
            byteArray.writeInt(mMPReb);
            SendMsg(byteArray);
        }
        public void RebornUpdate(int type, int times)
        {
            ByteArray byteArray = BuildBA(16272);
            byteArray.writeInt(type);
            byteArray.writeInt(times);
            SendMsg(byteArray);
        }
        public void FindTreasure(int findnum)
        {
            ByteArray byteArray = BuildBA(13440);
            byteArray.writeInt(findnum);
            SendMsg(byteArray);
        }
        public void SortTreasureDepot(int flags)
        {
            // Uses the same message type and layout as SortItem, so both methods produce identical
            // bytes for the same flags.
            ByteArray byteArray = BuildBA(13904);
            byteArray.writeInt(flags);
            SendMsg(byteArray);
        }
        public void GetFromTreasuresDepot(int getNum = 0, int posFlag = 2)
        {
            // By default this sends a getNum of 0 and a posFlag of 2.
            ByteArray byteArray = BuildBA(13456);
            byteArray.writeInt(getNum);
            byteArray.writeInt(posFlag);
            SendMsg(byteArray);
        }
        public void RecoverEquipmentFromTreasuresDepot(int posFlag = 2)
        {
            ByteArray byteArray = BuildBA(13461);
            byteArray.writeInt(posFlag);
            SendMsg(byteArray);
        }
        public void RearmReqest(int type, int num, string fubenName)
        {
            // Two ints come before the string, the reverse of the string-first requests above.
            ByteArray byteArray = BuildBA(13472);
            byteArray.writeInt(type);
            byteArray.writeInt(num);
            writeString(byteArray, fubenName);
            SendMsg(byteArray);
        }
        public void ReqToBeVip(int type)
        {
            ByteArray byteArray = BuildBA(16267);
            byteArray.writeInt(type);
            SendMsg(byteArray);
        }

        public void ReqToDraw(int type1, int type2, int type3)
        {
            // The three type values are sent in parameter order.
            ByteArray byteArray = BuildBA(16271);
            byteArray.writeInt(type1);
            byteArray.writeInt(type2);
            byteArray.writeInt(type3);
            SendMsg(byteArray);
        }

        public void ReqToBuyVip(int type)
        {
            ByteArray byteArray = BuildBA(16269);
            byteArray.writeInt(type);
            SendMsg(byteArray);
        }

        public void BeautyOverReqest(int type)
        {
            ByteArray byteArray = BuildBA(16302);
            byteArray.writeInt(type);
            SendMsg(byteArray);
        }

        /// <summary>
        /// Every request built through this helper starts with its type as a little-endian short.
        /// The returned buffer is left positioned after it, so later writes append the payload.
        /// </summary>
        private ByteArray BuildBA(int msgtype)
        {
            ByteArray byteArray = new ByteArray
            {
                endian = Endian.LITTLE_ENDIAN
            };
            byteArray.writeShort(msgtype);
            return byteArray;
        }

        private void SendMsg(ByteArray ba)
        {
            // A scratch buffer that holds the header first and is then reused for the transformed
            // body.
            ByteArray byteArray = new ByteArray();
            byteArray.endian = Endian.LITTLE_ENDIAN;
            // Serializes the framing and the start of each send, so a timer-driven Ping and other
            // callers begin their sends one at a time.
            sendMutex.WaitOne();
            try
            {
                if (mSock == null || !mSock.Connected)
                {
                    // With no connected socket the message is dropped silently. The mutex is
                    // released here because this return skips the release at the end.
                    sendMutex.ReleaseMutex();
                    return;
                }
                else
                {
                    // The header's length field counts the 4 header bytes too: a 10-byte body
                    // gives 14.
                    int totalLength = ba.length + 4;
                    byteArray.length = 0;
                    // The header starts as the length and its bitwise complement, as two
                    // little-endian shorts, which are read back as one int.
                    byteArray.writeShort(totalLength);
                    byteArray.writeShort(~totalLength);
                    byteArray.position = 0;
                    int header = byteArray.readInt();
                    // The whole 32-bit header is XORed with a fixed key. The long literal is cast
                    // to int, which keeps the low 32 bits.
                    header = (int)(header ^ 3321411199L);
                    byteArray.length = 0;
                    byteArray.writeInt(header);
                    byteArray.position = 0;
                    // The four header bytes are rotated so that the last one comes first, giving
                    // the order 3, 0, 1, 2.
                    int byte0 = byteArray.readByte();
                    int byte1 = byteArray.readByte();
                    int byte2 = byteArray.readByte();
                    int byte3 = byteArray.readByte();
                    byteArray.length = 0;
                    byteArray.writeByte(byte3);
                    byteArray.writeByte(byte0);
                    byteArray.writeByte(byte1);
                    byteArray.writeByte(byte2);
                    byteArray.position = 0;
                    byteArray.readInt();
                    // The header bytes go into the output list first; the transformed body is
                    // appended after them.
                    List<byte> list = new List<byte>();
                    list.AddRange(byteArray.bytes);
                    byteArray.length = 0;
                    // Whole 4-byte blocks are taken from last to first, which reverses their order
                    // in the output. Each block is XORed with one of four keys picked by its
                    // original index mod 4. For a 10-byte body, block 1 (bytes 4 to 7) is written
                    // first with the index-1 key, then block 0 with the index-0 key.
                    for (int blockIndex = ba.length / 4 - 1; blockIndex >= 0; blockIndex--)
                    {
                        ba.position = blockIndex * 4;
                        int block = ba.readInt();
                        if (blockIndex % 4 == 0)
                        {
                            byteArray.writeInt(block ^ 969778920);
                        }
                        else
                        {
                            if (1 == blockIndex % 4)
                            {
                                byteArray.writeInt((int)(block ^ 3903440445L));
                            }
                            else
                            {
                                if (2 == blockIndex % 4)
                                {
                                    byteArray.writeInt((int)(block ^ 2822358765L));
                                }
                                else
                                {
                                    byteArray.writeInt(block ^ 1856227545);
                                }
                            }
                        }
                    }
                    // The 1 to 3 bytes left after the last whole block are taken in their original
                    // order, since index length - i rises as i falls. Each byte's key is picked by
                    // i mod 3. For a 10-byte body, i = 2 reads byte 8 with the mod-2 key, then i =
                    // 1 reads byte 9 with the mod-1 key. A 3-byte tail uses the mod-0 key first.
                    for (int i = ba.length % 4; i > 0; i--)
                    {
                        ba.position = ba.length - i;
                        int tailByte = ba.readByte();
                        if (i % 3 == 0)
                        {
                            byteArray.writeByte(tailByte ^ 168);
                        }
                        else
                        {
                            if (1 == i % 3)
                            {
                                byteArray.writeByte(tailByte ^ 62);
                            }
                            else
                            {
                                byteArray.writeByte(tailByte ^ 115);
                            }
                        }
                    }
                    byteArray.position = 0;
                    // The encrypted body follows the header, so the bytes on the wire are 4 header
                    // bytes plus the same number of bytes as the input.
                    byte[] bodyBytes = byteArray.bytes;
                    for (int j = 0; j < bodyBytes.Length; j++)
                    {
                        byte b = bodyBytes[j];
                        list.Add(b);
                    }
                    // The send is asynchronous, completing in sendCallback with the socket as
                    // state. The mutex is released as soon as the send has started, not when it
                    // finishes.
                    mSock.BeginSend(list.ToArray(), 0, list.ToArray().Length, SocketFlags.None, sendCallback, mSock);
                }
            }
            catch
            {
                // Any exception while framing or starting the send raises the disconnect
                // notification. Execution then reaches the release below, so the mutex is not left
                // held.
                InterClientEvent.Call_NOTIFY_DISCONNECT("SendMsg");
            }
            sendMutex.ReleaseMutex();
        }

        private void writeString(ByteArray ba, string str)
        {
            // The UTF-8 bytes are followed by a single zero byte as the terminator. An empty
            // string becomes just that zero byte, and readString stops at the first zero byte it
            // meets.
            ba.writeMultiByte(str, "utf-8");
            ba.writeByte(0);
        }

        private string readString(ByteArray ba)
        {
            // Bytes are collected until a zero byte or 8192 bytes, whichever comes first. The zero
            // terminator is consumed but not kept. After 8192 non-zero bytes the loop stops
            // without consuming anything further, leaving the rest in ba.
            ByteArray byteArray = new ByteArray();
            int count = 0;
            for (int i = 0; i < 8192; i++)
            {
                int value = ba.readByte();
                if (value == 0)
                {
                    break;
                }
                byteArray.writeByte(value);
                count++;
            }
            byteArray.position = 0;
            // An immediate terminator gives a count of 0 and returns an empty string without
            // decoding; otherwise exactly the collected bytes are decoded as UTF-8.
            if (count <= 0)
            {
                return "";
            }
            return byteArray.readMultiByte(count, "utf-8");
        }

        private void processConnect()
        {
        }

        private void processClose()
        {
        }
    }
}
