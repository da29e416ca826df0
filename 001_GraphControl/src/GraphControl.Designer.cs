namespace GraphControl
{
    partial class GraphControl
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.x轴放大ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x轴缩小ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.波形左移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.波形右移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置X1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置X2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存全部波形ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.y轴属性ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.波形属性ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.居中ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.自动调整上下对称ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.自动设置Y轴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.自动调整曲线1不对称ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.x轴放大ToolStripMenuItem,
            this.x轴缩小ToolStripMenuItem,
            this.波形左移ToolStripMenuItem,
            this.波形右移ToolStripMenuItem,
            this.设置X1ToolStripMenuItem,
            this.设置X2ToolStripMenuItem,
            this.保存全部波形ToolStripMenuItem,
            this.y轴属性ToolStripMenuItem,
            this.波形属性ToolStripMenuItem,
            this.居中ToolStripMenuItem,
            this.自动调整上下对称ToolStripMenuItem,
            this.自动设置Y轴ToolStripMenuItem,
            this.自动调整曲线1不对称ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(334, 338);
            this.contextMenuStrip1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.contextMenuStrip1_MouseClick);
            // 
            // x轴放大ToolStripMenuItem
            // 
            this.x轴放大ToolStripMenuItem.Name = "x轴放大ToolStripMenuItem";
            this.x轴放大ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.x轴放大ToolStripMenuItem.Text = "X轴放大";
            this.x轴放大ToolStripMenuItem.Click += new System.EventHandler(this.x轴放大ToolStripMenuItem_Click);
            // 
            // x轴缩小ToolStripMenuItem
            // 
            this.x轴缩小ToolStripMenuItem.Name = "x轴缩小ToolStripMenuItem";
            this.x轴缩小ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.x轴缩小ToolStripMenuItem.Text = "X轴缩小";
            this.x轴缩小ToolStripMenuItem.Click += new System.EventHandler(this.x轴缩小ToolStripMenuItem_Click);
            // 
            // 波形左移ToolStripMenuItem
            // 
            this.波形左移ToolStripMenuItem.Name = "波形左移ToolStripMenuItem";
            this.波形左移ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.波形左移ToolStripMenuItem.Text = "波形左移";
            this.波形左移ToolStripMenuItem.Click += new System.EventHandler(this.波形左移ToolStripMenuItem_Click);
            // 
            // 波形右移ToolStripMenuItem
            // 
            this.波形右移ToolStripMenuItem.Name = "波形右移ToolStripMenuItem";
            this.波形右移ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.波形右移ToolStripMenuItem.Text = "波形右移";
            this.波形右移ToolStripMenuItem.Click += new System.EventHandler(this.波形右移ToolStripMenuItem_Click);
            // 
            // 设置X1ToolStripMenuItem
            // 
            this.设置X1ToolStripMenuItem.Name = "设置X1ToolStripMenuItem";
            this.设置X1ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.设置X1ToolStripMenuItem.Text = "显示波形分析";
            this.设置X1ToolStripMenuItem.Click += new System.EventHandler(this.设置X1ToolStripMenuItem_Click);
            // 
            // 设置X2ToolStripMenuItem
            // 
            this.设置X2ToolStripMenuItem.Name = "设置X2ToolStripMenuItem";
            this.设置X2ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.设置X2ToolStripMenuItem.Text = "打开波形";
            this.设置X2ToolStripMenuItem.Click += new System.EventHandler(this.设置X2ToolStripMenuItem_Click);
            // 
            // 保存全部波形ToolStripMenuItem
            // 
            this.保存全部波形ToolStripMenuItem.Name = "保存全部波形ToolStripMenuItem";
            this.保存全部波形ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.保存全部波形ToolStripMenuItem.Text = "保存全部波形 ";
            this.保存全部波形ToolStripMenuItem.Click += new System.EventHandler(this.保存全部波形ToolStripMenuItem_Click);
            // 
            // y轴属性ToolStripMenuItem
            // 
            this.y轴属性ToolStripMenuItem.Name = "y轴属性ToolStripMenuItem";
            this.y轴属性ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.y轴属性ToolStripMenuItem.Text = "轴属性";
            this.y轴属性ToolStripMenuItem.Click += new System.EventHandler(this.y轴属性ToolStripMenuItem_Click);
            // 
            // 波形属性ToolStripMenuItem
            // 
            this.波形属性ToolStripMenuItem.Name = "波形属性ToolStripMenuItem";
            this.波形属性ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.波形属性ToolStripMenuItem.Text = "波形属性";
            this.波形属性ToolStripMenuItem.Click += new System.EventHandler(this.波形属性ToolStripMenuItem_Click);
            // 
            // 居中ToolStripMenuItem
            // 
            this.居中ToolStripMenuItem.Name = "居中ToolStripMenuItem";
            this.居中ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.居中ToolStripMenuItem.Text = "居中";
            this.居中ToolStripMenuItem.Click += new System.EventHandler(this.居中ToolStripMenuItem_Click);
            // 
            // 自动调整上下对称ToolStripMenuItem
            // 
            this.自动调整上下对称ToolStripMenuItem.Name = "自动调整上下对称ToolStripMenuItem";
            this.自动调整上下对称ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.自动调整上下对称ToolStripMenuItem.Text = "自动调整Y轴范围和显示放大-上下对称";
            this.自动调整上下对称ToolStripMenuItem.Click += new System.EventHandler(this.自动调整上下对称ToolStripMenuItem_Click);
            // 
            // 自动设置Y轴ToolStripMenuItem
            // 
            this.自动设置Y轴ToolStripMenuItem.Name = "自动设置Y轴ToolStripMenuItem";
            this.自动设置Y轴ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.自动设置Y轴ToolStripMenuItem.Text = "自动调整Y轴范围-上下对称";
            this.自动设置Y轴ToolStripMenuItem.Click += new System.EventHandler(this.自动设置Y轴ToolStripMenuItem_Click);
            // 
            // 自动调整曲线1不对称ToolStripMenuItem
            // 
            this.自动调整曲线1不对称ToolStripMenuItem.Name = "自动调整曲线1不对称ToolStripMenuItem";
            this.自动调整曲线1不对称ToolStripMenuItem.Size = new System.Drawing.Size(333, 24);
            this.自动调整曲线1不对称ToolStripMenuItem.Text = "自动调整Y轴范围-不对称";
            this.自动调整曲线1不对称ToolStripMenuItem.Click += new System.EventHandler(this.自动调整曲线1不对称ToolStripMenuItem_Click);
            // 
            // GraphControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GraphControl";
            this.Size = new System.Drawing.Size(200, 188);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControl1_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GraphControl_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseUp);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
