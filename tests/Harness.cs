/*
 * Opens a loopback listener on a free port, points Form1's port box at it and clicks connect, so
 * each test holds both ends of a real link. Tcp is the form's own TcpService, and Device is the
 * accepted server stream. Private members are reached by reflection, and frames are compared as
 * spaced hex text. Tests run one at a time, since one of them changes the process's working
 * directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using EvsaRa;
using QW_TCP_App.Comunication;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QW_TCP_App.Tests
{
    // Form1 as Program creates it, connected by its connect bar to a loopback listener that plays the device.
    public sealed class Harness : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly TcpService Tcp;
        public readonly NetworkStream Device;
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back from LocalEndpoint after
        /// Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public Harness()
        {
            listener.Start();
            Tcp = Get<TcpService>("tcpService");
            Get<NumericUpDown>("edtDevicePort").Value = ((IPEndPoint)listener.LocalEndpoint).Port;
            Click("btnConnect_Click");
            Device = listener.AcceptTcpClient().GetStream();
            // A frame that never arrives fails the read after five seconds instead of hanging the
            // test.
            Device.ReadTimeout = 5000;
        }

        public T Get<T>(string field)
        {
            return Field<T>(Form, field);
        }

        public static T Field<T>(Form1 form, string field)
        {
            // A misspelt name makes GetField return null, and the call then throws
            // NullReferenceException.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        public void Click(string handler)
        {
            // Handlers receive a null sender and empty arguments.
            Call(handler, null, EventArgs.Empty);
        }

        public string Log
        {
            get { return Get<TextBox>("txtLog").Text; }
        }

        // The reply as the program receives it: spaced hex text of a whole frame.
        public void Reply(byte cmd, params byte[] data)
        {
            Call("ParseBag", Frame(0xA1, cmd, data));
        }

        // The next frame that reached the device, as spaced hex.
        public string Next()
        {
            return Hex(ReadFrame(Device));
        }

        public static byte[] ReadFrame(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            byte[] head = reader.ReadBytes(4);
            Assert.Equal(4, head.Length);
            // Bytes 2 and 3 give the data length big-endian, plus one for the sum byte, so for A1
            // 62 00 01 FF 03 two more bytes are read after the head.
            return head.Concat(reader.ReadBytes(((head[2] << 8) | head[3]) + 1)).ToArray();
        }

        public static string Frame(byte mode, byte cmd, params byte[] data)
        {
            return Hex(new Bag { mode = mode, cmd = cmd, data = data }.ToBytes());
        }

        public static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", " ");
        }

        public void Dispose()
        {
            Tcp.Close();
            listener.Stop();
            Form.Dispose();
        }
    }
}
