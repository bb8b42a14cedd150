/*
 * Decodes server notification and result packets into client state and UI events. Each net*
 * handler reads its fields from the ByteArray in a fixed wire order, so a reordered or skipped
 * read shifts every later field of that packet. Handlers write into shared client state: the main
 * character, mMap.mGhosts, the item tables, mCountDownTime and mEnable_Window. Several of these
 * tables are guarded with lock while they are changed. Most handlers then raise an
 * InterClientEvent, passing a bare int, a keyed Dictionary or null so listeners can re-read state;
 * a few only update state and raise nothing.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
    public partial class InterClient
    {
        private void netNotifyURL(ByteArray msg)
        {
            // The eight URL strings arrive back to back with no count or tags, so the read order
            // alone decides which field gets which string.
            this.mRegURL = this.readString(msg);
            this.mLoginURL = this.readString(msg);
            this.mPayURL = this.readString(msg);
            this.mWebhomeURL = this.readString(msg);
            this.mBBSURL = this.readString(msg);
            this.mDownloadURL = this.readString(msg);
            this.mKefuURL = this.readString(msg);
            this.mFangchmURL = this.readString(msg);
        }

        private void netResMergeSteel(ByteArray msg)
        {
            // The single int is passed through without being interpreted here; listeners decide
            // what each value means.
            InterClientEvent.Call_RES_MERGE_STEEL(msg.readInt());
        }

        private void netResUpgradeEquip(ByteArray msg)
        {
            InterClientEvent.Call_RES_UPGRADE_EQUIP(msg.readInt());
        }

        private void netResExchangeUpgrade(ByteArray msg)
        {
            InterClientEvent.Call_RES_EXCHANGE_UPGRADE(msg.readInt());
        }

        private void netResReRandAdd(ByteArray msg)
        {
            InterClientEvent.Call_RES_RERANDADD(msg.readInt());
        }

        private void netResClean(ByteArray msg)
        {
            InterClientEvent.Call_RES_CLEAN(msg.readInt());
        }

        private void netResGemStoneFusion(ByteArray msg)
        {
            // Keys are added in read order, so "type_id", "gem_pos" and "res" match the first,
            // second and third int of the packet.
            Dictionary<object, object> result = new Dictionary<object, object>();
            result.Add("type_id", msg.readInt());
            result.Add("gem_pos", msg.readInt());
            result.Add("res", msg.readInt());
            InterClientEvent.Call_RES_GEM_STONE_FUSION(result);
        }

        private void netResGemStoneInlay(ByteArray msg)
        {
            // This has the same three-int layout as the fusion result, but the second int is keyed
            // "equip_pos" instead of "gem_pos".
            Dictionary<object, object> result = new Dictionary<object, object>();
            result.Add("type_id", msg.readInt());
            result.Add("equip_pos", msg.readInt());
            result.Add("res", msg.readInt());
            InterClientEvent.Call_RES_GEM_STONE_INLAY(result);
        }

        private void netNotifySlotAdd(ByteArray msg)
        {
            // Depot increment comes first on the wire, bag increment second; the event carries no
            // data, so listeners read these fields back from mMainCharacter.
            this.mMainCharacter.mDepotSlotAdd = msg.readInt();
            this.mMainCharacter.mBagSlotAdd = msg.readInt();
            InterClientEvent.Call_SLOT_ADD(null);
        }

        private void netNotifyGuildCondition(ByteArray msg)
        {
            // This stores the string for later lookup; no event is raised.
            this.mGuildCondition = this.readString(msg);
        }

        private void netNotifyMapOption(ByteArray msg)
        {
            string mapId = this.readString(msg);
            // All four option bytes are read before the map check, so the packet is fully consumed
            // even when it describes a different map.
            int pkProhibit = msg.readByte();
            int pkAllow = msg.readByte();
            int autoAlive = msg.readByte();
            int notMount = msg.readByte();
            // Options are applied only when the id matches the current map; for any other map the
            // values are dropped, but the event below still fires.
            if (mapId == this.mMap.mMap_ID)
            {
                this.mMap.mOptionPKProhibit = pkProhibit;
                this.mMap.mOptionPKAllow = pkAllow;
                this.mMap.mOptionAutoAlive = autoAlive;
                this.mMap.mNotmount = notMount;
            }
            InterClientEvent.Call_MAP_OPTION(null);
        }

        private void netNotifyWarInfo(ByteArray msg)
        {
            // Both fields are read into locals first and then assigned, so the state changes
            // together just before the event.
            int warState = msg.readInt();
            string kingGuild = this.readString(msg);
            this.mWarState = warState;
            this.mKingGuild = kingGuild;
            InterClientEvent.Call_WAR_INFO(null);
        }

        private void netNotifySessionClosed(ByteArray msg)
        {
            // The string is forwarded directly, without being stored.
            InterClientEvent.Call_SESSION_CLOSED(this.readString(msg));
        }

        private void netNotifyGameParam(ByteArray msg)
        {
            // These 23 ints are read positionally into client-wide tuning fields; no event
            // follows, so code reading them must run after this packet has arrived.
            this.mMaxMagicAnti = msg.readInt();
            this.mWalkSpeedWarriorClientParam = msg.readInt();
            this.mStandRelivePrice = msg.readInt();
            this.mChartOpenLimitLevel = msg.readInt();
            this.mAddDepotPrice = msg.readInt();
            this.mGemStoneFusionNum = msg.readInt();
            this.mUpStoneMaxLevel = msg.readInt();
            this.mGemStoneMaxLevel = msg.readInt();
            this.mGemStoneDebrislType = msg.readInt();
            this.mGemStoneTypeMax = msg.readInt();
            this.mFusionPriorityBindFlag = msg.readInt();
            this.mDieDropBagProb = msg.readInt();
            this.mDieDropLoadProb = msg.readInt();
            this.mDirectFlyPrice = msg.readInt();
            this.mProtectItemPrice = msg.readInt();
            this.mProtectItemProbMax = msg.readInt();
            this.mProtectItemProb = msg.readInt();
            this.mProtectItemAdd = msg.readInt();
            this.mPlayerNameHeight = msg.readInt();
            this.mNpcNameHeight = msg.readInt();
            this.mUpstoneSuitSetMinLevel = msg.readInt();
            this.mTradeLimitVcoinDay = msg.readInt();
            this.mMaxWarEmailNum = msg.readInt();
        }

        private void netNotifyPlayEffect(ByteArray msg)
        {
            Dictionary<object, object> effect = new Dictionary<object, object>();
            // Source, target and owner ids are read as unsigned ints; the other fields are signed.
            effect.Add("srcid", msg.readUnsignedInt());
            effect.Add("skill_type", msg.readInt());
            // skill_name is built from the skill_type entry just added, so that Add must come
            // first; for example skill_type 12 gives "skill12".
            effect.Add("skill_name", "skill" + effect["skill_type"]);
            effect.Add("paramX", msg.readInt());
            effect.Add("paramY", msg.readInt());
            effect.Add("paramID", msg.readUnsignedInt());//目标ID
            effect.Add("ownerID", msg.readUnsignedInt());//归属ID
            effect.Add("resID", msg.readInt());
            InterClientEvent.Call_PLAY_EFFECT(effect);
        }

        private void netNotifyUseSkillEx(ByteArray msg)
        {
            // Collection-initializer entries are evaluated top to bottom, so the reads below
            // happen in the order written; consumers must use the keys exactly as spelled,
            // including "tagetID".
            InterClientEvent.Call_UseSkill_Ex(new Dictionary<object, object>
            {
                {
                    "srcid",
                    msg.readUnsignedInt()
                },
                {
                    "skill_type_id",
                    msg.readInt()
                },
                {
                    "skill_type_id2",
                    msg.readInt()
                },
                {
                    "paramX",
                    msg.readInt()
                },
                {
                    "paramY",
                    msg.readInt()
                },
                {
                    "tagetID",
					msg.readUnsignedInt()
                },
                {
                    "turnDir",
                    msg.readInt()
                }
            });
        }

        private void netNotifyMiniMapConn(ByteArray msg)
        {
            // Each packet adds one directed edge from fromMap to toMap in the minimap connection
            // table.
            string fromMap = this.readString(msg);
            string toMap = this.readString(msg);
            // A repeated edge is ignored, so each source map keeps a list with no duplicates.
            if (this.mMiniMapConn.ContainsKey(fromMap))
            {
                List<string> list = this.mMiniMapConn[fromMap];
                if (!list.Contains(toMap))
                {
                    list.Add(toMap);
                }
            }
            else
            {
                // The first edge seen for a map creates its list.
                List<string> list = new List<string>();
                list.Add(toMap);
                this.mMiniMapConn.Add(fromMap, list);
            }
        }

        private void netNotifyCountDown(ByteArray mMsg)
        {
            Dictionary<Object, Object> countDownTime = new Dictionary<object, object>();
            // The wire order is delay, then text, then id, which differs from the order of the
            // dictionary keys below.
            int delay = mMsg.readInt();
            string msg = this.readString(mMsg);
            int id = mMsg.readInt();
            countDownTime.Add("delay", delay);
            // DateTime ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole UTC
            // seconds since 0001-01-01; listeners can compare this against delay to find the time
            // left.
            countDownTime.Add("NowTime", DateTime.Now.ToUniversalTime().Ticks / 10000000);
            countDownTime.Add("msg", msg);
            countDownTime.Add("id", id);

            // Entries are keyed by id, so a new countdown with the same id replaces the old one
            // instead of stacking.
            lock (mCountDownTime)
            {
                if (mCountDownTime.ContainsKey(id))
                    mCountDownTime[id] = countDownTime;
                else
                    mCountDownTime.Add(id, countDownTime);
            }

            // The same dictionary instance is both stored and sent, so a listener that changes it
            // also changes the stored entry.
            InterClientEvent.Call_COUNT_DOWN(countDownTime);
        }

        private void netNotifyFBCountDown(ByteArray msg)
        {
            // This countdown is only forwarded; unlike netNotifyCountDown, it is not kept in any
            // table.
            Dictionary<object, object> countDown = new Dictionary<object,object>();
            countDown.Add("flag", msg.readInt());
            countDown.Add("limittime", msg.readInt());
            countDown.Add("msg", this.readString(msg));
            InterClientEvent.Call_FB_COUNT_DOWN(countDown);
        }

        /// <summary>
        /// The whole read-and-update sequence runs under the lock, so other threads never see flag,
        /// num and the id list out of step.
        /// </summary>
        private void netNotifyEnableWindow(ByteArray msg)
        {
            lock (mEnable_Window)
            {
                // Each of flag, num and texiao is read exactly once whether the key exists or not;
                // the three ints always come first, in this order.
                if (mEnable_Window.ContainsKey("flag"))
                    mEnable_Window["flag"] = msg.readInt();
                else
                    mEnable_Window.Add("flag", msg.readInt());
                if (mEnable_Window.ContainsKey("num"))
                    mEnable_Window["num"] = msg.readInt();
                else
                    mEnable_Window.Add("num", msg.readInt());
                if (mEnable_Window.ContainsKey("texiao"))
                    mEnable_Window["texiao"] = msg.readInt();
                else
                    mEnable_Window.Add("texiao", msg.readInt());

                // nid starts empty; after the branches below it becomes the stored "windownid"
                // list.
                List<int> nid = new List<int>();
                // With flag 1, num ids are read into a fresh list that replaces the stored set;
                // for example num 2 with ids 4 and 9 gives [4, 9].
                if ((int)mEnable_Window["flag"] == 1)//开启活动
                {
                    // The loop bound comes from the "num" value just stored, so the packet must
                    // carry exactly that many ids after the header.
                    for (int i = 0; i < (int)mEnable_Window["num"]; ++i)
                    {
                        int value = msg.readInt();
                        InterClientEvent.DEBUG("add acitivity key:" + value);
                        nid.Add(value);
                    }
                }
                else if ((int)mEnable_Window["flag"] == 0)
                {
                    // 没有值就加进去，有值就去掉
                    if (mEnable_Window.ContainsKey("windownid"))
                    {
                        // With flag 0, the stored list is changed in place, and each incoming id
                        // toggles membership.
                        nid = (List<int>)mEnable_Window["windownid"];
                        for (int j = 0; j < (int)mEnable_Window["num"]; ++j)
                        {
                            int value = msg.readInt();
                            bool found = false;
                            // This scan only decides between removing and adding; for example
                            // stored [3, 5] with incoming 5 and 7 ends as [3, 7].
                            for (int k = 0; k < nid.Count; k++)
                            {
                                if (nid[k] == value)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found == true)
                            {
                                for (int k = 0; k < nid.Count; k++)
                                {
                                    if (nid[k] == value)
                                    {
                                        // List.Remove drops the first matching element, and the
                                        // surrounding scan only guards that call.
                                        nid.Remove(value);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                nid.Add(value);
                            }
                        }
                    }
                    else
                    {
                        // With no stored list yet, the empty list is registered first and then
                        // filled; every id is added unless it repeats within the same packet,
                        // which toggles it back off.
                        mEnable_Window.Add("windownid", nid);
                        nid = (List<int>)mEnable_Window["windownid"];
                        for (int j = 0; j < (int)mEnable_Window["num"]; ++j)
                        {
                            int value = msg.readInt();
                            bool found = false;
                            for (int k = 0; k < nid.Count; k++)
                            {
                                if (nid[k] == value)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found == true)
                            {
                                for (int k = 0; k < nid.Count; k++)
                                {
                                    if (nid[k] == value)
                                    {
                                        nid.Remove(value);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                nid.Add(value);
                            }
                        }
                    }

                }
                // For flag values other than 0 and 1, no ids are read, and this stores the empty
                // list built above, clearing the set.
                if (mEnable_Window.ContainsKey("windownid"))
                    mEnable_Window["windownid"] = nid;
                else
                    mEnable_Window.Add("windownid", nid);
            }

            // The event carries no data; listeners read mEnable_Window, which should be done under
            // the same lock.
            InterClientEvent.Call_ENABLE_WINDOW(null);
        }

        private void netNotifyPlayerAddInfo(ByteArray msg)
        {
            // Ghosts are keyed by the decimal string of the unsigned id, so every lookup here uses
            // id.ToString().
            uint id = msg.readUnsignedInt();
            int level = msg.readInt();
            int job = msg.readInt();
            int gender = msg.readInt();
            int maxhp = msg.readInt();
            int hp = msg.readInt();
            int maxmp = msg.readInt();
            int mp = msg.readInt();
            // The eight fields are read before the lock, so the packet is consumed even when no
            // ghost is touched.
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    ghost.mLevel = level;
                    ghost.mGhostJob = job;
                    ghost.mGhostGender = gender;
                    ghost.mMaxHp = maxhp;
                    ghost.mHp = hp;
                    ghost.mMaxMp = maxmp;
                    ghost.mMp = mp;
                    // When the ghost is the player's own character, job and gender are also copied
                    // onto mMainCharacter so both records agree.
                    if (ghost.mID == mMainCharacter.mID)
                    {
                        mMainCharacter.mJob = job;
                        mMainCharacter.mGender = gender;
                    }
                    // The event fires only for a ghost that already existed; newly created entries
                    // below are added silently.
                    InterClientEvent.Call_PLAYER_ADD_INFO(id);
                }
                else
                {
                    // An unknown id that belongs to the main character is not added as a ghost,
                    // and the data is dropped.
                    if (id != mMainCharacter.mID)
                    {
                        // A placeholder ghost is created with only these stats set; later packets
                        // about the same id then update it.
                        InterGhost g = new InterGhost();
                        g.mID = id;
                        g.mLevel = level;
                        g.mGhostJob = job;
                        g.mGhostGender = gender;
                        g.mMaxHp = maxhp;
                        g.mHp = hp;
                        g.mMaxMp = maxmp;
                        g.mMp = mp;
                        mMap.mGhosts.Add(g.mID.ToString(), g);
                    }
                }
            }
        }

        private void netNotifyItemTalk(ByteArray msg)
        {
            // Item id and seed are ints and title precedes content on the wire; the event keys
            // rename them to "item_id" and "msg".
            int typeid = msg.readInt();
            int seed = msg.readInt();
            string title = this.readString(msg);
            string content = this.readString(msg);
            InterClientEvent.Call_ITEM_TALK(new Dictionary<object, object>
            {
                {
                    "item_id",
                    typeid
                },
                {
                    "seed",
                    seed
                },
                {
                    "title",
                    title
                },
                {
                    "msg",
                    content
                }
            });
        }

        private void netNotifyPlayerTalk(ByteArray msg)
        {
            // This uses the same seed-then-text layout as item talk, without the item id and
            // title.
            int seed = msg.readInt();
            string content = this.readString(msg);
            InterClientEvent.Call_PLAYER_TALK(new Dictionary<object, object>
            {
                {
                    "seed",
                    seed
                },
                {
                    "msg",
                    content
                }
            });
        }

        private void netNotifyStatusChange(ByteArray msg)
        {
            // All four ints are read up front, and an unknown ghost id simply discards them.
            uint id = msg.readUnsignedInt();
            int status = msg.readInt();
            int dura = msg.readInt();
            int param = msg.readInt();

            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    InterStatus st;
                    // mStatus is indexed by status id, so a ghost holds at most one entry per
                    // status and a repeat notice overwrites it.
                    if (ghost.mStatus.ContainsKey(status))
                        st = ghost.mStatus[status] as InterStatus;
                    else
                    {
                        // A missing status is created and stored first, so the update below lands
                        // in the ghost's table and not in a detached object.
                        ghost.mStatus[status] = new InterStatus();
                        st = (InterStatus)ghost.mStatus[status];
                    }
                    if (st != null)
                    {
                        st.id = status;
                        // dura is copied as received; adding 0 does not change it.
                        st.dura = 0 + dura;
                        st.param = param;

                        Dictionary<string, object> dict = new Dictionary<string, object>();
                        dict.Add("ID", id);
                        // The dictionary holds the live InterStatus object, not a copy of its
                        // fields.
                        dict.Add("status", st);
                        InterClientEvent.Call_STATUS_CHANGE(dict);
                    }
                }
            }
        }

        private void netNotifyMonsterAddInfo(ByteArray msg)
        {
            // Unlike player info, an unknown monster id always creates a ghost, with no
            // main-character exception.
            uint id = msg.readUnsignedInt();
            int level = msg.readInt();
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    mMap.mGhosts[id.ToString()].mLevel = level;
                    // As in netNotifyPlayerAddInfo, only updates to existing ghosts raise the
                    // event.
                    InterClientEvent.Call_MONSTER_ADD_INFO(id);
                }
                else
                {
                    InterGhost g = new InterGhost();
                    g.mID = id;
                    g.mLevel = level;
                    mMap.mGhosts.Add(g.mID.ToString(), g);
                }
            }
        }

        private void netNotifySlaveAddInfo(ByteArray msg)
        {
            uint id = msg.readUnsignedInt();
            // The AI string is applied only to a ghost that is already known; otherwise it is
            // dropped, and no event is raised in either case.
            string ai = this.readString(msg);
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    ghost.mAI = ai;
                }
            }
        }

        private void netNotifyPKStateChange(ByteArray msg)
        {
            uint id = msg.readUnsignedInt();
            // The PK value comes before the state on the wire, the reverse of the assignment order
            // below.
            int value = msg.readInt();
            int state = msg.readInt();
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    ghost.mPKState = state;
                    ghost.mPKValue = value;
                    InterClientEvent.Call_PKSTATE_CHANGE(id);
                }
            }
        }

        private void netNotifyMapItemOwner(ByteArray msg)
        {
            // 道具位置或怪物id，归属玩家id，归属类型
            int id = msg.readInt();
            int player_id = msg.readInt();
            int type = msg.readInt();
            lock (mMap.mGhosts)
            {
                // The key is the signed decimal string while mID gets the unsigned cast; for -1
                // the key is "-1" but mID is 4294967295.
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {
                    InterGhost ghost = mMap.mGhosts[id.ToString()];
                    ghost.mMapItemOwner = player_id;
                    ghost.mMapItemType = type;
                }
                else
                {
                    // An unknown id gets a new ghost that carries only its owner and type, so
                    // later ghost packets with the same key fill in the rest.
                    InterGhost ghost = new InterGhost();
                    ghost.mID = (uint)id;
                    ghost.mMapItemOwner = player_id;
                    ghost.mMapItemType = type;
                    mMap.mGhosts.Add(id.ToString(), ghost);
                }
            }
        }


        private void netNotifyItemChange(ByteArray msg)
        {
            // The -1 starting value is overwritten at once; position is always the first int of
            // the packet.
            int position = -1;
            position = msg.readInt();
            InterItem item;

            // The item record is 27 ints after the position, read in this fixed order;
            // netNotifyConsignItemChange reads the same 28-int layout.
            int typeid = msg.readInt();
            int duraMax = msg.readInt();
            int duration = msg.readInt();
            int valid = msg.readInt();
            int remainTime = msg.readInt();
            int itemFlags = msg.readInt();
            int addAC = msg.readInt();
            int addMAC = msg.readInt();
            int addDC = msg.readInt();
            int addMC = msg.readInt();
            int addSC = msg.readInt();
            int luck = msg.readInt();
            int show_flags = msg.readInt();
            int protect = msg.readInt();
            int itemlevel = msg.readInt();
            int itemexp = msg.readInt();
            int addHp = msg.readInt();
            int addMp = msg.readInt();
            int washprayadd = msg.readInt();
            int washprayflags = msg.readInt();
            int critrate = msg.readInt();
            int zipnum = msg.readInt();
            int stone1 = msg.readInt();
            int stone2 = msg.readInt();
            int stone3 = msg.readInt();
            int stone4 = msg.readInt();


            int comat_effectiveness = msg.readInt();


            Dictionary<string, int> changeInfo = new Dictionary<string, int>();
            // Positions 100 to 105 inclusive, six slots, go to the consignment table; every other
            // position goes to the main item table.
            if (position >= 100 && position <= 105)
            {
                // Unlike the mItems branch below, this table is changed without taking a lock.
                if (mMainCharacter.mConsignSellItems.ContainsKey(position))
                {
                    item = (InterItem)mMainCharacter.mConsignSellItems[position];
                    item.mTypeID = typeid;
                    item.mDuraMax = duraMax;
                    item.mDuration = duration;
                    item.mItemFlags = itemFlags;
                    item.mAddAC = addAC;
                    item.mAddMAC = addMAC;
                    item.mAddDC = addDC;
                    item.mAddMC = addMC;
                    item.mAddSC = addSC;
                    item.mAddHp = addHp;
                    item.mAddMp = addMp;
                    item.mLuck = luck;
                    item.mProtect = protect;
                    item.mValidation = valid;
                    item.mRemainTime = remainTime;
                    item.mWashPrayAdd = washprayadd;
                    item.mWashPrayflags = washprayflags;
                    item.mItemlevel = itemlevel;
                    item.mItemexp = itemexp;
                    item.mCritRate = critrate;
                    item.mZipNum = zipnum;
                    item.mStone1 = stone1;
                    item.mStone2 = stone2;
                    item.mStone3 = stone3;
                    item.mStone4 = stone4;
                    item.show_flags = show_flags;
                    item.mComat_effectiveness = comat_effectiveness;

                    // A type id of 0 or less means the slot is now empty, so the entry is removed
                    // after its fields were overwritten.
                    if (item.mTypeID <= 0)
                    {
                        mMainCharacter.mConsignSellItems.Remove(position);
                    }
                    else
                    {
                        // SubType is filled from the mItemDesp2 description table when it has this
                        // type; otherwise the item keeps its previous SubType.
                        lock (mItemDesp2)
                        {
                            if (mItemDesp2.ContainsKey(item.mTypeID))
                            {
                                item.mSubType = mItemDesp2[item.mTypeID].SubType;
                            }
                        }
                    }
                }
                else
                {
                    item = new InterItem();
                    item.mPosition = position;
                    item.mTypeID = typeid;
                    item.mDuraMax = duraMax;
                    item.mDuration = duration;
                    item.mItemFlags = itemFlags;
                    item.mAddAC = addAC;
                    item.mAddMAC = addMAC;
                    item.mAddDC = addDC;
                    item.mAddMC = addMC;
                    item.mAddSC = addSC;
                    item.mAddHp = addHp;
                    item.mAddMp = addMp;
                    item.mLuck = luck;
                    item.mProtect = protect;
                    item.mValidation = valid;
                    item.mRemainTime = remainTime;
                    item.mWashPrayAdd = washprayadd;
                    item.mWashPrayflags = washprayflags;
                    item.mItemlevel = itemlevel;
                    item.mItemexp = itemexp;
                    item.mCritRate = critrate;
                    item.mZipNum = zipnum;
                    item.mStone1 = stone1;
                    item.mStone2 = stone2;
                    item.mStone3 = stone3;
                    item.mStone4 = stone4;
                    item.show_flags = show_flags;
                    item.mComat_effectiveness = comat_effectiveness;

                    // A new record with type id 0 or less is never stored, so an empty-slot notice
                    // for an unknown position leaves the table unchanged.
                    if (item.mTypeID > 0)
                    {
                        lock (mItemDesp2)
                        {
                            if (mItemDesp2.ContainsKey(item.mTypeID))
                            {
                                item.mSubType = mItemDesp2[item.mTypeID].SubType;
                            }
                        }
                        mMainCharacter.mConsignSellItems[item.mPosition] = item;
                    }
                }

                // The event carries only position and show_flags, and listeners fetch the full
                // item from the consignment table.
                changeInfo["position"] = position;
                changeInfo["show_flags"] = show_flags;
                InterClientEvent.Call_CONSIGN_ITEM_CHANGE(changeInfo);
            }
            else
            {
                // Lookup, update, removal and insertion all happen under the mItems lock, so other
                // readers never see a half-written item.
                lock (mMainCharacter.mItems)
                {
                    if (mMainCharacter.mItems.ContainsKey(position))
                    {
                        // An existing item keeps its original mPosition; only the other fields are
                        // overwritten.
                        item = (InterItem)mMainCharacter.mItems[position];
                        item.mTypeID = typeid;
                        item.mDuraMax = duraMax;
                        item.mDuration = duration;
                        item.mItemFlags = itemFlags;
                        item.mAddAC = addAC;
                        item.mAddMAC = addMAC;
                        item.mAddDC = addDC;
                        item.mAddMC = addMC;
                        item.mAddSC = addSC;
                        item.mAddHp = addHp;
                        item.mAddMp = addMp;
                        item.mLuck = luck;
                        item.mProtect = protect;
                        item.mValidation = valid;
                        item.mRemainTime = remainTime;
                        item.mWashPrayAdd = washprayadd;
                        item.mWashPrayflags = washprayflags;
                        item.mItemlevel = itemlevel;
                        item.mItemexp = itemexp;
                        item.mCritRate = critrate;
                        item.mZipNum = zipnum;
                        item.mStone1 = stone1;
                        item.mStone2 = stone2;
                        item.mStone3 = stone3;
                        item.mStone4 = stone4;
                        item.show_flags = show_flags;
                        item.mComat_effectiveness = comat_effectiveness;

                        // A type id of 0 or less removes the item, after its fields have been set
                        // to the incoming values.
                        if (item.mTypeID <= 0)
                        {
                            mMainCharacter.mItems.Remove(position);
                        }
                        else
                        {
                            lock (mItemDesp2)
                            {
                                if (mItemDesp2.ContainsKey(item.mTypeID))
                                {
                                    item.mSubType = mItemDesp2[item.mTypeID].SubType;
                                }
                            }
                        }
                    }
                    else
                    {
                        item = new InterItem();
                        item.mPosition = position;
                        item.mTypeID = typeid;
                        item.mDuraMax = duraMax;
                        item.mDuration = duration;
                        item.mItemFlags = itemFlags;
                        item.mAddAC = addAC;
                        item.mAddMAC = addMAC;
                        item.mAddDC = addDC;
                        item.mAddMC = addMC;
                        item.mAddSC = addSC;
                        item.mAddHp = addHp;
                        item.mAddMp = addMp;
                        item.mLuck = luck;
                        item.mProtect = protect;
                        item.mValidation = valid;
                        item.mRemainTime = remainTime;
                        item.mWashPrayAdd = washprayadd;
                        item.mWashPrayflags = washprayflags;
                        item.mItemlevel = itemlevel;
                        item.mItemexp = itemexp;
                        item.mCritRate = critrate;
                        item.mZipNum = zipnum;
                        item.mStone1 = stone1;
                        item.mStone2 = stone2;
                        item.mStone3 = stone3;
                        item.mStone4 = stone4;
                        item.show_flags = show_flags;
                        item.mComat_effectiveness = comat_effectiveness;
                        // New items are stored only with a positive type id, and under the key
                        // taken from mPosition, which equals position.
                        if (item.mTypeID > 0)
                        {
                            lock (mItemDesp2)
                            {
                                if (mItemDesp2.ContainsKey(item.mTypeID))
                                {
                                    item.mSubType = mItemDesp2[item.mTypeID].SubType;
                                }
                            }
                            mMainCharacter.mItems[item.mPosition] = item;
                        }
                    }
                }

                // Listeners get the position and show_flags and must look the item up again; for a
                // removed slot the position is no longer in mItems.
                changeInfo["position"] = position;
                changeInfo["show_flags"] = show_flags;
                InterClientEvent.Call_ITEM_CHANGE(changeInfo);
            }
        }

        private void netNotifyConsignItemChange(ByteArray msg)
        {
            // The wire layout matches netNotifyItemChange field for field, but any position is
            // accepted here and always goes to the consignment table.
            int position = msg.readInt();
            int typeid = msg.readInt();
            int duraMax = msg.readInt();
            int duration = msg.readInt();
            int valid = msg.readInt();
            int remainTime = msg.readInt();
            int itemFlags = msg.readInt();
            int addAC = msg.readInt();
            int addMAC = msg.readInt();
            int addDC = msg.readInt();
            int addMC = msg.readInt();
            int addSC = msg.readInt();
            int luck = msg.readInt();
            int show_flags = msg.readInt();
            int protect = msg.readInt();
            int itemlevel = msg.readInt();
            int itemexp = msg.readInt();
            int addHp = msg.readInt();
            int addMp = msg.readInt();
            int washprayadd = msg.readInt();
            int washprayflags = msg.readInt();
            int critrate = msg.readInt();
            int zipnum = msg.readInt();
            int stone1 = msg.readInt();
            int stone2 = msg.readInt();
            int stone3 = msg.readInt();
            int stone4 = msg.readInt();
            int comat_effectiveness = msg.readInt();
            // Unlike netNotifyItemChange, no SubType lookup or lock is done on this path.
            if (mMainCharacter.mConsignSellItems.ContainsKey(position))
            {
                InterItem mitem = mMainCharacter.mConsignSellItems[position] as InterItem;
                mitem.mTypeID = typeid;
                mitem.mDuraMax = duraMax;
                mitem.mDuration = duration;
                mitem.mItemFlags = itemFlags;
                mitem.mAddAC = addAC;
                mitem.mAddMAC = addMAC;
                mitem.mAddDC = addDC;
                mitem.mAddMC = addMC;
                mitem.mAddSC = addSC;
                mitem.mAddHp = addHp;
                mitem.mAddMp = addMp;
                mitem.mLuck = luck;
                mitem.show_flags = show_flags;
                mitem.mProtect = protect;
                mitem.mValidation = valid;
                mitem.mRemainTime = remainTime;
                mitem.mWashPrayAdd = washprayadd;
                mitem.mWashPrayflags = washprayflags;
                mitem.mItemlevel = itemlevel;
                mitem.mItemexp = itemexp;
                mitem.mCritRate = critrate;
                mitem.mZipNum = zipnum;
                mitem.mStone1 = stone1;
                mitem.mStone2 = stone2;
                mitem.mStone3 = stone3;
                mitem.mStone4 = stone4;
                mitem.mComat_effectiveness = comat_effectiveness;
                // As with the bag table, a type id of 0 or less clears the consignment slot.
                if (mitem.mTypeID <= 0)
                {
                    mMainCharacter.mConsignSellItems.Remove(position);
                }
            }
            else
            {
                InterItem mitem = new InterItem();
                mitem.mPosition = position;
                mitem.mTypeID = typeid;
                mitem.mDuraMax = duraMax;
                mitem.mDuration = duration;
                mitem.mItemFlags = itemFlags;
                mitem.mAddAC = addAC;
                mitem.mAddMAC = addMAC;
                mitem.mAddDC = addDC;
                mitem.mAddMC = addMC;
                mitem.mAddSC = addSC;
                mitem.mAddHp = addHp;
                mitem.mAddMp = addMp;
                mitem.mLuck = luck;
                mitem.mProtect = protect;
                mitem.mValidation = valid;
                mitem.mRemainTime = remainTime;
                mitem.mWashPrayAdd = washprayadd;
                mitem.mWashPrayflags = washprayflags;
                mitem.mItemlevel = itemlevel;
                mitem.mItemexp = itemexp;
                mitem.mCritRate = critrate;
                mitem.mZipNum = zipnum;
                mitem.mStone1 = stone1;
                mitem.mStone2 = stone2;
                mitem.mStone3 = stone3;
                mitem.mStone4 = stone4;
                mitem.mComat_effectiveness = comat_effectiveness;
                mitem.show_flags = show_flags;
                // A new consignment record is stored only if its type id is positive.
                if (mitem.mTypeID > 0)
                    mMainCharacter.mConsignSellItems[mitem.mPosition] = mitem;

            }
            // The bare position int is passed here, while netNotifyItemChange passes this event a
            // dictionary with position and show_flags.
            InterClientEvent.Call_CONSIGN_ITEM_CHANGE(position);
        }
    }
}
