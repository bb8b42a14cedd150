/*
 * Builds HTML-like tooltip fragments for equipment on InterClient. It covers suit set progress,
 * extra (jiping) stat bonuses, upgrade bonuses, conditional plus attributes, strengthen-level
 * bonuses and crit rate. The tip_ builders return makespan-wrapped segments separated by "<br>",
 * or an empty string when there is nothing to show, so callers can concatenate results directly.
 * Worn items come from mMainCharacter.mItems when the target is the main character or -1, and
 * otherwise from the matching mMap.mMiniGhosts entry; suit tables come from mSuitSetDesp and item
 * definitions from mItemDesp2. tip_make_equip_plus_all sorts an item definition's plus list and
 * routes each entry to tip_make_upgrade_activate or tip_make_equip_plus_one, and both format
 * through tip_make_equip_plus_attr and tip_make_equip_plus_attr2.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
	public partial class InterClient
	{
		/// <summary>
		/// Builds the suit section for an item: a header "[name count/total]", one line per suit
		/// member piece, then one line per bonus attribute of each bonus tier. The suit entry is
		/// keyed by SubType minus 100000; with no entry, or when targetId names a ghost absent from
		/// mMap.mMiniGhosts, the result is empty. For example, three worn slots whose definitions
		/// share this SubType, with iAllSetNum 5, give "[name 3/5]".
		/// </summary>
		private string tip_make_equip_suit(InterItemDef itemDef, int targetId)
		{
			string text = "";
			if (!this.mSuitSetDesp.ContainsKey(itemDef.SubType - 100000))
			{
				return text;
			}
			// The entry is a loosely typed dictionary, so the keys read below (name, iAllSetNum,
			// equipIDList, iSize, paramlist) must hold values of the cast types, or the casts
			// throw InvalidCastException.
			Dictionary<string, object> suitDesp = (Dictionary<string, object>)this.mSuitSetDesp[itemDef.SubType - 100000];
			int gender = -1;
			int item_count = 0;
			// These are the slots scanned for worn suit pieces; HasDressEquip keeps an identical
			// list, so change both together.
			int[] itemPosition = new int[]
			{
				InterItem.ITEM_WEAPON_POSITION,
				InterItem.ITEM_CLOTH_POSITION,
				InterItem.ITEM_HAT_POSITION,
				InterItem.ITEM_RING1_POSITION,
				InterItem.ITEM_RING2_POSITION,
				InterItem.ITEM_GLOVE1_POSITION,
				InterItem.ITEM_GLOVE2_POSITION,
				InterItem.ITEM_NICKLACE_POSITION,
				InterItem.ITEM_BELT_POSITION,
				InterItem.ITEM_BOOT_POSITION,
				InterItem.ITEM_HUNQI_POSITION,
				InterItem.ITEM_DIAMOND_POSITION,
				-84,
				-86
			};
			// Both -1 and the main character's own ID select the player's equipment. Gender is
			// taken from the same source and later filters which member pieces are listed.
			if (targetId == this.mMainCharacter.mID || targetId == -1)
			{
				gender = this.mMainCharacter.mGhostGender;
				for (int i = 0; i < itemPosition.Length; i++)
				{
					int position = itemPosition[i];
					// Each worn item is resolved through mItemDesp2 by type ID, so every worn type
					// ID needs a definition there. Pieces are counted by matching SubType, not
					// exact type ID.
					if (this.mMainCharacter.mItems.ContainsKey(position) && this.mItemDesp2[((InterItem)this.mMainCharacter.mItems[position]).mTypeID].SubType == itemDef.SubType)
					{
						item_count++;
					}
				}
			}
			else
			{
				if (!this.mMap.mMiniGhosts.ContainsKey((uint)targetId))
				{
					return text;
				}
				gender = this.mMap.mMiniGhosts[(uint)targetId].mGhostGender;
				for (int j = 0; j < itemPosition.Length; j++)
				{
					int position = itemPosition[j];
					if (this.mMap.mMiniGhosts[(uint)targetId].mInfoItems.ContainsKey(position) && this.mItemDesp2[((InterItem)this.mMap.mMiniGhosts[(uint)targetId].mInfoItems[position]).mTypeID].SubType == itemDef.SubType)
					{
						item_count++;
					}
				}
			}
			text = string.Concat(new object[]
			{
				text,
				"[",
				suitDesp["name"],
				" ",
				item_count,
				"/",
				suitDesp["iAllSetNum"],
				"]<br>"
			});
			int equipSize = (int)suitDesp["equipSize"];
			List<int> equipIDList = (List<int>)suitDesp["equipIDList"];
			// Each member piece gets its own line, highlighted when the target wears that exact
			// type ID (see build_suit_equip_item).
			foreach (int typeID in equipIDList)
			{
				text += this.build_suit_equip_item(targetId, typeID, gender);
			}
			// There are iSize bonus tiers taken from paramlist. Each tier lists "size" attributes:
			// keys come from the colon-separated strAttribs and values from iValue at the same
			// index, so "dc:hp" with iValue [5,100] gives two lines.
			int iSize = (int)suitDesp["iSize"];
			for (int k = 0; k < iSize; k++)
			{
				Dictionary<string, object> suitParam = ((List<Dictionary<string, object>>)suitDesp["paramlist"])[k];
				List<int> attribValues = (List<int>)suitParam["iValue"];
				string[] attribKeys = ((string)suitParam["strAttribs"]).Split(new char[]
				{
					':'
				}, StringSplitOptions.RemoveEmptyEntries);
				// A tier counts as reached once item_count is at least suitNum. Reached tiers get
				// class "i_need_fail"; unreached tiers get "i_gray" and the not-activated suffix.
				string spanClass = ((int)suitParam["suitNum"] > item_count) ? "i_gray" : "i_need_fail";
				int attribCount = (int)suitParam["size"];
				for (int l = 0; l < attribCount; l++)
				{
					string attribName = "";
					bool isPercent = false;
					// A key not listed in this switch leaves attribName empty, and the line is
					// still emitted with a blank name.
					switch (attribKeys[l])
					{
					case "dc":
						attribName = PromptString.cItemTipDC;
						break;
					case "mdc":
						attribName = PromptString.cItemTipMaxDC;
						break;
					case "mc":
						attribName = PromptString.cItemTipMC;
						break;
					case "mmc":
						attribName = PromptString.cItemTipMaxMC;
						break;
					case "sc":
						attribName = PromptString.cItemTipSC;
						break;
					case "msc":
						attribName = PromptString.cItemTipMaxSC;
						break;
					case "hp":
						attribName = PromptString.cItemTipMaxHp;
						break;
					case "mp":
						attribName = PromptString.cItemTipMaxMp;
						break;
					case "ac":
						attribName = PromptString.cItemTipAC;
						break;
					case "acm":
						attribName = PromptString.cItemTipMaxAC;
						break;
					case "mac":
						attribName = PromptString.cItemTipMAC;
						break;
					case "macm":
						attribName = PromptString.cItemTipMaxMAC;
						break;
					case "luck":
						attribName = PromptString.cItemTipLuck;
						break;
					case "cr":
						attribName = PromptString.cItemCriteRate;
						break;
					case "acc":
						attribName = PromptString.cItemTipAcc;
						break;
					case "dod":
						attribName = PromptString.cItemTipDodge;
						break;
					case "xxb":
						attribName = PromptString.cItemTipVampireTrigger;
						// Percent-style values are stored scaled by 100, and integer division
						// drops the remainder, so 1550 shows as 15%.
						isPercent = true;
						break;
					case "xxs":
						attribName = PromptString.cItemTipVampire;
						isPercent = true;
						break;
					case "MDC_pres":
						attribName = "最大物攻";
						isPercent = true;
						break;
					case "MMC_pres":
						attribName = "最大魔攻";
						isPercent = true;
						break;
					case "MSC_pres":
						attribName = "最大道攻";
						isPercent = true;
						break;
					}
					// This uses the same suitNum comparison as spanClass, so the suffix and the
					// colour always agree.
					string activeState = ((int)suitParam["suitNum"] > item_count) ? "未激活)" : "已激活)";
					if (isPercent)
					{
						text += this.makespan(spanClass, string.Concat(new object[]
						{
							"(套装属性:",
							attribName,
							"+",
							attribValues[l] / 100,
							"%",
							activeState
						}));
					}
					else
					{
						text += this.makespan(spanClass, string.Concat(new object[]
						{
							"(套装属性:",
							attribName,
							"+",
							attribValues[l],
							activeState
						}));
					}
					text += "<br>";
				}
			}
			// The last member or attribute line ends in "<br>"; those 4 characters are trimmed so
			// the caller decides what follows the section.
			if (text.EndsWith("<br>"))
			{
				text = text.Substring(0, text.Length - 4);
			}
			return text;
		}

		/// <summary>
		/// Returns one line for a suit member, or an empty string when the gender filter hides it.
		/// The line gets class "i_need_fail" when the target wears that type ID and "i_gray"
		/// otherwise.
		/// </summary>
		private string build_suit_equip_item(int targetId, int equipTypeID, int sex)
		{
			string text = "";
			if (this.CheckNeedToBuildSuitEquip(equipTypeID, sex))
			{
				InterItemDef interItemDef = this.mItemDesp2[equipTypeID];
				string spanClass = this.HasDressEquip(targetId, interItemDef) ? "i_need_fail" : "i_gray";
				text = this.makespan(spanClass, interItemDef.mName) + "<br>";
			}
			return text;
		}

		/// <summary>
		/// Returns true when any scanned slot of the target holds an item whose type ID equals
		/// itemDef.mTypeID exactly. Unlike the count in tip_make_equip_suit, it does not compare
		/// SubType. It returns false for a ghost ID not in mMiniGhosts.
		/// </summary>
		private bool HasDressEquip(int targetId, InterItemDef itemDef)
		{
			int[] itemPosition = new int[]
			{
				InterItem.ITEM_WEAPON_POSITION,
				InterItem.ITEM_CLOTH_POSITION,
				InterItem.ITEM_HAT_POSITION,
				InterItem.ITEM_RING1_POSITION,
				InterItem.ITEM_RING2_POSITION,
				InterItem.ITEM_GLOVE1_POSITION,
				InterItem.ITEM_GLOVE2_POSITION,
				InterItem.ITEM_NICKLACE_POSITION,
				InterItem.ITEM_BELT_POSITION,
				InterItem.ITEM_BOOT_POSITION,
				InterItem.ITEM_HUNQI_POSITION,
				InterItem.ITEM_DIAMOND_POSITION,
				-84,
				-86
			};
			if (targetId == this.mMainCharacter.mID || targetId == -1)
			{
				for (int i = 0; i < itemPosition.Length; i++)
				{
					int position = itemPosition[i];
					if (this.mMainCharacter.mItems.ContainsKey(position))
					{
						int typeID = ((InterItem)this.mMainCharacter.mItems[position]).mTypeID;
						if (typeID == itemDef.mTypeID)
						{
							return true;
						}
					}
				}
			}
			else
			{
				if (!this.mMap.mMiniGhosts.ContainsKey((uint)targetId))
				{
					return false;
				}
				for (int j = 0; j < itemPosition.Length; j++)
				{
					int position = itemPosition[j];
					if (this.mMap.mMiniGhosts[(uint)targetId].mInfoItems.ContainsKey(position))
					{
						int typeID = ((InterItem)this.mMap.mMiniGhosts[(uint)targetId].mInfoItems[position]).mTypeID;
						if (typeID == itemDef.mTypeID)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Type IDs outside both 30000–39999 and 430000–439999 are always listed; IDs inside those
		/// ranges are listed only when CheckIsSexCloth accepts them for sex. Example: 31000 passes
		/// for sex 200 but not 201, while 12000 passes for either.
		/// </summary>
		private bool CheckNeedToBuildSuitEquip(int equipTypeID, int sex)
		{
			return ((30000 > equipTypeID || equipTypeID > 39999) && (430000 > equipTypeID || equipTypeID > 439999)) || this.CheckIsSexCloth(equipTypeID, sex);
		}

		/// <summary>
		/// Sex 200 accepts the lower halves (30000–34999 and 430000–434999), and sex 201 accepts
		/// the upper halves (35000–39999 and 435000–439999). Any other sex value accepts nothing,
		/// so ranged IDs are then hidden.
		/// </summary>
		private bool CheckIsSexCloth(int typeID, int sex)
		{
			bool result;
			if (sex == 200)
			{
				if ((30000 <= typeID && typeID <= 34999) || (430000 <= typeID && typeID <= 434999))
				{
					result = true;
					return result;
				}
			}
			if (sex == 201)
			{
				if ((35000 <= typeID && typeID <= 39999) || (435000 <= typeID && typeID <= 439999))
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Returns "+value domain" in class i_value_jiping for a positive value; zero or a negative
		/// value produces an empty string.
		/// </summary>
		private string tip_make_equip_jiping_base(string domain, int _value)
		{
			string text = "";
			if (_value > 0)
			{
				text = this.makespan("i_value_jiping", "+" + _value + " " + domain);
			}
			return text;
		}

		/// <summary>
		/// Lists the item's extra AC, MAC, DC, MC, SC, HP and MP in that order, one per line,
		/// skipping non-positive values. "&lt;br&gt;" is added before every piece except the first,
		/// so there is no leading or trailing break. When anything was listed, the cItemTipAddProp
		/// title line is put in front.
		/// </summary>
		private string tip_make_equip_jiping(InterItem item, InterItemDef item_define)
		{
			string text = "";
			string attr_tip = "";
			attr_tip = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxAC, item.mAddAC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxMAC, item.mAddMAC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxDC, item.mAddDC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxMC, item.mAddMC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxSC, item.mAddSC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_jiping_base("最大生命值", item.mAddHp);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_jiping_base("最大魔法值", item.mAddMp);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			if (text.Length > 0)
			{
				text = this.makespan("i_title_jiping", PromptString.cItemTipAddProp) + "<br>" + text;
			}
			return text;
		}

		/// <summary>
		/// Works like the jiping helper but uses class i_value_upgrade; it feeds
		/// tip_make_equip_upgrade.
		/// </summary>
		private string tip_make_equip_upgrade_base(string domain, int _value)
		{
			string text = "";
			if (_value > 0)
			{
				text = this.makespan("i_value_upgrade", "+" + _value + " " + domain);
			}
			return text;
		}

		/// <summary>
		/// Formats "domain:" and "value+unit" as two spans, using the succ classes when need_ok is
		/// 1 and the fail classes otherwise. A non-positive value yields an empty string; for
		/// example (luck label, 2, 1, "") gives a succ label span followed by a succ "2" span.
		/// </summary>
		private string tip_make_equip_plus_attr(string domain, int _value, int need_ok, string unit = "")
		{
			string text = "";
			if (_value > 0)
			{
				if (need_ok == 1)
				{
					text = this.makespan("i_domain_plus_succ", domain + ":") + this.makespan("i_value_plus_succ", _value + unit);
				}
				else
				{
					text = this.makespan("i_domain_plus_fail", domain + ":") + this.makespan("i_value_plus_fail", _value + unit);
				}
			}
			return text;
		}

		/// <summary>
		/// Returns an empty string for every argument, so the range rows (AC, MAC, DC, MC, SC) that
		/// callers build through it add nothing to their output.
		/// </summary>
		public string tip_make_equip_plus_attr2(string domain, int value1, int value2, int need_ok, string unit = "")
		{
			string text = "";
			return text;
		}

		/// <summary>
		/// Formats one conditional plus definition with a need type other than 200. The requirement
		/// sets need_ok and a coloured title: 201 tests the identified flag in mItemFlags, 202
		/// needs the sum of the five extra stats to reach mNeedParam1, and 203 needs the main
		/// character's level to reach it. Any other need type leaves the title empty and need_ok 0.
		/// Each non-empty attribute becomes a line starting with "&lt;br&gt;" and the title, so a
		/// non-empty result always begins with a break.
		/// </summary>
		private string tip_make_equip_plus_one(InterItem item, InterItemDef item_define, InterItemPlusDef ipd)
		{
			string text = "";
			int need_ok = 0;
			string need_title = "";
			string title_span = "";
			switch (ipd.mNeedType)
			{
			case 201:
				if ((item.mItemFlags & InterItemDef.ITEM_FLAG_JIANDING) != 0)
				{
					need_ok = 1;
					need_title = "( 鉴定 ) ";
					title_span += this.makespan("i_title_plus_succ", need_title);
				}
				else
				{
					need_title = "(未鉴定) ";
					title_span += this.makespan("i_title_plus_fail", need_title);
				}
				break;
			case 202:
				need_title = "(极品+" + ipd.mNeedParam1 + ") ";
				// Example: extra AC 2, MAC 0, DC 3, MC 0 and SC 1 sum to 6, which meets an
				// mNeedParam1 of 6.
				if (item.mAddAC + item.mAddMAC + item.mAddDC + item.mAddMC + item.mAddSC >= ipd.mNeedParam1)
				{
					need_ok = 1;
					title_span += this.makespan("i_title_plus_succ", need_title);
				}
				else
				{
					title_span += this.makespan("i_title_plus_fail", need_title);
				}
				break;
			case 203:
				need_title = "(等级 " + ipd.mNeedParam1 + ") ";
				// This checks the main character's level even when the tooltip is for another
				// target.
				if (this.mMainCharacter.mLevel >= ipd.mNeedParam1)
				{
					need_ok = 1;
					title_span += this.makespan("i_title_plus_succ", need_title);
				}
				else
				{
					title_span += this.makespan("i_title_plus_fail", need_title);
				}
				break;
			}
			string attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipAC, ipd.mAC, ipd.mACMax, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipMAC, ipd.mMAC, ipd.mMACMax, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipDC, ipd.mDC, ipd.mDCMax, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipMC, ipd.mMC, ipd.mMCMax, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipSC, ipd.mSC, ipd.mSCMax, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipLuck, ipd.mLuck, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipUnluck, ipd.mCurse, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipAcc, ipd.Accuracy, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipDodge, ipd.Dodge, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			// Anti-magic is shown as a percentage of mMaxMagicAnti using integer division, so 5
			// out of 20 shows 25%.
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMDodge, ipd.AntiMagic * 100 / this.mMaxMagicAnti, need_ok, "%");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			// Poison resistance is shown as ten times the stored value, so 3 shows 30%.
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipPosionDodge, ipd.AntiPosion * 10, need_ok, "%");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHP, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMP, need_ok, "");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			// The percentage HP and MP rows reuse the labels of the flat rows and differ only in
			// the "%" unit.
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHPPres, need_ok, "%");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMPPres, need_ok, "%");
			if (attr_tip.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					title_span,
					attr_tip
				});
			}
			return text;
		}

		/// <summary>
		/// Decides whether a plus definition's bonus applies. Need type 200 needs item level at
		/// least mNeedParam1, 201 needs mItemlevel equal to it, 202 needs the extra-stat sum at
		/// least it, and 203 needs the main character's level at least it. Every other need type is
		/// closed.
		/// </summary>
		private bool is_equip_plus_attr_open(InterItem item, InterItemDef item_define, InterItemPlusDef ipd)
		{
			bool result;
			switch (ipd.mNeedType)
			{
			case 200:
				result = (item.mLevel >= ipd.mNeedParam1);
				break;
			case 201:
				result = (item.mItemlevel == ipd.mNeedParam1);
				break;
			case 202:
				result = (item.mAddAC + item.mAddMAC + item.mAddDC + item.mAddMC + item.mAddSC >= ipd.mNeedParam1);
				break;
			case 203:
				result = (this.mMainCharacter.mLevel >= ipd.mNeedParam1);
				break;
			default:
				result = false;
				break;
			}
			return result;
		}

		/// <summary>
		/// Sums one named attribute over every plus definition of the item that
		/// is_equip_plus_attr_open accepts. Two open entries giving 3 and 4 total 7; closed entries
		/// add nothing, and an empty list gives 0.
		/// </summary>
		private int get_equip_plus_attr(InterItem item, InterItemDef item_define, string att)
		{
			int total = 0;
			foreach (InterItemPlusDef interItemPlusDef in item_define.mPlusA)
			{
				if (this.is_equip_plus_attr_open(item, item_define, interItemPlusDef))
				{
					total += interItemPlusDef.GetAttr(att);
				}
			}
			return total;
		}

		/// <summary>
		/// Lists strengthen-level bonuses for an equipment slot, and only items with a negative
		/// mPosition get past the first check. Target 0 uses the main character's job and
		/// mEquipWindow; any other target value is used as the job and mTargetEquipWindow is read
		/// instead. A missing window entry, a null target window, or a job other than 100, 101 or
		/// 102 gives an empty string.
		/// </summary>
		private string tip_make_equip_plus_all_AF(InterItem item, InterItemDef item_define, int Strengthenlevel, int target)
		{
			if (item.mPosition >= 0)
			{
				return "";
			}
			int window_pos = 0;
			int job_base = 0;
			int job = 100;
			if (target == 0)
			{
				job = this.mMainCharacter.mJob;
			}
			else
			{
				job = target;
			}
			// Each job owns a block of 100 window positions: job 100 maps to 100, 101 to 200 and
			// 102 to 300. An unlisted job leaves job_base at 0 and returns empty later at the
			// strengthen-table switch.
			switch (job)
			{
			case 100:
				job_base = 100;
				break;
			case 101:
				job_base = 200;
				break;
			case 102:
				job_base = 300;
				break;
			}
			// Slot offsets within a job block are weapon 0, necklace 1, cloth 2, ring1 3, ring2 4,
			// glove1 5, glove2 6, huizhang 7, belt 8, boot 9, hunqi 10 and hat 12. For example,
			// job 101 with ring2 gives window 204.
			if (InterItem.ITEM_WEAPON_POSITION == item.mPosition)
			{
				window_pos = job_base;
			}
			else if (InterItem.ITEM_NICKLACE_POSITION == item.mPosition)
			{
				window_pos = job_base + 1;
			}
			else if (InterItem.ITEM_CLOTH_POSITION == item.mPosition)
			{
				window_pos = job_base + 2;
			}
			else if (InterItem.ITEM_RING1_POSITION == item.mPosition)
			{
				window_pos = job_base + 3;
			}
			else if (InterItem.ITEM_RING2_POSITION == item.mPosition)
			{
				window_pos = job_base + 4;
			}
			else if (InterItem.ITEM_GLOVE1_POSITION == item.mPosition)
			{
				window_pos = job_base + 5;
			}
			else if (InterItem.ITEM_GLOVE2_POSITION == item.mPosition)
			{
				window_pos = job_base + 6;
			}
			else if (InterItem.ITEM_HUIZHANG_POSITION == item.mPosition)
			{
				window_pos = job_base + 7;
			}
			else if (InterItem.ITEM_BELT_POSITION == item.mPosition)
			{
				window_pos = job_base + 8;
			}
			else if (InterItem.ITEM_BOOT_POSITION == item.mPosition)
			{
				window_pos = job_base + 9;
			}
			else if (InterItem.ITEM_HUNQI_POSITION == item.mPosition)
			{
				window_pos = job_base + 10;
			}
			else if (InterItem.ITEM_HAT_POSITION == item.mPosition)
			{
				window_pos = job_base + 12;
			}
			// The window entry is copied into a local dictionary so the later reads do not go back
			// to the shared window map.
			Dictionary<object, object> equip_window = new Dictionary<object, object>();
			Dictionary<int, int> strengthen_adds;
			if (target == 0)
			{
				if (!this.mEquipWindow.ContainsKey(window_pos))
				{
					return "";
				}
				object mEquipWindow = this.mEquipWindow;
				// The read of mEquipWindow is made while holding a lock on it; the target window
				// below is read without a lock.
				lock (mEquipWindow)
				{
					equip_window[window_pos] = this.mEquipWindow[window_pos];
				}
			}
			else
			{
				if (this.mTargetEquipWindow == null)
				{
					return "";
				}
				if (!this.mTargetEquipWindow.ContainsKey(window_pos))
				{
					return "";
				}
				equip_window[window_pos] = this.mTargetEquipWindow[window_pos];
			}
			// Picks the per-job strengthen table, which is indexed by window_pos with no presence
			// check, so each table needs an entry for every position reachable above.
			switch (job)
			{
			case 100:
				strengthen_adds = this.SoldiersStrengthen[window_pos];
				break;
			case 101:
				strengthen_adds = this.MasterStrengthen[window_pos];
				break;
			case 102:
				strengthen_adds = this.PriestsStrengthen[window_pos];
				break;
			default:
				return "";
			}
			string text = "";
			string plus_tip = "";
			// The AC to SC rows pass their min and max. The HP and MP rows pass -1 as max, which
			// makes tip_make_equip_plus_LevelTip use its single-value form. Rows are joined with
			// "<br>" and have no leading break.
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipAC, ((InterEquipWindow)equip_window[window_pos]).mAddAC, ((InterEquipWindow)equip_window[window_pos]).mAddACMax, Strengthenlevel, strengthen_adds);
			if (text.Length > 0)
			{
				if (plus_tip.Length > 0)
				{
					plus_tip += "<br>";
				}
				plus_tip += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipMAC, ((InterEquipWindow)equip_window[window_pos]).mAddMAC, ((InterEquipWindow)equip_window[window_pos]).mAddMACMax, Strengthenlevel, strengthen_adds);
			if (text.Length > 0)
			{
				if (plus_tip.Length > 0)
				{
					plus_tip += "<br>";
				}
				plus_tip += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipDC, ((InterEquipWindow)equip_window[window_pos]).mAddDC, ((InterEquipWindow)equip_window[window_pos]).mAddDCMax, Strengthenlevel, strengthen_adds);
			if (text.Length > 0)
			{
				if (plus_tip.Length > 0)
				{
					plus_tip += "<br>";
				}
				plus_tip += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipMC, ((InterEquipWindow)equip_window[window_pos]).mAddMC, ((InterEquipWindow)equip_window[window_pos]).mAddMCMax, Strengthenlevel, strengthen_adds);
			if (text.Length > 0)
			{
				if (plus_tip.Length > 0)
				{
					plus_tip += "<br>";
				}
				plus_tip += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipSC, ((InterEquipWindow)equip_window[window_pos]).mAddSC, ((InterEquipWindow)equip_window[window_pos]).mAddSCMax, Strengthenlevel, strengthen_adds);
			if (text.Length > 0)
			{
				if (plus_tip.Length > 0)
				{
					plus_tip += "<br>";
				}
				plus_tip += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipMaxHp, ((InterEquipWindow)equip_window[window_pos]).mAddHp, -1, Strengthenlevel, strengthen_adds);
			if (text.Length > 0)
			{
				if (plus_tip.Length > 0)
				{
					plus_tip += "<br>";
				}
				plus_tip += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipMaxMp, ((InterEquipWindow)equip_window[window_pos]).mAddMp, -1, Strengthenlevel, strengthen_adds);
			if (text.Length > 0)
			{
				if (plus_tip.Length > 0)
				{
					plus_tip += "<br>";
				}
				plus_tip += text;
			}
			return plus_tip;
		}

		/// <summary>
		/// Builds the strengthen rows for one stat, returning empty when min and max are both
		/// non-positive. Each key of param is a required strengthen level. Levels at or below
		/// Strengthenlevel get an "i_name" label; higher ones are wrapped entirely in
		/// "i_title_plus_fail". Rows are concatenated without separators, in param's enumeration
		/// order.
		/// </summary>
		private string tip_make_equip_plus_LevelTip(string domain, int min, int max, int Strengthenlevel, Dictionary<int, int> param)
		{
			string text = "";
			string range_span = "";
			if (min > 0 || max > 0)
			{
				range_span += this.makespan("i_value_base", min + "-");
				range_span += this.makespan("i_value_base", max.ToString());
			}
			if (range_span.Length == 0)
			{
				return range_span;
			}
			string label;
			if (!(domain == "生命上限"))
			{
				if (!(domain == "魔法上限"))
				{
					// The prefix chosen here depends only on whether min is zero.
					if (min == 0)
					{
						label = "最大" + domain + "：";
					}
					else
					{
						label = "最小" + domain + "：";
					}
				}
				else if (min == 0)
				{
					label = "最大物理防御：";
				}
				else
				{
					label = "最小物理防御：";
				}
			}
			else if (min == 0)
			{
				label = "最大物理防御：";
			}
			else
			{
				label = "最小物理防御：";
			}
			foreach (int level in param.Keys)
			{
				if (Strengthenlevel >= level)
				{
					// With max -1 (HP and MP), a row shows only the bonus followed by "&"; with
					// min 0 it shows "0+bonus"; otherwise it shows "bonus+max". Example: with
					// Strengthenlevel 7, keys 5 and 10, and min 0, key 5 is active as
					// "...:0+bonus" and key 10 is greyed.
					if (max == -1)
					{
						text += this.makespan("i_name", "[强化+" + level.ToString() + "] " + label + ":") + param[level] + "&";
					}
					else if (min == 0)
					{
						text += string.Concat(new object[]
						{
							this.makespan("i_name", "[强化+" + level.ToString() + "] " + label + ":"),
							min,
							"+",
							param[level]
						});
					}
					else
					{
						text += string.Concat(new object[]
						{
							this.makespan("i_name", "[强化+" + level.ToString() + "] " + label + ":"),
							param[level],
							"+",
							max
						});
					}
				}
				else if (max == -1)
				{
					text += this.makespan("i_title_plus_fail", "[强化+" + level.ToString() + "] " + label + ":") + param[level] + "&";
				}
				else if (min == 0)
				{
					text += this.makespan("i_title_plus_fail", string.Concat(new object[]
					{
						"[强化+",
						level.ToString(),
						"] ",
						label,
						":",
						min,
						"+",
						param[level]
					}));
				}
				else
				{
					text += this.makespan("i_title_plus_fail", string.Concat(new object[]
					{
						"[强化+",
						level.ToString(),
						"] ",
						label,
						":",
						param[level],
						"+",
						max
					}));
				}
			}
			return text;
		}

		/// <summary>
		/// Sorts the definition's mPlusA in place, which changes that list's order for every other
		/// reader, then joins each entry's text. Need type 200 goes to tip_make_upgrade_activate
		/// and every other type to tip_make_equip_plus_one. Both return pieces that start with
		/// "&lt;br&gt;", so nothing is inserted between them.
		/// </summary>
		private string tip_make_equip_plus_all(InterItem item, InterItemDef item_define)
		{
			string text = "";
			item_define.mPlusA.Sort();
			foreach (InterItemPlusDef interItemPlusDef in item_define.mPlusA)
			{
				string plus_tip;
				if (200 == interItemPlusDef.mNeedType)
				{
					plus_tip = this.tip_make_upgrade_activate(item, item_define, interItemPlusDef);
				}
				else
				{
					plus_tip = this.tip_make_equip_plus_one(item, item_define, interItemPlusDef);
				}
				if (plus_tip.Length > 0)
				{
					text += plus_tip;
				}
			}
			return text;
		}

		/// <summary>
		/// Formats a plus definition gated by strengthen level (need type 200) and appends the
		/// crit-rate note to every line. Whether the entry shows, and in which colour, depends on
		/// the item's level band, as set out below.
		/// </summary>
		private string tip_make_upgrade_activate(InterItem item, InterItemDef item_define, InterItemPlusDef ipd)
		{
			string text = "";
			int need_ok = 0;
			string need_title = "";
			string title_span = "";
			bool shown = false;
			string crit_tip = "";
			crit_tip = "(暴击+" + ipd.mCriteRate + ")";
			need_title = "强化+" + ipd.mNeedParam1 + ":";
			// Below level 6, only requirements of 6 or more are shown, all greyed; lower
			// requirements produce nothing.
			if (item.mLevel >= 0 && item.mLevel < 6)
			{
				if (6 <= ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_fail", need_title);
					crit_tip = this.makespan("i_title_plus_fail", crit_tip);
					shown = true;
				}
			}
			else if (item.mLevel >= 6 && item.mLevel < 8)
			{
				// At levels 6–7, a requirement of exactly 6 shows as reached, any requirement
				// above the level shows as failed, and others such as 4 are hidden. Example: level
				// 7 with requirement 8 shows as failed.
				if (6 == ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_succ", need_title);
					crit_tip = this.makespan("i_title_plus_succ", crit_tip);
					need_ok = 1;
					shown = true;
				}
				if (item.mLevel < ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_fail", need_title);
					crit_tip = this.makespan("i_title_plus_fail", crit_tip);
					shown = true;
				}
			}
			else if (item.mLevel >= 8 && item.mLevel < 10)
			{
				// At levels 8–9, requirements 6 and 8 show as reached and higher ones as failed. A
				// requirement of 9 at level 9 matches neither test and is hidden.
				if (6 == ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_succ", need_title);
					crit_tip = this.makespan("i_title_plus_succ", crit_tip);
					need_ok = 1;
					shown = true;
				}
				if (8 == ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_succ", need_title);
					crit_tip = this.makespan("i_title_plus_succ", crit_tip);
					need_ok = 1;
					shown = true;
				}
				if (item.mLevel < ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_fail", need_title);
					crit_tip = this.makespan("i_title_plus_fail", crit_tip);
					shown = true;
				}
			}
			else if (item.mLevel >= 10)
			{
				// At level 10 and above, only requirements 6, 8 and 10 are shown, all as reached;
				// every other requirement is hidden.
				if (6 == ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_succ", need_title);
					crit_tip = this.makespan("i_title_plus_succ", crit_tip);
					need_ok = 1;
					shown = true;
				}
				if (8 == ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_succ", need_title);
					crit_tip = this.makespan("i_title_plus_succ", crit_tip);
					need_ok = 1;
					shown = true;
				}
				if (10 == ipd.mNeedParam1)
				{
					title_span += this.makespan("i_title_plus_succ", need_title);
					crit_tip = this.makespan("i_title_plus_succ", crit_tip);
					need_ok = 1;
					shown = true;
				}
			}
			// When nothing was shown, the definition contributes an empty string. Each line is
			// "<br>", then the title, the attribute and the crit note, the same layout as
			// tip_make_equip_plus_one.
			if (shown)
			{
				string attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateAC, ipd.mAC, ipd.mACMax, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateMAC, ipd.mMAC, ipd.mMACMax, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateDC, ipd.mDC, ipd.mDCMax, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateMC, ipd.mMC, ipd.mMCMax, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateSC, ipd.mSC, ipd.mSCMax, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipLuck, ipd.mLuck, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipUnluck, ipd.mCurse, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipAcc, ipd.Accuracy, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipDodge, ipd.Dodge, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMDodge, ipd.AntiMagic * 100 / this.mMaxMagicAnti, need_ok, "%");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipPosionDodge, ipd.AntiPosion * 10, need_ok, "%");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHP, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMP, need_ok, "");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHPPres, need_ok, "%");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
				attr_tip = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMPPres, need_ok, "%");
				if (attr_tip.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						title_span,
						attr_tip,
						crit_tip
					});
				}
			}
			return text;
		}

		/// <summary>
		/// Lists upgrade gains for AC, MAC, DC, MC and SC, each only when positive, joined by
		/// "&lt;br&gt;". When any was listed, a header with cItemTipUpdProp and the remaining
		/// upgrade count goes in front: with mUpgradeCount 3 it shows 7 left out of 10.
		/// </summary>
		private string tip_make_equip_upgrade(InterItem item, InterItemDef item_define)
		{
			string text = "";
			string attr_tip = "";
			attr_tip = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxAC, item.mUpdAC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxMAC, item.mUpdMAC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxDC, item.mUpdDC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxMC, item.mUpdMC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			attr_tip = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxSC, item.mUpdSC);
			if (attr_tip.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += attr_tip;
			}
			if (text.Length > 0)
			{
				text = string.Concat(new object[]
				{
					this.makespan("i_title_upgrade", PromptString.cItemTipUpdProp),
					this.makespan("i_desp", "(剩余强化次数" + (10 - item.mUpgradeCount) + ")"),
					"<br>",
					text
				});
			}
			return text;
		}

		/// <summary>
		/// Returns the crit-rate label followed by mCritRate in class i_title_upgrade when the rate
		/// is positive; zero or a negative rate gives an empty string.
		/// </summary>
		private string tip_make_crite(InterItem item)
		{
			string text = "";
			if (item.mCritRate > 0)
			{
				text = this.makespan("i_title_upgrade", PromptString.cItemCriteRate + item.mCritRate);
			}
			return text;
		}
	}
}
