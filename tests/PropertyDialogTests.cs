/*
 * Drives two GraphControl property dialogs through Ui.Answering, which runs the action that opens
 * a dialog and hands each open form to a callback that fills text boxes and clicks buttons. Each
 * test gets its own GraphControlTests fixture, since xUnit builds a fresh class instance per test,
 * and Dispose releases it. The axis test checks that OK writes four values into the control, and
 * that a non-numeric entry raises one message box and leaves the values unchanged. The curve test
 * opens the curve dialog from a legend double-click, then checks the preselected index, the fields
 * written back and the repainted pixel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GraphControl;
using Xunit;

namespace Tests
{
    public class PropertyDialogTests : IDisposable
    {
        readonly GraphControlTests graph = new GraphControlTests();

        public void Dispose()
        {
            graph.Dispose();
        }

        /// <summary>
        /// Writes the Nth argument into textBoxN; a null argument skips that box and keeps its
        /// current text.
        /// </summary>
        static void Fill(Form f, params string[] texts)
        {
            for (int i = 0; i < texts.Length; i++)
                if (texts[i] != null) Ui.Get<TextBox>(f, "textBox" + (i + 1)).Text = texts[i];
        }

        [Fact]
        public void AxisDialogOkSetsTheAxesAndCancelOrABadNumberChangesNothing()
        {
            GraphControl.GraphControl gc = graph.gc;
            Ui.Answering(() => graph.Menu("y轴属性ToolStripMenuItem"), f =>
            {
                // The callback is handed every open form, the main one included, so anything but
                // the visible axis dialog is ignored.
                if (!(f is Axis_Setting) || !f.Visible) return;
                Assert.Equal("1", Ui.Get<TextBox>(f, "textBox1").Text);
                Fill(f, "0.5", "1000", "800", "-400");
                Ui.Get<Button>(f, "button1").PerformClick();
            });
            // Boxed values are compared with Equals, so types must match: the first two properties
            // are expected as float, the last two as double.
            Assert.Equal(new object[] { 0.5f, 1000f, 800.0, -400.0 }, new object[] { gc.Tsample, gc.TotalSample, gc.Ymax, gc.Ymin });

            // Counts answer calls: the first clicks OK with the bad number, the second clicks
            // Cancel.
            int tries = 0;
            var messages = Ui.Answering(() => graph.Menu("y轴属性ToolStripMenuItem"), f =>
            {
                if (!(f is Axis_Setting) || !f.Visible) return;
                Fill(f, "x", "10", "10", "-10");
                // The bad number keeps the dialog open for the second answer, Cancel.
                Ui.Get<Button>(f, tries++ == 0 ? "button1" : "button2").PerformClick();
            });
            Assert.Equal(new[] { "请输入数字" }, messages);
            Assert.Equal(2, tries);
            Assert.Equal(new object[] { 0.5f, 1000f, 800.0, -400.0 }, new object[] { gc.Tsample, gc.TotalSample, gc.Ymax, gc.Ymin });
        }

        [Fact]
        public void CurveDialogFromTheLegendWritesIntoThatCurve()
        {
            GraphControl.GraphControl gc = graph.gc;
            // Starts at -2 so that the assertion tells a callback that never ran apart from -1,
            // which means no selection.
            int selected = -2;
            // Legend slot 1 of 2 starts at x 577, below the plot.
            Ui.Answering(() => Ui.Mouse(gc, "GraphControl_MouseDoubleClick", 700, 660), f =>
            {
                if (!(f is Curves_Setting) || !f.Visible) return;
                selected = Ui.Get<ListBox>(f, "listBox1").SelectedIndex;
                Fill(f, "新波形", "3", "50", "100");
                // The colour is set straight on button3, and the assertion expects OK to take the
                // curve's line colour from it.
                Ui.Get<Button>(f, "button3").BackColor = Color.Magenta;
                Ui.Get<CheckBox>(f, "checkBox1").Checked = true;
                Ui.Get<Button>(f, "button1").PerformClick();
            });
            Assert.Equal(1, selected);
            Curve b = gc.curves[1];
            // ToArgb compares the colour values alone, since Color equality also compares whether
            // a colour is named.
            Assert.Equal(new object[] { "新波形", Color.Magenta.ToArgb(), 3f, true, 50f, 100f },
                         new object[] { b.description_str, b.linecolor.ToArgb(), b.linewith, b.show, b.fangda, b.offset });
            Assert.Equal("A", gc.curves[0].description_str);
            // Sample 50 of B, 3 * 50 + 100 = 250, is drawn in the new colour.
            using (Bitmap bmp = Ui.Paint(gc))
                Assert.True(GraphControlTests.Near(bmp, GraphControlTests.Left + 27, GraphControlTests.Top + (1200 - 250) * 600 / 2400, Color.Magenta));

            // With 3 curves, slots are 384 px wide and the last 2 px give index 3, the curve count:
            // nothing is selected and OK changes nothing.
            gc.curves.Add(GraphControlTests.Wave("C", Color.Black, true, i => 0));
            Ui.Answering(() => Ui.Mouse(gc, "GraphControl_MouseDoubleClick", 1153, 660), f =>
            {
                if (!(f is Curves_Setting) || !f.Visible) return;
                selected = Ui.Get<ListBox>(f, "listBox1").SelectedIndex;
                Ui.Get<Button>(f, "button1").PerformClick();
            });
            // -1 is the list box's value for no selection.
            Assert.Equal(-1, selected);
            // Cancel writes nothing back.
            Ui.Answering(() => Ui.Mouse(gc, "GraphControl_MouseDoubleClick", 700, 660), f =>
            {
                if (!(f is Curves_Setting) || !f.Visible) return;
                Fill(f, "取消", "9", "9", "9");
                Ui.Get<Button>(f, "button2").PerformClick();
            });
            // b is the object read after the first dialog, so any write by Cancel into that curve
            // would show here.
            Assert.Equal(new object[] { "新波形", 3f, 50f }, new object[] { b.description_str, b.linewith, b.fangda });
        }
    }
}
