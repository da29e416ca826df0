/*
 * Starts the form with a port name and baud rate from the first two command-line arguments, or
 * with an empty port name and 115200 so the user picks the port.
 */
using System;
using System.Windows.Forms;

namespace testgraphcontrol
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FormFaultRecRead formfaultrecread =new FormFaultRecRead();

            if (args.Length < 2)
            {
                formfaultrecread.comnameinput = "";
                formfaultrecread.baudrate = 115200;
            }
            else
            {
                formfaultrecread.comnameinput = args[0];
                formfaultrecread.baudrate = int.Parse(args[1]);
            }
            try
            {
                // Exceptions thrown out of the form's message loop are shown in a message box
                // before the program ends.
                Application.Run(formfaultrecread);
            }
            catch (Exception ex)
            {
                MessageBox.Show("软件故障"+ex.Message);
            }
        }
    }
}
