/*
 * Checks that values parsed from server messages end up stored on the InterClient's fields: URLs,
 * the guild condition, the blackboard, item exchange, treasure lists, the chart, consign buy, hunt
 * data and the guild list. Each test hands Session a reply script and waits with Session.Event for
 * an event raised late in the frame, so every earlier message in that frame has been parsed before
 * the fields are read. Some tests then call Ping, which sends request 15120 and triggers the
 * script lines keyed 15120 as a second frame, to show that the new message replaces the stored
 * value instead of adding to it.
 */
using System.Collections.Generic;
using System.Linq;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    // Values the server pushes must stay in the client's locking properties.
    public class PropertySetterTests
    {
        /// <summary>
        /// Turns a treasure list into "type_id/treasure_name/treasure_color" entries joined by ";",
        /// so two entries give a string like "501/剑/1;502/刀/2". An empty list gives "", and an item
        /// that is not a Dictionary&lt;object, object&gt; makes Cast throw.
        /// </summary>
        static string Entries(List<object> list)
        {
            return string.Join(";", list.Cast<Dictionary<object, object>>()
                .Select(t => t["type_id"] + "/" + t["treasure_name"] + "/" + t["treasure_color"]));
        }

        /// <summary>
        /// 16216 carries eight strings that must land in the eight URL fields in message order.
        /// 16213 carries a quoted string with spaces, which must be kept whole.
        /// </summary>
        [Fact]
        public void ServerUrlsAndGuildConditionAreKept()
        {
            // 16232 (prosperity) closes the frame with an event, so both notifies are parsed by then
            string script = "connect 16216 s:http://reg/a s:http://login/b s:http://pay/c s:http://home/d"
                + " s:http://bbs/e s:http://down/f s:http://kefu/g s:http://fcm/h\n"
                + "connect 16213 s:\"level 30 and 5000 gold\"\n"
                + "connect 16232 i:4 i:9\n";
            using (Session s = new Session(script))
            {
                // Only 16232 raises an event here, so waiting for it is the only way to know that
                // 16216 and 16213 in the same frame have been applied.
                s.Event("PROSPERITY_CHANGE");
                InterClient c = s.Client;
                Assert.Equal(new[] { "http://reg/a", "http://login/b", "http://pay/c", "http://home/d",
                        "http://bbs/e", "http://down/f", "http://kefu/g", "http://fcm/h" },
                    new[] { c.mRegURL, c.mLoginURL, c.mPayURL, c.mWebhomeURL,
                        c.mBBSURL, c.mDownloadURL, c.mKefuURL, c.mFangchmURL });
                Assert.Equal("level 30 and 5000 gold", c.mGuildCondition);
            }
        }

        [Fact]
        public void BlackBoardKeepsTitleAndMessage()
        {
            // 16240 carries an int flags value followed by a title and a quoted message. The title
            // holds non-ASCII characters to exercise the UTF-8 string read.
            using (Session s = new Session("connect 16240 i:3 s:公告 s:\"server restarts at 6\"\n"))
            {
                s.Event("BLACK_BOARD_NOTIFY");
                Assert.Equal(3, s.Client.mBlackBoardFlags);
                Assert.Equal("公告", s.Client.mBlackBoardTitle);
                Assert.Equal("server restarts at 6", s.Client.mBlackBoardMsg);
            }
        }

        [Fact]
        public void ItemExchangeInfoKeepsMessage()
        {
            using (Session s = new Session("connect 13937 i:12 i:10200 i:1 s:\"needs 3 stones\"\n"))
            {
                // The event argument is a dictionary that carries the message text, while the
                // client fields hold every value: position 12, type id 10200 and result 1.
                var info = (Dictionary<object, object>)s.Event("RES_INFO_ITEM_EXCHANGE");
                Assert.Equal("needs 3 stones", info["msg"]);
                Assert.Equal("needs 3 stones", s.Client.mInfoItemExchangeMsg);
                Assert.Equal(1, s.Client.mInfoItemExchangeResult);
                Assert.Equal(12, s.Client.mInfoItemExchangePos);
                Assert.Equal(10200, s.Client.mInfoItemExchangeTypeID);
            }
        }

        /// <summary>
        /// Each 13424 message gives an act code, an int, a count and then count triples of type id,
        /// name and color. Each act code must fill its own list.
        /// </summary>
        [Fact]
        public void TreasureListsHoldOnlyTheLastMessageEntries()
        {
            // act 1 search, 2 list, 3 recent, 4 news (only 4 fires an event, so it closes each frame)
            string script = "connect 13424 i:1 i:0 i:2 i:501 s:剑 i:1 i:502 s:刀 i:2\n"
                + "connect 13424 i:2 i:0 i:2 i:511 s:甲 i:3 i:512 s:盔 i:4\n"
                + "connect 13424 i:3 i:0 i:1 i:521 s:戒 i:5\n"
                + "connect 13424 i:4 i:0 i:2 i:531 s:链 i:6 i:532 s:镯 i:7\n"
                + "15120 13424 i:1 i:0 i:1 i:601 s:弓 i:8\n"
                + "15120 13424 i:2 i:0 i:1 i:611 s:靴 i:9\n"
                + "15120 13424 i:3 i:0 i:2 i:621 s:珠 i:1 i:622 s:玉 i:2\n"
                + "15120 13424 i:4 i:0 i:1 i:631 s:符 i:3\n";
            using (Session s = new Session(script))
            {
                // Waiting for the act 4 event also guarantees that the act 1 to 3 messages ahead
                // of it in the frame are already stored.
                s.Event("NOTIFY_TREASURE_FIND_NEWS");
                Assert.Equal("501/剑/1;502/刀/2", Entries(s.Client.mTreasureFindResult));
                Assert.Equal("511/甲/3;512/盔/4", Entries(s.Client.mTreasureList));
                Assert.Equal("521/戒/5", Entries(s.Client.mTreasureRecentList));
                Assert.Equal("531/链/6;532/镯/7", Entries(s.Client.mTreasureFindNews));
                // This reference is kept so the test can show that the second search installs a
                // new list object instead of clearing the old one.
                List<object> firstFind = s.Client.mTreasureFindResult;

                // Ping sends request 15120, which triggers the four 15120 lines as a second frame.
                s.Client.Ping(null, null);
                s.Event("NOTIFY_TREASURE_FIND_NEWS");
                // a search clears the old list and must then keep the new one it builds
                Assert.NotSame(firstFind, s.Client.mTreasureFindResult);
                // Each list now holds only the entries from the second frame. For example, the
                // search list is "601/弓/8" alone and not the three entries from both frames.
                Assert.Equal("601/弓/8", Entries(s.Client.mTreasureFindResult));
                Assert.Equal("611/靴/9", Entries(s.Client.mTreasureList));
                Assert.Equal("621/珠/1;622/玉/2", Entries(s.Client.mTreasureRecentList));
                Assert.Equal("631/符/3", Entries(s.Client.mTreasureFindNews));
            }
        }

        [Fact]
        public void ChartConsignBuyAndHuntLifeDataAreKept()
        {
            // Builds nine hunt pairs of id and enable flag: i=1 gives " i:71 i:1", i=2 gives "
            // i:72 i:0", and so on up to " i:79 i:1".
            string hunt = string.Concat(Enumerable.Range(1, 9).Select(i => " i:" + (70 + i) + " i:" + (i % 2)));
            // The 15185 chart entries are name, level, job, vip, reborn level, guild name and
            // param. The second entry has an empty guild name "s:", which comes out as "" and
            // produces the "//" in the expected string.
            string script = "connect 15185 i:2 i:1 i:2 i:5 s:张三 i:60 i:1 i:3 i:1 s:青龙 i:9000"
                + " s:李四 i:58 i:2 i:0 i:0 s: i:8000\n"
                + "connect 16296 i:4 i:2 i:1 i:301 i:302 s:王五 i:3600 i:1 i:250\n"
                + "connect 16285 i:1 i:3 i:2 i:5 i:1 i:0" + hunt + "\n";
            using (Session s = new Session(script))
            {
                var chart = (List<Dictionary<object, object>>)s.Event("CHART_INFO");
                // Assert.Same checks that the event argument is the very list object stored in
                // mChartData.
                Assert.Same(chart, s.Client.mChartData);
                Assert.Equal(new[] { "张三/60/1/3/1/青龙/9000", "李四/58/2/0/0//8000" }, s.Client.mChartData.Select(d =>
                    string.Join("/", d["DDName"], d["DDLevel"], d["DDJob"], d["DDVip"], d["DDRebornLevel"], d["DDGuildName"], d["DDParam"])));
                // The leading ints of 15185 supply type 2 and page 1, and the assertion finds
                // these copied into the chart entries. My rank 5 goes into its own client field.
                Assert.Equal(new object[] { 2, 1 }, new[] { chart[1]["DDType"], chart[1]["DDPage"] });
                Assert.Equal(5, s.Client.mChartMyRank);

                s.Event("CONSIGN_BUY_INFO");
                // Assert.Single fails unless the 16296 message produced exactly one buy entry, and
                // it returns that entry for the field checks.
                var buy = (Dictionary<object, object>)Assert.Single(s.Client.mConsignBuyData);
                Assert.Equal(new object[] { 301, 302, "王五", 3600, 1, 250 }, new[] { buy["DDitemid1"], buy["DDitemid2"],
                    buy["DDconsigner"], buy["DDremainTime"], buy["DDpriceType"], buy["DDpriceNum"] });

                s.Event("HUNTLIFE_INFO");
                // The hunt entries must keep the order of the message, 71/1 to 79/1, so the
                // comparison is positional.
                Assert.Equal(Enumerable.Range(1, 9).Select(i => (70 + i) + "/" + (i % 2)), s.Client.mHuntData
                    .Cast<Dictionary<object, object>>().Select(d => d["huntid"] + "/" + d["enable"]));
                // These four counters come from the 16285 ints that precede the hunt pairs.
                Assert.Equal(new[] { 2, 5, 1, 0 }, new[] { s.Client.mFreeHuntTimes, s.Client.mHuntLifeTimes,
                    s.Client.mHuntBuyTimes, s.Client.mLightHuntTimes });
            }
        }

        [Fact]
        public void GuildListHoldsOnlyTheLastList()
        {
            // 14081 gives a guild count and then, for each guild, a name, member number,
            // description and master level. 白虎堂 has an empty description. The 15120 line sends a
            // one-guild list as a second frame.
            string script = "connect 14081 i:2 s:青龙会 i:30 s:\"we raid\" i:55 s:白虎堂 i:12 s: i:40\n"
                + "15120 14081 i:1 s:朱雀门 i:8 s:新人 i:33\n";
            using (Session s = new Session(script))
            {
                s.Event("LIST_GUILD");
                Assert.Equal(new[] { "青龙会", "白虎堂" }, s.Client.mGuildList.Keys);
                InterGuild first = s.Client.mGuildList["青龙会"];
                // The first guild's member number, description and master level must all come from
                // its own entry.
                Assert.Equal(new object[] { 30, "we raid", 55 }, new object[] { first.mMemberNumber, first.mDesp, first.mMasterLevel });

                // A second frame after Ping must replace the list. Assert.Single below fails if
                // 青龙会 and 白虎堂 are still present.
                s.Client.Ping(null, null);
                s.Event("LIST_GUILD");
                InterGuild only = Assert.Single(s.Client.mGuildList).Value;
                Assert.Equal(new object[] { "朱雀门", 8, "新人", 33 }, new object[] { only.mName, only.mMemberNumber, only.mDesp, only.mMasterLevel });
            }
        }
    }
}
