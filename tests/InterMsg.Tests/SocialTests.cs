/*
 * Checks the social features: requests for guilds, groups, friends and mail, and how their
 * notifications fill the main character, the guild list and the map's ghosts. Notification replies
 * are keyed 15120 and released as one frame by a Ping. Earlier lines in a frame create the guild,
 * ghost or character that later lines update, so the order of the lines matters. Each test waits
 * for the event of the last message it needs before reading state.
 */
using System;
using System.Collections.Generic;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    /// <summary>
    /// Most tests read mMainCharacter, mGuildList or mMap.mGhosts after the events have been taken.
    /// </summary>
    public class SocialTests
    {
        // 16129 map meet of a ghost with that id and name (the rest zeros).
        static string Meet(uint id, string name)
        {
            // Builds a 16129 reply that puts a ghost with this uint id and name into the map. The
            // remaining fields are zeros.
            return "15120 16129 u:" + id + " i:0 s:" + name + " i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0\n";
        }

        [Fact]
        public void GuildRequestsSendTheirIdsAndFields()
        {
            // Chinese guild and member names check that strings are sent as UTF-8 with a trailing
            // 0 byte.
            Session.CheckRequests(
                (c => c.ListGuild(3), 14080, Session.Hex(3)),
                (c => c.CreateGuild("龙门", 1), 14112, Session.Hex("龙门", 1)),
                (c => c.JoinGuild("龙门", 2), 14128, Session.Hex("龙门", 2)),
                (c => c.LeaveGuild(), 14256, ""),
                (c => c.SetGuildInfo("龙门", "desp", "notice"), 14144, Session.Hex("龙门", "desp", "notice")),
                (c => c.GetGuildInfo("龙门", 5), 14096, Session.Hex("龙门", 5)),
                (c => c.ListGuildMember("龙门", 101), 14160, Session.Hex("龙门", 101)),
                (c => c.ListGuildEnemy("龙门"), 14176, Session.Hex("龙门")),
                (c => c.ListGuildFriend("龙门"), 14192, Session.Hex("龙门")),
                (c => c.ChangeGuildMemberTitle("龙门", "阿三", -1), 14208, Session.Hex("龙门", "阿三", -1)),
                (c => c.ChangeEnemyGuild("龙门", "虎帮", 1), 14224, Session.Hex("龙门", "虎帮", 1)),
                (c => c.ChangeGuildSet("龙门", 7u), 16399, Session.Hex("龙门", 7u)),
                (c => c.Donate(9), 16259, Session.Hex(9)),
                (c => c.ActGuildMasterAuth(4), 14194, Session.Hex(4)),
                (c => c.ReqGuildShop(2), 16337, Session.Hex(2)),
                (c => c.GuildBuy(2, 3, 4), 16341, Session.Hex(2, 3, 4)));
        }

        [Fact]
        public void GroupAndFriendRequestsSendTheirIdsAndFields()
        {
            Session.CheckRequests(
                (c => c.FriendChange("阿三", 2), 14592, Session.Hex("阿三", 2)),
                (c => c.FriendFresh(), 14608, ""),
                (c => c.GroupDisband(), 14465, ""),
                (c => c.GroupPickMode(), 14448, ""),
                (c => c.GroupKickMember("阿四"), 14464, Session.Hex("阿四")),
                (c => c.FastTeam("阿五"), 16371, Session.Hex("阿五")));
        }

        [Fact]
        public void MailRequestsSendTheirIdsAndIndex()
        {
            // OpenMail takes no parameters and must send an empty body.
            Session.CheckRequests(
                (c => c.OpenMail(), 16363, ""),
                (c => c.GetMailTitle(4), 16365, Session.Hex(4)),
                (c => c.GetMailData(5), 16367, Session.Hex(5)),
                (c => c.GetMailItem(6), 16369, Session.Hex(6)));
        }

        [Fact]
        public void GuildInfoFillsMainCharacterAndGetGuildInfoFillsTheGuild()
        {
            // 16152 sets the main character's guild: name, title 3, guild donation 500, member
            // donation 40 and set u:9. 14097 fills the guild entry keyed "龙门" in mGuildList.
            string script =
                "15120 16152 s:龙门 i:3 i:500 i:40 u:9\n" +
                "15120 14097 s:龙门 i:12 s:desp s:\"open all day\" i:800 s:老大 i:60 i:45 i:4 i:1 i:50 i:9000 i:1200 u:6\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                // GUILD_INFO is taken first, then GET_GUILD_INFO for the later message in the same
                // frame.
                s.Event("GUILD_INFO");
                s.Event("GET_GUILD_INFO");
                InterCharacter me = s.Client.mMainCharacter;
                Assert.Equal(("龙门", 3, 500, 40, 9u), (me.mGuildName, me.mGuildTitle, me.GuildDonation, me.MemberDonation, me.mGuildSet));
                InterGuild g = s.Client.mGuildList["龙门"];
                Assert.Equal((12, "desp", "open all day", 800, "老大", 60, 45), (g.mMemberNumber, g.mDesp, g.mNotice, g.mDonation, g.mMasterName, g.mMydonation, g.mMasterLevel));
                Assert.Equal((4, 1, 50, 9000, 1200, 6u), (g.mLevel, g.IsKingGuild, g.Member_Max, g.mGuildPower, g.mNextLevelDonation, g.guild_set));
            }
        }

        [Fact]
        public void GuildMemberEnemyAndFriendListsFillTheGuild()
        {
            // 14097 creates the guild first so the list messages have an entry to fill. In 14161,
            // the h: fields are read as shorts, and the second int (101 or 100) decides which
            // member map receives the entry: 阿三 goes to real members and 阿四 to entering members.
            string script =
                "15120 14097 s:龙门 i:2 s: s: i:0 s: i:0 i:0 i:0 i:0 i:0 i:0 i:0 u:0\n" +
                "15120 14161 s:龙门 i:101 i:1 s:阿三 h:2 h:1 h:0 h:3 h:55 i:1700 i:4 i:300 i:1\n" +
                "15120 14161 s:龙门 i:100 i:1 s:阿四 h:0 h:0 h:1 h:1 h:20 i:1800 i:0 i:0 i:0\n" +
                "15120 14177 s:龙门 i:2 s:虎帮 s:狼帮\n" +
                "15120 14193 s:龙门 i:1 s:鹰帮\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                // 14193 is the last message in the frame, so its event means that every earlier
                // list has been stored.
                s.Event("LIST_GUILD_FRIEND");
                InterGuild g = s.Client.mGuildList["龙门"];
                var real = (Dictionary<object, object>)g.mRealMembers["阿三"];
                // Title, online and level are stored as shorts, so they must be unboxed as short
                // before comparing.
                Assert.Equal(((short)2, (short)1, (short)55, 1700, 300), ((short)real["title"], (short)real["online"], (short)real["level"], (int)real["lasttime"], (int)real["donation"]));
                Assert.Equal(new object[] { "阿四" }, g.mEnteringMembers.Keys);
                Assert.Equal(new object[] { "虎帮", "狼帮" }, g.mEnemys.Keys);
                Assert.Equal(new object[] { "鹰帮" }, g.mFriends.Keys);
            }
        }

        [Fact]
        public void GuildListIsClearedThenAdded()
        {
            // The old guild is added first. Then 16241 clears the list, 16243 adds 龙门, and 16242
            // raises LIST_GUILD.
            string script =
                "15120 14097 s:旧帮 i:2 s: s: i:0 s: i:0 i:0 i:0 i:0 i:0 i:0 i:0 u:0\n" +
                "15120 16241\n" +
                "15120 16243 s:龙门 i:12 i:60 s:老大 i:800 i:4 i:1 i:50 u:6\n" +
                "15120 16242\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                s.Event("LIST_GUILD");
                // Assert.Single shows that the clear removed 旧帮 before 龙门 was added.
                InterGuild g = Assert.Single(s.Client.mGuildList).Value;
                Assert.Equal(("龙门", 12, 60, "老大", 800, 4, 1, 50, 6u), (g.mName, g.mMemberNumber, g.mMasterLevel, g.mMasterName, g.mDonation, g.mLevel, g.IsKingGuild, g.Member_Max, g.guild_set));
            }
        }

        [Fact]
        public void GuildShopFillsGoodsUpdatesOneAndRequestClearsThem()
        {
            // 16338 gives two goods of seven ints each, for example (1, 502, 60, 2, 0, 0, 4) for
            // the second one. 16340 then updates page 1, index 1 to item 502 with count 9.
            string script =
                "15120 16338 i:77 i:2 i:0 i:501 i:30 i:1 i:2 i:5 i:3 i:1 i:502 i:60 i:2 i:0 i:0 i:4\n" +
                "15120 16340 i:77 i:1 i:1 i:502 i:9\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                var sent = (Dictionary<object, InterGoods>)s.Event("NOTIFY_GUILD_SHOP");
                var update = (Dictionary<string, int>)s.Event("NOTIFY_GUILD_SHOP_UPDATE");
                var goods = s.Client.mMainCharacter.mGuildGoods;
                InterGoods second = (InterGoods)goods[1];
                // The NOTIFY_GUILD_SHOP argument and mGuildGoods both hold the two goods. The
                // second good has type 502, price 60, price type 2 and need 4.
                Assert.Equal((2, 2, 502, 60, 2, 4), (goods.Count, sent.Count, second.type_id, second.price, second.price_type, second.need_param));
                Assert.Equal((5, 3), (((InterGoods)goods[0]).limit_param, ((InterGoods)goods[0]).need_param));
                Assert.Equal((1, 1, 502, 9), (update["page"], update["index"], update["itemid"], update["num"]));
                // Sending the shop request clears the stored goods locally, so the same goods list
                // is empty right after the call.
                s.Client.ReqGuildShop(1);
                Assert.Empty(goods);
            }
        }

        [Fact]
        public void GuildLevelUpdatesTheMainCharactersGuild()
        {
            // 16152 makes 龙门 the main character's guild and 14097 creates it. 16356 must then
            // apply level 5, donation 4321 and a member cap of 70 to that guild.
            string script =
                "15120 16152 s:龙门 i:0 i:0 i:0 u:0\n" +
                "15120 14097 s:龙门 i:2 s: s: i:100 s: i:0 i:0 i:1 i:0 i:20 i:0 i:0 u:0\n" +
                "15120 16356 i:5 i:4321 i:70\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                s.Event("NOTIFY_GUILD_LEVEL");
                InterGuild g = s.Client.mGuildList["龙门"];
                Assert.Equal((5, 4321, 70), (g.mLevel, g.mDonation, g.Member_Max));
            }
        }

        [Fact]
        public void GhostGuildInfoSetsMetAndUnmetGhostsGuild()
        {
            // Ghost 501 is met first. The 16153 message for 501 updates that ghost, and the one
            // for the never-met 502 must create a ghost entry.
            string script = Meet(501, "阿三") +
                "15120 16153 u:501 s:龙门 i:2\n" +
                "15120 16153 u:502 s:虎帮 i:1\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                var info = (Dictionary<object, object>)s.Event("GHOST_GUILD_INFO");
                s.Event("GHOST_GUILD_INFO");
                Assert.Equal("龙门", info["guild_name"]);
                // The met ghost keeps its name 阿三 and gains guild 龙门 with title 2.
                InterGhost met = s.Client.mMap.mGhosts["501"], other = s.Client.mMap.mGhosts["502"];
                Assert.Equal(("阿三", "龙门", 2), (met.mName, met.mGuildName, met.mGuildTitle));
                Assert.Equal(("虎帮", 1), (other.mGuildName, other.mGuildTitle));
            }
        }

        [Fact]
        public void FriendChangeAddsUpdatesAndRemovesFriends()
        {
            // Each 14593 gives a name and then an action code. Here 1 adds, 2 updates and -1
            // removes, followed by title, online state, level, reborn level, another int and
            // combat value. 14609 raises RES_FRIEND_FRESH.
            string script =
                "15120 14593 s:阿三 i:1 i:1 i:2 i:40 i:0 i:1 i:900\n" +
                "15120 14593 s:阿四 i:1 i:0 i:1 i:30 i:0 i:0 i:500\n" +
                "15120 14593 s:阿三 i:2 i:0 i:2 i:41 i:1 i:1 i:950\n" +
                "15120 14593 s:阿四 i:-1 i:0 i:0 i:0 i:0 i:0 i:0\n" +
                "15120 14609\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                s.Event("RES_FRIEND_FRESH");
                // After 阿四 is removed, only 阿三 remains, holding the values from its update
                // message.
                var friend = (Dictionary<object, object>)Assert.Single(s.Client.mMainCharacter.mFriends).Value;
                Assert.Equal(("阿三", 2, 0, 41, 1, 950), ((string)friend["name"], (int)friend["title"], (int)friend["online_state"], (int)friend["level"], (int)friend["rebornlevel"], (int)friend["comat_effectiveness"]));
            }
        }

        [Fact]
        public void GroupInfoFillsMembersAndGroupStateSetsTheirStateHpMp()
        {
            // 16163 gives group id 8, pick mode 1, the group name, the leader and two members,
            // each with name, level, job, gender and combat value. 16164 then gives eight ints per
            // member, matched to the members by position.
            string script =
                "15120 16163 i:8 i:1 s:小队 s:阿三 i:2 s:阿三 i:40 i:1 i:0 i:2 i:0 i:900 s:阿四 i:30 i:2 i:1 i:0 i:1 i:500\n" +
                "15120 16164 i:8 i:2 i:1 i:90 i:10 i:100 i:20 i:41 i:0 i:910 i:0 i:70 i:5 i:80 i:30 i:31 i:1 i:510\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                s.Event("GROUP_INFO_CHANGE");
                s.Event("GROUP_STATE");
                InterCharacter me = s.Client.mMainCharacter;
                Assert.Equal((8, 1, "小队", "阿三", 2), (me.mGroupID, me.mGroupPickMode, me.mGroupName, me.mGroupLeader, me.mGroupMembers.Count));
                var second = me.mGroupMembers[1];
                Assert.Equal(("阿四", 30, 2, 1), ((string)second["name"], (int)second["levels"], (int)second["jobs"], (int)second["genders"]));
                // The first member's state 1, hp 90 and mp 10 come from its block in 16164.
                Assert.Equal((1, 90, 10), ((int)me.mGroupMembers[0]["state"], (int)me.mGroupMembers[0]["hp"], (int)me.mGroupMembers[0]["mp"]));
                // The state message overwrites the second member's combat value, which was 500
                // from the group info, with 510.
                Assert.Equal((0, 70, 5, 80, 510), ((int)second["state"], (int)second["hp"], (int)second["mp"], (int)second["mhp"], (int)second["comat_effectiveness"]));
            }
        }

        [Fact]
        public void GroupInfoAgainKeepsKnownMembersStateAndTakesNewOnes()
        {
            // a and b are the member blocks for 阿三 and 阿四 inside a 16163 group info.
            string a = " s:阿三 i:40 i:1 i:0 i:2 i:0 i:900", b = " s:阿四 i:30 i:2 i:1 i:0 i:1 i:500";
            // The group grows from one member to two, state arrives for one member only, and then
            // the same two-member info arrives again.
            string script =
                "15120 16163 i:8 i:1 s:小队 s:阿三 i:1" + a + "\n" +
                "15120 16163 i:8 i:1 s:小队 s:阿三 i:2" + a + b + "\n" +
                "15120 16164 i:8 i:1 i:1 i:90 i:10 i:100 i:20 i:41 i:0 i:910\n" +
                "15120 16163 i:8 i:1 s:小队 s:阿三 i:2" + a + b + "\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                for (int i = 0; i < 3; i++) s.Event("GROUP_INFO_CHANGE");
                // Receiving group info again for known members must not make the client drop the
                // connection.
                Assert.False(s.Fired("NOTIFY_DISCONNECT"));
                var members = s.Client.mMainCharacter.mGroupMembers;
                Assert.Equal("阿四", (string)members[1]["name"]);
                // The repeated group info keeps 阿三's state, hp and mp from 16164 and does not wipe
                // them.
                Assert.Equal((2, 1, 90, 10), (members.Count, (int)members[0]["state"], (int)members[0]["hp"], (int)members[0]["mp"]));
                // 阿四 never received a state, so its member dictionary has no "state" key.
                Assert.False(members[1].ContainsKey("state"));
            }
        }

        [Fact]
        public void GroupJoinAndInviteNotificationsAndTeamInfo()
        {
            // Ghost 601 is met first so that 16230 can set its team id 3 and team name 红队. The
            // TEAM_INFO event carries the ghost id.
            string script = Meet(601, "阿五") +
                "15120 16177 s:阿三\n" +
                "15120 16178 s:阿四 i:8\n" +
                "15120 16230 i:601 i:3 s:红队\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                Assert.Equal("阿三", s.Event("JOIN_GROUP_TO_LEADER"));
                var invite = (Dictionary<object, object>)s.Event("INVITE_GROUP_TO_MEMBER");
                Assert.Equal(("阿四", 8), ((string)invite["leader_name"], (int)invite["group_id"]));
                Assert.Equal(601, s.Event("TEAM_INFO"));
                InterGhost ghost = s.Client.mMap.mGhosts["601"];
                Assert.Equal((3, "红队"), (ghost.mTeamID, ghost.mTeamName));
            }
        }

        [Fact]
        public void MailListTitleDataAndItemNotifications()
        {
            // 16364 lists two mails, each with index, state, time and content type. 16368 gives
            // the content, index 5, an int, the receive time and two items of type, count and
            // flag. 16370 gives index, open state and new state.
            string script =
                "15120 16364 i:2 i:4 i:0 i:1700000000 i:1 i:5 i:1 i:1700000100 i:2\n" +
                "15120 16366 i:4 i:0 s:\"Welcome back\"\n" +
                "15120 16368 s:\"gift for you\" i:5 i:1 i:1700000100 i:2 i:10200 i:3 i:1 i:10300 i:1 i:0\n" +
                "15120 16370 i:5 i:1 i:0\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                var mails = (List<Dictionary<string, int>>)s.Event("NOTIFY_MAIL");
                // The second mail entry must keep its own values: index 5, state 1, time
                // 1700000100 and content type 2.
                Assert.Equal((2, 5, 1, 1700000100, 2), (mails.Count, mails[1]["index"], mails[1]["istate"], mails[1]["mailtime"], mails[1]["content_type"]));
                var title = (Dictionary<string, object>)s.Event("NOTIFY_MAIL_TITLE");
                Assert.Equal((4, 0, "Welcome back"), ((int)title["index"], (int)title["istate"], (string)title["strTitle"]));
                var data = (Dictionary<string, object>)s.Event("NOTIFY_MAIL_DATA");
                var items = (List<Dictionary<string, int>>)data["items"];
                Assert.Equal(("gift for you", 5, 1700000100, 2), ((string)data["strContent"], (int)data["index"], (int)data["recivetime"], items.Count));
                // Items keep their message order, so the first one is 10200 with count 3 and flag
                // 1.
                Assert.Equal((10200, 3, 1), (items[0]["type_id"], items[0]["num"], items[0]["flag"]));
                var item = (Dictionary<string, int>)s.Event("NOTIFY_MAIL_ITEM");
                Assert.Equal((5, 1, 0), (item["index"], item["openstate"], item["mailnewstate"]));
            }
        }

        [Fact]
        public void NewMailAndDeletedMailsNotifications()
        {
            // 16361 announces mail 9 with its title and content type 2. 16362 gives a count of 2
            // followed by the indexes 4 and 5.
            string script =
                "15120 16361 i:9 s:\"New gift\" i:2\n" +
                "15120 16362 i:2 i:4 i:5\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                var mail = (Dictionary<string, object>)s.Event("NOTIFY_NEW_MAIL");
                Assert.Equal((9, "New gift", 2), ((int)mail["index"], (string)mail["strTitle"], (int)mail["content_type"]));
                var deleted = (Dictionary<string, object>)s.Event("NOTIFY_DELETE_MESSAGES");
                Assert.Equal(2, deleted["size"]);
                // The deleted indexes arrive as a List<int> in message order.
                Assert.Equal(new[] { 4, 5 }, (List<int>)deleted["index"]);
            }
        }
    }
}
