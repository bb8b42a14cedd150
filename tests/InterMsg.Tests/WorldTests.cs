/*
 * Tests map, movement, skill and combat handling by replaying a scripted Session and checking
 * client state, events and sent requests. Enter creates the main character and enters map m1, Meet
 * builds a 16129 line that makes a ghost appear, and Arg reads one key from an event's dictionary
 * argument. Lines led by "connect" are read without any request, while other lines are read after
 * the tests send the request whose id leads the line or call Ping. Checks then look at
 * s.Client.mMap, s.Client.mMainCharacter, or the payload that s.Request returns for a message id.
 */
using System.Collections.Generic;
using System.Threading;
using InterMsg;
using MyTool;
using Xunit;

namespace InterMsg.Tests
{
    public class WorldTests
    {
        // 12291 main character "hero" id 7 at (10,20), then 16128 map m1 with it at (33,44).
        const string Enter = "connect 12291 s:hero u:7 i:10 i:20 i:3 i:0 i:0 i:0 i:0 u:0 i:30 i:500 i:500 i:50 i:50"
            + " i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0\n"
            + "connect 16128 s:m1 i:33 i:44 i:2 i:5 s:m1.map s:Bichi i:3 i:0 i:2\n";

        /// <summary>
        /// The fields are id, type, name, four zeros, x, y, 4, hp, 100, three zeros and 90. The map
        /// test reads the 100 back as mMaxHp. For example, Meet(900, 502, "wolf", 50, 60, 80)
        /// places ghost 900 at (50,60) with hp 80.
        /// </summary>
        static string Meet(uint id, int type, string name, int x, int y, int hp)
        {
            return "connect 16129 u:" + id + " i:" + type + " s:" + name + " i:0 i:0 i:0 i:0 i:" + x + " i:" + y
                + " i:4 i:" + hp + " i:100 i:0 i:0 i:0 i:90\n";
        }

        /// <summary>
        /// The argument is cast to Dictionary&lt;object, object&gt;, so an event whose argument has
        /// another type throws InvalidCastException, and a missing key throws KeyNotFoundException.
        /// </summary>
        static object Arg(object dict, string key)
        {
            return ((Dictionary<object, object>)dict)[key];
        }

        // 16135 player change: id, old cloth, cloth, time (x100 ms), weapon, wing, effect, equip effect, 5 ints.
        // Both ghosts are new, so only the timer's restore of 900 fires PLAYER_CHANGE.
        [Fact]
        public void TimedLookChangeIsUndoneOnItsOwnGhost()
        {
            string script = "15120 16135 u:900 i:11 i:12 i:1 i:21 i:0 i:31 i:41 i:0 i:0 i:0 i:0 i:0\n"
                + "15120 16135 u:901 i:0 i:50 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0\n";
            using (Session s = new Session(script))
            {
                s.Client.Ping(null, null);
                Assert.Equal(900u, s.Event("PLAYER_CHANGE"));
                // Undoing the timed change also makes the client send request 16302 with a single
                // int payload of 1.
                Assert.Equal(Session.Hex(1), s.Request(16302));
                // Ghost 900 has its cloth set back to the old value 11, while ghost 901, whose
                // time is 0, keeps 50.
                Assert.Equal((11, 50), (s.Client.mMap.mGhosts["900"].mCloth, s.Client.mMap.mGhosts["901"].mCloth));
            }
        }

