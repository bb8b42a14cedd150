/*
 * Builds item tooltip sections, keeps client-side tuning values and cached lists, sends a set of
 * small requests, turns a few server notifications into events, and handles low-level socket
 * reads, send completion and close. ItemTip picks a builder by item type. Each builder fills a
 * dictionary whose keys name sections ("Name", "Need", "Attribute" and so on) and whose values are
 * markup strings, with "<br>" between lines and "[rrggbb]...[-]" color tags. Every request method
 * creates a ByteArray with BuildBA and a message id, writes its fields in a fixed order, and
 * passes it to SendMsg. GetCompleteUpgradePercent turns mStrongData into the whole-body
 * strengthening bonus that make_equipment_tips applies.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace InterMsg {
	public partial class InterClient {
		#region SysParam

		/// <summary>
		/// Default tuning values; they are plain public fields, so any code can overwrite them at
		/// run time.
		/// </summary>
		public int mSteelEquipCostBase = 1000;
		public int mSteelEquipCostMul = 2;
		/// <summary>
		/// Divisor when make_gem_base_tip turns mAntiMagic into a percentage, so it must not be
		/// zero; with the default 10, an mAntiMagic of 3 shows as 30%.
		/// </summary>
		public int mMaxMagicAnti = 10;
		public int mWalkSpeedWarriorClientParam = 3;
		public int mStandRelivePrice = 100;
		public int mChartOpenLimitLevel = 20;
		public int mAddDepotPrice = 100;
		public int mExchangeUpdProbBase = 50;
		public int mExchangeUpdProbGap = 5;
		public int mExchangeUpdDropMax = 3;
		public int mExchangeUpdCostGM = 1000;
		public int mExchangeUpdCostBV = 100;
		public int mDirectFlyPrice = 10;
		public int mHuntPage = 1;
		public int mCurHuntPage = 1;
		public int mProtectItemPrice = 100;
		public int mProtectItemProbMax = 100;
		public int mProtectItemProb = 30;
		public int mProtectItemAdd = 3;

		public int mSkillSendTag = 100;
		public int mUseItemSendTag = 100;

		public int mPlayerNameHeight = 80;
		public int mNpcNameHeight = 80;
		#endregion
		/// <summary>
		/// Public item definitions keyed by int.
		/// </summary>
		public Dictionary<int, InterItemDef> mItemDesp2 = new Dictionary<int, InterItemDef>();
		Dictionary<int, uint> mSkillTimeRecord = new Dictionary<int, uint>();
		public InterMap mMap = new InterMap();
		#region CacheData
		string _mGuildCondition = "";
		private string _mRegURL = "";
		private string _mLoginURL = "";
		private string _mPayURL = "";
		private string _mWebhomeURL = "";
		private string _mBBSURL = "";
		private string _mDownloadURL = "";
		private string _mKefuURL = "";
		private string _mFangchmURL = "";
		private string _mInfoItemExchangeMsg = "";
		private string _mBlackBoardTitle = "";
		private string _mBlackBoardMsg = "";
		private string _mResPath = "";
		
		private List<InterChar> _mCharList = new List<InterChar>();
		private InterCharacter _mMainCharacter = new InterCharacter();
		private object _mMainCharacterLock = new object();
		/// <summary>
		/// Bonus rates in ten-thousandths, indexed by upgrade count minus mUpstoneSuitSetMinLevel;
		/// only GetCompleteUpgradePercent reads it here.
		/// </summary>
		public List<int> _mStrongData = new List<int>(); 
		
		private Dictionary<object, InterMountDef> _mMountDesp = new Dictionary<object, InterMountDef>();
		private Dictionary<object, object> _mGemList = new Dictionary<object, object>();
		private Dictionary<object, object> _mEquipWindow = new Dictionary<object, object>();
        /// <summary>
        /// Equipment windows grouped by two int keys, held as a nested dictionary.
        /// </summary>
        private Dictionary<int, Dictionary<int, InterEquipWindow>> _mTargetEquipWindow = new Dictionary<int, Dictionary<int, InterEquipWindow>>();
		private Dictionary<object, object> _mSkillDesp = new Dictionary<object, object>();
		private Dictionary<int, object> _mSuitSetDesp = new Dictionary<int, object>();
		private Dictionary<object, object> _mVcoinShopItemList = new Dictionary<object, object>();
		private Dictionary<string, object> _mEnable_Window = new Dictionary<string, object>();
		private Dictionary<object, object> _mCountDownTime = new Dictionary<object, object>();
		private List<object> _mTreasureList = new List<object>();
		private List<object> _mTreasureRecentList = new List<object>();
		private List<object> _mTreasureFindResult = new List<object>();
		private List<object> _mTreasureFindNews = new List<object>();
		private Dictionary<string, InterGuild> _mGuildList = new Dictionary<string, InterGuild>();
		private InterGhost _mVcoinShopNpc = new InterGhost();
		private Dictionary<string, List<string>> _mMiniMapConn = new Dictionary<string, List<string>>();
		private List<object> _mChatHistroy = new List<object>();
		private List<object> mDelayMsg = new List<object>();
		private List<Dictionary<object, object>> _mChartData = new List<Dictionary<object, object>>();

		private List<object> _mConsignBuyData = new List<object>();
		private Dictionary<object, object> _mHuntLifeDesp = new Dictionary<object, object>();
		private List<object> _mHuntData = new List<object>();
		#endregion

		#region Item Tip
		/// <summary>
		/// Picks the tooltip builder. A null item means only a definition is known, so ItemTipGem
		/// works from item_define alone. Dissipative types go to ItemTipDissipative. Gem stones,
		/// equipment, wing equipment and shenqi go to ItemTipEquipment. Any other type gets null,
		/// so callers must check the result. targetID -1 means the main character.
		/// </summary>
		public Dictionary<string, string> ItemTip(InterItem item,InterItemDef item_define,InterItem item_Icontrast,InterItemDef item_contrast, bool ChangeColor, bool sell_price, bool strong, int targetID = -1) {
			if (item == null) {
				return ItemTipGem(item_define, sell_price);
			} else if (InterItemDef.IsDissipative(item.mTypeID)) {
				return ItemTipDissipative(item, item_define, sell_price);
			} else if (InterItemDef.IsGemStone(item.mTypeID) || InterItemDef.IsEquipment(item.mTypeID) || InterItemDef.IsWingEquip(item.mTypeID)|| InterItemDef.Isshenqi(item.mTypeID)) {
				return ItemTipEquipment(item,item_define,item_Icontrast,item_contrast, ChangeColor, sell_price, strong,targetID);
			}
			return null;
		}
		/// <summary>
		/// Always adds Name, Need, Power, Attribute, ShenQi, Suit, Stone and Desp, even when a
		/// value is an empty string. It adds UpgradeCount only when mUpgradeCount &gt; 0,
		/// Strengthen only when strong is set and the item is upgraded, and SellPrice only when
		/// sell_price is true. Each key is added once per call; adding one twice would make
		/// Dictionary.Add throw.
		/// </summary>
		private Dictionary<string, string> ItemTipEquipment(InterItem item, InterItemDef item_define, InterItem item_Icontrast,InterItemDef item_contrast, bool ChangeColor, bool sell_price, bool strong, int targetID = -1) {
			Dictionary<string, string> Tip_List = new Dictionary<string, string>();
			string tip = "";
			string temp = "";
			tip += tip_make_name(item, item_define);
			Tip_List.Add("Name",tip);
			tip = "";
			temp = tip_make_need(item, item_define, true);
			if (temp.Length > 0) {
				tip += temp;
			}
			Tip_List.Add("Need",tip);
			tip = "";
			temp = tip_make_equip_ComatEffectiveness(item, item_define, item_Icontrast, item_contrast, ChangeColor);
			if (temp.Length > 0) {
				tip += temp;
			}
			Tip_List.Add("Power",tip);
			tip = "";
			// An item at +0 has no UpgradeCount key at all, not an empty one.
			if (item.mUpgradeCount > 0) {
				tip += makespan(PromptString.cColorEquipMentTips, "强化:                                         +" + item.mUpgradeCount);
				Tip_List.Add("UpgradeCount",tip);
				tip = "";
			}
			temp = tip_make_equip_base(item, item_define, item_Icontrast,item_contrast, ChangeColor, targetID);
			if (temp.Length > 0) {
				tip = tip + PromptString.cTipBaseAttribute + temp;
			}
			Tip_List.Add("Attribute",tip);
			tip = "";
			temp = tip_make_equip_ShenQi(item_define);
			if (temp.Length > 0) {
				tip += temp;
			}
			Tip_List.Add("ShenQi",tip);
			tip = "";
			temp = tip_make_equip_suit(item_define, targetID);
			if (temp.Length > 0) {
				tip += temp;
			}
			Tip_List.Add("Suit",tip);
			tip = "";
			// Strengthen needs both the caller's flag and a positive upgrade count, because
			// make_equipment_tips only lists bonuses that come from upgrading.
			if (strong && item.mUpgradeCount > 0) {
				temp = make_equipment_tips(item, item_define,targetID);
				if (temp.Length > 0) {
					tip = tip + PromptString.cTipEquipMent + temp;
				}
				Tip_List.Add("Strengthen",tip);
				tip = "";
			}
			// Gem sockets are listed only for ordinary equipment: not magic equipment, gem stones
			// or YuanShen items. The Stone key is still added below, empty for the excluded types.
			if (InterItemDef.IsEquipment(item.mTypeID) && !InterItemDef.IsMagicEquipment(item.mTypeID) && !InterItemDef.IsGemStone(item.mTypeID) && !InterItemDef.IsYuanShenEquip(item.mTypeID)) {
				temp = tip_make_gem_star(item, item_define);
				if (temp.Length > 0) {
					tip = tip + PromptString.cTipGemInaly + temp;
				}
			}
			Tip_List.Add("Stone",tip);
			tip = "";
			if (sell_price) {
				temp = tip_make_sell_price(item, item_define);
				if (temp.Length > 0) {
					tip += temp;
				}
				Tip_List.Add("SellPrice",tip);
				tip = "";
			}

			temp = tip_make_desp(item_define);
			if (temp.Length > 0) {
				tip = tip + PromptString.cTipItemDescription + temp;
			}
			Tip_List.Add("Desp",tip);
			return Tip_List;
		}
		/// <summary>
		/// Lists each stat's strengthening gain plus the whole-body bonus, then adds one status
		/// line. The line reads active when the owner's whole-body upgrade count is at least 6.
		/// Otherwise it shows the next level that could be reached, grey. Lines are joined with
		/// "&lt;br&gt;", and a stat is added only if its builder returned text.
		/// </summary>
		private string make_equipment_tips(InterItem item, InterItemDef item_define,int targetID) {
			string str_attrbute = "";
			string tip = "";
			int up_count = 0;
			Dictionary<object, object> items = null;
			// The main character's whole-body count counts only for items with a negative
			// mPosition that are neither YuanShen nor mount equipment; other items keep up_count
			// 0, so no bonus applies.
			if (targetID == mMainCharacter.mID || targetID == -1) {
				if (item.mPosition < 0 && !InterItemDef.IsYuanShenEquip(item.mTypeID) && !InterItemDef.IsMountEquip(item.mTypeID)) {
					up_count = mMainCharacter.mUpgradeCount;
				}
				items = mMainCharacter.mItems;
			} else {
				// Another player is looked up among the map's mini ghosts while holding that
				// dictionary's lock. If the id is missing, up_count stays 0 and items stays null,
				// so only the item's own strong values show and the status line is grey.
				lock (mMap.mMiniGhosts) {
					if (mMap.mMiniGhosts.ContainsKey((uint)targetID)) {
						InterGhost ghost = mMap.mMiniGhosts[(uint)targetID];
						up_count = ghost.mUpgradeCount;
						items = ghost.mInfoItems;
					}
				}
			}
			// Returns 0 when the count is below the minimum level or has no data entry, so
			// make_equipment_add then adds nothing.
			float percent = GetCompleteUpgradePercent(up_count);

			str_attrbute = tip_make_equipment_base_base(PromptString.cItemTipDC, item.mStrongDc, make_equipment_add(item_define.mDC, percent), item.mStrongDcMax, make_equipment_add(item_define.mDCMax, percent), PromptString.cColorStrongAndGem);
			if (str_attrbute.Length > 0) {
				if (tip.Length > 0) {
					tip += "<br>";
				}
				tip += str_attrbute;
			}
			str_attrbute = tip_make_equipment_base_base(PromptString.cItemTipMC, item.mStrongMc, make_equipment_add(item_define.mMC, percent), item.mStrongMcMax, make_equipment_add(item_define.mMCMax, percent), PromptString.cColorStrongAndGem);
			if (str_attrbute.Length > 0) {
				if (tip.Length > 0) {
					tip += "<br>";
				}
				tip += str_attrbute;
			}
			str_attrbute = tip_make_equipment_base_base(PromptString.cItemTipSC, item.mStrongSc, make_equipment_add(item_define.mSC, percent), item.mStrongScMax, make_equipment_add(item_define.mSCMax, percent), PromptString.cColorStrongAndGem);
			if (str_attrbute.Length > 0) {
				if (tip.Length > 0) {
					tip += "<br>";
				}
				tip += str_attrbute;
			}
			str_attrbute = tip_make_equipment_base_adv(PromptString.cColorStrongAndGem, PromptString.cItemTipMaxHp, item.mStrongHp, make_equipment_add(item_define.mMaxHp, percent), "", 0, 0);
			if (str_attrbute.Length > 0) {
				if (tip.Length > 0) {
					tip += "<br>";
				}
				tip += str_attrbute;
			}
			str_attrbute = tip_make_equipment_base_adv(PromptString.cColorStrongAndGem, PromptString.cItemTipMaxMp, item.mStrongMp, make_equipment_add(item_define.mMaxMp, percent), "", 0, 0);
			if (str_attrbute.Length > 0) {
				if (tip.Length > 0) {
					tip += "<br>";
				}
				tip += str_attrbute;
			}
			str_attrbute = tip_make_equipment_base_base(PromptString.cItemTipAC, item.mStrongAc, make_equipment_add(item_define.mAC, percent), item.mStrongAcMax, make_equipment_add(item_define.mACMax, percent), PromptString.cColorStrongAndGem);
			if (str_attrbute.Length > 0) {
				if (tip.Length > 0) {
					tip += "<br>";
				}
				tip += str_attrbute;
			}
			str_attrbute = tip_make_equipment_base_base(PromptString.cItemTipMAC, item.mStrongMac, make_equipment_add(item_define.mMAC, percent), item.mStrongMacMax, make_equipment_add(item_define.mMACMax, percent), PromptString.cColorStrongAndGem);
			if (str_attrbute.Length > 0) {
				if (tip.Length > 0) {
					tip += "<br>";
				}
				tip += str_attrbute;
			}	

			//完整强化
			if (up_count >= 6) {
				// percent * 100 is a float, so the text shows it as it formats, such as 5 for
				// 0.05.
				tip += ("<br>[f29e0e]全身+" + up_count + "加成" + percent * 100 + "%属性已激活[-]");
			} else {
				// Items with a non-negative mPosition, and YuanShen or mount items, get no
				// inactive line and return here.
				if (item.mPosition >= 0 || InterItemDef.IsYuanShenEquip(item.mTypeID) || InterItemDef.IsMountEquip(item.mTypeID)) {
					return tip;
				}
				// Counts how many items in the listed slots share each upgrade level above +6;
				// other slots are skipped.
				Dictionary<int, int> count_map = new Dictionary<int, int>();
				int position = 0;
				if (items != null) {
					lock (items) {
						foreach (KeyValuePair<object, object> kv in items) {
							// Unboxing the key assumes the item table uses boxed int keys; any
							// other key type throws here, inside the lock.
							position = (int)kv.Key;
							switch (position) {
							case InterItem.ITEM_HUNQI_POSITION:
							case InterItem.ITEM_BOOT_POSITION:
							case InterItem.ITEM_BELT_POSITION:
							case InterItem.ITEM_NICKLACE_POSITION:
							case InterItem.ITEM_GLOVE2_POSITION:
							case InterItem.ITEM_GLOVE1_POSITION:
							case InterItem.ITEM_RING2_POSITION:
							case InterItem.ITEM_RING1_POSITION:
							case InterItem.ITEM_HAT_POSITION:
							case InterItem.ITEM_CLOTH_POSITION:
							case InterItem.ITEM_WEAPON_POSITION:
								InterItem item_tmp = (InterItem)kv.Value;
								// Only +7 and higher are counted, because +6 is already the
								// fallback level shown below.
								if (item_tmp.mUpgradeCount > 6) {
									if (count_map.ContainsKey(item_tmp.mUpgradeCount)) {
										count_map[item_tmp.mUpgradeCount]++;
									} else {
										count_map.Add(item_tmp.mUpgradeCount, 1);
									}
								}
								break;
							}

						}
					}
				}
				// Picks the highest level that has at least five items, whatever order the
				// dictionary iterates in. Example: five items at +7 and three at +8 give 7. No
				// qualifying level leaves 6.
				int min_level = 6;
				foreach (KeyValuePair<int, int> kv in count_map) {
					if (kv.Key > min_level && kv.Value >= 5) {
						min_level = kv.Key;
					}
				}
				// The grey line shows the bonus rate for the level found above, not the
				// character's current one.
				float percent2 = GetCompleteUpgradePercent(min_level);
				tip += ("<br>[666666]全身+" + min_level + "加成" + percent2 * 100 + "%属性未激活[-]");
			}

			return tip;
		}
		/// <summary>
		/// Scales a base stat by the bonus rate and truncates. Positive results below 1 round up to
		/// 1, so a small bonus still shows. Example: 5 × 0.05 = 0.25 gives 1, 30 × 0.05 = 1.5 gives
		/// 1, and 0 stays 0.
		/// </summary>
		int make_equipment_add(int define, float percent) {
			int value = 0;
			float sum = define * percent;
			if (sum < 1 && sum > 0) {
				value = (int)System.Math.Ceiling(sum);
			} else {
				value = (int)sum;
			}
			return value;
		}

		/// <summary>
		/// Builds a tooltip from a definition alone, so every helper gets null for the item. Power
		/// appears only when the definition has combat effectiveness. Desp always ends with
		/// "&lt;br&gt;", even when there is no description.
		/// </summary>
		private Dictionary<string, string> ItemTipGem(InterItemDef item_define, bool sell_price) {
			Dictionary<string, string> Tip_List = new Dictionary<string, string>();
			string tip = "";
			string temp = "";
			tip += item_define.mName;
			// Qualities 1 to 5 wrap the name in a color tag; any other quality leaves it
			// uncolored.
			switch (item_define.mQuality) {
				case 1:
					tip = "[00b1ff]" + tip + "[-]";
					break;
				case 2:
					tip = "[f100ff]" + tip + "[-]";
					break;
				case 3:
					tip = "[fffa00]" + tip + "[-]";
					break;
				case 4:
					tip = "[ff8400]" + tip + "[-]";
					break;
				case 5:
					tip = "[ff0000]" + tip + "[-]";
					break;
			}
			Tip_List.Add("Name",tip);
			tip = "";
			temp = tip_make_need(null, item_define, true);
			if (temp.Length > 0) {
				tip += temp;
			}
			Tip_List.Add("Need",tip);
			tip = "";
			temp = tip_make_dissipative1(item_define);
			if (temp.Length > 0) {
				tip += temp;
			}
			Tip_List.Add("Dissipative",tip);
			tip = "";
			// temp always contains at least the label and ":", so the length check that follows
			// always passes.
			if (item_define.mComatEffectiveness > 0) {
				temp = PromptString.cItemTipPower + ":" + item_define.mComatEffectiveness;
				if (temp.Length > 0) {
					tip += temp;
				}
				Tip_List.Add("Power",tip);
				tip = "";
			}
			temp = make_gem_base_tip(item_define);
			if (temp.Length > 0) {
				tip = tip + PromptString.cTipBaseAttribute + temp;
			}
			Tip_List.Add("Attribute",tip);
			tip = "";
			temp = tip_make_equip_suit(item_define, -1);

			if (temp.Length > 0) {
				tip += temp;
			}
			Tip_List.Add("Suit",tip);
			tip = "";
			temp = tip_make_equip_ShenQi(item_define);
			if (temp.Length > 0) {
				tip += temp;
			}
			Tip_List.Add("ShenQi",tip);
			tip = "";
			// Same rule as the item path: only ordinary equipment shows gem slots, here read from
			// the definition alone.
			if (InterItemDef.IsEquipment(item_define.mTypeID) && !InterItemDef.IsMagicEquipment(item_define.mTypeID) && !InterItemDef.IsGemStone(item_define.mTypeID) && !InterItemDef.IsYuanShenEquip(item_define.mTypeID)) {
				temp = tip_make_gem_star(null, item_define);
				if (temp.Length > 0) {
					tip = tip + PromptString.cTipGemInaly + temp;
				}
			}
			Tip_List.Add("Stone",tip);
			tip = "";
			temp = tip_make_desp(item_define);
			if (temp.Length > 0) {
				tip = tip + PromptString.cTipItemDescription + temp + "  ";
			}
			// The trailing break is added even to an empty description.
			tip += "<br>";
			Tip_List.Add("Desp",tip);
			return Tip_List;
		}
		/// <summary>
		/// Lists the definition's base stats for equipment or shenqi that is not magic equipment;
		/// for any other type it returns "". Zero bonus arguments mean only base values show.
		/// Accuracy, dodge and crit use the advanced color; the rest use the base color.
		/// </summary>
		private string make_gem_base_tip(InterItemDef item_define) {
			string str_attrbute = "";
			string tip = "";
			if (InterItemDef.IsEquipment(item_define.mTypeID) || InterItemDef.Isshenqi(item_define.mTypeID)) {
				if (!InterItemDef.IsMagicEquipment(item_define.mTypeID)) {
					str_attrbute = tip_make_equip_base_base(PromptString.cItemTipDC, item_define.mDC, 0, item_define.mDCMax, 0, 0, PromptString.cColorValueBaseNew);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_base(PromptString.cItemTipMC, item_define.mMC, 0, item_define.mMCMax, 0, 0, PromptString.cColorValueBaseNew);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_base(PromptString.cItemTipSC, item_define.mSC, 0, item_define.mSCMax, 0, 0, PromptString.cColorValueBaseNew);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxHp, item_define.mMaxHp, 0, "", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxMp, item_define.mMaxMp, 0, "", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_base(PromptString.cItemTipAC, item_define.mAC, 0, item_define.mACMax, 0, 0, PromptString.cColorValueBaseNew);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_base(PromptString.cItemTipMAC, item_define.mMAC, 0, item_define.mMACMax, 0, 0, PromptString.cColorValueBaseNew);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}

					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipAcc, item_define.mAccuracy, 0, "", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipDodge, item_define.mDodge, 0, "", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemCriteRate, item_define.mCritRate, 0, "", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					// Integer division: with mMaxMagicAnti 10, a value of 7 becomes 70%, and with
					// a larger divisor small values can fall to 0.
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMDodge, item_define.mAntiMagic * 100 / mMaxMagicAnti, 0, "%", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					// Anti-poison is shown as ten times its value, for example 2 becomes 20%.
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipPosionDodge, item_define.mAntiPoison * 10, 0, "%", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					// The "* 1" leaves recovery values as they are before the "%" suffix is added.
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipHpRecover, item_define.mHpRecover * 1, 0, "%", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMPRecover, item_define.mMpRecover * 1, 0, "%", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
					str_attrbute = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipPosionRecover, item_define.mPoisonRecover * 1, 0, "%", 0, 0);
					if (str_attrbute.Length > 0) {
						if (tip.Length > 0) {
							tip += "<br>";
						}
						tip += str_attrbute;
					}
				}
			}
			return tip;
		}
		#endregion
		#region Send Message
		 /// <summary>
		 /// The request methods below follow one pattern. BuildBA takes the message id, the fields
		 /// are written in the order shown, and SendMsg sends the result, so that write order is
		 /// the message layout.
		 /// </summary>
		 public void ActGuildMasterAuth(int type_id) {
			ByteArray msg = BuildBA(14194);
			msg.writeInt(type_id);
			SendMsg(msg);
		}
		public void Donate(int type_id) {
			ByteArray msg = BuildBA(16259);
			msg.writeInt(type_id);
			SendMsg(msg);
		}
		public void GetVipinfo(int level) {
			ByteArray msg = BuildBA(16262);
			msg.writeInt(level);
			SendMsg(msg);
		}
		public void GetVipGift() {
			ByteArray msg = BuildBA(16264);
			SendMsg(msg);
		}
		public void ReqUseItemGetBind() {
			ByteArray msg = BuildBA(14871);
			SendMsg(msg);
		}
		public void ReqOpenPanel(int id) {
			ByteArray msg = BuildBA(16234);
			msg.writeInt(id);
			SendMsg(msg);
		}
		public void GetDailySignGift() {
			ByteArray msg = BuildBA(16292);
			SendMsg(msg);
		}

		public void ChangeConsignSellStatus(int type, int pos, int priceType, int priceNum) {
			ByteArray b = BuildBA(16293);
			b.writeInt(type);
			b.writeInt(pos);
			b.writeInt(priceType);
			b.writeInt(priceNum);
			SendMsg(b);
		}
		public void ReqConsignBuyItem(int itemid1,int itemid2) {
			ByteArray b = BuildBA(16297);
			b.writeInt(itemid1);
			b.writeInt(itemid2);
			SendMsg(b);
		}
		public void ReqGetConsignMoney() {
			ByteArray b = BuildBA(16299);
			SendMsg(b);
		}

		/// <summary>
		/// The strings go through writeString between the int fields, so their position in the
		/// message is fixed by this order.
		/// </summary>
		public void ReqGetConsignBuyInfo(int search_type, int page, string itemName, string consignerName, int moneyType, int sortType) {
			ByteArray b = BuildBA(16295);
			b.writeInt(search_type);
			b.writeInt(page);
			writeString(b, itemName);
			writeString(b, consignerName);
			b.writeInt(moneyType);
			b.writeInt(sortType);
			SendMsg(b);
		}
		public void OneWorldDirectFly(int srcid,int x, int y, int dir) {
			ByteArray b = BuildBA(16260);
			b.writeInt(srcid);
			b.writeInt(x);
			b.writeInt(y);
			b.writeInt(dir);

			SendMsg(b);
		}
		/// <summary>
		/// Empties the cached guild goods under their lock before asking for a page, so that list
		/// holds no entries from an earlier page while the reply is pending.
		/// </summary>
		public void ReqGuildShop(int page) {
			lock (mMainCharacter.mGuildGoods) {
				mMainCharacter.mGuildGoods.Clear();
			}
			ByteArray b = BuildBA(16337);
			b.writeInt(page);
			SendMsg(b);
		}
		/// <summary>
		/// Eight ints in this exact order; swapping two limits would still send but carry the wrong
		/// meaning.
		/// </summary>
		public void ReqFast(int postion, int autoUseProtectionProb, int autoBuyProtectionProb, int UpgradeTime, int limitUseGold, int limitUseVcoin, int limitUseUpgradeItem, int limitUseProtectionItem) {
			ByteArray b = BuildBA(16342);
			b.writeInt(postion);
			b.writeInt(autoUseProtectionProb);
			b.writeInt(autoBuyProtectionProb);
			b.writeInt(UpgradeTime);
			b.writeInt(limitUseGold);
			b.writeInt(limitUseVcoin);
			b.writeInt(limitUseUpgradeItem);
			b.writeInt(limitUseProtectionItem);
			SendMsg(b);
		}
		 public void GuildBuy(int page, int index, int num) {
			ByteArray b = BuildBA(16341);
			b.writeInt(page);
			b.writeInt(index);
			b.writeInt(num);
			SendMsg(b);
		}
		public void MainPlayerLocalPosition(int pos_x, int pos_y, int dir) {
			ByteArray b = BuildBA(16358);
			b.writeInt(pos_x);
			b.writeInt(pos_y);
			b.writeInt(dir);
			SendMsg(b);    
		}

		public void DivideItem(int Pos, int divide_num) {
			ByteArray b = BuildBA(16360);
			b.writeInt(Pos);
			b.writeInt(divide_num);
			SendMsg(b);
		}
		public void OpenMail() {
			ByteArray b = BuildBA(16363);
			SendMsg(b);
		}
		public void GetMailTitle(int index) {
			ByteArray b = BuildBA(16365);
			b.writeInt(index);
			SendMsg(b);
		}
		public void GetMailData(int index) {
			ByteArray b = BuildBA(16367);
			b.writeInt(index);
			SendMsg(b);
		}
		public void GetMailItem(int index) {
			ByteArray b = BuildBA(16369);
			b.writeInt(index);
			SendMsg(b);
		}
		public void OperatorMount(int Operator, int IndexId, int TypeId) {
			ByteArray b = BuildBA(16375);
			b.writeInt(Operator);
			b.writeInt(IndexId);
			b.writeInt(TypeId);
			SendMsg(b);
		}
		public void GetMountDesp(int TypeId) {
			ByteArray b = BuildBA(16378);
			b.writeInt(TypeId);
			SendMsg(b);
		}
		public void FastTeam(string target_name) {
			ByteArray b = BuildBA(16371);
			writeString(b, target_name);
			SendMsg(b);
		}
		#endregion
		#region RecvData
		/// <summary>
		/// Splits the string twice: ';' separates records and ',' separates fields. Each record
		/// becomes a string array in the "info" list. Example: "a,b;c" gives [["a","b"],["c"]]. An
		/// empty string gives one record holding one empty field.
		/// </summary>
		public void netNotifyItemStrongInfo(ByteArray msg) {
			string tmp = readString(msg);
			string[] all = tmp.Split(';');
			List<object> resuilt_all = new List<object>();
			for (int i = 0; i < all.Length; i++) {
				resuilt_all.Add(all[i].Split(','));
			}			
			InterClientEvent.Call_NOTIFY_ITEM_STRONG_INFO(new Dictionary<object, object>() { { "info", resuilt_all } });
		}
		/// <summary>
		/// Same ';' then ',' split as the strengthening info, sent through the gem-fusion event.
		/// </summary>
		public void netNotifyGemFusionInfo(ByteArray msg) {
			string tmp = readString(msg);
			string[] all = tmp.Split(';');
			List<object> resuilt_all = new List<object>();
			for (int i = 0; i < all.Length; i++) {
				resuilt_all.Add(all[i].Split(','));
			}			
			InterClientEvent.Call_NOTIFY_GEM_FUSION_INFO(new Dictionary<object, object>() { { "info", resuilt_all } });
		}	
		/// <summary>
		/// Reads an int, a string and an int in that order, which must match how the server writes
		/// them.
		/// </summary>
		public void netNotifyShowGiftList(ByteArray msg) {
			Dictionary<object, object> dic = new Dictionary<object, object>();
			int type = msg.readInt();
			string str = readString(msg);
			int stat = msg.readInt();
			string[] ids = str.Split(',');
			for (int i = 0; i < ids.Length; i++) {
				// Calls GetItemDesp for each comma-separated id before raising the event. The
				// event itself still gets the raw string under "itemname".
				GetItemDesp(0, ids[i], 1);
			}
			dic.Add("type", type);
			dic.Add("itemname", str);
			dic.Add("stat", stat);
			InterClientEvent.Call_NOTIFY_SHOW_GIFT_LIST(dic);
		}
		#endregion
		#region Socket处理类
		/// <summary>
		/// Returns up to byteCount bytes. If fewer are waiting, it reads only what is available, so
		/// callers must check the array length instead of assuming byteCount.
		/// </summary>
		private byte[] readByteBySocket(Socket socket, int byteCount) {
			byte[] readBytes;
			if (socket != null && socket.Available >= (byteCount)) {
				readBytes = new byte[byteCount];
			} else {
				readBytes = new byte[socket.Available];
			}
			socket.Receive(readBytes);
			return readBytes;
		}
		/// <summary>
		/// Completes an asynchronous send on the socket passed as its state. Any exception is
		/// reported as a disconnect tagged "sendCallback" and is not thrown again.
		/// </summary>
		void sendCallback(IAsyncResult asyncSend) {
			try {
				Socket recieveSocket = (Socket)asyncSend.AsyncState;
				recieveSocket.EndSend(asyncSend);

			} catch (Exception) {
				InterClientEvent.Call_NOTIFY_DISCONNECT("sendCallback");
			}
		}
		/// <summary>
		/// Holds sendMutex while closing and clearing mSock, so code that also takes this mutex
		/// sees either the open socket or null. The empty catch lets ReleaseMutex run even if Close
		/// throws.
		/// </summary>
		public void Closed() {
			sendMutex.WaitOne();
			try {
				if (mSock != null && mSock.Connected) {
					mSock.Close();
				}
				mSock = null;
			} catch { }
			sendMutex.ReleaseMutex();
		}
		#endregion
		#region Data
        /// <summary>
        /// Three tables with the same nested int shape, one for each of these class-named groups.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int>> SoldiersStrengthen = new Dictionary<int, Dictionary<int, int>>();
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int>> MasterStrengthen = new Dictionary<int, Dictionary<int, int>>();
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int>> PriestsStrengthen = new Dictionary<int, Dictionary<int, int>>();

		private static int mBeautyFlag = 0;
		private static int mOldCloth = 0;
		private static int mOldWeapon = 0;
		private static int mOldTexiao = 0;
		private static int mOldEquipef = 0;

		/// <summary>
		/// Two 256-entry int tables and a reusable ByteArray, kept per client instance.
		/// </summary>
		private int[] mDict = new int[256];
		private int[] mDict2 = new int[256];
		private ByteArray mMsg = new ByteArray();
		/// <summary>
		/// Static, so the header length is shared by all clients.
		/// </summary>
		private static int HEAD_Length = 4;
		private bool threadRecflag = true;
		/// <summary>
		/// sendMutex guards mSock in Closed.
		/// </summary>
		private Mutex sendMutex = new Mutex();
		private Mutex timerMutex = new Mutex();
		#endregion
		#region Func
		/// <summary>
		/// Turns an upgrade count into a bonus rate. It subtracts mUpstoneSuitSetMinLevel to get an
		/// index into mStrongData and divides the stored value by 10000. Example: a stored 500
		/// gives 0.05, which is 5%.
		/// </summary>
		public float GetCompleteUpgradePercent(int upgradeCount) {
			float percent = 0;
			// Both the lower bound and the list length are checked, so counts below the minimum or
			// past the end of the data give 0 and never throw.
			if (upgradeCount >= mUpstoneSuitSetMinLevel && mStrongData.Count > (upgradeCount - mUpstoneSuitSetMinLevel)) {
				percent = ((float)(mStrongData[upgradeCount - mUpstoneSuitSetMinLevel]) / 10000);
			}
			return percent;
		}
		#endregion
	}
}
