/*
 * Checks the client's chat, NPC and task traffic in both directions through a Session. Outgoing
 * tests use an empty script, call a client method and compare s.Request for the message id with
 * Session.Hex of the expected fields in order. Incoming tests give a reply script whose lines are
 * all keyed on connect, so the replies come when the client connects; s.Event(name) yields each
 * event's payload, and later asserts read what the client stored.
 */
using System.Collections.Generic;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    public class ChatAndNpcTests
    {
        [Fact]
        public void ChatRequestsSendTheirIdsTextAndPosAndHornCutsAt256()
        {
            using (Session s = new Session(""))
            {
                s.Client.NormalChat("hi all", 1);
                // Ids per channel: normal 12608, map 12544, private 12560 with the target name
                // first, world 12640, guild 12576, group 12592, horn 12624; the int argument
                // always follows the text.
                Assert.Equal(Session.Hex("hi all", 1), s.Request(12608));
                s.Client.MapChat("on map", 2);
                Assert.Equal(Session.Hex("on map", 2), s.Request(12544));
                s.Client.PrivateChat("bob", "psst", 3);
                Assert.Equal(Session.Hex("bob", "psst", 3), s.Request(12560));
                s.Client.WorldChat("to world", 4);
                Assert.Equal(Session.Hex("to world", 4), s.Request(12640));
                s.Client.GuildChat("to guild", 5);
                Assert.Equal(Session.Hex("to guild", 5), s.Request(12576));
                s.Client.GroupChat("to group", 6);
                Assert.Equal(Session.Hex("to group", 6), s.Request(12592));
                // Horn text is cut to 256 characters: 300 'x's go in and the body must hold
                // exactly 256, then 7.
                s.Client.HornChat(new string('x', 300), 7);
                Assert.Equal(Session.Hex(new string('x', 256), 7), s.Request(12624));
            }
        }

        [Fact]
        public void IncomingChatsFireTheirEventsAndLandInHistory()
        {
            // Each line is the reply id and typed fields (u: uint, i: int, s: null-terminated
            // string, quotes keep spaces). Layouts differ, yet every event must expose only sender
            // and text: map is uint, name, text; horn adds an int before the name, world too plus
            // one after the text; private has an int between name and text, as guild and group do
            // without a leading uint; normal is int, name, text.
            string script =
                "connect 12546 u:11 s:ann s:\"map text\"\n" +
                "connect 12626 u:12 i:1 s:ben s:\"horn text\"\n" +
                "connect 16208 u:13 i:2 s:cat s:\"world text\" i:9\n" +
                "connect 12562 u:14 s:dan i:3 s:\"private text\"\n" +
                "connect 12578 s:eve i:4 s:\"guild text\"\n" +
                "connect 16180 s:fay i:5 s:\"group text\"\n" +
                "connect 16181 i:6 s:gus s:\"normal text\"\n";
            using (Session s = new Session(script))
            {
                var expected = new[]
                {
                    ("MAP_CHAT", "ann", "map text"), ("HORN_CHAT", "ben", "horn text"),
                    ("WORLD_CHAT", "cat", "world text"), ("PRIVATE_CHAT", "dan", "private text"),
                    ("GUILD_CHAT", "eve", "guild text"), ("GROUP_CHAT", "fay", "group text"),
                    ("NORMAL_CHAT", "gus", "normal text"),
                };
                foreach (var (name, sender, text) in expected)
                {
                    var chat = (Dictionary<object, object>)s.Event(name);
                    Assert.Equal(sender, chat["name"]);
                    Assert.Equal(text, chat["msg"]);
                }
                // The history must hold all seven in arrival order, the script's order, so index i
                // matches expected[i].
                var history = s.Client.mChatHistroy;
                Assert.Equal(7, history.Count);
                for (int i = 0; i < expected.Length; i++)
                {
                    Assert.Equal(expected[i].Item3, ((Dictionary<object, object>)history[i])["msg"]);
                }
            }
        }

        [Fact]
        public void ChatResultsAndAlertFireTheirEvents()
        {
            // Every result carries one string except private, which puts the target name first;
            // alert 16161 carries two ints and the text.
            string script =
                "connect 12545 s:r-map\n" +
                "connect 12561 s:bob s:r-private\n" +
                "connect 12593 s:r-group\n" +
                "connect 12577 s:r-guild\n" +
                "connect 12641 s:r-world\n" +
                "connect 12625 s:r-horn\n" +
                "connect 12609 s:r-normal\n" +
                "connect 16161 i:2 i:8 s:\"mind the gap\"\n";
            using (Session s = new Session(script))
            {
                // Single-string results fire with the string itself as payload, not a dictionary.
                Assert.Equal("r-map", s.Event("RES_MAP_CHAT"));
                var priv = (Dictionary<object, object>)s.Event("RES_PRIVATE_CHAT");
                Assert.Equal("bob", priv["targetname"]);
                Assert.Equal("r-private", priv["msg"]);
                Assert.Equal("r-group", s.Event("RES_GROUP_CHAT"));
                Assert.Equal("r-guild", s.Event("RES_GUILD_CHAT"));
                Assert.Equal("r-world", s.Event("RES_WORLD_CHAT"));
                Assert.Equal("r-horn", s.Event("RES_HORN_CHAT"));
                Assert.Equal("r-normal", s.Event("RES_NORMAL_CHAT"));
                var alert = (Dictionary<object, object>)s.Event("ALERT_NOTIFY");
                // Boxed values are compared by object equality, so lv and flags must be stored as
                // int; a uint 2 would not equal 2.
                Assert.Equal(2, alert["lv"]);
                Assert.Equal(8, alert["flags"]);
                Assert.Equal("mind the gap", alert["msg"]);
            }
        }

        [Fact]
        public void NpcAndTaskRequestsSendTheirIdsAndFields()
        {
            using (Session s = new Session(""))
            {
                // NpcTalk is passed int 501 but the expected body gives 501u, while ItemTalk's 12
                // and 34 stay ints. Ids: talk 13312, shop 13328, buy 13360, repair 13344, icon
                // talk 13316, item talk 13920, task click 13152, server script 15200.
                s.Client.NpcTalk(501, "talk-a");
                Assert.Equal(Session.Hex(501u, "talk-a"), s.Request(13312));
                s.Client.NpcShop(502u, 3);
                Assert.Equal(Session.Hex(502u, 3), s.Request(13328));
                s.Client.NpcBuy(503u, 1, 2, 77, 10200, 5);
                Assert.Equal(Session.Hex(503u, 1, 2, 77, 10200, 5), s.Request(13360));
                s.Client.NpcRepair(504u, 6, 30010, 1);
                Assert.Equal(Session.Hex(504u, 6, 30010, 1), s.Request(13344));
                s.Client.IconTalk("smith", "town", "icon-p");
                Assert.Equal(Session.Hex("smith", "town", "icon-p"), s.Request(13316));
                s.Client.ItemTalk(12, 34, "item-p");
                Assert.Equal(Session.Hex(12, 34, "item-p"), s.Request(13920));
                s.Client.TaskClick(1001, "task-p");
                Assert.Equal(Session.Hex(1001, "task-p"), s.Request(13152));
                s.Client.ServerScript("script-p");
                Assert.Equal(Session.Hex("script-p"), s.Request(15200));
            }
        }

        [Fact]
        public void NpcTalkWindowAndBuyCarryTheirFields()
        {
            // Talk is uint source id, two unchecked ints, title, text; the window message is id,
            // window id 7, an int and text; the buy result is npc id and result.
            string script =
                "connect 13313 u:501 i:1 i:2 s:Smith s:\"need a blade?\"\n" +
                "connect 13314 u:501 i:7 i:8 s:\"window text\"\n" +
                "connect 13361 u:501 i:1\n";
            using (Session s = new Session(script))
            {
                var talk = (Dictionary<object, object>)s.Event("NPC_TALK");
                // Compared as 501u, so srcid and npcid must be stored as uint, not int.
                Assert.Equal(501u, talk["srcid"]);
                Assert.Equal("Smith", talk["title"]);
                Assert.Equal("need a blade?", talk["msg"]);
                var window = (Dictionary<object, object>)s.Event("NPC_TALKWINDOW");
                Assert.Equal(7, window["windowid"]);
                Assert.Equal("window text", window["msg"]);
                var buy = (Dictionary<object, object>)s.Event("NPC_BUY");
                Assert.Equal(501u, buy["npcid"]);
                Assert.Equal(1, buy["result"]);
            }
        }

        [Fact]
        public void NpcShopStoresThePageGoodsOnTheMetNpc()
        {
            // MAP_MEET (16129) comes first so ghost 501 is known before the shop page lands; the
            // shop line is npc id, a title, page 2, good count 2, then seven ints per good.
            string script =
                "connect 16129 u:501 i:2 s:Smith i:0 i:0 i:0 i:0 i:10 i:20 i:4 i:100 i:100 i:0 i:0 i:0 i:0\n" +
                "connect 13329 u:501 s:wares i:2 i:2 i:0 i:71 i:10200 i:5 i:1 i:30 i:40 i:1 i:72 i:10300 i:9 i:2 i:15 i:15\n";
            using (Session s = new Session(script))
            {
                s.Event("MAP_MEET");
                var shop = (Dictionary<object, object>)s.Event("NPC_SHOP");
                Assert.Equal(2, shop["page"]);
                // Ghosts are keyed by the id as a string. Per good, good_id is the second int
                // (71), type_id the third (10300), number the fourth (9) and price the sixth (30).
                InterGhost npc = s.Client.mMap.mGhosts["501"];
                Assert.Equal(2, npc.mNpcGoodPage);
                Assert.Equal(2, npc.mNpcGoods.Count);
                Assert.Equal(71, npc.mNpcGoods[0].good_id);
                Assert.Equal(30, npc.mNpcGoods[0].price);
                Assert.Equal(10300, npc.mNpcGoods[1].type_id);
                Assert.Equal(9, npc.mNpcGoods[1].number);
            }
        }

        [Fact]
        public void TaskChangeStoresTheTaskAndTaskDespAddsItsText()
        {
            // The change line is id 1001, an int, four shorts, an int, name and short text; the
            // desp line is the id, a short state and the long text, and comes second so it updates
            // the task already stored.
            string script =
                "connect 16146 i:1001 i:3 h:2 h:4 h:5 h:6 i:7 s:\"Wolf hunt\" s:\"kill 5 wolves\"\n" +
                "connect 13137 i:1001 h:1 s:\"The wolves are in the east wood.\"\n";
            using (Session s = new Session(script))
            {
                var task = (InterTask)s.Event("TASK_CHANGE");
                // TASK_DESP's payload is just the task id.
                Assert.Equal(1001, s.Event("TASK_DESP"));
                var stored = (InterTask)s.Client.mMainCharacter.mTasks[1001];
                Assert.Same(task, stored);
                // The first short becomes mState (2), the last short mParam_3 (6), and the
                // trailing int mParam_4 (7).
                Assert.Equal(2, stored.mState);
                Assert.Equal(6, stored.mParam_3);
                Assert.Equal(7, stored.mParam_4);
                Assert.Equal("Wolf hunt", stored.mName);
                Assert.Equal("kill 5 wolves", stored.mShortDesp);
                Assert.Equal(1, stored.mDespState);
                Assert.Equal("The wolves are in the east wood.", stored.mDesp);
            }
        }
    }
}
