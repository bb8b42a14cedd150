/*
 * Builds the text shown in item, skill and player-info tips, and turns an incoming player-info
 * message into a map ghost entry. netResInfoPlayer reads the message fields in a fixed order,
 * stores them on the ghost kept in mMap.mMiniGhosts, and passes the same values to
 * InterClientEvent. The item helpers each return one tip fragment: name, weight, bind flags,
 * requirements, durability, validity, consumable effects and prices. Nearly all of them go through
 * makespan, which looks up a colour for a style key and wraps the text in a colour tag.
 * ItemTipDissipative calls several of these helpers and collects their fragments under named keys.
 */
using System;
using System.Collections.Generic;
using MyTool;
using System.Runtime.InteropServices;

namespace InterMsg
{
	public partial class InterClient
	{
        
        /// <summary>
        /// Handles one player-info message: decodes every field into a dictionary, then copies most
        /// of them onto the InterGhost for that player id, creating the ghost if none exists yet.
        /// </summary>
        private void netResInfoPlayer(ByteArray mMsg)
        {
            // Values are stored boxed under fixed string keys, so each cast further down must use
            // the same type that was added here, or it throws InvalidCastException.
            Dictionary<object, object> hash = new Dictionary<object, object>();

            // Each read advances the buffer, so this order must match the layout of the incoming
            // message exactly; adding, removing or reordering one read shifts every field after
            // it.
            hash.Add("player_id", mMsg.readUnsignedInt());
            // mTempSrcId is set from the first field before anything else is read, so it holds
            // this player's id even if a later read fails.
            mTempSrcId = (uint)hash["player_id"];
            hash.Add("name", readString(mMsg));
            hash.Add("guild", readString(mMsg));
            hash.Add("guildTitle", mMsg.readInt());
            // This value is read to keep the buffer position right, but it is not copied onto the
            // ghost; it reaches listeners only through the dictionary passed to the event.
            hash.Add("coutry", readString(mMsg));
            hash.Add("gender", mMsg.readInt());
            hash.Add("gamemoney", mMsg.readInt());
            hash.Add("rebornlevel", mMsg.readInt());
            hash.Add("viplevel", mMsg.readInt());
            hash.Add("job", mMsg.readInt());
            hash.Add("lucky", mMsg.readInt());
            hash.Add("max_hp", mMsg.readInt());
            hash.Add("max_mp", mMsg.readInt());
            hash.Add("ac", mMsg.readInt());
            hash.Add("maxac", mMsg.readInt());
            hash.Add("mac", mMsg.readInt());
            hash.Add("maxmac", mMsg.readInt());
            hash.Add("dc", mMsg.readInt());
            hash.Add("maxdc", mMsg.readInt());
            hash.Add("mc", mMsg.readInt());
            hash.Add("maxmc", mMsg.readInt());
            hash.Add("sc", mMsg.readInt());
            hash.Add("maxsc", mMsg.readInt());
            hash.Add("accuracy", mMsg.readInt());
            hash.Add("dodge", mMsg.readInt());
            hash.Add("timelevel", mMsg.readInt());
            hash.Add("yuanshenlevel", mMsg.readInt());
            hash.Add("yuanshenhplevel", mMsg.readInt());
            hash.Add("yuanshenmaclevel", mMsg.readInt());
            hash.Add("yuanshenaclevel", mMsg.readInt());
            hash.Add("yuanshenpower1level", mMsg.readInt());
            hash.Add("yuanshenpower2level", mMsg.readInt());
            hash.Add("mRemainTimeTipEquipt", mMsg.readInt());
            hash.Add("level", mMsg.readInt());
            hash.Add("allce", mMsg.readInt());
            hash.Add("gemstone", mMsg.readInt());
            hash.Add("upstone", mMsg.readInt());
            InterGhost g ;

            // The lock covers only the lookup and insert. The field assignments below run outside
            // it, so another thread holding the same ghost can see it partly updated.
            lock (this.mMap.mMiniGhosts)
            {
                // Get-or-create: an existing ghost is updated in place, so a second message for
                // the same id overwrites all of its fields rather than adding another entry.
                if (this.mMap.mMiniGhosts.ContainsKey((uint)hash["player_id"]))
                {
                    g = this.mMap.mMiniGhosts[(uint)hash["player_id"]];
                }
                else
                {
                    this.mMap.mMiniGhosts[(uint)hash["player_id"]] = new InterGhost();
                    g = this.mMap.mMiniGhosts[(uint)hash["player_id"]];
                }
            }

            // The player id was added as uint and the name and guild as strings; every other key
            // holds an int, which matches each cast in this block.
            g.mID = (uint)hash["player_id"];
            g.mName = (string)hash["name"];
            g.mGuildName = (string)hash["guild"];
            g.mGuildTitle = (int)hash["guildTitle"];
            g.mGhostGender = (int)hash["gender"];
            g.mGameMoney = (int)hash["gamemoney"];
            g.mRebornLevel = (int)hash["rebornlevel"];
            g.mVip = (int)hash["viplevel"];
            g.mGhostJob = (int)hash["job"];
            g.mLuckyValue = (int)hash["lucky"];
            g.mMaxHp = (int)hash["max_hp"];
            g.mMaxMp = (int)hash["max_mp"];
            g.mMaxAC = (int)hash["maxac"];
            g.mAC = (int)hash["ac"];
            g.mMaxMAC = (int)hash["maxmac"];
            g.mMAC = (int)hash["mac"];
            g.mMaxDC = (int)hash["maxdc"];
            g.mDC = (int)hash["dc"];
            g.mMaxMC = (int)hash["maxmc"];
            g.mMC = (int)hash["mc"];
            g.mMaxSC = (int)hash["maxsc"];
            g.mSC = (int)hash["sc"];
            g.mAccuracy = (int)hash["accuracy"];
            g.mDodge = (int)hash["dodge"];
            g.timelevel = (int)hash["timelevel"];
            g.yuanshenlevel = (int)hash["yuanshenlevel"];
            g.yuanshenhplevel = (int)hash["yuanshenhplevel"];
            g.yuanshenmaclevel = (int)hash["yuanshenmaclevel"];
            g.yuanshenaclevel = (int)hash["yuanshenaclevel"];
            g.yuanshenpower1level = (int)hash["yuanshenpower1level"];
            g.yuanshenpower2level = (int)hash["yuanshenpower2level"];
            g.mRemainTimeTipEquipt = (int)hash["mRemainTimeTipEquipt"];
            g.mLevel = (int)hash["level"];
            g.mAllce = (int)hash["allce"];
            g.mGemStone = (int)hash["gemstone"];
            g.mUpgradeCount = (int)hash["upstone"];

            // Listeners get the whole dictionary, including values not stored on the ghost, and
            // only after the ghost has been updated.
            InterClientEvent.Call_INFO_PLAYER(hash);
        }

