/*
 * Handles the voice and saved-command parts of the main form. The three voice buttons turn the
 * user's input into a payload, wrap it with makeCommand under a different command byte (0x60, 0x61
 * or 0x62) and send the result through tcpService. The command list is a three-column list view
 * (ID, name, data) that loadData fills from CmdList.xml. Rows are added and removed only in
 * memory, and SaveCmdListToXml writes the whole list back to the same file. Both the XML reader
 * and writer use the same sub-item order, so the file and the list view stay in step.
 */
using System.Xml;
using System.Net.Sockets;
using System.Text;
using System;
using System.Windows.Forms;
using QW_TCP_App.Comunication;
using QW_TCP_App.util;

namespace QW_TCP_App
{
    public partial class Form1 : Form
    {
        private void btnPlayRecording_Click(object sender, EventArgs e)
        {
            // An empty box is rejected before parsing, so getCmd never sees an empty string from
            // this handler.
            if (edtRecording.Text.Length == 0)
            {
                MessageBox.Show("请输入需要播放的语音内容", "提示");
                return;

            }
            else
            {
                //提取录音数据格式="00 11 22 33 44 55"；
                byte[] cData = Array.Empty<byte>();
                // Any exception from getCmd shows the message and returns, so nothing is sent when
                // the text fails to parse.
                try
                {
                    cData = getCmd(edtRecording.Text);
                }catch(Exception )
                {
                    MessageBox.Show("卡号有非法字符,要求(0--9;a--f)", "提示");
                    return;
                }
                byte[] cmd=makeCommand(0x60, cData);
                tcpService.Send(cmd);
            }
        }

        private void btnPlayTTS_Click(object sender, EventArgs e)
        {
            if (edtTTS.Text.Length == 0)
            {
                MessageBox.Show("请输入需要播放的语音内容", "提示");
                return;

            }
            else
            {
                // The text goes out as UTF-8 bytes, so the payload length is not the character
                // count: for example, two Chinese characters become six bytes.
                byte[] cData = Encoding.UTF8.GetBytes(edtTTS.Text);

                byte[] cmd = makeCommand(0x61, cData);
                tcpService.Send(cmd);
            }

        }

        private void btnSetVolume_Click(object sender, EventArgs e)
        {
            // The payload is exactly one byte taken from the volume control.
            byte[] cData = new byte[1] { (byte)edtVolume.Value };
            byte[] cmd = makeCommand(0x62, cData);
            tcpService.Send(cmd);

        }

        /// <summary>
        /// Clear also removes the columns, so they are added again before the XML rows are loaded
        /// into them.
        /// </summary>
        private void loadData()
        {
            eListView.Clear();
            eListView.Columns.Add("ID", 50, HorizontalAlignment.Center);
            eListView.Columns.Add("指令名称", 150, HorizontalAlignment.Center);
            eListView.Columns.Add("指令数据内容", 860, HorizontalAlignment.Center);
            eListView.Visible = true;

            LoadToCmdListFromXml();

        }



        private void eListView_Click(object sender, EventArgs e)
        {
            //判断ListView选中项
            if (eListView.SelectedItems.Count > 0)
            {
                // This copies the first selected row into the edit boxes, so it can be changed and
                // added again as a new row with btnSave.
                txt_CmdName.Text = eListView.SelectedItems[0].SubItems[1].Text;
                txt_Cmd.Text = eListView.SelectedItems[0].SubItems[2].Text;

            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txt_CmdName.Text == "")
            {
                MessageBox.Show("请输入指令名称", "提示");
                return;

            }
            else if (txt_Cmd.Text == "")
            {
                MessageBox.Show("请输入指令数据内容", "提示");
                return;
            }

            // A row counts as a duplicate only when both name and data match. The same name with
            // different data is still added.
            for (int i = 0; i < eListView.Items.Count; i++)
            {
                ListViewItem item = eListView.Items[i];
                if (item.SubItems[1].Text == txt_CmdName.Text && item.SubItems[2].Text == txt_Cmd.Text)
                {
                    MessageBox.Show("指令数据内容已存在,请勿重复添加", "提示");
                    return;
                }
            }

            //添加
            int index = eListView.Items.Count + 1;
            // The new ID is one past the current row count, so with 3 rows the new one gets ID 4.
            // The row is only added to the list view; CmdList.xml changes only when
            // SaveCmdListToXml runs.
            ListViewItem newitem = new ListViewItem();

            newitem.SubItems.Clear();
            newitem.SubItems[0].Text = index.ToString();
            newitem.SubItems.Add(txt_CmdName.Text);
            newitem.SubItems.Add(txt_Cmd.Text);

            eListView.Items.Add(newitem);
        }

