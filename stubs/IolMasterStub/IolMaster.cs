// Stand-in for the device: an IO-Link master with a UHF RFID head on one of its ports, as 005's
// T_IOL_Controller talks to it. It listens on 127.0.0.1:1999 only and answers to port 2000 of the
// sender's address. Every answer is computed from the lines it is given (command line or file) and
// from what is written to it:
//   tag <EPC hex> <TID hex> [<user memory hex>]     a tag in the field
//   param <index> <subindex> <hex> | "<text>"       an ISDU parameter of the head (85/0: 1 = 32-byte,
//                                                   2 = 16-byte process data; 132/4: TID length in words)
//   port <n>                                        the port the head is on (default 1)
//   station <name>                                  station name given by discovery
//   master <rev> <vendor hex> <device hex> <stack>  e.g. "master 123 0123 0A0B0C 110"
//   plc                                             a PLC holds the master (config status bit 0)
// IDs go over the wire lowest byte first (the driver reverses them). Job error codes in IN byte 1:
// 1 = no (selected) tag, 2 = address out of range, 3 = unknown command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IolMasterStub
{
    public sealed class IolMaster : IDisposable
    {
        class Tag { public byte[] Epc, Tid, User; }

        const byte AV = 0x01, GR = 0x04, TI = 0x40, RP = 0x80;      // control bits (OUT byte 0)
        const byte AA = 0x02, AE = 0x04, AF = 0x08, TO = 0x20;      // status bits (IN byte 0)

        readonly List<Tag> tags = new List<Tag>();
        readonly Dictionary<int, byte[]> pars = new Dictionary<int, byte[]>();
        readonly Dictionary<int, byte> portMode = new Dictionary<int, byte>();
        int headPort = 1, pdLen = 32;
        string station = "", rev = "000", stack = "000";
        byte[] vendor = new byte[2], device = new byte[3];
        byte status;
        UdpClient udp;
        Thread thread;
        volatile bool running;

        // state of the head's process-data handshake
        byte st, cmd;
        bool lastTI;
        byte[] hdr, rx, tx, inData = new byte[32];
        int rxPos, txPos;
        Tag selected;

        public IolMaster(IEnumerable<string> lines)
        {
            foreach (string line in lines)
            {
                string[] p = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0) continue;
                switch (p[0])
                {
                    case "tag": tags.Add(new Tag { Epc = Hex(p[1]), Tid = Hex(p[2]), User = Hex(p.Length > 3 ? p[3] : "") }); break;
                    case "param":
                        pars[Key(int.Parse(p[1]), int.Parse(p[2]))] = p[3].StartsWith("\"") ? Encoding.ASCII.GetBytes(p[3].Trim('"')) : Hex(p[3]);
                        break;
                    case "port": headPort = int.Parse(p[1]); break;
                    case "station": station = line.Trim().Substring(8); break;
                    case "master":
                        string[] m = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        rev = m[1]; vendor = Hex(m[2]); device = Hex(m[3]); stack = m[4];
                        break;
                    case "plc": status |= 0x01; break;
                }
            }
        }

        public void Start()
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1999));
            udp.Client.ReceiveTimeout = 200;
            running = true;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            running = false;
            thread?.Join();
            udp?.Close();
        }

        void Run()
        {
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            while (running)
            {
                byte[] q;
                try { q = udp.Receive(ref from); } catch (SocketException) { continue; }
                byte[] a = q.Length < 5 ? null : Answer(q);
                if (a != null) udp.Send(a, a.Length, new IPEndPoint(from.Address, 2000));
            }
        }

        static int Key(int index, int sub) { return index << 8 | sub; }

        static byte[] Hex(string s)
        {
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
            return b;
        }

        static byte[] Frame(byte service, int port, params byte[] data)
        {
            int l = data.Length + 5;
            return new byte[] { (byte)l, (byte)(l >> 8), 2, service, (byte)port }.Concat(data).ToArray();
        }

        static byte[] Fit(byte[] b, int len) { byte[] r = new byte[len]; Array.Copy(b, r, Math.Min(len, b.Length)); return r; }

        static byte[] Rev(byte[] b) { return b.Reverse().ToArray(); }

        bool HeadOn(int port) { byte m; return port == headPort && portMode.TryGetValue(port, out m) && m == 0x0C; }

        byte[] Answer(byte[] q)
        {
            byte svc = q[3], port = q[4];
            int key = q.Length > 7 ? Key(q[5] | q[6] << 8, q[7]) : 0;
            switch (svc)
            {
                case 0x99: return Frame(0x01, port, 0);                                     // connect
                case 0x0F:                                                                   // set port config
                    portMode[port] = q[6];
                    if (port == headPort)                                                    // the head restarts
                    {
                        byte[] v; int m = 0;
                        if (pars.TryGetValue(Key(85, 0), out v)) foreach (byte b in v) m = m << 8 | b;
                        pdLen = m == 2 ? 16 : 32; st = 0; tx = rx = null; selected = null;
                    }
                    return Frame(0x01, port, 0);
                case 0x67: return Frame(0x67, 0, Info());                                   // master info
                case 0x96:                                                                   // discovery
                    byte[] d = new byte[272];
                    d[0] = q[5];
                    new byte[] { 127, 0, 0, 1, 255, 0, 0, 0 }.CopyTo(d, 7);
                    Encoding.ASCII.GetBytes(station).Take(240).ToArray().CopyTo(d, 16);
                    Info().CopyTo(d, 257);
                    return Frame(0x96, 0, d);
                case 0x02:                                                                   // ISDU read
                    if (!HeadOn(port) || !pars.ContainsKey(key)) return Frame(0x06, port, 0x10, 0x11);
                    return Frame(0x09, port, new[] { (byte)pars[key].Length }.Concat(pars[key]).ToArray());
                case 0x03:                                                                   // ISDU write
                    if (!HeadOn(port) || !pars.ContainsKey(key)) return Frame(0x07, port, 0x10, 0x11);
                    pars[key] = q.Skip(9).Take(q[8]).ToArray();
                    return Frame(0x08, port);
                case 0x0B:                                                                   // write process data
                    if (HeadOn(port)) Cycle(q.Skip(5).ToArray());
                    return Frame(0x0B, port);
                case 0x0A:                                                                   // read process data
                    byte[] pin = new byte[pdLen];
                    byte valid = 0x40;
                    if (HeadOn(port)) { pin = Fit(inData, pdLen); pin[0] = pin[pdLen - 1] = st; valid = 0; }
                    return Frame(0x0A, port, pin.Concat(new[] { valid }).ToArray());
                default: return Frame(0x01, port, 2);                                       // not supported
            }
        }

        byte[] Info()
        {
            return Encoding.ASCII.GetBytes(rev).Concat(new byte[3]).Concat(vendor).Concat(device)
                .Concat(Encoding.ASCII.GetBytes(stack)).Concat(new[] { status }).ToArray();
        }

        // One OUT frame of the head: [0] control bits, [1..n-2] command or data slice, [n-1] control bits.
        void Cycle(byte[] o)
        {
            bool ti = (o[0] & TI) != 0;
            if ((o[0] & (RP | GR)) != 0) { st = 0; tx = rx = null; }                     // back to ground state
            else if ((o[0] & AV) == 0) { st &= TO; tx = rx = null; }                      // job over
            else if ((st & (AA | AF)) == 0)                                                // new job
            {
                hdr = o; cmd = o[1]; st |= AA;
                int n = cmd == 0x40 ? o[3] : cmd == 0x43 ? o[2] : cmd == 0x02 ? o[4] | o[5] << 8 : 0;
                if (n > 0) { rx = new byte[n]; rxPos = 0; st ^= TO; } else Execute();
            }
            else if (ti != lastTI && rx != null)                                          // data slice in
            {
                int k = Math.Min(rx.Length - rxPos, o.Length - 2);
                Array.Copy(o, 1, rx, rxPos, k);
                rxPos += k; st ^= TO;
                if (rxPos == rx.Length) Execute();
            }
            else if (ti != lastTI && tx != null && (txPos += pdLen - 2) < tx.Length) Present();   // next slice out
            lastTI = ti;
        }

        byte[] Tid(Tag t)
        {
            byte[] w;
            return Fit(t.Tid, pars.TryGetValue(Key(132, 4), out w) ? w[0] * 2 : t.Tid.Length);
        }

        void Execute()
        {
            byte err = 0;
            int start = hdr[2] | hdr[3] << 8, len = hdr[4] | hdr[5] << 8;
            tx = null;
            if (selected == null && cmd != 0x40 && cmd != 0x41 && cmd != 0x47) err = 1;
            else if ((cmd == 0x01 || cmd == 0x02) && start + len > selected.User.Length) err = 2;
            else switch (cmd)
            {
                case 0x40:                                                                   // select
                    byte[] id = Rev(rx);
                    selected = tags.FirstOrDefault(t => Fit(hdr[2] == 0 ? t.Epc : Tid(t), id.Length).SequenceEqual(id));
                    if (selected == null) err = 1;
                    break;
                case 0x41: selected = null; break;                                          // unselect
                case 0x47:                                                                   // tag list
                    List<byte[]> ids = tags.Where(t => hdr[4] == 0 || t == selected).Take(hdr[3])
                        .Select(t => hdr[2] == 0 ? t.Epc : Tid(t)).ToList();
                    int size = ids.Count == 0 ? 0 : ids.Max(b => b.Length);
                    tx = new[] { (byte)ids.Count, (byte)size }.Concat(ids.SelectMany(b => Rev(Fit(b, size)))).ToArray();
                    break;
                case 0x42: tx = new[] { (byte)selected.Epc.Length }.Concat(Rev(selected.Epc)).ToArray(); break;   // read EPC
                case 0x44: tx = Fit(Rev(Tid(selected)), pdLen - 2); break;                // read TID
                case 0x43: selected.Epc = Rev(rx); break;                                   // write EPC
                case 0x01: tx = selected.User.Skip(start).Take(len).ToArray(); break;       // read user data
                case 0x02: rx.CopyTo(selected.User, start); break;                          // write user data
                default: err = 3; break;
            }
            rx = null;
            if (err != 0) { st |= AF; inData = new byte[pdLen]; inData[1] = err; }
            else { st |= AE; txPos = 0; if (tx != null && tx.Length > 0) Present(); }
        }

        void Present()
        {
            inData = new byte[pdLen];
            Array.Copy(tx, txPos, inData, 1, Math.Min(tx.Length - txPos, pdLen - 2));
            st ^= TO;
        }

        static void Main(string[] args)
        {
            List<string> lines = new List<string>();
            foreach (string a in args) { if (File.Exists(a)) lines.AddRange(File.ReadAllLines(a)); else lines.Add(a); }
            using (IolMaster master = new IolMaster(lines))
            {
                master.Start();
                Console.WriteLine("IO-Link master stand-in on 127.0.0.1:1999 (answers to port 2000), " + master.tags.Count + " tag(s); Enter ends it.");
                if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