        private void processIOError()
		{
		}

		private void processSecurityError()
		{
		}

        /// <summary>
        /// Returns the tip text for a skill, chosen only by skill_type; lv does not affect the
        /// result. Any type without a case falls through to the empty string at the end.
        /// </summary>
        public String get_skill_tip(int skill_type, int lv)
        {
            switch (skill_type)
            {
                // The enum values are cast to int so they can be matched against the int argument.
                case (int)eActionType.ACTION_FLEX:
                    {
                        return PromptString.cSkillTipAI;
                    }
                case (int)eActionType.ACTION_MAGIC_ATTACK:
                    {
                        return PromptString.cSkillTipAJ;
                    }
                case (int)eActionType.ACTION_MAGIC_DEFENCE1:
                    {
                        return PromptString.cSkillTipAK + PromptString.cSkillTipAL;
                    }
                case (int)eActionType.ACTION_MAGIC_DEFENCE2:
                    {
                        return PromptString.cSkillTipAM + PromptString.cSkillTipAN;
                    }
                case (int)eActionType.ACTION_HEAL:
                    {
                        // Only the heal tip ends with a line-break tag, so text placed after it
                        // starts on a new line.
                        return PromptString.cSkillTipAO + PromptString.cSkillTipAP + "<br>";
                    }
                case (int)eActionType.ACTION_POISON:
                    {
                        return PromptString.cSkillTipAQ + PromptString.cSkillTipAR;
                    }
                case (int)eActionType.ACTION_POWER_HIT:
                    {
                        return PromptString.cSkillTipAS;
                    }
                case (int)eActionType.ACTION_BACKSTAB:
                    {
                        return PromptString.cSkillTipAT;
                    }
                case (int)eActionType.ACTION_SPECIAL_AGILITY:
                    {
                        // No tip text for this skill type, the same result as an unlisted type.
                        return "";
                    }
                case (int)eActionType.ACTION_ATTACK_MUCH:
                    {
                        return PromptString.cSkillTipAU;
                    }
                case (int)eActionType.ACTION_DETERMINATION:
                    {
                        return PromptString.cSkillTipAV;
                    }
                case (int)eActionType.ACTION_KILLING_BLOW:
                    {
                        return PromptString.cSkillTipAW;
                    }
                case (int)eActionType.ACTION_IRON_SHIRT:
                    {
                        return PromptString.cSkillTipAX;
                    }
                case (int)eActionType.ACTION_SKY_MOTE:
                    {
                        return PromptString.cSkillTipAY;
                    }
                case (int)eActionType.ACTION_CUT_MP:
                    {
                        return PromptString.cSkillTipAZ;
                    }
                case (int)eActionType.ACTION_FLY:
                    {
                        return PromptString.cSkillTipBA;
                    }
                case (int)eActionType.ACTION_RANDOM_MOVE:
                    {
                        return PromptString.cSkillTipBB;
                    }
                case (int)eActionType.ACTION_JINGGANG:
                    {
                        return PromptString.cSkillTipBC;
                    }
                case (int)eActionType.ACTiON_FIXED_POS:
                    {
                        return "";
                    }
                case (int)eActionType.ACTION_MAGIC_SUIT:
                    {
                        return PromptString.cSkillTipBD;
                    }
                case (int)eActionType.ACTION_KILLSWORD:
                    {
                        return PromptString.cSkillTipBE;
                    }
                case (int)eActionType.ACTION_MULTISWORD:
                    {
                        return PromptString.cSkillTipBF;
                    }
                case (int)eActionType.ACTION_BANSUI:
                    {
                        return PromptString.cSkillTipBG;
                    }
                case (int)eActionType.ACTION_SHOOT_SWORD:
                    {
                        return PromptString.cSkillTipBH;
                    }
                case (int)eActionType.ACTION_ROBUST:
                    {
                        return PromptString.cSkillTipBI;
                    }
                case (int)eActionType.ACTION_DOGE:
                    {
                        return PromptString.cSkillTipBJ;
                    }
                case (int)eActionType.ACTION_TUIQI:
                    {
                        return PromptString.cSkillTipBK;
                    }
                case (int)eActionType.ACTION_YINBI:
                    {
                        return PromptString.cSkillTipBM;
                    }
                case (int)eActionType.ACTION_JINZONG:
                    {
                        return PromptString.cSkillTipBL;
                    }
                case (int)eActionType.ACTION_LOCKTIME:
                    {
                        return PromptString.cSkillTipBN;
                    }
                case (int)eActionType.ACTION_BREATH:
                    {
                        return PromptString.cSkillTipBO;
                    }
                case (int)eActionType.ACTION_SPIRIT:
                    {
                        return PromptString.cSkillTipBP;
                    }
                case (int)eActionType.ACTION_KILLSWORD2:
                    {
                        // These two cases return fixed literal text instead of a PromptString
                        // entry, so they are not covered by whatever localisation PromptString
                        // holds.
                        return "向指定的目标施放一道剑气，对指定目标照成大量伤害。";
                    }
                case (int)eActionType.ACTION_MODE_PKPUT:
                    {
                       return  "自动拾取掉落的物品。";
                    }
            }
            // Reached for any skill type not listed above.
            return "";
        }

