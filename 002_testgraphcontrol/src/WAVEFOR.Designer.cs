namespace testgraphcontrol
{
    partial class WAVEFOR
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.graphControl1 = new GraphControl.GraphControl();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // graphControl1
            // 
            this.graphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphControl1.Location = new System.Drawing.Point(0, 0);
            this.graphControl1.Name = "graphControl1";
            this.graphControl1.Size = new System.Drawing.Size(1154, 674);
            this.graphControl1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBox1.Location = new System.Drawing.Point(0, 674);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(1154, 76);
            this.textBox1.TabIndex = 1;
            // 
            // WAVEFOR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1154, 750);
            this.Controls.Add(this.graphControl1);
            this.Controls.Add(this.textBox1);
            this.Name = "WAVEFOR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WAVEFOR";
            this.Load += new System.EventHandler(this.WAVEFOR_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private GraphControl.GraphControl graphControl1;
        private System.Windows.Forms.TextBox textBox1;
    }
}
