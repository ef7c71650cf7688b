// Stand-in for the access-control board, not its firmware: a plain TCP server on 127.0.0.1 that
// answers the project's frames per the command table (README) from what earlier commands set,
// so that the program's jobs can be seen working without a board.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using EvsaRa;

namespace DeviceStub
{
    class Program
    {
        static readonly byte[] mcuId = { 0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3A, 0x3B };
        static readonly byte[] mac = { 0x02, 0x51, 0x57, 0x00, 0x00, 0x01 };
        static readonly string defaultSerial = "QW0001";
        static byte[] serial = Encoding.UTF8.GetBytes(defaultSerial);
        static readonly byte[] signal = new byte[24];
        static readonly Dictionary<string, byte[]> cards = new Dictionary<string, byte[]>();
        static readonly Dictionary<int, byte[]> pieces = new Dictionary<int, byte[]>();

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8000;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("DeviceStub listening on 127.0.0.1:" + port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("connected");
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("error: " + ex.Message);
                    }
                    Console.WriteLine("closed");
                }
            }
        }

        static void Serve(NetworkStream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            byte[] head;
            while ((head = reader.ReadBytes(4)).Length == 4)
            {
                byte[] frame = head.Concat(reader.ReadBytes(((head[2] << 8) | head[3]) + 1)).ToArray();
                Console.WriteLine("<- " + Hex(frame));
                UnPackages request = new UnPackages(frame);
                if (!request.IsValidCmd())
                {
                    Console.WriteLine("invalid frame, no reply");
                    continue;
                }
                byte[] reply = Answer(request).ToBytes();
                stream.Write(reply, 0, reply.Length);
                Console.WriteLine("-> " + Hex(reply));
            }
        }

        static Bag Answer(UnPackages request)
        {
            byte[] d = request.data;
            Bag reply = new Bag { mode = request.mode, cmd = request.cmd };
            byte status = 0xF0;
            switch (request.cmd)
            {
                case 0x10: reply.data = Encoding.ASCII.GetBytes("102"); break;
                case 0x11: reply.data = signal; break;
                case 0x12: reply.data = serial; break;
                case 0x13: reply.data = mcuId; break;
                case 0x14: reply.data = mac; break;
                case 0x20: if (d[0] < 0xA1 || d[0] > 0xA3) status = 0xE0; break;
                case 0x23: if (d[0] < 1 || d[0] > 3) status = 0xE0; break;
                case 0x25: cards.Clear(); serial = Encoding.UTF8.GetBytes(defaultSerial); break;
                case 0x26: serial = d; break;
                case 0x31:
                case 0x33:
                case 0x35:
                    int bit = 4 + (request.cmd - 0x31) / 2;
                    signal[1] = (byte)((signal[1] & ~(1 << bit)) | ((d[0] & 1) << bit));
                    break;
                case 0x40: Upgrade(d); break;
                case 0x50:
                    for (int i = 0; i + 13 <= d.Length; i += 13)
                    {
                        cards[Hex(d.Skip(i + 1).Take(4))] = d.Skip(i).Take(13).ToArray();
                        Array.Copy(d, i + 1, signal, 4, 4);
                    }
                    DateTime now = DateTime.Now;
                    new[] { now.Year % 100, now.Month, now.Day, now.Hour, now.Minute, now.Second }.Select(x => (byte)x).ToArray().CopyTo(signal, 8);
                    signal[2] |= 1;
                    break;
                case 0x51:
                    byte[] record;
                    if (cards.TryGetValue(Hex(d), out record)) { reply.cmd = 0x50; reply.data = record; }
                    else status = 0xE1;
                    break;
                case 0x52: if (!cards.Remove(Hex(d))) status = 0xE1; break;
                case 0x53: cards.Clear(); break;
                case 0x61: Console.WriteLine("TTS: " + Encoding.UTF8.GetString(d)); break;
                case 0x21: case 0x22: case 0x24: case 0x30: case 0x32: case 0x34: case 0x60: case 0x62: break;
                default: status = 0xE2; break;
            }
            if (reply.data.Length == 0)
            {
                reply.data = new[] { status };
            }
            return reply;
        }

        //升级包: 包号(2), 总包数(2), 文件数据; 收齐后打印文件大小和校验和
        static void Upgrade(byte[] d)
        {
            int no = (d[0] << 8) | d[1], count = (d[2] << 8) | d[3];
            pieces[no] = d.Skip(4).ToArray();
            if (no == count)
            {
                byte[] file = Enumerable.Range(1, count).SelectMany(i => pieces.ContainsKey(i) ? pieces[i] : new byte[0]).ToArray();
                Console.WriteLine("firmware received: " + pieces.Count + "/" + count + " packets, " + file.Length + " bytes, sum " + file.Sum(b => (long)b));
                pieces.Clear();
            }
        }

        static string Hex(IEnumerable<byte> bytes)
        {
            return BitConverter.ToString(bytes.ToArray()).Replace("-", " ");
        }
    }
}
