/*
 * Tests the trade and forging messages of InterClient against scripted server lines run by
 * Session. Request tests pass tuples to Session.CheckRequests: a client call, the message id it
 * must send, and the payload Session.Hex builds from the same arguments. Reply tests build a
 * script, call Ping, then read events in script order and check either the event argument or the
 * trade fields of the main character. TradeItem builds the 29-int item line that both trade reply
 * tests reuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    public class TradeAndForgeTests
    {
        // The 29 ints of 16184 TRADE_ITEM: side, pos, type id, dura max, duration, then the rest.
        static string TradeItem(int side, int pos, int typeId, int duraMax)
        {
            return "15120 16184 i:" + side + " i:" + pos + " i:" + typeId + " i:" + duraMax + " i:4" + string.Concat(Enumerable.Repeat(" i:0", 24)) + "\n";
        }

        [Fact]
        public void TradeRequestsSendTheirIdsAndFields()
        {
            // Calls that take no arguments, TradeSubmit and CloseTrade, must send an empty
            // payload.
            Session.CheckRequests(new (Action<InterClient>, int, string)[]
            {
                (c => c.TradeInvite("bob"), 13568, Session.Hex("bob")),
                (c => c.AgreeTradeInvite("amy"), 13584, Session.Hex("amy")),
                (c => c.TradeAddItem(3, 1001), 13728, Session.Hex(3, 1001)),
                (c => c.TradeAddGameMoney(500), 13632, Session.Hex(500)),
                (c => c.TradeAddVcoin(20), 13664, Session.Hex(20)),
                (c => c.TradeSubmit(), 13616, ""),
                (c => c.CloseTrade(), 13600, ""),
            });
        }

        [Fact]
        public void TradeInviteInfoAndItemsFillTheMainCharacter()
        {
            // The 16183 line carries own money, vcoin and submit flag, then the target name, then
            // the other side's money, vcoin, submit flag and level, in the order the tuples below
            // read them back.
            string script = "15120 16182 s:amy\n"
                + "15120 16183 i:500 i:20 i:1 s:amy i:700 i:30 i:0 i:45\n"
                + TradeItem(100, 2, 1001, 8) + TradeItem(101, 5, 2002, 9);
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                Assert.Equal("amy", s.Event("TRADE_INVITE"));
                // There are three TRADE_INFO reads: one for the 16183 line and one for each item
                // line.
                s.Event("TRADE_INFO");
                s.Event("TRADE_INFO");
                s.Event("TRADE_INFO");
                InterCharacter me = s.Client.mMainCharacter;
                Assert.Equal("amy", me.mTradeTarget);
                Assert.Equal((500, 20, 1), (me.mTradeGameMoney, me.mTradeVcoin, me.mTradeSubmit));
                Assert.Equal((700, 30, 0, 45), (me.mTradeDesGameMoney, me.mTradeDesVcoin, me.mTradeDesSubmit, me.mTradeDesLevel));
                // Both item tables are keyed by the slot position, so pos 2 and pos 5 are the keys
                // here.
                InterItem mine = (InterItem)me.mThisTradeItems[2];
                InterItem theirs = (InterItem)me.mDesTradeItems[5];
                Assert.Equal((2, 1001, 8), (mine.mPosition, mine.mTypeID, mine.mDuraMax));
                Assert.Equal((5, 2002, 9), (theirs.mPosition, theirs.mTypeID, theirs.mDuraMax));
                Assert.Single(me.mThisTradeItems);
                Assert.Single(me.mDesTradeItems);
            }
        }

        [Fact]
        public void TradeItemIsReplacedOrTakenBackAndAnEndedTradeEmptiesBothSides()
        {
            // In order, each side adds an item, side 100 puts type 1003 over pos 2, and side 101
            // sends type 0 at pos 5. The last line leads with 13600, the id CloseTrade sends, and
            // carries an empty name and all-zero values.
            string script = TradeItem(100, 2, 1001, 8) + TradeItem(101, 5, 2002, 9)
                + TradeItem(100, 2, 1003, 6) + TradeItem(101, 5, 0, 0)
                + "13600 16183 i:0 i:0 i:0 s: i:0 i:0 i:0 i:0\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                // Four TRADE_INFO events, one for each item line.
                for (int i = 0; i < 4; i++) s.Event("TRADE_INFO");
                InterCharacter me = s.Client.mMainCharacter;
                InterItem mine = (InterItem)me.mThisTradeItems[2];
                // A second item at an occupied position replaces the first, so the slot ends with
                // 1003 and 6.
                Assert.Equal((1003, 6), (mine.mTypeID, mine.mDuraMax));
                // Type id 0 removes the item at that position, which leaves the other side's table
                // empty.
                Assert.Empty(me.mDesTradeItems);
                // The reset line answers CloseTrade, so the request goes out before its TRADE_INFO
                // is read.
                s.Client.CloseTrade();
                s.Event("TRADE_INFO");
                // The all-empty 16183 line clears the target name and the stored items.
                Assert.Equal("", me.mTradeTarget);
                Assert.Empty(s.Client.mMainCharacter.mThisTradeItems);
            }
        }

        [Fact]
        public void ForgingRequestsSendTheirIdsAndFields()
        {
            // OneKeyDecomposeEquip's "0,3,4" is written as one string field, not split into ints.
            Session.CheckRequests(new (Action<InterClient>, int, string)[]
            {
                (c => c.MergeSteel(1, 2, 3, 4, 5), 14848, Session.Hex(1, 2, 3, 4, 5)),
                (c => c.UpgradeEquip(6, 7, 8), 14864, Session.Hex(6, 7, 8)),
                (c => c.EquipReRandAdd(9, 10), 14880, Session.Hex(9, 10)),
                (c => c.EquipClean(11), 14944, Session.Hex(11)),
                (c => c.EquipExchangeUpgrade(12, 13, 14, 15), 14896, Session.Hex(12, 13, 14, 15)),
                (c => c.EquipPrayerUpgrade(16, 17), 13497, Session.Hex(16, 17)),
                (c => c.DoGemStoneFusion(1, 2, 3, 4, 5, 6, 7), 14866, Session.Hex(1, 2, 3, 4, 5, 6, 7)),
                (c => c.DoGemStoneInlay(8, 9, 10, 11, 12), 14868, Session.Hex(8, 9, 10, 11, 12)),
                (c => c.DecomposeEquip(13, 1001), 16401, Session.Hex(13, 1001)),
                (c => c.OneKeyDecomposeEquip(1, "0,3,4"), 16400, Session.Hex(1, "0,3,4")),
                (c => c.SteelEquip(14, 1002), 14928, Session.Hex(14, 1002)),
                (c => c.ProtectEquip(15, 1003), 13984, Session.Hex(15, 1003)),
                (c => c.ReqFast(1, 2, 3, 4, 5, 6, 7, 8), 16342, Session.Hex(1, 2, 3, 4, 5, 6, 7, 8)),
                (c => c.netReqDestroyStone(16, 17, 18), 13508, Session.Hex(16, 17, 18)),
                (c => c.ReqEquipData(19, 20), 13507, Session.Hex(19, 20)),
            });
        }

        [Fact]
        public void ForgingResultsFireTheirEventsWithTheResult()
        {
            // The script holds five single-int results, two three-field gem results, two more
            // single ints, a nine-field fast strengthen line and an equip data line whose string
            // is quoted because it contains a space.
            string script = "15120 14849 i:11\n15120 14865 i:12\n15120 14897 i:13\n15120 14881 i:14\n15120 14945 i:15\n"
                + "15120 14867 i:1001 i:3 i:1\n15120 14869 i:1002 i:4 i:0\n15120 14870 i:16\n15120 13985 i:17\n"
                + "15120 16343 i:5 i:9 i:1 i:100 i:20 i:2 i:1 i:6 i:3\n"
                + "15120 13506 i:5 i:9 s:\"atk 12\" i:300 i:40 i:150 i:7\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                Assert.Equal(11, s.Event("RES_MERGE_STEEL"));
                Assert.Equal(12, s.Event("RES_UPGRADE_EQUIP"));
                Assert.Equal(13, s.Event("RES_EXCHANGE_UPGRADE"));
                Assert.Equal(14, s.Event("RES_RERANDADD"));
                Assert.Equal(15, s.Event("RES_CLEAN"));
                // Gem results come as Dictionary<object, object> with named keys, while fast
                // strengthen below comes as Dictionary<string, int>.
                var fusion = (Dictionary<object, object>)s.Event("RES_GEM_STONE_FUSION");
                Assert.Equal((1001, 3, 1), ((int)fusion["type_id"], (int)fusion["gem_pos"], (int)fusion["res"]));
                var inlay = (Dictionary<object, object>)s.Event("RES_GEM_STONE_INLAY");
                Assert.Equal((1002, 4, 0), ((int)inlay["type_id"], (int)inlay["equip_pos"], (int)inlay["res"]));
                Assert.Equal(16, s.Event("RES_UPGRADE_NOGOLD"));
                Assert.Equal(17, s.Event("RES_PROTECT_ITEM"));
                var fast = (Dictionary<string, int>)s.Event("NOTIFY_FAST_STRENGTHEN");
                // The keys are listed in the same order as the nine ints of the 16343 line, so
                // each one maps to the value in the same place.
                Assert.Equal(new[] { 5, 9, 1, 100, 20, 2, 1, 6, 3 }, new[] { fast["positon"], fast["toLevel"], fast["upgradeStatus"],
                    fast["useGold"], fast["useVcoin"], fast["useProtectionNum"], fast["autoBuyProtectionCnt"], fast["useStones"], fast["operateCnt"] });
                var equip = (Dictionary<object, object>)s.Event("NOTIFY_EQUIP_RES");
                // The quoted "atk 12" comes back as one string without its quotes, under the key
                // arrtib.
                Assert.Equal(new object[] { 5, 9, "atk 12", 300, 40, 100, 7 }, new[] { equip["position"], equip["level"], equip["arrtib"],
                    equip["gold"], equip["point"], equip["prob"], equip["stone"] });
            }
        }
    }
}