        [Fact]
        public void MapEnterMeetByeLeaveKeepOnlyCurrentMapParts()
        {
            // Wolf 900 is met twice, so the second line updates it to (51,61) with hp 70 instead
            // of adding a second ghost. Bob 901 is met and then removed by 16131. The 16168
            // connection, 16169 safe area and 16228 npc lines for m2 are dropped, and only the
            // lines for m1 are kept.
            string script = Enter + Meet(900, 502, "wolf", 50, 60, 80) + Meet(900, 502, "wolf", 51, 61, 70)
                + Meet(901, 501, "bob", 1, 1, 10) + "connect 16131 u:901\n"
                + "connect 16168 s:m2 s:m3 s:Far i:1 i:1 i:2 i:2 i:1\nconnect 16169 s:m2 i:5 i:5 i:9\n"
                + "connect 16228 s:m2 s:npc2 s:a2 i:1 i:1\nconnect 16228 s:m1 s:npc1 s:a1 i:7 i:8\n"
                + "connect 16168 s:m1 s:m3 s:Far i:1 i:2 i:3 i:4 i:1\nconnect 16169 s:m1 i:100 i:100 i:3\n"
                + "15120 16130\n";
            using (Session s = new Session(script))
            {
                InterMap map = (InterMap)s.Event("MAP_ENTER");
                s.Event("MAP_SAFEAREA");
                Assert.Equal(new object[] { "m1", "m1.map", "Bichi", 5, 0, 2, true, true },
                    new object[] { map.mMap_ID, map.mMapFile, map.mName, map.mMiniMapID, map.mMaskType, map.mWeather, map.mRunMonster, map.mRunPlayer });
                Assert.Equal(new[] { 33, 44, 2 }, new[] { s.Client.mMainCharacter.mX, s.Client.mMainCharacter.mY, s.Client.mMainCharacter.mDir });
                Assert.Equal(901u, s.Event("MAP_BYE"));
                // Ghosts are keyed by the string form of their id; "7" is the main character from
                // the 12291 line.
                Assert.Equal(new[] { "7", "900" }, map.mGhosts.Keys);
                InterGhost wolf = map.mGhosts["900"];
                Assert.Equal(new object[] { 502, "wolf", 51, 61, 70, 100 }, new object[] { wolf.mType, wolf.mName, wolf.mX, wolf.mY, wolf.mHp, wolf.mMaxHp });
                Assert.Equal("m3", Assert.IsType<InterMapConn>(Assert.Single(map.mConn)).mDesMapID);
                Assert.Equal("npc1", Assert.Single(map.mMiniNpc).mNpcName);
                Assert.Single(map.mSafeArea);
                // The safe area is centered on (100,100) with 3 as its range: (101,102) lies
                // inside, and (104,100) is 4 away on x. The point (5,5) was m2's area, which was
                // never stored.
                Assert.True(map.IsInSafeArea(101, 102));
                Assert.False(map.IsInSafeArea(104, 100));
                Assert.False(map.IsInSafeArea(5, 5));

                // Ping lets the final 16130 line arrive. Leaving moves the map id to mLastMap_ID
                // and clears mMap_ID to an empty string.
                s.Client.Ping(null, null);
                s.Event("MAP_LEAVE");
                Assert.Equal("m1", map.mLastMap_ID);
                Assert.Equal("", map.mMap_ID);
            }
        }

        [Fact]
        public void MovesSendTheirFieldsAndMoveMainAndOtherGhosts()
        {
            string script = Enter + Meet(900, 501, "bob", 50, 60, 80)
                + "12800 12801 i:1 i:6 i:21 i:11\n12816 12817 i:15 i:2 i:4 i:25\n"
                + "12832 12802 i:70 i:1 u:900 i:71 i:1\n12832 12802 i:72 i:2 u:900 i:73 i:0\n"
                + "12832 12818 i:74 u:900 i:75 i:3\n12832 12834 u:900 i:5\n12832 16149 u:900 i:76 i:77 i:6\n";
            using (Session s = new Session(script))
            {
                s.Event("MAP_MEET");
                InterCharacter me = s.Client.mMainCharacter;
                // Walk(6, 11, 21) takes dir, x and y. The payload begins with 21 then 11 and ends
                // with the dir 6 and move step 1, and WALK_RES returns that step as moveStep.
                s.Client.Walk(6, 11, 21);
                string walk = s.Request(12800);
                Assert.StartsWith(Session.Hex(21, 11), walk);
                Assert.EndsWith(Session.Hex(6, 1), walk);
                Assert.Equal(1, Arg(s.Event("WALK_RES"), "moveStep"));
                Assert.Equal(new[] { 11, 21, 6 }, new[] { me.mX, me.mY, me.mDir });

                s.Client.Run(2, 15, 4);
                Assert.StartsWith(Session.Hex(2, 2, 4, 15), s.Request(12816));
                s.Event("RUN_RES");
                // mY becomes 25, which appears only in the RUN_RES reply, so the position comes
                // from the reply and not from the request.
                Assert.Equal(new[] { 15, 25, 4 }, new[] { me.mX, me.mY, me.mDir });

                s.Client.SlowWalk(1, 8, 9);
                string slow = s.Request(13509);
                Assert.StartsWith(Session.Hex(9, 8), slow);
                Assert.EndsWith(Session.Hex(1, 3), slow);
                // Without a reply, the step count stays at 2 after SlowWalk sends step 3. Running
                // the check timer by hand fires MOVE_RES_TIME_OUT and sets it to 3.
                Assert.Equal(2, s.Client.mMoveStepRes);
                s.Client.processMoveCheckTimer(null, null);
                Assert.True(s.Fired("MOVE_RES_TIME_OUT"));
                Assert.Equal(3, s.Client.mMoveStepRes);

                s.Client.Turn(5);
                Assert.Equal(Session.Hex(5), s.Request(12832));
                // These moves of other ghosts come from the lines led by 12832, which are read
                // once Turn has sent that id.
                Assert.Equal(70, Arg(s.Event("INTER_WALK"), "newx"));
                Assert.Equal(73, Arg(s.Event("INTER_SLOW_WALK"), "newy"));
                Assert.Equal(3, Arg(s.Event("RUN"), "dir"));
                Assert.Equal(5, Arg(s.Event("INTER_TURN"), "dir"));
                s.Event("FORCE_MOVE");
                InterGhost bob = s.Client.mMap.mGhosts["900"];
                // FORCE_MOVE writes x, y and dir straight onto ghost 900.
                Assert.Equal(new[] { 76, 77, 6 }, new[] { bob.mX, bob.mY, bob.mDir });

                s.Client.Fly("m2", 3, 4, 1, "npc", 0);
                Assert.Equal(Session.Hex("m2", 3, 4, 1, "npc", 0), s.Request(16273));
                s.Client.DirectFly(12);
                Assert.Equal(Session.Hex(12), s.Request(13408));
            }
        }

