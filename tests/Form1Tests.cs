/*
 * Drives Form1 through its private handlers by reflection, mostly via Harness. The tests check the
 * exact frames that reach the loopback device and the text that replies leave in the controls and
 * the log. Expected frames are mostly built by Harness.Frame, so their sums come from Bag rather
 * than being written out. The command-list tests depend on CmdList.xml being in the working
 * directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EvsaRa;
using Xunit;

namespace QW_TCP_App.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Gives each row as its subitem texts: number, name and command.
        /// </summary>
        private static string[][] Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        [Fact]
        public void StartFillsTheCommandListFromCmdListXml()
        {
            using (Form1 form = new Form1())
            {
                ListView list = Harness.Field<ListView>(form, "eListView");
                string[][] rows = Rows(list);
                Assert.Equal(3, rows.Length);
                Assert.Equal(new[] { "1", "获取版本号", "A1 10 00 00 B1" }, rows[0]);
                // Every command text, turned into bytes by Form1's private getCmd, must parse as a
                // valid frame, so a wrong sum in CmdList.xml fails here.
                Assert.All(rows, row => Assert.True(new UnPackages((byte[])typeof(Form1)
                    .GetMethod("getCmd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { row[2] })).IsValidCmd()));
            }
        }

        [Fact]
        public void DeviceInfoAsksFourQueriesAndShowsTheReplies()
        {
            using (Harness h = new Harness())
            {
                // One click sends the four queries in this order; with no data, each sum is A1
                // plus the command, for example A1 + 14 = B5.
                h.Click("btnGetDeviceInfo_Click");
                Assert.Equal("A1 10 00 00 B1", h.Next());
                Assert.Equal("A1 12 00 00 B3", h.Next());
                Assert.Equal("A1 13 00 00 B4", h.Next());
                Assert.Equal("A1 14 00 00 B5", h.Next());

                h.Reply(0x10, 0x31, 0x30, 0x32);
                h.Reply(0x12, 0x51, 0x57);
                h.Reply(0x13, 0x01, 0x02, 0xAB);
                h.Reply(0x14, 0x02, 0x00, 0x5E, 0x10, 0x20, 0x30);
                // Each value is expected both in a box and in its twin whose name ends in 2. The
                // version bytes 31 30 32 read as "102" and gain dots, while the other replies
                // appear as uppercase hex with no spaces.
                foreach (var pair in new[] { ("textVersion", "1.0.2"), ("textUserId", "5157"), ("textMcuId", "0102AB"), ("textMac", "02005E102030") })
                {
                    Assert.Equal(pair.Item2, h.Get<TextBox>(pair.Item1).Text);
                    Assert.Equal(pair.Item2, h.Get<TextBox>(pair.Item1 + "2").Text);
                }
            }
        }

        [Fact]
        public void SignalStateFillsTheLabels()
        {
            using (Harness h = new Harness())
            {
                // Label numbers count from 1: data[0] feeds the Data1 bit labels, data[4] feeds
                // Data5, data[8] feeds Data9 and data[23] feeds Data24. The value 0x01 sets only
                // bit 0.
                byte[] data = new byte[24];
                data[0] = 0x01;
                data[4] = 18;
                data[8] = 26;
                data[23] = 59;
                h.Reply(0x11, data);
                Assert.StartsWith("Bit0 = 1", h.Get<Label>("labData1Bit0").Text);
                Assert.StartsWith("Bit1 = 0", h.Get<Label>("labData1Bit1").Text);
                Assert.StartsWith("Data5 = 18", h.Get<Label>("labData5").Text);
                Assert.StartsWith("Data9   = 26", h.Get<Label>("labData9").Text);
                Assert.StartsWith("Data24 = 59", h.Get<Label>("labData24").Text);
            }
        }

        [Fact]
        public void StatusRepliesAndBadFramesAreLogged()
        {
            using (Harness h = new Harness())
            {
                // Each status byte F0, E0, E1 and E2 is expected to log its own message.
                h.Reply(0x20, 0xF0);
                h.Reply(0x23, 0xE0);
                h.Reply(0x52, 0xE1);
                h.Reply(0x99, 0xE2);
                // This frame ends in 00 where the sum would be B2, so it must be logged as a parse
                // failure.
                h.Call("ParseBag", "A1 20 00 01 F0 00");
                string[] lines = h.Log.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                Assert.Contains(lines, l => l.EndsWith("正常执行返回."));
                Assert.Contains(lines, l => l.EndsWith("所设置参数超出规定范围."));
                Assert.Contains(lines, l => l.EndsWith("卡号不存在."));
                Assert.Contains(lines, l => l.EndsWith("命令不存在."));
                Assert.Contains(lines, l => l.EndsWith("接收指令有错误,解析数据包失败."));
            }
        }

        [Fact]
        public void SettingsSendTheirFrames()
        {
            using (Harness h = new Harness())
            {
                // Index 1 of cmb_mode is expected to give mode A2 in this frame and every later
                // frame of the test, and index 2 of cmb_mode2 the data byte A3.
                h.Get<ComboBox>("cmb_mode").SelectedIndex = 1;
                h.Get<ComboBox>("cmb_mode2").SelectedIndex = 2;
                h.Click("btnSetWorkMode_Click");
                Assert.Equal(Harness.Frame(0xA2, 0x20, 0xA3), h.Next());

                h.Click("btnSetTime_Click");
                DateTime now = DateTime.Now;
                // The time frame is read raw because it depends on the clock. Its fields are BCD,
                // so hour 23 is sent as 0x23.
                byte[] time = new UnPackages(Harness.ReadFrame(h.Device)).data;
                Assert.Equal(Convert.ToByte(now.ToString("yy"), 16), time[0]);
                Assert.Equal(Convert.ToByte(now.Hour.ToString(), 16), time[3]);
                // The weekday byte runs from Monday 1 to Sunday 7: Sunday is DayOfWeek 0, and (0 +
                // 6) % 7 + 1 = 7.
                Assert.Equal(((int)now.DayOfWeek + 6) % 7 + 1, time[6]);

                h.Get<TextBox>("edtIP").Text = "10.0.0.5";
                h.Get<TextBox>("edtGateWay").Text = "10.0.0.1";
                h.Get<TextBox>("edtMask").Text = "255.255.255.0";
                h.Get<TextBox>("edtPort").Text = "8080";
                h.Click("btnSetIP_Click");
                // Address, gateway and mask take four bytes each, followed by the port big-endian:
                // 8080 = 0x1F90.
                Assert.Equal(Harness.Frame(0xA2, 0x22, 10, 0, 0, 5, 10, 0, 0, 1, 255, 255, 255, 0, 0x1F, 0x90), h.Next());
                // checkIpValid is expected to refuse five parts, a part above 255, and a part that
                // is not a number.
                Assert.False((bool)h.Call("checkIpValid", new object[] { new[] { "1", "2", "3", "4", "5" } }));
                Assert.False((bool)h.Call("checkIpValid", new object[] { new[] { "1", "2", "3", "256" } }));
                Assert.False((bool)h.Call("checkIpValid", new object[] { new[] { "1", "2", "x", "4" } }));

                h.Get<ComboBox>("cmb_Relay").SelectedIndex = 2;
                h.Get<NumericUpDown>("numOpenDoorDelay").Value = 1500;
                h.Click("btnSetOpenDoorDelay_Click");
                // Relay index 2 is sent as 3, and the delay 1500 as 1500 / 100 = 15.
                Assert.Equal(Harness.Frame(0xA2, 0x23, 3, 15), h.Next());

                h.Get<NumericUpDown>("numSwipeCardDelay").Value = 7;
                h.Click("btnSwipeCardDelay_Click");
                Assert.Equal(Harness.Frame(0xA2, 0x24, 7), h.Next());

                h.Get<TextBox>("edtSetSerialNo").Text = "QW序";
                h.Click("btnSetSerialNo_Click");
                // The serial is sent as UTF-8, so 序 adds three bytes after Q and W.
                Assert.Equal(Harness.Frame(0xA2, 0x26, Encoding.UTF8.GetBytes("QW序")), h.Next());
            }
        }

        [Fact]
        public void OutputsSendDelayOpenAndClose()
        {
            using (Harness h = new Harness())
            {
                h.Get<NumericUpDown>("edtControlerOpenDelay1").Value = 500;
                h.Get<NumericUpDown>("edtControlerOpenDelay2").Value = 7;
                h.Get<NumericUpDown>("edtControlerOpenDelay3").Value = 9;
                for (int i = 1; i <= 3; i++)
                {
                    // Output i uses command 0x2E + 2i for its delay (0x30, 0x32, 0x34) and the
                    // next command up for open (00) or close (01).
                    byte cmd = (byte)(0x2E + 2 * i);
                    h.Click("btnControlerOpenDelay" + i + "_Click");
                    // Only output 1 divides its delay by 100, turning 500 into 5; outputs 2 and 3
                    // send 7 and 9 as set.
                    Assert.Equal(Harness.Frame(0xA1, cmd, (byte)(i == 1 ? 5 : i == 2 ? 7 : 9)), h.Next());
                    h.Click("btnControlerOpen" + i + "_Click");
                    Assert.Equal(Harness.Frame(0xA1, (byte)(cmd + 1), 0x00), h.Next());
                    h.Click("btnControlerClose" + i + "_Click");
                    Assert.Equal(Harness.Frame(0xA1, (byte)(cmd + 1), 0x01), h.Next());
                }
            }
        }

        [Fact]
        public void CardsAreAddedReadAndDeleted()
        {
            using (Harness h = new Harness())
            {
                h.Get<TextBox>("edtAddCardNo").Text = "1234ABCD";
                h.Get<ComboBox>("cmb_CardFlag").SelectedIndex = 1;
                h.Get<DateTimePicker>("dtBeginDateTime").Value = new DateTime(2024, 3, 5, 23, 0, 0);
                h.Get<DateTimePicker>("dtEndDateTime").Value = new DateTime(2025, 12, 31, 8, 0, 0);
                h.Click("btnAddCard_Click");
                // Flag index 1 is sent as 00 and the card number as four bytes. Each time follows
                // as BCD year, month, day and hour: 24 03 05 23, then 25 12 31 08.
                Assert.Equal(Harness.Frame(0xA1, 0x50, 0x00, 0x12, 0x34, 0xAB, 0xCD, 0x24, 0x03, 0x05, 0x23, 0x25, 0x12, 0x31, 0x08), h.Next());

                h.Get<TextBox>("edtAddCardNo1").Text = "00000011";
                h.Get<TextBox>("edtAddCardNo2").Text = "00000012";
                h.Get<TextBox>("edtAddCardNo3").Text = "00000013";
                h.Get<NumericUpDown>("numAddCardCount").Value = 2;
                // Batch adding sends one frame per card: the three typed numbers first, then
                // numAddCardCount more numbered from 00000001.
                h.Click("btnBatchAddCard_Click");
                foreach (string no in new[] { "00 00 00 11", "00 00 00 12", "00 00 00 13", "00 00 00 01", "00 00 00 02" })
                {
                    Assert.Equal(no, Harness.Hex(new UnPackages(Harness.ReadFrame(h.Device)).data.Skip(1).Take(4).ToArray()));
                }

                h.Get<TextBox>("edtReadCardNo").Text = "1234ABCD";
                h.Click("btnReadCard_Click");
                Assert.Equal(Harness.Frame(0xA1, 0x51, 0x12, 0x34, 0xAB, 0xCD), h.Next());
                // The device answers a read with command 0x50 and the 13-byte record. The log is
                // expected to show the card number and both times decoded from BCD.
                h.Reply(0x50, 0xF0, 0x12, 0x34, 0xAB, 0xCD, 0x24, 0x03, 0x05, 0x23, 0x25, 0x12, 0x31, 0x08);
                Assert.Contains("卡号: 1234ABCD", h.Log);
                Assert.Contains("开始时间: 2024年03月05日23时", h.Log);
                Assert.Contains("结束时间: 2025年12月31日08时", h.Log);

                h.Get<TextBox>("edtDelCardNo").Text = "1234ABCD";
                h.Click("btnDelCard_Click");
                Assert.Equal(Harness.Frame(0xA1, 0x52, 0x12, 0x34, 0xAB, 0xCD), h.Next());
                h.Click("btnDelAllCard_Click");
                // Deleting every card carries no data, so the sum is A1 + 53 = F4.
                Assert.Equal("A1 53 00 00 F4", h.Next());
            }
        }

        [Fact]
        public void VoiceSendsRecordingTextAndVolume()
        {
            using (Harness h = new Harness())
            {
                h.Get<TextBox>("edtDelCardNo").Text = "FFFFFFFF";
                h.Get<TextBox>("edtRecording").Text = "01 02 0A";
                h.Click("btnPlayRecording_Click");
                Assert.Equal(Harness.Frame(0xA1, 0x60, 0x01, 0x02, 0x0A), h.Next());

                h.Get<TextBox>("edtTTS").Text = "你好";
                h.Click("btnPlayTTS_Click");
                Assert.Equal(Harness.Frame(0xA1, 0x61, Encoding.UTF8.GetBytes("你好")), h.Next());

                h.Get<NumericUpDown>("edtVolume").Value = 200;
                h.Click("btnSetVolume_Click");
                Assert.Equal(Harness.Frame(0xA1, 0x62, 200), h.Next());
            }
        }

        [Fact]
        public void RawCommandIsSentAsTyped()
        {
            using (Harness h = new Harness())
            {
                h.Get<TextBox>("txt_Cmd").Text = "A2 10 00 00 B2";
                h.Click("btnSend_Click");
                Assert.Equal("A2 10 00 00 B2", h.Next());

                // getCmd keeps whole hex pairs only, so the lone C of "ABC" is dropped. A bad pair
                // throws FormatException, which reflection wraps in TargetInvocationException.
                Assert.Equal(new byte[] { 0xAB }, h.Call("getCmd", "ABC"));
                var error = Assert.Throws<TargetInvocationException>(() => h.Call("getCmd", "A1 ZZ"));
                Assert.IsType<FormatException>(error.InnerException);
            }
        }

        [Fact]
        public void CommandListPicksAddsAndIsSavedOnClose()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.Copy("CmdList.xml", Path.Combine(folder, "CmdList.xml"));
            string working = Environment.CurrentDirectory;
            // Form1 reads CmdList.xml from the working directory, so switching to the temporary
            // copy sends the save on close there; the finally block switches back and deletes the
            // folder.
            Environment.CurrentDirectory = folder;
            try
            {
                string[][] saved;
                using (Harness h = new Harness())
                {
                    ListView list = h.Get<ListView>("eListView");
                    // A row is selected on screen: the list needs its window for that.
                    Assert.NotEqual(IntPtr.Zero, list.Handle);
                    // Row 1 is the second entry; clicking it copies its name and command into the
                    // edit boxes.
                    list.Items[1].Selected = true;
                    h.Click("eListView_Click");
                    Assert.Equal("获取信号状态", h.Get<TextBox>("txt_CmdName").Text);
                    Assert.Equal("A1 11 00 00 B2", h.Get<TextBox>("txt_Cmd").Text);

                    h.Get<TextBox>("txt_CmdName").Text = "开门1";
                    h.Get<TextBox>("txt_Cmd").Text = "A1 31 00 01 00 D3";
                    // Saving appends a fourth row, numbered 4, with the typed name and command.
                    h.Click("btnSave_Click");
                    saved = Rows(list);
                    Assert.Equal(new[] { "4", "开门1", "A1 31 00 01 00 D3" }, saved[3]);

                    // Closing is expected to drop the TCP link and write the list, which a fresh
                    // Form1 must then load unchanged.
                    h.Call("Form1_FormClosing", h.Form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                    Assert.False(h.Tcp.getIsConnet());
                }
                using (Form1 again = new Form1())
                {
                    ListView list = Harness.Field<ListView>(again, "eListView");
                    Assert.Equal(saved, Rows(list));
                }
            }
            finally
            {
                Environment.CurrentDirectory = working;
                Directory.Delete(folder, true);
            }
        }
    }
}
