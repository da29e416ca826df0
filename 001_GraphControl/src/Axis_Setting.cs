/*
 * Edits four axis values in a modal dialog. The caller sets tsample, total_point, ymax and ymin.
 * The Load handler shows them in the four text boxes, and confirming parses them back into the
 * same fields and sets result before closing.
 */
using System;
using System.Windows.Forms;

namespace GraphControl
{
    /// <summary>
    /// 轴属性对话框：调用者先填入四个值再ShowDialog，result为true时取回
    /// </summary>
    public partial class Axis_Setting : Form
    {
        public float tsample;                //采样时间，单位ms
        public int total_point;             //横坐标显示样点数
        public double ymax;                 //纵坐标最大值
        public double ymin;                 //纵坐标最小值
        public bool result;                 //按确定关闭时为true

        public Axis_Setting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load runs when the form is first shown, so the caller's values must be in place before
        /// ShowDialog, or the boxes show stale numbers.
        /// </summary>
        private void Axis_Setting_Load(object sender, EventArgs e)
        {
            textBox1.Text = tsample.ToString();
            textBox2.Text = total_point.ToString();
            textBox3.Text = ymax.ToString();
            textBox4.Text = ymin.ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            float newtsample;
            int newtotal_point;
            double newymax;
            double newymin;

            // Nothing is taken unless all four boxes hold numbers.
            if (!float.TryParse(textBox1.Text, out newtsample) || !int.TryParse(textBox2.Text, out newtotal_point)
                || !double.TryParse(textBox3.Text, out newymax) || !double.TryParse(textBox4.Text, out newymin))
            {
                MessageBox.Show("请输入数字");
                return;
            }
            tsample = newtsample;
            total_point = newtotal_point;
            ymax = newymax;
            ymin = newymin;
            // Only this path sets result. Cancel, Escape or the close box leave it as the caller
            // set it, which is false unless changed.
            result = true;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
