// The stand-in game server. InterMsg's host is an MMO game server that is not rebuilt here;
// this small console program plays its part for the example and the tests: it listens on
// 127.0.0.1, serves one client at a time, decodes each frame the client sends and prints
// "request <id> <hex of the body after the id>", and answers with the lines of a reply
// script (see ../../README.md). Nothing it sends is built in: it all comes from the script.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using InterMsg;

namespace GameServer
{
    public class StandInServer
    {
        static readonly uint[] WordKeys = { 0x39CDA6E8, 0xE8A9C63D, 0xA839C6ED, 0x6EA3C8D9 };
        static readonly int[] TailKeys = { 0xA8, 0x3E, 0x73 };
        const uint HeaderKey = 0xC5F8B67F;

        readonly TcpListener listener;
        readonly List<KeyValuePair<string, string[]>> script = new List<KeyValuePair<string, string[]>>();
        volatile bool running = true;

        public event Action<string> OnLine = Console.WriteLine;

        public StandInServer(int port, string scriptPath)
        {
            foreach (string raw in File.ReadAllLines(scriptPath))
            {
                List<string> words = Split(raw.Trim());
                if (words.Count < 2 || words[0].StartsWith("#"))
                {
                    continue;
                }
                string request = words[0] == "connect" ? "connect" : ParseNumber(words[0]).ToString();
                script.Add(new KeyValuePair<string, string[]>(request, words.GetRange(1, words.Count - 1).ToArray()));
            }
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            running = false;
            listener.Stop();
        }

        void Serve()
        {
            while (running)
            {
                try
                {
                    using (Socket client = listener.AcceptSocket())
                    {
                        OnLine("client connected");
                        Reply(client, "connect");
                        byte[] header;
                        while ((header = ReadExactly(client, 4)) != null)
                        {
                            ByteArray ba = new byte[] { header[1], header[2], header[3], header[0] };
                            int length = (int)((uint)ba.readInt() ^ HeaderKey) & 0xFFFF;
                            byte[] body = ReadExactly(client, length - 4);
                            if (body == null)
                            {
                                break;
                            }
                            ByteArray msg = Transform(body);
                            int id = (ushort)msg.readShort();
                            OnLine("request " + id + " " + Convert.ToHexString(msg.bytes, 2, msg.length - 2).ToLower());
                            Reply(client, id.ToString());
                        }
                        OnLine("client gone");
                    }
                }
                catch (Exception e)
                {
                    if (running)
                    {
                        OnLine("error " + e.Message);
                    }
                }
            }
        }

        void Reply(Socket client, string request)
        {
            ByteArray body = new ByteArray();
            foreach (KeyValuePair<string, string[]> line in script)
            {
                if (line.Key != request)
                {
                    continue;
                }
                body.writeShort((int)ParseNumber(line.Value[0]));
                for (int i = 1; i < line.Value.Length; i++)
                {
                    WriteField(body, line.Value[i]);
                }
                body.writeShort(0x0303);
            }
            if (body.length > 0)
            {
                client.Send(Frame(body.bytes));
            }
        }

        //SendMsg的帧格式: 头部长度校验, 正文按字逆序并按位置异或
        public static byte[] Frame(byte[] body)
        {
            ByteArray header = new ByteArray();
            header.writeShort(body.Length + 4);
            header.writeShort(~(body.Length + 4));
            header.position = 0;
            uint word = (uint)header.readInt() ^ HeaderKey;
            header.position = 0;
            header.writeInt((int)word);
            byte[] h = header.bytes;
            List<byte> frame = new List<byte> { h[3], h[0], h[1], h[2] };
            frame.AddRange(Transform(body).bytes);
            return frame.ToArray();
        }

        //第k个输出字 = 输入字(n-1-k) ^ key[k%4], 编码解码相同
        static ByteArray Transform(byte[] data)
        {
            ByteArray input = data;
            ByteArray output = new ByteArray();
            int words = data.Length / 4;
            for (int k = 0; k < words; k++)
            {
                input.position = (words - 1 - k) * 4;
                output.writeInt((int)((uint)input.readInt() ^ WordKeys[k % 4]));
            }
            for (int i = data.Length % 4; i > 0; i--)
            {
                output.writeByte(data[data.Length - i] ^ TailKeys[i % 3]);
            }
            output.position = 0;
            return output;
        }

        static void WriteField(ByteArray ba, string field)
        {
            string value = field.Substring(2);
            switch (field.Substring(0, 2))
            {
                case "i:": ba.writeInt((int)ParseNumber(value)); break;
                case "u:": ba.writeUnsignedInt((uint)ParseNumber(value)); break;
                case "h:": ba.writeShort((int)ParseNumber(value)); break;
                case "b:": ba.writeByte((int)ParseNumber(value)); break;
                case "s:": ba.writeMultiByte(value, "utf-8"); ba.writeByte(0); break;
                default: throw new FormatException("bad field " + field);
            }
        }

        static long ParseNumber(string text)
        {
            return text.StartsWith("0x") ? Convert.ToInt64(text.Substring(2), 16) : long.Parse(text);
        }

        //以空白分词; s:"..." 中可含空格
        static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = new StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                    }
                    word.Clear();
                }
                else
                {
                    word.Append(c);
                }
            }
            if (word.Length > 0)
            {
                words.Add(word.ToString());
            }
            return words;
        }

        static byte[] ReadExactly(Socket client, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = client.Receive(data, read, count - read, SocketFlags.None);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return data;
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: GameServer <port> <reply-script>");
                return;
            }
            StandInServer server = new StandInServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("stand-in game server on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