        [Fact]
        public void SkillsThrottleBySkillKindAndActionsSendTheirFields()
        {
            // The connect line with 100 sets the start of the skill sequence. The 16136 line fills
            // skill 102 with its level, exp, param and active flag.
            using (Session s = new Session("connect 12353 i:100\nconnect 16136 i:102 i:3 i:50 i:9 i:1\n"))
            {
                Assert.Equal(102, Arg(s.Event("SKILL_CHANGE"), "skill_type"));
                InterSkill skill = (InterSkill)s.Client.mMainCharacter.mSkills[102];
                Assert.Equal(new[] { 102, 3, 50, 9, 1 }, new[] { skill.mTypeID, skill.mLevel, skill.mExp, skill.mParam1, skill.misactive });
                s.Event("ENTER_GAME");

                // Skill 0 sends nothing. Skill 100 goes out with sequence 101 and skill 107 with
                // 102.
                s.Client.UseSkill(0, 5, 6, 900u);
                s.Client.UseSkill(100, 5, 6, 900u);
                s.Client.UseSkill(107, 1, 2, 901u, 1);
                string first = s.Request(12880);
                Assert.StartsWith(Session.Hex(100, 5, 6, 900u, 101), first);
                Assert.EndsWith(Session.Hex(0), first);
                Assert.StartsWith(Session.Hex(107, 1, 2, 901u, 102), s.Request(12880));
                // After 700 ms, a repeat of skill 107 is still held back while skill 100 is sent.
                // Skill 100 takes 103, so the dropped call uses no sequence number.
                Thread.Sleep(700);
                s.Client.UseSkill(107, 1, 2, 901u, 1);
                s.Client.UseSkill(100, 8, 9, 902u);
                Assert.StartsWith(Session.Hex(100, 8, 9, 902u, 103), s.Request(12880));

                s.Client.Attack(3);
                Assert.Equal(Session.Hex(3), s.Request(12848));
                s.Client.PickUp(905u);
                Assert.Equal(Session.Hex(905u), s.Request(12864));
                s.Client.CollectPlant(906u);
                Assert.Equal(Session.Hex(906u), s.Request(12976));

                Assert.Equal(PromptString.cSkillTipAJ, s.Client.get_skill_tip((int)eActionType.ACTION_MAGIC_ATTACK, 1));
                Assert.Equal(PromptString.cSkillTipAU, s.Client.get_skill_tip((int)eActionType.ACTION_ATTACK_MUCH, 1));
                // A skill type of 132 with level 1 gives cSkillTipBN.
                Assert.Equal(PromptString.cSkillTipBN, s.Client.get_skill_tip(132, 1));
            }
        }

        [Fact]
        public void InjuryAfterDelayDeathReliveAndHidingStatus()
        {
            // The script injures wolf 900 by -40 to hp 60, kills bob 901 with source 901, gives
            // status 16 with duration 5000 to bob and to main character 7, and ends with a 16162
            // line answering Attack's 12848 request.
            string script = "connect 12353 i:100\n" + Enter + Meet(900, 502, "wolf", 50, 60, 100) + Meet(901, 501, "bob", 52, 62, 10)
                + "connect 16132 u:900 i:60 i:-40 i:300 i:7 i:0\nconnect 16133 u:901 i:0 i:0 i:0 i:7\n"
                + "connect 16194 u:901 i:16 i:5000 i:0\nconnect 16194 u:7 i:16 i:5000 i:0\n"
                + "12848 16162 u:901 i:0\n";
            using (Session s = new Session(script))
            {
                // The injury is applied after a delay, so both status events are read first and
                // the wolf's hp stays 100 until INJURY is read.
                s.Event("STATUS_CHANGE");
                s.Event("STATUS_CHANGE");
                InterGhost wolf = s.Client.mMap.mGhosts["900"], bob = s.Client.mMap.mGhosts["901"];
                Assert.Equal(100, wolf.mHp);
                Assert.Equal(-40, Arg(s.Event("INJURY"), "change"));
                Assert.Equal(60, wolf.mHp);
                Assert.Equal(901u, Arg(s.Event("DIE"), "srcid"));
                Assert.Equal(1, bob.mDead);

                Assert.Equal(5000, ((InterStatus)bob.mStatus[16]).dura);
                // While status 16 is on a ghost, DDX and DDY return -10000. The main character
                // with the same status still returns its x of 33.
                Assert.Equal(new[] { -10000, -10000 }, new[] { bob.DDX(), bob.DDY() });
                Assert.Equal(33, s.Client.mMainCharacter.DDX());

                // Attack sends 12848, which releases the relive line, and that line clears bob's
                // mDead.
                s.Client.Attack(1);
                s.Event("RELIVE_NOTIFY");
                Assert.Equal(0, bob.mDead);
            }
        }
    }
}
