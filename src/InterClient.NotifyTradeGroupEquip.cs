/*
 * Decodes server notifications for trading, inspected equipment, chat, groups, achievements, item
 * definitions, the guild shop, strengthening and mail. Each handler reads fields from a ByteArray
 * in a fixed order that must match what the server writes. Most handlers copy those fields into a
 * dictionary and pass it to the matching InterClientEvent call. The rest update state held on this
 * partial class, such as mMainCharacter trade and guild data, mItemDesp2, mEquipWindow,
 * mTargetEquipWindow and the strengthen tables. The item-definition handler fills mItemDesp2, and
 * the trade and inspected-item handlers read SubType from it, so an item's sub type is set only if
 * its definition arrived earlier.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
    public partial class InterClient
    {
        /// <summary>
        /// Applies one slot change in a trade window. It reads 29 ints, picks the window from type,
        /// then updates, removes or creates the item at pos, and raises TRADE_INFO at the end on
        /// every path.
        /// </summary>
        private void netNotifyTradeItemChange(ByteArray msg)
        {
            // Reads must follow the server's field order exactly; an added or reordered field
            // shifts every later value.
            int type = msg.readInt();
            int pos = msg.readInt();
            int type_id = msg.readInt();
            int dura_max = msg.readInt();
            int duration = msg.readInt();
            int validation = msg.readInt();
            int remain_time = msg.readInt();
            int item_flags = msg.readInt();
            int add_ac = msg.readInt();
            int add_mac = msg.readInt();
            int add_dc = msg.readInt();
            int add_mc = msg.readInt();
            int add_sc = msg.readInt();
            int luck = msg.readInt();
            int flags = msg.readInt();
            int protect = msg.readInt();
            int itemlevel = msg.readInt();
            int itemexp = msg.readInt();
            int wmAdd = msg.readInt();
            int mpAdd = msg.readInt();
            int iwashprayadd = msg.readInt();
            int iwashprayflags = msg.readInt();
            int critrate = msg.readInt();
            int zipnum = msg.readInt();
            int stone1 = msg.readInt();
            int stone2 = msg.readInt();
            int stone3 = msg.readInt();
            int stone4 = msg.readInt();
            int comat_effectiveness = msg.readInt();
            // Type 100 selects this player's offered items and 101 the other side's. Any other
            // type leaves this null, so nothing is stored but the TRADE_INFO event still fires.
            Dictionary<object, object> items_window = null;
            if (type == 100)
            {
                items_window = mMainCharacter.mThisTradeItems;
            }
            else
            {
                if (type == 101)
                {
                    items_window = mMainCharacter.mDesTradeItems;
                }
            }
            if (items_window != null)
            {
                // For an existing slot, every field is overwritten in place, so the stored object
                // keeps its identity and its mPosition.
                if (items_window.ContainsKey(pos))
                {
                    // The whole update runs under the mDesTradeItems lock, so the field writes,
                    // the removal and the sub-type lookup happen as one step; the new-item path
                    // below takes the same lock object when inserting.
                    lock (mMainCharacter.mDesTradeItems)
                    {
                        InterItem mItem = (InterItem)items_window[pos];
                        mItem.mTypeID = type_id;
                        mItem.mDuraMax = dura_max;
                        mItem.mDuration = duration;
                        mItem.mValidation = validation;
                        mItem.mRemainTime = remain_time;
                        mItem.mItemFlags = item_flags;
                        mItem.mAddAC = add_ac;
                        mItem.mAddMAC = add_mac;
                        mItem.mAddDC = add_dc;
                        mItem.mAddMC = add_mc;
                        mItem.mAddSC = add_sc;
                        mItem.mAddHp = wmAdd;
                        mItem.mAddMp = mpAdd;
                        mItem.mLuck = luck;
                        mItem.show_flags = flags;
                        mItem.mProtect = protect;
                        mItem.mCritRate = critrate;
                        mItem.washprayflags = iwashprayflags;
                        mItem.washprayadd = iwashprayadd;
                        mItem.mItemlevel = itemlevel;
                        mItem.mItemexp = itemexp;
                        mItem.mZipNum = zipnum;
                        mItem.mStone1 = stone1;
                        mItem.mStone2 = stone2;
                        mItem.mStone3 = stone3;
                        mItem.mStone4 = stone4;
                        mItem.mComat_effectiveness = comat_effectiveness;
                        // A type id of zero or less means the slot was emptied, so the entry is
                        // removed instead of being kept with a blank type.
                        if (mItem.mTypeID <= 0)
                        {
                            items_window.Remove(pos);
                        }
                        else
                        {
                            // The mItemDesp2 lock is taken while the trade lock is already held;
                            // the item-definition handler takes only the mItemDesp2 lock.
                            lock (mItemDesp2)
                            {
                                // mSubType comes from the item definition table. If the definition
                                // has not arrived yet, the previous sub type is left unchanged.
                                if (mItemDesp2.ContainsKey(mItem.mTypeID))
                                {
                                    mItem.mSubType = mItemDesp2[mItem.mTypeID].SubType;
                                }
                            }
                        }
                    }

                }
                else
                {
                    // For a new slot, the item is built in full before insertion. It is stored
                    // only when its type id is positive, so an emptying notice for an unknown slot
                    // changes nothing.
                    InterItem mItem = new InterItem();
                    mItem.mPosition = pos;
                    mItem.mTypeID = type_id;
                    mItem.mDuraMax = dura_max;
                    mItem.mDuration = duration;
                    mItem.mValidation = validation;
                    mItem.mRemainTime = remain_time;
                    mItem.mItemFlags = item_flags;
                    mItem.mAddAC = add_ac;
                    mItem.mAddMAC = add_mac;
                    mItem.mAddDC = add_dc;
                    mItem.mAddMC = add_mc;
                    mItem.mAddSC = add_sc;
                    mItem.mAddHp = wmAdd;
                    mItem.mAddMp = mpAdd;
                    mItem.mLuck = luck;
                    mItem.show_flags = flags;
                    mItem.mProtect = protect;
                    mItem.mCritRate = critrate;
                    mItem.washprayflags = iwashprayflags;
                    mItem.washprayadd = iwashprayadd;
                    mItem.mItemlevel = itemlevel;
                    mItem.mItemexp = itemexp;
                    mItem.mZipNum = zipnum;
                    mItem.mStone1 = stone1;
                    mItem.mStone2 = stone2;
                    mItem.mStone3 = stone3;
                    mItem.mStone4 = stone4;
                    mItem.mComat_effectiveness = comat_effectiveness;
                    if (mItem.mTypeID > 0)
                    {
                        lock (mItemDesp2)
                        {
                            if (mItemDesp2.ContainsKey(mItem.mTypeID))
                            {
                                mItem.mSubType = mItemDesp2[mItem.mTypeID].SubType;
                            }
                        }
                        lock (mMainCharacter.mDesTradeItems)
                        {
                            items_window[mItem.mPosition] = mItem;
                        }
                    }
                }
            }
            InterClientEvent.Call_TRADE_INFO(null);
        }

        /// <summary>
        /// Updates the item at pos among another actor's info items. The layout is shorter than the
        /// trade message: there is no validation, remain time or show flags, and crit rate comes
        /// before the wash-pray values rather than after them.
        /// </summary>
        private void netNotifyInfoItemChange(ByteArray msg)
        {
            // The actor id arrives as a signed int and is cast to uint to match the mMiniGhosts
            // key type; for example, -1 becomes 4294967295.
            uint actor_id = (uint)msg.readInt();
            int pos = msg.readInt();
            int type_id = msg.readInt();
            int dura_max = msg.readInt();
            int duration = msg.readInt();
            int item_flags = msg.readInt();
            int add_ac = msg.readInt();
            int add_mac = msg.readInt();
            int add_dc = msg.readInt();
            int add_mc = msg.readInt();
            int add_sc = msg.readInt();
            int luck = msg.readInt();
            int protect = msg.readInt();
            int itemlevel = msg.readInt();
            int itemexp = msg.readInt();
            int wmAdd = msg.readInt();
            int mpAdd = msg.readInt();
            int critrate = msg.readInt();
            int iwashprayadd = msg.readInt();
            int iwashprayflags = msg.readInt();
            int zipnum = msg.readInt();
            int stone1 = msg.readInt();
            int stone2 = msg.readInt();
            int stone3 = msg.readInt();
            int stone4 = msg.readInt();
            int comat_effectiveness = msg.readInt();

            InterGhost mActor = null;

            // An unknown actor is created as an empty InterGhost, so its items can be kept before
            // any other data for it arrives. The lookup and the insert both happen under the same
            // lock on mMiniGhosts.
            lock (mMap.mMiniGhosts)
            {
                if (mMap.mMiniGhosts.ContainsKey(actor_id))
                {
                    mActor = mMap.mMiniGhosts[actor_id];
                }
                else
                {
                    mMap.mMiniGhosts[actor_id] = new InterGhost();
                    mActor = mMap.mMiniGhosts[actor_id];
                }
            }

            if (mActor != null)
            {
                // Existing items are overwritten field by field, in the same pattern as the trade
                // handler but without the trade-only fields.
                if (mActor.mInfoItems.ContainsKey(pos))
                {
                    InterItem mItem = (InterItem)mActor.mInfoItems[pos];
                    mItem.mTypeID = type_id;
                    mItem.mDuraMax = dura_max;
                    mItem.mDuration = duration;
                    mItem.mItemFlags = item_flags;
                    mItem.mAddAC = add_ac;
                    mItem.mAddMAC = add_mac;
                    mItem.mAddDC = add_dc;
                    mItem.mAddMC = add_mc;
                    mItem.mAddSC = add_sc;
                    mItem.mAddHp = wmAdd;
                    mItem.mAddMp = mpAdd;
                    mItem.mLuck = luck;
                    mItem.mProtect = protect;
                    mItem.mCritRate = critrate;
                    mItem.washprayadd = iwashprayadd;
                    mItem.mItemlevel = itemlevel;
                    mItem.mItemexp = itemexp;
                    mItem.mZipNum = zipnum;
                    mItem.mStone1 = stone1;
                    mItem.mStone2 = stone2;
                    mItem.mStone3 = stone3;
                    mItem.mStone4 = stone4;
                    mItem.mComat_effectiveness = comat_effectiveness;

                    mItem.washprayflags = iwashprayflags;
                    // A removal returns at once. A kept item is written back under
                    // mItem.mPosition, which equals pos for items created by the branch below.
                    if (mItem.mTypeID <= 0)
                    {
                        mActor.mInfoItems.Remove(pos);
                        return;
                    }
                    else
                    {
                        mActor.mInfoItems[mItem.mPosition] = mItem;
                        lock (mItemDesp2)
                        {
                            if (mItemDesp2.ContainsKey(mItem.mTypeID))
                            {
                                mItem.mSubType = mItemDesp2[mItem.mTypeID].SubType;
                            }
                        }
                    }
                }
                else
                {
                    // The new item gets pos as mPosition, so later updates for the same slot find
                    // and overwrite it.
                    InterItem mItem = new InterItem();
                    mItem.mPosition = pos;
                    mItem.mTypeID = type_id;
                    mItem.mDuraMax = dura_max;
                    mItem.mDuration = duration;
                    mItem.mItemFlags = item_flags;
                    mItem.mAddAC = add_ac;
                    mItem.mAddMAC = add_mac;
                    mItem.mAddDC = add_dc;
                    mItem.mAddMC = add_mc;
                    mItem.mAddSC = add_sc;
                    mItem.mAddHp = wmAdd;
                    mItem.mAddMp = mpAdd;
                    mItem.mLuck = luck;
                    mItem.mProtect = protect;
                    mItem.mCritRate = critrate;
                    mItem.washprayadd = iwashprayadd;
                    mItem.mItemlevel = itemlevel;
                    mItem.mItemexp = itemexp;
                    mItem.mZipNum = zipnum;
                    mItem.mStone1 = stone1;
                    mItem.mStone2 = stone2;
                    mItem.mStone3 = stone3;
                    mItem.mStone4 = stone4;
                    mItem.mComat_effectiveness = comat_effectiveness;

                    mItem.washprayflags = iwashprayflags;
                    // Only items with a positive type id are added, so a removal notice for a slot
                    // that is not stored is ignored.
                    if (mItem.mTypeID > 0)
                    {
                        lock (mItemDesp2)
                        {
                            if (mItemDesp2.ContainsKey(mItem.mTypeID))
                            {
                                mItem.mSubType = mItemDesp2[mItem.mTypeID].SubType;
                            }
                        }
                        mActor.mInfoItems[mItem.mPosition] = mItem;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the trade summary for both sides in this order: money, vcoin and submit state for
        /// this player, then the partner name, then the partner's money, vcoin, submit state and
        /// level.
        /// </summary>
        private void netNotifyTradeInfo(ByteArray msg)
        {
            mMainCharacter.mTradeGameMoney = msg.readInt();
            mMainCharacter.mTradeVcoin = msg.readInt();
            mMainCharacter.mTradeSubmit = msg.readInt();
            mMainCharacter.mTradeTarget = readString(msg);
            mMainCharacter.mTradeDesGameMoney = msg.readInt();
            mMainCharacter.mTradeDesVcoin = msg.readInt();
            mMainCharacter.mTradeDesSubmit = msg.readInt();
            mMainCharacter.mTradeDesLevel = msg.readInt();
            // An empty partner name clears both item windows by replacing them with new empty
            // dictionaries before listeners are notified, so later slot changes start from
            // nothing.
            if (mMainCharacter.mTradeTarget.Length <= 0)
            {
                mMainCharacter.mThisTradeItems = new Dictionary<object, object>();
                mMainCharacter.mDesTradeItems = new Dictionary<object,object>();
            }
            InterClientEvent.Call_TRADE_INFO(null);
        }

        private void netNotifyTradeInvite(ByteArray msg)
        {
            InterClientEvent.Call_TRADE_INVITE(readString(msg));
        }

        /// <summary>
        /// Forwards a skill result as two ints, skill_param read first and skill_type second.
        /// </summary>
        private void netResUseSkill(ByteArray msg)
        {
            Dictionary<object,object> data = new Dictionary<object,object>();
            data.Add("skill_param",msg.readInt());
            data.Add("skill_type",msg.readInt());
            InterClientEvent.Call_RES_USE_SKILL(data);
        }

        /// <summary>
        /// Builds a normal chat entry, with the vip flag read before the name and the text, adds it
        /// to mChatHistroy and raises NORMAL_CHAT with the same dictionary.
        /// </summary>
        private void netNotifyNormalChat(ByteArray msg)
        {
            Dictionary<object, object> message = new Dictionary<object, object>();
			message.Add("vipflag",mMsg.readInt());
			message.Add("name",readString(msg));
			message.Add("msg",readString(msg));
            message.Add("type", PromptString.cChatNormal);

            mChatHistroy.Add(message);
            InterClientEvent.Call_NORMAL_CHAT(message);
            // After each add, one oldest entry is dropped once the count passes 300, so a history
            // holding 300 or fewer stays at 300. For example, the 301st message pushes out the
            // first one.
            if (mChatHistroy.Count > 300)
            {
                mChatHistroy.RemoveRange(0, 1);
            }
        }

        /// <summary>
        /// Group chat uses a different field order from normal chat: the name comes first, then the
        /// vip flag, then the text. It shares the same history and the same 300-entry trim.
        /// </summary>
        private void netNotifyGroupChat(ByteArray mMsg)
        {
            Dictionary<object,object> dict = new Dictionary<object,object>();
			dict.Add("name",readString(mMsg));
			dict.Add("vipflag",mMsg.readInt());
			dict.Add("msg",readString(mMsg));
            dict.Add("type", PromptString.cChatGroup);
            
            mChatHistroy.Add(dict);
            InterClientEvent.Call_GROUP_CHAT(dict);
            if (mChatHistroy.Count > 300)
            {
                mChatHistroy.RemoveRange(0, 1);
            }
        }

        /// <summary>
        /// Forwards a path-finding target: map name, x and y, target name and a walk flag,
        /// unchanged.
        /// </summary>
        private void netNotifyFindRoadGoto(ByteArray mMsg)
        {
			Dictionary<object,object> dict = new Dictionary<object,object>();
			dict.Add("map",readString(mMsg));
			dict.Add("x",mMsg.readInt());
			dict.Add("y",mMsg.readInt());
			dict.Add("target",readString(mMsg));
			dict.Add("walk",mMsg.readInt());
			InterClientEvent.Call_FIND_ROAD_GOTO(dict);
        }

        /// <summary>
        /// Forwards the inviting leader's name and the group id in read order.
        /// </summary>
        private void netNotifyInviteGroupToMember(ByteArray mMsg)
        {
			Dictionary<object,object> dict = new Dictionary<object,object>();
			dict.Add("leader_name",readString(mMsg));
			dict.Add("group_id",mMsg.readInt());
			InterClientEvent.Call_INVITE_GROUP_TO_MEMBER(dict);
        }

        /// <summary>
        /// srcid is read as a string, followed by the new x, the new y and a direction.
        /// </summary>
        private void netNotifyGroupOneWorld(ByteArray mMsg)
        {
			Dictionary<object,object> dict = new Dictionary<object,object>();
			dict.Add("srcid",readString(mMsg));
			dict.Add("newx",mMsg.readInt());
			dict.Add("newy",mMsg.readInt());
			dict.Add("dir",mMsg.readInt());
			InterClientEvent.Call_NOTIFY_ONEWORLD_DIRECTFLY(dict);
        }

        private void netNotifyJoinGroupToLeader(ByteArray mMsg)
        {
            InterClientEvent.Call_JOIN_GROUP_TO_LEADER(readString(mMsg));
        }

        /// <summary>
        /// Reads no fields; listeners receive an empty dictionary.
        /// </summary>
        private void netNotifyAutoFight(ByteArray msg)
        {
            Dictionary<object,object> dict = new Dictionary<object,object>();
            InterClientEvent.Call_NOTIFY_AUTO_FIGHT(dict);
        }

        /// <summary>
        /// Reads a header of eight ints first. The num field then sets how many three-int entries
        /// (mId, mState, mParam) follow, and these are collected as a list under listres. A num of
        /// zero or less gives an empty list.
        /// </summary>
        private void netAchListRes(ByteArray msg)
        {
            Dictionary<object, object> dict = new Dictionary<object, object>();
            Dictionary<object, object> dict2;
            List<object> list = new List<object>();
            dict.Add("type", mMsg.readInt());
            dict.Add("num", mMsg.readInt());
            dict.Add("totalpoint", mMsg.readInt());
            dict.Add("countnum", mMsg.readInt());
            dict.Add("pa", mMsg.readInt());
            dict.Add("pb", mMsg.readInt());
            dict.Add("pc", mMsg.readInt());
            dict.Add("pd", mMsg.readInt());
            for (int i = 0; i < (int)dict["num"]; i++)
            {
                dict2 = new Dictionary<object, object>();
                dict2.Add("mId", mMsg.readInt());
                dict2.Add("mState", mMsg.readInt());
                dict2.Add("mParam", mMsg.readInt());
                list.Add(dict2);
            }
            dict.Add("listres", list);
            InterClientEvent.Call_RES_ACH_RES(dict);
        }

        private void netNotifyAchCount(ByteArray msg)
        {
            Dictionary<object, object> dict = new Dictionary<object, object>();
            dict.Add("countnum", mMsg.readInt());
            InterClientEvent.Call_NOTIFY_ACH_COUNT(dict);
        }

        /// <summary>
        /// arrtib is the one string field, read between level and gold.
        /// </summary>
        private void netNotifyEquipData(ByteArray msg)
        {
            Dictionary<object, object> dict = new Dictionary<object, object>();
            dict.Add("position", mMsg.readInt());
            dict.Add("level", mMsg.readInt());
            dict.Add("arrtib", readString(mMsg));
            dict.Add("gold", mMsg.readInt());
            dict.Add("point", mMsg.readInt());
            dict.Add("prob", mMsg.readInt());
            // prob is capped at 100 before the stone field is read, so a server value of 120
            // reaches listeners as 100. Values below 100, including negative ones, pass through
            // unchanged.
            if ((int)dict["prob"] > 100)
            {
                dict["prob"] = 100;
            }
            dict.Add("stone", mMsg.readInt());

            InterClientEvent.Call_NOTIFY_EQUIP_RES(dict);
        }

        private void netNotifyWashAdd(ByteArray msg)
        {
            Dictionary<object, object> dict = new Dictionary<object, object>();
            dict.Add("attr", readString(mMsg));
            dict.Add("add", mMsg.readInt());
            InterClientEvent.Call_NOTIFY_WASH_RES(dict);
        }

        /// <summary>
        /// Stores this player's enhancement window for one equipment position. It replaces any
        /// earlier entry at that position, then raises NOTIFY_EQUIP_CHANGE with no data.
        /// </summary>
        private void netNotifyEquipWindow(ByteArray msg)
        {
            InterEquipWindow mEquip = new InterEquipWindow();
            mEquip.mPosition = mMsg.readInt();
            mEquip.mLuck = mMsg.readInt();
            mEquip.mLevel = mMsg.readInt();

            mEquip.mAddAC = mMsg.readInt();
            mEquip.mAddACMax = mMsg.readInt();

            mEquip.mAddMAC = mMsg.readInt();
            mEquip.mAddMACMax = mMsg.readInt();

            mEquip.mAddDC = mMsg.readInt();
            mEquip.mAddDCMax = mMsg.readInt();

            mEquip.mAddMC = mMsg.readInt();
            mEquip.mAddMCMax = mMsg.readInt();

            mEquip.mAddSC = mMsg.readInt();
            mEquip.mAddSCMax = mMsg.readInt();

            mEquip.mAddHp = mMsg.readInt();
            mEquip.mAddMp = mMsg.readInt();

            // The replacement is made while holding the lock on the mEquipWindow dictionary
            // itself.
            lock (mEquipWindow)
            {
                mEquipWindow[mEquip.mPosition] = mEquip;
            }

            InterClientEvent.Call_NOTIFY_EQUIP_CHANGE(null);
        }

        /// <summary>
        /// Uses the same layout as the own-equipment message plus a trailing actor id. The window
        /// is stored per actor and per position in mTargetEquipWindow, and no event is raised.
        /// </summary>
        private void netNotifyTargetEquipWindow(ByteArray msg)
        {
            InterEquipWindow mEquip = new InterEquipWindow();
            mEquip.mPosition = mMsg.readInt();
            mEquip.mLuck = mMsg.readInt();
            mEquip.mLevel = mMsg.readInt();

            mEquip.mAddAC = mMsg.readInt();
            mEquip.mAddACMax = mMsg.readInt();

            mEquip.mAddMAC = mMsg.readInt();
            mEquip.mAddMACMax = mMsg.readInt();

            mEquip.mAddDC = mMsg.readInt();
            mEquip.mAddDCMax = mMsg.readInt();

            mEquip.mAddMC = mMsg.readInt();
            mEquip.mAddMCMax = mMsg.readInt();

            mEquip.mAddSC = mMsg.readInt();
            mEquip.mAddSCMax = mMsg.readInt();

            mEquip.mAddHp = mMsg.readInt();
            mEquip.mAddMp = mMsg.readInt();
            int actor_id = mMsg.readInt();
            if (mTargetEquipWindow.ContainsKey(actor_id))
            {
                mTargetEquipWindow[actor_id][mEquip.mPosition] = mEquip;
            }
            else
            {
                // First window for this actor: a new inner dictionary is created. The local name
                // hides the mEquipWindow field, which is not touched here.
                Dictionary<int, InterEquipWindow> mEquipWindow = new Dictionary<int, InterEquipWindow>();
                mEquipWindow[mEquip.mPosition] = mEquip;
                mTargetEquipWindow[actor_id] = mEquipWindow;
            }
        }

        /// <summary>
        /// The new VIP level is stored on mMainCharacter before the event, so listeners see it
        /// already applied.
        /// </summary>
        private void netNotifyVipChange(ByteArray msg)
        {
            Dictionary<object, object> dict = new Dictionary<object, object>();
            mMainCharacter.mVip = mMsg.readInt();
            dict.Add("level", mMainCharacter.mVip);
            InterClientEvent.Call_NOTIFY_VIP_CHANGE(dict);
        }

        /// <summary>
        /// x arrives as a string while y is an int, so the dictionary values for these two keys
        /// differ in type.
        /// </summary>
        private void netResScreenCountDown(ByteArray mMsg)
        {
            Dictionary<object, object> dict = new Dictionary<object, object>();
            dict.Add("id", mMsg.readInt());
            dict.Add("time", mMsg.readInt());
            dict.Add("x", readString(mMsg));
            dict.Add("y", mMsg.readInt());
            dict.Add("path", readString(mMsg));
            dict.Add("talkid", readString(mMsg));
            dict.Add("str", readString(mMsg));
            InterClientEvent.Call_RES_SCREEN_COUNT_DOWN(dict);
        }

        /// <summary>
        /// Forwards a window id and its flag as a string-to-int dictionary.
        /// </summary>
        private void netNotifyDisposeFlag(ByteArray mMsg)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();
            int windowid = mMsg.readInt();
            int flag = mMsg.readInt();
            dict.Add("windowid", windowid);
            dict.Add("flag", flag);
            InterClientEvent.Call_RES_DISPOSE_FLAG(dict);
        }

        /// <summary>
        /// Builds an item definition from the message and adds it to mItemDesp2 keyed by type id;
        /// the trade and info item handlers take SubType from this table.
        /// </summary>
        private void netNotifyItemDesp(ByteArray mMsg)
        {
            InterItemDef mItem = new InterItemDef();
            mItem.mName = readString(mMsg);
            mItem.mDesp = readString(mMsg);
            mItem.mTypeID = mMsg.readInt();
            mItem.mIconID = mMsg.readInt();
            mItem.mPrice = mMsg.readInt();
            mItem.mTeXiao = mMsg.readInt();
            mItem.mDurationMax = mMsg.readInt();
            mItem.mNeedType = mMsg.readInt();
            mItem.mNeedParam = mMsg.readInt();
            mItem.mNeedParam2 = mMsg.readInt();
            mItem.mColor = mMsg.readInt();
            mItem.mResourceID = mMsg.readInt();
            mItem.mInnerID = mMsg.readInt();
            
            mItem.mAC = mMsg.readInt();
            mItem.mACMax = mMsg.readInt();
            mItem.mMAC = mMsg.readInt();
            mItem.mMACMax = mMsg.readInt();
            mItem.mDC = mMsg.readInt();
            mItem.mDCMax = mMsg.readInt();
            mItem.mMC = mMsg.readInt();
            mItem.mMCMax = mMsg.readInt();
            mItem.mSC = mMsg.readInt();
            mItem.mSCMax = mMsg.readInt();
            mItem.mLuck = mMsg.readInt();
            mItem.mCurse = mMsg.readInt();
            mItem.mAccuracy = mMsg.readInt();
            mItem.mDodge = mMsg.readInt();
            mItem.mAntiMagic = mMsg.readInt();
            mItem.mAntiPoison = mMsg.readInt();
            mItem.mHpRecover = mMsg.readInt();
            mItem.mMpRecover = mMsg.readInt();
            mItem.SubType = mMsg.readInt();
            mItem.mXixueProb = mMsg.readInt();
            mItem.mXixuePres = mMsg.readInt();
            mItem.mFantanProb = mMsg.readInt();
            mItem.mFantanPres = mMsg.readInt();
            mItem.mMaxHp = mMsg.readInt();
            mItem.mMaxMp = mMsg.readInt();
            mItem.mMaxHpPres = mMsg.readInt();
            mItem.mMaxMpPres = mMsg.readInt();
            mItem.mOverLay = mMsg.readInt();
            mItem.mComatEffectiveness = mMsg.readInt();
            mItem.mQuality = mMsg.readInt();
            mItem.mHoldType = mMsg.readInt();
            mItem.mDoAction = mMsg.readInt();
            mItem.mCritRate = mMsg.readInt();
            mItem.mCanFusion = mMsg.readInt();
            mItem.mDecomposeGet = mMsg.readInt();
            mItem.mDecomposeGetNum = mMsg.readInt();

            // Four aliases copy values already read: HPChange and ZipType copy mAC, MPChange
            // copies mMAC, and ZipNumber copies mDurationMax.
            mItem.HPChange = mItem.mAC;
            mItem.MPChange = mItem.mMAC;
            mItem.ZipType = mItem.mAC;
            mItem.ZipNumber = mItem.mDurationMax;

            // A description containing [T]...[/T] is split. The tagged text goes to mDesp2 and
            // mDesp keeps only what follows [/T]; for example, "[T]abc[/T]rest" gives mDesp2 "abc"
            // and mDesp "rest", and any text before [T] is dropped.
            if (mItem.mDesp.Contains("[T]"))
            {
			    int TB = mItem.mDesp.IndexOf("[T]");
			    // The search for [/T] starts just past the opening tag. If no closing tag follows,
			    // both description fields stay unchanged.
			    int TE = mItem.mDesp.IndexOf("[/T]", TB + 3);
			    if (TE >= 0)
			    {
			        mItem.mDesp2 = mItem.mDesp.Substring(TB+3,TE-TB-3);
			        mItem.mDesp = mItem.mDesp.Substring(TE+4,mItem.mDesp.Length-TE-4);
			    }
            }

            // The first definition for a type id wins; a later one with the same id is discarded
            // instead of replacing it.
            lock (mItemDesp2)
            {
                if (mItemDesp2.ContainsKey(mItem.mTypeID))
                {
                    return;
                }
                mItemDesp2[mItem.mTypeID] = mItem;
            }
        }

        /// <summary>
        /// Reads a count followed by that many seven-int goods. Each one is added to a per-message
        /// dictionary sent with the event and also merged into mMainCharacter.mGuildGoods, which
        /// overwrites matching positions and keeps positions absent from this message.
        /// </summary>
        public void netNotifyGuildShop(ByteArray mMsg)
        {
            Dictionary<object, InterGoods> dict = new Dictionary<object, InterGoods>();
            int playerid = mMsg.readInt();
            int goodsCount = mMsg.readInt();
            for (int i = 0; i < goodsCount; i++)
            {
                InterGoods mGuildGoods = new InterGoods();
                mGuildGoods.pos = mMsg.readInt();
                mGuildGoods.type_id = mMsg.readInt();
                mGuildGoods.price = mMsg.readInt();
                mGuildGoods.price_type = mMsg.readInt();
                mGuildGoods.limit_type = mMsg.readInt();
                mGuildGoods.limit_param = mMsg.readInt();
                mGuildGoods.need_param = mMsg.readInt();
                // Dictionary.Add throws if one message repeats a pos, so each position may appear
                // only once per message.
                dict.Add(mGuildGoods.pos, mGuildGoods);
                if (mMainCharacter.mGuildGoods.ContainsKey(mGuildGoods.pos))
                {
                    mMainCharacter.mGuildGoods[mGuildGoods.pos] = mGuildGoods;
                }
                else
                {
                    mMainCharacter.mGuildGoods.Add(mGuildGoods.pos, mGuildGoods);
                }
            }
            InterClientEvent.Call_NOTIFY_GUILD_SHOP(dict);
        }

        /// <summary>
        /// Takes no message and only raises the refresh event with no data.
        /// </summary>
        private void netNotifyRefreshGuildShop()
        {
            InterClientEvent.Call_NOTIFY_REFRESH_GUILD_SHOP(null);
        }


        /// <summary>
        /// Forwards one guild shop slot update as five named ints in read order.
        /// </summary>
        public void netNotifyGuildShop_Update(ByteArray mMsg)
        {
            int playerid = mMsg.readInt();
            int page = mMsg.readInt();
            int index = mMsg.readInt();
            int itemid = mMsg.readInt();
            int num = mMsg.readInt();
            Dictionary<string, int> dict = new Dictionary<string, int>(){
                        {"playerid",playerid},
                        {"page",page},
                        {"index",index},
                        {"itemid",itemid},
                        {"num",num}
                    };
            InterClientEvent.Call_NOTIFY_GUILD_SHOP_UPDATE(dict);
        }

        

        /// <summary>
        /// Reads max groups, each made of a position and a count of id/add pairs. pos / 100 picks
        /// the table: 105 gives 1 for SoldiersStrengthen, 210 gives 2 for MasterStrengthen and 312
        /// gives 3 for PriestsStrengthen. Pairs in any other range are still read, which keeps the
        /// stream aligned, but are not stored.
        /// </summary>
        private void netNotifyStrengthenParam(ByteArray mMsg)
        {
            int max = mMsg.readInt();
            for (int i = 0; i < max; i++)
            {
                int pos = mMsg.readInt();
                int num = mMsg.readInt();
                // StrengthenNum is overwritten for each group. After the loop it holds the pair
                // count of the last group, or keeps its old value when max is zero or less.
                StrengthenNum = num;
                for (int j = 0; j < num; j++)
                {
                    int id = mMsg.readInt();
                    int add = mMsg.readInt();
                    int type = pos / 100;
                    switch (type)
                    {
                        case 1://士兵
                            // Within a table, an existing pos entry is merged by id, so ids
                            // missing from this message keep their earlier values.
                            if (SoldiersStrengthen.ContainsKey(pos))
                            {
                                SoldiersStrengthen[pos][id] = add;
                            }
                            else
                            {
                                Dictionary<int, int> mList = new Dictionary<int, int>();
                                mList[id] = add;
                                SoldiersStrengthen[pos] = mList;
                            }
                            break;
                        case 2:
                            if (MasterStrengthen.ContainsKey(pos))
                            {
                                MasterStrengthen[pos][id] = add;
                            }
                            else
                            {
                                Dictionary<int, int> mList = new Dictionary<int, int>();
                                mList[id] = add;
                                MasterStrengthen[pos] = mList;
                            }
                            break;
                        case 3://祭祀
                            if (PriestsStrengthen.ContainsKey(pos))
                            {
                                PriestsStrengthen[pos][id] = add;
                            }
                            else
                            {
                                Dictionary<int, int> mList = new Dictionary<int, int>();
                                mList[id] = add;
                                PriestsStrengthen[pos] = mList;
                            }
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Forwards a fast-strengthen result as nine ints under keys matching the local names,
        /// including the key spelled "positon".
        /// </summary>
        private void netNotifyFastStrengthen( ByteArray  mMsg)
        {
            int positon = mMsg.readInt();
            int toLevel = mMsg.readInt();
            int upgradeStatus = mMsg.readInt();
            int useGold = mMsg.readInt();
            int useVcoin = mMsg.readInt();
            int useProtectionNum = mMsg.readInt();
            int autoBuyProtectionCnt = mMsg.readInt();
            int useStones = mMsg.readInt();
            int operateCnt = mMsg.readInt();
            Dictionary<string, int> dict = new Dictionary<string, int>(){
            {"positon",positon},
            {"toLevel",toLevel},
            {"upgradeStatus",upgradeStatus},
            {"useGold",useGold},
            {"useVcoin",useVcoin},
            {"useProtectionNum",useProtectionNum},
            {"autoBuyProtectionCnt",autoBuyProtectionCnt},
            {"useStones",useStones},
            {"operateCnt",operateCnt}
            };

            InterClientEvent.Call_NOTIFY_FAST_STRENGTHEN(dict);
        }

        /// <summary>
        /// Forwards a flag followed by three strings: icon, message and detail.
        /// </summary>
        private void netNotifyNewFunction(ByteArray  mMsg)
        {
            int flag = mMsg.readInt();
            string Icon = readString(mMsg);
            string msg = readString(mMsg);
            string msgDetail = readString(mMsg);
            Dictionary<string, object> dict = new Dictionary<string,object>(){
                {"flag",flag},
                {"Icon",Icon},
                {"msg",msg},
                {"msgDetail",msgDetail}
            };
            InterClientEvent.Call_NOTIFY_NEW_FUNCTION(dict);
        }

        /// <summary>
        /// The add type comes first as a string, followed by three ints.
        /// </summary>
        private void netNotifyActivityLevel(ByteArray  mMsg)
        {
            string addtype = readString(mMsg);
            int addpoint = mMsg.readInt();
            int allpoint = mMsg.readInt();
            int addCnt = mMsg.readInt();
            Dictionary<string, object> dict = new Dictionary<string, object>(){
                {"addtype",addtype},
                {"addpoint",addpoint},
                {"allpoint",allpoint},
                {"addCnt",addCnt}
            };
            InterClientEvent.Call_NOTIFY_ACTIVITY_LEVEL(dict);
        }

        /// <summary>
        /// Reads secret_name, then max entries of four ints each. The entries are keyed by their
        /// index as a string ("0", "1", ...) in the same dictionary as secret_name.
        /// </summary>
        private void netNotifySecretParam(ByteArray  mMsg)
        {
            Dictionary<string, object> dict = new Dictionary<string,object>();
            Dictionary<string, object> info_dict;
            string secret_name = readString(mMsg);
            int max = mMsg.readInt();
            dict.Add("secret_name", secret_name);
            for (int i = 0; i < max; i++)
            {
                int pos = mMsg.readInt();
                int iItemID = mMsg.readInt();
                int iDisable = mMsg.readInt();
                int num = mMsg.readInt();
                info_dict = new Dictionary<string, object>();
                info_dict.Add("pos", pos);
                info_dict.Add("iItemID", iItemID);
                info_dict.Add("iDisable", iDisable);
                info_dict.Add("num", num);
                dict.Add(i.ToString(), info_dict);
            }
            InterClientEvent.Call_NOTIFY_SECRET_PARAM(dict);
        }

        /// <summary>
        /// Reads three header fields, then max, then that many entries of an int, a string and two
        /// ints, keyed "0", "1", ... next to the header keys.
        /// </summary>
        private void netNotifySecretResult(ByteArray  mMsg)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            Dictionary<string, object> info_dict;
            int send_type = mMsg.readInt();
            string name = readString(mMsg);
            int treasure_find_num = mMsg.readInt();
            dict.Add("send_type", send_type);
            dict.Add("name", name);
            dict.Add("treasure_find_num", treasure_find_num);
            int max = mMsg.readInt();
            for (int i = 0; i < max; i++)
            {
                int type_id = mMsg.readInt();
                string treasure_name = readString(mMsg);
                int pos = mMsg.readInt();
                int num = mMsg.readInt();
                info_dict = new Dictionary<string, object>();
                info_dict.Add("type_id", type_id);
                info_dict.Add("treasure_name", treasure_name);
                info_dict.Add("pos", pos);
                info_dict.Add("num", num);
                dict.Add(i.ToString(), info_dict);
            }
            InterClientEvent.Call_NOTIFY_SECRET_RESULT(dict);
        }

        /// <summary>
        /// Forwards the single int directly instead of wrapping it in a dictionary.
        /// </summary>
        private void netNotifySecretType(ByteArray  mMsg)
        {
            InterClientEvent.Call_NOTIFY_SECRET_TYPE(mMsg.readInt());
        }
        
        /// <summary>
        /// Updates level, donation and member cap for the guild named by the main character's
        /// current guild name. If that name is not in mGuildList the values are dropped, but
        /// GUILD_LEVEL is raised either way.
        /// </summary>
        private void netNotifyGuildLevel( ByteArray  mMsg)
        {
            string guildname = mMainCharacter.mGuildName;
            int level = mMsg.readInt();
            int donation = mMsg.readInt();
			int Member_Max = mMsg.readInt();
			if(mGuildList.ContainsKey(guildname))
			{
				InterGuild guild = mGuildList[guildname];
				guild.mDonation = donation;
				guild.mLevel = level;
				guild.Member_Max = Member_Max;
				mGuildList[guildname] = guild;
			}
            InterClientEvent.Call_NOTIFY_GUILD_LEVEL(null);
        }

        /// <summary>
        /// Forwards the single window id int directly.
        /// </summary>
        private void netNotifyEveryDayWindowId(ByteArray  mMsg)
        {
            InterClientEvent.Call_NOTIFY_EVERY_DAY_WINDOWID(mMsg.readInt());
        }

        /// <summary>
        /// Reads two positions, each as x, y and direction, the c-prefixed one first, and forwards
        /// all six unchanged.
        /// </summary>
        private void netNotifyMainPlayerLocalPosition(ByteArray  mMsg)
        {
            int cpos_x = mMsg.readInt();
            int cpos_y = mMsg.readInt();
            int cdir = mMsg.readInt();
            int spos_x = mMsg.readInt();
            int spos_y = mMsg.readInt();
            int sdir = mMsg.readInt();
            Dictionary<string, int> dict = new Dictionary<string, int>(){
                {"cpos_x",cpos_x},
                {"cpos_y",cpos_y},
                {"cdir",cdir},
                {"spos_x",spos_x},
                {"spos_y",spos_y},
                {"sdir",sdir}
            };
            InterClientEvent.Call_NOTIFY_MAIN_PLAYER_POSITION(dict);
        }

        /// <summary>
        /// Forwards a new mail's index, title and content type in read order.
        /// </summary>
        private void netNotifyNewMail( ByteArray  mMsg)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            int index = mMsg.readInt();
            string strTitle = readString(mMsg);
            int content_type = mMsg.readInt();
            dict.Add("index", index);
            dict.Add("strTitle", strTitle);
            dict.Add("content_type", content_type);
            InterClientEvent.Call_NOTIFY_NEW_MAIL(dict);
        }

        /// <summary>
        /// size sets how many int indexes follow. The list and the count are both passed, and size
        /// is passed as read even when it is zero or less, alongside an empty list.
        /// </summary>
        private void netNotifyDeleteMessages( ByteArray  mMsg)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            List<int> list = new List<int>();
            int size = mMsg.readInt();
            for (int i = 0; i < size; i++)
            {
                int index = mMsg.readInt();
                list.Add(index);
            }
            dict.Add("size", size);
            dict.Add("index", list);
            InterClientEvent.Call_NOTIFY_DELETE_MESSAGES(dict);
        }
    }
}
