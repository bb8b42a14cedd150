/*
 * Checks item traffic and the item tip builder. ItemTests drive a Session whose reply script
 * answers request 15120; ItemDesp and ItemChange build those script lines for the 16151 definition
 * and 16134 change messages, and asserts then read mItemDesp2 and the main character's mItems. The
 * tip classes call InterClient.ItemTip directly on a fresh client, fill its definition, suit,
 * strengthen and ghost tables by hand, and look for expected text in the returned sections;
 * GetCompleteUpgradePercent, the tips colour lookup and five-digit id padding are pinned too.
 */
using System.Collections.Generic;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    public class ItemTests
    {
        // 16151 item definition: name, desp, 11 ints, 18 stats, SubType, 17 ints.
        static string ItemDesp(string name, string desp, int typeId, int dc, int dcMax, int subType, int quality)
        {
            // typeId is the first of the 11 ints; the test reads 5000 back as mDurationMax and 12
            // as mNeedParam.
            string head = "15120 16151 s:\"" + name + "\" s:\"" + desp + "\" i:" + typeId + " i:7 i:300 i:0 i:5000 i:0 i:12 i:0 i:0 i:0 i:0";
            // dc and dcMax are the fifth and sixth of the 18 stats.
            string stats = " i:0 i:0 i:0 i:0 i:" + dc + " i:" + dcMax + " i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0";
            // quality is the eleventh of the 17 trailing ints.
            string tail = " i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:1 i:0 i:" + quality + " i:0 i:0 i:0 i:0 i:0 i:0";
            return head + stats + " i:" + subType + tail + "\n";
        }

        // 16134 item change: position, type, duraMax, duration, valid, remain, flags, addAC, addMAC, addDC,
        // addMC, addSC, luck, show_flags, then 14 more ints (zero here).
        static string ItemChange(int position, int typeId, int flags, int addDC, int luck)
        {
            // Durations are fixed at 9000 max and 8000 current, valid at 1 and show_flags at 2,
            // which the change tests read back.
            return "15120 16134 i:" + position + " i:" + typeId + " i:9000 i:8000 i:1 i:0 i:" + flags
                + " i:0 i:0 i:" + addDC + " i:0 i:0 i:" + luck + " i:2" + string.Concat(System.Linq.Enumerable.Repeat(" i:0", 14)) + "\n";
        }

        [Fact]
        public void ItemDespStoresDefinitionWithDesp2AndSubTypeReachesItem()
        {
            // The definition line precedes the change, so item 7's mSubType 1, absent from the
            // change line, comes from the stored definition. The [T]...[/T] part is split off:
            // mDesp2 gets 神器之力 and mDesp keeps 传说之刃.
            string script = ItemDesp("屠龙刀", "[T]神器之力[/T]传说之刃", 20101, 5, 35, 1, 3)
                + ItemChange(7, 20101, 1, 4, 2);
            using (Session s = new Session(script))
            {
                // Ping is called before any event is awaited, as these replies are keyed on 15120
                // rather than connect.
                s.Client.Ping(null, null);
                s.Event("ITEM_CHANGE");
                InterItemDef def = s.Client.mItemDesp2[20101];
                Assert.Equal(("屠龙刀", "传说之刃", "神器之力"), (def.mName, def.mDesp, def.mDesp2));
                Assert.Equal((5, 35, 1, 3, 12, 5000), (def.mDC, def.mDCMax, def.SubType, def.mQuality, def.mNeedParam, def.mDurationMax));
                InterItem item = (InterItem)s.Client.mMainCharacter.mItems[7];
                Assert.Equal(1, item.mSubType);
            }
        }

        [Fact]
        public void ItemChangePutsItemAndPackageRemovesPositions()
        {
            // The 16402 line gives count 2, then type-position pairs 10200 at 4 and 10300 at 5;
            // those positions are removed and only 3 stays.
            string script = ItemChange(3, 20101, 1, 4, 2) + ItemChange(4, 10200, 0, 0, 0) + ItemChange(5, 10300, 0, 0, 0)
                + "15120 16402 i:0 i:2 i:10200 i:4 i:10300 i:5\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                Dictionary<string, int> change = (Dictionary<string, int>)s.Event("ITEM_CHANGE");
                Assert.Equal((3, 2), (change["position"], change["show_flags"]));
                s.Event("ITEM_CHANGE");
                s.Event("ITEM_CHANGE");
                // The event after the three changes carries position -1, not a removed slot.
                Assert.Equal(-1, ((Dictionary<string, int>)s.Event("ITEM_CHANGE"))["position"]);
                Dictionary<object, object> items = s.Client.mMainCharacter.mItems;
                // Keys are boxed ints, so they compare equal to object[] { 3 }.
                Assert.Equal(new object[] { 3 }, items.Keys);
                InterItem item = (InterItem)items[3];
                Assert.Equal((3, 20101, 9000, 8000, 1, 4, 2), (item.mPosition, item.mTypeID, item.mDuraMax, item.mDuration, item.mItemFlags, item.mAddDC, item.mLuck));
            }
        }

        [Fact]
        public void ItemRequestsSendTheirFields()
        {
            using (Session s = new Session(""))
            {
                InterClient c = s.Client;
                c.BagUseItem(6, 10200, 2);
                // BagUseItem appends 101 after its three arguments and GetItemDesp appends 0 after
                // the name; the other requests send only their arguments.
                Assert.Equal(Session.Hex(6, 10200, 2, 101), s.Request(13824));
                c.SplitItem(6, 10200, 3);
                Assert.Equal(Session.Hex(6, 10200, 3), s.Request(13511));
                c.SortItem(1);
                Assert.Equal(Session.Hex(1), s.Request(13904));
                c.DestoryItem(8, 20101);
                Assert.Equal(Session.Hex(8, 20101), s.Request(13888));
                c.ItemPositionExchange(8, 9);
                Assert.Equal(Session.Hex(8, 9), s.Request(13856));
                c.DivideItem(9, 4);
                Assert.Equal(Session.Hex(9, 4), s.Request(16360));
                c.GetItemDesp(20101, "屠龙刀");
                Assert.Equal(Session.Hex(20101, "屠龙刀", 0), s.Request(13968));
                c.AddDepotSlot(2);
                Assert.Equal(Session.Hex(2), s.Request(15104));
            }
        }

        [Fact]
        public void TreasureDepotHoldsItsThreeHundredSixtySlots()
        {
            // Positions 2000 to 2359 are in the depot: 2359 - 2000 + 1 = 360 slots; 2360 is out.
            Assert.Equal((true, true, false), (InterItemDef.IsPosInTreasureDepot(2000), InterItemDef.IsPosInTreasureDepot(2359), InterItemDef.IsPosInTreasureDepot(2360)));
        }

        [Fact]
        public void SlotAddStoresDepotAndBagSlots()
        {
            using (Session s = new Session("15120 16214 i:12 i:24\n"))
            {
                s.Client.Ping(null, null);
                s.Event("SLOT_ADD");
                // 16214 carries depot slots before bag slots: 12, then 24.
                Assert.Equal((12, 24), (s.Client.mMainCharacter.mDepotSlotAdd, s.Client.mMainCharacter.mBagSlotAdd));
            }
        }

        [Fact]
        public void ToolsID2StringPadsToFiveDigits()
        {
            // Shorter ids are left-padded with zeros; a five-digit id is unchanged.
            Assert.Equal(new[] { "00007", "00042", "00123", "01234", "12345" },
                new[] { ToolsID2String.tran(7), ToolsID2String.tran(42), ToolsID2String.tran(123), ToolsID2String.tran(1234), ToolsID2String.tran(12345) });
        }
    }

    /// <summary>
    /// Tips here are built on a bare InterClient without a Session; each tip test first calls
    /// PromptString.InitTipsColor.
    /// </summary>
    public class ItemTipEquipTests
    {
        static InterItemDef Sword()
        {
            return new InterItemDef { mName = "屠龙刀", mDesp = "传说之刃", mTypeID = 20101, mDC = 5, mDCMax = 35, mHoldType = 1, mNeedParam = 12 };
        }

        static InterItemDef Ruby()
        {
            return new InterItemDef { mName = "红宝石", mDesp = "镶嵌用", mTypeID = 130001, SubType = 103, mDurationMax = 101, mDC = 2, mDCMax = 6 };
        }

        [Fact]
        public void EquipmentTipHasBoundNameBaseAttributesAndSocketGem()
        {
            PromptString.InitTipsColor();
            InterClient client = new InterClient();
            // The ruby is registered under its type id so the item's mStone1 130001 finds it; the
            // stone section must name it and show +10%.
            client.mItemDesp2[130001] = Ruby();
            InterItem item = new InterItem { mTypeID = 20101, mItemFlags = InterItem.ITEM_FLAG_BIND, mAddDC = 4, mStone1 = 130001, mDuration = 8000, mDuraMax = 9000 };
            InterItemDef sword = Sword();
            // Though renamed 屠龙刀2, the name must still contain 屠龙刀(绑), the bind flag giving the
            // (绑) suffix.
            sword.mName = "屠龙刀2";
            // Tips built from this definition, with mAntiMagic 3, must show +30%.
            sword.mAntiMagic = 3;

            var tip = client.ItemTip(item, sword, null, null, false, false, false);
            var compared = client.ItemTip(item, sword, new InterItem { mTypeID = 20101 }, Sword(), true, false, false);
            InterItemDef luckySword = Sword();
            luckySword.mLuck = 5;
            // The item's luck 2 must show as +2 in ff0000 markup against a compared definition
            // with luck 5.
            var luckCompared = client.ItemTip(new InterItem { mTypeID = 20101, mLuck = 2 }, Sword(), new InterItem { mTypeID = 20101 }, luckySword, true, false, false);

            Assert.Contains("屠龙刀(绑)", tip["Name"]);
            Assert.Contains("+30%", tip["Attribute"]);
            Assert.Contains("+30%", compared["Attribute"]);
            Assert.Contains("幸运: [-][ff0000]+2[-]", luckCompared["Attribute"]);
            Assert.Contains("12", tip["Need"]);
            Assert.Contains(PromptString.cItemTipDC + ": ", tip["Attribute"]);
            // DC is a range ending at -35 from mDCMax, with the item's mAddDC 4 shown as (+4).
            Assert.Contains("-35", tip["Attribute"]);
            Assert.Contains("(+4)", tip["Attribute"]);
            Assert.Contains("红宝石", tip["Stone"]);
            Assert.Contains("+10%", tip["Stone"]);
            Assert.Contains("传说之刃", tip["Desp"]);
        }

        [Fact]
        public void TipOfItemWornByAnotherPlayerUsesThatGhost()
        {
            PromptString.InitTipsColor();
            InterClient client = new InterClient();
            InterItemDef sword = Sword();
            sword.SubType = 100005;
            client.mItemDesp2[20101] = sword;
            client.mSuitSetDesp[5] = new Dictionary<string, object> { { "name", "龙套" }, { "iAllSetNum", 3 }, { "equipSize", 1 },
                { "equipIDList", new List<int> { 20101 } }, { "iSize", 0 }, { "paramlist", new List<Dictionary<string, object>>() } };
            client.mUpstoneSuitSetMinLevel = 6;
            client.mStrongData.AddRange(new[] { 500, 800 });
            // The item sits at -4 in ghost 77's mInfoItems and the ghost is found in mMiniGhosts
            // under (uint)77; passing 77 last makes the tip read that ghost. washprayadd 6 shows
            // as (+6).
            InterItem item = new InterItem { mTypeID = 20101, mPosition = -4, mUpgradeCount = 7, mStrongDc = 3, mStrongDcMax = 9, washprayflags = 0, washprayadd = 6 };
            InterGhost ghost = new InterGhost { mID = 77, mUpgradeCount = 7 };
            ghost.mInfoItems[-4] = item;
            client.mMap.mMiniGhosts[(uint)77] = ghost;

            var tip = client.ItemTip(item, sword, null, null, false, false, true, 77);

            Assert.Contains("(+6)", tip["Attribute"]);
            // mSuitSetDesp[5] gives the suit name and size 3; with one listed piece the header
            // reads 1/3 and the piece name is in ff0000.
            Assert.Equal("[龙套 1/3]<br>[ff0000]屠龙刀[-]", tip["Suit"]);
            // Upgrade count 7 with minimum level 6 yields the 8% that the next test derives from
            // mStrongData.
            Assert.Contains("全身+7加成8%属性已激活", tip["Strengthen"]);
        }

        [Fact]
        public void GemPreviewTipShowsDefinitionValues()
        {
            PromptString.InitTipsColor();
            InterClient client = new InterClient();

            // With a null item the tip uses only the definition: quality 2 colours the name
            // f100ff, 88 goes to Power, AC max 7 and anti-magic 3 to Attribute.
            var tip = client.ItemTip(null, new InterItemDef { mName = "护身戒", mDesp = "古戒", mTypeID = 60001, mQuality = 2, mComatEffectiveness = 88, mAC = 3, mACMax = 7, mAntiMagic = 3 }, null, null, false, false, false);

            Assert.Equal("[f100ff]护身戒[-]", tip["Name"]);
            Assert.Contains("88", tip["Power"]);
            Assert.Contains("-7", tip["Attribute"]);
            Assert.Contains("+30%", tip["Attribute"]);
            Assert.Contains("古戒", tip["Desp"]);
        }

        [Fact]
        public void CompleteUpgradePercentFollowsStrongData()
        {
            InterClient client = new InterClient();
            client.mUpstoneSuitSetMinLevel = 6;
            client.mStrongData.AddRange(new[] { 500, 800 });
            // The expected values are mStrongData[level - 6] / 10000: level 6 gives 500 → 0.05 and
            // level 7 gives 800 → 0.08, while level 5, below the minimum, and level 8, past the
            // list, give 0.
            Assert.Equal(new[] { 0f, 0.05f, 0.08f, 0f },
                new[] { client.GetCompleteUpgradePercent(5), client.GetCompleteUpgradePercent(6), client.GetCompleteUpgradePercent(7), client.GetCompleteUpgradePercent(8) });
        }

        [Fact]
        public void TipsColorOfKnownKeyOrTheKeyItself()
        {
            PromptString.InitTipsColor();
            // A known key maps to its colour; an unknown key, here already a colour, comes back as
            // given.
            Assert.Equal(("ccbb77", "f29e0e"), (PromptString.GetTipsColor("i_flag"), PromptString.GetTipsColor("f29e0e")));
        }
    }
}
