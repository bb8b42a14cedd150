/*
 * Checks how the client encodes requests for mounts, VIP, achievements, signing, the market,
 * ranking, hunting and treasure, and how it parses the matching server notifications. Request
 * tests go through Session.CheckRequests, which calls each client method on a session whose script
 * is empty and compares the body that arrives with Session.Hex of the arguments. Notification
 * tests put their replies on lines keyed 15120, call Ping to release them as one frame, and then
 * take the events by name. Session.Event removes each event it returns, so calling it twice for
 * the same name reads two successive messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    /// <summary>
    /// Most tests here need a connected client, so each one builds a Session that is disposed at
    /// the end of its using block.
    /// </summary>
    public class ServiceTests
    {
        // 12291 main character "me" with id 77 (also put in the map's ghosts).
        const string MainCharacter = "15120 12291 s:me u:77 i:0 i:0 i:0 i:0 i:0 i:0 i:0 u:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0\n";

        /// <summary>
        /// Returns n " i:0" tokens, which pad a message with fields these tests do not check. For
        /// example, Zeros(2) is " i:0 i:0", and n = 0 gives "".
        /// </summary>
        static string Zeros(int n)
        {
            return string.Concat(Enumerable.Repeat(" i:0", n));
        }

        [Fact]
        public void MountRequestsSendTheirFields()
        {
            // Each tuple gives a call, the request id it must send and the body it must carry. The
            // order matters because the body is taken from the first waiting request with that id.
            Session.CheckRequests(
                (c => c.OperatorMount(1, 4, 20000005), 16375, Session.Hex(1, 4, 20000005)),
                (c => c.GetMountDesp(30000002), 16378, Session.Hex(30000002)));
        }

        [Fact]
        public void MountDespThenChangeSetsMainCharacterMountAndGhostResource()
        {
            // 16372 describes mount type 20000005. It carries resource 6123, next exp u:900 and
            // upgrade type 20000006, then 39 ignored ints, then the name and the description.
            string desp = "15120 16372 i:20000005 i:6123 i:3 u:900 i:2 i:40 i:1 i:20000006 i:5" + Zeros(39) + " s:Horse s:\"fast horse\"\n";
            // 16373 sets the main character's mount: index 4, type 20000005, sub level 3, exp
            // u:250 and add_hp 88, followed by 18 ignored ints.
            string change = "15120 16373 i:1 i:4 i:20000005 i:3 u:250 i:88" + Zeros(18) + "\n";
            // The main character line comes first so that character 77 exists and is in the map's
            // ghosts before the mount change refers to it. The description comes before the change
            // so the resource id is known when the change is applied.
            using (Session s = new Session(MainCharacter + desp + change))
            {
                s.Client.Ping(null, null);
                s.Event("NOTIFY_MOUNT_DESP");
                // PLAYER_CHANGE carries the main character's id as a uint, hence 77u.
                Assert.Equal(77u, s.Event("PLAYER_CHANGE"));
                s.Event("NOTIFY_MOUNT_CHANGE");
                InterMountDef def = s.Client.mMountDesp[20000005];
                Assert.Equal((6123, 900u, 20000006, "Horse", "fast horse"), (def.mResource_id, def.mNextExp, def.mUp_to_type_id, def.mName, def.mDesp));
                // GetPhase is static and works from the type id alone, and 20000005 is expected to
                // give phase 2.
                Assert.Equal(2, InterMountDef.GetPhase(def.mType_id));
                InterMount m = s.Client.mMainCharacter.mMounts;
                Assert.Equal((4, 20000005, 3, 250u, 88), (m.mIndexId, m.mTypeId, m.mSubLevelNum, m.mUExp, m.mAdd_hp));
                // The mount change also copies the description's resource id 6123 onto ghost "77".
                // This only works because NOTIFY_MOUNT_DESP was parsed earlier in the frame.
                Assert.Equal(6123, s.Client.mMap.mGhosts["77"].mMount);
            }
        }

        [Fact]
        public void OperatorMountMountsGhostOrReportsDismount()
        {
            // Each 16376 gives a ghost id and a resource id. Resource 6123 mounts ghost 55 with
            // flags 0, and resource 0 reports flags 1 for ghost 56.
            using (Session s = new Session("15120 16376 i:55 i:6123\n15120 16376 i:56 i:0\n"))
            {
                s.Client.Ping(null, null);
                var on = (Dictionary<string, int>)s.Event("NOTIFY_OPERATOR_MOUNT");
                var off = (Dictionary<string, int>)s.Event("NOTIFY_OPERATOR_MOUNT");
                Assert.Equal((55, 0), (on["id"], on["flags"]));
                Assert.Equal((56, 1), (off["id"], off["flags"]));
                Assert.Equal(6123, s.Client.mMap.mGhosts["55"].mMount);
                // The dismount for the unknown id 56 must not create a ghost entry.
                Assert.False(s.Client.mMap.mGhosts.ContainsKey("56"));
            }
        }

        [Fact]
        public void VipGiftAchievementAndSignRequestsSendTheirFields()
        {
            // Calls without parameters, such as GetVipGift and OpenAchieve, must send an empty
            // body, hence "".
            Session.CheckRequests(
                (c => c.GetVipinfo(3), 16262, Session.Hex(3)),
                (c => c.GetVipGift(), 16264, ""),
                (c => c.ReqToBeVip(2), 16267, Session.Hex(2)),
                (c => c.ReqToDraw(1, 2, 3), 16271, Session.Hex(1, 2, 3)),
                (c => c.ReqToBuyVip(5), 16269, Session.Hex(5)),
                (c => c.GetDailySignGift(), 16292, ""),
                (c => c.ReqAch(7), 13493, Session.Hex(7)),
                (c => c.ReqAchGift(8), 13495, Session.Hex(8)),
                (c => c.OpenAchieve(), 13088, ""),
                (c => c.GetGift(9), 16280, Session.Hex(9)),
                (c => c.GetReward(10), 13491, Session.Hex(10)),
                (c => c.ShowPanel(11), 16278, Session.Hex(11)),
                (c => c.ReqOpenPanel(12), 16234, Session.Hex(12)));
        }

        [Fact]
        public void VipMessagesFireTheirEvents()
        {
            // Five VIP messages arrive in one frame, and each one raises its own event with a
            // dictionary argument.
            string script = "15120 16263 i:4 i:1000 i:500 s:gold\n15120 16266 i:3\n15120 16304 i:1\n15120 16268 i:6\n15120 13489 i:5\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                var info = (Dictionary<object, object>)s.Event("NOTIFY_VIP_INFO");
                Assert.Equal(new object[] { 4, 1000, 500, "gold" }, new[] { info["level"], info["nextreq"], info["levelreq"], info["desp"] });
                Assert.Equal(3, ((Dictionary<object, object>)s.Event("NOTIFY_IF_VIP"))["level"]);
                Assert.Equal(1, ((Dictionary<object, object>)s.Event("NOTIFY_VIPDRAW_STATUS"))["draw"]);
                Assert.Equal(6, ((Dictionary<object, object>)s.Event("NOTIFY_HAVE_VIP_PROPS"))["havevipprop"]);
                Assert.Equal(5, ((Dictionary<object, object>)s.Event("NOTIFY_VIP_CHANGE"))["level"]);
                // Besides raising its event, NOTIFY_VIP_CHANGE must store level 5 on the main
                // character.
                Assert.Equal(5, s.Client.mMainCharacter.mVip);
            }
        }

        [Fact]
        public void AchievementAndSignMessagesFireTheirEvents()
        {
            // 13494 is an achievement result with two list entries (101, 1, 50) and (102, 0, 7).
            // 16291 carries online time 3600, continuous days 6, sign ok 1 and signed today 0.
            string script = "15120 16256 i:31 i:20\n15120 13494 i:2 i:2 i:300 i:9 i:1 i:2 i:3 i:4 i:101 i:1 i:50 i:102 i:0 i:7\n"
                + "15120 13496 i:12\n15120 16291 i:3600 i:6 i:1 i:0\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                var done = (Dictionary<object, object>)s.Event("NOTIFY_ACHIEVE_DONE");
                Assert.Equal((31, 20), ((int)done["aid"], (int)done["ap"]));
                var res = (Dictionary<object, object>)s.Event("RES_ACH_RES");
                // Type 2, total points 300, count 9 and pd 4 come from the leading ints of 13494.
                Assert.Equal((2, 300, 9, 4), ((int)res["type"], (int)res["totalpoint"], (int)res["countnum"], (int)res["pd"]));
                // listres is a List<object> whose items are dictionaries keyed mId, mState and
                // mParam, in message order.
                var list = ((List<object>)res["listres"]).Cast<Dictionary<object, object>>().ToList();
                Assert.Equal(new object[] { 101, 1, 50, 102, 0, 7 }, list.SelectMany(d => new[] { d["mId"], d["mState"], d["mParam"] }));
                Assert.Equal(12, ((Dictionary<object, object>)s.Event("NOTIFY_ACH_COUNT"))["countnum"]);
                var sign = (Dictionary<object, object>)s.Event("SIGN_TIME");
                Assert.Equal(new object[] { 3600, 6, 1, 0 }, new[] { sign["online_time_today"], sign["continuous_sign_day"], sign["is_sign_ok"], sign["is_signed_today"] });
            }
        }

        [Fact]
        public void ShowGiftListAsksForEachItemDescription()
        {
            // The item name field "Sword,Ring" is one comma-separated string.
            using (Session s = new Session("15120 16279 i:2 s:Sword,Ring i:1\n"))
            {
                s.Client.Ping(null, null);
                var gift = (Dictionary<object, object>)s.Event("NOTIFY_SHOW_GIFT_LIST");
                Assert.Equal(new object[] { 2, "Sword,Ring", 1 }, new[] { gift["type"], gift["itemname"], gift["stat"] });
                // The client splits the names on the comma and sends one 13968 request per name
                // with body (0, name, 1). Request removes each line it returns, so the second call
                // gets Ring.
                Assert.Equal(Session.Hex(0, "Sword", 1), s.Request(13968));
                Assert.Equal(Session.Hex(0, "Ring", 1), s.Request(13968));
            }
        }

        [Fact]
        public void MarketRankingHuntAndTreasureRequestsSendTheirFields()
        {
            Session.CheckRequests(
                (c => c.ChangeConsignSellStatus(1, 6, 2, 900), 16293, Session.Hex(1, 6, 2, 900)),
                (c => c.ReqConsignBuyItem(11, 12), 16297, Session.Hex(11, 12)),
                (c => c.ReqGetConsignMoney(), 16299, ""),
                (c => c.ReqGetConsignBuyInfo(3, 2, "sword", "bob", 1, 4), 16295, Session.Hex(3, 2, "sword", "bob", 1, 4)),
                (c => c.GetChartInfo(5, 1), 15184, Session.Hex(5, 1)),
                (c => c.PushHuntLifeReq(2, 8), 16284, Session.Hex(2, 8)),
                (c => c.FindTreasure(10), 13440, Session.Hex(10)),
                (c => c.GetFromTreasuresDepot(3, 1), 13456, Session.Hex(3, 1)),
                (c => c.SortTreasureDepot(1), 13904, Session.Hex(1)));
        }

        [Fact]
        public void ConsignStatusChangeStoresNewUpdatesKnownAndRemovesStatusThree()
        {
            // Each 16294 message gives an item id, remaining time, money type, money number and
            // status. Item 6 is added and then updated, item 7 arrives with status 3 and is never
            // kept, and item 8 is added and then removed by status 3.
            string script = "15120 16294 i:6 i:3600 i:1 i:900 i:1\n15120 16294 i:7 i:10 i:2 i:50 i:3\n15120 16294 i:6 i:1800 i:2 i:800 i:2\n"
                + "15120 16294 i:8 i:60 i:1 i:10 i:1\n15120 16294 i:8 i:0 i:1 i:10 i:3\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                // One event fires per message, so five waits guarantee that all five messages have
                // been applied.
                for (int i = 0; i < 5; i++) s.Event("CONSIGN_ITEM_STATUS_CHANGE");
                Dictionary<object, object> info = s.Client.mMainCharacter.mConsignSellItemsInfo;
                // Only item 6 remains, holding its second values (1800, 2, 800, 2), not its first
                // ones (3600, 1, 900, 1).
                Assert.Equal(new object[] { 6 }, info.Keys);
                var item = (Dictionary<object, object>)info[6];
                Assert.Equal(new object[] { 1800, 2, 800, 2 }, new[] { item["mRemainTime"], item["mMoneyType"], item["mMoneyNum"], item["mItemStatus"] });
            }
        }

        [Fact]
        public void GameParamsOfflineExpProsperityLimitAndSessionClose()
        {
            // 16200 carries the 23 ints 101 to 123, so each game parameter field can be checked
            // against its position.
            string param = "15120 16200" + string.Concat(Enumerable.Range(1, 23).Select(i => " i:" + (100 + i))) + "\n";
            // 16229 holds the offline values, 16232 prosperity 300 and next 1000, 16226 limit
            // level 45 and time 180 with text, and 16209 the close reason.
            string script = param + "15120 16229 i:7200 i:3600 i:36000 i:5000 i:10 i:20 i:40\n15120 16232 i:300 i:1000\n"
                + "15120 16226 i:45 i:180 s:\"limit on\"\n15120 16209 s:kicked\n";
            using (Session s = new Session(script))
            {
                InterClient c = s.Client;
                c.Ping(null, null);
                // 16200 and 16229 are read earlier in the same frame, so they are applied before
                // the events that are waited for here.
                s.Event("PROSPERITY_CHANGE");
                Assert.Equal("limit on", s.Event("CHINA_LIMIT_LV"));
                Assert.Equal("kicked", s.Event("SESSION_CLOSED"));
                // The fields are listed in the order the 16200 ints fill them. The first int, 101,
                // goes to mMaxMagicAnti and the last, 123, to mMaxWarEmailNum.
                Assert.Equal(new[] { 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122, 123 },
                    new[] { c.mMaxMagicAnti, c.mWalkSpeedWarriorClientParam, c.mStandRelivePrice, c.mChartOpenLimitLevel, c.mAddDepotPrice,
                        c.mGemStoneFusionNum, c.mUpStoneMaxLevel, c.mGemStoneMaxLevel, c.mGemStoneDebrislType, c.mGemStoneTypeMax,
                        c.mFusionPriorityBindFlag, c.mDieDropBagProb, c.mDieDropLoadProb, c.mDirectFlyPrice, c.mProtectItemPrice,
                        c.mProtectItemProbMax, c.mProtectItemProb, c.mProtectItemAdd, c.mPlayerNameHeight, c.mNpcNameHeight,
                        c.mUpstoneSuitSetMinLevel, c.mTradeLimitVcoinDay, c.mMaxWarEmailNum });
                Assert.Equal(new[] { 7200, 3600, 36000, 5000, 10, 20, 40 },
                    new[] { c.mOfflineTime, c.mOfflineTimeValide, c.mOfflineTimeValideMax, c.mOfflineExp, c.mOfflinePrice1, c.mOfflinePrice2, c.mOfflinePrice4 });
                // The client stores the 16226 ints on itself, while the CHINA_LIMIT_LV event
                // carries only the text.
                Assert.Equal((300, 1000, 45, 180), (c.mProsperity, c.mProsperityNext, c.mChinaLimitLv, c.mChinaLimitTime));
            }
        }
    }
}
