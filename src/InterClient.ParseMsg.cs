/*
 * Decodes one server message already held in mMsg and applies it to the client's state: the main
 * character, the current map with its ghost table, guild, group, chat and task data, and several
 * definition caches. The leading short picks a branch. Each branch reads the remaining fields in
 * the exact order they appear on the wire, then usually passes a summary to a matching
 * InterClientEvent.Call_ method. Some branches do no parsing and hand mMsg to a net* helper
 * instead. Shared tables such as mMap.mGhosts, mDelayMsg and the skill and item dictionaries are
 * locked while they change. Damage and death notices are not raised here; they are queued in
 * mDelayMsg with a due time.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;

namespace InterMsg
{
	public partial class InterClient
	{
		private void ParseMsg()
		{
			// The message id is consumed first, so every branch below starts reading at the first
			// payload field. Each read advances the stream, so reordering, adding or dropping a
			// read in any branch shifts every later field of that message.
			int msgId = this.mMsg.readShort();
			// These locals are shared scratch variables that several unrelated cases reuse. A
			// value left by one case is never read by another, because each case assigns them
			// before use.
			Dictionary<object, object> dictionary;
			int id;
			InterGhost interGhost = null;
			int exp;
			InterGuild interGuild = null;
			int num3;
			int num4;
			InterChar interChar;
			string resName;
			Dictionary<string, InterGhost> mGhosts;
			int time;
			uint srcId;
			int moveStep3;
			int moveStep;
			string namePre;
			string namePro;
			int value;
			int huntlifeid;
			int state;
			int walkType;
			int num6;
			int perm;
			InterSkill interSkill;
			Dictionary<object, object> mSkills;
			switch (msgId)
			{
			case 12289:
			{
				// The single integer of the authentication reply is forwarded unchanged to
				// listeners.
				int count = this.mMsg.readInt();
				InterClientEvent.Call_AUTHENTICATED(count);
				break;
			}
			case 16167:
				// Stores the session string for later use by the client; listeners receive null
				// and must read mSessionID themselves.
				this.mSessionID = this.readString(this.mMsg);
				InterClientEvent.Call_YOUKE_SESSIONID(null);
				break;
			case 12353:
				id = this.mMsg.readInt();
				// A result of 100 starts the keep-alive cycle. The time is stamped, the watchdog
				// counter goes up by one, and a 15120 ping is sent. The 15121 reply sets the
				// watchdog back to 0, so the counter only grows while replies are missing.
				// Listeners get the result code whatever its value.
				if (id == 100)
				{
					this.startdt = DateTime.Now.ToLocalTime();
					this.mPingTick = this.getcurtime();
					this.mPingWatchDog++;
					this.SendMsg(this.BuildBA(15120));
				}
				InterClientEvent.Call_ENTER_GAME(id);
				break;
			case 12305:
				// The first two fields are a limit value and the tick at which it was received.
				// The third is the number of character records that follow.
				this.mCharListChinaLimit = this.mMsg.readInt();
				this.mCharListChinaLimitTick = this.getcurtime();
				num4 = this.mMsg.readInt();
				// The list is emptied before refilling, so a reply replaces the previous character
				// list instead of adding to it. A count of 0 leaves it empty.
				this.mCharList.RemoveRange(0, this.mCharList.Count);
				// Each record is five fields in fixed order: level, job, gender, online flag, then
				// name. The loop reads exactly num4 records.
				for (id = 0; id < num4; id++)
				{
					interChar = new InterChar();
					interChar.mLevel = this.mMsg.readInt();
					interChar.mJob = this.mMsg.readInt();
					interChar.mGender = this.mMsg.readInt();
					interChar.mOnline = this.mMsg.readInt();
					interChar.mName = this.readString(this.mMsg);
					this.mCharList.Add(interChar);
				}
				InterClientEvent.Call_LIST_CHARACTER(num4);
				break;
			case 12321:
			{
				// The create result and the returned name are packed under the keys "result" and
				// "resname" for the event.
				int result = this.mMsg.readInt();
				resName = this.readString(this.mMsg);
				InterClientEvent.Call_CREATE_CHARACTER(new Dictionary<string, object>
				{
					{
						"result",
						result
					},
					{
						"resname",
						resName
					}
				});
				break;
			}
			case 12337:
				id = this.mMsg.readInt();
				InterClientEvent.Call_DELETE_CHARACTER(id);
				break;
			case 12291:
				// Loads the player's own character. The fields are read strictly in wire order,
				// and mLoadtime comes last, after the derived fields are set. The id is also
				// copied to the static mTempSrcId.
				this.mMainCharacter.mName = this.readString(this.mMsg);
				this.mMainCharacter.mID = this.mMsg.readUnsignedInt();
				InterClient.mTempSrcId = this.mMainCharacter.mID;
				this.mMainCharacter.mX = this.mMsg.readInt();
				this.mMainCharacter.mY = this.mMsg.readInt();
				this.mMainCharacter.mDir = this.mMsg.readInt();
				this.mMainCharacter.mCloth = this.mMsg.readInt();
				this.mMainCharacter.mWeapon = this.mMsg.readInt();
				this.mMainCharacter.mHair = this.mMsg.readInt();
				this.mMainCharacter.mWing = this.mMsg.readInt();
				this.mMainCharacter.mExperience = this.mMsg.readUnsignedInt();
				this.mMainCharacter.mLevel = this.mMsg.readInt();
				this.mMainCharacter.mHp = this.mMsg.readInt();
				this.mMainCharacter.mMaxHp = this.mMsg.readInt();
				this.mMainCharacter.mMp = this.mMsg.readInt();
				this.mMainCharacter.mMaxMp = this.mMsg.readInt();
				this.mMainCharacter.mBurden = this.mMsg.readInt();
				this.mMainCharacter.mJob = this.mMsg.readInt();
				this.mMainCharacter.mGender = this.mMsg.readInt();
				this.mMainCharacter.mTeXiao = this.mMsg.readInt();
				this.mMainCharacter.mEquipEffect = this.mMsg.readInt();
				this.mMainCharacter.mVcoinAccu = this.mMsg.readInt();
				this.mMainCharacter.mVip = this.mMsg.readInt();
				this.mMainCharacter.mVipDraw = this.mMsg.readInt();
				this.mMainCharacter.timelevel = this.mMsg.readInt();
				this.mMainCharacter.yuanshenlevel = this.mMsg.readInt();
				this.mMainCharacter.mRemainTimeTipEquipt = this.mMsg.readInt();
				// The ghost gender and job start as the character's own values, and the type is
				// marked as this client's character.
				this.mMainCharacter.mGhostGender = this.mMainCharacter.mGender;
				this.mMainCharacter.mGhostJob = this.mMainCharacter.mJob;
				this.mMainCharacter.mType = InterGhost.GHOST_TYPE_THIS;
				this.mMainCharacterName = this.mMainCharacter.mName;
				this.mMainCharacter.mLoadtime = this.mMsg.readInt();
				mGhosts = this.mMap.mGhosts;
				// The character is registered in the map's ghost table under the decimal text of
				// its id, the same key form every other case uses for lookups. An existing entry
				// with that key is left in place.
				lock (mGhosts)
				{
					if (!this.mMap.mGhosts.ContainsKey(this.mMainCharacter.mID.ToString()))
					{
						this.mMap.mGhosts[this.mMainCharacter.mID.ToString()] = this.mMainCharacter;
					}
				}
				InterClientEvent.Call_CHARACTER_LOAD(this.mMainCharacter);
				break;
			case 16137:
				// This attribute block overwrites the stored maxima and current values as sent.
				// Only the mAllce change is reported in detail.
				this.mMainCharacter.mMaxHp = this.mMsg.readInt();
				this.mMainCharacter.mMaxMp = this.mMsg.readInt();
				this.mMainCharacter.mMaxBurden = this.mMsg.readInt();
				this.mMainCharacter.mBurden = this.mMsg.readInt();
				this.mMainCharacter.mMaxLoad = this.mMsg.readInt();
				this.mMainCharacter.mLoad = this.mMsg.readInt();
				this.mMainCharacter.mMaxBrawn = this.mMsg.readInt();
				this.mMainCharacter.mBrawn = this.mMsg.readInt();
				this.mMainCharacter.mMaxAC = this.mMsg.readInt();
				this.mMainCharacter.mAC = this.mMsg.readInt();
				this.mMainCharacter.mMaxMAC = this.mMsg.readInt();
				this.mMainCharacter.mMAC = this.mMsg.readInt();
				this.mMainCharacter.mMaxDC = this.mMsg.readInt();
				this.mMainCharacter.mDC = this.mMsg.readInt();
				this.mMainCharacter.mMaxMC = this.mMsg.readInt();
				this.mMainCharacter.mMC = this.mMsg.readInt();
				this.mMainCharacter.mMaxSC = this.mMsg.readInt();
				this.mMainCharacter.mSC = this.mMsg.readInt();
				this.mMainCharacter.mAccuracy = this.mMsg.readInt();
				this.mMainCharacter.mDodge = this.mMsg.readInt();
				this.mMainCharacter.mCritRate = this.mMsg.readInt();
				this.mMainCharacter.mLuckyValue = this.mMsg.readInt();
				this.mMainCharacter.mVip = this.mMsg.readInt();
				this.mMainCharacter.mAngerMax = this.mMsg.readInt();
				this.mMainCharacter.mShenshi = this.mMsg.readInt();
				this.mMainCharacter.mZhenqi = this.mMsg.readInt();
				// The old mAllce is captured before it is overwritten, so listeners get both
				// values. For example, an old value of 50 and a new one of 65 give oldAllce 50 and
				// newAllce 65.
				dictionary = new Dictionary<object, object>();
				dictionary.Add("oldAllce", this.mMainCharacter.mAllce);
				this.mMainCharacter.mAllce = this.mMsg.readInt();
				dictionary.Add("newAllce", this.mMainCharacter.mAllce);
				InterClientEvent.Call_ATTRIBUTE_CHANGE(dictionary);
				break;
			case 16290:
				value = this.mMsg.readInt();
				// The first integer picks the layout. Below 100000 it is the player's reborn
				// level, followed by the full reborn attribute block. At 100000 or above it
				// carries another entity's reborn level offset by 100000, and only a source id
				// follows.
				if (value < 100000)
				{
					this.mMainCharacter.mRebornLevel = value;
					this.mMainCharacter.mRebornPropsPoint = this.mMsg.readInt();
					this.mMainCharacter.mDCReb = this.mMsg.readInt();
					this.mMainCharacter.mMCReb = this.mMsg.readInt();
					this.mMainCharacter.mSCReb = this.mMsg.readInt();
					this.mMainCharacter.mACReb = this.mMsg.readInt();
					this.mMainCharacter.mMACReb = this.mMsg.readInt();
					this.mMainCharacter.mAccuracyReb = this.mMsg.readInt();
					this.mMainCharacter.mDodgeReb = this.mMsg.readInt();
					this.mMainCharacter.mHPMAXReb = this.mMsg.readInt();
					this.mMainCharacter.mMPMAXReb = this.mMsg.readInt();
					this.mMainCharacter.mRebornSuccessProb = this.mMsg.readInt();
					this.mMainCharacter.mGiftRebornTimes = this.mMsg.readInt();
					this.mMainCharacter.mRemainRebornTimes = this.mMsg.readInt();
					this.mMainCharacter.mRebornNeedGameMoney = this.mMsg.readInt();
					this.mMainCharacter.mRebornNeedVCoin = this.mMsg.readInt();
					this.mMainCharacter.mNeedLevel = this.mMsg.readInt();
					this.mMainCharacter.mDownLevel = this.mMsg.readInt();
					this.mMainCharacter.mAddAttrPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrDCPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrMCPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrSCPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrACPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrMACPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrHPMAXPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrMPMAXPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrAccuracyPoint = this.mMsg.readInt();
					this.mMainCharacter.IncrDodgePoint = this.mMsg.readInt();
					InterClientEvent.Call_REBORNATTRIBUTE_CHANGE(null);
				}
				else
				{
					// In the short form a source id of 0 means the player's own character. For
					// example, a value of 100003 with id 0 sets the own reborn level to 3. With a
					// non-zero id, the ghost with that id gets level 3 and a notify event, and ids
					// not on the map are ignored.
					srcId = this.mMsg.readUnsignedInt();
					if (srcId == 0u)
					{
						if (this.mMainCharacter != null)
						{
							this.mMainCharacter.mRebornLevel = value - 100000;
						}
					}
					else
					{
						mGhosts = this.mMap.mGhosts;
						lock (mGhosts)
						{
							if (this.mMap.mGhosts != null && this.mMap.mGhosts.ContainsKey(srcId.ToString()))
							{
								this.mMap.mGhosts[srcId.ToString()].mRebornLevel = value - 100000;
								InterClientEvent.Call_NOTIFY_NEW_REBORNATTRIBUTE_CHANGE(srcId);
							}
						}
					}
				}
				break;
			case 16333:
				// Updates the three time and level fields also carried by the character load
				// message. No event is raised for this change.
				this.mMainCharacter.timelevel = this.mMsg.readInt();
				this.mMainCharacter.yuanshenlevel = this.mMsg.readInt();
				this.mMainCharacter.mRemainTimeTipEquipt = this.mMsg.readInt();
				break;
			case 16128:
				// Entering a map drops every queued delayed damage or death notice. Effects queued
				// on the previous map are never shown.
				lock (this.mDelayMsg)
				{
					this.mDelayMsg.RemoveRange(0, this.mDelayMsg.Count);
				}
				this.mMap.mMap_ID = this.readString(this.mMsg);
				this.mMainCharacter.mX = this.mMsg.readInt();
				this.mMainCharacter.mY = this.mMsg.readInt();
				this.mMainCharacter.mDir = this.mMsg.readInt();
				this.mMap.mMiniMapID = this.mMsg.readInt();
				this.mMap.mMapFile = this.readString(this.mMsg);
				this.mMap.mName = this.readString(this.mMsg);
				// The packed integer is read here but applied only after mMaskType and mWeather
				// are read, which follow it on the wire.
				time = this.mMsg.readInt();
				this.mMap.mMaskType = this.mMsg.readInt();
				this.mMap.mWeather = this.mMsg.readInt();
				// Bit 1 enables monster running and bit 2 enables player running. For example, 3
				// sets both, 2 sets only mRunPlayer, and 0 clears both.
				if ((time & 1) != 0)
				{
					this.mMap.mRunMonster = true;
				}
				else
				{
					this.mMap.mRunMonster = false;
				}
				if ((time & 2) != 0)
				{
					this.mMap.mRunPlayer = true;
				}
				else
				{
					this.mMap.mRunPlayer = false;
				}
				// Connection, safe-area, mini-NPC and mini-ghost lists start empty for the new
				// map. Cases 16168, 16169 and 16228 fill them only when their map id matches
				// mMap_ID.
				this.mMap.mConn = new List<object>();
				this.mMap.mSafeArea = new List<InterMapSafeArea>();
				this.mMap.mMiniNpc = new List<InterMapMiniNpc>();
				this.mMap.mMiniGhosts = new Dictionary<object, InterGhost>();
				InterClientEvent.Call_MAP_ENTER(this.mMap);
				break;
			case 16129:
				this.netNotifyMapMeet(this.mMsg);
				break;
			case 16130:
				// Leaving keeps the old id in mLastMap_ID, blanks the current id and zeroes the
				// character's position. Listeners receive the ghost local, which this branch does
				// not assign, so they get null.
				this.mMap.mLastMap_ID = this.mMap.mMap_ID;
				this.mMap.mMap_ID = "";
				this.mMainCharacter.mX = 0;
				this.mMainCharacter.mY = 0;
				InterClientEvent.Call_MAP_LEAVE(interGhost);
				break;
			case 16131:
				srcId = this.mMsg.readUnsignedInt();
				// Listeners are told before the ghost is removed, so a handler can still look it
				// up during the event. An unknown id only raises the event.
				InterClientEvent.Call_MAP_BYE(srcId);
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					if (this.mMap.mGhosts.ContainsKey(srcId.ToString()))
					{
						this.mMap.mGhosts.Remove(srcId.ToString());
					}
				}
				break;
			case 12546:
			{
				// Each chat record is a dictionary tagged with a "type" constant and appended to
				// mChatHistroy before the event fires.
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("name", this.readString(this.mMsg));
				dictionary.Add("msg", this.readString(this.mMsg));
				dictionary.Add("type", PromptString.cChatMap);
				this.mChatHistroy.Add(dictionary);
				InterClientEvent.Call_MAP_CHAT(dictionary);
				// Only one oldest entry is dropped, after the event, when the count passes 300.
				// For example, the 301st message leaves 300 entries, so the history holds at most
				// 300 between messages.
				if (this.mChatHistroy.Count > 300)
				{
					this.mChatHistroy.RemoveRange(0, 1);
				}
				break;
			}
			case 12626:
			{
				// Horn chat differs from map chat by adding a "vipflag" read between the source id
				// and the name.
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("vipflag", this.mMsg.readInt());
				dictionary.Add("name", this.readString(this.mMsg));
				dictionary.Add("msg", this.readString(this.mMsg));
				dictionary.Add("type", PromptString.cChatHorn);
				this.mChatHistroy.Add(dictionary);
				InterClientEvent.Call_HORN_CHAT(dictionary);
				if (this.mChatHistroy.Count > 300)
				{
					this.mChatHistroy.RemoveRange(0, 1);
				}
				break;
			}
			case 16208:
			{
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("vipflag", this.mMsg.readInt());
				dictionary.Add("name", this.readString(this.mMsg));
				dictionary.Add("msg", this.readString(this.mMsg));
				// World chat has one more trailing integer, "check", which must be read after the
				// message text.
				dictionary.Add("type", PromptString.cChatWorld);
				dictionary.Add("check", this.mMsg.readInt());
				this.mChatHistroy.Add(dictionary);
				InterClientEvent.Call_WORLD_CHAT(dictionary);
				if (this.mChatHistroy.Count > 300)
				{
					this.mChatHistroy.RemoveRange(0, 1);
				}
				break;
			}
			case 12562:
			{
				// In private chat the VIP flag comes after the name, unlike horn and world chat,
				// so the read order differs here on purpose.
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("name", this.readString(this.mMsg));
				dictionary.Add("vipflag", this.mMsg.readInt());
				dictionary.Add("msg", this.readString(this.mMsg));
				dictionary.Add("type", PromptString.cChatPrivate);
				this.mChatHistroy.Add(dictionary);
				InterClientEvent.Call_PRIVATE_CHAT(dictionary);
				if (this.mChatHistroy.Count > 300)
				{
					this.mChatHistroy.RemoveRange(0, 1);
				}
				break;
			}
			case 12578:
			{
				dictionary = new Dictionary<object, object>();
				// Guild chat carries no source id; the record starts with the sender's name.
				dictionary.Add("name", this.readString(this.mMsg));
				dictionary.Add("vipflag", this.mMsg.readInt());
				dictionary.Add("msg", this.readString(this.mMsg));
				dictionary.Add("type", PromptString.cChatGuild);
				this.mChatHistroy.Add(dictionary);
				InterClientEvent.Call_GUILD_CHAT(dictionary);
				if (this.mChatHistroy.Count > 300)
				{
					this.mChatHistroy.RemoveRange(0, 1);
				}
				break;
			}
			case 12834:
			{
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("dir", this.mMsg.readInt());
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					// The boxed uint id is turned into text to form the same key used when ghosts
					// are stored. Turns for ghosts not on the map still reach listeners.
					if (this.mMap.mGhosts.ContainsKey(dictionary["srcid"].ToString()))
					{
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mDir = (int)dictionary["dir"];
					}
				}
				InterClientEvent.Call_INTER_TURN(dictionary);
				break;
			}
			case 12802:
			{
				dictionary = new Dictionary<object, object>();
				// The walk fields arrive as x, direction, id, then y. The dictionary keys keep
				// them apart regardless of that order.
				dictionary.Add("newx", this.mMsg.readInt());
				dictionary.Add("dir", this.mMsg.readInt());
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("newy", this.mMsg.readInt());
				walkType = this.mMsg.readInt();
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					if (this.mMap.mGhosts.ContainsKey(dictionary["srcid"].ToString()))
					{
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mDir = (int)dictionary["dir"];
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mX = (int)dictionary["newx"];
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mY = (int)dictionary["newy"];
					}
				}
				// Type 0 raises a slow walk and type 1 a normal walk. Any other value updates the
				// ghost's position but raises no event.
				if (walkType == 0)
				{
					InterClientEvent.Call_INTER_SLOW_WALK(dictionary);
				}
				else if (walkType == 1)
				{
					InterClientEvent.Call_INTER_WALK(dictionary);
				}
				break;
			}
			case 16149:
			{
				// A forced move updates a known ghost's direction and position, then always raises
				// FORCE_MOVE with the fields as read.
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("newx", this.mMsg.readInt());
				dictionary.Add("newy", this.mMsg.readInt());
				dictionary.Add("dir", this.mMsg.readInt());
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					if (this.mMap.mGhosts.ContainsKey(dictionary["srcid"].ToString()))
					{
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mDir = (int)dictionary["dir"];
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mX = (int)dictionary["newx"];
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mY = (int)dictionary["newy"];
					}
				}
				InterClientEvent.Call_FORCE_MOVE(dictionary);
				break;
			}
			case 12801:
			{
				// This is the server's answer to the player's own step. A non-negative value is
				// the step number being confirmed and becomes mMoveStepRes. A negative value
				// leaves mMoveStepRes unchanged.
				moveStep = this.mMsg.readInt();
				if (moveStep >= 0)
				{
					this.mMoveStepRes = moveStep;
				}
				dictionary = new Dictionary<object, object>();
				// The reply carries direction, y, then x. The position is applied to the character
				// at once, even if no event fires below.
				dictionary.Add("dir", this.mMsg.readInt());
				dictionary.Add("newy", this.mMsg.readInt());
				dictionary.Add("newx", this.mMsg.readInt());
				this.mMainCharacter.mDir = (int)dictionary["dir"];
				this.mMainCharacter.mX = (int)dictionary["newx"];
				this.mMainCharacter.mY = (int)dictionary["newy"];
				// Events fire only once the confirmed step matches the latest step sent in
				// mMoveStep. For example, with mMoveStep 7, a reply for step 6 only moves the
				// character, and the reply for step 7 raises WALK_RES with moveStep 7. A negative
				// step with matching counters is reported as a plain walk of the player's id.
				if (this.mMoveStep == this.mMoveStepRes)
				{
					if (moveStep < 0)
					{
						dictionary.Add("srcid", this.mMainCharacter.mID);
						InterClientEvent.Call_INTER_WALK(dictionary);
					}
					else
					{
						dictionary.Add("moveStep", moveStep);
						InterClientEvent.Call_WALK_RES(dictionary);
					}
				}
				break;
			}
			case 12817:
			{
				dictionary = new Dictionary<object, object>();
				dictionary.Add("newx", this.mMsg.readInt());
				// In the run reply the step number sits between x and direction. It updates
				// mMoveStepRes under the same rule as the walk reply.
				moveStep3 = this.mMsg.readInt();
				if (moveStep3 >= 0)
				{
					this.mMoveStepRes = moveStep3;
				}
				dictionary.Add("dir", this.mMsg.readInt());
				dictionary.Add("newy", this.mMsg.readInt());
				this.mMainCharacter.mDir = (int)dictionary["dir"];
				this.mMainCharacter.mX = (int)dictionary["newx"];
				this.mMainCharacter.mY = (int)dictionary["newy"];
				dictionary.Add("moveStep", moveStep3);
				// Unlike the walk reply, this always raises an event. RUN, carrying the player's
				// id, fires only when the counters match and the step is negative. Every other
				// case raises RUN_RES with the step value included.
				if (this.mMoveStep == this.mMoveStepRes && moveStep3 < 0)
				{
					dictionary.Add("srcid", this.mMainCharacter.mID);
					InterClientEvent.Call_RUN(dictionary);
				}
				else
				{
					InterClientEvent.Call_RUN_RES(dictionary);
				}
				break;
			}
			case 12818:
			{
				dictionary = new Dictionary<object, object>();
				// Another entity's run. The position update applies only to known ghosts, and RUN
				// is raised either way.
				dictionary.Add("newx", this.mMsg.readInt());
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("newy", this.mMsg.readInt());
				dictionary.Add("dir", this.mMsg.readInt());
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					if (this.mMap.mGhosts.ContainsKey(dictionary["srcid"].ToString()))
					{
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mDir = (int)dictionary["dir"];
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mX = (int)dictionary["newx"];
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mY = (int)dictionary["newy"];
					}
				}
				InterClientEvent.Call_RUN(dictionary);
				break;
			}
			case 13313:
			{
				// The NPC dialogue fields are read in order: id, flags, param, title, text.
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("flags", this.mMsg.readInt());
				dictionary.Add("param", this.mMsg.readInt());
				dictionary.Add("title", this.readString(this.mMsg));
				dictionary.Add("msg", this.readString(this.mMsg));
				InterClientEvent.Call_NPC_TALK(dictionary);
				break;
			}
			case 13314:
			{
				dictionary = new Dictionary<object, object>();
				// A talk-window message adds window and talk ids before the text and has no title.
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("windowid", this.mMsg.readInt());
				dictionary.Add("talkid", this.mMsg.readInt());
				dictionary.Add("msg", this.readString(this.mMsg));
				InterClientEvent.Call_NPC_TALKWINDOW(dictionary);
				break;
			}
			case 12992:
			{
				dictionary = new Dictionary<object, object>();
				dictionary.Add("name", this.readString(this.mMsg));
				InterClientEvent.Call_PLAYER_TITLE(dictionary);
				break;
			}
			case 13492:
			{
				dictionary = new Dictionary<object, object>();
				// The NPC name message carries a time value before its title and text.
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("time", this.mMsg.readInt());
				dictionary.Add("title", this.readString(this.mMsg));
				dictionary.Add("msg", this.readString(this.mMsg));
				InterClientEvent.Call_NPC_NAME(dictionary);
				break;
			}
			case 12850:
			{
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("param", this.mMsg.readInt());
				InterClientEvent.Call_ATTACK(dictionary);
				break;
			}
			case 16132:
			{
				dictionary = new Dictionary<object, object>();
				// Damage is not raised now. It is queued with "msgid" so the consumer of mDelayMsg
				// can tell damage entries from death entries.
				dictionary.Add("msgid", 16132);
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("newhp", this.mMsg.readInt());
				dictionary.Add("change", this.mMsg.readInt());
				dictionary.Add("ttdelay", this.mMsg.readInt());
				dictionary.Add("attacker", this.mMsg.readInt());
				// The due time is the current getcurtime value plus the delay, cast back to int.
				// For example, a current time of 5000 with a ttdelay of 200 gives 5200. "ttdelay"
				// is read before "attacker" and "flags", so it is already in the dictionary here.
				dictionary.Add("tttime", (int)((ulong)this.getcurtime() + (ulong)((long)((int)dictionary["ttdelay"]))));
				dictionary.Add("flags", this.mMsg.readInt());
				lock (this.mDelayMsg)
				{
					this.mDelayMsg.Add(dictionary);
				}
				break;
			}
			case 16133:
			{
				dictionary = new Dictionary<object, object>();
				dictionary.Add("msgid", 16133);
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("ttdelay", this.mMsg.readInt());
				// Death entries use the same due-time rule. Here the delay comes right after the
				// id, and three more fields follow it.
				dictionary.Add("tttime", (int)((ulong)this.getcurtime() + (ulong)((long)((int)dictionary["ttdelay"]))));
				dictionary.Add("remainAliveTimes", this.mMsg.readInt());
				dictionary.Add("specialDead", this.mMsg.readInt());
				dictionary.Add("attacker", this.mMsg.readInt());
				lock (this.mDelayMsg)
				{
					this.mDelayMsg.Add(dictionary);
				}
				break;
			}
			case 16282:
				InterClientEvent.Call_NOTIFY_SLAVE_DIE(this.mMsg.readInt());
				break;
			case 16134:
				this.netNotifyItemChange(this.mMsg);
				break;
			case 16139:
				this.netNotifyConsignItemChange(this.mMsg);
				break;
			case 16135:
				this.netNotifyPlayerChange(this.mMsg);
				break;
			case 16398:
				this.netNotyfyInfoAvatarChange(this.mMsg);
				break;
			case 16402:
				this.netNotifyItemChangePackage(this.mMsg);
				break;
			case 16215:
			{
				// Sets a ghost's name prefix and suffix, creating an empty ghost first if the id
				// is unknown. After that step the second check always finds the entry.
				uint ghostId = this.mMsg.readUnsignedInt();
				namePre = this.readString(this.mMsg);
				namePro = this.readString(this.mMsg);
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					if (!this.mMap.mGhosts.ContainsKey(ghostId.ToString()))
					{
						this.mMap.mGhosts[ghostId.ToString()] = new InterGhost();
					}
					if (this.mMap.mGhosts.ContainsKey(ghostId.ToString()))
					{
						interGhost = this.mMap.mGhosts[ghostId.ToString()];
						interGhost.mNamePre = namePre;
						// A "##icon##" marker in the prefix turns on mIconAdd and is removed from
						// the text. For example, "##icon##Elite" becomes "Elite" with mIconAdd 1.
						if (interGhost.mNamePre.IndexOf("##icon##") >= 0)
						{
							interGhost.mIconAdd = 1;
							interGhost.mNamePre = interGhost.mNamePre.Replace("##icon##", "");
						}
						interGhost.mNamePro = namePro;
						InterClientEvent.Call_NAME_ADD(ghostId);
					}
				}
				break;
			}
			case 16136:
			{
				// The skill update fields are type id, level, experience, one parameter and an
				// active flag. The skill table is locked during the change because other code uses
				// it.
				perm = this.mMsg.readInt();
				int level = this.mMsg.readInt();
				exp = this.mMsg.readInt();
				num3 = this.mMsg.readInt();
				num6 = this.mMsg.readInt();
				Dictionary<object, object> mSkills2 = this.mMainCharacter.mSkills;
				lock (mSkills2)
				{
					// A known skill is updated in place. An unknown one is created and stored
					// under its type id, so one message both adds and refreshes.
					if (this.mMainCharacter.mSkills.ContainsKey(perm))
					{
						interSkill = (InterSkill)this.mMainCharacter.mSkills[perm];
						interSkill.mLevel = level;
						interSkill.mExp = exp;
						interSkill.mParam1 = num3;
						interSkill.misactive = num6;
					}
					else
					{
						interSkill = new InterSkill();
						interSkill.mTypeID = perm;
						interSkill.mLevel = level;
						interSkill.mExp = exp;
						interSkill.mParam1 = num3;
						interSkill.misactive = num6;
						this.mMainCharacter.mSkills[perm] = interSkill;
					}
					// Type id 0 acts as a reset. After the entry is stored, the whole skill table
					// is replaced by an empty one. The event still reports type 0 and its flag.
					if (perm == 0)
					{
						this.mMainCharacter.mSkills = new Dictionary<object, object>();
					}
				}
				dictionary = new Dictionary<object, object>();
				dictionary.Add("skill_isactive", num6);
				dictionary.Add("skill_type", perm);
				InterClientEvent.Call_SKILL_CHANGE(dictionary);
				break;
			}
			case 12882:
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("skill_type", this.mMsg.readInt());
				// The skill name is built from the type id, so type 12 gives "skill12".
				dictionary.Add("skill_name", "skill" + dictionary["skill_type"]);
				dictionary.Add("paramX", this.mMsg.readInt());
				dictionary.Add("paramY", this.mMsg.readInt());
				dictionary.Add("paramID", this.mMsg.readUnsignedInt());
				dictionary.Add("resID", this.mMsg.readInt());
				InterClientEvent.Call_USE_SKILL(dictionary);
				break;
			case 13329:
			{
				// The shop page holds "num" goods of seven integers each. The count is read back
				// from the dictionary to control the loop.
				List<InterGoods> list = new List<InterGoods>();
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("msg", this.readString(this.mMsg));
				dictionary.Add("page", this.mMsg.readInt());
				dictionary.Add("num", this.mMsg.readInt());
				for (int i = 0; i < (int)dictionary["num"]; i++)
				{
					InterGoods interGoods = new InterGoods();
					interGoods.pos = this.mMsg.readInt();
					interGoods.good_id = this.mMsg.readInt();
					interGoods.type_id = this.mMsg.readInt();
					interGoods.number = this.mMsg.readInt();
					interGoods.price_type = this.mMsg.readInt();
					interGoods.price = this.mMsg.readInt();
					interGoods.oldprice = this.mMsg.readInt();
					list.Add(interGoods);
				}
				dictionary.Add("data", list);
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					// The page and goods are stored on the NPC ghost when it is on the map. They
					// are also stored on mVcoinShopNpc when the id equals the one set by the 13201
					// message. Both hold the same list instance.
					if (this.mMap.mGhosts.ContainsKey(dictionary["srcid"].ToString()))
					{
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mNpcGoodPage = (int)dictionary["page"];
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mNpcGoods = (List<InterGoods>)dictionary["data"];
					}
				}
				if (this.mVcoinShopNpcID == (uint)dictionary["srcid"])
				{
					this.mVcoinShopNpc.mNpcGoodPage = (int)dictionary["page"];
					this.mVcoinShopNpc.mNpcGoods = (List<InterGoods>)dictionary["data"];
				}
				InterClientEvent.Call_NPC_SHOP(dictionary);
				break;
			}
			case 16144:
				// The six money fields are absolute balances and are stored. The six that follow
				// are deltas, passed only to listeners.
				this.mMainCharacter.mGameMoney = this.mMsg.readInt();
				this.mMainCharacter.mGameMoneyBind = this.mMsg.readInt();
				this.mMainCharacter.mVCoin = this.mMsg.readInt();
				this.mMainCharacter.mVCoinBind = this.mMsg.readInt();
				this.mMainCharacter.mConsignGameMoney = this.mMsg.readInt();
				this.mMainCharacter.mConsignVcoin = this.mMsg.readInt();
				dictionary = new Dictionary<object, object>();
				dictionary.Add("gm_change", this.mMsg.readInt());
				dictionary.Add("vc_change", this.mMsg.readInt());
				dictionary.Add("gmb_change", this.mMsg.readInt());
				dictionary.Add("vcb_change", this.mMsg.readInt());
				dictionary.Add("consign_gm_change", this.mMsg.readInt());
				dictionary.Add("consign_vc_change", this.mMsg.readInt());
				InterClientEvent.Call_GAMEMONEY_CHANGE(dictionary);
				break;
			case 13361:
				dictionary = new Dictionary<object, object>();
				dictionary.Add("npcid", this.mMsg.readUnsignedInt());
				dictionary.Add("result", this.mMsg.readInt());
				InterClientEvent.Call_NPC_BUY(dictionary);
				break;
			case 16145:
			{
				dictionary = new Dictionary<object, object>();
				dictionary.Add("id", this.mMsg.readUnsignedInt());
				dictionary.Add("hp", this.mMsg.readInt());
				dictionary.Add("mp", this.mMsg.readInt());
				dictionary.Add("flag", this.mMsg.readInt());
				// Negative HP or MP is clamped to 0 before it is stored or reported. For example,
				// an hp of -15 becomes 0.
				if ((int)dictionary["hp"] < 0)
				{
					dictionary["hp"] = 0;
				}
				if ((int)dictionary["mp"] < 0)
				{
					dictionary["mp"] = 0;
				}
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					if (this.mMap.mGhosts.ContainsKey(dictionary["id"].ToString()))
					{
						// For the player's own id, "hp_change" is the new HP minus the stored mHp,
						// computed before the ghost entry is written. For example, 120 dropping to
						// 90 gives -30. Other ids and ghosts not on the map get no "hp_change"
						// key.
						if (this.mMainCharacter.mID == (uint)dictionary["id"])
						{
							dictionary.Add("hp_change", (int)dictionary["hp"] - this.mMainCharacter.mHp);
						}
						this.mMap.mGhosts[dictionary["id"].ToString()].mHp = (int)dictionary["hp"];
						this.mMap.mGhosts[dictionary["id"].ToString()].mMp = (int)dictionary["mp"];
					}
				}
				InterClientEvent.Call_HPMP_CHANGE(dictionary);
				break;
			}
			case 16146:
			{
				InterTask interTask = new InterTask();
				// The task state and the first three parameters arrive as shorts and are widened
				// to int. The fourth parameter is a full int. The task replaces any entry with the
				// same id.
				interTask.mTaskID = this.mMsg.readInt();
				interTask.mFlags = this.mMsg.readInt();
				interTask.mState = (int)this.mMsg.readShort();
				interTask.mParam_1 = (int)this.mMsg.readShort();
				interTask.mParam_2 = (int)this.mMsg.readShort();
				interTask.mParam_3 = (int)this.mMsg.readShort();
				interTask.mParam_4 = this.mMsg.readInt();
				interTask.mName = this.readString(this.mMsg);
				interTask.mShortDesp = this.readString(this.mMsg);
				this.mMainCharacter.mTasks[interTask.mTaskID] = interTask;
				InterClientEvent.Call_TASK_CHANGE(interTask);
				break;
			}
			case 16147:
				// Experience and its next-level target are stored as unsigned values. The change
				// amount and multiplier go only to listeners.
				this.mMainCharacter.mExperience = this.mMsg.readUnsignedInt();
				this.mMainCharacter.mExperienceNext = this.mMsg.readUnsignedInt();
				dictionary = new Dictionary<object, object>();
				dictionary.Add("ExperienceChangeValue", this.mMsg.readInt());
				dictionary.Add("Multiple", this.mMsg.readInt());
				InterClientEvent.Call_EXP_CHANGE(dictionary);
				break;
			case 16148:
				this.mMainCharacter.mLevel = this.mMsg.readInt();
				InterClientEvent.Call_LEVEL_CHANGE(null);
				break;
			case 16151:
				this.netNotifyItemDesp(this.mMsg);
				break;
			case 16166:
			{
				// Skill definitions are cached by skill id. A later definition for the same id
				// overwrites the earlier one, and no event is raised.
				InterSkillDef interSkillDef = new InterSkillDef();
				interSkillDef.skill_id = this.mMsg.readInt();
				interSkillDef.L1_train = this.mMsg.readInt();
				interSkillDef.L1_need = this.mMsg.readInt();
				interSkillDef.L2_train = this.mMsg.readInt();
				interSkillDef.L2_need = this.mMsg.readInt();
				interSkillDef.L3_train = this.mMsg.readInt();
				interSkillDef.L3_need = this.mMsg.readInt();
				interSkillDef.spell_def = this.mMsg.readInt();
				interSkillDef.spell = this.mMsg.readInt();
				this.mSkillDesp[interSkillDef.skill_id] = interSkillDef;
				break;
			}
			case 16286:
			{
				// Hunt-life definitions are cached by id under the same overwrite rule, also with
				// no event.
				InterHuntLifeDef interHuntLifeDef = new InterHuntLifeDef();
				interHuntLifeDef.huntlifeid = this.mMsg.readInt();
				interHuntLifeDef.huntname = this.readString(this.mMsg);
				interHuntLifeDef.prob = this.mMsg.readInt();
				interHuntLifeDef.dc = this.mMsg.readInt();
				interHuntLifeDef.dcmax = this.mMsg.readInt();
				interHuntLifeDef.mc = this.mMsg.readInt();
				interHuntLifeDef.mcmax = this.mMsg.readInt();
				interHuntLifeDef.sc = this.mMsg.readInt();
				interHuntLifeDef.scmax = this.mMsg.readInt();
				interHuntLifeDef.ac = this.mMsg.readInt();
				interHuntLifeDef.acmax = this.mMsg.readInt();
				interHuntLifeDef.mac = this.mMsg.readInt();
				interHuntLifeDef.macmax = this.mMsg.readInt();
				interHuntLifeDef.hp = this.mMsg.readInt();
				interHuntLifeDef.mp = this.mMsg.readInt();
				interHuntLifeDef.accuracy = this.mMsg.readInt();
				interHuntLifeDef.dodge = this.mMsg.readInt();
				interHuntLifeDef.luck = this.mMsg.readInt();
				interHuntLifeDef.critrate = this.mMsg.readInt();
				interHuntLifeDef.antimagic = this.mMsg.readInt();
				this.mHuntLifeDesp[interHuntLifeDef.huntlifeid] = interHuntLifeDef;
				break;
			}
			case 16287:
				// Stores the player's hunt-life attribute totals in wire order; listeners receive
				// null and read them from the character.
				this.mMainCharacter.mHuntLifeDC = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeDCMAX = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeMC = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeMCMAX = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeSC = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeSCMAX = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeAC = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeACMAX = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeMAC = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeMACMAX = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeHP = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeMP = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeAccuracy = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeDodge = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeLuck = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeCritRate = this.mMsg.readInt();
				this.mMainCharacter.mHuntLifeAntiMagic = this.mMsg.readInt();
				InterClientEvent.Call_HUNTLIFE_ADD_ATTRINFO(null);
				break;
			case 16289:
			{
				huntlifeid = this.mMsg.readInt();
				InterClientEvent.Call_HUNTLIFE_SUC(huntlifeid);
				break;
			}
			case 13121:
			{
				dictionary = new Dictionary<object, object>();
				// Each shortcut record has three integers and is stored under the text of its
				// position, so the first is "0" and the second "1". A count of 0 sends an empty
				// dictionary.
				num4 = this.mMsg.readInt();
				state = 0;
				for (id = 0; id < num4; id++)
				{
					state = this.mMsg.readInt();
					Dictionary<object, object> shortcut = new Dictionary<object, object>();
					shortcut.Add("shortcut_id", state);
					shortcut.Add("type", this.mMsg.readInt());
					shortcut.Add("param", this.mMsg.readInt());
					dictionary.Add(id.ToString(), shortcut);
				}
				InterClientEvent.Call_LOAD_SHORTCUT(dictionary);
				break;
			}
			case 13217:
			{
				// Play settings are a counted list of plain integers passed on in received order.
				List<int> settings = new List<int>();
				num4 = this.mMsg.readInt();
				for (id = 0; id < num4; id++)
				{
					settings.Add(this.mMsg.readInt());
				}
				InterClientEvent.Call_LOAD_PLAYSETTING(settings);
				break;
			}
			case 16152:
				// Own guild details are stored on the character; listeners receive null.
				this.mMainCharacter.mGuildName = this.readString(this.mMsg);
				this.mMainCharacter.mGuildTitle = this.mMsg.readInt();
				this.mMainCharacter.GuildDonation = this.mMsg.readInt();
				this.mMainCharacter.MemberDonation = this.mMsg.readInt();
				this.mMainCharacter.mGuildSet = this.mMsg.readUnsignedInt();
				InterClientEvent.Call_GUILD_INFO(null);
				break;
			case 16241:
				// Together, 16241 clears the guild list, each 16243 adds one guild, and 16242
				// announces the finished list. Entries only arrive correctly between a clear and
				// an announce.
				this.mGuildList.Clear();
				break;
			case 16242:
				InterClientEvent.Call_LIST_GUILD(null);
				break;
			case 16243:
				interGuild = new InterGuild();
				interGuild.mName = this.readString(this.mMsg);
				interGuild.mMemberNumber = this.mMsg.readInt();
				interGuild.mMasterLevel = this.mMsg.readInt();
				interGuild.mMasterName = this.readString(this.mMsg);
				interGuild.mDonation = this.mMsg.readInt();
				interGuild.mLevel = this.mMsg.readInt();
				interGuild.IsKingGuild = this.mMsg.readInt();
				interGuild.Member_Max = this.mMsg.readInt();
				interGuild.guild_set = this.mMsg.readUnsignedInt();
				// Add throws on a name already in mGuildList. The list therefore relies on 16241
				// having cleared it first.
				this.mGuildList.Add(interGuild.mName, interGuild);
				break;
			case 14081:
			{
				num4 = this.mMsg.readInt();
				// This form replaces the whole guild list with a new dictionary. The indexer lets
				// a repeated name overwrite the earlier entry.
				this.mGuildList = new Dictionary<string, InterGuild>();
				for (id = 0; id < num4; id++)
				{
					interGuild = new InterGuild();
					interGuild.mName = this.readString(this.mMsg);
					interGuild.mMemberNumber = this.mMsg.readInt();
					interGuild.mDesp = this.readString(this.mMsg);
					interGuild.mMasterLevel = this.mMsg.readInt();
					this.mGuildList[interGuild.mName] = interGuild;
				}
				InterClientEvent.Call_LIST_GUILD(null);
				break;
			}
			case 15121:
				this.mPingWatchDog = 0u;
				break;
			case 14097:
				// Full guild details overwrite or add the entry under the guild's name. This
				// includes fields the list messages do not carry.
				interGuild = new InterGuild();
				interGuild.mName = this.readString(this.mMsg);
				interGuild.mMemberNumber = this.mMsg.readInt();
				interGuild.mDesp = this.readString(this.mMsg);
				interGuild.mNotice = this.readString(this.mMsg);
				interGuild.mDonation = this.mMsg.readInt();
				interGuild.mMasterName = this.readString(this.mMsg);
				interGuild.mMydonation = this.mMsg.readInt();
				interGuild.mMasterLevel = this.mMsg.readInt();
				interGuild.mLevel = this.mMsg.readInt();
				interGuild.IsKingGuild = this.mMsg.readInt();
				interGuild.Member_Max = this.mMsg.readInt();
				interGuild.mGuildPower = this.mMsg.readInt();
				interGuild.mNextLevelDonation = this.mMsg.readInt();
				interGuild.guild_set = this.mMsg.readUnsignedInt();
				this.mGuildList[interGuild.mName] = interGuild;
				InterClientEvent.Call_GET_GUILD_INFO(null);
				break;
			case 14161:
			{
				string guildName = this.readString(this.mMsg);
				int listType = this.mMsg.readInt();
				Dictionary<object, object> members = new Dictionary<object, object>();
				num6 = this.mMsg.readInt();
				// Each member record is keyed by nick name, so a repeated name keeps only the last
				// record. Title through level arrive as shorts.
				for (num4 = 0; num4 < num6; num4++)
				{
					dictionary = new Dictionary<object, object>();
					dictionary.Add("nick_name", this.readString(this.mMsg));
					dictionary.Add("title", this.mMsg.readShort());
					dictionary.Add("online", this.mMsg.readShort());
					dictionary.Add("gender", this.mMsg.readShort());
					dictionary.Add("job", this.mMsg.readShort());
					dictionary.Add("level", this.mMsg.readShort());
					dictionary.Add("lasttime", this.mMsg.readInt());
					dictionary.Add("vip", this.mMsg.readInt());
					dictionary.Add("donation", this.mMsg.readInt());
					dictionary.Add("rebornlevel", this.mMsg.readInt());
					members[dictionary["nick_name"]] = dictionary;
				}
				if (this.mGuildList.ContainsKey(guildName))
				{
					InterGuild guild = this.mGuildList[guildName];
					// List type 101 replaces the real members and 100 replaces the entering
					// members. Other types are read but not stored, and unknown guilds are
					// skipped. The event fires in every case.
					if (listType == 101)
					{
						guild.mRealMembers = members;
					}
					if (listType == 100)
					{
						guild.mEnteringMembers = members;
					}
				}
				InterClientEvent.Call_LIST_GUILD_MEMBER(null);
				break;
			}
			case 14177:
			{
				string guildName = this.readString(this.mMsg);
				Dictionary<object, object> enemies = new Dictionary<object, object>();
				num6 = this.mMsg.readInt();
				for (num4 = 0; num4 < num6; num4++)
				{
					dictionary = new Dictionary<object, object>();
					dictionary.Add("guild_name", this.readString(this.mMsg));
					enemies[dictionary["guild_name"]] = dictionary;
				}
				if (this.mGuildList.ContainsKey(guildName))
				{
					InterGuild guild = this.mGuildList[guildName];
					// An empty enemy list is stored as null, not as an empty dictionary. Readers
					// of mEnemys must handle null.
					if (num6 == 0)
					{
						guild.mEnemys = null;
					}
					else
					{
						guild.mEnemys = enemies;
					}
				}
				InterClientEvent.Call_LIST_GUILD_ENEMY(null);
				break;
			}
			case 14193:
			{
				string guildName = this.readString(this.mMsg);
				Dictionary<object, object> friends = new Dictionary<object, object>();
				num6 = this.mMsg.readInt();
				for (num4 = 0; num4 < num6; num4++)
				{
					dictionary = new Dictionary<object, object>();
					dictionary.Add("guild_name", this.readString(this.mMsg));
					friends[dictionary["guild_name"]] = dictionary;
				}
				if (this.mGuildList.ContainsKey(guildName))
				{
					// Friend lists are stored even when empty, unlike enemies, but only for guilds
					// already listed.
					this.mGuildList[guildName].mFriends = friends;
				}
				InterClientEvent.Call_LIST_GUILD_FRIEND(null);
				break;
			}
			case 16153:
				dictionary = new Dictionary<object, object>();
				dictionary.Add("id", this.mMsg.readUnsignedInt());
				dictionary.Add("guild_name", this.readString(this.mMsg));
				dictionary.Add("guild_title", this.mMsg.readInt());
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					// Guild info for an id not yet on the map creates a bare ghost with just the
					// id and guild fields. Later messages then have an entry to update.
					if (this.mMap.mGhosts.ContainsKey(dictionary["id"].ToString()))
					{
						this.mMap.mGhosts[dictionary["id"].ToString()].mGuildName = (string)dictionary["guild_name"];
						this.mMap.mGhosts[dictionary["id"].ToString()].mGuildTitle = (int)dictionary["guild_title"];
					}
					else
					{
						InterGhost newGhost = new InterGhost();
						newGhost.mID = (uint)dictionary["id"];
						newGhost.mGuildName = (string)dictionary["guild_name"];
						newGhost.mGuildTitle = (int)dictionary["guild_title"];
						this.mMap.mGhosts[newGhost.mID.ToString()] = newGhost;
					}
				}
				InterClientEvent.Call_GHOST_GUILD_INFO(dictionary);
				break;
			case 16165:
				dictionary = new Dictionary<object, object>();
				dictionary.Add("id", this.mMsg.readUnsignedInt());
				dictionary.Add("group_id", this.mMsg.readInt());
				dictionary.Add("group_name", this.readString(this.mMsg));
				dictionary.Add("group_leader", this.readString(this.mMsg));
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					// Group info updates only ghosts already on the map, unlike guild info, and
					// the event fires either way.
					if (this.mMap.mGhosts.ContainsKey(dictionary["id"].ToString()))
					{
						this.mMap.mGhosts[dictionary["id"].ToString()].mGroupID = (int)dictionary["group_id"];
						this.mMap.mGhosts[dictionary["id"].ToString()].mGroupName = (string)dictionary["group_name"];
						this.mMap.mGhosts[dictionary["id"].ToString()].mGroupLeader = (string)dictionary["group_leader"];
					}
				}
				InterClientEvent.Call_GROUP_INFO(dictionary);
				break;
			case 16160:
				// Changing ghost mode empties both the skill and item tables. Each old table is
				// locked while its replacement is assigned.
				this.mMainCharacter.mGhostMode = this.mMsg.readInt();
				mSkills = this.mMainCharacter.mSkills;
				lock (mSkills)
				{
					this.mMainCharacter.mSkills = new Dictionary<object, object>();
				}
				mSkills = this.mMainCharacter.mItems;
				lock (mSkills)
				{
					this.mMainCharacter.mItems = new Dictionary<object, object>();
				}
				InterClientEvent.Call_GHOST_MODE_NOTIFY(null);
				break;
			case 16161:
				dictionary = new Dictionary<object, object>();
				dictionary.Add("lv", this.mMsg.readInt());
				dictionary.Add("flags", this.mMsg.readInt());
				dictionary.Add("msg", this.readString(this.mMsg));
				InterClientEvent.Call_ALERT_NOTIFY(dictionary);
				break;
			case 16162:
				dictionary = new Dictionary<object, object>();
				dictionary.Add("srcid", this.mMsg.readUnsignedInt());
				dictionary.Add("type", this.mMsg.readInt());
				lock (this.mDelayMsg)
				{
					Dictionary<object, object> delayedMsg;
					id = 0;
					// The index advances only when no entry is removed. After RemoveAt, the next
					// entry moves into the same slot and would be skipped if the index also went
					// up. For example, two queued hits for the id in a row are both dropped.
					while (id < this.mDelayMsg.Count)
					{
						delayedMsg = (Dictionary<object, object>)this.mDelayMsg[id];
						if (delayedMsg != null && (uint)delayedMsg["srcid"] == (uint)dictionary["srcid"])
						{
							this.mDelayMsg.RemoveAt(id);
						}
						else
						{
							id++;
						}
					}
				}
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					// A revived ghost's dead flag is cleared after its pending damage and death
					// entries are purged. This keeps queued effects from showing it dead again.
					if (this.mMap.mGhosts.ContainsKey(dictionary["srcid"].ToString()))
					{
						this.mMap.mGhosts[dictionary["srcid"].ToString()].mDead = 0;
					}
				}
				InterClientEvent.Call_RELIVE_NOTIFY(dictionary);
				break;
			case 16163:
			{
				this.mMainCharacter.mGroupID = this.mMsg.readInt();
				this.mMainCharacter.mGroupPickMode = this.mMsg.readInt();
				this.mMainCharacter.mGroupName = this.readString(this.mMsg);
				this.mMainCharacter.mGroupLeader = this.readString(this.mMsg);
				num4 = this.mMsg.readInt();
				// The old member records are copied out before the list is cleared. Their state,
				// hp and mp can then be carried over to the rebuilt entries.
				Dictionary<object, object>[] oldMembers = new Dictionary<object, object>[this.mMainCharacter.mGroupMembers.Count];
				this.mMainCharacter.mGroupMembers.CopyTo(oldMembers);
				this.mMainCharacter.mGroupMembers.Clear();
				state = 0;
				while (state < num4)
				{
					dictionary = new Dictionary<object, object>();
					dictionary.Add("name", this.readString(this.mMsg));
					dictionary.Add("levels", this.mMsg.readInt());
					dictionary.Add("jobs", this.mMsg.readInt());
					dictionary.Add("genders", this.mMsg.readInt());
					dictionary.Add("vips", this.mMsg.readInt());
					dictionary.Add("rebornlevel", this.mMsg.readInt());
					dictionary.Add("comat_effectiveness", this.mMsg.readInt());
					for (id = 0; id < oldMembers.Length; id++)
					{
						// Values carry over only when the names match and the old record already
						// has a "state" key. That key is written by 16164, so new members start
						// without state until the next status message.
						if ((string)oldMembers[id]["name"] == (string)dictionary["name"] && oldMembers[id].ContainsKey("state"))
						{
							dictionary["state"] = oldMembers[id]["state"];
							dictionary["hp"] = oldMembers[id]["hp"];
							dictionary["mp"] = oldMembers[id]["mp"];
						}
					}
					this.mMainCharacter.mGroupMembers.Add(dictionary);
					state++;
				}
				InterClientEvent.Call_GROUP_INFO_CHANGE(null);
				oldMembers = null;
				break;
			}
			case 16164:
				this.mMainCharacter.mGroupID = this.mMsg.readInt();
				num4 = this.mMsg.readInt();
				state = 0;
				// Status is applied by list position, not by name. It relies on the member order
				// set by the last 16163 message.
				for (state = 0; state < num4; state++)
				{
					if (state < this.mMainCharacter.mGroupMembers.Count)
					{
						dictionary = this.mMainCharacter.mGroupMembers[state];
						dictionary["state"] = this.mMsg.readInt();
						dictionary["hp"] = this.mMsg.readInt();
						dictionary["mp"] = this.mMsg.readInt();
						dictionary["mhp"] = this.mMsg.readInt();
						dictionary["mmp"] = this.mMsg.readInt();
						dictionary["level"] = this.mMsg.readInt();
						dictionary["rebornlevel"] = this.mMsg.readInt();
						dictionary["comat_effectiveness"] = this.mMsg.readInt();
					}
				}
				InterClientEvent.Call_GROUP_STATE(null);
				break;
			case 13057:
				this.mMainCharacter.mAttackMode = this.mMsg.readInt();
				InterClientEvent.Call_CHANGE_ATTACK_MODE_RES(null);
				break;
			case 13201:
			{
				// The shop NPC id arrives as a signed int and is kept as uint. It is used by the
				// 13329 shop message to mirror goods into mVcoinShopNpc.
				this.mVcoinShopNpcID = (uint)this.mMsg.readInt();
				this.mVcoinShopNpc.mName = PromptString.cVcoinShop;
				InterClientEvent.Call_VCOIN_SHOP_LIST(null);
				break;
			}
			case 16168:
			{
				InterMapConn interMapConn = new InterMapConn();
				interMapConn.mMapID = this.readString(this.mMsg);
				interMapConn.mDesMapID = this.readString(this.mMsg);
				interMapConn.mDesMapName = this.readString(this.mMsg);
				interMapConn.mFromX = this.mMsg.readInt();
				interMapConn.mFromY = this.mMsg.readInt();
				interMapConn.mDesX = this.mMsg.readInt();
				interMapConn.mDesY = this.mMsg.readInt();
				interMapConn.mSize = this.mMsg.readInt();
				// A connection is stored and announced only if it belongs to the current map. Ones
				// for other maps are read and discarded.
				if (this.mMap.mMap_ID == interMapConn.mMapID)
				{
					lock (this.mMap.mConn)
					{
						this.mMap.mConn.Add(interMapConn);
					}
					InterClientEvent.Call_MAP_CONN(interMapConn);
				}
				break;
			}
			case 16169:
			{
				InterMapSafeArea interMapSafeArea = new InterMapSafeArea();
				interMapSafeArea.mMapID = this.readString(this.mMsg);
				interMapSafeArea.mX = this.mMsg.readInt();
				interMapSafeArea.mY = this.mMsg.readInt();
				interMapSafeArea.mSize = this.mMsg.readInt();
				// Safe areas follow the same current-map rule, and the list is locked while it
				// grows.
				if (this.mMap.mMap_ID == interMapSafeArea.mMapID)
				{
					List<InterMapSafeArea> mSafeArea = this.mMap.mSafeArea;
					lock (mSafeArea)
					{
						this.mMap.mSafeArea.Add(interMapSafeArea);
					}
					InterClientEvent.Call_MAP_SAFEAREA(interMapSafeArea);
				}
				break;
			}
			case 16228:
			{
				InterMapMiniNpc interMapMiniNpc = new InterMapMiniNpc();
				interMapMiniNpc.mMapID = this.readString(this.mMsg);
				interMapMiniNpc.mNpcName = this.readString(this.mMsg);
				interMapMiniNpc.mAliasName = this.readString(this.mMsg);
				interMapMiniNpc.mX = this.mMsg.readInt();
				interMapMiniNpc.mY = this.mMsg.readInt();
				// Mini-map NPCs for the current map are stored without an event, so readers must
				// poll mMiniNpc.
				if (this.mMap.mMap_ID == interMapMiniNpc.mMapID)
				{
					List<InterMapMiniNpc> mMiniNpc = this.mMap.mMiniNpc;
					lock (mMiniNpc)
					{
						this.mMap.mMiniNpc.Add(interMapMiniNpc);
					}
				}
				break;
			}
			case 13137:
			{
				int taskId = this.mMsg.readInt();
				int despState = (int)this.mMsg.readShort();
				string desp = this.readString(this.mMsg);
				// Description text is applied only to tasks the character already has. Unknown
				// task ids are read and ignored.
				if (this.mMainCharacter.mTasks.ContainsKey(taskId))
				{
					InterTask task = this.mMainCharacter.mTasks[taskId] as InterTask;
					task.mDespState = despState;
					task.mDesp = desp;
					InterClientEvent.Call_TASK_DESP(taskId);
				}
				break;
			}
			case 16176:
			{
				uint ghostId = this.mMsg.readUnsignedInt();
				int mNpcShowFlags = this.mMsg.readInt();
				mGhosts = this.mMap.mGhosts;
				lock (mGhosts)
				{
					// Show flags are stored only on ghosts already on the map, and the event
					// passes the ghost itself.
					if (this.mMap.mGhosts.ContainsKey(ghostId.ToString()))
					{
						InterGhost ghost = this.mMap.mGhosts[ghostId.ToString()];
						ghost.mNpcShowFlags = mNpcShowFlags;
						InterClientEvent.Call_NPC_SHOW_FLAGS(ghost);
					}
				}
				break;
			}
			case 16339:
				this.netNotifyRefreshGuildShop();
				break;
			case 16340:
				this.netNotifyGuildShop_Update(this.mMsg);
				break;
			case 12945:
				this.netResInfoPlayer(this.mMsg);
				break;
			case 16177:
				this.netNotifyJoinGroupToLeader(this.mMsg);
				break;
			case 16261:
				this.netNotifyGroupOneWorld(this.mMsg);
				break;
			case 16178:
				this.netNotifyInviteGroupToMember(this.mMsg);
				break;
			case 16179:
				this.netNotifyFindRoadGoto(this.mMsg);
				break;
			case 16332:
				this.netResScreenCountDown(this.mMsg);
				break;
			case 16303:
				this.netNotifyDisposeFlag(this.mMsg);
				break;
			case 16180:
				this.netNotifyGroupChat(this.mMsg);
				break;
			case 16181:
				this.netNotifyNormalChat(this.mMsg);
				break;
			case 12881:
				this.netResUseSkill(this.mMsg);
				break;
			case 16182:
				this.netNotifyTradeInvite(this.mMsg);
				break;
			case 16183:
				this.netNotifyTradeInfo(this.mMsg);
				break;
			case 16184:
				this.netNotifyTradeItemChange(this.mMsg);
				break;
			case 16185:
				this.netNotifyMapItemOwner(this.mMsg);
				break;
			case 16192:
				this.netNotifyPKStateChange(this.mMsg);
				break;
			case 16193:
				this.netNotifyMonsterAddInfo(this.mMsg);
				break;
			case 16277:
				this.netNotifySlaveAddInfo(this.mMsg);
				break;
			case 16194:
				this.netNotifyStatusChange(this.mMsg);
				break;
			case 16195:
				this.netNotifyItemTalk(this.mMsg);
				break;
			case 16231:
				this.netNotifyPlayerTalk(this.mMsg);
				break;
			case 16196:
				this.netNotifyPlayerAddInfo(this.mMsg);
				break;
			case 16197:
				this.netNotifyCountDown(this.mMsg);
				break;
			case 16300:
				this.netNotifyFBCountDown(this.mMsg);
				break;
			case 16301:
				this.netNotifyEnableWindow(this.mMsg);
				break;
			case 16198:
				this.netNotifyMiniMapConn(this.mMsg);
				break;
			case 16199:
				this.netNotifyPlayEffect(this.mMsg);
				break;
			case 16336:
				this.netNotifyUseSkillEx(this.mMsg);
				break;
			case 16200:
				this.netNotifyGameParam(this.mMsg);
				break;
			case 16201:
				this.netNotifyInfoItemChange(this.mMsg);
				break;
			// This id is routed to the same handler as 16201.
			case 216184:
				this.netNotifyInfoItemChange(this.mMsg);
				break;
			case 16209:
				this.netNotifySessionClosed(this.mMsg);
				break;
			case 16211:
				this.netNotifyWarInfo(this.mMsg);
				break;
			case 16212:
				this.netNotifyMapOption(this.mMsg);
				break;
			case 16213:
				this.netNotifyGuildCondition(this.mMsg);
				break;
			case 16214:
				this.netNotifySlotAdd(this.mMsg);
				break;
			case 14849:
				this.netResMergeSteel(this.mMsg);
				break;
			case 14865:
				this.netResUpgradeEquip(this.mMsg);
				break;
			case 14897:
				this.netResExchangeUpgrade(this.mMsg);
				break;
			case 14881:
				this.netResReRandAdd(this.mMsg);
				break;
			case 14945:
				this.netResClean(this.mMsg);
				break;
			case 14867:
				this.netResGemStoneFusion(this.mMsg);
				break;
			case 14869:
				this.netResGemStoneInlay(this.mMsg);
				break;
			case 16216:
				this.netNotifyURL(this.mMsg);
				break;
			case 16217:
				this.netNotifyInpositionReliveLevel(this.mMsg);
				break;
			case 16224:
				this.netNotifyGUIShowTag(this.mMsg);
				break;
			case 16225:
				this.netNotifySetModel(this.mMsg);
				break;
			case 16226:
				this.netNotifyChinaLimitLv(this.mMsg);
				break;
			case 16291:
				this.netNotifySignTime(this.mMsg);
				break;
			case 16227:
				this.netNotifyMonsterChat(this.mMsg);
				break;
			case 15137:
				this.netResUpdateTicket(this.mMsg);
				break;
			case 16229:
				this.netNotifyOfflineExpInfo(this.mMsg);
				break;
			case 16230:
				this.netNotifyTeamInfo(this.mMsg);
				break;
			case 15185:
				this.netResGetChartInfo(this.mMsg);
				break;
			case 16296:
				this.netResGetConsignBuyInfo(this.mMsg);
				break;
			case 16294:
				this.netResConsignSellStatusChange(this.mMsg);
				break;
			case 16285:
				this.netResGetHuntLifeInfo(this.mMsg);
				break;
			case 13937:
				this.netResInfoItemExchange(this.mMsg);
				break;
			case 13953:
				this.netResItemExchange(this.mMsg);
				break;
			case 16232:
				this.netNotifyProsperityChange(this.mMsg);
				break;
			case 12545:
				this.netResMapChat(this.mMsg);
				break;
			case 12561:
				this.netResPrivateChat(this.mMsg);
				break;
			case 12593:
				this.netResGroupChat(this.mMsg);
				break;
			case 12577:
				this.netResGuildChat(this.mMsg);
				break;
			case 12641:
				this.netResWorldChat(this.mMsg);
				break;
			case 14870:
				this.netResUpgradeNoGold(this.mMsg);
				break;
			case 12625:
				this.netResHornChat(this.mMsg);
				break;
			case 12609:
				this.netResNormalChat(this.mMsg);
				break;
			case 16233:
				this.netNotifyGuiOpenPanel(this.mMsg);
				break;
			case 14593:
				this.netNotifyFriendChange(this.mMsg);
				break;
			case 14609:
				this.netNotifyFriendFresh(this.mMsg);
				break;
			case 16240:
				this.netNotifyBlackBoard(this.mMsg);
				break;
			case 16244:
				this.netNotifyItemPlusDesp(this.mMsg);
				break;
			case 13985:
				this.netResProtectItem(this.mMsg);
				break;
			case 16245:
				this.netNotifyHighFocus(this.mMsg);
				break;
			case 16246:
				this.netNotifyGuiShowMergeEquip(this.mMsg);
				break;
			case 16247:
				this.netNotifyListTalkList(this.mMsg);
				break;
			case 16248:
				this.netNotifyListTalkContent(this.mMsg);
				break;
			case 16249:
				this.netNotifyListTalkTitle(this.mMsg);
				break;
			case 16256:
				this.netNotifyAchieveDone(this.mMsg);
				break;
			case 16257:
				this.netNotifyFreeDirectFly(this.mMsg);
				break;
			case 16258:
				this.netNotifyGotoEnd(this.mMsg);
				break;
			case 16263:
				this.netNotifyVipInfo(this.mMsg);
				break;
			case 16266:
				this.netNotifyIfVip(this.mMsg);
				break;
			case 16304:
				this.netNotifyVipDrawStatus(this.mMsg);
				break;
			case 16268:
				this.netNotifyHaveNoVipProps(this.mMsg);
				break;
			case 13424:
				this.netNotifyTreasuresList(this.mMsg);
				break;
			case 16276:
				this.netNotifyItemStrongInfo(this.mMsg);
				break;
			case 16138:
				this.netNotifyGemFusionInfo(this.mMsg);
				break;
			case 16279:
				this.netNotifyShowGiftList(this.mMsg);
				break;
			case 16281:
			{
				dictionary = new Dictionary<object, object>();
				// The icon notice carries a type and a state that are passed on unchanged.
				dictionary.Add("type", this.mMsg.readInt());
				dictionary.Add("stat", this.mMsg.readInt());
				InterClientEvent.Call_NOTIFY_SHOW_ICON(dictionary);
				break;
			}
			case 16283:
				this.netNotifyAutoFight(this.mMsg);
				break;
			case 13494:
				this.netAchListRes(this.mMsg);
				break;
			case 13505:
				this.netNotifyEquipWindow(this.mMsg);
				break;
			case 13498:
				this.netNotifyWashAdd(this.mMsg);
				break;
			case 13510:
				this.netNotifyTargetEquipWindow(this.mMsg);
				break;
			case 13506:
				this.netNotifyEquipData(this.mMsg);
				break;
			case 13496:
				this.netNotifyAchCount(this.mMsg);
				break;
			case 13489:
				this.netNotifyVipChange(this.mMsg);
				break;
			case 16338:
				this.netNotifyGuildShop(this.mMsg);
				break;
			case 16344:
				this.netNotifyStrengthenParam(this.mMsg);
				break;
			case 16343:
				this.netNotifyFastStrengthen(this.mMsg);
				break;
			case 16345:
				this.netNotifyNewFunction(this.mMsg);
				break;
			case 16352:
				this.netNotifyActivityLevel(this.mMsg);
				break;
			case 16353:
				this.netNotifySecretParam(this.mMsg);
				break;
			case 16354:
				this.netNotifySecretResult(this.mMsg);
				break;
			case 16355:
				this.netNotifySecretType(this.mMsg);
				break;
			case 16356:
				this.netNotifyGuildLevel(this.mMsg);
				break;
			case 16357:
				this.netNotifyEveryDayWindowId(this.mMsg);
				break;
			case 16359:
				this.netNotifyMainPlayerLocalPosition(this.mMsg);
				break;
			case 16361:
				this.netNotifyNewMail(this.mMsg);
				break;
			case 16362:
				this.netNotifyDeleteMessages(this.mMsg);
				break;
			case 16364:
				this.netNotifyMail(this.mMsg);
				break;
			case 16366:
				this.netNotifyMailTitle(this.mMsg);
				break;
			case 16368:
				this.netNotifyMailData(this.mMsg);
				break;
			case 16370:
				this.netNotifyMailItem(this.mMsg);
				break;
			case 16372:
				this.netNotifyMountDesp(this.mMsg);
				break;
			case 16373:
				this.netNotifyMountChange(this.mMsg);
				break;
			case 16374:
				this.netNotifyActivatedMount(this.mMsg);
				break;
			case 16377:
				this.netNotifyInfoMountChange(this.mMsg);
				break;
			case 16376:
				this.netNotifyOperatorMount(this.mMsg);
				break;
			case 16379:
				this.netNotifyMountExpChange(this.mMsg);
				break;
			case 16382:
				this.netNotifyNPCNameChange(this.mMsg);
				break;
			case 16386:
				this.netNotifySkillDesp(this.mMsg);
				break;
			case 16388:
				this.netNotifyItemStrongChange(this.mMsg);
				break;
			case 16389:
				this.netNotifyItemTalismanChange(this.mMsg);
				break;
			case 16390:
				this.netNotifyInfoItemStrongChange(this.mMsg);
				break;
			case 16391:
				this.netNotifyInfoItemTalismanChange(this.mMsg);
				break;
			case 16392:
				this.netNotifyTradeItemStrongChange(this.mMsg);
				break;
			case 16393:
				this.netNotifyTradeItemTalismanChange(this.mMsg);
				break;
			case 16394:
				this.netNotifyMountEquipChange(this.mMsg);
				break;
			case 16380:
				this.netNotifySuitSetDesp(this.mMsg);
				break;
			case 16395:
				this.netNotifyUpGradeLevelAddRate(this.mMsg);
				break;
			case 16397:
				this.netNotifyChartPlayerFacade(this.mMsg);
				break;
			case 13473:
				this.netNotifyRearmResult(this.mMsg);
				break;
			case 13474:
			{
				dictionary = new Dictionary<object, object>();
				// The rearm confirmation carries a single type value passed on unchanged.
				dictionary.Add("type", this.mMsg.readInt());
				InterClientEvent.Call_NOTIFY_REARM_FINISHED_CONFIRM(dictionary);
				break;
			}
			case 16334:
			{
				num3 = this.mMsg.readInt();
				state = 0;
				// Each of the num3 records holds an id, a type and a level. A record is added to
				// the shared InterItemDef.shenqi table only if its id is absent, so the first
				// definition seen for an id stays.
				for (state = 0; state < num3; state++)
				{
					int shenqiId = this.mMsg.readInt();
					int shenqiType = this.mMsg.readInt();
					num6 = this.mMsg.readInt();
					if (!InterItemDef.shenqi.ContainsKey(shenqiId))
					{
						Dictionary<string, int> shenqiAttrs = new Dictionary<string, int>();
						shenqiAttrs.Add("id", shenqiId);
						shenqiAttrs.Add("type", shenqiType);
						shenqiAttrs.Add("level", num6);
						InterItemDef.shenqi.Add(shenqiId, shenqiAttrs);
					}
				}
				break;
			}
			}
			// Every message, including ids with no matching case, is recorded here as the last
			// command, narrowed to a short.
			this.mLastCommand = (short)msgId;
		}
	}
}