        /// <summary>
        /// Wraps value in a colour tag chosen by the style key cls. For example, a key mapped to
        /// colour "abc123" turns "5" into "[abc123]5[-]".
        /// </summary>
        public string makespan(string cls, string value)
        {
            string clor = PromptString.GetTipsColor(cls);
            // A key with no colour returns the value untouched, with no tags, so callers can pass
            // any key without checking it first.
            if (clor != "")
                return "[" + clor + "]" + value + "[-]";
            return value;
        }

        /// <summary>
        /// Builds the coloured item name: the defined name with digits removed, a bind suffix, a "
        /// +N" upgrade suffix, and then an outer colour chosen by quality.
        /// </summary>
        private string tip_make_name(InterItem item, InterItemDef item_define)
        {
            string name = item_define.mName;
            int upLvl = item.mLevel;
            // Digits are removed only when the name has neither "(" nor "["; for example "Sword3"
            // becomes "Sword", while "Sword(3)" stays as it is.
            if (name.IndexOf("(") < 0 && name.IndexOf("[") < 0)
            {
                string pattern = "[0-9]";
                name = System.Text.RegularExpressions.Regex.Replace(name, pattern, "");
            }
            string result = "";

            //绑定处理
            if ((item.mItemFlags & (byte)(InterItem.ITEM_FLAG.ITEM_FLAG_BIND | InterItem.ITEM_FLAG.ITEM_FLAG_USEBIND)) != 0)
            {
                // When both bind flags are set, the bound suffix wins over the use-bind suffix.
                if ((item.mItemFlags & (byte)InterItem.ITEM_FLAG.ITEM_FLAG_BIND) != 0)
                {
                    result += name + "(绑)";
                }
                else if ((item.mItemFlags & (byte)InterItem.ITEM_FLAG.ITEM_FLAG_USEBIND) != 0)
                {
                    result += name + "(使用绑定)";
                }
                else
                {
                    result += name;
                }
            }
            else
            {
                result += name;
            }


            //强化等级，强化等级>0时显示
            if (upLvl > 0)
            {
                // The upgrade level is added only when it is above zero and has its own span,
                // which then sits inside the quality colour applied below.
                result += makespan("i_name_upgrade_lv", " +" + upLvl);
            }

            //为名字渲染颜色
            switch (item_define.mQuality) 
            {
                // Qualities 1 to 5 wrap the whole result, bind and upgrade parts included, in one
                // outer colour tag; any other quality leaves the name without an outer colour.
                case 1:
                    result = "[00b1ff]" + result + "[-]";
                    break;
                case 2:
                    result = "[f100ff]" + result + "[-]";
                    break;
                case 3:
                    result = "[fffa00]" + result + "[-]";
                    break;
                case 4:
                    result = "[ff8400]" + result + "[-]";
                    break;
                case 5:
                    result = "[ff0000]" + result + "[-]";
                    break;
            }
            return result;
        }

        //重量
        private string tip_make_weight(int w)
        {
            // A weight of zero or less gives no weight line at all.
            return w > 0 ? makespan("i_weight", PromptString.cItemTipWeight + w) : "";
        }

