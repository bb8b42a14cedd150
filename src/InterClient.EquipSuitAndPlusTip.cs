using System;
using System.Collections.Generic;

namespace InterMsg
{
	public partial class InterClient
	{
		private string tip_make_equip_suit(InterItemDef itemDef, int targetId)
		{
			string text = "";
			if (!this.mSuitSetDesp.ContainsKey(itemDef.SubType - 100000))
			{
				return text;
			}
			Dictionary<string, object> dictionary = (Dictionary<string, object>)this.mSuitSetDesp[itemDef.SubType - 100000];
			int num = -1;
			int item_count = 0;
			int[] itemPosition = new int[]
			{
				-4,
				-6,
				-8,
				-10,
				-11,
				-12,
				-13,
				-14,
				-18,
				-20,
				-22,
				-24,
				-84,
				-86
			};
			if (targetId == this.mMainCharacter.mID || targetId == -1)
			{
				num = this.mMainCharacter.mGhostGender;
				for (int i = 0; i < itemPosition.Length; i++)
				{
					int key = itemPosition[i];
					if (this.mMainCharacter.mItems.ContainsKey(key) && this.mItemDesp2[((InterItem)this.mMainCharacter.mItems[key]).mTypeID].SubType == itemDef.SubType)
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
				num = this.mMap.mMiniGhosts[(uint)targetId].mGhostGender;
				for (int j = 0; j < itemPosition.Length; j++)
				{
					int key2 = itemPosition[j];
					if (((InterGhost)this.mMap.mMiniGhosts[(uint)targetId]).mInfoItems.ContainsKey(key2) && this.mItemDesp2[((InterItem)((InterGhost)this.mMap.mMiniGhosts[(uint)targetId]).mInfoItems[key2]).mTypeID].SubType == itemDef.SubType)
					{
						item_count++;
					}
				}
			}
			text = string.Concat(new object[]
			{
				text,
				"[",
				dictionary["name"],
				" ",
				item_count,
				"/",
				dictionary["iAllSetNum"],
				"]<br>"
			});
			int equipSize = (int)dictionary["equipSize"];
			List<int> list = (List<int>)dictionary["equipIDList"];
			foreach (int typeID in list)
			{
				text += this.build_suit_equip_item(targetId, typeID, num);
			}
			int iSize = (int)dictionary["iSize"];
			for (int k = 0; k < iSize; k++)
			{
				Dictionary<string, object> dictionary2 = ((List<Dictionary<string, object>>)dictionary["paramlist"])[k];
				List<int> list2 = (List<int>)dictionary2["iValue"];
				string[] array = ((string)dictionary2["strAttribs"]).Split(new char[]
				{
					':'
				}, StringSplitOptions.RemoveEmptyEntries);
				string value = ((int)dictionary2["suitNum"] > item_count) ? "i_gray" : "i_need_fail";
				int num2 = (int)dictionary2["size"];
				for (int l = 0; l < num2; l++)
				{
					string value2 = "";
					bool flag = false;
					switch (array[l])
					{
					case "dc":
						value2 = PromptString.cItemTipDC;
						break;
					case "mdc":
						value2 = PromptString.cItemTipMaxDC;
						break;
					case "mc":
						value2 = PromptString.cItemTipMC;
						break;
					case "mmc":
						value2 = PromptString.cItemTipMaxMC;
						break;
					case "sc":
						value2 = PromptString.cItemTipSC;
						break;
					case "msc":
						value2 = PromptString.cItemTipMaxSC;
						break;
					case "hp":
						value2 = PromptString.cItemTipMaxHp;
						break;
					case "mp":
						value2 = PromptString.cItemTipMaxMp;
						break;
					case "ac":
						value2 = PromptString.cItemTipAC;
						break;
					case "acm":
						value2 = PromptString.cItemTipMaxAC;
						break;
					case "mac":
						value2 = PromptString.cItemTipMAC;
						break;
					case "macm":
						value2 = PromptString.cItemTipMaxMAC;
						break;
					case "luck":
						value2 = PromptString.cItemTipLuck;
						break;
					case "cr":
						value2 = PromptString.cItemCriteRate;
						break;
					case "acc":
						value2 = PromptString.cItemTipAcc;
						break;
					case "dod":
						value2 = PromptString.cItemTipDodge;
						break;
					case "xxb":
						value2 = PromptString.cItemTipVampireTrigger;
						flag = true;
						break;
					case "xxs":
						value2 = PromptString.cItemTipVampire;
						flag = true;
						break;
					case "MDC_pres":
						value2 = "最大物攻";
						flag = true;
						break;
					case "MMC_pres":
						value2 = "最大魔攻";
						flag = true;
						break;
					case "MSC_pres":
						value2 = "最大道攻";
						flag = true;
						break;
					}
					string arg3 = ((int)dictionary2["suitNum"] > item_count) ? "未激活)" : "已激活)";
					if (flag)
					{
						text += this.makespan(value, string.Concat(new object[]
						{
							"(套装属性:",
							value2,
							"+",
							list2[l] / 100,
							"%",
							arg3
						}));
					}
					else
					{
						text += this.makespan(value, string.Concat(new object[]
						{
							"(套装属性:",
							value2,
							"+",
							list2[l],
							arg3
						}));
					}
					text += "<br>";
				}
			}
			if (text.EndsWith("<br>"))
			{
				text = text.Substring(0, text.Length - 4);
			}
			return text;
		}

		private string build_suit_equip_item(int targetId, int equipTypeID, int sex)
		{
			string text = "";
			if (this.CheckNeedToBuildSuitEquip(equipTypeID, sex))
			{
				InterItemDef interItemDef = this.mItemDesp2[equipTypeID];
				string value = this.HasDressEquip(targetId, interItemDef) ? "i_need_fail" : "i_gray";
				text = this.makespan(value, interItemDef.mName) + "<br>";
			}
			return text;
		}

		private bool HasDressEquip(int targetId, InterItemDef itemDef)
		{
			int[] array = new int[]
			{
				-4,
				-6,
				-8,
				-10,
				-11,
				-12,
				-13,
				-14,
				-18,
				-20,
				-22,
				-24,
				-84,
				-86
			};
			if (targetId == this.mMainCharacter.mID || targetId == -1)
			{
				for (int i = 0; i < array.Length; i++)
				{
					int key = array[i];
					if (this.mMainCharacter.mItems.ContainsKey(key))
					{
						int mTypeID = ((InterItem)this.mMainCharacter.mItems[key]).mTypeID;
						if (mTypeID == itemDef.mTypeID)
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
				for (int j = 0; j < array.Length; j++)
				{
					int key2 = array[j];
					if (((InterGhost)this.mMap.mMiniGhosts[(uint)targetId]).mInfoItems.ContainsKey(key2))
					{
						int mTypeID2 = ((InterItem)((InterGhost)this.mMap.mMiniGhosts[(uint)targetId]).mInfoItems[key2]).mTypeID;
						if (mTypeID2 == itemDef.mTypeID)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private bool CheckNeedToBuildSuitEquip(int equipTypeID, int sex)
		{
			return ((30000 > equipTypeID || equipTypeID > 39999) && (430000 > equipTypeID || equipTypeID > 439999)) || this.CheckIsSexCloth(equipTypeID, sex);
		}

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

		private string tip_make_equip_jiping_base(string domain, int _value)
		{
			string text = "";
			if (_value > 0)
			{
				text = this.makespan("i_value_jiping", "+" + _value + " " + domain);
			}
			return text;
		}

		private string tip_make_equip_jiping(InterItem item, InterItemDef item_define)
		{
			string text = "";
			string text2 = "";
			text2 = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxAC, item.mAddAC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxMAC, item.mAddMAC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxDC, item.mAddDC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxMC, item.mAddMC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_jiping_base(PromptString.cItemTipMaxSC, item.mAddSC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_jiping_base("最大生命值", item.mAddHp);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_jiping_base("最大魔法值", item.mAddMp);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			if (text.Length > 0)
			{
				text = this.makespan("i_title_jiping", PromptString.cItemTipAddProp) + "<br>" + text;
			}
			return text;
		}

		private string tip_make_equip_upgrade_base(string domain, int _value)
		{
			string text = "";
			if (_value > 0)
			{
				text = this.makespan("i_value_upgrade", "+" + _value + " " + domain);
			}
			return text;
		}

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

		public string tip_make_equip_plus_attr2(string domain, int value1, int value2, int need_ok, string unit = "")
		{
			string text = "";
			return text;
		}

		private string tip_make_equip_plus_one(InterItem item, InterItemDef item_define, InterItemPlusDef ipd)
		{
			string text = "";
			int num = 0;
			string text2 = "";
			string text3 = "";
			switch (ipd.mNeedType)
			{
			case 201:
				if ((item.mItemFlags & 8) != 0)
				{
					num = 1;
					text2 = "( 鉴定 ) ";
					text3 += this.makespan("i_title_plus_succ", text2);
				}
				else
				{
					text2 = "(未鉴定) ";
					text3 += this.makespan("i_title_plus_fail", text2);
				}
				break;
			case 202:
				text2 = "(极品+" + ipd.mNeedParam1 + ") ";
				if (item.mAddAC + item.mAddMAC + item.mAddDC + item.mAddMC + item.mAddSC >= ipd.mNeedParam1)
				{
					num = 1;
					text3 += this.makespan("i_title_plus_succ", text2);
				}
				else
				{
					text3 += this.makespan("i_title_plus_fail", text2);
				}
				break;
			case 203:
				text2 = "(等级 " + ipd.mNeedParam1 + ") ";
				if (this.mMainCharacter.mLevel >= ipd.mNeedParam1)
				{
					num = 1;
					text3 += this.makespan("i_title_plus_succ", text2);
				}
				else
				{
					text3 += this.makespan("i_title_plus_fail", text2);
				}
				break;
			}
			string text4 = this.tip_make_equip_plus_attr2(PromptString.cItemTipAC, ipd.mAC, ipd.mACMax, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr2(PromptString.cItemTipMAC, ipd.mMAC, ipd.mMACMax, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr2(PromptString.cItemTipDC, ipd.mDC, ipd.mDCMax, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr2(PromptString.cItemTipMC, ipd.mMC, ipd.mMCMax, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr2(PromptString.cItemTipSC, ipd.mSC, ipd.mSCMax, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipLuck, ipd.mLuck, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipUnluck, ipd.mCurse, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipAcc, ipd.Accuracy, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipDodge, ipd.Dodge, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipMDodge, ipd.AntiMagic * 100 / this.mMaxMagicAnti, num, "%");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipPosionDodge, ipd.AntiPosion * 10, num, "%");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHP, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMP, num, "");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHPPres, num, "%");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			text4 = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMPPres, num, "%");
			if (text4.Length > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					"<br>",
					text3,
					text4
				});
			}
			return text;
		}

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

		private int get_equip_plus_attr(InterItem item, InterItemDef item_define, string att)
		{
			int num = 0;
			foreach (InterItemPlusDef interItemPlusDef in item_define.mPlusA)
			{
				if (this.is_equip_plus_attr_open(item, item_define, interItemPlusDef))
				{
					num += interItemPlusDef.GetAttr(att);
				}
			}
			return num;
		}

		private string tip_make_equip_plus_all_AF(InterItem item, InterItemDef item_define, int Strengthenlevel, int target)
		{
			if (item.mPosition >= 0)
			{
				return "";
			}
			int num = 0;
			int num2 = 0;
			int num3 = 100;
			if (target == 0)
			{
				num3 = this.mMainCharacter.mJob;
			}
			else
			{
				num3 = target;
			}
			switch (num3)
			{
			case 100:
				num2 = 100;
				break;
			case 101:
				num2 = 200;
				break;
			case 102:
				num2 = 300;
				break;
			}
			if (-4 == item.mPosition)
			{
				num = num2;
			}
			else if (-14 == item.mPosition)
			{
				num = num2 + 1;
			}
			else if (-6 == item.mPosition)
			{
				num = num2 + 2;
			}
			else if (-10 == item.mPosition)
			{
				num = num2 + 3;
			}
			else if (-11 == item.mPosition)
			{
				num = num2 + 4;
			}
			else if (-12 == item.mPosition)
			{
				num = num2 + 5;
			}
			else if (-13 == item.mPosition)
			{
				num = num2 + 6;
			}
			else if (-16 == item.mPosition)
			{
				num = num2 + 7;
			}
			else if (-18 == item.mPosition)
			{
				num = num2 + 8;
			}
			else if (-20 == item.mPosition)
			{
				num = num2 + 9;
			}
			else if (-22 == item.mPosition)
			{
				num = num2 + 10;
			}
			else if (-8 == item.mPosition)
			{
				num = num2 + 12;
			}
			Dictionary<object, object> dictionary = new Dictionary<object, object>();
			Dictionary<int, int> dictionary2;
			if (target == 0)
			{
				if (!this.mEquipWindow.ContainsKey(num))
				{
					return "";
				}
				object mEquipWindow = this.mEquipWindow;
				lock (mEquipWindow)
				{
					dictionary[num] = this.mEquipWindow[num];
				}
			}
			else
			{
				if (this.mTargetEquipWindow == null)
				{
					return "";
				}
				if (!this.mTargetEquipWindow.ContainsKey(num))
				{
					return "";
				}
				dictionary[num] = this.mTargetEquipWindow[num];
			}
			switch (num3)
			{
			case 100:
				dictionary2 = this.SoldiersStrengthen[num];
				break;
			case 101:
				dictionary2 = this.MasterStrengthen[num];
				break;
			case 102:
				dictionary2 = this.PriestsStrengthen[num];
				break;
			default:
				return "";
			}
			string text = "";
			string text2 = "";
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipAC, ((InterEquipWindow)dictionary[num]).mAddAC, ((InterEquipWindow)dictionary[num]).mAddACMax, Strengthenlevel, dictionary2);
			if (text.Length > 0)
			{
				if (text2.Length > 0)
				{
					text2 += "<br>";
				}
				text2 += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipMAC, ((InterEquipWindow)dictionary[num]).mAddMAC, ((InterEquipWindow)dictionary[num]).mAddMACMax, Strengthenlevel, dictionary2);
			if (text.Length > 0)
			{
				if (text2.Length > 0)
				{
					text2 += "<br>";
				}
				text2 += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipDC, ((InterEquipWindow)dictionary[num]).mAddDC, ((InterEquipWindow)dictionary[num]).mAddDCMax, Strengthenlevel, dictionary2);
			if (text.Length > 0)
			{
				if (text2.Length > 0)
				{
					text2 += "<br>";
				}
				text2 += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipMC, ((InterEquipWindow)dictionary[num]).mAddMC, ((InterEquipWindow)dictionary[num]).mAddMCMax, Strengthenlevel, dictionary2);
			if (text.Length > 0)
			{
				if (text2.Length > 0)
				{
					text2 += "<br>";
				}
				text2 += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipSC, ((InterEquipWindow)dictionary[num]).mAddSC, ((InterEquipWindow)dictionary[num]).mAddSCMax, Strengthenlevel, dictionary2);
			if (text.Length > 0)
			{
				if (text2.Length > 0)
				{
					text2 += "<br>";
				}
				text2 += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipMaxHp, ((InterEquipWindow)dictionary[num]).mAddHp, -1, Strengthenlevel, dictionary2);
			if (text.Length > 0)
			{
				if (text2.Length > 0)
				{
					text2 += "<br>";
				}
				text2 += text;
			}
			text = this.tip_make_equip_plus_LevelTip(PromptString.cItemTipMaxMp, ((InterEquipWindow)dictionary[num]).mAddMp, -1, Strengthenlevel, dictionary2);
			if (text.Length > 0)
			{
				if (text2.Length > 0)
				{
					text2 += "<br>";
				}
				text2 += text;
			}
			return text2;
		}

		private string tip_make_equip_plus_LevelTip(string domain, int min, int max, int Strengthenlevel, Dictionary<int, int> param)
		{
			string text = "";
			string text2 = "";
			if (min > 0 || max > 0)
			{
				text2 += this.makespan("i_value_base", min + "-");
				text2 += this.makespan("i_value_base", max.ToString());
			}
			if (text2.Length == 0)
			{
				return text2;
			}
			string text3;
			if (!(domain == "生命上限"))
			{
				if (!(domain == "魔法上限"))
				{
					if (min == 0)
					{
						text3 = "最大" + domain + "：";
					}
					else
					{
						text3 = "最小" + domain + "：";
					}
				}
				else if (min == 0)
				{
					text3 = "最大物理防御：";
				}
				else
				{
					text3 = "最小物理防御：";
				}
			}
			else if (min == 0)
			{
				text3 = "最大物理防御：";
			}
			else
			{
				text3 = "最小物理防御：";
			}
			foreach (int num in param.Keys)
			{
				if (Strengthenlevel >= num)
				{
					if (max == -1)
					{
						text += this.makespan("i_name", "[强化+" + num.ToString() + "] " + text3 + ":") + param[num] + "&";
					}
					else if (min == 0)
					{
						text += string.Concat(new object[]
						{
							this.makespan("i_name", "[强化+" + num.ToString() + "] " + text3 + ":"),
							min,
							"+",
							param[num]
						});
					}
					else
					{
						text += string.Concat(new object[]
						{
							this.makespan("i_name", "[强化+" + num.ToString() + "] " + text3 + ":"),
							param[num],
							"+",
							max
						});
					}
				}
				else if (max == -1)
				{
					text += this.makespan("i_title_plus_fail", "[强化+" + num.ToString() + "] " + text3 + ":") + param[num] + "&";
				}
				else if (min == 0)
				{
					text += this.makespan("i_title_plus_fail", string.Concat(new object[]
					{
						"[强化+",
						num.ToString(),
						"] ",
						text3,
						":",
						min,
						"+",
						param[num]
					}));
				}
				else
				{
					text += this.makespan("i_title_plus_fail", string.Concat(new object[]
					{
						"[强化+",
						num.ToString(),
						"] ",
						text3,
						":",
						param[num],
						"+",
						min
					}));
				}
			}
			return text;
		}

		private string tip_make_equip_plus_all(InterItem item, InterItemDef item_define)
		{
			string text = "";
			item_define.mPlusA.Sort();
			foreach (InterItemPlusDef interItemPlusDef in item_define.mPlusA)
			{
				string text2;
				if (200 == interItemPlusDef.mNeedType)
				{
					text2 = this.tip_make_upgrade_activate(item, item_define, interItemPlusDef);
				}
				else
				{
					text2 = this.tip_make_equip_plus_one(item, item_define, interItemPlusDef);
				}
				if (text2.Length > 0)
				{
					text += text2;
				}
			}
			return text;
		}

		private string tip_make_upgrade_activate(InterItem item, InterItemDef item_define, InterItemPlusDef ipd)
		{
			string text = "";
			int num = 0;
			string text2 = "";
			string text3 = "";
			bool flag = false;
			string text4 = "";
			text4 = "(暴击+" + ipd.mCriteRate + ")";
			text2 = "强化+" + ipd.mNeedParam1 + ":";
			if (item.mLevel >= 0 && item.mLevel < 6)
			{
				if (6 <= ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_fail", text2);
					text4 = this.makespan("i_title_plus_fail", text4);
					flag = true;
				}
			}
			else if (item.mLevel >= 6 && item.mLevel < 8)
			{
				if (6 == ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_succ", text2);
					text4 = this.makespan("i_title_plus_succ", text4);
					num = 1;
					flag = true;
				}
				if (item.mLevel < ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_fail", text2);
					text4 = this.makespan("i_title_plus_fail", text4);
					flag = true;
				}
			}
			else if (item.mLevel >= 8 && item.mLevel < 10)
			{
				if (6 == ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_succ", text2);
					text4 = this.makespan("i_title_plus_succ", text4);
					num = 1;
					flag = true;
				}
				if (8 == ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_succ", text2);
					text4 = this.makespan("i_title_plus_succ", text4);
					num = 1;
					flag = true;
				}
				if (item.mLevel < ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_fail", text2);
					text4 = this.makespan("i_title_plus_fail", text4);
					flag = true;
				}
			}
			else if (item.mLevel >= 10)
			{
				if (6 == ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_succ", text2);
					text4 = this.makespan("i_title_plus_succ", text4);
					num = 1;
					flag = true;
				}
				if (8 == ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_succ", text2);
					text4 = this.makespan("i_title_plus_succ", text4);
					num = 1;
					flag = true;
				}
				if (10 == ipd.mNeedParam1)
				{
					text3 += this.makespan("i_title_plus_succ", text2);
					text4 = this.makespan("i_title_plus_succ", text4);
					num = 1;
					flag = true;
				}
			}
			if (flag)
			{
				string text5 = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateAC, ipd.mAC, ipd.mACMax, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateMAC, ipd.mMAC, ipd.mMACMax, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateDC, ipd.mDC, ipd.mDCMax, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateMC, ipd.mMC, ipd.mMCMax, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr2(PromptString.cItemTipActivateSC, ipd.mSC, ipd.mSCMax, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipLuck, ipd.mLuck, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipUnluck, ipd.mCurse, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipAcc, ipd.Accuracy, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipDodge, ipd.Dodge, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipMDodge, ipd.AntiMagic * 100 / this.mMaxMagicAnti, num, "%");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipPosionDodge, ipd.AntiPosion * 10, num, "%");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHP, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMP, num, "");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHPPres, num, "%");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
				text5 = this.tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMPPres, num, "%");
				if (text5.Length > 0)
				{
					text = string.Concat(new string[]
					{
						text,
						"<br>",
						text3,
						text5,
						text4
					});
				}
			}
			return text;
		}

		private string tip_make_equip_upgrade(InterItem item, InterItemDef item_define)
		{
			string text = "";
			string text2 = "";
			text2 = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxAC, item.mUpdAC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxMAC, item.mUpdMAC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxDC, item.mUpdDC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxMC, item.mUpdMC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
			}
			text2 = this.tip_make_equip_upgrade_base(PromptString.cItemTipMaxSC, item.mUpdSC);
			if (text2.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "<br>";
				}
				text += text2;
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
