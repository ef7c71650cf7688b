/*
 * Checks Bag, UnPackages and CardService on their own, and TcpService over a live loopback link. A
 * frame is mode, command, a two-byte big-endian length, the data and one sum byte. TcpService must
 * log sends, cut a byte stream into whole frames, and notice a closed peer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using EvsaRa;
using QW_TCP_App.Models;
using QW_TCP_App.util;
using Xunit;

namespace QW_TCP_App.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void BagFramesGetVersionWithItsSum()
        {
            Assert.Equal("A1 10 00 00 B1", Harness.Hex(new Bag { mode = 0xA1, cmd = 0x10 }.ToBytes()));
            // The sum keeps the low 8 bits: A1 + 62 + 00 + 01 + FF = 0x203.
            Assert.Equal("A1 62 00 01 FF 03", Harness.Hex(new Bag { mode = 0xA1, cmd = 0x62, data = new byte[] { 0xFF } }.ToBytes()));
        }

        [Fact]
        public void UnPackagesReadsAFrameAndRefusesBadOnes()
        {
            // The sum is A2 + 10 + 00 + 03 + 31 + 30 + 32 = 0x148, whose low byte is 48.
            UnPackages good = new UnPackages(new byte[] { 0xA2, 0x10, 0x00, 0x03, 0x31, 0x30, 0x32, 0x48 });
            Assert.True(good.IsValidCmd());
            Assert.Equal(0xA2, good.mode);
            Assert.Equal(0x10, good.cmd);
            Assert.Equal(new byte[] { 0x31, 0x30, 0x32 }, good.data);

            // Rejected in turn: a frame with no sum byte, one whose length 1 leaves no room for
            // the sum, and one whose sum B2 is not A1 + 10 = B1.
            Assert.False(new UnPackages(new byte[] { 0xA1, 0x10, 0x00, 0x00 }).IsValidCmd());
            Assert.False(new UnPackages(new byte[] { 0xA1, 0x10, 0x00, 0x01, 0xB1 }).IsValidCmd());
            Assert.False(new UnPackages(new byte[] { 0xA1, 0x10, 0x00, 0x00, 0xB2 }).IsValidCmd());
        }

        [Fact]
        public void AddCardBuildsOneBcdRecordPerCard()
        {
            CardService service = new CardService { mode = 0xA3 };
            Card card = new Card
            {
                CardNO = "0A1B2C3D",
                BeginTime = new DateTime(2024, 12, 9, 23, 0, 0),
                EndTime = new DateTime(2031, 1, 30, 7, 0, 0),
                isValid = 0xF0
            };
            UnPackages frame = new UnPackages(service.AddCard(new List<Card> { card }));
            Assert.True(frame.IsValidCmd());
            Assert.Equal(0xA3, frame.mode);
            Assert.Equal(0x50, frame.cmd);
            // Each decimal date field becomes one BCD byte, so the begin time gives 24 12 09 23
            // and the end time gives 31 01 30 07.
            Assert.Equal("F0 0A 1B 2C 3D 24 12 09 23 31 01 30 07", Harness.Hex(frame.data));
        }

        [Fact]
        public void TcpServiceSendsWholeFramesAndSplitsReceivedOnes()
        {
            using (Harness h = new Harness())
            {
                var logs = new List<string>();
                var frames = new BlockingCollection<byte[]>();
                // Log lines and frames arrive through TcpService's callbacks after the writes
                // return, so received frames are awaited with a five-second limit.
                h.Tcp.OnLog = logs.Add;
                h.Tcp.OnReceive = frames.Add;

                h.Tcp.Send(new byte[] { 0xA1, 0x10, 0x00, 0x00, 0xB1 });
                Assert.Equal("A1 10 00 00 B1", h.Next());
                Assert.Contains("发送: A1 10 00 00 B1", logs);

                // Two frames are written in one go, with sums 0x147 and 0x1B2 cut to 47 and B2;
                // the receiver must use each length field to split them.
                byte[] two = { 0xA1, 0x10, 0x00, 0x03, 0x31, 0x30, 0x32, 0x47, 0xA1, 0x20, 0x00, 0x01, 0xF0, 0xB2 };
                h.Device.Write(two, 0, two.Length);
                byte[] first, second;
                Assert.True(frames.TryTake(out first, 5000));
                Assert.True(frames.TryTake(out second, 5000));
                Assert.Equal("A1 10 00 03 31 30 32 47", Harness.Hex(first));
                Assert.Equal("A1 20 00 01 F0 B2", Harness.Hex(second));
            }
        }

        [Fact]
        public void TcpServiceNoticesADropAndSendsNothingWhenNotConnected()
        {
            using (Harness h = new Harness())
            {
                var logs = new BlockingCollection<string>();
                h.Tcp.OnLog = logs.Add;
                h.Device.Close();
                // Polls for up to 100 × 50 ms = 5 s until TcpService sees the closed peer.
                for (int i = 0; i < 100 && h.Tcp.getIsConnet(); i++)
                {
                    Thread.Sleep(50);
                }
                Assert.False(h.Tcp.getIsConnet());
                h.Tcp.Send(new byte[] { 0xA1, 0x10, 0x00, 0x00, 0xB1 });
                Assert.Contains("设备未连接,发送失败", logs);
            }
        }
    }
}