        //绑定状态，绑定状态有两种 1为已绑定，2为使用绑定
        private string tip_make_flag(int typeid, int flag)
        {
            // Collects bind labels separated by spaces and colours them once at the end; the
            // result is empty when no label applies.
            string ret = "";
            if ((flag & (int)InterItem.ITEM_FLAG.ITEM_FLAG_BIND) != 0)//已經綁定
            {
                if (ret.Length > 0)
                    ret += " ";
                ret += PromptString.cItemTipBind;//"已绑定";
            }
            
            // The use-bind label is shown only for items that are not consumables; the bound label
            // shows for every type.
            if (!InterItemDef.IsDissipative(typeid))
            {
                if ((flag & (int)InterItem.ITEM_FLAG.ITEM_FLAG_USEBIND) != 0)//可使用綁定
                {
                    if (ret.Length > 0)
                        ret += " ";
                    ret += PromptString.cItemTipUseBind;//"使用绑定";
                }
            }
            // The joined labels get a single colour wrap, not one per label.
            if (ret.Length > 0)
                ret = makespan("i_flag", ret);
            return ret;
        }

        private string tip_make_sell_price(InterItem item, InterItemDef item_define)
        {
            string ret = "";
            // The base sell price is a third of the defined price, using integer division: a price
            // of 300 gives 100, and a price of 2 gives 0.
            int sell=item_define.mPrice/3;
            if(InterItemDef.IsEquipment(item.mTypeID))
            {
                // Equipment is scaled by remaining durability in double arithmetic and then
                // truncated: price 300, durability 5000 of 10000 gives 300 / 3 * 0.5 = 50.
                sell = (int)((double)item_define.mPrice / 3 * item.mDuration / item.mDuraMax);

            }
            // The price is floored at 1, so an item with a low price or no durability left still
            // shows a sell price of 1.
            if (sell <= 0)
                sell = 1;
            // Bound items show the bound-currency suffix after the amount; other items show the
            // plain currency suffix.
            if ((item.mItemFlags & (int)InterItem.ITEM_FLAG.ITEM_FLAG_BIND) != 0)//已綁定
            {
                ret = makespan("i_sell_price", PromptString.cItemTipShopSell + sell + PromptString.cItemTipBindGM);
            }
            else
                ret = makespan("i_sell_price", PromptString.cItemTipShopSell + sell + PromptString.cItemTipGM);

            return ret;
        }
        /// <summary>
        /// Builds the shop price line and records in dds["DDcanbuy"] whether the main character can
        /// pay. o must hold int values under "price_type" and "price", or the casts throw.
        /// </summary>
        private string tip_make_sell_price1(InterItem item, InterItemDef item_define, Dictionary<object, object> o, Dictionary<object, object> dds)
        {
            string ret = "";
            // Price types 3, 2, 1 and 0 compare the price with bound game money, bound VCoin,
            // VCoin and game money in turn. For example, price 500 against a balance of 400 gives
            // the limitfail span and sets DDcanbuy to false.
            if ((int)o["price_type"] == 3)
            {
                if (this.mMainCharacter.mGameMoneyBind >= (int)o["price"])
                {
                    ret = "<br><span class='limitok'>" + PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipBindGM + "</span>";
                    dds["DDcanbuy"] = true;
                }
                else
                {
                    ret = "<br><span class='limitfail'>" + PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipBindGM + "</span>";
                    dds["DDcanbuy"] = false;
                }
            }

            if ((int)o["price_type"] == 2)
            {
                if (this.mMainCharacter.mVCoinBind >= (int)o["price"])
                {
                    ret = "<br><span class='limitok'>" + PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipVcoinBind + "</span>";
                    dds["DDcanbuy"] = true;
                }
                else
                {
                    ret = "<br><span class='limitfail'>" + PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipVcoinBind + "</span>";
                    dds["DDcanbuy"] = false;
                }
            }
            if ((int)o["price_type"] == 1)
            {
                if (this.mMainCharacter.mVCoin >= (int)o["price"])
                {
                    ret = "<br><span class='limitok'>" + PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipVcoin + "</span>";
                    dds["DDcanbuy"] = true;
                }
                else
                {
                    ret = "<br><span class='limitfail'>" + PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipVcoin + "</span>";
                    dds["DDcanbuy"] = false;
                }
            }
            if ((int)o["price_type"] == 0)
            {
                if (this.mMainCharacter.mGameMoney >= (int)o["price"])
                {
                    ret = "<br><span class='limitok'>" + PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipGM + "</span>";
                    dds["DDcanbuy"] = true;
                }
                else
                {
                    ret = "<br><span class='limitfail'>" + PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipGM + "</span>";
                    dds["DDcanbuy"] = false;
                }
            }
            // For a price type outside 0 to 3 the result is empty and dds is left unchanged, so
            // any earlier DDcanbuy value stays in place.
            return ret;
        }

        private string tip_make_desp(InterItemDef item_define)
        {
            // An empty description gives no fragment, so no styled span is produced for it.
            return item_define.mDesp.Length > 0 ? makespan("i_desp", item_define.mDesp) : "";
        }

