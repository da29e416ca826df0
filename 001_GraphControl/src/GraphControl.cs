/*
 * Plots a list of sampled curves as a scrolling, zoomable time chart inside a WinForms user
 * control, with two X and two Y measurement cursors, CSV save and load, and undo/redo of the
 * visible window. The window lives in four fields: startdataindex and totalsample for the
 * horizontal span, and ymax and ymin for the vertical one. Mouse, wheel, menu and dialog handlers
 * change these fields; the zoom, shift and centre menu items, the drag zooms and the Y auto-fit
 * first save the old window with viewpushstack, and all but the auto-fit then empty the redo
 * stacks. The timer repaints on every tick, and the Paint handler turns the fields into pixels,
 * runs the one-shot Y-axis fit requested by the auto-fit menu items, and draws the curves, grid,
 * legend, cursors and drag feedback. Mouse handlers convert pixels using axis lengths from the
 * last init_axis_width_height call, and most view changes end with init_wave_analyze, which puts
 * the cursors back at fixed fractions of the new window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace GraphControl
{
    public partial class GraphControl : UserControl
    {
        #region Variable define area
        /// <summary>
        /// Written as the value of the first CSV line, and Open_WaveDataFromCSVFile rejects any
        /// file whose first line does not equal "Waveform Data Version," followed by this exact
        /// string.
        /// </summary>
        private string version;             //波形csv数据描述文件版本
        /// <summary>
        /// Top of the vertical range in data units. Every value-to-pixel mapping divides by ymax -
        /// ymin; the checked Ymax/Ymin setters keep ymax above ymin, but the forced setters, the
        /// axis dialog and the drag handlers assign directly.
        /// </summary>
        private double ymax;                //纵坐标最大值
        private double ymin;                //纵坐标最小值
        /// <summary>
        /// Milliseconds per sample; multiplied by totalsample to get tmax, and by a cursor index
        /// gap to get the ΔX time readout.
        /// </summary>
        private float tsample;              //采样时间，单位ms
        /// <summary>
        /// Number of samples spread across the plot width. zoomInX halves it and zoomOutX doubles
        /// it, each rounding down to a multiple of xgridnum, and the drag zooms keep it at least
        /// xgridnum.
        /// </summary>
        private int totalsample;            //横坐标显示样点数
        /// <summary>
        /// Border pen width, also used as a pixel margin in every layout formula that derives
        /// xleft, xright and ybottom.
        /// </summary>
        private int rect_with;              //用于画图的区域边框宽度
        /// <summary>
        /// Plot width in pixels, Width - 54; recomputed at the start of each paint so a resize
        /// takes effect on the next frame.
        /// </summary>
        private float xaixswith;            //x轴控件长度
        private float yaixswith;            //y轴控件长度
        /// <summary>
        /// Number of vertical grid divisions; also the lower bound that the drag zooms put on
        /// totalsample and the step that the X zooms round to.
        /// </summary>
        private int xgridnum;               //横向网格数为20
        private int ygridnum;               //纵向网格数为10
        /// <summary>
        /// Time span of the visible window in ms (totalsample * tsample); Paint recomputes it and
        /// uses it to pick the axis unit and the gridline labels.
        /// </summary>
        private float tmax;                 //二次计算的横坐标区间
        /// <summary>
        /// Turns the cursor lines, value readouts and ΔX/ΔY text on or off, and also decides
        /// whether MouseDown may grab a cursor; the analysis menu item keeps its Checked state
        /// equal to this flag.
        /// </summary>
        private bool enable_wave_anaylize;  //是否启用波形分析
        /// <summary>
        /// Curves are drawn in list order, and a curve's index k also fixes its legend slot and its
        /// readout column, so reordering the list moves both.
        /// </summary>
        public List<Curve> curves;      //波形集合
        /// <summary>
        /// Index into every curve's datas of the leftmost visible sample. Handlers clamp it at 0,
        /// but wave_left_move adds without an upper limit, so it can point past the data; Paint
        /// then draws no segment for any curve that is too short.
        /// </summary>
        public int startdataindex;          //第一个样点在数据数组中的位置
        /// <summary>
        /// Set by OpenWaveformFile as soon as a file is chosen in the dialog, before the file is
        /// parsed.
        /// </summary>
        public string openfilename;         //打开的文件名
                                            //以下为纵坐标局部放大/缩小回退存储数据
        int[] startdataindexbuff;
        double[] ymaxbuff;
        double[] yminbuff;
        //以下为x1,x2,y1,y2光标相关变量
        private int isenglish;
        /// <summary>
        /// One-shot request set by the three auto-fit menu items; the next paint that has at least
        /// one curve performs the fit and clears it.
        /// </summary>
        bool autosetY;
        /// <summary>
        /// When set, the auto-fit also rescales the fangda of every curve other than the main one;
        /// when clear it resets them to 1.
        /// </summary>
        bool tiaozhengfangda;
        /// <summary>
        /// When set, the auto-fit makes the Y range symmetric about zero; otherwise it centres the
        /// range on the main curve's midpoint.
        /// </summary>
        bool zhongxingduiqi;
        bool isclickdown;
        /// <summary>
        /// Pixel positions where a zoom drag started and where the mouse currently is; MouseMove
        /// updates the stop point, Paint draws the feedback and MouseUp converts both to samples
        /// and values.
        /// </summary>
        Point dragstartpoint;
        Point dragstoppoint;
        /// <summary>
        /// Undo stacks for startdataindex; with ymin_stack, ymax_stack and totalsamplecnt_stack it
        /// forms one stack of views, and the members named with a trailing 1 form the redo stack.
        /// Every method here pushes and pops all four together.
        /// </summary>
        public Stack<int> xstart_stack;
        public Stack<int> xstart_stack1;
        public Stack<int> totalsamplecnt_stack;
        public Stack<int> totalsamplecnt_stack1;
        public Stack<double> ymin_stack;
        public Stack<double> ymin_stack1;
        public Stack<double> ymax_stack;
        public Stack<double> ymax_stack1;
        /// <summary>
        /// Pixel X of cursor X1, recomputed in each paint from x1curseindex; MouseDown hit-tests
        /// against the value from the most recent paint.
        /// </summary>
        private float x1cursor_xaxis;
        private float x2cursor_xaxis;
        private float y1cursor_yaxis;
        private float y2cursor_yaxis;
        /// <summary>
        /// Absolute sample index of cursor X1 into datas, not an offset from startdataindex.
        /// </summary>
        private int x1curseindex;
        private int x2curseindex;
        /// <summary>
        /// Cursor Y1 as a data value; Paint converts it to a pixel row with the current ymax and
        /// ymin.
        /// </summary>
        private float y1cursevalue;
        private float y2cursevalue;
        /// <summary>
        /// Drag mode: MouseDown chooses it, MouseMove uses it to decide what to update, Paint uses
        /// it to highlight a cursor or draw the zoom feedback, and MouseUp acts on it and resets it
        /// to DROP_NONE.
        /// </summary>
        private CURRENT_DROP current_drop;
        /// <summary>
        /// X pixel of the last right click, recorded before the context menu opens; the X zoom
        /// items and the centre item use it to find the sample under the click.
        /// </summary>
        private float mouseclk_argX;
        /// <summary>
        /// Created enabled by InitializeComponent with no interval set, so it ticks at the Timer
        /// default; each tick repaints the whole control.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem x轴放大ToolStripMenuItem;
        private ToolStripMenuItem x轴缩小ToolStripMenuItem;
        /// <summary>
        /// Container that owns the timer and the context menu; Dispose releases it when disposing
        /// is true.
        /// </summary>
        private IContainer components = null;

        private ToolStripMenuItem 波形左移ToolStripMenuItem;
        private ToolStripMenuItem 波形右移ToolStripMenuItem;
        private ToolStripMenuItem 设置X1ToolStripMenuItem;
        private ToolStripMenuItem 设置X2ToolStripMenuItem;
        private ToolStripMenuItem 保存全部波形ToolStripMenuItem;
        private ToolStripMenuItem y轴属性ToolStripMenuItem;
        private ToolStripMenuItem 波形属性ToolStripMenuItem;
        private ToolStripMenuItem 居中ToolStripMenuItem;
        private ToolStripMenuItem 自动设置Y轴ToolStripMenuItem;
        private ToolStripMenuItem 自动调整上下对称ToolStripMenuItem;
        private ToolStripMenuItem 自动调整曲线1不对称ToolStripMenuItem;
        #endregion

        #region UserControl1 constructor for version 1.0
        /// <summary>
        /// Builds the control with a 1154 x 674 size, an empty curve list, empty undo/redo stacks,
        /// a ±1200 range and a 2000-sample window at 1 ms, so tmax is 2000 ms and the axis is
        /// labelled in seconds.
        /// </summary>
        public GraphControl()
        {
            // Must run first, because the constructor later sets the Checked state of a menu item
            // that this call creates.
            InitializeComponent();

            //初始化变量
            curves = new List<Curve>();
            xstart_stack = new Stack<int>();
            ymin_stack = new Stack<double>();
            ymax_stack = new Stack<double>();
            xstart_stack1 = new Stack<int>();
            ymin_stack1 = new Stack<double>();
            ymax_stack1 = new Stack<double>();
            totalsamplecnt_stack = new Stack<int>();
            totalsamplecnt_stack1 = new Stack<int>();
            // The size is set before init_axis_width_height so the axis lengths come out as 1154 -
            // 54 = 1100 and 674 - 74 = 600 pixels.
            Width = 1154;
            Height = 674;
            rect_with = 2;
            init_axis_width_height();
            tsample = 1;
            startdataindex = 0;
            xgridnum = 20;
            ygridnum = 10;
            ymax = 1200;
            ymin = -1200;
            totalsample = 2000;
            tmax = totalsample * tsample;
            enable_wave_anaylize = true;
            // Keeps the analysis menu item's check mark in step with enable_wave_anaylize, which
            // the item's click handler toggles together with the flag.
            设置X1ToolStripMenuItem.Checked = true;
            // Runs after ymax, ymin and totalsample are set because it places the cursors from
            // them: X1 at index 140 and X2 at 1860 of 2000, Y1 at -1032 and Y2 at 1032 within
            // ±1200.
            init_wave_analyze();
            current_drop = CURRENT_DROP.DROP_NONE;
            version = "1.0";
            autosetY = false;          
        }
        #endregion

        /// <summary>
        /// 载入userControl时执行的工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl1_Load(object sender, EventArgs e)
        {
            //设置绘图控件的优化参数
            SetStyle(ControlStyles.ResizeRedraw, true);                                 // 调整窗口大小时重绘
            // With double buffering on, Paint's own BufferedGraphics plus these styles keep the
            // timer-driven redraws from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);                        // 双缓冲，防止闪烁
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);                         // 不擦除背景，防止闪烁
            // The wheel handler is attached here rather than in InitializeComponent; it scrolls
            // the window by about 1% of totalsample per notch.
            MouseWheel += new MouseEventHandler(this.frmMouseScroll_MouseWheel);
            
        }

        /// <summary>
        /// Scrolls by totalsample / 100 + 1 samples, so 2000 samples scroll 21 per notch and 50
        /// samples scroll 1; the +1 keeps the step above zero for windows under 100 samples. Wheel
        /// scrolling does not push an undo entry, and both shift methods reset the cursors.
        /// </summary>
        public void frmMouseScroll_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                wave_left_move(totalsample / 100 + 1);
            }
            else
            {
                wave_right_move(totalsample / 100 + 1);
            }

        }

        #region MouseRightMenu

        /// <summary>
        /// 绘图控件的绘图程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl1_Paint(object sender, PaintEventArgs e)
        {
            // Redraws the whole chart into an off-screen buffer and copies it to the screen at the
            // end. The steps run in order: axis lengths, time unit, grid geometry, the optional Y
            // auto-fit, curves, frame, grid and labels, unit text, centre ticks, legend, cursors,
            // and drag feedback. It reads every view field, and the auto-fit step writes ymax,
            // ymin and each curve's fangda.
            float xaxisinterval;
            float xtext;
            double ytext;
            Double ymax_force1;
            string xunit;
            //以下为了绘图附加资源
            Font arial = new Font("Arial", 9);
            // Thin dotted pens draw cursors at rest; the 6-pixel pens p2 and p3 draw whichever
            // cursor current_drop says is being dragged.
            Pen p = new Pen(Color.Red, 3);                       //用于绘制X1光标,y1
            p.DashStyle = DashStyle.Dot;
            Pen p1 = new Pen(Color.Orange, 3);                   //用于绘制x2光标,y2
            p1.DashStyle = DashStyle.Dot;
            Pen p2 = new Pen(Color.Red, 6);
            p2.DashStyle = DashStyle.Dot;
            Pen p3 = new Pen(Color.Orange, 6);
            p3.DashStyle = DashStyle.Dot;
            //以下为了双缓冲绘图
            BufferedGraphicsContext bc = BufferedGraphicsManager.Current;
            // The buffer covers only the clip rectangle, but drawing uses control coordinates, so
            // anything outside the clip is simply not shown.
            BufferedGraphics bg = bc.Allocate(e.Graphics, e.ClipRectangle);
            Graphics g = bg.Graphics;
            // Recomputed on every paint so a resized control gets new axis lengths before any
            // position is derived from them.
            init_axis_width_height();
            tmax = totalsample * tsample;
            //1.计算坐标轴显示数据
            if (tmax >= 1000)
            {
                if (tmax >= 60000)
                {
                    if (tmax >= 3600000)
                    {
                        xaxisinterval = 3600000;
                        xunit = "h";
                    }
                    else
                    {
                        xaxisinterval = 60000;
                        xunit = "min";
                    }
                }
                else
                {
                    xaxisinterval = 1000;
                    xunit = "s";
                }
            }
            else
            {
                xaxisinterval = 1;
                xunit = "ms";
            }
            //2.计算绘图区域的位置和网格间距
            double ygridvalue = (ymax - ymin) / ygridnum;      //纵坐标每格对应的数值
            double ylabelvalue = ymax - ygridvalue;            //第一条纵坐标网格的刻度值
            // With the default 1100 x 600 plot in a 1154 x 674 control: xgridstep = 55, xleft =
            // 52, xright = 1150, ytop = 37 and ybottom = 635.
            float xgridstep = xaixswith / xgridnum;            //横向网格间距
            float xleft = Width - xaixswith - rect_with;       //绘图区域左边界
            float xright = Width - rect_with * 2;              //绘图区域右边界
            double ygridstep = yaixswith / ygridnum;           //纵向网格间距
            double ytop = (Height - yaixswith) / 2f;           //绘图区域上边界
            double ybottom = ytop + yaixswith - rect_with;     //绘图区域下边界
            //3.自动设置整个波形区域内的Y轴最大值和最小值，包括把局部放大范围记录到堆栈
            if (autosetY && curves.Count > 0)
            {
                // Cleared first so the fit runs once even though the timer keeps repainting. The
                // pushed view lets undo restore the range from before the fit. With no curves the
                // fit waits until curves are loaded.
                autosetY = false;
                viewpushstack();

                // These locals shadow the fields and have one slot per curve, so at most 12
                // curves. A curve with no sample at startdataindex, such as a view scrolled past
                // its end, starts from 0.
                double[] ymax = new double[12];
                double[] ymin = new double[12];
                double[] ymaxmin = new double[12];
                // Two scan modes, matching the drawing step: if the plot has more pixels than
                // visible samples every visible sample is checked, otherwise only the one sample
                // that falls at each pixel column, so a short peak between columns does not widen
                // the fit.
                if (xaixswith > totalsample)
                {
                    //所有曲线数据
                    for (int k = 0; k < curves.Count; k++)
                    {
                        // The sample at startdataindex seeds each curve's max, min and peak
                        // magnitude, so a curve that is entirely positive still gets a correct
                        // minimum.
                        if (curves[k].datascounter > startdataindex)
                            ymax[k] = ymin[k] = curves[k].datas[startdataindex];
                        ymaxmin[k] = Math.Abs(ymax[k]);
                    }
                    // A sample counts only if the following sample also exists, the same condition
                    // the drawing loop needs for a segment, so the last sample of a curve is never
                    // part of the fit.
                    for (int totalsample_index = 0; totalsample_index < totalsample - 1; totalsample_index++)
                    {
                        for (int k = 0; k < curves.Count; k++)
                        {
                            if (curves[k].datascounter > totalsample_index + 1 + startdataindex)
                            {
                                if (curves[k].datas[totalsample_index + startdataindex] > ymax[k])
                                    ymax[k] = curves[k].datas[totalsample_index + startdataindex];
                                if (curves[k].datas[totalsample_index + startdataindex] < ymin[k])
                                    ymin[k] = curves[k].datas[totalsample_index + startdataindex];
                                if (Math.Abs(curves[k].datas[totalsample_index + startdataindex]) > ymaxmin[k])
                                    ymaxmin[k] = Math.Abs(curves[k].datas[totalsample_index + startdataindex]);
                            }
                        }
                    }
                }
                else
                {
                    //所有曲线数据
                    for (int k = 0; k < curves.Count; k++)
                    {
                        if (curves[k].datascounter > startdataindex)
                            ymax[k] = ymin[k] = curves[k].datas[startdataindex];
                        ymaxmin[k] = Math.Abs(ymax[k]);
                    }
                    // One pass per pixel column, 1096 columns for a 1100-pixel plot. The sample
                    // index is (column offset) * totalsample / xaixswith + startdataindex, so with
                    // 2000 samples a column 10 pixels in reads index 18 past the start (18.18
                    // truncated).
                    for (float indexx = xleft; indexx < (xleft + xaixswith - rect_with * 2); indexx++)
                    {
                        
                        float newxstart = (indexx - xleft) * totalsample / xaixswith + startdataindex;
                        float newxstop = (indexx + 1 - xleft) * totalsample / xaixswith + startdataindex;
                        for (int k = 0; k < curves.Count; k++)
                        {
                            // Both the column's start and stop indexes, plus one, must lie inside
                            // the curve's counted data; columns near the end of a curve are
                            // skipped.
                            if (curves[k].datascounter > newxstart + 1 && curves[k].datascounter > newxstop + 1)
                            {
                                if (curves[k].datas[(int)newxstart] > ymax[k])
                                    ymax[k] = curves[k].datas[(int)newxstart];
                                if (curves[k].datas[(int)newxstart] < ymin[k])
                                    ymin[k] = curves[k].datas[(int)newxstart];
                                if (Math.Abs(curves[k].datas[(int)newxstart]) > ymaxmin[k])
                                    ymaxmin[k] = Math.Abs(curves[k].datas[(int)newxstart]);
                            }
                        }
                    }
                }
                //记录主要曲线，为了绘图和设置Y轴坐标
                int mainindex = 0;
                // Stores each curve's visible max and min on the curve itself, where other code
                // can read them after the fit.
                for (int k = 0; k < curves.Count; k++)
                {
                    curves[k].maxvalue_of_currentvalue = ymax[k];
                    curves[k].minvalue_of_currentvalue = ymin[k];
                }
                // The main curve is the first shown one; if no curve is shown it stays curve 0.
                for (int k = 0; k < curves.Count; k++)
                {
                    if (curves[k].show == true)
                    {
                        mainindex = k;
                        break;
                    }
                }
                //重新设定ymax和ymin，以显示每个波形
                long absmax;
                long ance_max;
                long ance_min;
                long ance;
                long resultmax;
                long resultmin;
                absmax = (long)(ymaxmin[mainindex] * 1.2);
                if (absmax < 10) absmax = 10;
                ance_max = (long)ymax[mainindex];                  //正数幅值最大值
                ance_min = (long)ymin[mainindex];                  //负数幅值最大值
                ance = (ance_max + ance_min) / 2;
                resultmax = ance_max - ance_min;            //实际振幅
                if (resultmax < 10) resultmax = 10;           //幅值最小为10
                //负半轴幅值最大值设为振荡中心的距离
                ance_max = ance + resultmax;
                ance_min = ance - resultmax;
                //应设置为非对称坐标y轴
                // The forced setters take the new range whatever the old one was; the checked ones
                // would drop a new Ymax that is not above the old ymin.
                if (zhongxingduiqi)
                {
                    // Each forced setter also calls init_wave_analyze and Refresh, so the cursors
                    // move to 7% and 93% of the new range.
                    Ymax_force = absmax;             //正半轴幅值最大值设为幅值
                    Ymin_force = -absmax;            //负半轴幅值最大值设为幅值绝对值
                }
                else
                {
                    Ymax_force = ance_max;          //正半轴幅值最大值设为幅值
                    Ymin_force = ance_min;          //负半轴幅值最大值设为幅值绝对值
                }
                // The main curve is drawn at its true scale, since the fitted range was built from
                // its own values.
                curves[mainindex].fangda = 1;
                // Curves whose descriptions match after the two marker substrings are removed
                // share one fangda, so matching pairs stay on a common scale. The first curve of
                // each new group gets absmax * 0.8 / its peak magnitude, with the peak floored at
                // 1 and the result kept between 0.0001 and 1000000; for absmax 180 and a peak of 3
                // that is 48.
                if (tiaozhengfangda)
                {
                    //设定其他曲线的方大倍数
                    string[] tempstr = new string[12];
                    float[] tempfangda = new float[12];
                    int i = 0;
                    // The main curve's stripped description is entered first with factor 1, so any
                    // curve matching it is also drawn unscaled.
                    tempstr[i] = curves[mainindex].description_str.Replace("给定", "").Replace("反馈", "");
                    tempfangda[i++] = 1;
                    
                    for (int k = 0; k < curves.Count; k++)
                    {
                        if (k == mainindex)
                        {
                            continue;
                        }
                        bool setok = false;
                        for (int str_index = 0; str_index < i; str_index++)
                        {
                            if (curves[k].description_str.Replace("给定", "").Replace("反馈", "") == tempstr[str_index])
                            {
                                curves[k].fangda = tempfangda[str_index];
                                setok = true;
                                break;
                            }
                        }
                        if (setok == false)
                        {
                            if (ymaxmin[k] < 1) ymaxmin[k] = 1;
                            double newfangda = absmax * 0.8 / ymaxmin[k];
                            if (newfangda < 0.0001) newfangda = 0.0001;
                            if (newfangda > 1000000) newfangda = 1000000;
                            curves[k].fangda = (float)newfangda;
                            tempstr[i] = curves[k].description_str.Replace("给定", "").Replace("反馈", "");
                            tempfangda[i++] = curves[k].fangda;
                        }
                    }
                }
                else
                {
                    // Without fangda adjustment every other curve is reset to 1, so all curves
                    // share the fitted range at their true values.
                    for (int k = 0; k < curves.Count; k++)
                    {
                        if (k == mainindex)
                        {
                            continue;
                        }
                        curves[k].fangda = 1;
                    }
                }

            }

            //4.绘制所有波形
            g.Clear(BackColor);
            // When the plot has more pixels than samples, each pair of neighbouring samples is one
            // segment; 500 samples over 1100 pixels puts samples 2.2 pixels apart. The value drawn
            // is data * fangda + offset, and it maps to y = (ymax - v) * yaixswith / (ymax - ymin)
            // + ytop, so v = 0 in ±1200 over 600 pixels lands at 300 + 37 = 337.
            if (xaixswith > totalsample)
            {
                //绘制所有曲线
                for (int totalsample_index = 0; totalsample_index < totalsample - 1; totalsample_index++)
                {
                    for (int k = 0; k < curves.Count; k++)
                    {
                        if ((curves[k].datascounter > totalsample_index + 1 + startdataindex) && curves[k].show)
                        {
                            Double varystartY = curves[k].datas[totalsample_index + startdataindex] * curves[k].fangda + curves[k].offset;
                            Double varystopY = curves[k].datas[totalsample_index + 1 + startdataindex] * curves[k].fangda + curves[k].offset;
                            double xstart = totalsample_index * xaixswith / totalsample + xleft;
                            double ystart = (ymax - varystartY) * yaixswith / (ymax - ymin) + ytop;
                            double xstop = (totalsample_index + 1) * xaixswith / totalsample + xleft;
                            double ystop = (ymax - varystopY) * yaixswith / (ymax - ymin) + ytop;

                            // Clamping to the frame makes out-of-range values run along the top or
                            // bottom border instead of being drawn outside the plot.
                            if (ystart < ytop) ystart = ytop;
                            if (ystart > ytop + yaixswith) ystart = ytop + yaixswith;
                            if (ystop < ytop) ystop = ytop;
                            if (ystop > ytop + yaixswith) ystop = ytop + yaixswith;

                            g.DrawLine(new Pen(curves[k].linecolor, curves[k].linewith), (float)xstart, (float)ystart, (float)xstop, (float)ystop);
                        }
                    }
                }
            }
            else
            {
                // When samples outnumber pixels, each pixel column draws one segment from the
                // sample at its left edge to the sample at its right edge, skipping the samples in
                // between.
                for(float indexx = xleft; indexx < (xleft + xaixswith - rect_with * 2); indexx++)
                {
                    float newxstart = (indexx - xleft) * totalsample / xaixswith + startdataindex;
                    float newxstop = (indexx + 1 - xleft) * totalsample / xaixswith + startdataindex;
                    for (int k = 0; k < curves.Count; k++)
                    {
                        if (curves[k].datascounter > newxstart + 1 && curves[k].datascounter > newxstop + 1 && curves[k].show)
                        {
                            Double varystartY = curves[k].datas[(int)newxstart] * curves[k].fangda + curves[k].offset;
                            Double varystopY = curves[k].datas[(int)newxstop] * curves[k].fangda + curves[k].offset;
                            
                            double ystart = (ymax - varystartY) * yaixswith / (ymax - ymin) + ytop;
                            double ystop = (ymax - varystopY) * yaixswith / (ymax - ymin) + ytop;
                            if (ystart < ytop) ystart = ytop;
                            if (ystart > ytop + yaixswith) ystart = ytop + yaixswith;
                            if (ystop < ytop) ystop = ytop;
                            if (ystop > ytop + yaixswith) ystop = ytop + yaixswith;
                            g.DrawLine(new Pen(curves[k].linecolor, curves[k].linewith), indexx, (float)ystart, indexx + 1, (float)ystop);
                        }
                    }
                }
            }
           
            //5.绘制边框矩形
            g.DrawRectangle(new Pen(Color.Black, rect_with), Width - xaixswith - rect_with * 2, (float)ytop, xaixswith, yaixswith);
            //6.绘制网格
            Pen pen_dash = new Pen(Color.Black, 1);
            pen_dash.DashStyle = DashStyle.Dash;
            //6.1.网格横标刻度绘制
            xtext = 0;
            string xstr = xtext.ToString();
            SizeF size = g.MeasureString(xstr, arial);
            g.DrawString(xstr, arial, new SolidBrush(Color.Black), Width - xaixswith - rect_with * 2 - size.Width / 2, (float)(ytop + yaixswith));
            ytext = ymax * 100 * 0.01;
            xstr = ytext.ToString();
            size = g.MeasureString(xstr, arial);
            g.DrawString(xstr, arial, new SolidBrush(Color.Black), 1, (float)(ytop - size.Height / 2));
            ytext = ymin * 100 * 0.01;
            xstr = ytext.ToString();
            size = g.MeasureString(xstr, arial);
            g.DrawString(xstr, arial, new SolidBrush(Color.Black), 1, (float)(ytop - size.Height / 2 + yaixswith));
            //6.2绘制横坐标网格
            float y = Height / 2 + yaixswith / 2;
            // Each vertical gridline is labelled with its elapsed time; for tmax 2000 and 20
            // divisions the step is 100 ms, shown as 0.10, 0.20 and so on in seconds.
            xtext = tmax / xgridnum;
            float x = xleft + xgridstep;
            while (x < xright)
            {
                // The line at half of xgridnum steps from the left is drawn solid as the centre
                // reference; the rest are dashed.
                if (x == xleft + xgridnum * 0.5 * xgridstep)
                    g.DrawLine(new Pen(Color.Black, 1), x, (float)ytop, x, y);
                else
                    g.DrawLine(pen_dash, x, (float)ytop, x, y);
                // An interval of 1 means the ms unit, shown without decimals; the larger units get
                // two decimals.
                if (xaxisinterval == 1)
                    xstr = string.Format("{0:N0}", xtext / xaxisinterval);
                else
                    xstr = string.Format("{0:N2}", xtext / xaxisinterval);
                size = g.MeasureString(xstr, arial);
                g.DrawString(xstr, arial, new SolidBrush(Color.Black), x - size.Width * 0.5f, y);
                xtext += tmax / xgridnum;
                x += xgridstep;
            }
            //6.3绘制纵坐标网格
            double varyy = ytop + ygridstep;
            while (varyy < ybottom)
            {
                if (varyy == ytop + ygridnum * 0.5f * ygridstep)
                    g.DrawLine(new Pen(Color.Black, 1), xleft - 2, (float)varyy, Width - rect_with - 2, (float)varyy);
                else
                    g.DrawLine(pen_dash, xleft - 2, (float)varyy, Width - rect_with - 2, (float)varyy);

                double ymaxabs = Math.Abs(ylabelvalue);
                if (ymaxabs < 100)
                {
                    ymax_force1 = ylabelvalue * 100 * 0.01;
                }
                else
                {
                    if (ymaxabs < 1000)
                    {
                        ymax_force1 = ylabelvalue * 10 * 0.1;
                    }
                    else
                    {
                        ymax_force1 = ylabelvalue * 1 * 1;
                    }
                }
                ytext = ymax_force1;
                // Labels are cast to int, so fine ranges lose their fractions: with ±1 and 10
                // divisions the labels 0.8, 0.6 and so on all read 0.
                xstr = ((int)ymax_force1).ToString();
                size = g.MeasureString(xstr, arial);
                g.DrawString(xstr, arial, new SolidBrush(Color.Black), 1, (float)(varyy - size.Height / 2));
                ylabelvalue -= ygridvalue;
                varyy += ygridstep;
            }
            //7.绘制控件右下角的时间标识，如ms、s、min、h
            size = g.MeasureString(xunit, arial);
            g.DrawString(xunit, arial, new SolidBrush(Color.Black), Width - size.Width - 10, Height - size.Height - 5);
            //8.绘制网格横坐标伸缩刻度的横竖距离
            double drawpointx = xleft + xgridnum * 0.5f * xgridstep - 2;
            double drawpointx1 = drawpointx + 4;
            varyy = ytop;
            while (varyy < ybottom)
            {
                g.DrawLine(new Pen(Color.Black, 1), (float)drawpointx, (float)varyy, (float)drawpointx1, (float)varyy);
                varyy += ygridstep * 0.1f;
            }
            //9.绘制网格纵坐标伸缩刻度的横竖距离
            double drawpointy = ytop + ygridnum * 0.5f * ygridstep - 2;
            double drawpointy1 = drawpointy + 4;
            x = xleft;
            while (x < xright)
            {
                g.DrawLine(new Pen(Color.Black, 1), x, (float)drawpointy, x, (float)drawpointy1);
                x += xgridstep * 0.1f;
            }
            //9.4绘制图表右方的信息--当前信号的名称和颜色
            if(curves.Count != 0)
                 xaxisinterval = Width / curves.Count;//绘制多少副曲线，图标宽度就除以多少份
            else
                xaxisinterval = Width;
            for (int k = 0; k < curves.Count; k++)
            {
                if (curves[k].show)
                {
                    g.DrawLine(new Pen(curves[k].linecolor, curves[k].linewith), (Width - xaxisinterval * (curves.Count - k)), (float)(ytop + yaixswith + size.Height + 8), Width - xaxisinterval * (curves.Count - k) + 20, (float)(ytop + yaixswith + size.Height + 8));
                    g.DrawString(curves[k].description_str, arial, new SolidBrush(curves[k].linecolor), Width - xaxisinterval * (curves.Count - k) + 18, (float)(ytop + yaixswith + size.Height));
                }
            }
            //10.波形分析所需要的绘图
            if (enable_wave_anaylize)
            {
                /*确定X1X2的准确位置*/
                if (x1curseindex < startdataindex) x1curseindex = startdataindex;
                if (x2curseindex < startdataindex) x2curseindex = startdataindex;

                // Maps each cursor index to a pixel: (index - startdataindex) * xaixswith /
                // totalsample + xleft; index 140 of a 2000-sample window at 1100 pixels gives 77 +
                // 52 = 129.
                if (totalsample != 0)
                {
                    x1cursor_xaxis = (float)(x1curseindex - startdataindex) * xaixswith / totalsample + xleft;
                    x2cursor_xaxis = (float)(x2curseindex - startdataindex) * xaixswith / totalsample + xleft;
                }
                else
                {
                    x1cursor_xaxis = 0;
                    x2cursor_xaxis = 0;
                }

                // The cursor named by current_drop is drawn with the wider pen so the user sees
                // which line is being dragged.
                if (current_drop == CURRENT_DROP.DROP_X1)
                    g.DrawLine(p2, x1cursor_xaxis, (float)ytop, x1cursor_xaxis, (float)ybottom);
                else
                    g.DrawLine(p, x1cursor_xaxis, (float)ytop, x1cursor_xaxis, (float)ybottom);             //绘制X1-X1
                if (current_drop == CURRENT_DROP.DROP_X2)
                    g.DrawLine(p3, x2cursor_xaxis, (float)ytop, x2cursor_xaxis, (float)ybottom);
                else
                    g.DrawLine(p1, x2cursor_xaxis, (float)ytop, x2cursor_xaxis, (float)ybottom);             //绘制X2-X2
                // Same value-to-pixel mapping as the curves but without clamping, so a cursor
                // value outside ymin..ymax lands outside the frame.
                y1cursor_yaxis = (float)((ymax - y1cursevalue) / (ymax - ymin) * yaixswith + ytop);
                y2cursor_yaxis = (float)((ymax - y2cursevalue) / (ymax - ymin) * yaixswith + ytop);

                if (current_drop == CURRENT_DROP.DROP_Y1)
                    g.DrawLine(p2, xleft, y1cursor_yaxis, xright, y1cursor_yaxis);
                else
                    g.DrawLine(p, xleft, y1cursor_yaxis, xright, y1cursor_yaxis);   //绘制y1-y1         
                if (current_drop == CURRENT_DROP.DROP_Y2)
                    g.DrawLine(p3, xleft, y2cursor_yaxis, xright, y2cursor_yaxis);
                else
                    g.DrawLine(p1, xleft, y2cursor_yaxis, xright, y2cursor_yaxis);     //绘制y2-y2

                // The top strip is split into Count + 1 columns: one X1/X2 readout per curve and
                // the last for ΔX and ΔY. A readout shows "Null" when the cursor index is at or
                // beyond that curve's datascounter.
                xaxisinterval = xaixswith / (curves.Count + 1);
                for (int k = 0; k < curves.Count; k++)
                {
                    if (curves[k].show)
                    {
                        string x1str;
                        string x2str;
                        if (x1curseindex < curves[k].datascounter)
                            x1str = curves[k].datas[x1curseindex].ToString();
                        else
                            x1str = "Null";
                        if (x2curseindex < curves[k].datascounter)
                            x2str = curves[k].datas[x2curseindex].ToString();
                        else
                            x2str = "Null";
                        g.DrawString("X1:" + x1str, arial, new SolidBrush(curves[k].linecolor), (xleft + k * xaxisinterval), 4);
                        g.DrawString("X2:" + x2str, arial, new SolidBrush(curves[k].linecolor), (xleft + k * xaxisinterval), 19);
                    }
                }

                //计算X1X2的频率
                string ffffff = string.Format("{0:N2}", Math.Abs(x2curseindex - x1curseindex) * tsample) + "ms";
                if (Math.Abs(x2curseindex - x1curseindex) * tsample > 0.01 && Math.Abs(x2curseindex - x1curseindex) * tsample < 100000)
                    ffffff += string.Format("{0:N2}", 1000.0 / (Math.Abs(x2curseindex - x1curseindex) * tsample)) + "hz";
                // ΔY is truncated, not rounded, to two decimals; the default cursors at -1032 and
                // 1032 give 2064.
                string yfentbtbt = ((float)((int)((y2cursevalue - y1cursevalue) * 100) * 0.01)).ToString();
                g.DrawString("△X:" + ffffff, arial, new SolidBrush(Color.Black), (xleft + curves.Count * xaxisinterval - 20), 4);
                g.DrawString("△Y:" + yfentbtbt, arial, new SolidBrush(Color.Black), (xleft + curves.Count * xaxisinterval - 20), 19);
            }

            #region 拖动放大
            // Box feedback appears only for a drag to the right and down; an X-axis drag shows a
            // horizontal line at the start height and a Y-axis drag a vertical line at the start
            // column, each once the mouse has moved more than one pixel in both directions.
            if (current_drop == CURRENT_DROP.DROP_FANGDA && dragstoppoint.X - dragstartpoint.X > 1 && dragstoppoint.Y - dragstartpoint.Y > 1)
                g.DrawRectangle(pen_dash, dragstartpoint.X, dragstartpoint.Y, dragstoppoint.X - dragstartpoint.X, dragstoppoint.Y - dragstartpoint.Y);
            else if (current_drop == CURRENT_DROP.DROP_FANGDAX && Math.Abs(dragstoppoint.X - dragstartpoint.X) > 1 && Math.Abs(dragstoppoint.Y - dragstartpoint.Y) > 1)
                g.DrawLine(pen_dash, dragstartpoint.X, dragstartpoint.Y, dragstoppoint.X, dragstartpoint.Y);
            else if (current_drop == CURRENT_DROP.DROP_FANGDAY && Math.Abs(dragstoppoint.X - dragstartpoint.X) > 1 && Math.Abs(dragstoppoint.Y - dragstartpoint.Y) > 1)
                g.DrawLine(pen_dash, dragstartpoint.X, dragstartpoint.Y, dragstartpoint.X, dragstoppoint.Y);
            #endregion

            // Copies the finished frame to the screen in one step before the buffer is released.
            bg.Render(e.Graphics);

            bg.Dispose();
            g.Dispose();
        }

        /// <summary>
        ///Save_WaveData2CSVFile 将波形信号保存成csv文件 
        ///fullpathofcsvfile 保存的路径和文件名
        /// </summary>
        public void Save_WaveData2CSVFile(String fullpathofcsvfile)
        {
            String buf;
            // FileMode.Create truncates an existing file of the same name.
            FileStream fs = new FileStream(fullpathofcsvfile, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);//设置编码格式

            // These header lines end with "\n" while the later ones use WriteLine; ReadLine on the
            // reading side accepts both endings.
            buf = "Waveform Data Version," + version + "\n";
            buf += "Ymax," + ymax.ToString() + '\n';
            buf += "Ymin," + ymin.ToString() + '\n';
            buf += "Tsample(ms)," + tsample.ToString() + '\n';
            buf += "TotalSampleOfOneScreen," + totalsample.ToString() + "\n";
            buf += "Startdataindex," + startdataindex.ToString() + "\n";
            sw.Write(buf);                                                                                          //写入基本数据的参数

            buf = "";
            // Each property line holds one comma-separated field per curve in list order, because
            // the reader pairs fields with curves by position.
            for (int k = 0; k < curves.Count; k++)
            {
                buf += curves[k].description_str;
                if (k < curves.Count - 1) buf += ",";
            }
            sw.WriteLine(buf);                                                                                      //存储曲线属性定义的字符串

            buf = "";
            for (int k = 0; k < curves.Count; k++)
            {
                // Colours are stored as signed ARGB integers so Color.FromArgb can rebuild them
                // exactly on load.
                buf += curves[k].linecolor.ToArgb().ToString();
                if (k < curves.Count - 1) buf += ",";
            }
            sw.WriteLine(buf);                                                                                      //存储曲线颜色的定义字符串

            buf = "";
            for (int k = 0; k < curves.Count; k++)
            {
                buf += curves[k].linewith.ToString();
                if (k < curves.Count - 1) buf += ",";
            }
            sw.WriteLine(buf);                                                                                      //存储曲线宽度的定义字符串

            buf = "";
            for (int k = 0; k < curves.Count; k++)
            {
                // bool.ToString writes True or False, the forms bool.Parse accepts on load.
                buf += curves[k].show.ToString();
                if (k < curves.Count - 1) buf += ",";
            }
            sw.WriteLine(buf);                                                                                      //存储曲线属性的定义字符串

            buf = "";
            for (int k = 0; k < curves.Count; k++)
            {
                buf += curves[k].fangda.ToString();
                if (k < curves.Count - 1) buf += ",";
            }
            sw.WriteLine(buf);                                                                                      //存储波形横纵坐标布局参数

            // The longest curve sets the number of data rows, and the counts line lets the reader
            // restore each curve's own length despite the padding.
            int maxlines_of_data = 0;
            buf = "";
            for (int k = 0; k < curves.Count; k++)
            {
                if (curves[k].datascounter > maxlines_of_data) maxlines_of_data = curves[k].datascounter;
                buf += curves[k].datascounter.ToString();
                if (k < curves.Count - 1) buf += ",";
            }
            sw.WriteLine(buf);                                                                                      //存储数据总长度

            for (int i = 0; i < maxlines_of_data; i++)
            {
                buf = "";
                for (int k = 0; k < curves.Count; k++)
                {
                    // Padding zeros keep every row at one field per curve; on load they sit beyond
                    // the curve's datascounter, where drawing and readouts ignore them.
                    if (i < curves[k].datascounter)
                    {
                        buf += curves[k].datas[i].ToString();
                    }
                    else
                    {
                        buf += "0";
                    }
                    if (k < curves.Count - 1) buf += ",";
                }
                sw.WriteLine(buf);                                                                                  //存储曲线数据
            }
            // Closing the writer closes the underlying stream as well; the explicit fs calls come
            // after.
            sw.Flush();
            fs.Flush();
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Open_WaveDataFromCSVFile，把csv文件中的波形显示出来
        /// fullpathofcsvfile 打开文件的存储路径和文件名
        /// </summary>
        private void Open_WaveDataFromCSVFile(String fullpathofcsvfile)
        {
            Encoding encode = Encoding.Unicode;
            FileStream fs = new FileStream(fullpathofcsvfile, FileMode.Open, FileAccess.Read);
            float this_Ymax;
            float this_Ymin;
            float this_Tsample;
            int this_Totalsample;
            int this_startdataindex;
            List<Curve> this_curves = new List<Curve>();

            // This StreamReader constructor detects byte order marks, so a file written by
            // Save_WaveData2CSVFile with its UTF-8 mark is read as UTF-8 despite the Unicode
            // setting.
            StreamReader sr = new StreamReader(fs, encode);
            string strLine_t;
            strLine_t = sr.ReadLine();
            // The first line must match exactly, including the version, or the file is rejected
            // before any parsing.
            if (strLine_t != "Waveform Data Version," + version)
            {
                MessageBox.Show("csv文件格式不正确");
                sr.Close();
                return;
            }
            try
            {
                strLine_t = sr.ReadLine();
                // Each header line is "label,value" and only the text after the first comma is
                // kept; a missing line or field throws and lands in the catch.
                strLine_t = strLine_t.Split(',')[1];
                this_Ymax = float.Parse(strLine_t);

                strLine_t = sr.ReadLine();
                strLine_t = strLine_t.Split(',')[1];
                this_Ymin = float.Parse(strLine_t);

                strLine_t = sr.ReadLine();
                strLine_t = strLine_t.Split(',')[1];
                this_Tsample = float.Parse(strLine_t);

                strLine_t = sr.ReadLine();
                strLine_t = strLine_t.Split(',')[1];
                this_Totalsample = int.Parse(strLine_t);

                strLine_t = sr.ReadLine();
                strLine_t = strLine_t.Split(',')[1];
                this_startdataindex = int.Parse(strLine_t);

                strLine_t = sr.ReadLine();
                string[] arrayd;
                int num;
                arrayd = strLine_t.Split(',');
                // The description line fixes the curve count; each later line must have at least
                // that many fields or the indexing throws.
                num = arrayd.Count();
                for (int k = 0; k < num; k++)
                {
                    Curve tmpcurve = new Curve();
                    tmpcurve.description_str = arrayd[k];
                    this_curves.Add(tmpcurve);
                }//曲线属性

                strLine_t = sr.ReadLine();
                arrayd = strLine_t.Split(',');
                for (int k = 0; k < num; k++)
                {
                    this_curves[k].linecolor = Color.FromArgb(System.Convert.ToInt32(arrayd[k]));
                }//曲线显示颜色

                strLine_t = sr.ReadLine();
                arrayd = strLine_t.Split(',');
                for (int k = 0; k < num; k++)
                {
                    this_curves[k].linewith = float.Parse(arrayd[k]);
                }//曲线彩虹宽度

                strLine_t = sr.ReadLine();
                arrayd = strLine_t.Split(',');
                for (int k = 0; k < num; k++)
                {
                    this_curves[k].show = bool.Parse(arrayd[k]);
                }//曲线显示与否

                strLine_t = sr.ReadLine();
                arrayd = strLine_t.Split(',');
                for (int k = 0; k < num; k++)
                {
                    this_curves[k].fangda = float.Parse(arrayd[k]);
                }//曲线放大倍数

                strLine_t = sr.ReadLine();
                arrayd = strLine_t.Split(',');
                // Every curve's array is sized to the longest count, while datascounter keeps each
                // curve's own length for the range checks in drawing and readouts.
                int maxdatacount = 0;
                for (int k = 0; k < num; k++)
                {
                    this_curves[k].datascounter = int.Parse(arrayd[k]);
                    if (this_curves[k].datascounter > maxdatacount) maxdatacount = this_curves[k].datascounter;
                }//找到数据的最大长度
                for (int k = 0; k < num; k++)
                {
                    this_curves[k].datas = new Double[maxdatacount];
                }//数据的最大长度重新分配空间

                for (int i = 0; i < maxdatacount; i++)
                {
                    strLine_t = sr.ReadLine();
                    arrayd = strLine_t.Split(',');
                    for (int k = 0; k < num; k++)
                    {
                        // Values pass through float.Parse before being stored as double, so they
                        // keep only float precision.
                        this_curves[k].datas[i] = float.Parse(arrayd[k]);
                    }
                }//曲线数据重新赋值

            }
            catch (Exception)
            {
                MessageBox.Show("csv文件格式不正确");
                sr.Close();
                return;
            }
            sr.Close();
            fs.Close();

            // Reached only after a complete parse, so the control never holds a half-loaded file.
            ymax = this_Ymax;
            ymin = this_Ymin;
            tsample = this_Tsample;
            totalsample = this_Totalsample;
            startdataindex = this_startdataindex;
            // Clearing the old list empties it for any other holder of that same list object
            // before the field is pointed at the new one.
            curves.Clear();
            curves = this_curves;
            this.Refresh();
        }

        /// <summary>
        /// X轴放大，显示样点数减半，样点数不少于网格数
        /// </summary>
        public void zoomInX()
        {
            if (totalsample > xgridnum)
            {
                float result;

                totalsample /= 2;
                totalsample -= totalsample % xgridnum;
                init_wave_analyze();
                float xleft = (Width) - xaixswith - rect_with;
                result = mouseclk_argX - xleft;
                result *= totalsample;
                result /= xaixswith;
                result += startdataindex;
                int startsample = (int)result;
                startdataindex = startsample - totalsample / 2;
                if (startdataindex < 0) startdataindex = 0;
            }
        }

        /// <summary>
        /// X轴缩小，显示样点数加倍
        /// </summary>
        public void zoomOutX()
        {
            totalsample *= 2;
            totalsample -= totalsample % xgridnum;
            init_wave_analyze();
        }

        /// <summary>
        /// 波形左移
        /// </summary>
        public void wave_left_move(int x)
        {
            startdataindex += x;
            init_wave_analyze();
            this.Refresh();
        }

        /// <summary>
        /// 波形右移
        /// </summary>
        public void wave_right_move(int x)
        {
            if (startdataindex > x)
            {
                startdataindex -= x;
                init_wave_analyze();
            }
            else
            {
                startdataindex = 0;
                init_wave_analyze();
            }
            this.Refresh();
        }

        /// <summary>
        /// Setting the value rewrites the menu texts by position, so items 0 to 12 must stay in the
        /// order the designer adds them; any value other than 0, 1 or 2 is stored but leaves the
        /// texts as they are.
        /// </summary>
        public int Isenglishversion
        {
            set
            {
                isenglish = value;
                if (isenglish == 0)
                {
                    contextMenuStrip1.Items[0].Text = "X轴放大";
                    contextMenuStrip1.Items[1].Text = "X轴缩小";
                    contextMenuStrip1.Items[2].Text = "波形左移";
                    contextMenuStrip1.Items[3].Text = "波形右移";
                    contextMenuStrip1.Items[4].Text = "显示波形分析";
                    contextMenuStrip1.Items[5].Text = "打开波形";
                    contextMenuStrip1.Items[6].Text = "保存全部波形";
                    contextMenuStrip1.Items[7].Text = "轴属性";
                    contextMenuStrip1.Items[8].Text = "波形属性";
                    contextMenuStrip1.Items[9].Text = "居中";
                    contextMenuStrip1.Items[10].Text = "自动调整Y轴范围和显示放大-以0对称";
                    contextMenuStrip1.Items[11].Text = "自动调整Y轴范围-以0对称";
                    contextMenuStrip1.Items[12].Text = "自动调整Y轴范围-不对称";
                }
                else if(isenglish == 1) {
                    contextMenuStrip1.Items[0].Text = "X-axis Zoom IN";
                    contextMenuStrip1.Items[1].Text = "X-axis Zoom OUT";
                    contextMenuStrip1.Items[2].Text = "Waveform left shift";
                    contextMenuStrip1.Items[3].Text = "Waveform right shift";
                    contextMenuStrip1.Items[4].Text = "Display waveform analysis";
                    contextMenuStrip1.Items[5].Text = "Open waveform";
                    contextMenuStrip1.Items[6].Text = "Save waveform";
                    contextMenuStrip1.Items[7].Text = "Axis property";
                    contextMenuStrip1.Items[8].Text = "Waveform property";
                    contextMenuStrip1.Items[9].Text = "Centered";
                    contextMenuStrip1.Items[10].Text = "Automatic adjustment of Y-axis range and display magnification,symmetrical at 0";
                    contextMenuStrip1.Items[11].Text = "Automatic adjustment of Y-axis range,symmetrical at 0";
                    contextMenuStrip1.Items[12].Text = "Automatic adjustment of Y-axis range,asymmetry";

                }
                else if (isenglish == 2)
                {
                    contextMenuStrip1.Items[0].Text = "усиление по оси X\u00A0";
                    contextMenuStrip1.Items[1].Text = "уменьшение оси X\u00A0";
                    contextMenuStrip1.Items[2].Text = "сдвиг волны влево\u00A0";
                    contextMenuStrip1.Items[3].Text = "сдвиг волны вправо\u00A0";
                    contextMenuStrip1.Items[4].Text = "анализ формы сигнала\u00A0";
                    contextMenuStrip1.Items[5].Text = "\u00A0открытая форма волны\u00A0";
                    contextMenuStrip1.Items[6].Text = "Сохранить все формы колебаний";
                    contextMenuStrip1.Items[7].Text = "Свойства оси\u00A0";
                    contextMenuStrip1.Items[8].Text = "волновой атрибут\u00A0";
                    contextMenuStrip1.Items[9].Text = "\u00A0посредничать\u00A0";
                    contextMenuStrip1.Items[10].Text = "Автоматическая регулировка дальности по оси Y и увеличения дисплея, симметричная при 0";
                    contextMenuStrip1.Items[11].Text = "Автоматическая регулировка диапазона оси Y, симметричная при 0";
                    contextMenuStrip1.Items[12].Text = "Автоматическая регулировка диапазона оси Y, асимметрия";

                }
            }
            get
            {
                return isenglish;
            }
        }

        /// <summary>
        /// ymax的设置与提取
        /// </summary>
        public double Ymax
        {
            // A value not above the current ymin is silently ignored. When moving from ±1200 to
            // 2000..3000, set Ymax to 3000 first; setting Ymin to 2000 first would be dropped,
            // since 2000 is not below 1200.
            set
            {
                if (value > ymin)
                {
                    ymax = value;
                    init_wave_analyze();
                    Refresh();
                }
            }
            get
            {
                return ymax;
            }
        }   

        /// <summary>
        /// ymin的设置与提取
        /// </summary>
        public double Ymin
        {
            // A value not below the current ymax is silently ignored, so when moving the range
            // downward set Ymin before Ymax.
            set
            {
                if (value < ymax)
                {
                    ymin = value;
                    init_wave_analyze();
                    Refresh();
                }
                    
            }
            get
            {
                return ymin;
            }
        }

        /// <summary>
        /// ymax的设置与提取，强制设定
        /// </summary>
        public double Ymax_force
        {
            // Unlike Ymax, this setter takes any value, which the auto-fit needs when the new
            // range does not overlap the old one.
            set
            {
                ymax = value;
                init_wave_analyze();
                Refresh();
            }
            get
            {
                return ymax;
            }
        }

        /// <summary>
        /// ymin的设置与提取，强制设定
        /// </summary>
        public double Ymin_force
        {
            // Takes any value without comparing it to ymax, then resets the cursors and repaints.
            set
            {
                ymin = value;
                init_wave_analyze();
                Refresh();
            }
            get
            {
                return ymin;
            }
        }

        public float Tsample
        {
            // tmax is also recomputed in each paint; updating it here keeps it current for code
            // that runs before the next paint.
            set
            {
                tsample = value;
                tmax = totalsample * tsample;
                init_wave_analyze();
                Refresh();
            }
            get
            {
                return tsample;
            }
        }

        public float TotalSample
        {
            // The float is truncated to int, so 1500.9 becomes 1500; no lower bound is applied.
            set
            {
                totalsample = (int)value;
                tmax = totalsample * tsample;
                init_wave_analyze();
                Refresh();
            }
            get
            {
                return totalsample;
            }
        }

        /// <summary>
        /// 触发画图程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Repaints on every tick. MouseMove only updates fields, so this is what carries
            // cursor drags, zoom feedback and pending auto-fit requests onto the screen.
            Refresh();
        }

        /// <summary>
        /// The sample under the right click is found with the old totalsample before zoomInX halves
        /// it. Right-clicking at pixel 602 with xleft 52, 2000 samples and start 0 gives 550 * 2000
        /// / 1100 = 1000; after halving to 1000 the start becomes 500, showing samples 500 to 1500.
        /// </summary>
        private void x轴放大ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            float xleft;
            xleft = (Width) - xaixswith - rect_with;
            int mouseclk_index = (int)((mouseclk_argX - xleft) * totalsample / xaixswith) + startdataindex;
            viewpushstack();
            clear_viewstack1();
            zoomInX();
            startdataindex = mouseclk_index - totalsample / 2;
            if (startdataindex < 0) startdataindex = 0;
        }

        private void x轴缩小ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            float xleft;
            xleft = (Width) - xaixswith - rect_with;
            // The sample under the right click is taken before zoomOutX doubles totalsample, and
            // the doubled view is centred on it.
            int mouseclk_index = (int)((mouseclk_argX - xleft) * totalsample / xaixswith) + startdataindex;
            viewpushstack();
            clear_viewstack1();
            zoomOutX();
            // Doubling from 2000 samples around index 1000 gives 1000 - 2000 = -1000, which is
            // clamped so the window starts at 0.
            startdataindex = mouseclk_index - totalsample / 2;
            if (startdataindex < 0) startdataindex = 0;
        }

        /// <summary>
        /// A fixed 10-sample shift; unlike the wheel, this menu action saves an undo entry and
        /// empties the redo stacks.
        /// </summary>
        private void 波形左移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewpushstack();
            clear_viewstack1();
            wave_left_move(10);
        }

        private void 波形右移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewpushstack();
            clear_viewstack1();
            wave_right_move(10);
        }

        private void contextMenuStrip1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only right clicks are handled: the X position is saved for the zoom and centre items,
        /// then the menu opens at the click.
        /// </summary>
        private void UserControl1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mouseclk_argX = e.X;
                contextMenuStrip1.Show(this.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Flips the analysis display and its check mark together, so the two never disagree.
        /// </summary>
        private void 设置X1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (设置X1ToolStripMenuItem.Checked)
            {
                enable_wave_anaylize = false;
                设置X1ToolStripMenuItem.Checked = false;
            }
            else
            {
                enable_wave_anaylize = true;
                设置X1ToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Places X1 and X2 at 7% and 93% of the visible window and Y1 and Y2 at 7% and 93% of the
        /// range; a window from 500 with 1000 samples puts them at 570 and 1430. Most view changes
        /// call this, so cursors do not keep their positions across a zoom or scroll.
        /// </summary>
        private void init_wave_analyze()//初始化波形分析
        {
            x1curseindex = startdataindex + (int)(totalsample * 0.07f);
            x2curseindex = startdataindex + (int)(totalsample * 0.93f);
            y1cursevalue = (float)((ymax - ymin) * 0.07f + ymin);
            y2cursevalue = (float)((ymax - ymin) * 0.93f + ymin);
        }

        /// <summary>
        /// The plot area is the control size minus fixed margins of 54 and 74 pixels; called by the
        /// constructor and at every paint.
        /// </summary>
        private void init_axis_width_height()
        {
            xaixswith = Width - 54;
            yaixswith = Height - 74;
        }
        
        /// <summary>
        /// A left press picks the drag mode. Cursors within 5 pixels win, tested in the order X1,
        /// X2, Y1, Y2 and only while analysis is shown; otherwise a press left of the plot starts a
        /// Y-range drag, one below it an X-range drag and one inside it a box zoom. If a mode is
        /// still set, the press only clears it.
        /// </summary>
        private void UserControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (current_drop == CURRENT_DROP.DROP_NONE)
                {
                    float tolerance = 5;
                    // Top and bottom pixel rows of the plot, computed from the same layout as
                    // Paint's ytop and ybottom.
                    float nn = (Height - yaixswith) / 2;
                    float mm = nn + yaixswith - rect_with;

                    if (enable_wave_anaylize && Math.Abs(e.X - x1cursor_xaxis) < tolerance)
                    {
                        current_drop = CURRENT_DROP.DROP_X1;
                    }
                    else if (enable_wave_anaylize && Math.Abs(e.X - x2cursor_xaxis) < tolerance)
                    {
                        current_drop = CURRENT_DROP.DROP_X2;
                    }
                    else if (enable_wave_anaylize && Math.Abs(e.Y - y1cursor_yaxis) < tolerance)
                    {
                        current_drop = CURRENT_DROP.DROP_Y1;
                    }
                    else if (enable_wave_anaylize && Math.Abs(e.Y - y2cursor_yaxis) < tolerance)
                    {
                        current_drop = CURRENT_DROP.DROP_Y2;
                    }
                    else if (e.X < Width - xaixswith - rect_with)
                    {
                        current_drop = CURRENT_DROP.DROP_FANGDAY;
                        dragstartpoint = e.Location;
                        dragstoppoint = e.Location;
                    }
                    else if (e.Y > mm)
                    {
                        current_drop = CURRENT_DROP.DROP_FANGDAX;
                        dragstartpoint = e.Location;
                        dragstoppoint = e.Location;
                    }
                    else
                    {
                        current_drop = CURRENT_DROP.DROP_FANGDA;
                        dragstartpoint = e.Location;
                        dragstoppoint = e.Location;
                    }
                }
                else
                {
                    current_drop = CURRENT_DROP.DROP_NONE;
                }
            }
        }

        /// <summary>
        /// Converts a pixel column to an absolute sample index and never returns less than
        /// startdataindex; pixel 602 with xleft 52, 2000 samples over 1100 pixels and start 0 gives
        /// 1000. Nothing limits the result on the right.
        /// </summary>
        private int mouseXconvertto_Xindex(int mouseX)
        {
            float xleft = Width - xaixswith - rect_with;

            int result = (int)((mouseX - xleft) * totalsample / xaixswith) + startdataindex;
            if (result < startdataindex) result = startdataindex;
            return result;
        }

        /// <summary>
        /// Converts a pixel row to a data value using integer parts: ymax - (row - top) * (ymax -
        /// ymin) / yaixswith. With ±1200 over 600 pixels and top 37, row 337 gives 0 and row 187
        /// gives 600.
        /// </summary>
        private int mouseYconvertto_Yindex(int mouseY)
        {
            float nn = (Height - yaixswith) / 2;
            int result = (int)ymax - (int)((mouseY - nn) * (ymax - ymin) / yaixswith);
            return result;
        }

        /// <summary>
        /// While a drag mode is set, moves the grabbed cursor or the drag end point. The sample
        /// index is clamped to startdataindex and the Y value to ymin..ymax. Nothing is repainted
        /// here; the timer shows the change.
        /// </summary>
        private void UserControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (current_drop != CURRENT_DROP.DROP_NONE)
            {
                float xleft;
                float cursorvaluey;

                xleft = (Width) - xaixswith - rect_with;
                float nn = (Height - yaixswith) / 2;
                double result;
                int startsample;

                result = ((float)(e.X - xleft) * totalsample / xaixswith);
                startsample = (int)result + startdataindex;
                if (startsample < startdataindex)
                    startsample = startdataindex;

                cursorvaluey = (float)(ymax - ((e.Y - nn) * (ymax - ymin) / yaixswith));
                if (cursorvaluey > ymax) cursorvaluey = (float)Ymax;
                if (cursorvaluey < ymin) cursorvaluey = (float)Ymin;
                switch (current_drop)
                {
                    case CURRENT_DROP.DROP_X1:
                        x1curseindex = (int)startsample;
                        break;

                    case CURRENT_DROP.DROP_X2:
                        x2curseindex = (int)startsample;break;

                    case CURRENT_DROP.DROP_Y1:
                        y1cursevalue = cursorvaluey;
                        break;

                    case CURRENT_DROP.DROP_Y2:
                        y2cursevalue = cursorvaluey;
                        break;

                    case CURRENT_DROP.DROP_FANGDA:
                        dragstoppoint = e.Location;
                        break;

                    case CURRENT_DROP.DROP_FANGDAX:
                        dragstoppoint = e.Location;
                        break;

                    case CURRENT_DROP.DROP_FANGDAY:
                        dragstoppoint = e.Location;
                        break;
                    default: break;
                }
            }

        }

        /// <summary>
        /// Saves the current window on the undo stacks; the four pushes stay together so all stacks
        /// keep the same depth.
        /// </summary>
        public void viewpushstack()
        {
            ymax_stack.Push(ymax);
            ymin_stack.Push(ymin);
            xstart_stack.Push(startdataindex);
            totalsamplecnt_stack.Push(totalsample);
        }

        /// <summary>
        /// Undo: the current window goes onto the redo stacks and the last saved one is restored;
        /// only ymax_stack is checked for emptiness, which relies on the four stacks being the same
        /// depth. Save A, change to B, undo: the view is A and redo holds B.
        /// </summary>
        public void viewpopstack()
        {
            if (ymax_stack.Count > 0)
            {
                ymin_stack1.Push(ymin);
                ymax_stack1.Push(ymax);
                xstart_stack1.Push(startdataindex);
                totalsamplecnt_stack1.Push(totalsample);

                ymax = ymax_stack.Pop();
                ymin = ymin_stack.Pop();
                startdataindex = xstart_stack.Pop();
                totalsample = totalsamplecnt_stack.Pop();
            }
        }

        /// <summary>
        /// Redo, the mirror of viewpopstack: the current window goes back onto the undo stacks and
        /// the last undone one is restored.
        /// </summary>
        public void viewpopstack1()
        {
            if (ymax_stack1.Count > 0)
            {
                ymin_stack.Push(ymin);
                ymax_stack.Push(ymax);
                xstart_stack.Push(startdataindex);
                totalsamplecnt_stack.Push(totalsample);

                ymax = ymax_stack1.Pop();
                ymin = ymin_stack1.Pop();
                startdataindex = xstart_stack1.Pop();
                totalsample = totalsamplecnt_stack1.Pop();
            }
        }

        /// <summary>
        /// Emptied after a file is opened, because saved windows refer to the previous data.
        /// </summary>
        public void clear_viewstack()
        {
            ymax_stack.Clear();
            ymin_stack.Clear();
            xstart_stack.Clear();
            totalsamplecnt_stack.Clear();

        }

        /// <summary>
        /// Called after each new zoom, shift or centre action, so redo can only step back through
        /// windows left by undo since the last such action.
        /// </summary>
        public void clear_viewstack1()
        {
            ymax_stack1.Clear();
            ymin_stack1.Clear();
            xstart_stack1.Clear();
            totalsamplecnt_stack1.Clear();
        }

        /// <summary>
        /// Public undo entry point: restores the previous window, then resets the cursors to it and
        /// repaints.
        /// </summary>
        public void chexiaofangdang()
        {
            viewpopstack();
            init_wave_analyze();
            Refresh();
        }

        /// <summary>
        /// Public redo entry point: re-applies the last undone window, then resets the cursors and
        /// repaints.
        /// </summary>
        public void chongzuofangda()
        {
            viewpopstack1();
            init_wave_analyze();
            Refresh();
        }
        
        /// <summary>
        /// Applies a finished drag. Box and X-range drags need more than 5 pixels of movement,
        /// right and, for the box, down. A box from (152, 187) to (702, 487) in the default view
        /// gives a range of -600 to 600 and samples 181 to 1181. Every branch saves an undo entry
        /// and empties redo; the drag mode is cleared at the end whatever happened.
        /// </summary>
        private void UserControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (current_drop == CURRENT_DROP.DROP_FANGDA && dragstoppoint.X - dragstartpoint.X > 5 && dragstoppoint.Y - dragstartpoint.Y > 5)
            {
                int startymin;
                int stopymax;
                int startsample;
                int stopsample;

                startymin = mouseYconvertto_Yindex(dragstartpoint.Y);
                stopymax = mouseYconvertto_Yindex(dragstoppoint.Y);
                startsample = mouseXconvertto_Xindex(dragstartpoint.X);
                stopsample = mouseXconvertto_Xindex(dragstoppoint.X);

                viewpushstack();
                clear_viewstack1();

                ymax = startymin;
                ymin = stopymax;
                // With Control held and the range spanning zero, the range becomes symmetric with
                // half the span: 300 and -100 give a span of 400, so ±200.
                if (ModifierKeys == Keys.Control)
                {
                    if (ymax > 0 && ymin < 0)
                    {
                        double maxvalue;
                        maxvalue = (ymax - ymin) / 2;
                        ymax = (float)maxvalue;
                        ymin = (float)(maxvalue * -1);
                    }
                }
                // Keeps the span at least 1 so the pixel mappings never divide by zero or a
                // negative range.
                if (ymax - ymin < 1) ymax=ymin + 1;
                startdataindex = startsample;
                if (startdataindex < 0) startdataindex = 0;
                // The window becomes the dragged sample span, floored at xgridnum so at least one
                // sample per grid division is shown.
                totalsample = stopsample - startsample;
                if (totalsample < xgridnum) totalsample = xgridnum;

                init_wave_analyze();
                Refresh();
            }
            else if (current_drop == CURRENT_DROP.DROP_FANGDAX && dragstoppoint.X - dragstartpoint.X > 5)
            {
                int startsample;
                int stopsample;

                startsample = mouseXconvertto_Xindex(dragstartpoint.X);
                stopsample = mouseXconvertto_Xindex(dragstoppoint.X);

                viewpushstack();
                clear_viewstack1();

                startdataindex = startsample;
                if (startdataindex < 0) startdataindex = 0;
                totalsample = stopsample - startsample;
                if (totalsample < xgridnum) totalsample = xgridnum;

                init_wave_analyze();
                Refresh();
            }
            else if (current_drop == CURRENT_DROP.DROP_FANGDAX && dragstoppoint.X - dragstartpoint.X < -5)
            {
                float fangda;
                int startsample;
                int stopsample;
                fangda = Math.Abs(dragstoppoint.X - dragstartpoint.X) * 0.02f;
                if (fangda < 1.01) fangda = 1.01f;

                startsample = mouseXconvertto_Xindex(dragstartpoint.X);
                stopsample = mouseXconvertto_Xindex(dragstoppoint.X);

                viewpushstack();
                clear_viewstack1();

                startdataindex = (startsample + stopsample) / 2 - (int)(totalsample * fangda);
                if (startdataindex < 0) startdataindex = 0;
                totalsample = (int)(totalsample * fangda);
                if (totalsample < xgridnum) totalsample = xgridnum;

                init_wave_analyze();
                Refresh();
            }
            else if (current_drop == CURRENT_DROP.DROP_FANGDAY && dragstoppoint.Y - dragstartpoint.Y > 5)
            {
                int startymin;
                int stopymax;

                startymin = mouseYconvertto_Yindex(dragstartpoint.Y);
                stopymax = mouseYconvertto_Yindex(dragstoppoint.Y);

                viewpushstack();
                clear_viewstack1();

                ymax = startymin;
                ymin = stopymax;
                if (ModifierKeys == Keys.Control)
                {
                    if (ymax > 0 && ymin < 0)
                    {
                        double maxvalue;
                        maxvalue= (ymax - ymin)/2;
                        ymax = (float)maxvalue;
                        ymin = (float)(maxvalue * -1);
                    }
                }
                if (ymax - ymin < 1) ymax = ymin + 1;
                init_wave_analyze();
                Refresh();
            }
            else if (current_drop == CURRENT_DROP.DROP_FANGDAY && dragstoppoint.Y - dragstartpoint.Y < -5)
            {
                float fangda;
                int startymin;
                int stopymax;
                fangda = Math.Abs(dragstoppoint.Y - dragstartpoint.Y) * 0.02f;

                startymin = mouseYconvertto_Yindex(dragstartpoint.Y);
                stopymax = mouseYconvertto_Yindex(dragstoppoint.Y);

                float max_min = (float)(ymax - ymin);
                float ance = fangda * max_min;
                float ance_ment = (startymin + stopymax) / 2;

                viewpushstack();
                clear_viewstack1();

                ymax = (int)(ance_ment + ance / 2);
                ymin = (int)(ance_ment - ance / 2);
                if (ModifierKeys == Keys.Control)
                {
                    if (ymax > 0 && ymin < 0)
                    {
                        double maxvalue;
                        maxvalue = (ymax - ymin) / 2;
                        ymax = (float)maxvalue;
                        ymin = (float)(maxvalue * -1);
                    }
                }
                if (ymax - ymin < 1) ymax = ymin + 1;
                init_wave_analyze();
                Refresh();
            }
            // Reached after every release, so a cursor drag ends here as well as a zoom drag.
            current_drop = CURRENT_DROP.DROP_NONE;
        }
        #endregion

        private void 保存全部波形ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveWaveformFile();
        }

        /// <summary>
        /// The dialog filter shows .csv files only. After a chosen file is processed both undo and
        /// redo are emptied, whether or not it parsed.
        /// </summary>
        public void OpenWaveformFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV文件|*.csv";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                openfilename = ofd.FileName;
                Open_WaveDataFromCSVFile(openfilename);
                clear_viewstack();
                clear_viewstack1();
            }
        }

        /// <summary>
        /// Writes only when the user confirms a file name; an existing file with that name is
        /// replaced.
        /// </summary>
        public void SaveWaveformFile()
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = "CSV文件|*.csv";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string filename = dialog.FileName;
                Save_WaveData2CSVFile(filename);
            }
        }

        /// <summary>
        /// This item's text is set to the open-waveform label, so it loads a file despite its name.
        /// </summary>
        private void 设置X2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenWaveformFile();
        }

        /// <summary>
        /// Fills the axis dialog with the current sample time, window size and range, and copies
        /// all four back only when its result is true. The copied values are not range-checked and
        /// no undo entry is saved.
        /// </summary>
        private void y轴属性ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Axis_Setting yyy = new Axis_Setting();
            yyy.tsample = tsample;
            yyy.total_point = totalsample;
            yyy.ymax = ymax;
            yyy.ymin = ymin;
            yyy.ShowDialog();
            if (yyy.result == true)
            {
                tsample = yyy.tsample;
                totalsample = yyy.total_point;
                ymin = yyy.ymin;
                ymax = yyy.ymax;
                init_wave_analyze();
                Refresh();
            }
        }

        /// <summary>
        /// Passes the control's own list object, not a copy, so changes made through it to the
        /// curves show at the next timer paint.
        /// </summary>
        private void 波形属性ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Curves_Setting Curves_Setting1 = new Curves_Setting();
            Curves_Setting1.curves = curves;
            Curves_Setting1.ShowDialog();
        }

        /// <summary>
        /// Saves an undo entry and empties redo before centring on the last right-click position.
        /// </summary>
        private void 居中ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewpushstack();
            clear_viewstack1();
            center_as_rightclik();
        }

        /// <summary>
        /// Puts the right-clicked sample in the middle of the window: pixel 602 with 2000 samples
        /// over 1100 pixels and start 0 is sample 1000, so the start becomes 0 (1000 - 1000).
        /// </summary>
        private void center_as_rightclik()
        {
            float xleft;
            xleft = (Width) - xaixswith - rect_with;
            int mouseclk_index = (int)((mouseclk_argX - xleft) * totalsample / xaixswith) + startdataindex;
            startdataindex = mouseclk_index - totalsample / 2;
            if (startdataindex < 0) startdataindex = 0;
        }

        /// <summary>
        /// A double click below the plot opens the curve dialog on the curve whose legend slot was
        /// clicked, using the same integer slot width as Paint: with 3 curves in 1154 pixels, x =
        /// 500 selects curve 1. A double click left of the plot opens the axis dialog with the same
        /// behaviour as the axis menu item.
        /// </summary>
        private void GraphControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            float nn = (Height - yaixswith) / 2;
            if (e.Y > (nn + yaixswith))
            {
                if (curves.Count > 0)
                {
                    int index = e.X / (Width / curves.Count);
                    Curves_Setting Curves_Setting1 = new Curves_Setting();
                    Curves_Setting1.curves = curves;
                    Curves_Setting1.init_selectedindex = index;
                    Curves_Setting1.ShowDialog();
                }
            }
            else if (e.X < (Width - xaixswith - rect_with * 2))
            {
                Axis_Setting yyy = new Axis_Setting();
                yyy.tsample = tsample;
                yyy.total_point = totalsample;
                yyy.ymax = ymax;
                yyy.ymin = ymin;
                yyy.ShowDialog();
                if (yyy.result == true)
                {
                    tsample = yyy.tsample;
                    totalsample = yyy.total_point;
                    ymin = yyy.ymin;
                    ymax = yyy.ymax;
                    init_wave_analyze();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Only sets flags; the next paint fits a range symmetric about zero and resets every other
        /// curve's fangda to 1.
        /// </summary>
        private void 自动设置Y轴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tiaozhengfangda = false;
            zhongxingduiqi = true;
            autosetY = true;
        }

        /// <summary>
        /// Same symmetric fit, and the next paint also rescales the other curves' fangda to the
        /// main curve's range.
        /// </summary>
        private void 自动调整上下对称ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tiaozhengfangda = true;
            zhongxingduiqi = true;
            autosetY = true;
        }

        /// <summary>
        /// Asymmetric fit centred on the main curve's midpoint, with the other curves reset to
        /// fangda 1.
        /// </summary>
        private void 自动调整曲线1不对称ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tiaozhengfangda = false;
            zhongxingduiqi = false;
            autosetY = true;
        }
    }
}
