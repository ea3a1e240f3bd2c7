// Stand-in for the UHF reader (a device, not rebuilt): listens on TCP 127.0.0.1 only and speaks the byte
// protocol of the Elnovex.Uhf.Driver (004 Communication/ and Parameters/): the "Jxx" handshake, the ASCII
// commands PRV/PW, V, CS/CA/QS, R, W, QP, IR, OS, QH, ME ended as parameter 4 says ("01" CRC-16 KERMIT, low
// octet first; "02" LF CR; "03" BCC), the 007 commands of a BIS U-61xx (ended by a BCC) and the reader-module
// frames (0x5A ...). It holds the tags and parameters it is given and those written to it and computes every answer
// from them.
//
//   UhfReaderStub <port> [<line> | @<file>] ...      (port 0: a free port; a file holds lines)
//   version <text>                     the V answer; "BIS U-61" in it makes the reader speak the 007 protocol
//   tag <EPC hex> <TID hex> [<user memory hex> [lock <access password, 8 hex digits>]]
//                                      (a locked tag refuses 007 writes with NAK 'h' unless parameter 4098 holds that password)
//   param [<head>:]<number> <value>    number decimal or 0x hex; value: hex digits and "quoted ASCII" parts
//   module <id>[:<port>] <value>       the value a reader-module get command <id> answers
//   user <name> <password>             a login of the BIS U-61xx (the first one is logged in at start)
//   inputs <0..3>                      the states of inputs 1 (bit 0) and 2 (bit 1)
// Standard input takes "tag ..." (the tag comes into the field) and "remove <EPC hex>" (it goes); a running
// asynchronous scan reports both.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UhfReaderStub
{
    public class Tag
    {
        public byte[] Epc, Tid, User;
        public uint? Lock;
    }

    public sealed class UhfReader : IDisposable
    {
        const byte ACK = 6, NAK = 0x15, STX = 2;
        static readonly byte[] Pattern = { 0x43, 0x00, 0x01, 0x03, 0x04, 0x07, 0x08, 0x0F, 0x10, 0x30, 0x40, 0x70, 0x80, 0xF0, 0xFF, 0x44, 0x41 };
        static readonly byte[] Ack2 = { ACK, (byte)'0' };
        // reader-module set command -> the get command whose answer it sets; get commands asking for one port
        static readonly Dictionary<int, int> SetOf = new Dictionary<int, int> { { 4, 3 }, { 6, 5 }, { 8, 7 }, { 10, 9 },
            { 12, 11 }, { 14, 13 }, { 16, 15 }, { 18, 17 }, { 21, 20 }, { 23, 22 }, { 26, 25 }, { 28, 27 }, { 30, 29 },
            { 39, 38 }, { 129, 128 }, { 131, 130 }, { 133, 132 }, { 135, 134 } };
        static readonly int[] PortKeyed = { 5, 13, 15 }, SetOnly = { 31, 34, 68, 514, 515, 516, 519 };

        readonly List<Tag> Tags = new List<Tag>();
        /// <summary>The firmware octets sent since the last update prepare, in order.</summary>
        public readonly List<byte> Firmware = new List<byte>();
        readonly Dictionary<string, byte[]> Params = new Dictionary<string, byte[]>(), Seeds = new Dictionary<string, byte[]>();
        Dictionary<string, byte[]> Module;
        readonly Dictionary<string, string> Users = new Dictionary<string, string>();
        readonly string Version = "";
        readonly bool Is007;
        int Inputs, Head;
        byte[] Outputs = Encoding.ASCII.GetBytes("0000");
        byte StandByMode = (byte)'0', LastError = (byte)'0';
        string User = "";
        Tag Selected;
        Stream AsyncOut;    // the connection a running asynchronous scan reports to
        string AsyncFlags;  // the E/T/U flags of a CA scan (null: none running)
        TcpListener Listener;

        class Conn
        {
            public Stream S;
            public Func<byte[], byte[]> Pending;   // the second (STX) phase of a 007 command
            public List<byte> Module = new List<byte>();
        }

        public static void Main(string[] args)
        {
            var r = new UhfReader(args.Skip(1).SelectMany(a => a.StartsWith("@") ? File.ReadAllLines(a.Substring(1)) : new[] { a }));
            Console.WriteLine("UHF reader stand-in on 127.0.0.1:" + r.Start(int.Parse(args[0])));
            for (string line; (line = Console.ReadLine()) != null; )
            {
                if (line.StartsWith("tag ")) r.Add(line);
                else if (line.StartsWith("remove ")) r.Remove(line.Substring(7).Trim());
            }
            Thread.Sleep(Timeout.Infinite);
        }

        public UhfReader(IEnumerable<string> lines)
        {
            foreach (string line in lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                string[] w = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                switch (w[0])
                {
                    case "version": Version = line.Substring(8).Trim(); break;
                    case "tag": Tags.Add(ParseTag(line)); break;
                    case "param": Params[Key(w[1])] = Value(w[2]); break;
                    case "module": Seeds[w[1]] = Value(w[2]); break;
                    case "user": Users[w[1]] = w[2]; if (User == "") User = w[1]; break;
                    case "inputs": Inputs = int.Parse(w[1]); break;
                }
            }
            Module = new Dictionary<string, byte[]>(Seeds);
            Is007 = Version.Contains("BIS U-61");
        }

        public int Start(int port)
        {
            Listener = new TcpListener(IPAddress.Loopback, port);
            Listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = Listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }   // the listener was stopped
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)Listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            if (Listener != null) Listener.Stop();
        }

        /// <summary>A tag comes into the field.</summary>
        public void Add(string tagLine)
        {
            lock (this)
            {
                Tag t = ParseTag(tagLine);
                Tags.Add(t);
                Report(new[] { t }, true);
            }
        }

        /// <summary>The tag with this EPC leaves the field.</summary>
        public void Remove(string epcHex)
        {
            lock (this)
            {
                Tag t = Tags.First(x => x.Epc.SequenceEqual(Value(epcHex)));
                Tags.Remove(t);
                Report(new[] { t }, false);
            }
        }

        void Serve(TcpClient client)
        {
            var c = new Conn { S = client.GetStream() };
            var rb = new byte[8192];
            try
            {
                for (int n; (n = c.S.Read(rb, 0, rb.Length)) > 0; )
                {
                    var m = new List<byte>(rb.Take(n));
                    // a message is what arrives without a pause (the driver writes each one at once)
                    while (client.Client.Poll(30000, SelectMode.SelectRead) && client.Available > 0)
                        m.AddRange(rb.Take(c.S.Read(rb, 0, rb.Length)));
                    Handle(c, m.ToArray());
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            client.Close();
        }

        void Write(Conn c, byte[] data)
        {
            lock (c.S) c.S.Write(data, 0, data.Length);
        }

        void Handle(Conn c, byte[] m)
        {
            if (m[0] == 0x5A)
            {
                ModuleFrames(c, m);
                return;
            }
            if (Encoding.ASCII.GetString(m) == "Jxx")
            {
                lock (this)
                    Write(c, AsyncFlags != null ? Cat(Nak('R'), Nak('R'), Nak('R')) : Is007 ? Cat(Pattern, Ending(Pattern)) : Pattern);
                return;
            }
            // the ending is checked as the reader is set; a lone STX (second phase of a 007 command) has none
            byte[] body = Is007 && m.Length == 1 && m[0] == STX ? m : Sub(m, 0, Math.Max(0, m.Length - Ending(m).Length)), reply;
            if (body != m && (body.Length == 0 || !Ending(body).SequenceEqual(Sub(m, body.Length))))
            {
                Write(c, Nak('8'));
                return;
            }
            lock (this)
                reply = Is007 ? Command007(c, body) : CommandLegacy(c, body);
            if (reply != null) Write(c, reply);
        }

        byte[] CommandLegacy(Conn c, byte[] b)
        {
            string cmd = Encoding.ASCII.GetString(b, 0, Math.Min(2, b.Length));
            if (AsyncFlags != null && cmd != "QS") return Nak('R');
            if (StandByMode == '1' && (cmd == "CS" || cmd == "CA" || b[0] == 'R' || b[0] == 'W')) return Nak('P');
            switch (cmd)
            {
                case "PR":
                    {
                        byte[] v = Get(int.Parse(Str(b, 3, 3))) ?? new byte[0];
                        return Reply(Cat(Ack2, Be(v.Length + 6, 2), Sub(b, 2, 4), v));
                    }
                case "PW":
                    {
                        byte[] r = Reply(Ack2);   // still ended the old way when the terminator is written
                        Params[int.Parse(Str(b, 5, 3)).ToString()] = Sub(b, 8);
                        return r;
                    }
                case "CS":
                    if (Tags.Count == 0) return Nak('1');
                    return ScanLegacy("CS", Str(b, 2, 3), Tags, ' ');
                case "CA":
                    AsyncFlags = Str(b, 2, 3);
                    AsyncOut = c.S;
                    return Tags.Count == 0 ? null : ScanLegacy("CA", AsyncFlags, Tags, '1');
                case "QS":
                    AsyncFlags = null;
                    AsyncOut = null;
                    return Reply(Ack2);
                case "QP":
                    StandByMode = b[3];
                    return Reply(ACK, StandByMode);
                case "QH":
                    ResetState();
                    return Reply(Ack2);
            }
            return Common(b) ?? Nak('7');
        }

        // commands both kinds of reader answer alike
        byte[] Common(byte[] b)
        {
            string cmd = Encoding.ASCII.GetString(b, 0, Math.Min(2, b.Length));
            if (cmd == "IR") return Reply(ACK, (byte)('0' + Inputs));
            if (cmd == "ME") return Reply(Cat(Ack2, Encoding.ASCII.GetBytes("0"), new[] { LastError }, Encoding.ASCII.GetBytes("0000")));
            if (cmd == "OS")
            {
                for (int i = 0; i < 4; i++)
                    Outputs[i] = b[2 + i] == 'I' ? (byte)(Outputs[i] ^ 1) : b[2 + i] == 'X' ? Outputs[i] : b[2 + i];
                return Reply(Cat(Ack2, Outputs));
            }
            if (b[0] == 'V') return Reply(Encoding.ASCII.GetBytes(Version));
            if (b[0] == 'R') return Is007 ? ReadTag(b, 3, 64) : ReadTag(b, 2, Epc496 ? 64 : 16);
            if (b[0] == 'W') return Is007 ? WriteTag(b, 3, 64) : WriteTag(b, 2, Epc496 ? 64 : 16);
            return null;
        }

        byte[] Command007(Conn c, byte[] b)
        {
            if (b[0] == STX && c.Pending != null)
            {
                var phase2 = c.Pending;
                c.Pending = null;
                return phase2(Sub(b, 1));
            }
            string cmd = Encoding.ASCII.GetString(b, 0, Math.Min(2, b.Length));
            if (cmd == "IR" || cmd == "OS" || cmd == "ME") return Common(b);
            char k = (char)b[0];
            if ("GESRWqzOyv".IndexOf(k) >= 0) Head = b[1] - '0';
            if (StandByMode == '1' && "SRW".IndexOf(k) >= 0) return Nak('P');
            Tag t;
            switch (k)
            {
                case 'G':
                    {
                        int n = Convert.ToInt32(Str(b, 2, 4), 16);
                        byte[] v = n == 4103 ? Encoding.ASCII.GetBytes(User) : Get(n);
                        if (v == null) return Nak('i');
                        return Reply(Cat(new[] { ACK, (byte)'0', b[1] }, Encoding.ASCII.GetBytes(v.Length.ToString("D2")), Sub(b, 2, 4), v));
                    }
                case 'E':
                    {
                        Write007(c, Convert.ToInt32(Str(b, 4, 4), 16), Sub(b, 8, int.Parse(Str(b, 2, 2))));
                        return Reply(Ack2);
                    }
                case 'S':
                    if (Tags.Count == 0) return Nak('1');
                    return Scan007(b[2], b[1]);
                case 'q':
                    ResetState();
                    return Reply(Ack2);
                case 'z':
                    {
                        int len = b[3];
                        byte[] id = Rev(Sub(b, 67 - len, len));   // the ID comes in wire order (reversed), as the scan sends it
                        Selected = Tags.FirstOrDefault(x => (b[2] == 'T' ? x.Tid : b[2] == 'U' ? Fit(x.User, len) : x.Epc).SequenceEqual(id));
                        return Selected == null ? Nak('1') : Ack2;
                    }
                case 'n':
                    Selected = null;
                    return Ack2;
                case 'O':
                case 'y':
                    if ((t = Target()) == null) return Nak(Tags.Count == 0 ? '1' : 'e');
                    c.Pending = d =>
                    {
                        byte[] id = k == 'O' ? t.Epc : Fit(t.Tid, TidLength);
                        return Reply(Cat(new[] { ACK, b[1] }, Encoding.ASCII.GetBytes(id.Length.ToString("D2")), id));
                    };
                    return Ack2;
                case 'v':
                    if ((t = Target()) == null) return Nak(Tags.Count == 0 ? '1' : 'e');
                    if (Locked(t)) return Nak('h');
                    c.Pending = d => { t.Epc = Sub(d, 0, int.Parse(Str(b, 2, 2))); return Ack2; };
                    return Ack2;
                case 'L':
                case 'P':
                    {
                        int addr = int.Parse(Str(b, 1, 6)), len = int.Parse(Str(b, 7, 6));
                        Head = b[13] - '0';
                        if ((t = Target()) == null) return Nak(Tags.Count == 0 ? '1' : 'e');
                        byte[] mem = b[14] == 'E' ? t.Epc : b[14] == 'T' ? t.Tid : t.User;
                        if (addr + len > mem.Length) return Nak('F');
                        if (k == 'P' && Locked(t)) return Nak('h');
                        if (k == 'L') c.Pending = d => Reply(Sub(mem, addr, len));
                        else c.Pending = d => { Array.Copy(d, 0, mem, addr, Math.Min(len, d.Length)); return Ack2; };
                        return Ack2;
                    }
                case 'j':
                    {
                        string net = Str(b, 1, 24);
                        bool dhcp = (b[25] & 1) == 1;
                        c.Pending = d =>
                        {
                            int[] nums = { 0x19, 0x1A, 0x1D };
                            for (int i = 0; i < 3; i++) Params[nums[i].ToString()] = Value(net.Substring(8 * i, 8));
                            Params[0x1B.ToString()] = new[] { (byte)(dhcp ? 1 : 0) };
                            return Ack2;
                        };
                        return Ack2;
                    }
            }
            return Common(b) ?? Nak('7');
        }

        void Write007(Conn c, int n, byte[] v)
        {
            if (n == 4103)
            {
                // login: "<name> 0x01 <password>"
                int i = Array.IndexOf(v, (byte)1);
                string name = Encoding.ASCII.GetString(v, 0, Math.Max(0, i)), pw = Encoding.ASCII.GetString(v, i + 1, v.Length - i - 1);
                string known;
                if (i >= 0 && Users.TryGetValue(name, out known) && known == pw) User = name;
                return;
            }
            Params[Params.ContainsKey(Head + ":" + n) ? Head + ":" + n : n.ToString()] = v;
            if (n == 0x1006)
            {
                // asynchronous scan: bit 0 on, bit 1 report coming tags, bit 2 report going tags
                AsyncOut = (v[0] & 1) == 1 ? c.S : null;
                if (AsyncOut != null)
                    ThreadPool.QueueUserWorkItem(o => { Thread.Sleep(200); lock (this) Report(Tags.ToArray(), true); });
            }
        }

        void ResetState()
        {
            StandByMode = (byte)'0';
            Outputs = Encoding.ASCII.GetBytes("0000");
            AsyncFlags = null;
            AsyncOut = null;
            Selected = null;
        }

        // the tag a 007 command without a tag ID works on: the selected one, or the only one in the field
        Tag Target()
        {
            if (Selected != null) return Tags.Contains(Selected) ? Selected : null;
            return Tags.Count == 1 ? Tags[0] : null;
        }

        byte[] Get(int n)
        {
            byte[] v;
            return Params.TryGetValue(Head + ":" + n, out v) || Params.TryGetValue(n.ToString(), out v) ? v : null;
        }

        int Num(int n, int otherwise)
        {
            byte[] v = Get(n);
            if (v == null || v.Length == 0) return otherwise;
            return Is007 ? v[0] : int.Parse(Encoding.ASCII.GetString(v));
        }

        bool Epc496 { get { return Num(Is007 ? 3 : 103, 1) == 2; } }
        int TidLength { get { return Is007 ? Num(4, 4) * 2 : Num(106, 8); } }

        byte[] UserArea(Tag t)
        {
            int start = Num(101, 0);
            return Fit(start < t.User.Length ? Sub(t.User, start) : new byte[0], Num(102, 12));
        }

        // the ID field a command names the tag with: E/e EPC, T TID, U the user data area; reversed (but user
        // data) and right-aligned; the 64-byte EPC field (and every 007 one) starts with the length in digits
        byte[] IdField(Tag t, byte type, int size)
        {
            byte[] id = type == 'T' ? Rev(Fit(t.Tid, TidLength)) : type == 'U' ? UserArea(t) : Rev(t.Epc);
            byte[] f = new byte[size];
            Array.Copy(id, 0, f, size - id.Length, id.Length);
            if (size == 64 && (Is007 || type != 'T' && type != 'U')) Encoding.ASCII.GetBytes(id.Length.ToString("D2")).CopyTo(f, 0);
            return f;
        }

        // an EPC in a reply: 12 reversed octets, or the 64-byte field (length digits, filler, reversed EPC)
        byte[] EpcData(byte[] epc, bool field64)
        {
            if (!field64) return Rev(Fit(epc, 12));
            byte[] f = new byte[64];
            Encoding.ASCII.GetBytes(epc.Length.ToString("D2")).CopyTo(f, 0);
            Rev(epc).CopyTo(f, 64 - epc.Length);
            return f;
        }

        byte[] ReadTag(byte[] b, int at, int size)
        {
            byte[] field = Sub(b, at, size);
            Tag t = Tags.FirstOrDefault(x => IdField(x, b[at - 1], size).SequenceEqual(field));
            if (t == null) return Nak('1');
            int p = at + size, sel = Is007 ? 1 : 2;
            int addr = int.Parse(Str(b, p + sel, 6)), len = int.Parse(Str(b, p + sel + 6, 6));
            var data = new List<byte>();
            if (b[p] == 'E' || b[p] == 'e') data.AddRange(EpcData(t.Epc, Is007 || Epc496));
            if (b[p] == 'T') data.AddRange(Rev(Fit(t.Tid, TidLength)));
            if (b[p + sel - 1] == 'U')
            {
                if (addr + len > t.User.Length) return Nak('F');
                data.AddRange(Sub(t.User, addr, len));
            }
            // device, 'E', the ID field as asked, the selectors, address and length (+ antenna name on the U readers)
            byte[] body = Cat(new[] { Is007 ? b[1] : (byte)'0', (byte)'E' }, Is007 ? new[] { b[at - 1] } : new byte[0], field,
                Sub(b, p, sel + 12), Is007 ? new byte[0] : new byte[2], data.ToArray());
            return Reply(Cat(new[] { ACK }, Is007 ? Be(body.Length + 3, 4) : Be(body.Length + 2, 3), body));
        }

        byte[] WriteTag(byte[] b, int at, int size)
        {
            byte[] field = Sub(b, at, size);
            Tag t = Tags.FirstOrDefault(x => IdField(x, b[at - 1], size).SequenceEqual(field));
            if (t == null) return Nak('1');
            int p = at + size, q = Is007 ? p + 1 : p + 2;   // the U readers send a 0 after the type
            int addr = int.Parse(Str(b, q, 6)), len = int.Parse(Str(b, q + 6, 6));
            byte[] data = Sub(b, Is007 ? q + 12 : q + 14);
            if (b[p] == 'U')
            {
                if (addr + len > t.User.Length) return Nak('F');
                Array.Copy(data, 0, t.User, addr, len);
            }
            else if (b[p] == 'E' || b[p] == 'e')
                t.Epc = Is007 ? data : Epc496 ? Rev(Sub(data, 64 - int.Parse(Str(data, 0, 2)))) : Rev(data);
            else return Nak('7');
            return Reply(Ack2);
        }

        // CS/CA answer: command, E/e, T, U flags, count, direction ('1' coming, '0' going), 2 reserved, then per
        // tag antenna (hex digit), RSSI, EPC, TID or (without TID) the user data area
        byte[] ScanLegacy(string cmd, string flags, IEnumerable<Tag> tags, char dir)
        {
            bool tid = flags[1] == 'T', user = !tid && flags[2] == 'U';
            var recs = new List<byte>();
            foreach (Tag t in tags)
            {
                recs.Add((byte)'1');
                recs.Add(0xC4);
                if (flags[0] != ' ') recs.AddRange(EpcData(t.Epc, Epc496));
                if (tid) recs.AddRange(Rev(Fit(t.Tid, TidLength)));
                else if (user) recs.AddRange(UserArea(t));
            }
            byte[] body = Cat(Encoding.ASCII.GetBytes(cmd + flags[0] + (tid ? 'T' : ' ') + (user ? 'U' : ' ') + tags.Count().ToString("D3") + dir),
                new byte[2], recs.ToArray());
            return Reply(Cat(new[] { ACK }, Be(body.Length + 2, 4), body));
        }

        // S answer: antenna, head, type, count, ID format ("12" or "64"), then per tag antenna, RSSI, EPC or TID
        byte[] Scan007(byte type, byte head)
        {
            var recs = new List<byte>();
            foreach (Tag t in Tags)
            {
                recs.Add(1);
                recs.Add(0xC4);
                recs.AddRange(type == 'T' ? Rev(Fit(t.Tid, TidLength)) : EpcData(t.Epc, Epc496));
            }
            byte[] body = Cat(new byte[] { 1, head, type }, Encoding.ASCII.GetBytes(Tags.Count.ToString("D3") + (Epc496 ? "64" : "12")), recs.ToArray());
            return Reply(Cat(new[] { ACK }, Be(body.Length + 3, 4), body));
        }

        // a running asynchronous scan reports tags coming into or leaving the field
        void Report(Tag[] tags, bool coming)
        {
            if (AsyncOut == null || tags.Length == 0) return;
            byte[] frame;
            if (Is007)
            {
                byte[] flags = Get(0x1006);
                if ((flags[0] & (coming ? 2 : 4)) == 0) return;
                var recs = new List<byte>();
                foreach (Tag t in tags)
                    recs.AddRange(Cat(new[] { STX, (byte)(coming ? '+' : '-'), (byte)'1', (byte)'E', (byte)0 },
                        Encoding.ASCII.GetBytes(t.Epc.Length.ToString("D2")), new[] { (byte)t.Epc.Length, (byte)0 },
                        Fit(t.Epc, 62), Encoding.ASCII.GetBytes("0000"), new byte[] { 3 }));
                frame = Reply(recs.ToArray());
            }
            else frame = ScanLegacy("CA", AsyncFlags, tags, coming ? '1' : '0');
            try
            {
                lock (AsyncOut) AsyncOut.Write(frame, 0, frame.Length);
            }
            catch (Exception) { AsyncOut = null; }
        }

        void ModuleFrames(Conn c, byte[] m)
        {
            int i = 0;
            while (i + 3 <= m.Length && m[i] == 0x5A)
            {
                if (m[i + 1] == 2 && (m[i + 2] == 0xA0 || m[i + 2] == 0xA1))
                {
                    i += 3;   // the driver acknowledges a frame of ours
                    continue;
                }
                byte[] f = Sub(m, i, m[i + 1] + 1);
                i += f.Length;
                if (f.Length < 6 || Crc(f, f.Length - 2, 0x1021, false) != (f[f.Length - 2] | f[f.Length - 1] << 8)) continue;
                c.Module.AddRange(Sub(f, 4, f.Length - 6));
                Write(c, new byte[] { 0x5A, 2, 0xA0 });
                if (f[3] != 0) continue;   // more frames of this block follow
                byte[] answer;
                lock (this) answer = ModuleCommand(c.Module.ToArray());
                c.Module.Clear();
                // the first frame carries the rest, every further one 250 octets; the last counts down to 0
                int count = (answer.Length + 249) / 250, pos = 0;
                for (int left = count - 1; left >= 0; left--)
                {
                    int n = pos == 0 ? answer.Length - (count - 1) * 250 : 250;
                    byte[] frame = Cat(new byte[] { 0x5A, (byte)(n + 5), 0x50, (byte)left }, Sub(answer, pos, n));
                    int crc = Crc(frame, frame.Length, 0x1021, false);
                    Write(c, Cat(frame, new[] { (byte)crc, (byte)(crc >> 8) }));
                    pos += n;
                }
            }
            if (i < m.Length) Handle(c, Sub(m, i));
        }

        // a reader-module message: command id (2 octets, low first) and its arguments; the answer has id + 0x8000
        byte[] ModuleCommand(byte[] p)
        {
            int id = p[0] | p[1] << 8, get;
            byte[] a = Sub(p, 2), v;
            var r = new List<byte> { p[0], (byte)(p[1] | 0x80) };
            if (id == 33)
            {
                Module["32:" + BitConverter.ToString(Sub(a, 0, 4))] = Fit(Sub(a, 4), 4);
                r.Add(0);
                r.AddRange(Sub(a, 0, 4));
            }
            else if (id == 32)
            {
                bool known = Module.TryGetValue("32:" + BitConverter.ToString(a), out v);
                r.Add((byte)(known ? 0 : 4));   // out of range
                if (known) r.AddRange(Cat(a, v));
            }
            else if (id >= 65 && id <= 67)
            {
                // firmware update: prepare starts a new image, data adds its octets, flash takes them
                if (id == 65) Firmware.Clear();
                if (id == 66) Firmware.AddRange(a);
                r.Add(0);
            }
            else if (id == 64)
            {
                Module = new Dictionary<string, byte[]>(Seeds);   // factory defaults
                r.Add(0);
            }
            else if (SetOf.TryGetValue(id, out get))
            {
                bool port = PortKeyed.Contains(get);
                Module[port ? get + ":" + a[0] : get.ToString()] = port ? Sub(a, 1) : a;
                r.Add(0);
                if (port && get != 5) r.Add(a[0]);
            }
            else if (PortKeyed.Contains(id))
            {
                bool known = Module.TryGetValue(id + ":" + a[0], out v);
                r.Add((byte)(known ? 0 : 4));
                r.Add(a[0]);
                if (known) r.AddRange(v);
            }
            else if (Module.TryGetValue(id.ToString(), out v))
            {
                if (id == 523) r.Add(0);   // the noise value comes with a result
                r.AddRange(v);
            }
            else r.Add((byte)(SetOnly.Contains(id) ? 0 : 4));   // a get it holds no value for: out of range, as for a parameter (32)
            return r.ToArray();
        }

        // ---- framing ----

        byte[] Reply(params byte[] body)
        {
            return Cat(body, Ending(body));
        }

        byte[] Nak(char code)
        {
            LastError = (byte)code;
            byte[] nak = { NAK, (byte)code };
            return Is007 ? nak : Reply(nak);
        }

        // the 007 protocol ends with a BCC; the others as parameter 4 says: "02" LF CR, "03" BCC, else the
        // CRC-16 KERMIT low octet first
        byte[] Ending(byte[] body)
        {
            byte[] v;
            string term = Params.TryGetValue("4", out v) && !Is007 ? Encoding.ASCII.GetString(v) : "";
            if (term == "02") return new byte[] { 10, 13 };
            if (Is007 || term == "03") return new[] { body.Aggregate((byte)0, (x, y) => (byte)(x ^ y)) };
            int crc = Crc(body, body.Length, 0x8408, true);
            return new[] { (byte)crc, (byte)(crc >> 8) };
        }

        static int Crc(byte[] d, int count, int poly, bool reflected)
        {
            int crc = 0;
            for (int i = 0; i < count; i++)
            {
                crc ^= reflected ? d[i] : d[i] << 8;
                for (int bit = 0; bit < 8; bit++)
                    crc = reflected ? ((crc & 1) != 0 ? crc >> 1 ^ poly : crc >> 1) : ((crc & 0x8000) != 0 ? crc << 1 ^ poly : crc << 1) & 0xFFFF;
            }
            return crc;
        }

        // ---- helpers ----

        // the access password the program last wrote (parameter 4098, four octets low first) must open a locked tag
        bool Locked(Tag t)
        {
            byte[] pw;
            return t.Lock != null && !(Params.TryGetValue("4098", out pw) && pw.Length == 4 && BitConverter.ToUInt32(pw, 0) == t.Lock);
        }

        static Tag ParseTag(string line)
        {
            string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return new Tag { Epc = Value(w[1]), Tid = Value(w[2]), User = w.Length > 3 ? Value(w[3]) : new byte[0],
                             Lock = w.Length > 5 && w[4] == "lock" ? Convert.ToUInt32(w[5], 16) : (uint?)null };
        }

        static string Key(string s)
        {
            int colon = s.IndexOf(':');
            string n = s.Substring(colon + 1);
            return s.Substring(0, colon + 1) + (n.StartsWith("0x") ? Convert.ToInt32(n.Substring(2), 16) : int.Parse(n));
        }

        // hex digits and "quoted ASCII" parts
        static byte[] Value(string s)
        {
            var r = new List<byte>();
            for (int i = 0; i < s.Length; )
            {
                if (s[i] == '"')
                {
                    int j = s.IndexOf('"', i + 1);
                    r.AddRange(Encoding.ASCII.GetBytes(s.Substring(i + 1, j - i - 1)));
                    i = j + 1;
                }
                else if (char.IsWhiteSpace(s[i])) i++;
                else
                {
                    r.Add(Convert.ToByte(s.Substring(i, 2), 16));
                    i += 2;
                }
            }
            return r.ToArray();
        }

        static string Str(byte[] b, int at, int n)
        {
            return Encoding.ASCII.GetString(b, at, n);
        }

        static byte[] Be(int value, int n)
        {
            return Enumerable.Range(0, n).Select(i => (byte)(value >> 8 * (n - 1 - i))).ToArray();
        }

        static byte[] Sub(byte[] b, int at, int n = -1)
        {
            return b.Skip(at).Take(n < 0 ? b.Length : n).ToArray();
        }

        static byte[] Fit(byte[] b, int n)
        {
            byte[] r = new byte[n];
            Array.Copy(b, r, Math.Min(n, b.Length));
            return r;
        }

        static byte[] Rev(byte[] b)
        {
            return b.Reverse().ToArray();
        }

        static byte[] Cat(params byte[][] parts)
        {
            return parts.SelectMany(x => x).ToArray();
        }
    }
}