        //世界等级，玩家等级
        private string tip_make_need(InterItem interItem, InterItemDef item_define, bool addDuration)
        {
            // Builds the requirement lines (durability, level or spirit level, job and gender) as
            // separate parts and joins them at the end.
            string ret = "";
            List<string> parts = new List<string>();
            if (addDuration)
            {
                // A real item shows its current durability; with no item, the definition's maximum
                // is shown as both current and maximum, except for gemstones, which get no
                // durability line.
                if (interItem != null)
                {
                    ret = tip_make_duration(interItem);
                }
                else if (InterItemDef.IsGemStone(item_define.mTypeID) == false)
                {
                    // The maximum is divided by 1000 and then 1 is added; with an integer field,
                    // 4500 shows as 5/5.
                    ret = PromptString.cItemDura + (item_define.mDurationMax / 1000 + 1) + "/" + (item_define.mDurationMax / 1000 + 1);
                }
            }
            if (ret != "")
            {
                parts.Add(ret);
                ret = "";
            }

            // Type ids outside 150000 to 310000 are checked against reborn level and character
            // level; ids inside that range are checked against spirit level instead.
            if (item_define.mTypeID < 150000 || item_define.mTypeID > 310000)
            {
                // A character whose reborn level is above the requirement passes whatever their
                // level is.
                if (mMainCharacter.mRebornLevel > item_define.mNeedParam2)
                {
                    if (item_define.mNeedParam2 != 0)
                    {
                        ret += PromptString.cItemNeedLevel + makespan("i_need_ok", "[" + item_define.mNeedParam2 + "转]" + item_define.mNeedParam);
                    }
                    else
                    {
                        ret += PromptString.cItemNeedLevel + makespan("i_need_ok", "" + item_define.mNeedParam);
                    }
                }
                else if (mMainCharacter.mRebornLevel == item_define.mNeedParam2)
                {
                    // With equal reborn levels the character level decides: needing reborn 2 and
                    // level 50, a reborn-2 level-40 character gets the fail style.
                    if (mMainCharacter.mLevel >= item_define.mNeedParam)
                    {
                        if (item_define.mNeedParam2 != 0)
                        {
                            ret += PromptString.cItemNeedLevel + makespan("i_need_ok", "[" + item_define.mNeedParam2 + "转]" + item_define.mNeedParam);
                        }
                        else
                        {
                            ret += PromptString.cItemNeedLevel + makespan("i_need_ok", "" + item_define.mNeedParam);
                        }
                    }
                    else
                    {
                        // The reborn-level prefix in brackets appears only when the required
                        // reborn level is not zero.
                        if (item_define.mNeedParam2 != 0)
                        {
                            ret += PromptString.cItemNeedLevel + makespan("i_need_fail", "[" + item_define.mNeedParam2 + "转]" + item_define.mNeedParam);
                        }
                        else
                        {
                            ret += PromptString.cItemNeedLevel + makespan("i_need_fail", "" + item_define.mNeedParam);
                        }
                    }
                }
                else
                {
                    // A lower reborn level always fails, and this branch always adds the bracketed
                    // reborn prefix.
                    ret += PromptString.cItemNeedLevel + makespan("i_need_fail", "[" + item_define.mNeedParam2 + "转]" + item_define.mNeedParam);
                }

                // A required level of zero drops the whole level line, whichever style was chosen
                // above.
                if (item_define.mNeedParam == 0)
                    ret = "";
                if (ret != "")
                {
                    parts.Add(ret);
                    ret = "";
                }
            }
            else
            {
                //圣灵等级，相对于世界等级
                if (item_define.mNeedParam <= mMainCharacter.yuanshenlevel)
                {
                    // A spirit-level requirement of zero adds no line, while an unmet requirement
                    // always adds a fail line.
                    if(item_define.mNeedParam != 0)
                    {
                        ret += PromptString.cItemNeedYuanshenLevel + makespan("i_need_ok", "" + item_define.mNeedParam);
                        if (ret != "")
                        {
                            parts.Add(ret);
                            ret = "";
                        }
                    }
                }
                else
                {
                    ret += PromptString.cItemNeedYuanshenLevel + makespan("i_need_fail", "" + item_define.mNeedParam);
                    if (ret != "")
                    {
                        parts.Add(ret);
                        ret = "";
                    }
                }
            }
            
            // Only need types 100, 101 and 102 add a job line, each with its own fixed colour tag;
            // any other type adds none.
            switch (item_define.mNeedType)
            {
                case 100:
                    ret += PromptString.cItemNeedJob + "[ff0000]" + PromptString.cItemNeedDC + "[-]";
                    break;
                case 101:
                    ret += PromptString.cItemNeedJob + "[00ffff]" + PromptString.cItemNeedMC + "[-]";
                    break;
                case 102:
                    ret += PromptString.cItemNeedJob + "[00ff00]" + PromptString.cItemNeedSC + "[-]";
                    break;
            }

            if (ret != "")
            {
                parts.Add(ret);
                ret = "";
            }

            if (InterItemDef.IsCloth(item_define.mTypeID))
            {
                // Gender is derived from the resource id: below 1000 and non-zero needs the first
                // gender label, above 1000 needs the second, and exactly 0 or 1000 adds no gender
                // line.
                if (item_define.mResourceID < 1000 && item_define.mResourceID != 0) 
                {
                    // The character's gender is compared with the literal codes 200 and 201 to
                    // choose the ok or fail style.
                    if (this.mMainCharacter.mGender == 200)
                    {
                        ret += PromptString.cItemNeedGender + makespan("i_need_ok", "男");
                    }
                    else
                    {
                        ret += PromptString.cItemNeedGender + makespan("i_need_fail", "男");
                    }
                }
                else if (item_define.mResourceID > 1000)
                {
                    if (this.mMainCharacter.mGender == 201)
                    {
                        ret += PromptString.cItemNeedGender + makespan("i_need_ok", "女");
                    }
                    else
                    {
                        ret += PromptString.cItemNeedGender + makespan("i_need_fail", "女");
                    }
                }
                if (ret != "")
                {
                    parts.Add(ret);
                    ret = "";
                }
            }
            // Each part gets a leading "_", so two parts A and B give "_A_B", and no parts give an
            // empty string.
            for (int i = 0; i < parts.Count; i++)
            {
                ret += "_" + parts[i];
            }
            return ret;
        }

