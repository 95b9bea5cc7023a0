// Stands in for the instrument's controller: the stage (X/Y/Z), focus motor, LED/UV, filter
// changer, fan, camera driver and heater board that JuLIStage/src/JuLIStage/SERIAL.cs drives
// over a serial line. It is a plain device model, not the controller's firmware. It opens one end
// of a socat pseudo-terminal pair (see start.sh), reads SERIAL's command frames
// ('$' · length · Mid · Sid · 'C' · payload · checksum · '&') and writes the answer frames that
// SERIAL's parser reads: moves change its own position and are answered when done, reads answer
// with what it holds, settings are kept. It also takes a .hex file through the firmware download
// exchange of FormSystemSetting.FWDownloadProcess ('>' 'B', '!' line, '.').
// Its serial number is its own (SIM0001) and is kept when the program writes another one.
// Usage: mono SerialDevice.exe <port path> [-v]
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace SerialDevice
{
    public class Program
    {
        public const string SerialNo = "SIM0001";
        public const string FirmwareVersion = "F1.00.035";
        const string HeaterVersion = "SIM-HEATER F1.00"; // the settings tab shows it from its 'F' on
        const byte STX = 0x24, ETX = 0x26, CMD = 0x43, ACK = 0x41;

        readonly SerialPort port;
        readonly bool verbose;
        readonly List<byte> input = new List<byte>();

        // Stage: position, zero point and motion profile (speed, acceleration, deceleration) per axis.
        readonly Dictionary<char, int> pos = new Dictionary<char, int> { ['X'] = 0, ['Y'] = 0, ['Z'] = 0 };
        readonly Dictionary<char, int> zero = new Dictionary<char, int> { ['X'] = 0, ['Y'] = 0, ['Z'] = 0 };
        readonly Dictionary<char, int[]> profile = new Dictionary<char, int[]>
        { ['X'] = new[] { 50, 400, 400 }, ['Y'] = new[] { 50, 400, 400 }, ['Z'] = new[] { 5, 400, 400 }, ['F'] = new[] { 50, 400, 400 } };
        readonly Dictionary<byte, int[]> points = new Dictionary<byte, int[]>();
        bool homedXY, homedZ, homedFilter, holding;
        byte lastMoveKind;
        int[] lastMove = new int[3];

        // Filter changer ('U' GFP, 'G' RFP, 'R' DAPI), its distances and strokes.
        byte filter = (byte)'U';
        readonly Dictionary<char, int> distance = new Dictionary<char, int> { ['S'] = 1000, ['L'] = 2000 };
        readonly Dictionary<byte, int> stroke = new Dictionary<byte, int>();

        // Focus motor, LEDs, UV, fans, camera driver, communication enable.
        int focus, focusSpeed;
        readonly Dictionary<byte, byte> led = new Dictionary<byte, byte>();
        bool uv, commEnable;
        readonly Dictionary<byte, byte> fan = new Dictionary<byte, byte>();
        byte cameraDriver = (byte)'1';
        int cameraResets;

        // Heater: X/Y/Z set temperature (tenths of a degree) and percent; the board reads back its
        // set temperatures. Room sensor: temperature in hundredths of a degree, humidity in percent.
        readonly short[] heater = { 370, 50, 370, 50, 370, 50 };
        short roomTemp = 2500, roomHum = 45;

        // Firmware download: 0 normal frames, 1 prompting '>' until 'B', 2 taking hex lines.
        int fwStep, fwRecords, fwRestarts, fwPrompts;
        DateTime fwNextPrompt;
        readonly List<byte> fwLine = new List<byte>();

        public Program(SerialPort port, bool verbose)
        {
            this.port = port;
            this.verbose = verbose;
        }

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono SerialDevice.exe <port path> [-v]");
                return 2;
            }
            PtyModemLines.Apply();
            SerialPort port = new SerialPort(args[0], 9600, Parity.None, 8, StopBits.One);
            port.Handshake = Handshake.None;
            port.ReadTimeout = 100;
            port.Open();
            Console.WriteLine("serial device stand-in on " + args[0] + ", serial " + SerialNo);
            new Program(port, args.Contains("-v")).Run();
            return 0;
        }

        void Run()
        {
            byte[] buffer = new byte[4096];
            while (true)
            {
                int n = 0;
                try { n = port.Read(buffer, 0, buffer.Length); }
                catch (TimeoutException) { }
                if (fwStep != 0)
                    FirmwareBytes(buffer, n);
                else
                {
                    input.AddRange(buffer.Take(n));
                    Frames();
                }
            }
        }

        void Log(string text)
        {
            if (verbose) Console.WriteLine(text);
        }

        // Splits the input into frames as SERIAL's parser does and handles each command frame.
        void Frames()
        {
            while (fwStep == 0)
            {
                int start = input.IndexOf(STX);
                if (start < 0) { input.Clear(); return; }
                input.RemoveRange(0, start);
                if (input.Count < 3) return;
                int len = (input[1] << 8) | input[2];
                if (len < 3) { input.RemoveAt(0); continue; }
                if (input.Count < len + 5) return;
                byte[] data = input.GetRange(3, len).ToArray();
                byte chk = input[3 + len];
                if (input[4 + len] != ETX) { input.RemoveAt(0); continue; }
                input.RemoveRange(0, len + 5);
                if (data[2] != CMD) continue;
                if (chk != Sum(data))
                {
                    Log("checksum error");
                    Answer('R', 'E', (byte)'2');
                    continue;
                }
                byte[] payload = data.Skip(3).ToArray();
                Log(string.Format("<- {0}{1} {2}", (char)data[0], (char)data[1], BitConverter.ToString(payload)));
                // Each command frame is acknowledged as it arrives ('R' 'A'), before its answer:
                // SERIAL's writer clears m_bAckResponse per frame, and FormMain's moves check it.
                Ack();
                try { Command((char)data[0], (char)data[1], payload); }
                catch (IndexOutOfRangeException) { Log("short payload"); }
            }
        }

        static byte Sum(byte[] data)
        {
            int sum = 0;
            foreach (byte b in data) sum += b;
            return (byte)sum;
        }

        void Answer(char mid, char sid, params object[] parts)
        {
            List<byte> data = new List<byte> { (byte)mid, (byte)sid, ACK };
            foreach (object part in parts)
            {
                if (part is byte b) data.Add(b);
                else if (part is char c) data.Add((byte)c);
                else if (part is byte[] bytes) data.AddRange(bytes);
                else if (part is string s) data.AddRange(Encoding.ASCII.GetBytes(s));
            }
            List<byte> frame = new List<byte> { STX, (byte)(data.Count >> 8), (byte)data.Count };
            frame.AddRange(data);
            frame.Add(Sum(data.ToArray()));
            frame.Add(ETX);
            Log(string.Format("-> {0}{1} {2}", mid, sid, BitConverter.ToString(data.Skip(3).ToArray())));
            port.Write(frame.ToArray(), 0, frame.Count);
        }

        void Ack() => Answer('R', 'A');

        static byte[] Int32Bytes(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        static byte[] Int16Bytes(int v) => new[] { (byte)(v >> 8), (byte)v };
        static int Int32At(byte[] p, int i) => (p[i] << 24) | (p[i + 1] << 16) | (p[i + 2] << 8) | p[i + 3];
        static int Int16At(byte[] p, int i) => (short)((p[i] << 8) | p[i + 1]);
        static byte Sign(int v) => (byte)(v < 0 ? '-' : '+');
        static string Fixed(string s, int n) => s.Length >= n ? s.Substring(0, n) : s.PadRight(n);

        void Command(char mid, char sid, byte[] p)
        {
            switch (mid)
            {
                case 'E': Stage(sid, p); break;
                case 'F': Filter(sid, p); break;
                case 'L':
                    if (sid == 'S') uv = p[0] == '1';
                    else led[(byte)sid] = p[0];
                    Answer('L', sid, p[0]);
                    break;
                case 'M': Motor(sid, p); break;
                case 'C':
                    fan[(byte)sid] = p[0];
                    Answer('C', sid, p[0]);
                    break;
                case 'B':
                    if (p.Length > 0) cameraDriver = p[0];
                    Answer('B', sid, cameraDriver);
                    break;
                case 'H': Heater(sid, p); break;
                case 'D': Firmware(sid, p); break;
                case 'S': Diagnosis(sid, p); break;
                default: Log("unknown device id " + mid); break;
            }
        }

        // Relative move of one axis, as long as the distance takes at 2000 steps per millisecond.
        void Move(char axis, byte direction, int steps)
        {
            pos[axis] += direction == '-' ? -steps : steps;
            Thread.Sleep(10 + Math.Min(Math.Abs(steps), 400000) / 2000);
        }

        byte[] PositionRecord()
        {
            List<byte> r = new List<byte>();
            foreach (char axis in "XYZ")
            {
                r.Add(Sign(pos[axis]));
                r.AddRange(Int32Bytes(pos[axis]));
            }
            return r.ToArray();
        }

        void Stage(char sid, byte[] p)
        {
            switch (sid)
            {
                case 'X':
                case 'Y':
                case 'Z':
                    if (p[0] == 'S' && p[1] == 'w') zero[sid] = Int32At(p, 2);
                    if (p[0] == 'S') Answer('E', sid, 'S', p[1], Int32Bytes(zero[sid]));
                    else if (p[0] == 'M' && p[1] == 'r') Answer('E', sid, 'M', 'r', (byte)(profile[sid][0] + 60), Int16Bytes(profile[sid][1]), Int16Bytes(profile[sid][2]));
                    else if (p[0] == 'M') { profile[sid] = new[] { (int)p[2], Int16At(p, 3), Int16At(p, 5) }; Ack(); }
                    else if (p[0] == 'P' || (p.Length == 6 && p[1] == 'd'))
                    {
                        if (p[0] == 'P')
                        {
                            Move(sid, (byte)'-', pos[sid]);
                            if (sid == 'Z') homedZ = true;
                        }
                        else Move(sid, p[0], Int32At(p, 2));
                        Answer('E', char.ToLower(sid), Int32Bytes(pos[sid]));
                    }
                    else Ack();
                    break;
                case 'F':
                    if (p[0] == 'M' && p[1] == 'r') Answer('E', 'F', 'M', 'r', Int16Bytes(profile['F'][0]), Int16Bytes(profile['F'][1]), Int16Bytes(profile['F'][2]));
                    else if (p[0] == 'M') { profile['F'] = new[] { Int16At(p, 2) & 0xffff, Int16At(p, 4), Int16At(p, 6) }; Ack(); }
                    else if (p[0] == 'D' && p[1] == 'r') Answer('E', 'F', 'D', 'r', p[2], Int16Bytes(distance[(char)p[2]]));
                    else if (p[0] == 'D') { distance[(char)p[2]] = Int16At(p, 3) & 0xffff; Ack(); }
                    else if (p[0] == 'S' && p[1] == 'r') Answer('E', 'F', 'S', 'r', p[2], Int16Bytes(stroke.TryGetValue(p[2], out int v) ? v : 0));
                    else if (p[0] == 'S') { stroke[p[2]] = Int16At(p, 3); Ack(); }
                    else Ack();
                    break;
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                    // Multi-axis relative moves; 'C' and 'D' also move the filter.
                    int axes = sid == 'A' || sid == 'C' ? 2 : 3;
                    for (int i = 0; i < axes; i++)
                    {
                        lastMove[i] = Int32At(p, i * 5 + 1) * (p[i * 5] == '-' ? -1 : 1);
                        Move("XYZ"[i], p[i * 5], Int32At(p, i * 5 + 1));
                    }
                    lastMoveKind = (byte)sid;
                    if (sid == 'A') Answer('E', 'a', PositionRecord().Take(10).ToArray());
                    else if (sid == 'B') Answer('E', 'b', PositionRecord());
                    else
                    {
                        if (p.Length > axes * 5) filter = p[axes * 5];
                        List<byte> r = new List<byte> { (byte)'+' };
                        for (int i = 0; i < axes; i++) r.AddRange(Int32Bytes(pos["XYZ"[i]]));
                        r.Add(filter);
                        Answer('E', char.ToLower(sid), r.ToArray());
                    }
                    break;
                case 'a':
                case 'b':
                    // Homing of X and Y ('a') or of X, Y and Z ('b').
                    Move('X', (byte)'-', pos['X']);
                    Move('Y', (byte)'-', pos['Y']);
                    homedXY = true;
                    if (sid == 'b') { Move('Z', (byte)'-', pos['Z']); homedZ = true; }
                    Answer('E', sid, PositionRecord().Take(sid == 'a' ? 10 : 15).ToArray());
                    break;
                case 'W':
                    if (p[0] == 'C') Answer('E', 'W', 'C', '0', PositionRecord());
                    else if (p[0] == 'S')
                    {
                        points[(byte)'1'] = new[] { pos['X'], pos['Y'], pos['Z'] };
                        Answer('E', 'W', 'S', '1', PositionRecord());
                    }
                    else if (p[0] == 'M' || p[0] == 'Z')
                    {
                        // Move to a stored point, or to 0/0/0 for 'Z'.
                        int[] target = p[0] == 'Z' ? new int[3] : points.TryGetValue(p[2], out int[] t) ? t : new[] { pos['X'], pos['Y'], pos['Z'] };
                        for (int i = 0; i < 3; i++)
                            Move("XYZ"[i], (byte)'+', target[i] - pos["XYZ"[i]]);
                        Answer('E', 'W', 'I');
                    }
                    else if (p[0] == 'D') Answer('E', 'W', 'D', MoveLog());
                    else Ack();
                    break;
                case 'S':
                    if (p[0] == 'H') holding = p[1] == '1';
                    if (p[0] == 'P') Answer('E', 'S', 'P', holding ? '1' : '0');
                    else Ack();
                    break;
                default:
                    // 'Q' stop: moves here are finished before the next command is read.
                    Ack();
                    break;
            }
        }

        // The motion log of the last multi-axis move: kind, then 41 bytes per axis, then the filter
        // for the kinds that move it.
        byte[] MoveLog()
        {
            List<byte> r = new List<byte> { lastMoveKind == 0 ? (byte)'A' : lastMoveKind };
            int axes = lastMoveKind == 'B' || lastMoveKind == 'D' ? 3 : 2;
            for (int i = 0; i < axes; i++)
            {
                int d = Math.Abs(lastMove[i]);
                r.Add(Sign(lastMove[i]));
                r.AddRange(Int32Bytes(pos["XYZ"[i]]));
                r.AddRange(Int32Bytes(d));
                r.AddRange(new byte[] { (byte)',', (byte)'A' });
                r.AddRange(Int32Bytes(d)); r.Add((byte)','); r.AddRange(Int32Bytes(0)); r.Add((byte)','); r.AddRange(Int32Bytes(0));
                r.AddRange(new byte[] { (byte)',', (byte)'B' });
                r.AddRange(Int32Bytes(d)); r.Add((byte)','); r.AddRange(Int32Bytes(0)); r.Add((byte)','); r.AddRange(Int32Bytes(0));
            }
            if (lastMoveKind == 'C' || lastMoveKind == 'D') r.Add(filter);
            return r.ToArray();
        }

        void Filter(char sid, byte[] p)
        {
            if (sid == 'M' || sid == 'I')
            {
                filter = sid == 'I' ? (byte)'U' : p[0];
                homedFilter |= sid == 'I';
                Thread.Sleep(50);
                Answer('F', 'M', filter);
            }
            else if (sid == 'r') Answer('F', 'r', filter);
            else Ack();
        }

        void Motor(char sid, byte[] p)
        {
            if (sid == '+' || sid == '-')
            {
                focus += (sid == '+' ? 1 : -1) * Int32At(p, 0);
                Thread.Sleep(10);
                Answer('M', sid, '1');
            }
            else if (sid == 'F' || sid == 'R') Answer('M', sid, '1');
            else
            {
                if (sid == 'S') focusSpeed = p[0];
                if (sid == 'I') focus = Int32At(p, 0);
                Ack();
            }
        }

        void Heater(char sid, byte[] p)
        {
            if (sid == 'R') Answer('H', 'R', '1');
            else if (sid == 'T' && p[0] == 'w')
            {
                for (int i = 0; i < 6; i++) heater[i] = (short)Int16At(p, 1 + i * 2);
                Answer('H', 'T', 'w');
            }
            else if (sid == 'T')
                Answer('H', 'T', 'r', heater.SelectMany(v => Int16Bytes(v)).ToArray());
            else if (sid == 'm') Answer('H', 'm', Int16Bytes(heater[0]), Int16Bytes(heater[2]), Int16Bytes(heater[4]));
            else if (sid == 'V') Answer('H', 'V', Fixed(HeaterVersion, 18));
        }

        void Firmware(char sid, byte[] p)
        {
            if (sid == 'S' && p.Length > 0 && p[0] == 'w') Ack(); // the serial number stays the stand-in's own
            else if (sid == 'S') Answer('D', 'S', 'r', SerialNo.PadRight(16, '\0')); // NUL-padded; the program trims the NULs where it names things after the serial
            else if (sid == 'V') Answer('D', 'V', Fixed(FirmwareVersion, 18));
            else if (sid == 'C')
            {
                cameraResets++;
                Thread.Sleep(100);
                Answer('D', 'C', '1');
            }
            else if (sid == 'R')
            {
                // Reboot into the loader: it prompts with '>' until the program answers 'B'.
                Answer('D', 'R', '1');
                fwStep = 1;
                fwPrompts = fwRestarts = fwRecords = 0;
                fwNextPrompt = DateTime.Now.AddSeconds(1.5);
            }
        }

        void Diagnosis(char sid, byte[] p)
        {
            if (sid == 'T') Answer('S', 'T', Int16Bytes(roomTemp), Int16Bytes(roomHum));
            else if (sid == 'B')
            {
                int status = (homedXY ? 0x01 : 0) | (homedZ ? 0x02 : 0) | (homedFilter ? 0x04 : 0) | 0x18 | 0x40
                    | (homedXY && homedZ && homedFilter ? 0x80 : 0);
                Answer('S', 'B', 'r', (byte)status);
            }
            else if (sid == 'D')
            {
                foreach (char c in "WGB") Answer('S', 'L', c, '1');
                foreach (char c in "1234") Answer('S', 'F', c, '1');
                foreach (char c in "FR") Answer('S', 'P', c, '1');
            }
            else
            {
                // 'E' error query: the stand-in has no error to report. 'U' communication enable.
                if (sid == 'U') commEnable = p[0] == 0x30;
                Ack();
            }
        }

        // The loader side of FWDownloadProcess: '>' until 'B', then '!' for each Intel HEX line,
        // '#' to start the file again after a bad line, '.' after the end-of-file record.
        void FirmwareBytes(byte[] buffer, int n)
        {
            for (int i = 0; i < n; i++)
            {
                byte b = buffer[i];
                if (fwStep == 1 && b == 'B')
                {
                    fwStep = 2;
                    fwLine.Clear();
                    port.Write("!");
                }
                else if (fwStep == 2 && b == '\n')
                {
                    FirmwareLine(Encoding.ASCII.GetString(fwLine.ToArray()));
                    fwLine.Clear();
                }
                else if (fwStep == 2 && b != '\r')
                    fwLine.Add(b);
            }
            // A loader left unanswered for about 9 s starts the old firmware again (a reboot
            // with no download behind it, as the admin panel's init test does).
            if (fwStep == 1 && DateTime.Now >= fwNextPrompt)
            {
                if (++fwPrompts > 8) { fwStep = 0; return; }
                port.Write(">");
                fwNextPrompt = DateTime.Now.AddSeconds(1);
            }
        }

        void FirmwareLine(string line)
        {
            int colon = line.IndexOf(':');
            if (colon < 0) { port.Write("!"); return; }
            byte[] record = HexRecord(line.Substring(colon + 1));
            if (record == null)
            {
                Log("bad hex record: " + line);
                if (++fwRestarts > 3) { Console.WriteLine("firmware download failed"); fwStep = 0; port.Write("."); return; }
                fwRecords = 0;
                port.Write("#!");
                return;
            }
            fwRecords++;
            if (record[3] == 0x01)
            {
                Console.WriteLine("firmware download complete: " + fwRecords + " records");
                fwStep = 0;
                input.Clear();
                port.Write(".");
            }
            else port.Write("!");
        }

        // Bytes of one record when its length and checksum agree, else null.
        static byte[] HexRecord(string hex)
        {
            if (hex.Length < 10 || hex.Length % 2 != 0) return null;
            byte[] r = new byte[hex.Length / 2];
            for (int i = 0; i < r.Length; i++)
                if (!byte.TryParse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out r[i])) return null;
            if (r[0] + 5 != r.Length || Sum(r) != 0) return null;
            return r;
        }
    }
}
