using System.Collections.Generic;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    public class SessionJobsTests
    {
        [Fact]
        public void LogInReportsCountAndKeepsGuestSession()
        {
            using (Session s = new Session("12288 12289 i:2\n12288 16167 s:guest-77\n"))
            {
                s.Client.Authenticate(1, "sess", 7, 3);
                Assert.Equal(Session.Hex(1, "sess", 7, 3), s.Request(12288));
                Assert.Equal(2, s.Event("AUTHENTICATED"));
                s.Event("YOUKE_SESSIONID");
                Assert.Equal("guest-77", s.Client.SessionID());
            }
        }
    }
}
