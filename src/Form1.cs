/*
 * A WinForms front end drives a network-attached access controller over TCP. Most buttons build a
 * frame with makeCommand from a command byte, a payload and the mode picked in cmb_mode, then send
 * it through the one shared TcpService. Card additions go through CardService instead. Incoming
 * frames come back through TcpService.OnReceive and are logged as spaced hex. They are then posted
 * to the UI thread, where ParseBag turns the text back into bytes, checks it with UnPackages and
 * branches on the command byte to fill text boxes and labels. ShowLog is the one logging path and
 * may be called from any thread.
 */
using System;
using EvsaRa;
using System.Timers;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using QW_TCP_App.Models;
using QW_TCP_App.Comunication;
using QW_TCP_App.util;
using System.Collections.Generic;

namespace QW_TCP_App
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created in the constructor and lent to Form2 during a firmware upgrade, so both forms
        /// send over the same connection.
        /// </summary>
        private TcpService tcpService;
        /// <summary>
        /// Its mode field is overwritten from getMode before every AddCard call in doAddCard.
        /// </summary>
        private CardService cardService;

        public Form1()
        {
            InitializeComponent();
            tcpService = new TcpService();
            cardService = new CardService();
            // ShowLog marshals itself onto the UI thread, so the service may raise OnLog from a
            // background thread.
            tcpService.OnLog = ShowLog;
            // The frame is logged at once, but parsing updates controls and so is posted to the UI
            // thread. The bytes travel as text: {0xAA, 0x10} becomes "AA-10", then "AA 10", and
            // getCmd turns that back into bytes inside ParseBag.
            tcpService.OnReceive = frame =>
            {
                // Replacing the dashes with spaces gives the same spaced-hex form a user types
                // into txt_Cmd, which getCmd accepts.
                string dataStr = BitConverter.ToString(frame).Replace("-", " ");
                ShowLog("接收: " + dataStr);
                // BeginInvoke queues the parse without blocking the receive thread; dataStr is
                // captured by the lambda.
                BeginInvoke(new Action(() => ParseBag(dataStr)));
            };
            // Runs after both services exist and their callbacks are wired.
            loadData();
        }

        //连接或断开设备
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Connection state is read again after Close or Connect, so the button caption
            // reflects whether the connect actually succeeded.
            if (tcpService.getIsConnet())
            {
                tcpService.Close();
            }
            else
            {
                tcpService.Connect(edtDeviceIP.Text, (int)edtDevicePort.Value);
            }
            btnConnect.Text = tcpService.getIsConnet() ? "断开" : "连接";
        }

        //显示日志, 可在接收线程中调用
        public void ShowLog(string msg)
        {
            // Off the UI thread, the method re-posts itself with the same message and returns, so
            // AppendText only ever runs on the UI thread.
            if (txtLog.InvokeRequired)
            {
                txtLog.BeginInvoke(new Action<string>(ShowLog), msg);
                return;
            }
            // Each entry is prefixed with a 24-hour timestamp such as 14:05:09.
            txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + msg + Environment.NewLine);
        }

        //关闭窗口时保存指令列表并断开连接
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // SaveCmdListToXml runs before the connection is closed.
            SaveCmdListToXml();
            tcpService.Close();
        }


        #region 获取设备返回指令

        /// <summary>
        /// 解析设备返回的数据包
        /// </summary>
        /// <param name="dataStr">要解析的数据</param>
        private void ParseBag(String dataStr)
        {
            // The whole parse sits inside one try. A payload shorter than a branch expects, or
            // text that is not hex, ends in the catch message with "!", while a frame rejected by
            // IsValidCmd gets the message with ".".
            try
            {
                byte[] Cmd = getCmd(dataStr);
                UnPackages unPackage = new UnPackages(Cmd);
                if (unPackage.IsValidCmd())
                {
                    byte[] data = unPackage.data;
                    // A one-byte payload is read as a status code whatever the command byte is;
                    // the command checks below still run afterwards.
                    if (data.Length == 1)
                    {
                        switch (data[0])
                        {
                            case 0xF0:
                                ShowLog("正常执行返回.");
                                break;
                            case 0xE0:
                                ShowLog("所设置参数超出规定范围.");
                                break;
                            case 0xE1:
                                ShowLog("卡号不存在.");
                                break;
                            case 0xE2:
                                ShowLog("命令不存在.");
                                break;
                            // Status codes other than these four are ignored without a log entry.
                            default:
                                break;
                        }
                    }
                    //获得版本号
                    if (unPackage.cmd == 0x10)
                    {
                        // Each version byte is cast straight to a char, so the device sends
                        // printable characters rather than numbers. For example, bytes 0x31
                        // 0x30 0x32 show as 1.0.2.
                        char VersionH = (char)data[0];
                        char VersionL1 = (char)data[1];
                        char VersionL2 = (char)data[2];
                        string version = VersionH.ToString() + "." + VersionL1.ToString() + "." + VersionL2.ToString();
                        ShowLog("固件版本号为: V" + version);
                        // The version goes to two text boxes.
                        textVersion.Text = version;
                        textVersion2.Text = version;
                    }

                    //获得信号状态
                    if (unPackage.cmd == 0x11)
                    {

                        #region  信号状态
                        // The 0x11 payload is read at fixed offsets: bytes 0 to 3 are bit fields,
                        // 4 to 7 are reader 1 data, 8 to 13 reader 1 time, 14 to 17 reader 2 data
                        // and 18 to 23 reader 2 time. At least 24 bytes are needed, or an index
                        // exception sends control to the catch.
                        byte d = data[0];
                        string handleLog = @"Data1:
                            Bit0 = {0} : 读头1D0信号输入触发情况(不接读头的时候，当触发端口使用)
                            Bit1 = {1} : 读头1D1信号输入触发情况(不接读头的时候，当触发端口使用)
                            Bit2 = {2} : 读头2D0信号输入触发情况(不接读头的时候，当触发端口使用)
                            Bit3 = {3} : 读头2D0信号输入触发情况(不接读头的时候，当触发端口使用)
                            Bit4 = {4} : 地感输入触发情况
                            Bit5 = {5} : 防砸输入信号情况
                            Bit6 = {6} : 开到位
                            Bit7 = {7} : 关到位1
                        ";
                        // getBit returns "0" or "1". For d = 0x21, Bit0 and Bit5 are "1" and the
                        // rest are "0".
                        handleLog = String.Format(handleLog, getBit(d, 0), getBit(d, 1), getBit(d, 2), getBit(d, 3), getBit(d, 4), getBit(d, 5), getBit(d, 6), getBit(d, 7));
                        // The labels repeat the same bits in a short form, while the log uses the
                        // multi-line template above.
                        labData1Bit0.Text = String.Format("Bit0 = {0} : 读头1D0信号输入触发情况", getBit(d, 0));
                        labData1Bit1.Text = String.Format("Bit1 = {0} : 读头1D1信号输入触发情况", getBit(d, 1));
                        labData1Bit2.Text = String.Format("Bit2 = {0} : 读头2D0信号输入触发情况", getBit(d, 2));
                        labData1Bit3.Text = String.Format("Bit3 = {0} : 读头2D1信号输入触发情况", getBit(d, 3));
                        labData1Bit4.Text = String.Format("Bit4 = {0} : 地感输入触发情况", getBit(d, 4));
                        labData1Bit5.Text = String.Format("Bit5 = {0} : 防砸输入信号情况", getBit(d, 5));
                        labData1Bit6.Text = String.Format("Bit6 = {0} : 开到位", getBit(d, 6));
                        labData1Bit7.Text = String.Format("Bit7 = {0} : 关到位1", getBit(d, 7));


                        d = data[1];
                        string handleLog2 = @"Data2:
                            Bit0 = {0} : 开到位2
                            Bit1 = {1} : 开
                            Bit2 = {2} : 关
                            Bit3 = {3} : 停
                            Bit4 = {4} : 继电器1开关情况（0：常开有效，1：常闭有效）
                            Bit5 = {5} : 继电器2开关情况（0：常开有效，1：常闭有效）
                            Bit6 = {6} : 继电器3开关情况（0：常开有效，1：常闭有效）
                            Bit7 = {7} : 预留
                         ";

                        handleLog2 = String.Format(handleLog2, getBit(d, 0), getBit(d, 1), getBit(d, 2), getBit(d, 3), getBit(d, 4), getBit(d, 5), getBit(d, 6), getBit(d, 7));
                        labData2Bit0.Text = String.Format("Bit0 = {0} : 开到位2", getBit(d, 0));
                        labData2Bit1.Text = String.Format("Bit1 = {0} : 开", getBit(d, 1));
                        labData2Bit2.Text = String.Format("Bit2 = {0} : 关", getBit(d, 2));
                        labData2Bit3.Text = String.Format("Bit3 = {0} : 停", getBit(d, 3));

                        labData2Bit4.Text = String.Format("Bit4 = {0} : 继电器1开关(0常开1常闭)", getBit(d, 4));
                        labData2Bit5.Text = String.Format("Bit5 = {0} : 继电器2开关(0常开1常闭)", getBit(d, 5));
                        labData2Bit6.Text = String.Format("Bit6 = {0} : 继电器3开关(0常开1常闭)", getBit(d, 6));
                        labData2Bit7.Text = String.Format("Bit7 = {0} : 预留", getBit(d, 7));


                        d = data[2];

                        string handleLog3 = @"Data3:
                            Bit0 = {0} : 读头1数据是否有效  1：有效   0：无效
                            Bit1 = {1} : 读头2数据是否有效  1：有效   0：无效
                            Bit2 = {2} : 关
                            Bit3 = {3} : 停
                            Bit4 = {4} : 预留
                            Bit5 = {5} : 预留
                            Bit6 = {6} : 预留
                            Bit7 = {7} : 预留
                         ";
                        handleLog3 = String.Format(handleLog3, getBit(d, 0), getBit(d, 1), getBit(d, 2), getBit(d, 3), getBit(d, 4), getBit(d, 5), getBit(d, 6), getBit(d, 7));
                        labData3Bit0.Text = String.Format("Bit0 = {0} : 读头1数据(1有效 0无效)", getBit(d, 0));
                        labData3Bit1.Text = String.Format("Bit1 = {0} : 读头2数据(1有效 0无效)", getBit(d, 1));
                        labData3Bit2.Text = String.Format("Bit2 = {0} : 关", getBit(d, 2));
                        labData3Bit3.Text = String.Format("Bit3 = {0} : 停", getBit(d, 3));
                        labData3Bit4.Text = String.Format("Bit4 = {0} : 继电器1开关(0常开1常闭)", getBit(d, 4));
                        labData3Bit5.Text = String.Format("Bit5 = {0} : 预留", getBit(d, 5));
                        labData3Bit6.Text = String.Format("Bit6 = {0} : 预留", getBit(d, 6));
                        labData3Bit7.Text = String.Format("Bit7 = {0} : 预留", getBit(d, 7));


                        // The fourth status byte only feeds labels and is left out of the log
                        // text.
                        d = data[3];

                        labData4Bit0.Text = String.Format("Bit0 = {0} : 预留", getBit(d, 0));
                        labData4Bit1.Text = String.Format("Bit1 = {0} : 预留", getBit(d, 1));
                        labData4Bit2.Text = String.Format("Bit2 = {0} : 预留", getBit(d, 2));
                        labData4Bit3.Text = String.Format("Bit3 = {0} : 预留", getBit(d, 3));
                        labData4Bit4.Text = String.Format("Bit4 = {0} : 预留", getBit(d, 4));
                        labData4Bit5.Text = String.Format("Bit5 = {0} : 预留", getBit(d, 5));
                        labData4Bit6.Text = String.Format("Bit6 = {0} : 预留", getBit(d, 6));
                        labData4Bit7.Text = String.Format("Bit7 = {0} : 预留", getBit(d, 7));

                        string handleLog4 = @"读头1韦根
                            数据1: {0}
                            数据2: {1}
                            数据3: {2}
                            数据4: {3}
                        ";
                        // The log shows the raw decimal values, while the labels pad to two digits
                        // with D2, so 5 shows as "05".
                        handleLog4 = String.Format(handleLog4, data[4], data[5], data[6], data[7]);
                        labData5.Text = String.Format("Data5 = {0} : 读头1韦根数据1", data[4].ToString("D2"));
                        labData6.Text = String.Format("Data6 = {0} : 读头1韦根数据2", data[5].ToString("D2"));
                        labData7.Text = String.Format("Data7 = {0} : 读头1韦根数据3", data[6].ToString("D2"));
                        labData8.Text = String.Format("Data8 = {0} : 读头1韦根数据4", data[7].ToString("D2"));

                        // Time bytes are printed as decimal numbers, with a literal "20" before
                        // the year, so a year byte of 24 prints as 2024.
                        string handleLog5 = @"读头1刷卡时间: 20{0}年{1}月{2}日 {3}时{4}分{5}秒
                        ";
                        handleLog5 = String.Format(handleLog5, data[8], data[9], data[10], data[11], data[12], data[13]);
                        labData9.Text = String.Format("Data9   = {0} : 读头1刷卡时间年", data[8].ToString("D2"));
                        labData10.Text = String.Format("Data10 = {0} : 读头1刷卡时间月", data[9].ToString("D2"));
                        labData11.Text = String.Format("Data11 = {0} : 读头1刷卡时间日", data[10].ToString("D2"));
                        labData12.Text = String.Format("Data12 = {0} : 读头1刷卡时间时", data[11].ToString("D2"));
                        labData13.Text = String.Format("Data13 = {0} : 读头1刷卡时间分", data[12].ToString("D2"));
                        labData14.Text = String.Format("Data14 = {0} : 读头1刷卡时间秒", data[13].ToString("D2"));


                        string handleLog6 = @"读头2韦根
                            数据1: {0}
                            数据2: {1}
                            数据3: {2}
                            数据4: {3}
                        ";
                        handleLog6 = String.Format(handleLog6, data[14], data[15], data[16], data[17]);
                        labData15.Text = String.Format("Data15 = {0} : 读头2韦根数据1", data[14].ToString("D2"));
                        labData16.Text = String.Format("Data16 = {0} : 读头2韦根数据2", data[15].ToString("D2"));
                        labData17.Text = String.Format("Data17 = {0} : 读头2韦根数据3", data[16].ToString("D2"));
                        labData18.Text = String.Format("Data18 = {0} : 读头2韦根数据4", data[17].ToString("D2"));

                        string handleLog7 = @"读头2刷卡时间: 20{0}年{1}月{2}日 {3}时{4}分{5}秒";
                        handleLog7 = String.Format(handleLog7, data[18], data[19], data[20], data[21], data[22], data[23]);
                        labData19.Text = String.Format("Data19 = {0} : 读头2刷卡时间年", data[18].ToString("D2"));
                        labData20.Text = String.Format("Data20 = {0} : 读头2刷卡时间月", data[19].ToString("D2"));
                        labData21.Text = String.Format("Data21 = {0} : 读头2刷卡时间日", data[20].ToString("D2"));
                        labData22.Text = String.Format("Data22 = {0} : 读头2刷卡时间时", data[21].ToString("D2"));
                        labData23.Text = String.Format("Data23 = {0} : 读头2刷卡时间分", data[22].ToString("D2"));
                        labData24.Text = String.Format("Data24 = {0} : 读头2刷卡时间秒", data[23].ToString("D2"));

                        // The seven verbatim strings keep their line breaks and indentation and go
                        // out as one log entry.
                        string logStr = @"控制板触发信号返回: 
                            " + handleLog + handleLog2 + handleLog3 + handleLog4 + handleLog5 + handleLog6 + handleLog7;
                        ShowLog(logStr);
                        #endregion

                    }

                    //获得用户序列号
                    if (unPackage.cmd == 0x12)
                    {
                        // For 0x12, 0x13 and 0x14, the whole payload is shown as uppercase hex
                        // with no separators, for example {0x0A, 0xFF} gives "0AFF".
                        string key = byteArrayToString(data);
                        textUserId.Text = key;
                        textUserId2.Text = key;
                        ShowLog("获取用户序列号返回校验结果: " + key);
                    }

                    //获得MCU ID
                    if (unPackage.cmd == 0x13)
                    {
                        string id = byteArrayToString(data);
                        textMcuId.Text = id;
                        textMcuId2.Text = id;
                        ShowLog("获取单片机ID: " + id);
                    }

                    //获得MAC地址
                    if (unPackage.cmd == 0x14)
                    {
                        string mac = byteArrayToString(data);
                        textMac.Text = mac;
                        textMac2.Text = mac;
                        ShowLog("获取MAC地址: " + mac);
                    }

                    //读取一个用户的信息
                    if (unPackage.cmd == 0x50)
                    {
                        // The 0x50 payload is a flag byte, four card bytes, four start-time bytes
                        // and four end-time bytes, so 13 bytes are needed. Unlike 0x11, every
                        // field is printed with X2, so a byte 0x24 shows as "24".
                        string logStr = String.Format(@"标志位: 0x{0} ( 0xF0为有效，0x00无效删除卡，0xFF为已清除 )
                        ", data[0].ToString("X2"));
                        logStr += String.Format(@"卡号: {0}{1}{2}{3}
                        ", data[1].ToString("X2"), data[2].ToString("X2"), data[3].ToString("X2"), data[4].ToString("X2"));
                        logStr += String.Format(@"开始时间: 20{0}年{1}月{2}日{3}时
                        ", data[5].ToString("X2"), data[6].ToString("X2"), data[7].ToString("X2"), data[8].ToString("X2"));
                        logStr += String.Format(@"结束时间: 20{0}年{1}月{2}日{3}时
                        ", data[9].ToString("X2"), data[10].ToString("X2"), data[11].ToString("X2"), data[12].ToString("X2"));
                        ShowLog("读取一个用户的信息: " + logStr);
                    }

                }
                else
                {
                    ShowLog("接收指令有错误,解析数据包失败.");
                }

            }
            catch (Exception)
            {
                ShowLog("接收指令有错误,解析数据包失败!");
            }
        }

        //获取指令
        private byte[] getCmd(string data)
        {
            // Spaces are removed first, then pairs of characters are read, with i marking the end
            // of each pair. "AA 10" becomes "AA10" and then {0xAA, 0x10}. An odd last character is
            // dropped ("A1B" gives {0xA1}), empty input gives an empty array, and non-hex text
            // throws FormatException, which every caller catches.
            int i = 1;
            var cmds = new List<byte>();
            data = data.Replace(" ", "");
            while (i < data.Length)
            {
                var byteStr = data.Substring(i - 1, 2);
                var b = Convert.ToByte(byteStr, 16);
                cmds.Add(b);
                i += 2;
            }
            return cmds.ToArray();
        }

        //byte数组转字符串
        private string byteArrayToString(byte[] data)
        {
            string ret = "";
            // Each byte adds two uppercase hex digits; empty input returns "".
            foreach (byte b in data) { ret += b.ToString("X2"); }
            return ret;
        }

        //获取bit
        private string getBit(byte data, byte index)
        {
            // An index above 7 is clamped, so it reads the top bit.
            if (index > 7) index = 7;
            // Shift and mask: 0x21 at index 5 gives (0x21 >> 5) & 1 = 1, so "1".
            return ((data >> index) & 1).ToString();
        }
        #endregion

        #region 发送指令

        //生成一个指令
        public byte[] makeCommand(byte orderType, byte[] data)
        {
            // makeCommand only fills the command, payload and mode; the final byte layout comes
            // from Bag.ToBytes.
            Bag bag = new Bag();
            bag.cmd = orderType;
            bag.data = data;
            bag.mode = getMode();
            return bag.ToBytes();
        }

        //获得当前模式
        private byte getMode()
        {
            // 0xA1 is kept when nothing is selected (index -1) or the index is above 2.
            byte mode = 0xA1;
            switch (cmb_mode.SelectedIndex)
            {
                case 0: mode = 0xA1; break;
                case 1: mode = 0xA2; break;
                case 2: mode = 0xA3; break;
            }
            return mode;
        }

        //发送按钮
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Typed text is converted with getCmd and sent as-is, without makeCommand, so the user
            // must enter the complete frame.
            String sendCmd = txt_Cmd.Text;
            if (sendCmd != "")
            {
                try
                {
                    // The catch covers both a bad hex string and a failing send.
                    this.tcpService.Send(getCmd(sendCmd));
                }
                catch (Exception)
                {
                    ShowLog("发送指令有错误,请检查!");
                }
            }
            else
            {
                MessageBox.Show("请输入发送指令内容", "提示");
            }
        }

        //获得版本号
        private void btnGetVersion_Click(object sender, EventArgs e)
        {
            // Query commands 0x10 to 0x14 carry an empty payload.
            byte[] data = Array.Empty<byte>();
            byte[] bag = makeCommand(0x10, data);
            this.tcpService.Send(bag);
        }

        //获得信号状态
        private void btnGetSignal_Click(object sender, EventArgs e)
        {
            byte[] data = Array.Empty<byte>();
            byte[] bag = makeCommand(0x11, data);
            this.tcpService.Send(bag);
        }

        //获取用户序列号
        private void btnGetUserId_Click(object sender, EventArgs e)
        {
            byte[] data = Array.Empty<byte>();
            byte[] bag = makeCommand(0x12, data);
            this.tcpService.Send(bag);
        }

        //获得MCUID
        private void btnGetMcuId_Click(object sender, EventArgs e)
        {
            byte[] data = Array.Empty<byte>();
            byte[] bag = makeCommand(0x13, data);
            this.tcpService.Send(bag);
        }

        //获得Mac
        private void btnGetMacAddr_Click(object sender, EventArgs e)
        {
            byte[] data = Array.Empty<byte>();
            byte[] bag = makeCommand(0x14, data);
            this.tcpService.Send(bag);
        }

        //获得设备信息
        private void btnGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // The four query handlers are called directly, with 20 ms sleeps on the UI thread
            // between sends. Replies are queued to this same thread with BeginInvoke, so none are
            // parsed until this handler returns.
            btnGetVersion_Click(null, null);
            System.Threading.Thread.Sleep(20);
            btnGetUserId_Click(null, null);
            System.Threading.Thread.Sleep(20);
            btnGetMcuId_Click(null, null);
            System.Threading.Thread.Sleep(20);
            btnGetMacAddr_Click(null, null);
        }

        //选择设备升级文件
        private void btnGetFilePath_Click(object sender, EventArgs e)
        {
            // txtFilePath is only updated when the dialog is confirmed.
            DialogResult r = this.openFileDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                this.txtFilePath.Text = this.openFileDialog1.FileName;
            }
        }

        //升级
        private void btnUpdateDevice_Click(object sender, EventArgs e)
        {
            if (this.txtFilePath.Text != "")
            {
                if (System.IO.File.Exists(this.txtFilePath.Text))
                {
                    #region 升级

                    String filePath = this.txtFilePath.Text;
                    // The extension is the text after the last dot. With no dot, LastIndexOf gives
                    // -1 and the whole path is used. The check is case-sensitive, so "BIN" is
                    // rejected.
                    String ext = filePath.Substring(filePath.LastIndexOf(".") + 1, filePath.Length - 1 - filePath.LastIndexOf("."));
                    if (ext != "bin")
                    {
                        MessageBox.Show("升级文件格式错误！", "提示");
                    }
                    else
                    {
                        // The file is checked before the connection, so a bad file is reported
                        // even when offline.
                        if (tcpService.getIsConnet() == false)
                        {
                            MessageBox.Show("网络已断开,不能升级！", "提示");
                        }
                        else
                        {
                            DialogResult result = MessageBox.Show("升级过程中请勿断网或执行其他操作", "是否确定升级", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (result == DialogResult.OK)
                            {
                                // Form2 gets this form, the file path and the shared connection.
                                // startUpdate is posted with BeginInvoke, so it runs once the
                                // modal loop of ShowDialog is pumping messages; ShowDialog then
                                // blocks until Form2 closes.
                                Form2 form2 = new Form2();
                                form2.form1 = this;
                                form2.localFilePath = filePath;
                                form2.tcpService = this.tcpService;
                                this.BeginInvoke(new Action(() => { form2.startUpdate(); }));
                                form2.ShowDialog();
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    MessageBox.Show("升级文件不存在,请检查！", "提示");
                }
            }
            else
            {
                MessageBox.Show("请选择升级文件", "提示");
            }
        }

        //设置通讯方式
        private void btnSetWorkMode_Click(object sender, EventArgs e)
        {
            // cmb_mode2 uses the same index-to-mode mapping as getMode. Its value is the payload,
            // while the frame itself is still stamped with the mode from cmb_mode.
            byte mode = 0xA1;
            switch (cmb_mode2.SelectedIndex)
            {
                case 0: mode = 0xA1; break;
                case 1: mode = 0xA2; break;
                case 2: mode = 0xA3; break;
            }
            byte[] data = { mode };
            byte[] bag = makeCommand(0x20, data);
            this.tcpService.Send(bag);
        }

        //设置时间
        private void btnSetTime_Click(object sender, EventArgs e)
        {
            // Day names map Monday to 1 through Sunday to 7.
            DateTime now = DateTime.Now;
            byte week = 0;
            switch (now.DayOfWeek.ToString())
            {
                case "Monday": week = 0x01; break;
                case "Tuesday": week = 0x02; break;
                case "Wednesday": week = 0x03; break;
                case "Thursday": week = 0x04; break;
                case "Friday": week = 0x05; break;
                case "Saturday": week = 0x06; break;
                case "Sunday": week = 0x07; break;
            }
            byte[] data = new byte[7];
            // Each decimal field is written as text and parsed as hex, which yields BCD. For
            // example, minute 45 becomes "45", which becomes 0x45, and year 2024 ("yy" = "24")
            // becomes 0x24. All fields come from the one clock read above.
            data[0] = Convert.ToByte(now.ToString("yy"), 16);
            // A single-digit value also works: month 9 gives "9" and then 0x09.
            data[1] = Convert.ToByte(now.Month.ToString(), 16);
            data[2] = Convert.ToByte(now.Day.ToString(), 16);
            data[3] = Convert.ToByte(now.Hour.ToString(), 16);
            data[4] = Convert.ToByte(now.Minute.ToString(), 16);
            data[5] = Convert.ToByte(now.Second.ToString(), 16);
            data[6] = week;
            byte[] bag = makeCommand(0x21, data);
            this.tcpService.Send(bag);
        }

        //格式化IP数据是否正确
        private bool checkIpValid(string[] data)
        {
            // Exactly four parts are needed, each parsing to 0 through 255. Empty parts,
            // non-digits or numbers too large for int throw inside int.Parse and return false. For
            // example, "192.168.1" fails the length test.
            if (data.Length != 4)
            { return false; }

            foreach (string s in data)
            {
                try
                {
                    int value = int.Parse(s);
                    if (value < 0 || value > 0xFF)
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        //设置IP地址
        private void btnSetIP_Click(object sender, EventArgs e)
        {

            // Address, gateway and mask are checked in order, and the first failure shows its own
            // message and stops.
            string[] ip = edtIP.Text.Split('.');
            if (!checkIpValid(ip))
            {
                MessageBox.Show("IP地址错误,请检查！", "提示");
                return;
            }

            string[] gateWay = edtGateWay.Text.Split('.');
            if (!checkIpValid(gateWay))
            {
                MessageBox.Show("网关地址错误,请检查！", "提示");
                return;
            }

            string[] mask = edtMask.Text.Split('.');
            if (!checkIpValid(mask))
            {
                MessageBox.Show("掩码地址错误,请检查！", "提示");
                return;
            }

            try
            {
                // The port must be 1 through 65535; text that does not parse gets the same
                // message.
                int iport = int.Parse(edtPort.Text);
                if (iport < 1 || iport > 0xFFFF)
                {
                    MessageBox.Show("端口错误,请检查！", "提示");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("端口错误,请检查！", "提示");
                return;
            }


            // The payload is 14 bytes: address, gateway and mask (4 bytes each), then the port,
            // high byte first. Port 8080 = 0x1F90 gives 0x1F, 0x90.
            var data = new List<Byte>();
            for (int i = 0; i < ip.Length; i++)
            {
                data.Add(byte.Parse(ip[i]));
            }

            for (int i = 0; i < gateWay.Length; i++)
            {
                data.Add(byte.Parse(gateWay[i]));
            }

            for (int i = 0; i < mask.Length; i++)
            {
                data.Add(byte.Parse(mask[i]));
            }

            // The port was validated above, so this parse succeeds.
            int port = int.Parse(edtPort.Text);
            data.Add((byte)((port >> 8) & 0xFF));
            data.Add((byte)(port & 0xFF));

            byte[] bag = makeCommand(0x22, data.ToArray());
            this.tcpService.Send(bag);
        }

        //设置开门延时时间
        private void btnSetOpenDoorDelay_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[2];
            // The relay number is the combo index plus one, so the first entry sends 1.
            data[0] = (byte)(cmb_Relay.SelectedIndex + 1);
            // The control value is divided by 100 and truncated by the cast, so 1250 sends 12. The
            // quotient must fit in a byte.
            data[1] = (byte)(numOpenDoorDelay.Value / 100);
            byte[] bag = makeCommand(0x23, data);
            this.tcpService.Send(bag);
        }

        //设置刷卡间隔时间
        private void btnSwipeCardDelay_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[1];
            // Any fractional part of the control value is truncated by the cast.
            data[0] = (byte)numSwipeCardDelay.Value;
            byte[] bag = makeCommand(0x24, data);
            this.tcpService.Send(bag);
        }

        //模块恢复出厂设置
        private void btnRestore_Click(object sender, EventArgs e)
        {
            // A factory reset is only sent after the user confirms.
            DialogResult result = MessageBox.Show("您确定要恢复出厂设置吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                byte[] data = Array.Empty<byte>();
                byte[] bag = makeCommand(0x25, data);
                this.tcpService.Send(bag);
            }
        }

        //设置用户序列号
        private void btnSetSerialNo_Click(object sender, EventArgs e)
        {
            if (this.edtSetSerialNo.Text == "")
            {
                MessageBox.Show("请输入用户序列号！", "提示");
                return;
            }
            // The serial number is sent as UTF-8 bytes, so the payload length follows the text and
            // non-ASCII characters take several bytes each.
            byte[] data = Encoding.UTF8.GetBytes(this.edtSetSerialNo.Text);
            byte[] bag = makeCommand(0x26, data);
            this.tcpService.Send(bag);
        }

        //控制器输出1延时开门
        private void btnControlerOpenDelay1_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[1];
            // Scaled by 100 like the door-delay setting, so 500 sends 5.
            data[0] = (byte)(edtControlerOpenDelay1.Value / 100);
            byte[] bag = makeCommand(0x30, data);
            this.tcpService.Send(bag);
        }

        //控制器输出1开门
        private void btnControlerOpen1_Click(object sender, EventArgs e)
        {
            // Open and close for output 1 share command 0x31. A new one-byte array is zero, which
            // opens, while the close handler sends 0x01.
            byte[] data = new byte[1];
            byte[] bag = makeCommand(0x31, data);
            this.tcpService.Send(bag);
        }
        //控制器输出1关门
        private void btnControlerClose1_Click(object sender, EventArgs e)
        {
            byte[] data = { 0x01 };
            byte[] bag = makeCommand(0x31, data);
            this.tcpService.Send(bag);
        }
        //控制器输出2延时开门
        private void btnControlerOpenDelay2_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[1];
            // Unlike output 1, the output 2 delay is sent without dividing by 100.
            data[0] = (byte)edtControlerOpenDelay2.Value;
            byte[] bag = makeCommand(0x32, data);
            this.tcpService.Send(bag);
        }

        //控制器输出2开门
        private void btnControlerOpen2_Click(object sender, EventArgs e)
        {
            // Zero payload with 0x33 opens output 2; the close handler sends 0x01 with the same
            // command.
            byte[] data = new byte[1];
            byte[] bag = makeCommand(0x33, data);
            this.tcpService.Send(bag);
        }

        //控制器输出2关门
        private void btnControlerClose2_Click(object sender, EventArgs e)
        {
            byte[] data = { 0x01 };
            byte[] bag = makeCommand(0x33, data);
            this.tcpService.Send(bag);
        }

        //控制器输出3延时开门
        private void btnControlerOpenDelay3_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[1];
            // Sent without scaling, as for output 2.
            data[0] = (byte)edtControlerOpenDelay3.Value;
            byte[] bag = makeCommand(0x34, data);
            this.tcpService.Send(bag);
        }
        //控制器输出3开门
        private void btnControlerOpen3_Click(object sender, EventArgs e)
        {
            // Zero payload with 0x35 opens output 3.
            byte[] data = new byte[1];
            byte[] bag = makeCommand(0x35, data);
            this.tcpService.Send(bag);
        }
        //控制器输出3关门
        private void btnControlerClose3_Click(object sender, EventArgs e)
        {
            byte[] data = { 0x01 };
            byte[] bag = makeCommand(0x35, data);
            this.tcpService.Send(bag);
        }

        /// <summary>
        /// 根据CardNo和时间发送添加卡的指令
        /// </summary>
        /// <param name="CardNo">卡ID</param>
        private void doAddCard(String CardNo)
        {
            //添加一个卡
            List<Card> cards = new List<Card>();
            // When nothing is selected, the flag stays 0xF0.
            byte isValid = 0xF0;
            switch (cmb_CardFlag.SelectedIndex)
            {
                case 0: isValid = 0xF0; break;
                case 1: isValid = 0x00; break;
                case 2: isValid = 0xFF; break;
            }

            // Start and end come from the two date pickers. Each call sends a frame holding one
            // card, built by CardService.AddCard from the list.
            Card card = new Card();
            card.CardNO = CardNo;
            card.BeginTime = dtBeginDateTime.Value;
            card.EndTime = dtEndDateTime.Value;
            //0xF0为有效卡 0x00为无效的删除卡 0xFF为已清除
            card.isValid = isValid;
            cards.Add(card);
            // The mode must be set before AddCard so the frame carries the mode currently chosen
            // in cmb_mode.
            cardService.mode = getMode();
            this.tcpService.Send(cardService.AddCard(cards));
            //间隔一会儿再发指令,防止发送太快
            System.Threading.Thread.Sleep(1);
        }

        //单个添加卡
        private void btnAddCard_Click(object sender, EventArgs e)
        {
            // Only the length is checked here; unlike read and delete, hex characters are not
            // validated before the card number reaches CardService.
            if (this.edtAddCardNo.Text.Length != 8)
            {
                MessageBox.Show("请输入8位字符卡号", "提示");
                return;
            }
            doAddCard(this.edtAddCardNo.Text);
        }

        //批量添加卡
        private void btnBatchAddCard_Click(object sender, EventArgs e)
        {
            // All three fields are validated before any card is sent, so one bad field stops the
            // whole batch instead of leaving some cards added.
            if (this.edtAddCardNo1.Text.Length != 0)
            {
                if (this.edtAddCardNo1.Text.Length != 8)
                {
                    MessageBox.Show("请输入8位字符卡号1", "提示");
                    return;
                }
            }

            if (this.edtAddCardNo2.Text.Length != 0)
            {
                if (this.edtAddCardNo2.Text.Length != 8)
                {
                    MessageBox.Show("请输入8位字符卡号2", "提示");
                    return;
                }
            }

            if (this.edtAddCardNo3.Text.Length != 0)
            {
                if (this.edtAddCardNo3.Text.Length != 8)
                {
                    MessageBox.Show("请输入8位字符卡号3", "提示");
                    return;
                }
            }

            if (this.edtAddCardNo1.Text.Length > 0)
            {
                //添加卡号1
                doAddCard(this.edtAddCardNo1.Text);
            }

            if (this.edtAddCardNo2.Text.Length > 0)
            {
                //添加卡号2
                doAddCard(this.edtAddCardNo2.Text);
            }

            if (this.edtAddCardNo3.Text.Length > 0)
            {
                //添加卡号3
                doAddCard(this.edtAddCardNo3.Text);
            }

            // After the typed numbers, numAddCardCount sequential cards are added as eight hex
            // digits, so i = 26 gives "0000001A". Each call sleeps 1 ms on the UI thread.
            for (int i = 1; i <= numAddCardCount.Value; i++)
            {
                String CardNo = i.ToString("X8");
                doAddCard(CardNo);
            }
        }

        //读卡
        private void btnReadCard_Click(object sender, EventArgs e)
        {
            // Eight hex characters become four card bytes through getCmd.
            if (this.edtReadCardNo.Text.Length != 8)
            {
                MessageBox.Show("请输入8位字符卡号", "提示");
                return;
            }
            byte[] Cardinfo = Array.Empty<byte>();
            try
            {
                // Non-hex characters make getCmd throw, which shows the message and sends nothing.
                Cardinfo = getCmd(this.edtReadCardNo.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("卡号有非法字符,要求(0--9;a--f)", "提示");
                return;
            }

            // The payload is the four card bytes; the reply comes back as command 0x50 and is
            // decoded in ParseBag.
            byte[] bag = makeCommand(0x51, Cardinfo);
            this.tcpService.Send(bag);
        }

        //删除卡
        private void btnDelCard_Click(object sender, EventArgs e)
        {
            // Same checks as reading a card, so the payload is four bytes.
            if (this.edtDelCardNo.Text.Length != 8)
            {
                MessageBox.Show("请输入8位字符卡号", "提示");
                return;
            }
            byte[] Cardinfo = Array.Empty<byte>();
            try
            {
                Cardinfo = getCmd(this.edtDelCardNo.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("卡号有非法字符,要求(0--9;a--f)", "提示");
                return;
            }


            // The delete command carries the four card bytes.
            byte[] bag = makeCommand(0x52, Cardinfo);
            this.tcpService.Send(bag);
        }

        //删除所有卡
        private void btnDelAllCard_Click(object sender, EventArgs e)
        {
            // Unlike the factory reset, deleting all cards is sent with no confirmation and an
            // empty payload.
            byte[] data = Array.Empty<byte>();
            byte[] bag = makeCommand(0x53, data);
            this.tcpService.Send(bag);
        }

        #endregion
    }
}
