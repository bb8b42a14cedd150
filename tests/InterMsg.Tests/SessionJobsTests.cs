/*
 * Covers the connection lifecycle: logging in, framing, listing, creating and deleting characters,
 * entering the game, the ping watchdog and teardown. Most tests script the server through Session,
 * whose script lines are keyed by the request id that releases them. Several lines with the same
 * key go out as one frame, which the client must parse in order. The framing test drives its own
 * TcpListener so it can send raw, hand-built bytes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    /// <summary>
    /// Some tests here poll a client field or an event list with bounded sleeps instead of waiting
    /// for an event.
    /// </summary>
    public class SessionJobsTests
    {
        /// <summary>
        /// This is the body of a 12291 main character message for Aria, id 1001. The assertion
        /// below reads its name, id, position, level 35, hp 420 of 500, mp 180 of 200, job 1,
        /// gender 2 and experience u:5000.
        /// </summary>
        const string MainCharacter = "s:Aria u:1001 i:120 i:88 i:4 i:30001 i:20001 i:0 i:0 u:5000 i:35 i:420 i:500 i:180 i:200 i:40 i:1 i:2 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0 i:0";

        [Fact]
        public void LogInSendsTheRequestAndParsesATwoMessageFrameInOrder()
        {
            // Both lines are keyed 12288, so the reply to Authenticate is one frame containing
            // 12289 and then 16167.
            using (Session s = new Session("12288 12289 i:2\n12288 16167 s:guest-77\n"))
            {
                s.Client.Authenticate(1, "sess", 7, 3);
                // The four Authenticate arguments must go out in call order as int, string, int,
                // int.
                Assert.Equal(Session.Hex(1, "sess", 7, 3), s.Request(12288));
                Assert.Equal(2, s.Event("AUTHENTICATED"));
                // SessionID only reflects 16167 after this event, so the test waits for it before
                // reading the value.
                s.Event("YOUKE_SESSIONID");
                Assert.Equal("guest-77", s.Client.SessionID());
            }
        }

        [Fact]
        public void FrameWithCorruptHeaderIsDroppedTheNextOneParsesAndAClosedConnectionDisconnects()
        {
            // Binding to port 0 lets the operating system choose a free loopback port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            List<object> counts = new List<object>();
            // The handler counts only these two events, under a lock, because it runs on the
            // client's thread while the test thread reads the list.
            Action<string, object> record = (name, arg) => { if (name == "AUTHENTICATED" || name == "NOTIFY_DISCONNECT") lock (counts) counts.Add(arg); };
            InterClientEvent.OnEvent += record;
            InterClient client = new InterClient();
            try
            {
                client.TheInit("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                using (Socket server = listener.AcceptSocket())
                {
                    // StandInServer.Frame wraps the payload into one frame. Parsing that frame
                    // alone must produce AUTHENTICATED with argument 9.
                    byte[] good = StandInServer.Frame(new byte[] { 0x01, 0x30, 9, 0, 0, 0, 3, 3 });
                    byte[] bad = (byte[])good.Clone();
                    // One bit of byte 2 of the copy is flipped. The client must drop that frame
                    // and still parse the good copy sent after it.
                    bad[2] ^= 0x40;
                    server.Send(bad);
                    Thread.Sleep(300);
                    server.Send(good);
                    // This loop polls for up to 50 × 100 ms = 5 s, until the first counted event
                    // arrives.
                    for (int i = 0; i < 50 && counts.Count == 0; i++) Thread.Sleep(100);
                    // Exactly one AUTHENTICATED with 9 is expected, which shows the corrupt frame
                    // produced no event.
                    Assert.Equal(new object[] { 9 }, counts);
                }
                // Leaving the using block closed the server socket, so the client must now report
                // NOTIFY_DISCONNECT with the argument "processRecv".
                for (int i = 0; i < 50 && counts.Count == 1; i++) Thread.Sleep(100);
                Assert.Equal(new object[] { 9, "processRecv" }, counts);
            }
            finally
            {
                // OnEvent is a static event, so the handler must be removed even when an assertion
                // fails, or it would record events from later tests.
                client.DestroyTheEnd();
                InterClientEvent.OnEvent -= record;
                listener.Stop();
            }
        }

        [Fact]
        public void CharactersAreListedCreatedAndDeleted()
        {
            // Each 12305 character entry is level, job, gender, online and then name, after a
            // leading int and a count of 2. 12321 answers the create with result 0 and the name,
            // and 12337 answers the delete with 0.
            string script = "12304 12305 i:0 i:2 i:35 i:1 i:0 i:1 s:Aria i:12 i:3 i:1 i:0 s:Bran\n"
                + "12320 12321 i:0 s:Cole\n12336 12337 i:0\n";
            using (Session s = new Session(script))
            {
                s.Client.ListCharacter(4);
                Assert.Equal(Session.Hex(4), s.Request(12304));
                // The LIST_CHARACTER argument is the character count, 2.
                Assert.Equal(2, s.Event("LIST_CHARACTER"));
                InterChar bran = s.Client.mCharList[1];
                Assert.Equal(new object[] { "Aria", "Bran", 12, 3, 1, 0 },
                    new object[] { s.Client.mCharList[0].mName, bran.mName, bran.mLevel, bran.mJob, bran.mGender, bran.mOnline });
                Assert.Equal(1, s.Client.mCharList[0].mOnline);

                s.Client.CreateCharacter("Cole", 2, 1, 4, "y");
                Assert.Equal(Session.Hex("Cole", 2, 1, 4, "y"), s.Request(12320));
                // CREATE_CHARACTER carries a dictionary with the result code and the returned
                // name.
                var created = (Dictionary<string, object>)s.Event("CREATE_CHARACTER");
                Assert.Equal(0, created["result"]);
                Assert.Equal("Cole", created["resname"]);

                s.Client.DeleteCharacter("Bran");
                Assert.Equal(Session.Hex("Bran"), s.Request(12336));
                Assert.Equal(0, s.Event("DELETE_CHARACTER"));
            }
        }

        [Fact]
        public void EnteringTheGameLoadsTheMainCharacterAndItsChanges()
        {
            // EnterGame releases 12353 with 100 and then the main character. freshHPMP sends
            // 12928, which releases the attribute, money, hp/mp, experience and level messages.
            string script = "12352 12353 i:100\n12352 12291 " + MainCharacter + "\n"
                + "12928 16137 i:900 i:300 i:50 i:10 i:60 i:11 i:70 i:12 i:8 i:4 i:9 i:5 i:20 i:10 i:21 i:11 i:22 i:12 i:7 i:6 i:3 i:2 i:1 i:100 i:5 i:6 i:777\n"
                + "12928 16144 i:1500 i:200 i:30 i:40 i:0 i:0 i:500 i:0 i:0 i:0 i:0 i:0\n"
                + "12928 16145 u:1001 i:410 i:-5 i:0\n"
                + "12928 16147 u:6000 u:9000 i:1000 i:1\n"
                + "12928 16148 i:36\n";
            using (Session s = new Session(script))
            {
                s.Client.EnterGame("Aria");
                Assert.Equal(Session.Hex("Aria"), s.Request(12352));
                Assert.Equal(100, s.Event("ENTER_GAME"));
                // Entering the game must also send a 15120 ping with an empty body.
                Assert.Equal("", s.Request(15120));
                InterCharacter me = (InterCharacter)s.Event("CHARACTER_LOAD");
                // The loaded character is the same object that is stored as ghost "1001", so later
                // changes show up in both places.
                Assert.Same(me, s.Client.mMap.mGhosts["1001"]);
                Assert.Equal(new object[] { "Aria", 1001u, 120, 88, 35, 420, 500, 180, 200, 1, 2, 5000u },
                    new object[] { me.mName, me.mID, me.mX, me.mY, me.mLevel, me.mHp, me.mMaxHp, me.mMp, me.mMaxMp, me.mJob, me.mGender, me.mExperience });

                s.Client.freshHPMP();
                var attributes = (Dictionary<object, object>)s.Event("ATTRIBUTE_CHANGE");
                Assert.Equal(777, attributes["newAllce"]);
                Assert.Equal(new[] { 900, 300, 50, 8, 4, 7 }, new[] { me.mMaxHp, me.mMaxMp, me.mMaxBurden, me.mMaxAC, me.mAC, me.mAccuracy });
                Assert.Equal(500, ((Dictionary<object, object>)s.Event("GAMEMONEY_CHANGE"))["gm_change"]);
                Assert.Equal(new[] { 1500, 200, 30, 40 }, new[] { me.mGameMoney, me.mGameMoneyBind, me.mVCoin, me.mVCoinBind });
                var hpmp = (Dictionary<object, object>)s.Event("HPMP_CHANGE");
                // hp_change is the new hp 410 minus the previous 420, which gives -10.
                Assert.Equal(-10, hpmp["hp_change"]);
                Assert.Equal(new[] { 410, 0 }, new[] { me.mHp, me.mMp });
                Assert.Equal(1000, ((Dictionary<object, object>)s.Event("EXP_CHANGE"))["ExperienceChangeValue"]);
                // 16147 replaces both experience values as uints.
                Assert.Equal(new[] { 6000u, 9000u }, new[] { me.mExperience, me.mExperienceNext });
                s.Event("LEVEL_CHANGE");
                Assert.Equal(36, me.mLevel);
            }
        }

        [Fact]
        public void PingIsAnsweredOrDisconnectsAfterThirtyUnansweredPings()
        {
            // The script answers the ping with 15121.
            using (Session s = new Session("15120 15121\n"))
            {
                s.Client.Ping(null, null);
                Assert.Equal("", s.Request(15120));
                // The answer must bring mPingWatchDog back to 0. This loop polls for up to 5 s.
                for (int i = 0; i < 50 && s.Client.mPingWatchDog != 0; i++) Thread.Sleep(100);
                Assert.Equal(0u, s.Client.mPingWatchDog);
            }
            // A line starting with # gives no reply, so no ping is ever answered.
            using (Session s = new Session("# no answer\n"))
            {
                // Thirty unanswered pings must not disconnect the client.
                for (int i = 0; i < 30; i++) s.Client.Ping(null, null);
                Assert.False(s.Fired("NOTIFY_DISCONNECT"));
                // The thirty-first unanswered ping makes the client disconnect with the argument
                // "Ping".
                s.Client.Ping(null, null);
                Assert.Equal("Ping", s.Event("NOTIFY_DISCONNECT"));
            }
        }

        [Fact]
        public void DestroyTheEndStopsTheClientAndClosesTheSocket()
        {
            using (Session s = new Session("# nothing\n"))
            {
                s.Client.DestroyTheEnd();
                // The server writes "client gone" once the client's socket has closed.
                s.WaitLine("client gone");
                // After the shutdown, the client no longer holds a main character.
                Assert.Null(s.Client.mMainCharacter);
            }
        }
    }
}
