/*
 * Splits a received frame into mode, cmd and data; the constructor does not check the frame, and
 * IsValidCmd does.
 */
using System;

namespace EvsaRa
{
    /// <summary>
    /// 解析一个收到的数据包
    /// </summary>
    public class UnPackages
    {
        public byte mode;
        public byte cmd;
        public byte[] data = new byte[0];
        private readonly byte[] bytes;

        public UnPackages(byte[] bytes)
        {
            this.bytes = bytes;
            if (bytes.Length < 5)
            {
                // Shorter input keeps zero mode and cmd and empty data.
                return;
            }
            mode = bytes[0];
            cmd = bytes[1];
            data = new byte[bytes.Length - 5];
            Array.Copy(bytes, 4, data, 0, data.Length);
        }

        //长度和校验和都正确才是有效指令
        public bool IsValidCmd()
        {
            // Valid when the length field equals the byte count between header and checksum and
            // the checksum matches.
            return bytes.Length >= 5
                && ((bytes[2] << 8) | bytes[3]) == bytes.Length - 5
                && Bag.Sum(bytes, bytes.Length - 1) == bytes[bytes.Length - 1];
        }
    }
}