        private void eListView_DoubleClick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in eListView.Items)
            {
                if (eListView.SelectedItems.Contains(item))
                {
                    // The row that is removed is found by the position of the focused item, after
                    // the user confirms with OK.
                    int selectId = eListView.Items.IndexOf(eListView.FocusedItem);

                    if (eListView.SelectedItems.Count != 0)
                    {

                        DialogResult result = MessageBox.Show("是否删除此条指令？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.OK)
                        {
                            eListView.Items.RemoveAt(selectId);
                        }
                    }


                }
            }


        }

        public void LoadToCmdListFromXml()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities that the file
            // refers to.
            xmlDoc.XmlResolver = null;
            //加载xml文件  
            xmlDoc.Load("CmdList.xml");

            XmlElement root = xmlDoc.DocumentElement;
            //从Books的子节点开始遍历  
            XmlNodeList nodes = root.ChildNodes;
            foreach (XmlNode node in nodes)
            {
                Console.WriteLine(node.InnerText);
                ListViewItem newitem = new ListViewItem();

                newitem.SubItems.Clear();

                // Sub-items follow the order of the child elements. ID goes into the first cell,
                // then CmdName and CmdStr are appended in the order they appear in the file, which
                // is the order SaveCmdListToXml writes them.
                foreach (XmlNode child in node)
                {
                    Console.WriteLine(child.InnerText);
                    if (child.Name == "ID")
                        newitem.SubItems[0].Text = child.InnerText;

                    if (child.Name == "CmdName")
                        newitem.SubItems.Add(child.InnerText);

                    if (child.Name == "CmdStr")
                        newitem.SubItems.Add(child.InnerText);

                }

                eListView.Items.Add(newitem);


            }
        }
        /// <summary>
        /// Rebuilds the whole file from the list view, with a root element holding one child per
        /// row. Each child has ID, CmdName and CmdStr elements taken from sub-items 0, 1 and 2.
        /// </summary>
        public void SaveCmdListToXml()
        {

            //创建文档操作类
            XmlDocument xmlDoc = new XmlDocument();

            //创建声明部分
            XmlDeclaration xmlDecl;
            //添加声明部分
            xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmlDecl);


            //添加根节点
            XmlElement books = xmlDoc.CreateElement("Books");

            xmlDoc.AppendChild(books);




            //创建book元素
            for (int i = 0; i < eListView.Items.Count; i++)
            {

                ListViewItem item = eListView.Items[i];


                XmlElement book = xmlDoc.CreateElement("Book");

                books.AppendChild(book);

                //创建id节点，添加到book中
                XmlElement ID = xmlDoc.CreateElement("ID");
                ID.InnerText = item.SubItems[0].Text;
                book.AppendChild(ID);

                //创建name节点，添加到book中
                XmlElement name = xmlDoc.CreateElement("CmdName");
                name.InnerText = item.SubItems[1].Text;
                book.AppendChild(name);


                //创建CmdStr节点，添加到book中
                XmlElement cmdStr = xmlDoc.CreateElement("CmdStr");
                cmdStr.InnerText = item.SubItems[2].Text;
                book.AppendChild(cmdStr);

            }

            // Saving uses the same relative file name that LoadToCmdListFromXml reads and replaces
            // its contents.
            xmlDoc.Save("CmdList.xml");
            Console.WriteLine("xml保存成功");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
