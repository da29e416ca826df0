/*
 * Edits the caller's curves in place. Load lists each curve's description and preselects
 * init_selectedindex when it is in range. Choosing an entry copies that curve's fields into the
 * editors, and confirming writes the editors back into the selected curve. Because curves is the
 * caller's own list, no copy-back is needed, and it must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GraphControl
{
    /// <summary>
    /// 波形属性对话框：直接修改调用者的曲线集合，确定时写入所选曲线
    /// </summary>
    public partial class Curves_Setting : Form
    {
        public List<Curve> curves;          //GraphControl的曲线集合本身
        public int init_selectedindex;      //打开时选中的曲线

        public Curves_Setting()
        {
            InitializeComponent();
        }

        private void Curves_Setting_Load(object sender, EventArgs e)
        {
            foreach (Curve c in curves)
            {
                listBox1.Items.Add(c.description_str);
            }
            // A double click at the right edge hands in the curve count, which names no curve.
            if (init_selectedindex >= 0 && init_selectedindex < curves.Count)
            {
                listBox1.SelectedIndex = init_selectedindex;
            }
        }

        /// <summary>
        /// This also runs when Load preselects an entry. SelectedIndex is -1 when nothing is
        /// selected, which is not a valid list index.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex < 0)
            {
                return;
            }
            Curve c = curves[listBox1.SelectedIndex];
            textBox1.Text = c.description_str;
            button3.BackColor = c.linecolor;
            textBox2.Text = c.linewith.ToString();
            checkBox1.Checked = c.show;
            textBox3.Text = c.fangda.ToString();
            textBox4.Text = c.offset.ToString();
        }

        /// <summary>
        /// The picked color waits on the button's BackColor and reaches the curve only when confirm
        /// is pressed; cancelling the picker keeps the old color.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog1 = new ColorDialog();
            colorDialog1.Color = button3.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button3.BackColor = colorDialog1.Color;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            float newlinewith;
            float newfangda;
            float newoffset;

            if (listBox1.SelectedIndex >= 0)
            {
                if (!float.TryParse(textBox2.Text, out newlinewith) || !float.TryParse(textBox3.Text, out newfangda)
                    || !float.TryParse(textBox4.Text, out newoffset))
                {
                    MessageBox.Show("请输入数字");
                    return;
                }
                // Only the selected curve is written. Edits made before switching to another entry
                // are lost, since the switch reloads the editors from that curve.
                Curve c = curves[listBox1.SelectedIndex];
                c.description_str = textBox1.Text;
                c.linecolor = button3.BackColor;
                c.linewith = newlinewith;
                c.show = checkBox1.Checked;
                c.fangda = newfangda;
                c.offset = newoffset;
            }
            Close();
        }

        /// <summary>
        /// Nothing is written before confirm, so cancel leaves every curve unchanged.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
