/*
 * Tests GraphControl shown at 1154 x 674 in a form. It holds curve A (shown, blue, 200 + 100·sin,
 * period 200 samples) and curve B (hidden, green, 3·sin), each with 2000 samples, painted once
 * before each test. Helpers press the control's mouse handlers and context-menu items by name, and
 * View reads the view state that the assertions compare. Each test gets a new instance, so view
 * and undo history start fresh.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GraphControl;
using Xunit;

namespace Tests
{
    public class GraphControlTests : IDisposable
    {
        // At 1154 x 674 the plot spans x 52..1152 and y 37..637.
        public const int Left = 52, Top = 37;
        readonly Form form = new Form();
        public readonly GraphControl.GraphControl gc = new GraphControl.GraphControl();

        public GraphControlTests()
        {
            form.ClientSize = new Size(1160, 680);
            form.Controls.Add(gc);
            form.Show();
            gc.Size = new Size(1154, 674);
            gc.curves.Add(Wave("A", Color.Blue, true, i => 200 + 100 * Math.Sin(Math.PI * i / 100)));
            gc.curves.Add(Wave("B", Color.Green, false, i => 3 * Math.Sin(Math.PI * i / 100)));
            Ui.Paint(gc).Dispose();
        }

        public void Dispose()
        {
            form.Close();
        }

        public static Curve Wave(string name, Color color, bool show, Func<int, double> f, int count = 2000)
        {
            Curve c = new Curve(color, 2, 1, show, name);
            c.datas = Enumerable.Range(0, count).Select(f).ToArray();
            c.datascounter = count;
            return c;
        }

        object[] View()
        {
            // The boxed types are int, float, double and double, so expected arrays must use
            // matching literals such as 1000f and 1200.0; 1000 and 1000f are unequal as objects.
            return new object[] { gc.startdataindex, gc.TotalSample, gc.Ymax, gc.Ymin };
        }

        /// <summary>
        /// The right click at (x, 300) gives the zoom and centre items their position. Closing the
        /// strip before PerformClick leaves no menu open.
        /// </summary>
        internal void Menu(string item, int x = 600)
        {
            Ui.Mouse(gc, "UserControl1_MouseClick", x, 300, MouseButtons.Right);
            Ui.Get<ContextMenuStrip>(gc, "contextMenuStrip1").Close();
            Ui.Get<ToolStripMenuItem>(gc, item).PerformClick();
        }

        /// <summary>
        /// One move between press and release is enough for a drag to take effect.
        /// </summary>
        void Drag(int x0, int y0, int x1, int y1)
        {
            Ui.Mouse(gc, "UserControl1_MouseDown", x0, y0);
            Ui.Mouse(gc, "UserControl1_MouseMove", x1, y1);
            Ui.Mouse(gc, "UserControl1_MouseUp", x1, y1);
        }

        /// <summary>
        /// Allows a 2 px error: returns true if any pixel in the 5 x 5 square around (x, y) has
        /// exactly color c.
        /// </summary>
        public static bool Near(Bitmap bmp, int x, int y, Color c)
        {
            for (int dx = -2; dx <= 2; dx++)
                for (int dy = -2; dy <= 2; dy++)
                    if (bmp.GetPixel(x + dx, y + dy).ToArgb() == c.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void PaintDrawsTheShownCurvesWhereTheirSamplesLie()
        {
            using (Bitmap bmp = Ui.Paint(gc))
            {
                foreach (int i in new[] { 50, 150, 700 })
                {
                    // x spreads 2000 samples over 1100 px, and y maps 1200 ... -1200 onto 600 px.
                    // For example, sample 150 (value 100) lands at (52 + 82, 37 + 275) = (134,
                    // 312).
                    Assert.True(Near(bmp, Left + i * 1100 / 2000, Top + (int)((1200 - gc.curves[0].datas[i]) * 600 / 2400), Color.Blue), "sample " + i);
                }
                // B is hidden, so no pixel may be its green.
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        Assert.NotEqual(Color.Green.ToArgb(), bmp.GetPixel(x, y).ToArgb());
            }
        }

        [Fact]
        public void TheReadoutsShowTheSamplesUnderTheCursors()
        {
            Func<double[]> readout = () =>
            {
                using (Bitmap bmp = Ui.Paint(gc))
                    return Enumerable.Range(0, 35 * 600).Select(p => (double)bmp.GetPixel(p % 600, p / 600).ToArgb()).ToArray();
            };
            double[] before = readout();
            // The X1 cursor starts at 7% of the view, sample 140.
            gc.curves[0].datas[141] = -777;
            // Changing the sample one past the cursor leaves the strip as it was, so the readout
            // uses exactly the cursor's sample.
            Assert.Equal(before, readout());
            gc.curves[0].datas[140] = -777;
            Assert.NotEqual(before, readout());
        }

        [Fact]
        public void ZoomPanAndCentreChangeTheViewAndUndoRedoStepThroughIt()
        {
            object[] start = View();
            Menu("x轴放大ToolStripMenuItem", Left + 550);
            // Zooming in at the plot's middle, sample 1000, halves the view to 1000 samples
            // starting at 500; the Y range stays at ±1200.
            Assert.Equal(new object[] { 500, 1000f, 1200.0, -1200.0 }, View());
            object[] zoomed = View();
            // Zooming out centres on the clicked sample, 1250.
            Menu("x轴缩小ToolStripMenuItem", Left + 825);
            Assert.Equal(new object[] { 250, 2000f, 1200.0, -1200.0 }, View());
            // The click at Left + 110 is sample 450 of the 250 ... 2250 view. A 2000-sample view
            // centred there would start at -550, and it stops at 0 instead.
            Menu("居中ToolStripMenuItem", Left + 110);
            Assert.Equal(0, gc.startdataindex);
            // Moves go 10 samples at a time, and moving right from 0 stays at 0.
            Menu("波形左移ToolStripMenuItem");
            Assert.Equal(10, gc.startdataindex);
            Menu("波形右移ToolStripMenuItem");
            Menu("波形右移ToolStripMenuItem");
            Assert.Equal(0, gc.startdataindex);
            // The wheel handler is public and is called directly with a delta of 120.
            gc.frmMouseScroll_MouseWheel(gc, new MouseEventArgs(MouseButtons.None, 0, 600, 300, 120));
            Assert.Equal(21, gc.startdataindex);

            // Five undos reach the zoomed view and a sixth reaches the start. Further undos stay
            // at the start, and one redo steps forward to the zoomed view again.
            for (int i = 0; i < 5; i++) gc.chexiaofangdang();
            Assert.Equal(zoomed, View());
            gc.chexiaofangdang();
            Assert.Equal(start, View());
            gc.chexiaofangdang();
            Assert.Equal(start, View());
            gc.chongzuofangda();
            Assert.Equal(zoomed, View());
        }

        [Fact]
        public void DragsZoomInForwardsAndOutBackwards()
        {
            // x 110 ... 660 px is samples 200 ... 1200, and y 150 ... 450 px at 4 units per px is
            // 600 ... -600.
            Drag(Left + 110, Top + 150, Left + 660, Top + 450);
            Assert.Equal(new object[] { 200, 1000f, 600.0, -600.0 }, View());
            gc.chexiaofangdang();

            // Below the plot only X changes, left of it only Y.
            Drag(Left + 110, 660, Left + 660, 660);
            Assert.Equal(new object[] { 200, 1000f, 1200.0, -1200.0 }, View());
            Drag(20, Top + 150, 20, Top + 450);
            Assert.Equal(new object[] { 200, 1000f, 600.0, -600.0 }, View());

            // 100 px back doubles the X view and the Y span.
            Drag(Left + 600, 660, Left + 500, 660);
            Assert.Equal(new object[] { 0, 2000f, 600.0, -600.0 }, View());
            // Top + 450 and Top + 350 read -300 and -100 in the ±600 view, so the doubled 2400
            // span centres on -200, midway between them.
            Drag(20, Top + 450, 20, Top + 350);
            Assert.Equal(new object[] { 0, 2000f, 1000.0, -1400.0 }, View());
        }

        [Fact]
        public void AnalysisTogglesAndTheX1CursorFollowsADrag()
        {
            ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(gc, "设置X1ToolStripMenuItem");
            item.PerformClick();
            // The first click turns analysis off, so it starts on; the flag and the item's check
            // mark always change together.
            Assert.False(Ui.Get<bool>(gc, "enable_wave_anaylize") || item.Checked);
            item.PerformClick();
            Assert.True(Ui.Get<bool>(gc, "enable_wave_anaylize") && item.Checked);

            // Painting first gives x1cursor_xaxis its position, which is where the drag starts.
            Ui.Paint(gc).Dispose();
            Drag((int)Ui.Get<float>(gc, "x1cursor_xaxis"), 300, Left + 550, 300);
            // Left + 550 is the middle of the 2000-sample view, which is sample 1000.
            Assert.Equal(1000, Ui.Get<int>(gc, "x1curseindex"));
            using (Bitmap bmp = Ui.Paint(gc))
                Assert.True(Near(bmp, Left + 550, 300, Color.Red));
        }

        [Fact]
        public void SavedCsvOpensAsTheSameWaveformsAndABadFileChangesNothing()
        {
            string path = Path.GetTempFileName();
            foreach (Curve c in gc.curves)
                for (int i = 0; i < 2000; i++) c.datas[i] = Math.Round(c.datas[i]);
            // Setting fangda, a shorter datascounter, Ymax and Tsample checks that each of these
            // is saved and restored.
            gc.curves[1].fangda = 2.5f;
            gc.curves[1].datascounter = 1500;
            gc.Ymax = 900;
            gc.Tsample = 0.5f;
            gc.Save_WaveData2CSVFile(path);

            GraphControlTests other = new GraphControlTests();
            // Clearing the second control's curves shows that the compared curves come from the
            // file.
            other.gc.curves.Clear();
            Ui.Call(other.gc, "Open_WaveDataFromCSVFile", path);
            Assert.Equal(new object[] { 0, 2000f, 900.0, -1200.0, 0.5f }, new object[] { other.gc.startdataindex, other.gc.TotalSample, other.gc.Ymax, other.gc.Ymin, other.gc.Tsample });
            for (int k = 0; k < 2; k++)
            {
                Curve a = gc.curves[k], b = other.gc.curves[k];
                Assert.Equal(new object[] { a.description_str, a.linecolor.ToArgb(), a.linewith, a.show, a.fangda, a.datascounter },
                             new object[] { b.description_str, b.linecolor.ToArgb(), b.linewith, b.show, b.fangda, b.datascounter });
                // Only the first datascounter samples are compared, which is 1500 for B.
                Assert.Equal(a.datas.Take(a.datascounter), b.datas.Take(b.datascounter));
            }

            File.Delete(path);

            // One file has an unknown version and the other stops after Ymax. Each must give the
            // format message and leave the curve list, its count and Ymax as they were.
            foreach (string bad in new[] { "Waveform Data Version,2.0\n", "Waveform Data Version,1.0\nYmax,1\n" })
            {
                string badpath = Path.GetTempFileName();
                File.WriteAllText(badpath, bad, Encoding.UTF8);
                var curves = other.gc.curves;
                Assert.Equal(new[] { "csv文件格式不正确" }, Ui.Answering(() => Ui.Call(other.gc, "Open_WaveDataFromCSVFile", badpath)));
                Assert.Same(curves, other.gc.curves);
                Assert.Equal(2, curves.Count);
                Assert.Equal(900.0, other.gc.Ymax);
                File.Delete(badpath);
            }
            other.Dispose();
        }

        [Fact]
        public void AutomaticYRangeFitsTheFirstShownCurve()
        {
            // The view starts away from the data, 500 ... 1000, above the fitted maximum.
            gc.Ymax = 1000;
            gc.Ymin = 500;
            gc.curves[1].fangda = 7;
            Menu("自动设置Y轴ToolStripMenuItem");
            Ui.Paint(gc).Dispose();
            // A spans 100 ... 300 and is fitted to ±360, and hidden B's fangda of 7 is set back to
            // 1.
            Assert.Equal(new[] { 360.0, -360.0, 1 }, new[] { gc.Ymax, gc.Ymin, gc.curves[1].fangda });

            Menu("自动调整上下对称ToolStripMenuItem");
            Ui.Paint(gc).Dispose();
            Assert.Equal(new[] { 360.0, -360.0, 96 }, new[] { gc.Ymax, gc.Ymin, gc.curves[1].fangda });

            gc.Ymax = 1000;
            gc.Ymin = 500;
            Menu("自动调整曲线1不对称ToolStripMenuItem");
            Ui.Paint(gc).Dispose();
            // The asymmetric fit of A's range, 100 ... 300, gives 0 ... 400.
            Assert.Equal(new[] { 400.0, 0.0 }, new[] { gc.Ymax, gc.Ymin });

            // With curve A hidden, B (peak 3) drives the axis, and the range is at least 10.
            gc.curves[0].show = false;
            gc.curves[1].show = true;
            Menu("自动设置Y轴ToolStripMenuItem");
            Ui.Paint(gc).Dispose();
            Assert.Equal(new[] { 10.0, -10.0 }, new[] { gc.Ymax, gc.Ymin });

            // A view past the data end has no sample to fit, so the range is the smallest, 10.
            gc.Ymax = 1000;
            gc.Ymin = 500;
            gc.wave_left_move(2500);
            Menu("自动调整曲线1不对称ToolStripMenuItem");
            Ui.Paint(gc).Dispose();
            Assert.Equal(new[] { 10.0, -10.0 }, new[] { gc.Ymax, gc.Ymin });

            // With no curves there is nothing to fit, and the range stays.
            gc.Ymax = 1000;
            gc.Ymin = 500;
            gc.curves.Clear();
            Menu("自动设置Y轴ToolStripMenuItem");
            Ui.Paint(gc).Dispose();
            Assert.Equal(new[] { 1000.0, 500.0 }, new[] { gc.Ymax, gc.Ymin });
        }

        [Fact]
        public void MenuLanguageAndTheYRangeRule()
        {
            ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(gc, "contextMenuStrip1");
            // Setting Isenglishversion relabels the menu at once: 1 gives English, 2 Russian and 0
            // Chinese.
            gc.Isenglishversion = 1;
            Assert.Equal("X-axis Zoom IN", menu.Items[0].Text);
            gc.Isenglishversion = 2;
            Assert.Equal("Сохранить все формы колебаний", menu.Items[6].Text);
            gc.Isenglishversion = 0;
            Assert.Equal("X轴放大", menu.Items[0].Text);

            gc.Ymax = -1300;
            gc.Ymin = 1300;
            // Each assignment would put Ymax below Ymin, and neither takes effect; Ymax_force sets
            // the value regardless.
            Assert.Equal(new[] { 1200.0, -1200.0 }, new[] { gc.Ymax, gc.Ymin });
            gc.Ymax_force = -1300;
            Assert.Equal(-1300.0, gc.Ymax);
        }
    }
}
