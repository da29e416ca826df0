/*
 * Tests drive FormFaultRecRead through the Ui helper. Each test gets a new shown form with
 * comnameinput empty and baudrate 115200, writes dumps built by MakeDump into its own temporary
 * directory, and calls the form's click handlers by name. Calls that may raise messages run inside
 * Ui.Answering, whose returned texts are compared with the expected ones. Dispose closes every
 * open form, including waveform windows a test opened, then deletes the directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using testgraphcontrol;
using Xunit;

namespace Tests
{
    public class FaultRecReadTests : IDisposable
    {
        /// <summary>A dump: the header, a power-up record, then a fault record.</summary>
        public static byte[] MakeDump()
        {
            // After the 11-byte header, each record is a two-byte tag and a 32-bit value equal to
            // the number of bytes after it: 12 in the 18-byte power-up record, and 0x0FD4 = 4052
            // in the 4058-byte fault record. In the fault record, the two ints are followed by 20
            // instantaneous values, 2000 samples and four zero bytes.
            List<byte> d = new List<byte>(Encoding.ASCII.GetBytes("VEC_SER_EVT"));
            d.AddRange(new byte[] { (byte)'A', (byte)'A', 12, 0, 0, 0 });
            d.AddRange(BitConverter.GetBytes(5));
            d.AddRange(BitConverter.GetBytes(1000));
            d.AddRange(new byte[4]);
            d.AddRange(new byte[] { (byte)'B', (byte)'B', 0xD4, 0x0F, 0, 0 });
            d.AddRange(BitConverter.GetBytes(11));
            d.AddRange(BitConverter.GetBytes(6000));
            for (int i = 0; i < 20; i++) d.AddRange(BitConverter.GetBytes(Shunshi(i)));
            for (int i = 0; i < 2000; i++) d.AddRange(BitConverter.GetBytes(Sample(i)));
            d.AddRange(new byte[4]);
            return d.ToArray();
        }

        // The fault code at bytes 16..17 of the record is the second instantaneous value.
        public static short Shunshi(int i) { return (short)(i == 1 ? 23 : i * 100 - 1000); }
        /// <summary>
        /// A sawtooth of period 200 that stays within Int16: sample 199 is 14850 and sample 200
        /// falls back to -15000.
        /// </summary>
        public static short Sample(int i) { return (short)((i % 200) * 150 - 15000); }

        /// <summary>
        /// Each line holds the record index and its two ints; the fault line ends with Shunshi(1),
        /// which is 23.
        /// </summary>
        public static readonly string[] Lines = { "0 累计时间5min 上电时间1000ms恢复参数", "1 累计时间11min 上电时间6000ms报Er.23" };

        readonly FormFaultRecRead form = new FormFaultRecRead();
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public FaultRecReadTests()
        {
            form.comnameinput = "";
            form.baudrate = 115200;
            Ui.Answering(form.Show);
        }

        public void Dispose()
        {
            // ToList takes a copy because closing a form removes it from OpenForms during the
            // loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            Directory.Delete(dir, true);
        }

        List<string> Load(string path)
        {
            Ui.Get<TextBox>(form, "textBox1").Text = path;
            return Ui.Answering(() => Ui.Call(form, "button4_Click", form, EventArgs.Empty));
        }

        ListBox List { get { return Ui.Get<ListBox>(form, "listBox1"); } }

        [Fact]
        public void ProgramStartsWithThePortSelectorHiddenOnlyWhenAPortIsGiven()
        {
            // Main is run twice, once with a port and baud rate and once with no arguments.
            MethodInfo main = typeof(FormFaultRecRead).Assembly.GetType("testgraphcontrol.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            foreach (string[] args in new[] { new[] { "/dev/ttyUSB7", "115200" }, new string[0] })
            {
                string title = null;
                bool selector = false;
                string[] ports = null;
                Ui.Answering(() => main.Invoke(null, new object[] { args }), f =>
                {
                    // Only the first visible form other than the fixture's own counts; it is read
                    // and then closed here.
                    if (f is FormFaultRecRead && f != form && f.Visible && title == null)
                    {
                        title = f.Text;
                        selector = Ui.Get<ComboBox>(f, "comboBox1").Visible;
                        ports = Ui.Get<ComboBox>(f, "comboBox1").Items.Cast<string>().ToArray();
                        f.Close();
                    }
                });
                Assert.Equal("VC1黑匣子数据提取工具", title);
                Assert.Equal(args.Length == 0, selector);
                // In both runs the selector lists the machine's serial ports.
                Assert.Equal(SerialPort.GetPortNames(), ports);
            }
        }

        [Fact]
        public void LoadingADumpListsItsRecords()
        {
            string path = Path.Combine(dir, "a.fdt");
            File.WriteAllBytes(path, MakeDump());
            Assert.Empty(Load(path));
            Assert.Equal(Lines, List.Items.Cast<string>());

            Assert.Equal(new[] { "请输入文件名" }, Load("  "));
            // A file without the header leaves the list as it was.
            File.WriteAllBytes(path, new byte[100]);
            // No message text is checked for a file without the header; only the list is checked.
            Load(path);
            Assert.Equal(Lines, List.Items.Cast<string>());

            // A read-only dump; as root only the immutable flag makes it so.
            byte[] dump = MakeDump();
            File.WriteAllBytes(path, dump);
            File.SetAttributes(path, FileAttributes.ReadOnly);
            Process.Start("chattr", "+i " + path).WaitForExit();
            try
            {
                Assert.Empty(Load(path));
            }
            finally
            {
                // The flag must be cleared even when the assertion fails, since Dispose cannot
                // delete an immutable file.
                Process.Start("chattr", "-i " + path).WaitForExit();
            }
            Assert.Equal(Lines, List.Items.Cast<string>());

            // More power-up records than 1024.
            File.WriteAllBytes(path, dump.Take(11).Concat(Enumerable.Repeat(dump.Skip(11).Take(18), 1025).SelectMany(r => r)).ToArray());
            Load(path);
            Assert.Equal(1025, List.Items.Count);
            // The last index shows that numbering runs on past 1024.
            Assert.Equal("1024 累计时间5min 上电时间1000ms恢复参数", List.Items[1024]);
        }

        [Fact]
        public void SelectingAFaultRecordOpensItsWaveform()
        {
            string path = Path.Combine(dir, "a.fdt");
            File.WriteAllBytes(path, MakeDump());
            Load(path);
            List.SelectedIndex = 0;
            // A power-up record has no waveform, so selecting it opens no window.
            Assert.Empty(Application.OpenForms.OfType<WAVEFOR>());

            List.SelectedIndex = 1;
            WAVEFOR w = Application.OpenForms.OfType<WAVEFOR>().Single();
            Assert.Equal(Lines[1], w.Text);
            GraphControl.Curve curve = Ui.Get<GraphControl.GraphControl>(w, "graphControl1").curves.Single();
            Assert.Equal(2000, curve.datascounter);
            // The stored Int16 samples come back widened to double, in their original order.
            Assert.Equal(Enumerable.Range(0, 2000).Select(i => (double)Sample(i)), curve.datas);
            string text = Ui.Get<TextBox>(w, "textBox1").Text;
            // The trailing space keeps a short value from matching a longer one, such as "[1]=2"
            // within "[1]=23".
            for (int i = 0; i < 20; i++) Assert.Contains("[" + i + "]=" + Shunshi(i) + " ", text);
        }

        [Fact]
        public void BrowsingPutsTheChosenFileInTheFileBox()
        {
            string path = Path.Combine(dir, "b.fdt");
            File.WriteAllBytes(path, MakeDump());
            // The handler opens a file dialog. The callback fills in the dialog's name box and
            // presses its open button, reaching these internal members through the dialog form's
            // owner field.
            Ui.Answering(() => Ui.Call(form, "button3_Click", form, EventArgs.Empty), f =>
            {
                if (f.GetType().Name != "DialogForm") return;
                object dialog = Ui.Get<object>(f, "owner");
                Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Ui.Get<Button>(dialog, "openSaveButton").PerformClick();
            });
            Assert.Equal(path, Ui.Get<TextBox>(form, "textBox1").Text);
        }

        [Fact]
        public void ClosingTheFormClosesAnOpenPort()
        {
            // A pseudo-terminal serves as the port, so it opens without serial hardware.
            using (Cable cable = new Cable("pty,raw,echo=0"))
            {
                form.spcom = new SerialPort(Cable.Port, 115200);
                form.spcom.Open();
                form.Close();
                Assert.False(form.spcom.IsOpen);
            }
        }
    }
}
