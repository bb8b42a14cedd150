/*
 * Decodes server notifications for the client. Each handler reads its fields from a ByteArray in a
 * fixed order, then updates shared client state, raises an InterClientEvent, or does both. The
 * shared state includes the map's ghost tables, the main character's items, friends and consign
 * slots, item descriptions, cached lists and scalar fields. Handlers take a lock on the collection
 * they change. Many events carry null, and listeners read the fields just cached.
 * netNotifyPlayerChange stores the mBeauty and mOld fields and starts mBeautyTimer; SpringBeauty
 * has the timer Elapsed signature and puts the saved look back onto that ghost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace InterMsg
{
    public partial class InterClient
    {
        /// <summary>
        /// Adds a ghost that came into view to mMap.mGhosts, or refreshes it; the key is the
        /// unsigned id written as a decimal string. Both branches read the same fifteen fields
        /// after the id, in the same order, so the stream stays aligned whether or not the ghost
        /// was already known. The MAP_MEET event is raised after the lock is released.
        /// </summary>
        private void netNotifyMapMeet(ByteArray mMsg)
        {
            uint _mid = mMsg.readUnsignedInt();
            InterGhost ig;
            lock (mMap.mGhosts)
            {
                // An existing entry is updated in place rather than replaced, so code that already
                // holds this InterGhost sees the new values.
                if ( mMap.mGhosts.ContainsKey( _mid.ToString() ) )
                {
                    ig = mMap.mGhosts[_mid.ToString()];
                    ig.mID = _mid;
                    ig.mType = mMsg.readInt();
                    ig.mName = readString(mMsg);
                    ig.mCloth = mMsg.readInt();
                    ig.mWeapon = mMsg.readInt();
                    ig.mHair = mMsg.readInt();
                    ig.mWing = mMsg.readInt();
                    ig.mX = mMsg.readInt();
                    ig.mY = mMsg.readInt();
                    ig.mDir = mMsg.readInt();
                    ig.mHp = mMsg.readInt();
                    ig.mMaxHp = mMsg.readInt();
                    ig.mShowFlags = mMsg.readInt();
                    ig.mTeXiao = mMsg.readInt();
                    ig.mEquipEffect = mMsg.readInt();
                    ig.mNameHeight = mMsg.readInt();
                    // A cloth value above 100000000 has at least nine decimal digits. It is read
                    // as a packed appearance code, not a plain cloth id, and MapMeetSpecialHandler
                    // rewrites the ghost from it.
                    if (ig.mCloth > 100000000)
                    {
                        ig = MapMeetSpecialHandler(ig);
                    }

                    // The entry is stored again under its id. MapMeetSpecialHandler returns the
                    // same instance it was given, so this only keeps the key and the object in
                    // step.
                    mMap.mGhosts[ig.mID.ToString()] = ig;
                }
                else
                {
                    ig = new InterGhost();
                    ig.mID = _mid;
                    ig.mType = mMsg.readInt();
                    ig.mName = readString(mMsg);
                    ig.mCloth = mMsg.readInt();
                    ig.mWeapon = mMsg.readInt();
                    ig.mHair = mMsg.readInt();
                    ig.mWing = mMsg.readInt();
                    ig.mX = mMsg.readInt();
                    ig.mY = mMsg.readInt();
                    ig.mDir = mMsg.readInt();
                    ig.mHp = mMsg.readInt();
                    ig.mMaxHp = mMsg.readInt();
                    ig.mShowFlags = mMsg.readInt();
                    ig.mTeXiao = mMsg.readInt();
                    ig.mEquipEffect = mMsg.readInt();
                    ig.mNameHeight = mMsg.readInt();

                    // Same packed-code check as the update branch, applied before the new ghost is
                    // added.
                    if (ig.mCloth > 100000000)
                    {
                        ig = MapMeetSpecialHandler(ig);
                    }

                    // Add is safe here only because ContainsKey was checked under the same lock.
                    mMap.mGhosts.Add(ig.mID.ToString(), ig);
                }
            }
            
            // Raised outside the lock, so listeners that take mMap.mGhosts themselves do not run
            // while it is held.
            InterClientEvent.Call_MAP_MEET(ig);
        }
        /// <summary>
        /// Unpacks a nine-digit decimal cloth code into job, gender, wing, mount and resolved cloth
        /// and weapon resource ids, and marks the ghost as a special monster. Only digits 0 to 8
        /// are used: digit 0 selects job and gender, digit 1 selects the item table, digits 2 to 4
        /// are an item offset, digits 5 to 6 are the wing and digits 7 to 8 are the mount. Example:
        /// 312345678 gives job 101, gender 200, job_id 1, table "1", offset 234, wing 56 and mount
        /// 78. The cloth key is then 30000+1+0+234 = 30235 and the weapon key is 20000+1+234 =
        /// 20235.
        /// </summary>
        private InterGhost MapMeetSpecialHandler(InterGhost ig)
        {
            // job_id and gender_id are offsets added to the item keys below. They stay 0 when the
            // leading digit matches no case.
            int job_id = 0;
            int gender_id = 0;
            int in_eqip_id = 0;

            ig.mSpecialMonster = true;
            // A leading digit outside 1 to 6 matches no case. Then mGhostJob and mGhostGender keep
            // their previous values and both offsets stay 0.
            string cloth0 = ig.mCloth.ToString().Substring(0, 1);
            switch (cloth0)
            {
                case "1":
                    ig.mGhostJob = 100;
                    ig.mGhostGender = 200;
                    break;
                case "2":
                    ig.mGhostJob = 100;
                    ig.mGhostGender = 201;
                    // Female variants shift only the cloth key, never the weapon key.
                    gender_id = 5000; //_femalestart
                    break;
                case "3":
                    ig.mGhostJob = 101;
                    ig.mGhostGender = 200;
                    job_id = 1;
                    break;
                case "4":
                    ig.mGhostJob = 101;
                    ig.mGhostGender = 201;
                    job_id = 1;
                    gender_id = 5000; //_femalestart
                    break;
                case "5":
                    ig.mGhostJob = 102;
                    ig.mGhostGender = 200;
                    job_id = 2;
                    break;
                case "6":
                    ig.mGhostJob = 102;
                    ig.mGhostGender = 201;
                    job_id = 2;
                    gender_id = 5000; //_femalestart
                    break;
            }

            // Each substring is two or three decimal digits, so TryParse only yields 0 when those
            // digits are zeros. It writes directly into mWing and mMount, overwriting the values
            // read from the packet.
            string cloth1 = ig.mCloth.ToString().Substring(1, 1);
            int.TryParse(ig.mCloth.ToString().Substring(2, 3), out in_eqip_id);
            int.TryParse(ig.mCloth.ToString().Substring(5, 2), out ig.mWing);
            int.TryParse(ig.mCloth.ToString().Substring(7, 2), out ig.mMount);
            
            // Digit 1 picks the key base. "0" to "2" use base 30000 for cloth and 20000 for
            // weapon. "3" and "4" use the fashion bases from InterItemDef. "2" and "4" also set
            // mZhanShenSpecial. Case "0" leaves job_id out of the cloth key. Any other digit
            // leaves cloth and weapon as the raw packet values.
            switch(cloth1)
            {
                case "0":  
                    // Worked for case "0" with code 201005000: gender_id 5000 and offset 10, so
                    // cloth key 30000+5000+10 = 35010 and weapon key 20000+0+10 = 20010.
                    ig.mCloth = mItemDesp2[30000 + gender_id + in_eqip_id].mResourceID;
                    ig.mWeapon = mItemDesp2[20000 + job_id + in_eqip_id].mResourceID;
                    break;
                case "1":
                    ig.mCloth = mItemDesp2[30000 + job_id + gender_id + in_eqip_id].mResourceID;
                    ig.mWeapon = mItemDesp2[20000 + job_id + in_eqip_id].mResourceID;
                    break;
                case "2":
                    ig.mCloth = mItemDesp2[30000 + job_id + gender_id + in_eqip_id].mResourceID;
                    ig.mWeapon = mItemDesp2[20000 + job_id + in_eqip_id].mResourceID;
                    ig.mZhanShenSpecial = 1;
                    break;
                case "3":
                    ig.mCloth = mItemDesp2[InterItemDef.ITEM_FASHION_CLOTH + job_id + gender_id + in_eqip_id].mResourceID;
                    ig.mWeapon = mItemDesp2[InterItemDef.ITEM_FASHION_WEAPON + job_id + in_eqip_id].mResourceID;
                    break;
                case "4":
                    ig.mCloth = mItemDesp2[InterItemDef.ITEM_FASHION_CLOTH + job_id + gender_id + in_eqip_id].mResourceID;
                    ig.mWeapon = mItemDesp2[InterItemDef.ITEM_FASHION_WEAPON + job_id + in_eqip_id].mResourceID;
                    ig.mZhanShenSpecial = 1;
                    break;
            }

            return ig;
        }

        /// <summary>
        /// Raises NOTIFY_VIP_INFO with three ints and a string. Collection initializers run in
        /// source order, so the dictionary order is also the read order.
        /// </summary>
        public void netNotifyVipInfo(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_VIP_INFO(new Dictionary<object, object>()
            {
                {"level", mMsg.readInt()},
                {"nextreq", mMsg.readInt()},
                {"levelreq", mMsg.readInt()},
                {"desp", readString(msg)},
            });
        }

        /// <summary>
        /// Forwards a single int, keyed "draw", to NOTIFY_VIPDRAW_STATUS.
        /// </summary>
        public void netNotifyVipDrawStatus(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_VIPDRAW_STATUS(new Dictionary<object, object>()
            {
                {"draw", msg.readInt()},
            });
        }

        /// <summary>
        /// Forwards one int as "level" to NOTIFY_IF_VIP.
        /// </summary>
        public void netNotifyIfVip(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_IF_VIP(new Dictionary<object, object>()
            {
                {"level", mMsg.readInt()},
            });
        }

        /// <summary>
        /// Forwards one int as "havevipprop" to NOTIFY_HAVE_VIP_PROPS.
        /// </summary>
        public void netNotifyHaveNoVipProps(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_HAVE_VIP_PROPS(new Dictionary<object, object>()
            {
                {"havevipprop", mMsg.readInt()},
            });
        }

        public void netNotifyGotoEnd(ByteArray msg)
        {
            string mapname = readString(msg);
        }

        /// <summary>
        /// Only caches the value. No event is raised, so consumers must read mFreeDirectFly
        /// themselves.
        /// </summary>
        public void netNotifyFreeDirectFly( ByteArray msg )
        {
            mFreeDirectFly = msg.readInt();
        }

        /// <summary>
        /// Reads an achievement id and then a point value, in that order, for NOTIFY_ACHIEVE_DONE.
        /// </summary>
        public void netNotifyAchieveDone(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_ACHIEVE_DONE(new Dictionary<object, object>()
            {
                {"aid", mMsg.readInt()},
                {"ap", mMsg.readInt()},
            });
        }

        /// <summary>
        /// Passes the raw string through; any parsing happens in the listener.
        /// </summary>
        public void netNotifyListTalkList(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_LIST_TALK_LIST(readString(msg));
        }

        public void netNotifyListTalkContent(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_LIST_TALK_CONTENT(readString(msg));
        }

        /// <summary>
        /// Reads the string before the int; swapping the two entries would change the read order.
        /// </summary>
        public void netNotifyListTalkTitle(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_LIST_TALK_TITLE(new Dictionary<object, object>()
            {
                {"m", readString(msg)},
                {"seed", mMsg.readInt()}
            });
        }

        /// <summary>
        /// Reads the target id and seed, then six interleaved id/amount pairs, then an info string.
        /// The pairs go into two parallel lists, so index i of need_id belongs with index i of
        /// need_upd.
        /// </summary>
        public void netNotifyGuiShowMergeEquip(ByteArray msg)
        {
            Dictionary<object, object> data = new Dictionary<object, object>();
            data.Add("target_id", msg.readInt());
            data.Add("seed", mMsg.readInt());
            List<object> need_id = new List<object>();
            List<object> need_upd = new List<object>();
            // Six pairs are always read. The wire format carries no count.
            for (int i = 0; i < 6; i++)
            {
                need_id.Add(msg.readInt());
                need_upd.Add(msg.readInt());
            }
            data.Add("need_id", need_id);
            data.Add("need_upd", need_upd);
            data.Add("info", readString(msg));
            InterClientEvent.Call_GUI_SHOW_MERGE_EQUIP(data);
        }

        public void netNotifyHighFocus( ByteArray msg )
        {
            // Five fields are read in initializer order: int, string, int, int, string.
            InterClientEvent.Call_NOTIFY_HIGH_FOCUS( new Dictionary<object, object>() { { "window", msg.readInt() }, { "txt", readString( msg ) }, { "xx", msg.readInt() }, { "yy", msg.readInt() }, { "goodname", readString( msg ) }, } );
        }
        
        /// <summary>
        /// Forwards one int result code to RES_PROTECT_ITEM.
        /// </summary>
        public void netResProtectItem(ByteArray msg)
        {
            InterClientEvent.Call_RES_PROTECT_ITEM(msg.readInt());
        }

        /// <summary>
        /// Reads one item-plus definition record and appends it to the matching item description's
        /// mPlusA list. All thirty-six ints are read before the lock, so the stream is fully
        /// consumed even when the item type is unknown.
        /// </summary>
        public void netNotifyItemPlusDesp(ByteArray msg)
        {
            int mItemPlusDef = msg.readInt();
            int mItemTypeID = msg.readInt();
            int mNeedType = msg.readInt();
            int mNeedParam1 = msg.readInt();
            int mNeedParam2 = msg.readInt();
            int mNeedParam3 = msg.readInt();
            int mNeedParam4 = msg.readInt();
            int mNeedParam5 = msg.readInt();
            int mAC = msg.readInt();
            int mACMax = msg.readInt();
            int mMAC = msg.readInt();
            int mMACMax = msg.readInt();
            int mDC = msg.readInt();
            int mDCMax = msg.readInt();
            int mMC = msg.readInt();
            int mMCMax = msg.readInt();
            int mSC = msg.readInt();
            int mSCMax = msg.readInt();
            int mLuck = msg.readInt();
            int mCurse = msg.readInt();
            int Accuracy = msg.readInt();
            int Dodge = msg.readInt();
            int mCriteRate = msg.readInt();
            int AntiMagic = msg.readInt();
            int AntiPosion = msg.readInt();
            int HpRecover = msg.readInt();
            int MpRecover = msg.readInt();
            int XixueProb = msg.readInt();
            int XixuePres = msg.readInt();
            int FantanProb = msg.readInt();
            int FantanPres = msg.readInt();
            int MaxHP = msg.readInt();
            int MaxMP = msg.readInt();
            int MaxHPPres = msg.readInt();
            int MaxMPPres = msg.readInt();
            int mComatEffectiveness = msg.readInt();
            // If mItemTypeID is not in mItemDesp2, or its entry is null, the decoded record is
            // dropped and nothing is raised.
            lock (mItemDesp2)
            {
                if (mItemDesp2.ContainsKey(mItemTypeID))
                {
                    InterItemDef ii = mItemDesp2[mItemTypeID];
                    if (ii != null)
                    {
                        InterItemPlusDef ip = new InterItemPlusDef();
                        ip.mItemPlusDef = mItemPlusDef;
                        ip.mItemTypeID = mItemTypeID;
                        ip.mNeedType = mNeedType;
                        ip.mNeedParam1 = mNeedParam1;
                        ip.mNeedParam2 = mNeedParam2;
                        ip.mNeedParam3 = mNeedParam3;
                        ip.mNeedParam4 = mNeedParam4;
                        ip.mNeedParam5 = mNeedParam5;
                        ip.mAC = mAC;
                        ip.mACMax = mACMax;
                        ip.mMAC = mMAC;
                        ip.mMACMax = mMACMax;
                        ip.mDC = mDC;
                        ip.mDCMax = mDCMax;
                        ip.mMC = mMC;
                        ip.mMCMax = mMCMax;
                        ip.mSC = mSC;
                        ip.mSCMax = mSCMax;
                        ip.mLuck = mLuck;
                        ip.mCurse = mCurse;
                        ip.Accuracy = Accuracy;
                        ip.Dodge = Dodge;
                        ip.mCriteRate = mCriteRate;
                        ip.AntiMagic = AntiMagic;
                        ip.AntiPosion = AntiPosion;
                        ip.HpRecover = HpRecover;
                        ip.MpRecover = MpRecover;
                        ip.XixueProb = XixueProb;
                        ip.XixuePres = XixuePres;
                        ip.FantanProb = FantanProb;
                        ip.FantanPres = FantanPres;
                        ip.MaxHP = MaxHP;
                        ip.MaxMP = MaxMP;
                        ip.MaxHPPres = MaxHPPres;
                        ip.MaxMPPres = MaxMPPres;
                        ip.mComatEffectiveness = mComatEffectiveness;
                        // The record is appended, not merged. The same definition sent twice
                        // appears twice in mPlusA.
                        ii.mPlusA.Add(ip);
                    }
                }
            }
        }

        /// <summary>
        /// Reads an action type and a count, then count records, and routes them by action. Types 1
        /// to 4 replace one cached treasure list each. Type 5 removes the listed positions from the
        /// main character's items. Any other type reads nothing past the header. index is read only
        /// to keep the stream aligned.
        /// </summary>
        public void netNotifyTreasuresList(ByteArray msg)
        {
            int act_type = msg.readInt();
            int index = msg.readInt();
            int howmany = msg.readInt();

            int i = 0;

            Dictionary<object, object> treasure = new Dictionary<object, object>();
            if (1 == act_type)
            {// search
                // Clearing before replacing also empties the old list for any holder that kept a
                // reference to it.
                mTreasureFindResult.Clear();
                mTreasureFindResult = new List<object>();

                // A count of zero leaves an empty list; a negative count skips the loop the same
                // way.
                for (i = 0; i < howmany; i++)
                {
                    treasure = new Dictionary<object, object>();
                    treasure.Add("type_id", msg.readInt());
                    treasure.Add("treasure_name", readString(msg));
                    treasure.Add("treasure_color", msg.readInt());

                    mTreasureFindResult.Add(treasure);
                }
            }
            else if (2 == act_type)
            {// list
                mTreasureList = new List<object>();

                for (i = 0; i < howmany; i++)
                {
                    treasure = new Dictionary<object, object>();
                    treasure.Add("type_id", msg.readInt());
                    treasure.Add("treasure_name", readString(msg));
                    treasure.Add("treasure_color", msg.readInt());

                    mTreasureList.Add(treasure);
                }
            }
            else if (3 == act_type)
            {// recent
                mTreasureRecentList = new List<object>();

                for (i = 0; i < howmany; i++)
                {
                    treasure = new Dictionary<object, object>();
                    treasure.Add("type_id", msg.readInt());
                    treasure.Add("treasure_name", readString(msg));
                    treasure.Add("treasure_color", msg.readInt());

                    mTreasureRecentList.Add(treasure);
                }
            }
            else if (4 == act_type)
            {// news
                mTreasureFindNews = new List<object>();

                for (i = 0; i < howmany; i++)
                {
                    treasure = new Dictionary<object, object>();
                    treasure.Add("type_id", msg.readInt());
                    treasure.Add("treasure_name", readString(msg));
                    treasure.Add("treasure_color", msg.readInt());

                    mTreasureFindNews.Add(treasure);
                }

                // Of types 1 to 4, only the news update raises an event. Lists 1 to 3 are only
                // cached.
                InterClientEvent.Call_NOTIFY_TREASURE_FIND_NEWS(null);
            }
            else if (5 == act_type) // use item put out from treasure depot
            {
                for (i = 0; i < howmany; i++)
                {
                    treasure = new Dictionary<object, object>();
                    treasure.Add("type_id", msg.readInt());
                    treasure.Add("treasure_name", readString(msg));
                    treasure.Add("position", msg.readInt());

                    lock (mMainCharacter.mItems)
                    {
                        // treasure["position"] is a boxed int, so the lookup finds the entry only
                        // if mItems uses int-compatible keys.
                        if (mMainCharacter.mItems.ContainsKey(treasure["position"]))
                        {
                            mMainCharacter.mItems.Remove(treasure["position"]);
                        }
                    }
                }

                // Raised once after all removals, including when howmany is 0.
                InterClientEvent.Call_NOTIFY_TREASURE_DEPOT_UPDATE(null);
            }

        }

        /// <summary>
        /// Caches the flags, title and message, then signals with null; listeners read the three
        /// mBlackBoard fields.
        /// </summary>
        public void netNotifyBlackBoard(ByteArray msg)
        {
            int flags = msg.readInt();
            string title = readString(msg);
            string message = readString(msg);

            mBlackBoardFlags = flags;
            mBlackBoardTitle = title;
            mBlackBoardMsg = message;

            InterClientEvent.Call_BLACK_BOARD_NOTIFY( null );
        }


        /// <summary>
        /// Adds, updates or removes one friend entry keyed by name. A negative title means removal.
        /// A negative title for an unknown name is ignored, and a non-negative one creates the
        /// entry. No event is raised here; netNotifyFriendFresh signals listeners.
        /// </summary>
        public void netNotifyFriendChange(ByteArray msg)
        {
            string name = readString(msg);
            int title = msg.readInt();
            int online_state = msg.readInt();
            int job = msg.readInt();
            int level = msg.readInt();
            int rebornlevel = msg.readInt();
            int gender = msg.readInt();
            int comat_effectiveness = msg.readInt();

            lock (mMainCharacter.mFriends)
            {
                if (mMainCharacter.mFriends.ContainsKey(name))
                {
                    if (title < 0)
                        mMainCharacter.mFriends.Remove(name);
                    else
                    {
                        // The stored value is cast back to a dictionary. The existing entry is
                        // updated in place, so its "name" key is kept.
                        Dictionary<object, object> val = (Dictionary<object, object>)mMainCharacter.mFriends[name];
                        val["title"] = title;
                        val["online_state"] = online_state;
                        val["job"] = job;
                        val["level"] = level;
                        val["rebornlevel"] = rebornlevel;
                        val["gender"] = gender;
                        val["comat_effectiveness"] = comat_effectiveness;
                    }
                }
                else
                {
                    if (title >= 0)
                    {
                        Dictionary<object, object> val = new Dictionary<object, object>();
                        val.Add("name", name);
                        val.Add("title", title);
                        val.Add("online_state", online_state);
                        val.Add("job", job);
                        val.Add("level", level);
                        val.Add("rebornlevel", rebornlevel);
                        val.Add("gender", gender);
                        val.Add("comat_effectiveness", comat_effectiveness);

                        mMainCharacter.mFriends[name] = val;
                    }
                }
            }            
        }
        /// <summary>
        /// Carries no payload. It only raises RES_FRIEND_FRESH, after which listeners re-read the
        /// friend table.
        /// </summary>
        public void netNotifyFriendFresh(ByteArray msg)
        {
            InterClientEvent.Call_RES_FRIEND_FRESH(null);
        }

        /// <summary>
        /// Forwards a single int panel id to NOTIFY_GUI_OPEN_PANEL.
        /// </summary>
        public void netNotifyGuiOpenPanel( ByteArray msg )
        {
            InterClientEvent.Call_NOTIFY_GUI_OPEN_PANEL( msg.readInt() );
        }

        public void netResMapChat( ByteArray msg )
        {
            InterClientEvent.Call_RES_MAP_CHAT( readString( msg ) );
        }

        public void netResPrivateChat( ByteArray msg )
        {
            // Target name is read first, then the message.
            InterClientEvent.Call_RES_PRIVATE_CHAT( new Dictionary<object, object>() { { "targetname", readString( msg ) }, { "msg", readString( msg ) }, } );
        }

        public void netResGroupChat( ByteArray msg )
        {
            InterClientEvent.Call_RES_GROUP_CHAT( readString( msg ) );
        }

        public void netResGuildChat( ByteArray msg )
        {
            InterClientEvent.Call_RES_GUILD_CHAT( readString( msg ) );
        }

        public void netResNormalChat( ByteArray msg )
        {
            InterClientEvent.Call_RES_NORMAL_CHAT( readString( msg ) );
        }

        /// <summary>
        /// Forwards one int to RES_UPGRADE_NOGOLD.
        /// </summary>
        public void netResUpgradeNoGold(ByteArray msg)
        {
            InterClientEvent.Call_RES_UPGRADE_NOGOLD(msg.readInt());
        }

        public void netResWorldChat( ByteArray msg )
        {
            InterClientEvent.Call_RES_WORLD_CHAT( readString( msg ) );
        }

        public void netResHornChat( ByteArray msg )
        {
            InterClientEvent.Call_RES_HORN_CHAT( readString( msg ) );
        }

      
       

        /// <summary>
        /// Caches the current and next prosperity values before raising the event with null, so
        /// listeners see both.
        /// </summary>
        public void netNotifyProsperityChange(ByteArray msg)
        {
            mProsperity = msg.readInt();
            mProsperityNext = msg.readInt();
            InterClientEvent.Call_PROSPERITY_CHANGE(null);
        }

        /// <summary>
        /// Reads the exchange result and caches each field. It then passes the same dictionary to
        /// the event, so listeners can use either the payload or the mInfoItemExchange fields.
        /// </summary>
        public void netResInfoItemExchange(ByteArray msg)
        {
            Dictionary<object, object> val = new Dictionary<object, object>();
            val.Add("pos", msg.readInt());
            val.Add("type_id", msg.readInt());
            val.Add("ret", msg.readInt());
            val.Add("msg", readString(msg));

            // Convert.ToInt32 unboxes the ints just stored. The string field goes through
            // Convert.ToString.
            mInfoItemExchangeResult = Convert.ToInt32(val["ret"]);
            mInfoItemExchangePos = Convert.ToInt32(val["pos"]);
            mInfoItemExchangeMsg = Convert.ToString(val["msg"]);
            mInfoItemExchangeTypeID = Convert.ToInt32(val["type_id"]);

            InterClientEvent.Call_RES_INFO_ITEM_EXCHANGE(val);
        }

        /// <summary>
        /// Reads position, type id and result. Unlike the info variant, nothing is cached.
        /// </summary>
        public void netResItemExchange(ByteArray msg)
        {
            InterClientEvent.Call_RES_ITEM_EXCHANGE(new Dictionary<object, object>() {
                { "pos", msg.readInt() }, 
                { "type_id", msg.readInt() }, 
                { "ret", msg.readInt() }
            } );
        }

        /// <summary>
        /// Reads a chart header (type, page, record count, own rank), then the records. Each record
        /// copies the header's type and page so it stands alone. The list is cached in mChartData
        /// and also passed to the event.
        /// </summary>
        public void netResGetChartInfo(ByteArray msg)
        {
            int ddtype = msg.readInt();
            int ddpage = msg.readInt();
            int dddata = msg.readInt();
            int ddmyrank = msg.readInt();
            List<Dictionary<object, object>> lretlist = new List<Dictionary<object, object>>();

            // A count of zero or less produces an empty list, and the fields are still
            // overwritten.
            for (int i = 0; i < dddata; i++)
            {
                Dictionary<object, object> val = new Dictionary<object, object>();
                val.Add("DDType", ddtype);
                val.Add("DDPage", ddpage);
                val.Add("DDName", readString(msg));
                val.Add("DDLevel", msg.readInt());
                val.Add("DDJob", msg.readInt());
                val.Add("DDVip", msg.readInt());
                val.Add("DDRebornLevel", msg.readInt());
                val.Add("DDGuildName", readString(msg));
                val.Add("DDParam", msg.readInt());

                lretlist.Add(val);
            }

            mChartType = ddtype;
            mChartPage = ddpage;
            mChartMyRank = ddmyrank;
            mChartData = lretlist;

            InterClientEvent.Call_CHART_INFO(lretlist);
        }

        /// <summary>
        /// Applies one consign-sale slot update keyed by position. Status 3 removes an existing
        /// slot, and any other status overwrites its fields. An unknown position is stored only for
        /// status 1, 2 or 4. The status-change event is raised in every case.
        /// </summary>
        public void netResConsignSellStatusChange(ByteArray msg)
        {                   
            int position = msg.readInt();
            int remain_time = msg.readInt();
            int money_type = msg.readInt();
            int money_num = msg.readInt();
            int consign_status = msg.readInt();

            Dictionary<object, object> tmp;
            if (mMainCharacter.mConsignSellItemsInfo.ContainsKey(position))
            {
                // The existing dictionary is changed in place, so holders of this slot's
                // dictionary see the new values.
                tmp = (Dictionary<object, object>)mMainCharacter.mConsignSellItemsInfo[position];
                if (consign_status == 3)
                {
                    mMainCharacter.mConsignSellItemsInfo.Remove(position);
                }                
                else
                {
                    tmp["mPosition"] = position;
                    tmp["mRemainTime"] = remain_time;
                    tmp["mMoneyType"] = money_type;
                    tmp["mMoneyNum"] = money_num;
                    tmp["mItemStatus"] = consign_status;
                }                
            }
            else
            {
                tmp = new Dictionary<object, object>();
                tmp.Add("mPosition", position);
                tmp.Add("mRemainTime", remain_time);
                tmp.Add("mMoneyType", money_type);
                tmp.Add("mMoneyNum", money_num);
                tmp.Add("mItemStatus", consign_status);

                // A new slot with status 3 or any other value is built but not stored. For
                // example, status 3 on an unknown position adds nothing.
                if ((int)tmp["mItemStatus"] == 1 || (int)tmp["mItemStatus"] == 2 || (int)tmp["mItemStatus"] == 4)
                    mMainCharacter.mConsignSellItemsInfo[tmp["mPosition"]] = tmp;
            }
            
            InterClientEvent.Call_CONSIGN_ITEM_STATUS_CHANGE(null);
        }

        /// <summary>
        /// Caches the buy listing type, page and records in mConsign fields, then raises the event
        /// with null.
        /// </summary>
        public void netResGetConsignBuyInfo(ByteArray msg)
        {
            mConsignBuyType = msg.readInt();
            mConsignBuyPage = msg.readInt();
            int count = msg.readInt();
            List<object> r = new List<object>();
            for (int i = 0; i < count; i++)
            {
                Dictionary<object, object> val = new Dictionary<object, object>();
                val.Add("DDitemid1", msg.readInt());
                val.Add("DDitemid2", msg.readInt());
                val.Add("DDconsigner", readString(msg));
                val.Add("DDremainTime", msg.readInt());
                val.Add("DDpriceType", msg.readInt());
                val.Add("DDpriceNum", msg.readInt());

                r.Add(val);
            }

            mConsignBuyData = r;
            InterClientEvent.Call_CONSIGN_BUY_INFO(null);
        }

        /// <summary>
        /// Reads six counters and then exactly nine huntid/enable pairs. The record count is fixed
        /// at nine, not sent on the wire.
        /// </summary>
        public void netResGetHuntLifeInfo(ByteArray msg)
        {
            mCurHuntPage = msg.readInt();
            mHuntPage = msg.readInt();
            mFreeHuntTimes = msg.readInt();
            mHuntLifeTimes = msg.readInt();
            mHuntBuyTimes = msg.readInt();
            mLightHuntTimes = msg.readInt();         
            List<object> r = new List<object>();
            for (int i = 0; i < 9; i++)
            {
                Dictionary<object, object> val = new Dictionary<object, object>();
                val.Add("huntid", msg.readInt());
                val.Add("enable", msg.readInt());
                r.Add(val);
            }

            mHuntData = r;

            InterClientEvent.Call_HUNTLIFE_INFO(null);
        }

        /// <summary>
        /// Sets team id and name on a known ghost. For an unknown id the fields are still consumed,
        /// but nothing is stored or raised.
        /// </summary>
        public void netNotifyTeamInfo(ByteArray msg)
        {
            int ghostId = msg.readInt();
            int mTeamID = msg.readInt();
            string mTeamName = readString(msg);

            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(ghostId.ToString()))
                {
                    InterGhost ig = mMap.mGhosts[ghostId.ToString()];
                    ig.mTeamID = mTeamID;
                    ig.mTeamName = mTeamName;

                    // Raised inside the lock, so listeners run while mMap.mGhosts is held.
                    InterClientEvent.Call_TEAM_INFO(ghostId);
                }
            }
        }

        /// <summary>
        /// Caches seven offline-experience values in fixed order and raises no event.
        /// </summary>
        public void netNotifyOfflineExpInfo( ByteArray msg )
        {
            mOfflineTime = mMsg.readInt();
            mOfflineTimeValide = mMsg.readInt();
            mOfflineTimeValideMax = mMsg.readInt();
            mOfflineExp = mMsg.readInt();

            mOfflinePrice1 = mMsg.readInt();
            mOfflinePrice2 = mMsg.readInt();
            mOfflinePrice4 = mMsg.readInt();
        }

        /// <summary>
        /// Restores the appearance saved by netNotifyPlayerChange onto ghost mBeautySrcId. It
        /// clears mBeautyFlag, raises PLAYER_CHANGE, calls BeautyOverReqest(1) and stops
        /// mBeautyTimer. All of this happens only if the ghost is still in mMap.mGhosts; otherwise
        /// nothing, including the timer stop, happens.
        /// </summary>
        public void SpringBeauty(Object source, ElapsedEventArgs e)
        {
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(mBeautySrcId.ToString()))
                {
                    InterGhost m1 = mMap.mGhosts[mBeautySrcId.ToString()];
                    m1.mCloth = mOldCloth;
                    m1.mWeapon = mOldWeapon;
                    m1.mTeXiao = mOldTexiao;
                    m1.mEquipEffect = mOldEquipef;
                    mBeautyFlag = 0;
                    InterClientEvent.Call_PLAYER_CHANGE(mBeautySrcId);
                    BeautyOverReqest(1);
                    mBeautyTimer.Stop();
                }
            }
            
        }

        /// <summary>
        /// Applies an appearance change to a ghost. A positive time also records the ghost id and
        /// its current values in the mOld fields and arms mBeautyTimer, so SpringBeauty can restore
        /// them later.
        /// </summary>
        public void netNotifyPlayerChange( ByteArray msg )
        {
            uint ghostId = mMsg.readUnsignedInt();
            int oldCloth = mMsg.readInt();
            int mCloth = mMsg.readInt();
            int mTime = mMsg.readInt();
            int mWeapon = mMsg.readInt();
            int mWing = mMsg.readInt();
            int mTexiao = mMsg.readInt();
            int mEquipef = mMsg.readInt();
            int yuanshenlevel = mMsg.readInt();
            int mVip = mMsg.readInt();
            int mUpgradeCount = mMsg.readInt();
            int mGemStone = mMsg.readInt();
            int mInsignia = mMsg.readInt();
            if (mTime > 0)
            {
                // The time is in tenths of a second: mTime 50 gives an interval of 5000 ms.
                mBeautyTimer.Interval = mTime * 100;
                mBeautyFlag = 1;
                mBeautySrcId = ghostId;
                mOldCloth = oldCloth;
                mOldWeapon = mWeapon;
                mOldTexiao = mTexiao;
                mOldEquipef = mEquipef;
            }
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(ghostId.ToString()))
                {
                    InterGhost ig = mMap.mGhosts[ghostId.ToString()];
                    ig.mCloth = mCloth;
                    ig.mWeapon = mWeapon;
                    ig.mWing = mWing;
                    ig.mTeXiao = mTexiao;
                    ig.mEquipEffect = mEquipef;
                    ig.yuanshenlevel = yuanshenlevel;
                    ig.mVip = mVip;
                    ig.mUpgradeCount = mUpgradeCount;
                    ig.mGemStone = mGemStone;
                    ig.mInsignia = mInsignia;
                    InterClientEvent.Call_PLAYER_CHANGE(ghostId);
                }
                else
                {
                    InterGhost ig = new InterGhost();
                    ig.mID = ghostId;
                    ig.mCloth = mCloth;
                    ig.mWeapon = mWeapon;
                    ig.mWing = mWing;
                    ig.mTeXiao = mTexiao;
                    ig.mEquipEffect = mEquipef;
                    ig.yuanshenlevel = yuanshenlevel;
                    ig.mVip = mVip;
                    ig.mUpgradeCount = mUpgradeCount;
                    ig.mGemStone = mGemStone;
                    ig.mInsignia = mInsignia;
                    mMap.mGhosts.Add(ig.mID.ToString(), ig);
                }
            }
            
            // Checked after the lock, so the timer starts only once the ghost table holds the new
            // appearance. mBeautyFlag can also still be 1 from an earlier change that has not yet
            // been restored.
            if (mBeautyFlag == 1)
            {
                mBeautyTimer.Start();
            }
        }

        /// <summary>
        /// Sets effect fields on a mini ghost and creates the entry if it is missing. mMiniGhosts
        /// is keyed by the raw uint id, not by a string as mGhosts is.
        /// </summary>
        public void netNotyfyInfoAvatarChange( ByteArray msg )
        {
            uint ghostId = mMsg.readUnsignedInt();
            int mTexiao = mMsg.readInt();
            int mEquipef = mMsg.readInt();
            lock (mMap.mMiniGhosts)
            {
                if (!mMap.mMiniGhosts.ContainsKey(ghostId))
                {
                    mMap.mMiniGhosts[ghostId] = new InterGhost();
                }
                InterGhost mm = mMap.mMiniGhosts[ghostId];
                mm.mTeXiao = mTexiao;
                mm.mEquipEffect = mEquipef;
            }
        }
        /// <summary>
        /// Reads and discards a leading int. It then reads a count and that many type/position
        /// pairs, removing each position from the main character's items.
        /// </summary>
        public void netNotifyItemChangePackage(ByteArray msg)
        {
            mMsg.readInt(); //first
            int count = mMsg.readInt();
            for (int i = 0; i < count; i++)
            {
                mMsg.readInt(); //type
                int position = mMsg.readInt();

                lock (mMainCharacter.mItems)
                {
                    if (mMainCharacter.mItems.ContainsKey(position))
                    {
                        mMainCharacter.mItems.Remove(position);
                    }
                }
            }
            // Uses -1 for both position and show_flags rather than naming a single slot, since
            // many positions may have changed.
            InterClientEvent.Call_ITEM_CHANGE(new Dictionary<string, int>() { { "position", -1 }, { "show_flags", -1 } });
        }
        /// <summary>
        /// Carries no payload; it only raises UPDATE_TICKET.
        /// </summary>
        public void netResUpdateTicket(ByteArray msg)
        {
            InterClientEvent.Call_UPDATE_TICKET(null);
        }

        /// <summary>
        /// The source id is read as unsigned before the message string.
        /// </summary>
        public void netNotifyMonsterChat(ByteArray msg)
        {
            InterClientEvent.Call_MONSTER_CHAT(
            new Dictionary<object, object>()
            {
                {"srcid", msg.readUnsignedInt()},
                {"msg", readString(msg)}
            });
        }
     

        /// <summary>
        /// Records the limit level and time, and stamps getcurtime() at receipt so the time value
        /// has a local reference point. The message string goes to the event.
        /// </summary>
        public void netNotifyChinaLimitLv(ByteArray msg)
        {
            mChinaLimitLv = msg.readInt();
            mChinaLimitTime = msg.readInt();
            string resmsg = readString(msg);
            mChinaLimitTimeTick = getcurtime();
            InterClientEvent.Call_CHINA_LIMIT_LV(resmsg);
        }

        public void netNotifySignTime(ByteArray msg)
        {
            InterClientEvent.Call_SIGN_TIME(
                new Dictionary<object, object>()
                {
                    {"online_time_today", msg.readInt()},
                    {"continuous_sign_day", msg.readInt()},
                    {"is_sign_ok", msg.readInt()},			
                    {"is_signed_today", msg.readInt()},
                }
            );
        }

        /// <summary>
        /// Sets model slot mType to mValue on the main character when the id is its own, and raises
        /// SET_MODEL. Any other id goes to mMiniGhosts, and a missing entry is created. No event is
        /// raised for other ghosts.
        /// </summary>
        public void netNotifySetModel( ByteArray msg )
        {
            uint ghostId = msg.readUnsignedInt();
            int mType = msg.readInt();
            int mValue = msg.readInt();
            if (mMainCharacter.mID == ghostId)
            {
                mMainCharacter.mModel[mType] = mValue;
                InterClientEvent.Call_SET_MODEL( null );
            }
            else
            {
                InterGhost mm;
                // The lookup or creation is done under the lock, but the mModel write after it is
                // not.
                lock (mMap.mMiniGhosts)
                {
                    if (mMap.mMiniGhosts.ContainsKey(ghostId))
                    {
                        mm = mMap.mMiniGhosts[ghostId];
                    }
                    else
                    {
                        mm = new InterGhost();
                        mMap.mMiniGhosts[ghostId] = mm;
                    }
                }
                if (mm != null)
                {
                    mm.mModel[mType] = mValue;
                }
            }
        }

        /// <summary>
        /// Forwards one int tag id to NOTIFY_GUI_SHOW_TAG.
        /// </summary>
        public void netNotifyGUIShowTag(ByteArray msg)
        {
            InterClientEvent.Call_NOTIFY_GUI_SHOW_TAG(msg.readInt());
        }

        /// <summary>
        /// Only caches the level; no event is raised.
        /// </summary>
        public void netNotifyInpositionReliveLevel(ByteArray msg)
        {
            mInpositionReliveLevel = msg.readInt();
        }
    }
}
