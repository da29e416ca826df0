/*
 * Shows one fault record. Load turns dat into a single blue curve in graphControl1 and lists the
 * shunshidata values, each with its index, in the read-only box below.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GraphControl;

namespace testgraphcontrol
{
    /// <summary>
    /// 故障记录波形窗口：dat为2000个波形样点，shunshidata为20个瞬时值
    /// </summary>
    public partial class WAVEFOR : Form
    {
        public Int16[] shunshidata;
        public Int16[] dat;

        public WAVEFOR()
        {
            InitializeComponent();
            shunshidata = new Int16[20];
            dat = new Int16[2000];
        }

        private void WAVEFOR_Load(object sender, EventArgs e)
        {
            // The caller fills both arrays between the constructor and Show.
            Curve curve = new Curve(Color.Blue, 1, 1, true, "故障波形");
            curve.datas = new double[dat.Length];
            for (int i = 0; i < dat.Length; i++)
            {
                curve.datas[i] = dat[i];
            }
            // datascounter covers the whole array, so all 2000 copied samples count as data.
            curve.datascounter = dat.Length;
            graphControl1.curves.Add(curve);

            string showtxt = "瞬时值:";
            for (int i = 0; i < shunshidata.Length; i++)
            {
                // A line break goes before indices 0 and 10, so the 20 values follow the label as
                // two lines of ten.
                if (i % 10 == 0) showtxt += Environment.NewLine;
                showtxt += "[" + i.ToString() + "]=" + shunshidata[i].ToString() + "  ";
            }
            textBox1.Text = showtxt;
        }
    }
}
