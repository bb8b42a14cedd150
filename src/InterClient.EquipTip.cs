/*
 * Builds tooltip text for equipment items as markup strings: socketed-gem lines, attack and
 * defense ranges, luck, HP/MP, accuracy, dodge, resistances, recovery, a combat-power line and an
 * extra description. tip_make_equip_base is the main assembler. It first routes one wash bonus
 * into a per-stat slot, then calls the range helpers (tip_make_equip_base_base or
 * tip_make_equip_contrastColor) and the single-value helpers (tip_make_equip_base_adv or
 * tip_make_equip_base_adv_contrastColor) in a fixed order, joining non-empty results with "<br>".
 * The contrast helpers color a stat by comparing it with a second item; the plain helpers color by
 * style keys only. Every helper returns an empty string when it has nothing to show, and callers
 * use that to skip the line and its separator. Styling goes through makespan with a style key and
 * the text; the gem helper reads the mItemDesp2 item table while holding a lock on it.
 */
namespace InterMsg
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class InterClient
    {
        /// <summary>
        /// Returns the gem section of a tooltip, wrapped once in the "i_upgrade_star" style, or ""
        /// when nothing was produced. With an item, it lists each socket the definition provides.
        /// An empty socket shows a placeholder line; a filled one shows the gem's name and, for
        /// gems with a positive quality rate, the stat bonus it grants. With a null item, it lists
        /// a placeholder for every socket of the definition.
        /// </summary>
        private string tip_make_gem_star(InterItem item, InterItemDef interItemDef)
        {
            string result = "";
            string gemName = "";
            // Leading run of spaces that indents every gem line under its heading.
            string domain = "           ";
            if (item != null)
            {
                // If all four stone fields are negative, nothing is listed and the method returns
                // "". Otherwise all sockets the definition allows are examined.
                if (item.mStone1 >= 0 || item.mStone2 >= 0 || item.mStone3 >= 0 || item.mStone4 >= 0)
                {
                    // Puts the four stone ids in socket order so that index i lines up with byte i
                    // of mHoldType.
                    Array arr = new int[] { item.mStone1, item.mStone2, item.mStone3, item.mStone4 };
                    List<int> stones = new List<int>();
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // mHoldType packs one byte per socket, lowest byte first. A byte of 0
                        // gives -1 here and the socket is skipped; any byte from 1 to 255 gives 0
                        // or more and the socket is kept. Example: mHoldType 0x0101 keeps sockets
                        // 0 and 1 and drops 2 and 3.
                        int holdFlag = (interItemDef.mHoldType >> i * 8 & 0xFF) - 1;
                        if (holdFlag >= 0)
                        {
                            // stones keeps only the ids of sockets that exist. Index j below
                            // therefore counts existing sockets, not raw socket positions.
                            stones.Add((int)arr.GetValue(i));
                        }
                    }
                    // All reads of mItemDesp2 in the loop happen under its monitor, so they run
                    // one at a time with any other code that locks the same dictionary.
                    lock (mItemDesp2)
                    {
                        for (int j = 0; j < stones.Count; j++)
                        {
                            int stoneId = stones[j];
                            // A stone id of 0 marks an existing but empty socket.
                            if (stoneId == 0)
                            {
                                // The last socket ends with one "<br>" and every earlier empty
                                // socket with three, which spaces the entries apart. With three
                                // empty sockets the output is placeholder+3 breaks, placeholder+3
                                // breaks, placeholder+1 break.
                                if (j == stones.Count - 1)
                                {
                                    result = result + domain + PromptString.cItemNullGemStone + "<br>";
                                }
                                else
                                {
                                    result = result + domain + PromptString.cItemNullGemStone + "<br>" + "<br>" + "<br>";
                                }
                            }
                            else
                            {
                                // An id missing from mItemDesp2 adds nothing at all, not even a
                                // line break. That includes negative ids within an otherwise
                                // populated set.
                                if (mItemDesp2.ContainsKey(stoneId))
                                {
                                    InterItemDef gemDef = mItemDesp2[stoneId];
                                    // Only definitions whose type id counts as a gem get the name
                                    // and stat lines; anything else falls to the single
                                    // cItemOneGemStone text.
                                    if (InterItemDef.IsGemStone(gemDef.mTypeID))
                                    {
                                        gemName = gemDef.mName;
                                        result = result + domain + gemName + "<br>";
                                        // Quality rate taken from the gem's mDurationMax: the
                                        // value minus 1, divided by 1000. For example, 501 gives
                                        // 0.5, shown as "+50%". A value of 1 or less gives a rate
                                        // of 0 or less, and then no stat lines are printed.
                                        float rate = (gemDef.mDurationMax - 1) / 1000f; // 0~1 宝石品级
                                        if (rate > 0f)
                                        {
                                            // SubType 100 to 105 choose which stat the gem boosts.
                                            // Any other SubType prints the name with no stat
                                            // lines.
                                            switch (gemDef.SubType - 100)
                                            {
                                                // SubType 100 boosts both HP and MP. Each shows the
                                                // percent and then the absolute gain: (enhancement +
                                                // definition maximum) × rate, truncated to int.
                                                // Example: mStrongHp 20 and mMaxHp 80 at rate 0.5
                                                // show "（50）".
                                                case 0:
                                                    result += makespan("i_domain_base", domain + PromptString.cItemTipMaxHp + ": ");
                                                    result += makespan("i_domain_base", "+" + rate * 100f + "%"); // 血量提升%
                                                    result += makespan("i_domain_base", "（" + (int)((item.mStrongHp + interItemDef.mMaxHp) * rate) + "）"); // 血量所提升的数据100%激活的情况下
                                                    // The HP and MP lines of this case are joined with
                                                    // "\n" inside the markup, not with "<br>".
                                                    result += "\n";
                                                    result += makespan("i_domain_base", domain + PromptString.cItemTipMaxMp + ": ");
                                                    result += makespan("i_domain_base", "+" + rate * 100f + "%"); // 魔法提升%
                                                    result += makespan("i_domain_base", "（" + (int)((item.mStrongMp + interItemDef.mMaxMp) * rate) + "）"); // 魔法 所提升的数据100%激活的情况下
                                                    break;
                                                // Cases 1 to 5 each show a min-max range. Each end
                                                // is scaled by the rate separately: (mStrongX +
                                                // definition X) × rate for the low end, and the Max
                                                // fields likewise for the high end, both truncated.
                                                case 1:
                                                    result += makespan("i_domain_base", domain + PromptString.cItemTipActivateAC + ": ");
                                                    result += makespan("i_domain_base", "+" + rate * 100f + "%");
                                                    result += makespan("i_domain_base", "（" + (int)((item.mStrongAc + interItemDef.mAC) * rate) + "-");
                                                    result += makespan("i_domain_base", (int)((item.mStrongAcMax + interItemDef.mACMax) * rate) + "）");
                                                    break;
                                                case 2:
                                                    result += makespan("i_domain_base", domain + PromptString.cItemTipActivateMAC + ": ");
                                                    result += makespan("i_domain_base", "+" + rate * 100f + "%");
                                                    result += makespan("i_domain_base", "（" + (int)((item.mStrongMac + interItemDef.mMAC) * rate) + "-");
                                                    result += makespan("i_domain_base", (int)((item.mStrongMacMax + interItemDef.mMACMax) * rate) + "）");
                                                    break;
                                                case 3:
                                                    result += makespan("i_domain_base", domain + PromptString.cItemTipActivateDC + ": ");
                                                    result += makespan("i_domain_base", "+" + rate * 100f + "%");
                                                    result += makespan("i_domain_base", "（" + (int)((item.mStrongDc + interItemDef.mDC) * rate) + "-");
                                                    result += makespan("i_domain_base", (int)((item.mStrongDcMax + interItemDef.mDCMax) * rate) + "）");
                                                    break;
                                                case 4:
                                                    result += makespan("i_domain_base", domain + PromptString.cItemTipActivateMC + ": ");
                                                    result += makespan("i_domain_base", "+" + rate * 100f + "%");
                                                    result += makespan("i_domain_base", "（" + (int)((item.mStrongMc + interItemDef.mMC) * rate) + "-");
                                                    result += makespan("i_domain_base", (int)((item.mStrongMcMax + interItemDef.mMCMax) * rate) + "）");
                                                    break;
                                                case 5:
                                                    result += makespan("i_domain_base", domain + PromptString.cItemTipActivateSC + ": ");
                                                    result += makespan("i_domain_base", "+" + rate * 100f + "%");
                                                    result += makespan("i_domain_base", "（" + (int)((item.mStrongSc + interItemDef.mSC) * rate) + "-");
                                                    result += makespan("i_domain_base", (int)((item.mStrongScMax + interItemDef.mSCMax) * rate) + "）");
                                                    break;
                                            }
                                        }
                                        // Gems other than SubType 100 get one extra break when
                                        // more sockets follow. The unconditional break below
                                        // always follows, so those gems are separated by two
                                        // breaks and the HP/MP gem by one.
                                        if (j < stones.Count - 1 && gemDef.SubType - 100 != 0)
                                        {
                                            result += "<br>";
                                        }
                                    }
                                    else
                                    {
                                        // Non-gem definitions in a socket add the cItemOneGemStone
                                        // text with no indentation.
                                        result += PromptString.cItemOneGemStone;
                                    }
                                    // Added after every stone found in mItemDesp2, gem or not.
                                    result += "<br>";
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // No item instance: one 0 is queued for each socket the definition's mHoldType
                // provides, using the same byte test as above.
                List<int> emptyStones = new List<int>();
                for (int i = 0; i < 4; i++)
                {
                    if ((interItemDef.mHoldType >> i * 8 & 0xFF) - 1 >= 0)
                    {
                        emptyStones.Add(0);
                    }
                }
                // The lock is taken here as well, although the loop only reads the local list.
                lock (mItemDesp2)
                {
                    for (int j = 0; j < emptyStones.Count; j++)
                    {
                        // Every entry is 0, so each socket prints the hard-coded placeholder
                        // literal rather than PromptString.cItemNullGemStone. The break counts
                        // follow the same last-versus-earlier rule as the item branch.
                        if (emptyStones[j] == 0)
                        {
                            if (j == emptyStones.Count - 1)
                            {
                                result = result + domain + "未镶嵌宝石<br>";
                            }
                            else
                            {
                                result = result + domain + "未镶嵌宝石<br><br><br>";
                            }
                        }
                    }
                }
            }
            // Only a non-empty section is wrapped, so callers can test the length of the return
            // value to decide whether to add a separator.
            if (result.Length > 0)
            {
                return makespan("i_upgrade_star", result); // 宝石升级提示
            }
            return "";
        }

        /// <summary>
        /// Formats a stat range as "label: min(+min_add)-max(+_add)(+plus)". The label and base
        /// numbers use useColor and each positive bonus uses "i_value_add". Example: min 5, min_add
        /// 2, max 10, _add 3, plus 1 gives "DC: 5(+2)-10(+3)(+1)".
        /// </summary>
        private string tip_make_equip_base_base(
            string domain,
            int min, 
            int min_add, 
            int max, 
            int _add, 
            int plus, 
            string useColor)
        {
            string result="";
            // The line is suppressed when min is 0 or less, max + _add is 0 or less, and plus is 0
            // or less; then "" is returned. min_add alone cannot make the line appear.
            if (min > 0 || max + _add > 0 || plus > 0)
            {
                result = makespan(useColor, domain + ": ");
                result += makespan(useColor, min.ToString());
                // Each bonus shows only when strictly positive. A zero or negative bonus is left
                // out and never shown with a minus sign.
                if (min_add > 0)
                {
                    result += makespan("i_value_add", "(+" + min_add + ")");
                }
                result += makespan(useColor, "-" + max);
                if (_add > 0)
                {
                    result += makespan("i_value_add", "(+" + _add + ")");
                }

                if (plus > 0)
                {
                    result = result + makespan("i_value_add", "(+" + plus + ")");
                }
            }

            return result;
        }

        /// <summary>
        /// Formats a range as "label: min-max(min_add-_add)". The bonuses appear as their own
        /// low-high pair under the "f29e0e" style key, not next to each endpoint, and there is no
        /// plus parameter.
        /// </summary>
        private string tip_make_equipment_base_base(
            string domain,
            int min,
            int min_add,
            int max,
            int _add,
            string useColor)
        {
            string result="";
            // Same visibility test as tip_make_equip_base_base minus the plus term.
            if ((min > 0 || max + _add > 0))
            {
                result = makespan(useColor, domain + ": ");
                result += makespan(useColor, min.ToString());
                result += makespan(useColor, "-");
                result += makespan(useColor, max + "");
                if (min_add > 0 || _add > 0)
                {
                    // The bonus pair is printed when either bonus is positive, so a zero side
                    // still shows, for example "(0-4)".
                    result = result + makespan("f29e0e", "(" + min_add + "-" + _add + ")");
                }
            }
            return result;
        }

        /// <summary>
        /// Range formatter for comparing with another item. Only max is compared with Contrast, the
        /// compared item's range maximum; min and the bonuses do not take part in the comparison.
        /// The label always uses useColor. The numbers use "i_need_fail" when lower, useColor when
        /// equal or when there is no positive contrast value, and "i_need_ok" otherwise.
        /// </summary>
        private string tip_make_equip_contrastColor(
            string domain,
            int min,
            int min_add,
            int max,
            int _add,
            int plus,
            float Contrast,
            string useColor)
        {
            string str = "";
            bool xiao = false;
            string color = "i_need_ok";
            if (min > 0 || max + _add > 0 || plus > 0)
            {
                // Example: max 10 against Contrast 12 is lower, so the whole range, bonuses
                // included, goes into a single "i_need_fail" span.
                if (max < Contrast)
                {
                    xiao = true;
                }

                // Equal values, or a Contrast of 0 or less, keep the neutral useColor. Against
                // Contrast 8, max 10 keeps the default "i_need_ok".
                if (max == Contrast || Contrast <= 0.0f)
                {
                    color = useColor;
                }

                // The lower case builds plain text first and wraps it once, so the bonuses lose
                // their "i_value_add" styling there.
                if (xiao)
                {
                    str = str + min;
                    if (min_add > 0)
                    {
                        str = str + "(+" + min_add + ")";
                    }
                    str += "-";
                    str = str + max;
                    if (_add > 0)
                    {
                        str = str + "(+" + _add + ")";
                    }

                    if (plus > 0)
                    {
                        str = str + "(+" + plus + ")";
                    }

                    str = makespan("i_need_fail", str);
                }
                else
                {
                    // Otherwise the numbers use the chosen color and the bonuses use
                    // "i_value_add", the same layout as tip_make_equip_base_base.
                    str = str + makespan(color, min.ToString());
                    if (min_add > 0)
                    {
                        str = str + makespan("i_value_add", "(+" + min_add + ")");
                    }
                    str = str + makespan(color, "-" + max);
                    if (_add > 0)
                    {
                        str = str + makespan("i_value_add", "(+" + _add + ")");
                    }

                    if (plus > 0)
                    {
                        str = str + makespan("i_value_add", "(+" + plus + ")");
                    }
                }
            }
            // The label is added only after the numbers exist, so a suppressed stat returns ""
            // with no dangling label.
            string ret = "";
            if (str.Length > 0)
            {
                ret = makespan(useColor, domain + ": ") + str;
            }

            return ret;
        }

        /// <summary>
        /// Single-value formatter for comparing with another item. _value + _add is compared with
        /// Contrast, and the result is colored like tip_make_equip_contrastColor. unit is appended
        /// after each number ("%" for percentage stats), and plus and washadd are summed into one
        /// bracketed bonus.
        /// </summary>
        private string tip_make_equip_base_adv_contrastColor(
            string useColor,
            string domain, 
            int _value, 
            int _add, 
            float Contrast, 
            string unit="", 
            int plus=0, 
            int washadd=0)
        {
            string value = "";
            bool xiao = false;
            string color = "i_need_ok";
            // A total of 0 or less hides the line; plus and washadd alone cannot show it.
            if (_value + _add > 0)
            {
                // Example: _value 20 and _add 5 against Contrast 30 gives 25 < 30, so "+25" is
                // shown in "i_need_fail". With plus 3 and washadd 2 it reads "+25(+5)".
                if (_value + _add < Contrast)
                {
                    xiao = true;
                }

                // The comparison uses the sum, so 20 + 5 against Contrast 25 keeps useColor.
                if (_value + _add == Contrast || Contrast <= 0.0f)
                {
                    color = useColor;
                }

                if (xiao)
                {
                    // The combined number is shown when _add is positive. A negative _add falls to
                    // the else branch, which shows _value alone even though the sum was used for
                    // the comparison.
                    if (_add > 0)
                    {
                        value = "+" + (_value + _add) + unit;
                    }
                    else
                    {
                        value = "+" + _value + unit;
                    }
                    // The two bonuses are summed into one bracket, so plus 3 with washadd -3
                    // prints nothing when both are not positive, but plus 3 with washadd -1 prints
                    // "(+2)".
                    if (plus > 0 || washadd > 0)
                    {
                        value = value + "(+" + (plus + washadd) + unit + ")";
                    }
                    value = makespan("i_need_fail", value);                    
                }
                else
                {
                    // When _add is positive the combined number uses "i_value_add" instead of the
                    // comparison color, so only a stat without an item add shows the green or
                    // neutral comparison color.
                    if (_add > 0)
                    {
                        value = value + makespan("i_value_add", "+" + (_value + _add) + unit);
                    }
                    else
                    {
                        value = value + makespan(color, "+" + _value + unit);
                    }

                    if (plus > 0 || washadd > 0)
                    {
                        value = value + makespan("i_value_add", "(+" + (plus + washadd) + unit + ")");
                    }
                }
            }
            // The label uses useColor and is prepended only when a value was produced.
            if (value.Length > 0)
            {
                value = makespan(useColor, domain + ": ") + value;
            }

            return value;
        }

        /// <summary>
        /// Plain version of tip_make_equip_base_adv_contrastColor with no comparison. It prints
        /// "label: +total" and the summed plus/washadd bracket; the total uses "i_value_add" when
        /// _add is positive and useColor otherwise.
        /// </summary>
        private string tip_make_equip_base_adv(string useColor, string domain, int _value, int _add, string unit="", int plus=0, int washadd=0)
        {
            string str = "";
            if (_value + _add > 0)
            {
                str = makespan(useColor, domain + ": ");
                // Example: _value 100, _add 20, unit "" gives "+120" in the add style. With _add 0
                // it gives "+100" in useColor.
                if (_add > 0)
                {
                    str += makespan("i_value_add", "+" + (_value + _add) + unit);
                }
                else
                {
                    str = str + makespan(useColor, "+" + _value + unit);
                }

                // Example: plus 5 and washadd 10 add "(+15)"; with a "%" unit this becomes
                // "(+15%)".
                if (plus > 0 || washadd > 0)
                {
                    str = str + makespan("i_value_add", "(+" + (plus + washadd) + unit + ")");
                }
            }
            return str;
        }
        /// <summary>
        /// Variant that keeps the base and the item add apart: "+_value" in useColor followed by
        /// "(+_add)" under the "f29e0e" style key. Any plus/washadd bonus is added as a second
        /// bracket in the same style.
        /// </summary>
        private string tip_make_equipment_base_adv(string useColor, string domain, int _value, int _add, string unit="", int plus=0, int washadd=0)
        {
            string str = "";
            if (_value + _add > 0)
            {
                str = makespan(useColor, domain + ": ");
                // Example: _value 10, _add 4, unit "%" gives "+10%(+4%)". The total of 14 is never
                // printed.
                if (_add > 0)
                {
                    str = str + makespan(useColor, "+" + _value + unit);
                    str = str + makespan("f29e0e", "(+" + _add + unit + ")");
                }
                else
                {
                    str = str + makespan(useColor, "+" + _value + unit);
                }
                if (plus > 0 || washadd > 0)
                {
                    str = str + makespan("f29e0e", "(+" + (plus + washadd) + unit + ")");
                }
            }
            return str;
        }
        /// <summary>
        /// Builds a sentence from three text pieces and two numbers, alternating the "i_domain_adv"
        /// and "i_value_base" styles: param1 value1 param2 value2 param3.
        /// </summary>
        private string tip_make_equip_base_adv_2_param(string param1, int value1, string param2, int value2, string param3)
        {
            string str="";
            // Both numbers must be positive; if either is 0 or negative the whole sentence is
            // dropped, not printed in part.
            if (value1 > 0 && value2 > 0)
            {
                str = makespan("i_domain_adv", param1) + makespan("i_value_base", value1.ToString()) + makespan("i_domain_adv", param2) + makespan("i_value_base", value2.ToString()) + makespan("i_domain_adv", param3);
            }

            return str;
        }

        /// <summary>
        /// Returns "label:total" as unstyled text, with no space after the colon. The string is
        /// built from _value + _add alone.
        /// </summary>
        private string tip_make_equip_base_Effectiveness(
            string domain,
            int _value, 
            int _add, 
            int contrast_value, 
            int contrast_add, 
            bool ChangeColor)
        {
            string str="";
            // In comparison mode the line is returned even when the total is 0 or negative.
            // Otherwise it appears only for a positive total.
            if (ChangeColor)
            {
                str = domain + ":" + (_value + _add);
            }
            else if (_value + _add > 0)
            {
                str = domain + ":" + (_value + _add);
            }

            return str;
        }

        /// <summary>
        /// Produces the single combat-power line from item.mComat_effectiveness. The value is
        /// passed as the add with a base of 0, so the printed number is that field unchanged.
        /// </summary>
        private string tip_make_equip_ComatEffectiveness(
            InterItem item, 
            InterItemDef item_define, 
            InterItem item_Icontrast, 
            InterItemDef item_contrast, 
            bool ChangeColor)
        {
            string value="";
            string result="";
            // Comparison mode needs ChangeColor plus both compared objects. Without them the line
            // still appears, but only for a positive value.
            if (ChangeColor && item_Icontrast != null && item_contrast != null)
            {
                value = tip_make_equip_base_Effectiveness(PromptString.cItemTipPower, 0, item.mComat_effectiveness, item_Icontrast.mComat_effectiveness, 0, ChangeColor);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }
                    result += value;
                }
            }
            else
            {
                // The non-comparison call passes ChangeColor as received. A caller that sets
                // ChangeColor with null compared objects still gets a line for a zero value.
                value = tip_make_equip_base_Effectiveness(PromptString.cItemTipPower, 0, item.mComat_effectiveness, 0, 0, ChangeColor);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }
                    result += value;
                }
            }

            return result;
        }

        /// <summary>
        /// Assembles the main stat block of an equipment tooltip. With ChangeColor and both
        /// compared objects present, stats are colored against item_Icontrast and
        /// item_define_contrast; otherwise the plain helpers are used. Both branches emit the same
        /// stats in the same order and join non-empty lines with "&lt;br&gt;". item, item_define
        /// and mMainCharacter are dereferenced without checks.
        /// </summary>
        private string tip_make_equip_base(
            InterItem item, 
            InterItemDef item_define, 
            InterItem item_Icontrast, 
            InterItemDef item_define_contrast, 
            bool ChangeColor, 
            int targetId)
        {
            string result="";
            string value="";
            // Each item carries a single wash bonus, so at most one of the twelve locals below
            // becomes non-zero. An unknown flag leaves all of them at 0.
            int luck=0;
            int washprayadd_dc=0;
            int washprayadd_mc=0;
            int washprayadd_sc=0;
            int washprayadd_ac=0;
            int washprayadd_macadd=0;
            int washprayadd_hp=0;
            int washprayadd_mp=0;
            int mWashPrayAdd_SCStrength= 0;
            int mWashPrayAdd_MCStrength= 0;
            int mWashPrayAdd_DCStrength= 0;
            int mWashPrayAdd_ACStrength= 0;
            int mWashPrayAdd_MACStrength= 0;
            // Bonus fields are read from mWashPrayflags/mWashPrayAdd when the target is the main
            // character or -1, and from washprayflags/washprayadd for any other target.
            if (targetId == this.mMainCharacter.mID || targetId == -1)
            {
                // Even flags 0, 2, 4, 6 and 8 feed the min-side bonus of the DC, MC, SC, AC and
                // MAC ranges. Odd flags 1 to 9 feed the max-side strength that is added to the
                // item's mAdd field. Flags 10 and 11 become the washadd bonus of max HP and max
                // MP.
                switch (item.mWashPrayflags)
                {
                    case 0:
                        washprayadd_dc = item.mWashPrayAdd;
                        break;
                    case 1:
                        mWashPrayAdd_DCStrength = item.mWashPrayAdd;
                        break;
                    case 2:
                        washprayadd_mc = item.mWashPrayAdd;
                        break;
                    case 3:
                        mWashPrayAdd_MCStrength = item.mWashPrayAdd;
                        break;
                    case 4:
                        washprayadd_sc = item.mWashPrayAdd;
                        break;
                    case 5:
                        mWashPrayAdd_SCStrength = item.mWashPrayAdd;
                        break;
                    case 6:
                        washprayadd_ac = item.mWashPrayAdd;
                        break;
                    case 7:
                        mWashPrayAdd_ACStrength = item.mWashPrayAdd;
                        break;
                    case 8:
                        washprayadd_macadd = item.mWashPrayAdd;
                        break;
                    case 9:
                        mWashPrayAdd_MACStrength = item.mWashPrayAdd;
                        break;
                    case 10:
                        washprayadd_hp = item.mWashPrayAdd;
                        break;
                    case 11:
                        washprayadd_mp = item.mWashPrayAdd;
                        break;
                }
            }
            else
            {
                // Same flag-to-slot routing as above, applied to the other pair of fields.
                switch (item.washprayflags)
                {
                    case 0:
                        washprayadd_dc = item.washprayadd;
                        break;
                    case 1:
                        mWashPrayAdd_DCStrength = item.washprayadd;
                        break;
                    case 2:
                        washprayadd_mc = item.washprayadd;
                        break;
                    case 3:
                        mWashPrayAdd_MCStrength = item.washprayadd;
                        break;
                    case 4:
                        washprayadd_sc = item.washprayadd;
                        break;
                    case 5:
                        mWashPrayAdd_SCStrength = item.washprayadd;
                        break;
                    case 6:
                        washprayadd_ac = item.washprayadd;
                        break;
                    case 7:
                        mWashPrayAdd_ACStrength = item.washprayadd;
                        break;
                    case 8:
                        washprayadd_macadd = item.washprayadd;
                        break;
                    case 9:
                        mWashPrayAdd_MACStrength = item.washprayadd;
                        break;
                    case 10:
                        washprayadd_hp = item.washprayadd;
                        break;
                    case 11:
                        washprayadd_mp = item.washprayadd;
                        break;
                }
            }
            // The contrast branch needs all three conditions. If either compared object is null,
            // the plain branch runs even when ChangeColor is true.
            if (ChangeColor && item_Icontrast != null && item_define_contrast != null)
            {
                // Argument mapping for each range stat: definition minimum, wash min-side bonus,
                // definition maximum, item add plus wash max-side strength, enhancement plus
                // get_equip_plus_attr for the named maximum. The compared definition's maximum is
                // the Contrast.
                value = this.tip_make_equip_contrastColor(
                    PromptString.cItemTipDC, 
                    item_define.mDC, 
                    washprayadd_dc, 
                    item_define.mDCMax, 
                    item.mAddDC + mWashPrayAdd_DCStrength, 
                    item.mUpdDC + this.get_equip_plus_attr(item, item_define, "mDCMax"), 
                    (float)item_define_contrast.mDCMax, 
                    PromptString.cColorValueBaseNew);
                // This join pattern recurs for every stat: a separator only between two non-empty
                // lines, so no leading or trailing "<br>".
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_contrastColor(
                    PromptString.cItemTipMC, 
                    item_define.mMC, 
                    washprayadd_mc, 
                    item_define.mMCMax, 
                    item.mAddMC + mWashPrayAdd_MCStrength, 
                    item.mUpdMC + this.get_equip_plus_attr(item, item_define, "mMCMax"), 
                    (float)item_define_contrast.mMCMax, 
                    PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_contrastColor(
                    PromptString.cItemTipSC, 
                    item_define.mSC, 
                    washprayadd_sc, 
                    item_define.mSCMax, 
                    item.mAddSC + mWashPrayAdd_SCStrength, 
                    item.mUpdSC + this.get_equip_plus_attr(item, item_define, "mSCMax"), 
                    (float)item_define_contrast.mSCMax, 
                    PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // Luck lines are shown only when the type is equipment and is not magic equipment,
                // gem or YuanShen equipment.
                if (InterItemDef.IsEquipment(item.mTypeID) && !InterItemDef.IsMagicEquipment(item.mTypeID) && !InterItemDef.IsGemStone(item.mTypeID) && !InterItemDef.IsYuanShenEquip(item.mTypeID))
                {
                    // Net luck is the definition's luck plus the item's luck minus the
                    // definition's curse. Example: 2 + 1 - 5 = -2 gives an unluck line showing
                    // "+2".
                    luck = item_define.mLuck + item.mLuck - item_define.mCurse;
                    // The compared item's net luck is built the same way, from the compared
                    // definition and instance.
                    int contrastLuck = item_define_contrast.mLuck + item_Icontrast.mLuck - item_define_contrast.mCurse;
                    // A net luck of 0 produces neither a luck nor an unluck line.
                    if (luck > 0)
                    {
                        value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueAdv, PromptString.cItemTipLuck, luck, 0, (float)contrastLuck, "", this.get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (value.Length > 0)
                        {
                            if (result.Length > 0)
                            {
                                result += "<br>";
                            }
                            result += value;
                        }
                    }
                    else if (luck < 0)
                    {
                        // Both sides are negated, so the unluck size is compared like a normal
                        // value. Unluck 2 against a compared unluck of 3 is lower and shown in
                        // "i_need_fail".
                        value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueAdv, PromptString.cItemTipUnluck, -luck, 0, (float)(-contrastLuck), "", this.get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (value.Length > 0)
                        {
                            if (result.Length > 0)
                            {
                                result += "<br>";
                            }
                            result += value;
                        }
                    }
                }
                // For max HP, the definition value plus item.mAddHp is compared only with the
                // compared definition's mMaxHp, without its item add. washprayadd_hp goes into the
                // bonus bracket.
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxHp, item_define.mMaxHp, item.mAddHp, (float)item_define_contrast.mMaxHp, "", this.get_equip_plus_attr(item, item_define, "MaxHP"), washprayadd_hp);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }
                    result += value;
                }
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp, (float)item_define_contrast.mMaxMp, "", this.get_equip_plus_attr(item, item_define, "MaxMP"), washprayadd_mp);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }
                    result += value;
                }
                // The percentage HP and MP lines reuse the max HP and max MP labels and differ
                // from the flat lines only by the "%" unit.
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxHp, item_define.mMaxHpPres, 0, (float)item_define_contrast.mMaxHpPres, "%", this.get_equip_plus_attr(item, item_define, "MaxHPPres"), 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }
                    result += value;
                }
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxMp, item_define.mMaxMpPres, 0, (float)item_define_contrast.mMaxMpPres, "%", this.get_equip_plus_attr(item, item_define, "MaxMPPres"), 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // AC and MAC use the range helper with the same argument layout as DC; MAC takes
                // its min-side wash bonus from flag 8.
                value = this.tip_make_equip_contrastColor(PromptString.cItemTipAC, item_define.mAC, washprayadd_ac, item_define.mACMax, item.mAddAC + mWashPrayAdd_ACStrength, item.mUpdAC + this.get_equip_plus_attr(item, item_define, "mACMax"), (float)item_define_contrast.mACMax, PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_contrastColor(PromptString.cItemTipMAC, item_define.mMAC, washprayadd_macadd, item_define.mMACMax, item.mAddMAC + mWashPrayAdd_MACStrength, item.mUpdMAC + this.get_equip_plus_attr(item, item_define, "mMACMax"), (float)item_define_contrast.mMACMax, PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // Accuracy and dodge add the instance's mPAccuracy or mPDodge to the definition
                // value, and the compared total is built the same way from the compared pair.
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueAdv, PromptString.cItemTipAcc, item_define.mAccuracy + item.mPAccuracy, 0, (float)(item_define_contrast.mAccuracy + item_Icontrast.mPAccuracy), "", this.get_equip_plus_attr(item, item_define, "Accuracy"), 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueAdv, PromptString.cItemTipDodge, item_define.mDodge + item.mPDodge, 0, (float)(item_define_contrast.mDodge + item_Icontrast.mPDodge), "", this.get_equip_plus_attr(item, item_define, "Dodge"), 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // Crit rate comes from the instance alone and is shown only when positive. It is
                // compared with the compared instance's mCritRate and carries no plus bonus.
                if (item.mCritRate > 0)
                {
                    // The compared value comes from item_Icontrast, not from a definition.
                    value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueAdv, PromptString.cItemCriteRate, item.mCritRate, 0, (float)item_Icontrast.mCritRate, "", 0, 0);
                    if (value.Length > 0)
                    {
                        if (result.Length > 0)
                        {
                            result += "<br>";
                        }

                        result += value;
                    }
                }
                // Anti-magic is shown as a percentage of mMaxMagicAnti using integer division.
                // Example: 3 against a cap of 10 gives 3 * 100 / 10 = 30%. The plus bonus is
                // scaled the same way, so it truncates on its own.
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipMDodge, (item_define.mAntiMagic) * 100 / this.mMaxMagicAnti, 0, (float)(item_define_contrast.mAntiMagic * 100 / this.mMaxMagicAnti), "%", this.get_equip_plus_attr(item, item_define, "AntiMagic") * 100 / this.mMaxMagicAnti, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // Anti-poison is shown as the raw value times 10 with a "%" unit, so 2 shows as
                // 20%. Its plus bonus is scaled by 10 as well.
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipPosionDodge, item_define.mAntiPoison * 10, 0, (float)(item_define_contrast.mAntiPoison * 10), "%", this.get_equip_plus_attr(item, item_define, "AntiPosion") * 10, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // HP, MP and poison recovery are shown unscaled with a "%" unit.
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipHpRecover, item_define.mHpRecover * 1, 0, (float)(item_define_contrast.mHpRecover * 1), "%", this.get_equip_plus_attr(item, item_define, "HpRecover") * 1, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipMPRecover, item_define.mMpRecover * 1, 0, (float)(item_define_contrast.mMpRecover * 1), "%", this.get_equip_plus_attr(item, item_define, "MpRecover") * 1, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_adv_contrastColor(PromptString.cColorValueBaseNew, PromptString.cItemTipPosionRecover, item_define.mPoisonRecover * 1, 0, (float)(item_define_contrast.mPoisonRecover * 1), "%", this.get_equip_plus_attr(item, item_define, "PosionRecover") * 1, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
            }
            else
            {
                // Plain branch: the same range arguments as the contrast branch, formatted by
                // tip_make_equip_base_base with no comparison color.
                value = this.tip_make_equip_base_base(
                    PromptString.cItemTipDC, 
                    item_define.mDC, 
                    washprayadd_dc, 
                    item_define.mDCMax, 
                    item.mAddDC + mWashPrayAdd_DCStrength, 
                    item.mUpdDC + this.get_equip_plus_attr(item, item_define, "mDCMax"), 
                    PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_base(PromptString.cItemTipMC, item_define.mMC, washprayadd_mc, item_define.mMCMax, item.mAddMC + mWashPrayAdd_MCStrength, item.mUpdMC + this.get_equip_plus_attr(item, item_define, "mMCMax"), PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_base(PromptString.cItemTipSC, item_define.mSC, washprayadd_sc, item_define.mSCMax, item.mAddSC + mWashPrayAdd_SCStrength, item.mUpdSC + this.get_equip_plus_attr(item, item_define, "mSCMax"), PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // Same type filter for luck as the contrast branch.
                if (InterItemDef.IsEquipment(item.mTypeID) && !InterItemDef.IsMagicEquipment(item.mTypeID) && !InterItemDef.IsGemStone(item.mTypeID) && !InterItemDef.IsYuanShenEquip(item.mTypeID))
                {
                    // Net luck as above; a negative total is passed negated under the unluck
                    // label.
                    luck = item_define.mLuck + item.mLuck - item_define.mCurse;
                    if (luck > 0)
                    {
                        value = this.tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipLuck, luck, 0, "", this.get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (value.Length > 0)
                        {
                            if (result.Length > 0)
                            {
                                result += "<br>";
                            }

                            result += value;
                        }
                    }
                    else if (luck < 0)
                    {
                        value = this.tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipUnluck, -luck, 0, "", this.get_equip_plus_attr(item, item_define, "mLuck"), 0);
                        if (value.Length > 0)
                        {
                            if (result.Length > 0)
                            {
                                result += "<br>";
                            }

                            result += value;
                        }
                    }
                }
                // Flat max HP: the item add makes the total use the add style, and the HP wash
                // bonus joins plus in one bracket.
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxHp, item_define.mMaxHp, item.mAddHp, "", this.get_equip_plus_attr(item, item_define, "MaxHP"), washprayadd_hp);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result = result + value;
                }
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp, "", this.get_equip_plus_attr(item, item_define, "MaxMP"), washprayadd_mp);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // The percentage lines pass 0 as the item add, so they always use useColor.
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxHp, item_define.mMaxHpPres, 0, "%", this.get_equip_plus_attr(item, item_define, "MaxHPPres"), 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxMp, item_define.mMaxMpPres, 0, "%", this.get_equip_plus_attr(item, item_define, "MaxMPPres"), 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_base(PromptString.cItemTipAC, item_define.mAC, washprayadd_ac, item_define.mACMax, item.mAddAC + mWashPrayAdd_ACStrength, item.mUpdAC + this.get_equip_plus_attr(item, item_define, "mACMax"), PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_base(PromptString.cItemTipMAC, item_define.mMAC, washprayadd_macadd, item_define.mMACMax, item.mAddMAC + mWashPrayAdd_MACStrength, item.mUpdMAC + this.get_equip_plus_attr(item, item_define, "mMACMax"), PromptString.cColorValueBaseNew);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }

                // Accuracy and dodge again sum the definition and instance fields before
                // formatting.
                value = this.tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipAcc, item_define.mAccuracy + item.mPAccuracy, 0, "", this.get_equip_plus_attr(item, item_define, "Accuracy"), 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipDodge, item_define.mDodge + item.mPDodge, 0, "", this.get_equip_plus_attr(item, item_define, "Dodge"), 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // The crit line is gated on the instance value, as in the contrast branch.
                if (item.mCritRate > 0)
                {
                    value = this.tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemCriteRate, item.mCritRate, 0, "", 0, 0);
                    if (value.Length > 0)
                    {
                        if (result.Length > 0)
                        {
                            result += "<br>";
                        }

                        result += value;
                    }
                }
                // Same integer percentage of mMaxMagicAnti as above; values below 1% truncate to 0
                // and hide the line.
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMDodge, (item_define.mAntiMagic) * 100 / this.mMaxMagicAnti, 0, "%", this.get_equip_plus_attr(item, item_define, "AntiMagic") * 100 / this.mMaxMagicAnti, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                // Anti-poison is scaled by 10, so any positive raw value is shown.
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipPosionDodge, item_define.mAntiPoison * 10, 0, "%", this.get_equip_plus_attr(item, item_define, "AntiPosion") * 10, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipHpRecover, item_define.mHpRecover * 1, 0, "%", this.get_equip_plus_attr(item, item_define, "HpRecover") * 1, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result += "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMPRecover, item_define.mMpRecover * 1, 0, "%", this.get_equip_plus_attr(item, item_define, "MpRecover") * 1, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result = result + "<br>";
                    }

                    result += value;
                }
                value = this.tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipPosionRecover, item_define.mPoisonRecover * 1, 0, "%", this.get_equip_plus_attr(item, item_define, "PosionRecover") * 1, 0);
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result = result + "<br>";
                    }

                    result += value;
                }
            }
            // The result is empty when no stat qualified. Callers can test its length as with the
            // other helpers.
            return result;
        }

        /// <summary>
        /// Returns the definition's mDesp2 text unchanged, or "" when it is null or empty.
        /// </summary>
        private string tip_make_equip_ShenQi(InterItemDef item_define)
        {
            string str="";
            // The null check comes before the length check, so a missing description yields ""
            // rather than an exception.
            if (item_define.mDesp2 != null && item_define.mDesp2.Length > 0)
            {
                str = item_define.mDesp2;
            }

            return str;
        }
    }
}
