/*
 * Tests the flash read of FormFaultRecRead over a serial line. Cable runs socat to link a
 * pseudo-terminal at the port path the form is set to, and joins it to a shell script that passes
 * a fixed number of requests to a program serving image.bin. Each test makes a fresh temp
 * directory the current directory, clicks the read button through Ui.Call and collects message box
 * texts. It then checks the messages, the single flashdata*.fdt dump and the list box. One test
 * serves every request; the other stops answering after three.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using testgraphcontrol;
using Xunit;

namespace Tests
{
    /// <summary>
    /// socat joining a pseudo-terminal, linked as a port that the form lists, to the given address.
    /// </summary>
    sealed class Cable : IDisposable
    {
        public const string Port = "/dev/ttyUSB7";
        readonly Process socat;

        public Cable(string farEnd)
        {
            // raw and echo=0 keep bytes unaltered and unechoed on the pseudo-terminal; link= puts
            // it at Port.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " " + farEnd) { UseShellExecute = false });
            // Waits up to 100 × 50 ms = 5 s for the link, then returns whether or not it appeared.
            for (int i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(50);
        }

        public void Dispose()
        {
            // Sends kill to socat's process id, then waits for socat itself to exit.
            Process.Start("kill", socat.Id.ToString()).WaitForExit();
            socat.WaitForExit();
        }
    }

    public class SerialReadTests : IDisposable
    {
        readonly FormFaultRecRead form = new FormFaultRecRead();
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        readonly string olddir = Environment.CurrentDirectory;

        public SerialReadTests()
        {
            // Relative paths such as image.bin and far.sh resolve here, and the tests look for the
            // dump here.
            Environment.CurrentDirectory = dir;
            form.comnameinput = Cable.Port;
            form.baudrate = 115200;
            // Shown under Answering so that a message box raised while showing is closed; its text
            // is discarded.
            Ui.Answering(form.Show);
        }

        public void Dispose()
        {
            form.Close();
            Environment.CurrentDirectory = olddir;
            Directory.Delete(dir, true);
        }

        string[] Read(Action<Form> answer = null)
        {
            return Ui.Answering(() => Ui.Call(form, "button1_Click", form, EventArgs.Empty), answer).ToArray();
        }

        string Stub(int requests)
        {
            // The stand-in answers the given number of 9-byte requests; the rest go unanswered.
            string stub = Path.Combine(Path.GetDirectoryName(typeof(SerialReadTests).Assembly.Location), "VC1FlashStub.exe");
            // dd reads exactly N 9-byte blocks and pipes them to the program; afterwards cat keeps
            // reading, so later requests are taken but never answered.
            File.WriteAllText("far.sh", "dd bs=9 iflag=fullblock status=none count=" + requests + " | mono " + stub + " " + Path.Combine(dir, "image.bin") + "; cat >/dev/null\n");
            // socat's EXEC address runs the script with its stdin and stdout joined to the
            // pseudo-terminal.
            return "EXEC:\"sh " + Path.Combine(dir, "far.sh") + "\"";
        }

        [Fact]
        public void ReadingTheFlashWritesTheDumpAndListsItsRecords()
        {
            byte[] image = FaultRecReadTests.MakeDump();
            File.WriteAllBytes("image.bin", image);
            string[] messages;
            bool clicked = false;
            using (new Cable(Stub(1000)))
            {
                // A second click on the read button during the read is not taken.
                messages = Read(f =>
                {
                    // The form itself is among the forms handed to the callback, and clicked
                    // limits this to one extra click.
                    if (f == form && !clicked)
                    {
                        clicked = true;
                        Ui.Get<Button>(form, "button1").PerformClick();
                    }
                });
            }
            Assert.True(clicked);

            // One message only: the second click raised no message box.
            Assert.Equal(new[] { "写入到  " + dir + "  中" }, messages);
            byte[] dump = File.ReadAllBytes(Directory.GetFiles(dir, "flashdata*.fdt").Single());
            // Reading stops after 18 erased pages in a row, and the dump holds them too.
            Assert.Equal(((image.Length + 255) / 256 + 18) * 256, dump.Length);
            Assert.Equal(image, dump.Take(image.Length));
            Assert.All(dump.Skip(image.Length), b => Assert.Equal(0xFF, b));
            Assert.Equal(FaultRecReadTests.Lines, Ui.Get<ListBox>(form, "listBox1").Items.Cast<string>());
        }

        [Fact]
        public void WhenTheDriveStopsAnsweringTheReadGivesUpAfterItsRetriesAndSavesThePagesRead()
        {
            byte[] image = FaultRecReadTests.MakeDump();
            File.WriteAllBytes("image.bin", image);
            string[] messages;
            using (new Cable(Stub(3)))
            {
                messages = Read();
            }

            // Three answered requests give 768 bytes, three 256-byte pages, so each failure names
            // offset 768, six times before the save.
            Assert.Equal(Enumerable.Repeat("读取768失败", 6).Concat(new[] { "写入到  " + dir + "  中" }), messages);
            Assert.False(form.spcom.IsOpen);
            Assert.Equal(image.Take(768), File.ReadAllBytes(Directory.GetFiles(dir, "flashdata*.fdt").Single()));
            // The same records as a full read, so they must all lie within the first three pages.
            Assert.Equal(FaultRecReadTests.Lines, Ui.Get<ListBox>(form, "listBox1").Items.Cast<string>());
        }
    }
}
