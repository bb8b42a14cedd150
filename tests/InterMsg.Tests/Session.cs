using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using InterMsg;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InterMsg.Tests
{
    // One real InterClient connected to the stand-in game server, started in-process on a free
    // loopback port with the test's own reply script; records the events and the requests.
    public sealed class Session : IDisposable
    {
        public readonly InterClient Client = new InterClient();
        readonly StandInServer server;
        readonly string scriptPath = Path.GetTempFileName();
        readonly List<KeyValuePair<string, object>> events = new List<KeyValuePair<string, object>>();
        /// <summary>
        /// Both lists are guarded by the events lock and signalled on its monitor, so Take can wait
        /// on either list with one Monitor.Wait.
        /// </summary>
        readonly List<string> lines = new List<string>();

        public Session(string script)
        {
            File.WriteAllText(scriptPath, script);
            server = new StandInServer(0, scriptPath);
            server.OnLine += OnLine;
            server.Start();
            // The event is static, so every live client's events reach this handler until Dispose
            // removes it; sessions must therefore not overlap.
            InterClientEvent.OnEvent += OnEvent;
            Client.TheInit("127.0.0.1", server.Port);
            // Every test starts connected. A missing NOTIFY_CONNECT fails construction once Take's
            // 5 s run out.
            Assert.Equal(0, Event("NOTIFY_CONNECT"));
        }

        void OnEvent(string name, object arg)
        {
            lock (events) { events.Add(new KeyValuePair<string, object>(name, arg)); Monitor.PulseAll(events); }
        }

        void OnLine(string line)
        {
            lock (events) { lines.Add(line); Monitor.PulseAll(events); }
        }

        // Waits for the next event of that name and returns its argument.
        public object Event(string name)
        {
            return Take(events, e => e.Key == name, "event " + name).Value;
        }

        /// <summary>
        /// Only looks at events already recorded; it neither waits nor consumes one.
        /// </summary>
        public bool Fired(string name)
        {
            lock (events) { return events.Exists(e => e.Key == name); }
        }

        // Waits for the next request of that id at the stand-in and returns the hex of its body after the id.
        public string Request(int id)
        {
            string prefix = "request " + id + " ";
            return Take(lines, l => l.StartsWith(prefix), prefix).Substring(prefix.Length);
        }

        public void WaitLine(string line)
        {
            Take(lines, l => l == line, line);
        }

        /// <summary>
        /// Removes the first match, so each item is consumed once and repeated waits for one name
        /// get successive arrivals in order. The 5 s is a total deadline, recomputed after every
        /// wake-up.
        /// </summary>
        T Take<T>(List<T> list, Predicate<T> match, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            lock (events)
            {
                while (true)
                {
                    int i = list.FindIndex(match);
                    if (i >= 0)
                    {
                        T found = list[i];
                        list.RemoveAt(i);
                        return found;
                    }
                    TimeSpan left = end - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new TimeoutException("no " + what);
                    }
                    Monitor.Wait(events, left);
                }
            }
        }

        public void Dispose()
        {
            Client.DestroyTheEnd();
            InterClientEvent.OnEvent -= OnEvent;
            server.Stop();
            File.Delete(scriptPath);
        }

        // Each action must reach the stand-in as its request id with the expected body.
        public static void CheckRequests(params (Action<InterClient> send, int id, string hex)[] table)
        {
            // With an empty script there are no replies, so only outgoing requests are checked.
            // Rows run in order on one connection.
            using (Session s = new Session(""))
            {
                foreach (var (send, id, hex) in table)
                {
                    send(s.Client);
                    Assert.Equal(hex, s.Request(id));
                }
            }
        }

        // Hex of little-endian fields as SendMsg writes them: ints, and strings with their 0 byte.
        public static string Hex(params object[] fields)
        {
            ByteArray ba = new ByteArray();
            foreach (object field in fields)
            {
                // Anything other than a string or uint is unboxed as int, so a short or long
                // throws. Example: Hex(1, "ab") is "01000000" followed by "616200".
                if (field is string s) { ba.writeMultiByte(s, "utf-8"); ba.writeByte(0); }
                else if (field is uint u) ba.writeUnsignedInt(u);
                else ba.writeInt((int)field);
            }
            // Lower case, because Request results are compared by exact string equality.
            return Convert.ToHexString(ba.bytes).ToLower();
        }
    }
}
