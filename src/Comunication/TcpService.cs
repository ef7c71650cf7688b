/*
 * Keeps one TCP connection to a device and cuts the incoming bytes into packets using the length
 * in each header. Connect starts a background thread that passes each packet to OnReceive, so that
 * callback and its logs run off the caller's thread. The shared stream field tells that thread
 * whether it still belongs to the current connection.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace QW_TCP_App.Comunication
{
    /// <summary>
    /// 与设备的TCP连接: 按数据包的长度字段接收, 每收到一个完整的数据包回调一次
    /// </summary>
    public class TcpService
    {
        //收到一个完整的数据包
        public Action<byte[]> OnReceive;
        //日志
        public Action<string> OnLog;

        private TcpClient client;
        private NetworkStream stream;
        private volatile bool isConnect;

        //连接设备
        public void Connect(string ip, int port)
        {
            // Closing first sets stream to null, so a previous receive thread stops logging and
            // leaves isConnect alone.
            Close();
            try
            {
                client = new TcpClient();
                client.Connect(ip, port);
                stream = client.GetStream();
                isConnect = true;
                Log("已连接 " + ip + ":" + port);
                new Thread(ReceiveLoop) { IsBackground = true }.Start(stream);
            }
            catch (Exception ex)
            {
                Log("连接失败: " + ex.Message);
            }
        }

        //断开连接
        public void Close()
        {
            if (client == null)
            {
                return;
            }
            // Cleared before the socket closes, so the receive thread, failing on the closed
            // stream, sees it is stale.
            stream = null;
            client.Close();
            client = null;
            if (isConnect)
            {
                isConnect = false;
                Log("已断开连接");
            }
        }

        public bool getIsConnet()
        {
            return isConnect;
        }

        //发送数据, 未连接时只记录日志
        public void Send(byte[] data)
        {
            if (!isConnect)
            {
                Log("设备未连接,发送失败");
                return;
            }
            try
            {
                stream.Write(data, 0, data.Length);
                Log("发送: " + BitConverter.ToString(data).Replace("-", " "));
            }
            catch (Exception ex)
            {
                isConnect = false;
                Log("发送失败: " + ex.Message);
            }
        }

        //接收线程: 先读4字节包头, 再按长度读数据和校验和
        private void ReceiveLoop(object state)
        {
            NetworkStream s = (NetworkStream)state;
            try
            {
                BinaryReader reader = new BinaryReader(s);
                byte[] head;
                // The header is mode, cmd and a big-endian length; fewer than 4 bytes means the
                // stream ended.
                while ((head = reader.ReadBytes(4)).Length == 4)
                {
                    // Reads the data length plus one checksum byte: length bytes 00 03 read 4
                    // more, giving an 8-byte packet.
                    OnReceive?.Invoke(head.Concat(reader.ReadBytes(((head[2] << 8) | head[3]) + 1)).ToArray());
                }
            }
            catch (Exception ex)
            {
                if (s == stream)
                {
                    Log("接收失败: " + ex.Message);
                }
            }
            // Only the thread of the current connection reports the drop and clears isConnect.
            if (s == stream)
            {
                isConnect = false;
                Log("连接已断开");
            }
        }

        private void Log(string msg)
        {
            OnLog?.Invoke(msg);
        }
    }
}
