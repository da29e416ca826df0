/*
 * Reads a 2 MiB flash dump from a device over a serial port one 256-byte page at a time, or loads
 * a saved dump file, then scans the dump for records and lists them. Selecting a fault record
 * opens a waveform window with its samples. button1_Click sends a CRC-protected request per page,
 * polls for the reply with mydelay, checks the echoed header and CRC, copies the data into
 * flashdata, and finally saves the bytes read to a timestamped .fdt file. button4_Click fills
 * flashdata from such a file instead. Both paths end in flashdata2listbox, which records each
 * record's offset so the list selection handler can decode it from flashdata.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;

namespace testgraphcontrol
{
    public partial class FormFaultRecRead : Form
    {
        /// <summary>
        /// Created anew on each read click; the closing handler closes it if it is still open.
        /// </summary>
        public SerialPort spcom;
        /// <summary>
        /// Set by Program before the form runs: an empty string means the user picks a port and
        /// 115200 baud is used; otherwise this port and baudrate are used as given.
        /// </summary>
        public string comnameinput;
        public int baudrate;
        /// <summary>
        /// Always 256 here, but it only sizes fwdata; the page loop uses its own PageSize local.
        /// </summary>
        private int PAGE_SIZE;
        /// <summary>
        /// Cleared and polled by mydelay, set by timer1_Tick to end the wait.
        /// </summary>
        private bool timeok;
        private string serialname;

        /// <summary>
        /// Next flash address to request; it persists between clicks, so a later click carries on
        /// from here.
        /// </summary>
        private UInt32  address;
        private String []listboxtext;
        private int []startaddressoflist;
        private int itemsnum;
        /// <summary>
        /// Holds one whole dump; both the serial read and the file load write into it from offset
        /// 0.
        /// </summary>
        private byte []flashdata;
        /// <summary>
        /// Count of valid bytes at the start of flashdata, passed to the parser and used as the
        /// save length.
        /// </summary>
        private int readedbytecnt;
        public FormFaultRecRead()
        {
            InitializeComponent();
            PAGE_SIZE = 256;
            address = 0;
            // Room for every record a full dump can hold: the shortest, a power-up record, is 18 bytes.
            startaddressoflist =new int[2*1024*1024/18] ;
            listboxtext = new string[2*1024*1024/18];
            flashdata =new byte[2*1024*1024];          //2M
            readedbytecnt = 0;
        }

        /// <summary>
        /// Waits about ms milliseconds without freezing the window: it starts timer1 and pumps
        /// messages until the Tick handler sets timeok. Because messages are pumped, clicks and
        /// other events are handled during the wait.
        /// </summary>
        private void mydelay(int ms)
        {
            timeok = false;
            timer1.Interval = ms;
            timer1.Start();
            while (!timeok)
            {
                Application.DoEvents();
            }
            timer1.Stop();

        }

        /// <summary>
        /// Shows the port picker and the fixed-baud label only when no port came from the command
        /// line, then fills the picker with the system's port names.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            string[] Ports;
            string port;

            if (comnameinput == "")
            {
                label1.Visible = true;
                comboBox1.Visible = true;
                label4.Visible = true;
            }
            else
            {
                label1.Visible = false;
                comboBox1.Visible = false;
                label4.Visible = false;
 
            }

            Ports = SerialPort.GetPortNames();
            if (Ports.Length == 0)
            {
                MessageBox.Show("无可用的串口");
                return;
            }
            foreach (string p in Ports)
            {
                port = System.Convert.ToString(p);
                comboBox1.Items.Add(port);
            }

            // Safe because the early return above guarantees at least one port was added.
            comboBox1.SelectedIndex = 0;

            serialname = "VC1";

            this.Text = serialname + "黑匣子数据提取工具";


        }

        /// <summary>
        /// Sends the 9 ASCII command bytes followed by a line feed (10), 10 bytes in all; the rest
        /// of the 100-byte buffer is not sent.
        /// </summary>
        private    void SendEraseChipcmd()
        {
            byte[] cmd2 = new byte[100];

            cmd2[0] = (byte)'E';
            cmd2[1] = (byte)'R';
            cmd2[2] = (byte)'A';
            cmd2[3] = (byte)'S';

            cmd2[4] = (byte)'E';
            cmd2[5] = (byte)'C';
            cmd2[6] = (byte)'H';
            cmd2[7] = (byte)'I';
            cmd2[8] = (byte)'9';

            cmd2[9] = 10;
            spcom.Write(cmd2, 0, 10);

        }




        //CRC16 Calculate Function
        UInt16 Funct_CRC16(byte[] bytes, int DataLen)
        {
            // CRC-16 with reflected polynomial 0xA001 and start value 0xFFFF, no final XOR, over
            // the first DataLen bytes; callers store the result low byte first. With DataLen 0 it
            // returns 0xFFFF.
            UInt16 i, j, LSB;
            UInt16 CRC16_output = 0xffff;

            for (i = 0; i < DataLen; i++)
            {
                UInt16 value = bytes[i];

                CRC16_output = (UInt16)(value ^ (UInt32)CRC16_output);

                for (j = 0; j < 8; j++)
                {
                    LSB = (UInt16)(CRC16_output & 1);
                    CRC16_output >>= 1;
                    if (LSB != 0)
                        CRC16_output ^= 0xA001;
                }
            }

            return CRC16_output;
        }

        /// <summary>
        /// Returns -1 and leaves the list untouched unless the dump starts with the 11-byte ASCII
        /// signature; otherwise it rebuilds the list and returns 0, even when no record is found.
        /// Records are matched by a two-letter marker plus a 32-bit little-endian length field.
        /// </summary>
        private int flashdata2listbox(byte[] flashdat, int flashdatalength)
        {
            string okstr;
            int i;

            if ((flashdat[0] == 'V') && (flashdat[1] == 'E') && (flashdat[2] == 'C') && (flashdat[3] == '_')
                && (flashdat[4] == 'S') && (flashdat[5] == 'E') && (flashdat[6] == 'R') && (flashdat[7] == '_')
                && (flashdat[8] == 'E') && (flashdat[9] == 'V') && (flashdat[10] == 'T'))
            {
                UInt32 u32temp;
                UInt32 u32temp2;
                UInt32 u32temp3;

                // Total size of a fault record; the stored length 4052 excludes the 2 marker bytes
                // and 4 length bytes, so its bytes are D4 0F 00 00.
                int fwdatastructluofu = 4058;


                int headfixlength = fwdatastructluofu - 6; //帧头

                i = 11;
                itemsnum = 0;
                listBox1.Items.Clear();
                while (i < flashdatalength)
                {
                    // Power-up record: "AA" then length 12; it spans 2 + 4 + 12 = 18 bytes,
                    // matching the step taken at its end.
                    if ((flashdat[0 + i] == 'A') && (flashdat[1 + i] == 'A') && (flashdat[2 + i] == 12) && (flashdat[3 + i] == 0) && (flashdat[4 + i] == 0) && (flashdat[5 + i] == 0))
                    {
                        // Little-endian: the byte at +9 ends up most significant. Cumulative
                        // minutes come from +6..+9, power-on milliseconds from +10..+13.
                        u32temp = flashdat[9 + i];
                        u32temp <<= 8;
                        u32temp |= flashdat[8 + i];
                        u32temp <<= 8;
                        u32temp |= flashdat[7 + i];
                        u32temp <<= 8;
                        u32temp |= flashdat[6 + i];

                        u32temp2 = flashdat[13 + i];
                        u32temp2 <<= 8;
                        u32temp2 |= flashdat[12 + i];
                        u32temp2 <<= 8;
                        u32temp2 |= flashdat[11 + i];
                        u32temp2 <<= 8;
                        u32temp2 |= flashdat[10 + i];

                        // Stores the record's offset in the dump so a later selection can locate
                        // it again.
                        startaddressoflist[itemsnum] = i;

                        okstr = itemsnum.ToString() + " 累计时间" + u32temp.ToString() + "min" + " 上电时间"
                        + u32temp2.ToString() + "ms恢复参数";
                        listboxtext[itemsnum] = okstr;
                        listBox1.Items.Add(okstr);
                        itemsnum++;
                        i = i + 4 + 12 + 2;
                    }
                    else if ((flashdat[0 + i] == 'B') && (flashdat[1 + i] == 'B') &&
                          (flashdat[2 + i] == (byte)(headfixlength >> 0 & 0xff)) && (flashdat[3 + i] == (byte)(headfixlength >> 8 & 0xff)) && (flashdat[4 + i] == (byte)(headfixlength >> 16 & 0xff)) && (flashdat[5 + i] == (byte)(headfixlength >> 24 & 0xff)))
                    {
                        // Fault record: "BB" then length 4052, with the same two time fields and a
                        // 16-bit little-endian code at +16..+17.
                        u32temp = flashdat[9 + i];
                        u32temp <<= 8;
                        u32temp |= flashdat[8 + i];
                        u32temp <<= 8;
                        u32temp |= flashdat[7 + i];
                        u32temp <<= 8;
                        u32temp |= flashdat[6 + i];

                        u32temp2 = flashdat[13 + i];
                        u32temp2 <<= 8;
                        u32temp2 |= flashdat[12 + i];
                        u32temp2 <<= 8;
                        u32temp2 |= flashdat[11 + i];
                        u32temp2 <<= 8;
                        u32temp2 |= flashdat[10 + i];


                        u32temp3 = flashdat[17 + i];
                        u32temp3 <<= 8;
                        u32temp3 |= flashdat[16 + i];


                        startaddressoflist[itemsnum] = i;

                        okstr = itemsnum.ToString() + " 累计时间" + u32temp.ToString() + "min" + " 上电时间"
                        + u32temp2.ToString() + "ms报Er." + u32temp3.ToString();

                        listboxtext[itemsnum] = okstr;
                        listBox1.Items.Add(okstr);



                        itemsnum++;

                        // Jumps over the whole record, so bytes inside its sample data are never
                        // checked for markers.
                        i = i + fwdatastructluofu;
                    }
                    else
                    {
                        // Bytes that start no known header, such as erased 0xFF padding, are
                        // passed over one at a time.
                        i = i + 1;
                    }


                }




                return 0;
            }
            else
            {
                return -1;
            }
        }



        /// <summary>
        /// Reads pages from address until an erased tail, the end of flash or too many failures,
        /// then saves and lists what was read.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            string[] Ports;
            UInt32 ramsize;
            UInt32 PageSize;
            Ports = SerialPort.GetPortNames();
            if (Ports.Length == 0)
            {
                MessageBox.Show("无可用的串口");
                return;
            }
            // 2 MiB at 256 bytes per page gives at most 8192 loop passes, and failed passes use up
            // passes too.
            ramsize = 2*1024*1024;
            PageSize = 256;       //byte
            byte[] fwdata = new byte[PAGE_SIZE];
            UInt32 okflag = 0;
            // Room for a full 265-byte reply plus stray bytes that may precede it.
            byte[] tcprxdata = new byte[PageSize + 300];
            byte[] verifyp = new byte[PageSize + 300];
            int ok;
            int i;

            spcom = new SerialPort();
            // A command-line port uses the passed baud rate; a picked port always runs at 115200.
            if (comnameinput == "")
            {
                spcom.PortName = comboBox1.Items[comboBox1.SelectedIndex].ToString();
                spcom.BaudRate = 115200;
            }
            else
            {
                spcom.PortName = comnameinput;
                spcom.BaudRate = baudrate;
            }


            spcom.StopBits = StopBits.One;
            spcom.Parity = Parity.None;
            spcom.ReadBufferSize = 65536;
            spcom.WriteBufferSize = 65536;
            try
            {
                if (spcom.IsOpen)
                {
                    spcom.Close();
                }
                spcom.Open();
                spcom.DiscardInBuffer();
                spcom.DiscardOutBuffer();
                // The waits below pump messages, so a second click would start a read inside this one.
                button1.Enabled = false;
            }
            catch (Exception ex)
            {
                spcom.Close();
                MessageBox.Show("串口打开失败!" + ex.Message);
                return;
            }



            richTextBox1.Focus();
            richTextBox1.Text = "";
            richTextBox1.Text += "开始读取故障flash" + Environment.NewLine;
            richTextBox1.Focus();



            spcom.DiscardInBuffer();
            spcom.DiscardOutBuffer();


            string showtxt = "";


            byte[] ReadFWbdata = new byte[20];
            byte counterread = 0;
            readedbytecnt = 0;
            // address is a field, and it is reset to 0 when the all-0xFF end or the end of the flash
            // is reached. A read that stops on errors resumes from the last page on the next click.
            for (i = 0; (i < (ramsize / PageSize)) && (address < ramsize); i++)
            {
               

                // Request frame: 'F', the address in bytes 1-4 little-endian, the length 256 as 00
                // 01 in bytes 5-6, and the CRC of those 7 bytes in bytes 7-8, low byte first. For
                // address 512, bytes 1-4 are 00 02 00 00.
                ReadFWbdata[0] = (byte)'F';
                ReadFWbdata[1] = (byte)((address >> 0) & 0xff);
                ReadFWbdata[2] = (byte)((address >> 8) & 0xff);
                ReadFWbdata[3] = (byte)((address >> 16) & 0xff);
                ReadFWbdata[4] = (byte)((address >> 24) & 0xff);
                ReadFWbdata[5] = (byte)((PageSize >> 0) & 0xff);
                ReadFWbdata[6] = (byte)((PageSize >> 8) & 0xff);
                UInt16 checksum_l = Funct_CRC16(ReadFWbdata, 7);
                ReadFWbdata[7] = (byte)((checksum_l >> 0) & 0xff);
                ReadFWbdata[8] = (byte)((checksum_l >> 8) & 0xff);


                // Dropping leftovers first means the reply search below sees only the answer to
                // this request.
                spcom.DiscardInBuffer();
                spcom.DiscardOutBuffer();
                spcom.Write(ReadFWbdata, 0, 9);

                ok = 0;

                int eachcnt = 0;
                // Polls up to 10 times, 100 ms apart, for a full reply: 7 echoed header bytes, 256
                // data bytes and a 2-byte CRC. A further 20 ms lets trailing bytes arrive before
                // the count is taken again.
                while ((ok < (9 + PageSize)) && (eachcnt < 10))
                {


                    ok = spcom.BytesToRead;

                    mydelay(100);

                    eachcnt++;
                }
                mydelay(20);

                ok = spcom.BytesToRead;
                if (ok >= (9 + PageSize))
                {

                    spcom.Read(tcprxdata, 0, ok);


                    // Number of surplus bytes, so six tries every start at which a whole 265-byte
                    // frame still fits; with 270 bytes received, six runs from 0 to 5.
                    int len = (ok - 9 - (int)PageSize);

                    bool found = false;
                    int six;
                    for (six = 0; six <= len; six++)
                    {
                        // A frame is accepted only if it echoes the 7 request bytes and its last
                        // two bytes match the CRC of its first 263 bytes.
                        if ((tcprxdata[six] == ReadFWbdata[0])
                            && (tcprxdata[six + 1] == ReadFWbdata[1])
                            && (tcprxdata[six + 2] == ReadFWbdata[2])
                            && (tcprxdata[six + 3] == ReadFWbdata[3])
                            && (tcprxdata[six + 4] == ReadFWbdata[4])
                            && (tcprxdata[six + 5] == ReadFWbdata[5])
                            && (tcprxdata[six + 6] == ReadFWbdata[6]))
                        {

                            int k;
                            for ( k = 0; k < (9 + PageSize); k++)
                            {
                                verifyp[k] = tcprxdata[k + six];
                            }
                            checksum_l = Funct_CRC16(verifyp, 7 + (int)PageSize);
                            {
                                if ((checksum_l & 0xff) == verifyp[(9 + PageSize) - 2]
                                    && ((checksum_l >> 8) & 0xff) == verifyp[(9 + PageSize) - 1])
                                {
                                    found = true;
                                    break;
                                }
                            }


                        }

                    }

                    // Copies the 256 data bytes into flashdata at address and ANDs them together;
                    // the result stays 0xFF only for an erased page.
                    if (found == true)
                    {

                        UInt32 tsttempaddr;
                        byte tstorflag;
                        tsttempaddr = address;
                        tstorflag = 0xff;
                        for (tsttempaddr = address; tsttempaddr < (address + PageSize); tsttempaddr++)
                        {
                            // The source index is 7 plus the offset within the page, so verifyp[7]
                            // lands at flashdata[address].
                            flashdata[(UInt32)tsttempaddr] = verifyp[UInt32.Parse((7 + tsttempaddr - address).ToString())];

                            tstorflag = (byte)(tstorflag & verifyp[UInt32.Parse((7 + tsttempaddr - address).ToString())]);
                        }


                        richTextBox1.Text = richTextBox1.Text + "地址" + address.ToString() + "读取完毕" + Environment.NewLine;
                        richTextBox1.Select(richTextBox1.TextLength, 0);
                        // readedbytecnt follows address, so it also counts pages stored by an
                        // earlier click that was resumed from here.
                        address += PageSize;
                        readedbytecnt = (int)address;
                        // Reset on success, so the failure limit counts only failures since the
                        // last good page.
                        counterread = 0;
                        // okflag counts consecutive erased pages; the 18th in a row ends the read,
                        // and any page with data resets it. Those erased pages are still part of
                        // the saved length.
                        if (tstorflag == 0xff)
                        {
                            okflag = okflag + 1;
                            if (okflag > 17)    //多次读取到都是0xff后，认为读完了
                            {
                                richTextBox1.Text = richTextBox1.Text + "所有数据，读取完毕" + Environment.NewLine;
                                richTextBox1.Select(richTextBox1.TextLength, 0);

                                address = 0;//下次再读取时从第0页
                                break;
                            }
                        }
                        else
                        {
                            okflag = 0;
                        }

                    }
                    else
                    {

                        // address is not advanced, so the next pass requests the same page again;
                        // the sixth failure in a row closes the port and stops.
                        MessageBox.Show("读取" + address.ToString() + "失败" );
                        counterread++;
                        if (counterread > 5)
                        {
                            spcom.Close();
                            break;
                        }
                    }
                }
                else//地址访问失败
                {

                    // Too few bytes arrived in time; handled like a CRC failure, retrying the same
                    // address.
                    MessageBox.Show("读取" + address.ToString() + "失败");
                    counterread++;
                    if (counterread > 5)
                    {
                        spcom.Close();
                        break;
                    }

                    continue;
                }


            }//for i...

            // After the last page the next click starts again from address 0.
            if (address >= ramsize) address = 0;

            spcom.Close();
            button1.Enabled = true;

            //存储到文件
            BinaryWriter Writer;
            try
            {
                //system time to fielname
                String filename;
                // Local year, month, day, hour, minute and second joined by dashes without zero
                // padding; the relative file name is created in the current directory.
                filename = System.DateTime.Now.Year.ToString() + "-";
                filename = filename + System.DateTime.Now.Month.ToString() + "-";
                filename = filename + System.DateTime.Now.Day.ToString() + "-";
                filename = filename + System.DateTime.Now.Hour.ToString() + "-";
                filename = filename + System.DateTime.Now.Minute.ToString() + "-";
                filename = filename + System.DateTime.Now.Second.ToString();

			// Create a new stream to write to the file 
                Writer = new BinaryWriter(new FileStream("flashdata" +    filename   +".fdt", FileMode.Create));
            }
            catch (Exception exp)
            {
                // Even when the file cannot be created, the pages read are still parsed and
                // listed.
                MessageBox.Show(exp.Message + "\n Cannot create file.");
                flashdata2listbox(flashdata, readedbytecnt);
                return;
            }
			MessageBox.Show("写入到  "+Environment.CurrentDirectory.ToString()+"  中");

            try
            {
                // readedbytecnt counts every page read, so a read that stops early still saves them.
                if (readedbytecnt > 0)
                    Writer.Write(flashdata, 0, readedbytecnt);
            }
            catch (IOException exp)
            {
                MessageBox.Show(exp.Message + "\n Cannot write to file.");
                Writer.Close();
                return ;
            }

            // Close the file.
            Writer.Close();


            // The list is rebuilt from the buffer after saving, so it reflects this read.
            flashdata2listbox(flashdata, readedbytecnt);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
            DialogResult dr = MessageBox.Show("停止后需要跳线才能再次更新，确定要停止吗？", "停止更新", messButton);
            if (dr == DialogResult.OK)
            {
            }
        }
        /// <summary>
        /// If the port is open, waits until BytesToWrite reaches zero before closing it and hiding
        /// the controls.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((spcom != null) && (spcom.IsOpen == true))
            {
                do
                {
                } while (spcom.BytesToWrite != 0);
                spcom.Close();
                progressBar2.Visible = false;
                button1.Visible = false;
            }
        }

        /// <summary>
        /// Only fills the path box; the file is read when the load button is clicked.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "flashdat文件|*.fdt";

            openFileDialog1.RestoreDirectory = true;

            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = openFileDialog1.FileName;

            }
        }



        /// <summary>
        /// Ends the wait loop in mydelay.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timeok = true;
        }

        /// <summary>
        /// List positions match startaddressoflist because the parser adds items and offsets in the
        /// same order. Only "BB" fault records open a window; power-up records are ignored.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tt;
            UInt16 value;
            int i;

            // SelectedIndex is -1 when nothing is selected, which has no offset.
            if (listBox1.SelectedIndex < 0)
            {
                return;
            }

            tt = startaddressoflist[listBox1.SelectedIndex];

            if ((flashdata[tt] == 'B') && (flashdata[tt + 1] == 'B'))
            {
                WAVEFOR FormW = new WAVEFOR();

                // Reads 20 little-endian 16-bit values from +14..+53; casting to Int16
                // reinterprets the bits, so 0xFFFF becomes -1.
                for (i = 0; i < 20; i++)
                {
                    value = flashdata[15 + i * 2 + tt];
                    value <<= 8;
                    value |= flashdata[14 + i * 2 + tt];

                    FormW.shunshidata[i] = (Int16)value;
                }

                // Reads 2000 samples starting at +54; sample 0 is built from the bytes at +54
                // (low) and +55 (high).
                for (i = 0; i < 2000; i++)
                {
                    value = flashdata[55 + i * 2 + tt];
                    value <<= 8;
                    value |= flashdata[54 + i * 2 + tt];

                    FormW.dat[i] = (Int16)value;
                }

                FormW.Text = listBox1.SelectedItem.ToString();

                FormW.Show();
            }

        }

        /// <summary>
        /// Loads a saved .fdt dump into flashdata and lists its records, the same path a serial
        /// read ends in.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            BinaryReader Reader;

            if (textBox1.Text.Trim() == "")
            {
                MessageBox.Show("请输入文件名");
                return;
            }
            try
            {
                // Create a new stream to read from a file
                 Reader = new BinaryReader(new FileStream(textBox1.Text, FileMode.Open, FileAccess.Read));
            }
            catch (IOException exp)
            {
                MessageBox.Show(exp.Message +"\n Cannot open file.");
                return;
            }
	    
            try
            {
                // readedbytecnt becomes the byte count this Read returns, at most 2 MiB, so the
                // parser scans only loaded bytes.
                readedbytecnt = Reader.Read(flashdata, 0, 2 * 1024 * 1024);
            }
            catch (IOException exp)
            {
                MessageBox.Show(exp.Message + "\n Cannot read from file.");
                Reader.Close();
                return;
            }

            // Close the file
            Reader.Close();

            // An empty file returns 0 bytes, and the list is left as it was.
            if (readedbytecnt > 0)
            {
                flashdata2listbox(flashdata, readedbytecnt);
            }
        }
    }
}