        /// <summary>
        /// Shows current and maximum durability, each divided by 1000 and then increased by 1.
        /// </summary>
        private string tip_make_duration(InterItem item)
        {
            // With integer fields the division truncates before the float conversion: a durability
            // of 4500 shows as 4 + 1 = 5.
            float cuDuration = item.mDuration / 1000 + 1;
            float tolDuration = item.mDuraMax / 1000 + 1;
            if (item.mDuration > 0)
            {
                // A positive durability shows current over maximum.
                return makespan("i_duration", PromptString.cItemDura + cuDuration.ToString("0") + "/" + tolDuration.ToString("0"));
            }
            else if (InterItemDef.IsDissipative(item.mTypeID))
            {
                // A consumable with no durability left shows the maximum as both numbers; any
                // other item at zero shows the broken text in the fail style.
                return makespan("i_duration", PromptString.cItemDura + tolDuration.ToString("0") + "/" + tolDuration.ToString("0"));
            }
            else
                return makespan("i_need_fail", PromptString.cItemBreak);
        }

        
        //有效期
        private string tip_make_validation(InterItem item)
        {
            // A validation of zero means the permanent label and is checked first, so a remaining
            // time is never shown for such items.
            if (item.mValidation == 0)//永久
            {
                return makespan("i_invalidate", PromptString.cItemInvidation);
            }
            // A validated item with no positive remaining time gets no validity line.
            if (item.mRemainTime > 0)
            {
                return makespan("i_validate", GetRemainTime(item.mRemainTime));
            }
            return "";
        }

        /// <summary>
        /// Formats seconds as days, hours, minutes and seconds, leaving out zero days, hours or
        /// minutes; 90061 gives 1 day, 1 hour, 1 minute and "01" seconds.
        /// </summary>
        private string GetRemainTime(int remainTime)
        {
            int numSeconds = remainTime;
            string numSecStr;
            int day = numSeconds / 86400;
            var leavesec = numSeconds % 86400;
            var hour = leavesec / 3600;
            var leavesec2 = leavesec % 3600;
            var minite = leavesec2 / 60;
            int seconds;
            // For a negative input the remainder is negative and the method returns an empty
            // string; for zero or more it builds the text.
            if ((seconds = (leavesec2 % 60)) >= 0)
            {
                string result = PromptString.cMSCRemainTime;
                if (day >= 1)
                    result = result + day + PromptString.cMSCDay;

                if (hour >= 1)
                    result = result + hour + PromptString.cMSCHour;

                if (minite >= 1)
                    result = result + minite + PromptString.cMSCMinite;

                // Seconds are always added, even when zero, so 3600 gives one hour followed by
                // "00" seconds.
                if (seconds >= 0)
                {
                    numSecStr = seconds + PromptString.cMSCSecond;
                    // Single-digit seconds get a leading zero.
                    if (seconds <= 9)
                    {
                        result = result + "0" + numSecStr;
                    }
                    else
                    {
                        result = result + numSecStr;
                    }
                }
                return result;
            }
            return "";
        }



        //消耗

        private string tip_make_dissipative1(InterItemDef item_define)
        {
            // Definition-only variant of the consumable effect text: with no item instance, use
            // counts come from the defined maximum, not from what remains.
            String ret = "";
            switch (item_define.SubType)
            {
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_HP://红药
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_ZI_HPMP:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_ZI_MP:
                    {
                        if (item_define.HPChange > 0)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemHPRevo) + makespan("i_value_base", "" + item_define.HPChange);
                        }
                        if (item_define.MPChange > 0)
                        {
                            if (ret.Length > 0)
                                ret += "<br>";
                            ret += makespan("i_domain_base", PromptString.cItemMPRevo) + makespan("i_value_base", "" + item_define.MPChange);
                        }

                        // The use count is added straight after the effect text, with no
                        // line-break tag in between.
                        if (item_define.mDurationMax > 1)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", "" + item_define.mDurationMax) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_LARGE_HP://大红药
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_LARGE_MP:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_LARGE_HPMP:
                    {
                        if (item_define.HPChange > 0)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemHPRevoK) + makespan("i_value_base", "" + item_define.HPChange);
                        }
                        if (item_define.MPChange > 0)
                        {
                            if (ret.Length > 0)
                                ret += "<br>";
                            ret += makespan("i_domain_base", PromptString.cItemMPRevoK) + makespan("i_value_base", "" + item_define.MPChange);
                        }

