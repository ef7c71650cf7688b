/*
 * Sends an upgrade file to the device on the UI thread. startUpdate cuts the file into packets of
 * at most 512 bytes, has Form1 frame each one as command 0x40, and sends it through the shared
 * TcpService, updating the progress display after each packet. form1, localFilePath and tcpService
 * must be set before startUpdate is called.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using QW_TCP_App.Comunication;

namespace QW_TCP_App
{
    /// <summary>
    /// 设备升级: 把升级文件按512字节分包发送, 并显示进度
    /// </summary>
    public partial class Form2 : Form
    {
        public Form1 form1;
        public string localFilePath;
        public TcpService tcpService;

        public Form2()
        {
            InitializeComponent();
        }

        public void startUpdate()
        {
            byte[] file = File.ReadAllBytes(localFilePath);
            // Rounds up: 1100 bytes give (1100 + 511) / 512 = 3 packets of 512, 512 and 76 bytes;
            // an empty file gives 0 packets, so only the completion log is written.
            int count = (file.Length + 511) / 512;
            progressBar1.Maximum = count;
            for (int no = 1; no <= count; no++)
            {
                //升级过程中断网则停止, 窗口留给用户关闭
                if (!tcpService.getIsConnet())
                {
                    labStatus.Text = "网络已断开,升级失败";
                    form1.ShowLog(labStatus.Text);
                    return;
                }
                //包号(2字节, 从1开始), 总包数(2字节), 文件数据
                int size = Math.Min(512, file.Length - (no - 1) * 512);
                byte[] data = new byte[size + 4];
                data[0] = (byte)(no >> 8);
                data[1] = (byte)no;
                data[2] = (byte)(count >> 8);
                data[3] = (byte)count;
                Array.Copy(file, (no - 1) * 512, data, 4, size);
                tcpService.Send(form1.makeCommand(0x40, data));
                progressBar1.Value = no;
                labStatus.Text = "正在升级: " + no + "/" + count;
                // Lets the bar and label repaint while this loop holds the UI thread.
                Application.DoEvents();
                //间隔一会儿再发, 让设备来得及处理
                Thread.Sleep(20);
            }
            form1.ShowLog("升级文件发送完成, 共" + file.Length + "字节");
            Close();
        }
    }
}
