/*
 * Logs in and chats once, driving the InterMsg client through a fixed sequence: connect,
 * authenticate, list characters, enter the game as the first listed character, then chat. After
 * each request it blocks until the event handler records the matching event name, then prints the
 * main character's state and shuts the client down. The handler runs on whatever thread raises the
 * event, so `last` and `Received` carry the handoff from that thread to `Main`.
 */
using System;
using System.Threading;
using InterMsg;

// The library's caller: logs in, enters the game and chats once, printing every event.
class Program
{
    static readonly AutoResetEvent Received = new AutoResetEvent(false);
    static string last = "";

    static void Main(string[] args)
    {
        InterClientEvent.OnEvent += (name, arg) =>
        {
            Console.WriteLine("event " + name + " " + arg);
            last = name;
            Received.Set();
        };
        InterClient client = new InterClient();
        client.TheInit(args[0], int.Parse(args[1]));
        Wait("NOTIFY_CONNECT");
        client.Authenticate(1, "session-example", 7, 0);
        Wait("AUTHENTICATED");
        client.ListCharacter(1);
        Wait("LIST_CHARACTER");
        client.EnterGame(client.mCharList[0].mName);
        Wait("MAP_ENTER");
        // `ElapsedEventHandler` fires every 1000 ms on a thread-pool thread, so `client.Ping` runs
        // concurrently with the chat below.
        System.Timers.Timer ping = new System.Timers.Timer(1000);
        ping.Elapsed += client.Ping;
        ping.Start();
        client.NormalChat("hello", 0);
        Wait("RES_NORMAL_CHAT");
        InterCharacter me = client.mMainCharacter;
        Console.WriteLine("character " + me.mName + " level " + me.mLevel + " map " + client.mMap.mName + " at " + me.mX + "," + me.mY);
        ping.Stop();
        client.DestroyTheEnd();
    }

    static void Wait(string name)
    {
        // Every event sets `Received`, so waking for some other name just loops. The 5000 ms limit
        // restarts after each event rather than covering the whole wait.
        while (last != name)
        {
            if (!Received.WaitOne(5000))
            {
                throw new TimeoutException("no " + name);
            }
        }
    }
}