                        if (item_define.mDurationMax > 1)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", "" + item_define.mDurationMax) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_GIFT_PACKAGE://礼包
                    {
                        // mItemDesp2 is locked while looking up the packaged item's definition; if
                        // ZipType is not found, the gift package shows no content line.
                        lock (this.mItemDesp2)
                        {
                            if (this.mItemDesp2.ContainsKey(item_define.ZipType))
                            {
                                InterItemDef temp = this.mItemDesp2[item_define.ZipType];
                                ret += makespan("i_domain_base", PromptString.cItemTipContent) + makespan("i_value_base", "" + temp.mName);
                                ret += "<br>" + makespan("i_domain_base", PromptString.cItemTipNumber) + makespan("i_value_base", "" + item_define.ZipNumber);
                            }
                        }
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_GIFT_ONE://PK点道具
                    {
                        // For this subtype, HPChange holds the amount that is shown as the PK
                        // reduction.
                        ret += makespan("i_domain_base", PromptString.cItemTipDownPK) + makespan("i_value_base", "" + item_define.HPChange);
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_ACCUMULATE://可堆叠
                    {
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_GROW:
                    {
                        // mAC is used here as the interval between recoveries, not as a defence
                        // value.
                        ret += makespan("i_domain_base", "每" + item_define.mAC + PromptString.cItemTipHPRevoPSec) + makespan("i_value_base", "" + item_define.mHpRecover) + makespan("i_domain_base", PromptString.cItemTipDian);//每mAC秒显示血药mHpRecover点每次
                        ret += "<br>" + makespan("i_domain_base", "每" + item_define.mAC + PromptString.cItemTipMPRevoPSec) + makespan("i_value_base", "" + item_define.mMpRecover) + makespan("i_domain_base", PromptString.cItemTipDian);
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_GROW:
                    {
                        // mAC is used as the percentage increase shown with a "%" sign.
                        ret += makespan("i_domain_base", PromptString.cItemTipAddProb) + makespan("i_value_base", "" + item_define.mAC + "%");  //概率增加mAC%
                        break;
                    }
                // Raw subtype values 3 and 30 show only the defined use count, and only when it is
                // above 1.
                case 3:
                case 30:
                    {
                        if (item_define.mDurationMax > 1)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", "" + item_define.mDurationMax) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        break;
                    }
                case 6:
                    {
                        break;
                    }
            }
            return ret;
        }

        /// <summary>
        /// Per-item consumable effect text; unlike the definition-only variant, it shows the uses
        /// left from the item's current durability and stack size.
        /// </summary>
        private string tip_make_dissipative(InterItem item, InterItemDef item_define)
        {
            string ret = "";
            switch (item_define.SubType)
            {
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_HP://红药
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_ZI_HPMP:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_ZI_MP:
                    {
                        if (item_define.HPChange > 0)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemHPRevo) + makespan("i_value_base", "" + item_define.HPChange);
                        }
                        if (item_define.MPChange > 0)
                        {
                            if (ret.Length > 0)
                                ret += "<br>";
                            ret += makespan("i_domain_base", PromptString.cItemMPRevo) + makespan("i_value_base", "" + item_define.MPChange);
                        }

                        // The uses left cover the whole stack: the current durability plus full
                        // uses for every other item in the stack. Durability 3, maximum 5 and a
                        // stack of 4 gives 3 + 5 × 3 = 18.
                        if (item.mDuration > 1)
                        {
                            if (ret.Length > 0)
                                ret += "<br>";
                            ret += makespan("i_domain_base", PromptString.cItemStellUse) + makespan("i_value_base", "" + (item.mDuration + item.mDuraMax * (item.mZipNum - 1))) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        else if (item.mDuration <= 0 && item_define.mDurationMax > 1)
                        {
                            // With no durability left, the defined maximum is shown as the usable
                            // count instead.
                            ret += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", "" + item_define.mDurationMax) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_LARGE_HP://大红药
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_LARGE_MP:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_LARGE_HPMP:
                    {
                        if (item_define.HPChange > 0)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemHPRevoK) + makespan("i_value_base", "" + item_define.HPChange);
                        }
                        if (item_define.MPChange > 0)
                        {
                            if (ret.Length > 0)
                                ret += "<br>";
                            ret += makespan("i_domain_base", PromptString.cItemMPRevoK) + makespan("i_value_base", "" + item_define.MPChange);
                        }

                        if (item.mDuration > 1)
                        {
                            if (ret.Length > 0)
                                ret += "<br>";
                            ret += makespan("i_domain_base", PromptString.cItemStellUse) + makespan("i_value_base", "" + (item.mDuration + item.mDuraMax * (item.mZipNum - 1))) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        else if (item.mDuration <= 0 && item_define.mDurationMax > 1)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", "" + item_define.mDurationMax) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        break;
                    }

                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_NOPIRATE://不可摆摊
                    {
                        // For this subtype the item's durability field is shown directly as the
                        // obtainable amount.
                        ret += makespan("i_domain_base", PromptString.cItemCanGet) + makespan("i_value_base", "" + item.mDuration);
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_GIFT_PACKAGE://礼包
                    {
                        lock (this.mItemDesp2)
                        {
                            if (this.mItemDesp2.ContainsKey(item_define.ZipType))
                            {
                                InterItemDef temp = this.mItemDesp2[item_define.ZipType];
                                ret += makespan("i_domain_base", PromptString.cItemTipContent) + makespan("i_value_base", "" + temp.mName);
                                ret += "<br>" + makespan("i_domain_base", PromptString.cItemTipNumber) + makespan("i_value_base", "" + item_define.ZipNumber);
                            }
                        }
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_GIFT_ONE:
                    {
                        ret += makespan("i_domain_base", PromptString.cItemTipDownPK) + makespan("i_value_base", "" + item_define.HPChange);
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_GROW:
                    {
                        ret += makespan("i_domain_base", "每" + item_define.mAC + PromptString.cItemTipHPRevoPSec) + makespan("i_value_base", "" + item_define.mHpRecover) + makespan("i_domain_base", PromptString.cItemTipDian);//每mAC秒显示血药mHpRecover点每次
                        ret += "<br>" + makespan("i_domain_base", "每" + item_define.mAC + PromptString.cItemTipMPRevoPSec) + makespan("i_value_base", "" + item_define.mMpRecover) + makespan("i_domain_base", PromptString.cItemTipDian);
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_GROW:
                    {
                        ret += makespan("i_domain_base", PromptString.cItemTipAddProb) + makespan("i_value_base", "" + item_define.mAC + "%");  //概率增加mAC%
                        break;
                    }
                case 3:
                case 30:
                    {
                        // Unlike the medicine cases, subtypes 3 and 30 show only the current
                        // durability and do not multiply by stack size.
                        if (item.mDuration > 1)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemStellUse) + makespan("i_value_base", "" + item.mDuration) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        else if (item.mDuration <= 0 && item_define.mDurationMax > 1)
                        {
                            ret += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", "" + item_define.mDurationMax) + makespan("i_domain_base", PromptString.cItemCi);
                        }
                        break;
                    }
                case 6:
                    {
                        break;
                    }
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_ACCUMULATE:
                    {
                        break;
                    }
                // These subtypes add no effect text, so the consumable fragment stays empty for
                // them.
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_TEAM_CALLBACK:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_PK_CALLBACK:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_TEAM_TRANSPORT:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_ATTCH_RIDE:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_TRANS_SAVE:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_TRANS_ANCIENT:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_ADDPERSONL:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_ADDSKILLPOINT:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_SAME_MAP_TP:
                case (int)InterItemDef.ITEM_SUBTYPE.TYPE_FORCE_TEAM_TRANSPORT:
                    {
                        break;
                    }
            }

            return ret;
        }
        /// <summary>
        /// Builds the consumable tip as named fragments: Name, Need, Dissipative and Desp are
        /// always present, and SellPrice is present only when sell_price is true.
        /// </summary>
        private Dictionary<string, string> ItemTipDissipative(InterItem item, InterItemDef item_define, bool sell_price)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            string tip = "";
            string part = "";
            tip = this.tip_make_name(item, item_define); ;
            ret.Add("Name", tip);
            tip = "";

            // Durability is included in the requirement text because addDuration is passed as
            // true.
            part = this.tip_make_need(item, item_define, true);
            if (part.Length > 0)
                tip += part;

            ret.Add("Need", tip);
            tip = "";
            part = this.tip_make_dissipative(item, item_define);
            if (part.Length > 0)
                tip += part;
            
            ret.Add("Dissipative", tip);
            tip = "";

            //判断是否可以出售
            if (sell_price)
            {
                // The sell price fragment is put after two line breaks; the key is added even when
                // the fragment is empty.
                part = this.tip_make_sell_price(item, item_define);
                if (part.Length > 0)
                    tip += "<br><br>" + part;
                
                ret.Add("SellPrice", tip);
                tip = "";
            }

            part = this.tip_make_desp(item_define);
            // The description header is added only when there is description text, so the Desp key
            // can hold an empty string.
            if (part.Length > 0)
                tip += PromptString.cTipItemDescription + part;
            
            ret.Add("Desp", tip);
            return ret;
        }

        /// <summary>
        /// Shows the upgrade level as an image; items with level zero or less get no fragment.
        /// </summary>
        private string tip_make_upgrade_star(InterItem item)
        {
            string stars = "";
            if (item.mLevel > 0)
            {
                // The level number is built into the image file name, so each upgrade level points
                // to a different image at a fixed size.
                stars = "<img src='http://res.gamecdn.example/Res/data/u/diamond" + item.mLevel + ".png' vspace='1' hspace='1' width='121' height='14' />";
            }
            if (stars.Length > 0)
                return makespan("i_upgrade_star", stars);
            return "";
        }
    }
}
