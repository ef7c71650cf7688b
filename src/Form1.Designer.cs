using System.Windows.Forms;

namespace QW_TCP_App
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.edtDeviceIP = new TextBox { Width = 110, Text = "127.0.0.1" };
            this.edtDevicePort = new NumericUpDown { Minimum = 1, Maximum = 65535, Value = 8000, Width = 70 };
            this.btnConnect = new Button { Text = "连接", AutoSize = true };
            this.cmb_mode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            this.btnGetVersion = new Button { Text = "获取版本号", AutoSize = true };
            this.textVersion = new TextBox { Width = 200 };
            this.btnGetUserId = new Button { Text = "获取用户序列号", AutoSize = true };
            this.textUserId = new TextBox { Width = 200 };
            this.btnGetMcuId = new Button { Text = "获取单片机ID", AutoSize = true };
            this.textMcuId = new TextBox { Width = 200 };
            this.btnGetMacAddr = new Button { Text = "获取MAC地址", AutoSize = true };
            this.textMac = new TextBox { Width = 200 };
            this.btnGetDeviceInfo = new Button { Text = "获取设备信息", AutoSize = true };
            this.btnGetSignal = new Button { Text = "获取信号状态", AutoSize = true };
            this.labData1Bit0 = new Label { Text = "Data1Bit0", AutoSize = true };
            this.labData1Bit1 = new Label { Text = "Data1Bit1", AutoSize = true };
            this.labData1Bit2 = new Label { Text = "Data1Bit2", AutoSize = true };
            this.labData1Bit3 = new Label { Text = "Data1Bit3", AutoSize = true };
            this.labData1Bit4 = new Label { Text = "Data1Bit4", AutoSize = true };
            this.labData1Bit5 = new Label { Text = "Data1Bit5", AutoSize = true };
            this.labData1Bit6 = new Label { Text = "Data1Bit6", AutoSize = true };
            this.labData1Bit7 = new Label { Text = "Data1Bit7", AutoSize = true };
            this.labData2Bit0 = new Label { Text = "Data2Bit0", AutoSize = true };
            this.labData2Bit1 = new Label { Text = "Data2Bit1", AutoSize = true };
            this.labData2Bit2 = new Label { Text = "Data2Bit2", AutoSize = true };
            this.labData2Bit3 = new Label { Text = "Data2Bit3", AutoSize = true };
            this.labData2Bit4 = new Label { Text = "Data2Bit4", AutoSize = true };
            this.labData2Bit5 = new Label { Text = "Data2Bit5", AutoSize = true };
            this.labData2Bit6 = new Label { Text = "Data2Bit6", AutoSize = true };
            this.labData2Bit7 = new Label { Text = "Data2Bit7", AutoSize = true };
            this.labData3Bit0 = new Label { Text = "Data3Bit0", AutoSize = true };
            this.labData3Bit1 = new Label { Text = "Data3Bit1", AutoSize = true };
            this.labData3Bit2 = new Label { Text = "Data3Bit2", AutoSize = true };
            this.labData3Bit3 = new Label { Text = "Data3Bit3", AutoSize = true };
            this.labData3Bit4 = new Label { Text = "Data3Bit4", AutoSize = true };
            this.labData3Bit5 = new Label { Text = "Data3Bit5", AutoSize = true };
            this.labData3Bit6 = new Label { Text = "Data3Bit6", AutoSize = true };
            this.labData3Bit7 = new Label { Text = "Data3Bit7", AutoSize = true };
            this.labData4Bit0 = new Label { Text = "Data4Bit0", AutoSize = true };
            this.labData4Bit1 = new Label { Text = "Data4Bit1", AutoSize = true };
            this.labData4Bit2 = new Label { Text = "Data4Bit2", AutoSize = true };
            this.labData4Bit3 = new Label { Text = "Data4Bit3", AutoSize = true };
            this.labData4Bit4 = new Label { Text = "Data4Bit4", AutoSize = true };
            this.labData4Bit5 = new Label { Text = "Data4Bit5", AutoSize = true };
            this.labData4Bit6 = new Label { Text = "Data4Bit6", AutoSize = true };
            this.labData4Bit7 = new Label { Text = "Data4Bit7", AutoSize = true };
            this.labData5 = new Label { Text = "Data5", AutoSize = true };
            this.labData6 = new Label { Text = "Data6", AutoSize = true };
            this.labData7 = new Label { Text = "Data7", AutoSize = true };
            this.labData8 = new Label { Text = "Data8", AutoSize = true };
            this.labData9 = new Label { Text = "Data9", AutoSize = true };
            this.labData10 = new Label { Text = "Data10", AutoSize = true };
            this.labData11 = new Label { Text = "Data11", AutoSize = true };
            this.labData12 = new Label { Text = "Data12", AutoSize = true };
            this.labData13 = new Label { Text = "Data13", AutoSize = true };
            this.labData14 = new Label { Text = "Data14", AutoSize = true };
            this.labData15 = new Label { Text = "Data15", AutoSize = true };
            this.labData16 = new Label { Text = "Data16", AutoSize = true };
            this.labData17 = new Label { Text = "Data17", AutoSize = true };
            this.labData18 = new Label { Text = "Data18", AutoSize = true };
            this.labData19 = new Label { Text = "Data19", AutoSize = true };
            this.labData20 = new Label { Text = "Data20", AutoSize = true };
            this.labData21 = new Label { Text = "Data21", AutoSize = true };
            this.labData22 = new Label { Text = "Data22", AutoSize = true };
            this.labData23 = new Label { Text = "Data23", AutoSize = true };
            this.labData24 = new Label { Text = "Data24", AutoSize = true };
            this.cmb_mode2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            this.btnSetWorkMode = new Button { Text = "设置工作模式", AutoSize = true };
            this.btnSetTime = new Button { Text = "同步时间", AutoSize = true };
            this.edtIP = new TextBox { Width = 120 };
            this.edtGateWay = new TextBox { Width = 120 };
            this.edtMask = new TextBox { Width = 120 };
            this.edtPort = new TextBox { Width = 60 };
            this.btnSetIP = new Button { Text = "设置网络", AutoSize = true };
            this.cmb_Relay = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            this.numOpenDoorDelay = new NumericUpDown { Maximum = 25500, Increment = 100, Width = 80 };
            this.btnSetOpenDoorDelay = new Button { Text = "设置开门延时", AutoSize = true };
            this.numSwipeCardDelay = new NumericUpDown { Maximum = 255, Width = 80 };
            this.btnSwipeCardDelay = new Button { Text = "设置刷卡间隔", AutoSize = true };
            this.edtSetSerialNo = new TextBox { Width = 200 };
            this.btnSetSerialNo = new Button { Text = "设置序列号", AutoSize = true };
            this.btnRestore = new Button { Text = "恢复出厂设置", AutoSize = true };
            this.textVersion2 = new TextBox { Width = 120 };
            this.textUserId2 = new TextBox { Width = 200 };
            this.textMcuId2 = new TextBox { Width = 200 };
            this.textMac2 = new TextBox { Width = 200 };
            this.txtFilePath = new TextBox { Width = 400 };
            this.btnGetFilePath = new Button { Text = "选择文件", AutoSize = true };
            this.btnUpdateDevice = new Button { Text = "升级", AutoSize = true };
            this.edtControlerOpenDelay1 = new NumericUpDown { Maximum = 25500, Increment = 100, Width = 80 };
            this.btnControlerOpenDelay1 = new Button { Text = "延时开门", AutoSize = true };
            this.btnControlerOpen1 = new Button { Text = "开门", AutoSize = true };
            this.btnControlerClose1 = new Button { Text = "关门", AutoSize = true };
            this.edtControlerOpenDelay2 = new NumericUpDown { Maximum = 255, Width = 80 };
            this.btnControlerOpenDelay2 = new Button { Text = "延时开门", AutoSize = true };
            this.btnControlerOpen2 = new Button { Text = "开门", AutoSize = true };
            this.btnControlerClose2 = new Button { Text = "关门", AutoSize = true };
            this.edtControlerOpenDelay3 = new NumericUpDown { Maximum = 255, Width = 80 };
            this.btnControlerOpenDelay3 = new Button { Text = "延时开门", AutoSize = true };
            this.btnControlerOpen3 = new Button { Text = "开门", AutoSize = true };
            this.btnControlerClose3 = new Button { Text = "关门", AutoSize = true };
            this.edtAddCardNo = new TextBox { Width = 90 };
            this.cmb_CardFlag = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            this.dtBeginDateTime = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
            this.dtEndDateTime = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
            this.btnAddCard = new Button { Text = "添加卡", AutoSize = true };
            this.edtAddCardNo1 = new TextBox { Width = 90 };
            this.edtAddCardNo2 = new TextBox { Width = 90 };
            this.edtAddCardNo3 = new TextBox { Width = 90 };
            this.numAddCardCount = new NumericUpDown { Maximum = 100, Width = 80 };
            this.btnBatchAddCard = new Button { Text = "批量添加", AutoSize = true };
            this.edtReadCardNo = new TextBox { Width = 90 };
            this.btnReadCard = new Button { Text = "读卡", AutoSize = true };
            this.edtDelCardNo = new TextBox { Width = 90 };
            this.btnDelCard = new Button { Text = "删除卡", AutoSize = true };
            this.btnDelAllCard = new Button { Text = "删除所有卡", AutoSize = true };
            this.edtRecording = new TextBox { Width = 400 };
            this.btnPlayRecording = new Button { Text = "播放录音", AutoSize = true };
            this.edtTTS = new TextBox { Width = 400 };
            this.btnPlayTTS = new Button { Text = "播放TTS", AutoSize = true };
            this.edtVolume = new NumericUpDown { Maximum = 255, Width = 80 };
            this.btnSetVolume = new Button { Text = "设置音量", AutoSize = true };
            this.txt_CmdName = new TextBox { Width = 150 };
            this.txt_Cmd = new TextBox { Width = 400 };
            this.btnSend = new Button { Text = "发送", AutoSize = true };
            this.btnSave = new Button { Text = "保存", AutoSize = true };
            this.eListView = new ListView { View = View.Details, FullRowSelect = true, Width = 960, Height = 330 };
            this.cmb_mode.Items.AddRange(new object[] { "A1", "A2", "A3" });
            this.cmb_mode.SelectedIndex = 0;
            this.cmb_mode2.Items.AddRange(new object[] { "A1", "A2", "A3" });
            this.cmb_mode2.SelectedIndex = 0;
            this.cmb_Relay.Items.AddRange(new object[] { "继电器1", "继电器2", "继电器3" });
            this.cmb_Relay.SelectedIndex = 0;
            this.cmb_CardFlag.Items.AddRange(new object[] { "F0 有效", "00 删除", "FF 清除" });
            this.cmb_CardFlag.SelectedIndex = 0;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            this.btnGetVersion.Click += new System.EventHandler(this.btnGetVersion_Click);
            this.btnGetUserId.Click += new System.EventHandler(this.btnGetUserId_Click);
            this.btnGetMcuId.Click += new System.EventHandler(this.btnGetMcuId_Click);
            this.btnGetMacAddr.Click += new System.EventHandler(this.btnGetMacAddr_Click);
            this.btnGetDeviceInfo.Click += new System.EventHandler(this.btnGetDeviceInfo_Click);
            this.btnGetSignal.Click += new System.EventHandler(this.btnGetSignal_Click);
            this.btnSetWorkMode.Click += new System.EventHandler(this.btnSetWorkMode_Click);
            this.btnSetTime.Click += new System.EventHandler(this.btnSetTime_Click);
            this.btnSetIP.Click += new System.EventHandler(this.btnSetIP_Click);
            this.btnSetOpenDoorDelay.Click += new System.EventHandler(this.btnSetOpenDoorDelay_Click);
            this.btnSwipeCardDelay.Click += new System.EventHandler(this.btnSwipeCardDelay_Click);
            this.btnSetSerialNo.Click += new System.EventHandler(this.btnSetSerialNo_Click);
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            this.btnGetFilePath.Click += new System.EventHandler(this.btnGetFilePath_Click);
            this.btnUpdateDevice.Click += new System.EventHandler(this.btnUpdateDevice_Click);
            this.btnControlerOpenDelay1.Click += new System.EventHandler(this.btnControlerOpenDelay1_Click);
            this.btnControlerOpen1.Click += new System.EventHandler(this.btnControlerOpen1_Click);
            this.btnControlerClose1.Click += new System.EventHandler(this.btnControlerClose1_Click);
            this.btnControlerOpenDelay2.Click += new System.EventHandler(this.btnControlerOpenDelay2_Click);
            this.btnControlerOpen2.Click += new System.EventHandler(this.btnControlerOpen2_Click);
            this.btnControlerClose2.Click += new System.EventHandler(this.btnControlerClose2_Click);
            this.btnControlerOpenDelay3.Click += new System.EventHandler(this.btnControlerOpenDelay3_Click);
            this.btnControlerOpen3.Click += new System.EventHandler(this.btnControlerOpen3_Click);
            this.btnControlerClose3.Click += new System.EventHandler(this.btnControlerClose3_Click);
            this.btnAddCard.Click += new System.EventHandler(this.btnAddCard_Click);
            this.btnBatchAddCard.Click += new System.EventHandler(this.btnBatchAddCard_Click);
            this.btnReadCard.Click += new System.EventHandler(this.btnReadCard_Click);
            this.btnDelCard.Click += new System.EventHandler(this.btnDelCard_Click);
            this.btnDelAllCard.Click += new System.EventHandler(this.btnDelAllCard_Click);
            this.btnPlayRecording.Click += new System.EventHandler(this.btnPlayRecording_Click);
            this.btnPlayTTS.Click += new System.EventHandler(this.btnPlayTTS_Click);
            this.btnSetVolume.Click += new System.EventHandler(this.btnSetVolume_Click);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.eListView.Click += new System.EventHandler(this.eListView_Click);
            this.eListView.DoubleClick += new System.EventHandler(this.eListView_DoubleClick);
            this.openFileDialog1 = new OpenFileDialog { Filter = "升级文件|*.bin" };
            this.txtLog = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Bottom, Height = 170 };
            this.tabControl1 = new TabControl { Dock = DockStyle.Fill };
            FlowLayoutPanel topPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            topPanel.Controls.AddRange(new Control[] {
                new Label { Text = "设备IP", AutoSize = true }, this.edtDeviceIP,
                new Label { Text = "端口", AutoSize = true }, this.edtDevicePort, this.btnConnect,
                new Label { Text = "帧模式", AutoSize = true }, this.cmb_mode
            });
            FlowLayoutPanel panel1 = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            panel1.Controls.AddRange(new Control[] {
                this.btnGetVersion, this.textVersion, this.btnGetUserId, this.textUserId, this.btnGetMcuId,
                this.textMcuId, this.btnGetMacAddr, this.textMac, this.btnGetDeviceInfo
            });
            panel1.SetFlowBreak(this.textVersion, true);
            panel1.SetFlowBreak(this.textUserId, true);
            panel1.SetFlowBreak(this.textMcuId, true);
            panel1.SetFlowBreak(this.textMac, true);
            TabPage page1 = new TabPage("设备信息");
            page1.Controls.Add(panel1);
            this.tabControl1.TabPages.Add(page1);
            FlowLayoutPanel panel2 = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown };
            panel2.Controls.AddRange(new Control[] {
                this.btnGetSignal, this.labData1Bit0, this.labData1Bit1, this.labData1Bit2, this.labData1Bit3,
                this.labData1Bit4, this.labData1Bit5, this.labData1Bit6, this.labData1Bit7, this.labData2Bit0,
                this.labData2Bit1, this.labData2Bit2, this.labData2Bit3, this.labData2Bit4, this.labData2Bit5,
                this.labData2Bit6, this.labData2Bit7, this.labData3Bit0, this.labData3Bit1, this.labData3Bit2,
                this.labData3Bit3, this.labData3Bit4, this.labData3Bit5, this.labData3Bit6, this.labData3Bit7,
                this.labData4Bit0, this.labData4Bit1, this.labData4Bit2, this.labData4Bit3, this.labData4Bit4,
                this.labData4Bit5, this.labData4Bit6, this.labData4Bit7, this.labData5, this.labData6, this.labData7,
                this.labData8, this.labData9, this.labData10, this.labData11, this.labData12, this.labData13,
                this.labData14, this.labData15, this.labData16, this.labData17, this.labData18, this.labData19,
                this.labData20, this.labData21, this.labData22, this.labData23, this.labData24
            });
            TabPage page2 = new TabPage("信号状态");
            page2.Controls.Add(panel2);
            this.tabControl1.TabPages.Add(page2);
            FlowLayoutPanel panel3 = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            panel3.Controls.AddRange(new Control[] {
                new Label { Text = "工作模式", AutoSize = true }, this.cmb_mode2, this.btnSetWorkMode, this.btnSetTime,
                new Label { Text = "IP", AutoSize = true }, this.edtIP, new Label { Text = "网关", AutoSize = true },
                this.edtGateWay, new Label { Text = "掩码", AutoSize = true }, this.edtMask,
                new Label { Text = "端口", AutoSize = true }, this.edtPort, this.btnSetIP, this.cmb_Relay,
                new Label { Text = "开门延时(ms)", AutoSize = true }, this.numOpenDoorDelay, this.btnSetOpenDoorDelay,
                new Label { Text = "刷卡间隔", AutoSize = true }, this.numSwipeCardDelay, this.btnSwipeCardDelay,
                new Label { Text = "用户序列号", AutoSize = true }, this.edtSetSerialNo, this.btnSetSerialNo,
                this.btnRestore, new Label { Text = "版本号", AutoSize = true }, this.textVersion2,
                new Label { Text = "序列号", AutoSize = true }, this.textUserId2,
                new Label { Text = "单片机ID", AutoSize = true }, this.textMcuId2,
                new Label { Text = "MAC", AutoSize = true }, this.textMac2, this.txtFilePath, this.btnGetFilePath,
                this.btnUpdateDevice
            });
            panel3.SetFlowBreak(this.btnSetTime, true);
            panel3.SetFlowBreak(this.btnSetIP, true);
            panel3.SetFlowBreak(this.btnSetOpenDoorDelay, true);
            panel3.SetFlowBreak(this.btnSwipeCardDelay, true);
            panel3.SetFlowBreak(this.btnRestore, true);
            panel3.SetFlowBreak(this.textUserId2, true);
            panel3.SetFlowBreak(this.textMac2, true);
            TabPage page3 = new TabPage("设置与升级");
            page3.Controls.Add(panel3);
            this.tabControl1.TabPages.Add(page3);
            FlowLayoutPanel panel4 = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            panel4.Controls.AddRange(new Control[] {
                new Label { Text = "输出1延时", AutoSize = true }, this.edtControlerOpenDelay1,
                this.btnControlerOpenDelay1, this.btnControlerOpen1, this.btnControlerClose1,
                new Label { Text = "输出2延时", AutoSize = true }, this.edtControlerOpenDelay2,
                this.btnControlerOpenDelay2, this.btnControlerOpen2, this.btnControlerClose2,
                new Label { Text = "输出3延时", AutoSize = true }, this.edtControlerOpenDelay3,
                this.btnControlerOpenDelay3, this.btnControlerOpen3, this.btnControlerClose3
            });
            panel4.SetFlowBreak(this.btnControlerClose1, true);
            panel4.SetFlowBreak(this.btnControlerClose2, true);
            TabPage page4 = new TabPage("输出控制");
            page4.Controls.Add(panel4);
            this.tabControl1.TabPages.Add(page4);
            FlowLayoutPanel panel5 = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            panel5.Controls.AddRange(new Control[] {
                new Label { Text = "卡号", AutoSize = true }, this.edtAddCardNo,
                new Label { Text = "标志", AutoSize = true }, this.cmb_CardFlag,
                new Label { Text = "开始", AutoSize = true }, this.dtBeginDateTime,
                new Label { Text = "结束", AutoSize = true }, this.dtEndDateTime, this.btnAddCard,
                new Label { Text = "卡号1", AutoSize = true }, this.edtAddCardNo1,
                new Label { Text = "卡号2", AutoSize = true }, this.edtAddCardNo2,
                new Label { Text = "卡号3", AutoSize = true }, this.edtAddCardNo3,
                new Label { Text = "生成数量", AutoSize = true }, this.numAddCardCount, this.btnBatchAddCard,
                new Label { Text = "卡号", AutoSize = true }, this.edtReadCardNo, this.btnReadCard,
                new Label { Text = "卡号", AutoSize = true }, this.edtDelCardNo, this.btnDelCard, this.btnDelAllCard
            });
            panel5.SetFlowBreak(this.btnAddCard, true);
            panel5.SetFlowBreak(this.btnBatchAddCard, true);
            panel5.SetFlowBreak(this.btnReadCard, true);
            TabPage page5 = new TabPage("卡管理");
            page5.Controls.Add(panel5);
            this.tabControl1.TabPages.Add(page5);
            FlowLayoutPanel panel6 = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            panel6.Controls.AddRange(new Control[] {
                new Label { Text = "录音数据", AutoSize = true }, this.edtRecording, this.btnPlayRecording,
                new Label { Text = "文字", AutoSize = true }, this.edtTTS, this.btnPlayTTS,
                new Label { Text = "音量", AutoSize = true }, this.edtVolume, this.btnSetVolume
            });
            panel6.SetFlowBreak(this.btnPlayRecording, true);
            panel6.SetFlowBreak(this.btnPlayTTS, true);
            TabPage page6 = new TabPage("语音");
            page6.Controls.Add(panel6);
            this.tabControl1.TabPages.Add(page6);
            FlowLayoutPanel panel7 = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            panel7.Controls.AddRange(new Control[] {
                new Label { Text = "指令名称", AutoSize = true }, this.txt_CmdName,
                new Label { Text = "指令数据", AutoSize = true }, this.txt_Cmd, this.btnSend, this.btnSave, this.eListView
            });
            panel7.SetFlowBreak(this.btnSave, true);
            TabPage page7 = new TabPage("指令列表");
            page7.Controls.Add(panel7);
            this.tabControl1.TabPages.Add(page7);
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Text = "QW_TCP_App 门禁控制板调试工具";
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(topPanel);
            this.Controls.Add(this.txtLog);
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
        }

        private TextBox edtDeviceIP;
        private NumericUpDown edtDevicePort;
        private Button btnConnect;
        private ComboBox cmb_mode;
        private Button btnGetVersion;
        private TextBox textVersion;
        private Button btnGetUserId;
        private TextBox textUserId;
        private Button btnGetMcuId;
        private TextBox textMcuId;
        private Button btnGetMacAddr;
        private TextBox textMac;
        private Button btnGetDeviceInfo;
        private Button btnGetSignal;
        private Label labData1Bit0;
        private Label labData1Bit1;
        private Label labData1Bit2;
        private Label labData1Bit3;
        private Label labData1Bit4;
        private Label labData1Bit5;
        private Label labData1Bit6;
        private Label labData1Bit7;
        private Label labData2Bit0;
        private Label labData2Bit1;
        private Label labData2Bit2;
        private Label labData2Bit3;
        private Label labData2Bit4;
        private Label labData2Bit5;
        private Label labData2Bit6;
        private Label labData2Bit7;
        private Label labData3Bit0;
        private Label labData3Bit1;
        private Label labData3Bit2;
        private Label labData3Bit3;
        private Label labData3Bit4;
        private Label labData3Bit5;
        private Label labData3Bit6;
        private Label labData3Bit7;
        private Label labData4Bit0;
        private Label labData4Bit1;
        private Label labData4Bit2;
        private Label labData4Bit3;
        private Label labData4Bit4;
        private Label labData4Bit5;
        private Label labData4Bit6;
        private Label labData4Bit7;
        private Label labData5;
        private Label labData6;
        private Label labData7;
        private Label labData8;
        private Label labData9;
        private Label labData10;
        private Label labData11;
        private Label labData12;
        private Label labData13;
        private Label labData14;
        private Label labData15;
        private Label labData16;
        private Label labData17;
        private Label labData18;
        private Label labData19;
        private Label labData20;
        private Label labData21;
        private Label labData22;
        private Label labData23;
        private Label labData24;
        private ComboBox cmb_mode2;
        private Button btnSetWorkMode;
        private Button btnSetTime;
        private TextBox edtIP;
        private TextBox edtGateWay;
        private TextBox edtMask;
        private TextBox edtPort;
        private Button btnSetIP;
        private ComboBox cmb_Relay;
        private NumericUpDown numOpenDoorDelay;
        private Button btnSetOpenDoorDelay;
        private NumericUpDown numSwipeCardDelay;
        private Button btnSwipeCardDelay;
        private TextBox edtSetSerialNo;
        private Button btnSetSerialNo;
        private Button btnRestore;
        private TextBox textVersion2;
        private TextBox textUserId2;
        private TextBox textMcuId2;
        private TextBox textMac2;
        private TextBox txtFilePath;
        private Button btnGetFilePath;
        private Button btnUpdateDevice;
        private NumericUpDown edtControlerOpenDelay1;
        private Button btnControlerOpenDelay1;
        private Button btnControlerOpen1;
        private Button btnControlerClose1;
        private NumericUpDown edtControlerOpenDelay2;
        private Button btnControlerOpenDelay2;
        private Button btnControlerOpen2;
        private Button btnControlerClose2;
        private NumericUpDown edtControlerOpenDelay3;
        private Button btnControlerOpenDelay3;
        private Button btnControlerOpen3;
        private Button btnControlerClose3;
        private TextBox edtAddCardNo;
        private ComboBox cmb_CardFlag;
        private DateTimePicker dtBeginDateTime;
        private DateTimePicker dtEndDateTime;
        private Button btnAddCard;
        private TextBox edtAddCardNo1;
        private TextBox edtAddCardNo2;
        private TextBox edtAddCardNo3;
        private NumericUpDown numAddCardCount;
        private Button btnBatchAddCard;
        private TextBox edtReadCardNo;
        private Button btnReadCard;
        private TextBox edtDelCardNo;
        private Button btnDelCard;
        private Button btnDelAllCard;
        private TextBox edtRecording;
        private Button btnPlayRecording;
        private TextBox edtTTS;
        private Button btnPlayTTS;
        private NumericUpDown edtVolume;
        private Button btnSetVolume;
        private TextBox txt_CmdName;
        private TextBox txt_Cmd;
        private Button btnSend;
        private Button btnSave;
        private ListView eListView;
        private OpenFileDialog openFileDialog1;
        private TextBox txtLog;
        private TabControl tabControl1;
    }
}
