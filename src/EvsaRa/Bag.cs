/*
 * Builds an outgoing frame: mode, cmd, the data length as two big-endian bytes, the data, then a
 * checksum; Sum is also used by UnPackages to check received frames.
 */
namespace EvsaRa
{
    /// <summary>
    /// 指令数据包: mode, cmd, 长度高位, 长度低位, data, 校验和
    /// </summary>
    public class Bag
    {
        public byte mode;
        public byte cmd;
        public byte[] data = new byte[0];

        //生成完整的数据包
        public byte[] ToBytes()
        {
            byte[] bytes = new byte[data.Length + 5];
            bytes[0] = mode;
            bytes[1] = cmd;
            bytes[2] = (byte)(data.Length >> 8);
            bytes[3] = (byte)data.Length;
            data.CopyTo(bytes, 4);
            // The checksum covers every byte before it, e.g. 10 02 00 01 05 gives 18.
            bytes[bytes.Length - 1] = Sum(bytes, bytes.Length - 1);
            return bytes;
        }

        //校验和: 前count个字节之和的低8位
        public static byte Sum(byte[] bytes, int count)
        {
            byte sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += bytes[i];
            }
            return sum;
        }
    }
}
