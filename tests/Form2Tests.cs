/*
 * Runs Form2.startUpdate against the Harness's connected Form1 and checks what reaches the device.
 * A multi-packet file must arrive split, numbered and complete, and a link closed beforehand must
 * stop the upgrade before any packet is sent.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvsaRa;
using Xunit;

namespace QW_TCP_App.Tests
{
    public class Form2Tests
    {
        private static Form2 Upgrade(Harness h, string path)
        {
            return new Form2 { form1 = h.Form, localFilePath = path, tcpService = h.Tcp };
        }

        [Fact]
        public void StartUpdateSendsTheFileIn512BytePackets()
        {
            string path = Path.GetTempFileName();
            // 1100 bytes make packets of 512, 512 and 76 bytes; the i * 7 pattern makes misplaced
            // bytes show up in the comparison.
            byte[] file = Enumerable.Range(0, 1100).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(path, file);
            using (Harness h = new Harness())
            {
                Upgrade(h, path).startUpdate();
                // Select is lazy, so the three frames are read, in order, only when SelectMany
                // enumerates them below.
                var pieces = Enumerable.Range(1, 3).Select(no =>
                {
                    UnPackages packet = new UnPackages(Harness.ReadFrame(h.Device));
                    Assert.True(packet.IsValidCmd());
                    Assert.Equal(0x40, packet.cmd);
                    Assert.Equal(new byte[] { 0, (byte)no, 0, 3 }, packet.data.Take(4));
                    return packet.data.Skip(4);
                });
                Assert.Equal(file, pieces.SelectMany(p => p).ToArray());
                Assert.Contains("升级文件发送完成, 共1100字节", h.Log);
            }
            File.Delete(path);
        }

        [Fact]
        public void StartUpdateStopsWhenTheLinkHasDropped()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[600]);
            using (Harness h = new Harness())
            {
                h.Tcp.Close();
                Form2 form2 = Upgrade(h, path);
                form2.startUpdate();
                // Read returning 0 means the closed link delivered no bytes, so no packet went
                // out.
                Assert.Equal(0, h.Device.Read(new byte[1], 0, 1));
                Assert.Contains("网络已断开,升级失败", h.Log);
                Assert.Equal("网络已断开,升级失败", form2.Controls.OfType<Label>().Single().Text);
            }
            File.Delete(path);
        }
    }
}
