// Stand-in for the BIS reader (a device, not rebuilt): listens on TCP 127.0.0.1 and speaks the
// character protocol the Elnovex.BIS driver sends (ACK/NAK, two-phase commands with STX, BCC /
// CR / CR_E / LFCR endings). It holds the heads' tags it is given and the parameters written to
// it, and computes every answer from them.
//
//   BisReaderStub <port> <C|L|M|V> <BCC|CR|CR_E|LFCR> [head=family[,type,id,size[,hexdata]]] ... [version=text] [@file]
//   e.g. BisReaderStub 10001 M CR 1=M,04,E0040101,256 2=M
// type is the two hex digits of the tag type code, id the tag ID text, size the memory in bytes.
// version=text is the answer to the version command (default: "BIS <system> reader stand-in" and,
// for BIS V, a part per head). A file named with @ holds the same specifications, one a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BisReaderStub
{
    public class Head
    {
        public char Family;
        public string Type, Id;        // null Type: no tag in the field
        public byte[] Memory = new byte[0];
        public string LConfig = "00000000", Param;
        public bool LConfigReadOnly;
        public int Protected;          // bytes 0 .. Protected-1 are write-protected, set by the lock command
    }

    public class BisReader
    {
        const char ACK = '\x06', NAK = '\x15', STX = '\x02';
        readonly char System_;
        readonly string Ending;
        readonly SortedDictionary<int, Head> Heads = new SortedDictionary<int, Head>();
        string VersionText, DeviceParam, NetworkParam, IoLinkParam = "0000000000" + "0000" + "000000" + "0000" + new string('\0', 16);
        readonly byte[] IoLinkData = new byte[256];   // the IO-Link device loops its outputs back to its inputs
        Func<string, string> Pending;                 // what the STX of a two-phase command gets
        TcpListener Listener;

        public static void Main(string[] args)
        {
            var r = new BisReader(args[1][0], args[2], args.Skip(3).SelectMany(a => a.StartsWith("@") ? File.ReadAllLines(a.Substring(1)) : new[] { a }));
            Console.WriteLine("BIS reader stand-in on 127.0.0.1:" + r.Start(int.Parse(args[0])));
            Thread.Sleep(Timeout.Infinite);
        }

        public BisReader(char System, string Ending, IEnumerable<string> HeadSpecs)
        {
            System_ = System;
            this.Ending = Ending;
            foreach (string spec in HeadSpecs.Where(s => s.Trim().Length > 0))
            {
                string[] kv = spec.Trim().Split(new[] { '=' }, 2), f = kv[1].Split(',');
                if (kv[0] == "version") { VersionText = kv[1]; continue; }
                int n = int.Parse(kv[0]);
                var h = new Head { Family = f[0][0], Param = n + new string('0', 20) };
                if (f.Length > 3)
                {
                    h.Type = f[1]; h.Id = f[2]; h.Memory = new byte[int.Parse(f[3])];
                    if (f.Length > 4) for (int i = 0; i < f[4].Length / 2; i++) h.Memory[i] = Convert.ToByte(f[4].Substring(2 * i, 2), 16);
                }
                Heads[n] = h;
            }
            DeviceParam = "00" + "0" + string.Concat(Enumerable.Range(1, 4).Select(i => Heads.ContainsKey(i) ? '1' : '0')) + "00";
            NetworkParam = "7F000001" + "FF000000" + "00000000" + "0";
        }

        /// <summary>Listens on 127.0.0.1:Port (0: a free port) and returns the port.</summary>
        public int Start(int Port)
        {
            Listener = new TcpListener(IPAddress.Loopback, Port);
            Listener.Start();
            new Thread(() =>
            {
                try { while (true) { Socket c = Listener.AcceptSocket(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)Listener.LocalEndpoint).Port;
        }

        public void Stop() { Listener.Stop(); }

        // One telegram is what arrives without a pause of 20 ms; the driver waits for each answer.
        void Serve(Socket s)
        {
            using (s)
                while (s.Connected)
                {
                    var sb = new StringBuilder();
                    var buf = new byte[4096];
                    do
                    {
                        int n;
                        try { n = s.Receive(buf); } catch (SocketException) { return; }
                        if (n == 0) return;
                        for (int i = 0; i < n; i++) sb.Append((char)buf[i]);
                    } while (s.Poll(20000, SelectMode.SelectRead));
                    string answer = Answer(sb.ToString());
                    if (answer != null) s.Send(answer.Select(c => (byte)c).ToArray());
                }
        }

        static char Bcc(string s) { return (char)s.Aggregate(0, (a, c) => a ^ c); }
        string Suffix { get { return Ending == "CR_E" ? "\r" : Ending == "LFCR" ? "\n\r" : ""; } }
        string Ack() { return "" + ACK + '0' + Suffix; }
        string Nak(int code) { return "" + NAK + (char)code + Suffix; }
        string Frame(string data) { return data + (Ending == "BCC" ? Bcc(data).ToString() : Ending == "LFCR" ? "\n\r" : "\r"); }

        // Strips the ending; a bare STX comes without one in some modes.
        string Strip(string t)
        {
            if (Ending == "LFCR" && t.EndsWith("\n\r")) return t.Substring(0, t.Length - 2);
            if (Ending.StartsWith("CR") && t.EndsWith("\r")) return t.Substring(0, t.Length - 1);
            if (Ending == "BCC" && t.Length > 1) return Bcc(t.Substring(0, t.Length - 1)) == t[t.Length - 1] ? t.Substring(0, t.Length - 1) : null;
            return t;
        }

        // A malformed telegram, or one for a head that is not there, gets NAK 7 (telegram format).
        string Answer(string telegram)
        {
            string t = Strip(telegram);
            var p = Pending;
            Pending = null;
            if (t == null) return Nak(8);                                  // BCC error
            try { return t[0] != STX ? Command(t[0], t.Substring(1)) : p == null ? Nak(7) : p(t.Substring(1)); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is KeyNotFoundException) { return Nak(7); }
        }

        string Command(char c, string a)
        {
            Head h;
            switch (c)
            {
                case 'V': return Frame(Version());
                case 'H': return TagIdC();
                case 'R': return Frame(string.Concat(new[] { 1, 2 }.Select(n => Section(n, 7))));
                case 'M': return Frame(string.Concat(Enumerable.Range(1, Heads.ContainsKey(2) ? 2 : 1).Select(n => Section(n, 10))));
                case 'B': return TagIdV();
                case 'L': case 'S': case 'I': case 'Z': case 'C':            // data carrier: address, length, head, block size
                    int w = (a.Length - 2) / 2;
                    uint addr = uint.Parse(a.Substring(0, w)), len = uint.Parse(a.Substring(w, w));
                    if (!Heads.TryGetValue(a[2 * w] - '0', out h) || h.Type == null) return Nak(1);
                    if (addr + len > h.Memory.Length) return Nak(15);
                    if (c == 'L') return Then(Ack(), d => Frame(new string(h.Memory.Skip((int)addr).Take((int)len).Select(b => (char)b).ToArray())));
                    if (addr < h.Protected) return Nak(4);
                    return Then(Ack(), d => { for (int i = 0; i < len; i++) h.Memory[addr + i] = (byte)d[c == 'C' ? 0 : i]; return Ack(); });
                case 'X': case 'Y':
                    if (a.Length == 6)                                         // IO-Link process data: address, length
                    {
                        int ia = int.Parse(a.Substring(0, 3)), il = int.Parse(a.Substring(3, 3));
                        if (c == 'Y') return Then(Ack(), d => Frame(STX + il.ToString("D2") + new string(IoLinkData.Skip(ia).Take(il).Select(b => (char)b).ToArray())));
                        return Then(Ack(), d => { for (int i = 0; i < il; i++) IoLinkData[ia + i] = (byte)d[i]; return Ack(); });
                    }
                    h = Heads[a[8] - '0'];                                     // L-Config: address, length, head digit, '1'
                    int ll = int.Parse(a.Substring(4, 4));
                    if (c == 'X') return Then(Ack(), d => Frame(h.LConfig.Substring(0, ll)));
                    if (h.LConfigReadOnly) return Nak(4);
                    return Then(Ack(), d => { h.LConfig = d.Substring(0, 8); return Ack(); });
                case 'J': Heads[a[0] - '0'].LConfigReadOnly = true; return Ack();
                case 'T': return Then(Ack(), d => Frame(STX + DeviceParamOut()));
                case 'f':                                                      // decimal as written by the driver
                    if (a.Length != 9) return Nak(7);
                    DeviceParam = a;
                    return Then(Ack(), d => Ack());
                case 'm': return Then(Ack(), d => Frame(STX + NetworkParam));
                case 'j': NetworkParam = a.Substring(0, 25); return Then(Ack(), d => Ack());
                case 'h': h = Heads[a[0] - '0']; return Then(Ack(), d => Frame(STX + h.Param));
                case 'g': Heads[a[0] - '0'].Param = a.Substring(0, 21); return Then(Ack(), d => Ack());
                case '#': return Then(Ack(), d => Frame(STX + IoLinkParam));
                case '$': IoLinkParam = a.Substring(0, 40); return Then(Ack(), d => Ack());
                case 'l':                                                      // lock: head, range code, action (16 bits each)
                    h = Heads[a[0] - '0'];
                    int code = Convert.ToInt32(a.Substring(1, 4), 16), action = Convert.ToInt32(a.Substring(5, 4), 16);
                    if (code > 3) return Nak(7);
                    h.Protected = code == 0 || action == 0 ? 0 : 2 << code;   // off or code 0 unlocks; 1-3: bytes 0-3, 0-7, 0-15
                    return Then(Ack(), d => Ack());
                default: return Nak(7);
            }
        }

        string Then(string answer, Func<string, string> onStx) { Pending = onStx; return answer; }

        // The device parameters in the reading form: 2 + 1 hex digits, head flags, reserved as raw characters.
        string DeviceParamOut()
        {
            return int.Parse(DeviceParam.Substring(0, 2)).ToString("X2") + int.Parse(DeviceParam.Substring(2, 1)).ToString("X1")
                + DeviceParam.Substring(3, 4) + (char)(DeviceParam[7] - '0') + (char)(DeviceParam[8] - '0');
        }

        string Version()
        {
            return VersionText ?? "BIS " + System_ + " reader stand-in" + (System_ != 'V' ? "" :
                string.Concat(Heads.Where(p => p.Key <= 4).Select(p => "|" + p.Value.Family + "0BIS " + p.Value.Family + " head " + p.Key)));
        }

        // BIS C answers "H?" with ACK '0' and, per head with a tag, 'H', the head digit and four blanks.
        string TagIdC()
        {
            var found = Heads.Where(p => p.Key <= 2 && p.Value.Type != null).Select(p => "H" + p.Key + "    ");
            return Frame(ACK + "0" + (found.Any() ? string.Concat(found) : "H?    "));
        }

        // BIS L/M: per head a status ('0' tag, '1' none), the type code as one character, the ID padded.
        string Section(int n, int width)
        {
            Head h;
            if (!Heads.TryGetValue(n, out h) || h.Type == null) return ("10" + new string(' ', width)).Substring(0, width);
            return ("0" + (char)Convert.ToByte(h.Type, 16) + h.Id + new string(' ', width)).Substring(0, width);
        }

        // BIS V: one line per head "status-family-type-id", padded to the 105 characters the driver waits for.
        string TagIdV()
        {
            string s = string.Join("\r\n", Heads.Where(p => p.Key <= 4).Select(p => p.Value.Type == null ?
                "1-" + p.Value.Family + "-00-" : "0-" + p.Value.Family + "-" + p.Value.Type + "-" + p.Value.Id)) + "-";
            return Frame(s.PadRight(105, '0'));
        }
    }
}
