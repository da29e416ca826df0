/*
 * Holds the data and display settings for one plotted curve: raw samples, sample count, colour,
 * width, scale, offset, visibility, channel and cached scaled range, plus an enum of drag and
 * adjustment states.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace GraphControl
{
	/// <summary>
	/// 曲线
	/// </summary>
	public class Curve
	{
		public double[] datas;
		/// <summary>
		/// Volatile, so a read from any thread sees the latest count written.
		/// </summary>
		public volatile int datascounter;//曲线数据下标计数器、实际意指数据个数
		public float linewith;//曲线宽度
		public Color linecolor;//曲线颜色
		public float fangda;//曲线幅度缩放比例因子，数据为24位整形，值可能过大，默认：0.004
		public float offset;//曲线偏移量，显示幅度值为数据值×缩放因子+偏移量
		public bool show;//是否显示
		public string description_str;//对曲线显示内容的描述，主要用于自动分配通道时
		public int channal;//曲线对应数据通道值
		public double maxvalue_of_currentvalue,minvalue_of_currentvalue;//在x为最大缩放显示范围内的最大最小值，这里存储的是数据×系数后的值，而不是原始数据值，方便计算
		//曲线初始化给参构造函数
		public Curve(Color LineColor,float Linewidth,float FanDa,bool Show,string Description)
		{
			this.linewith=Linewidth;
			this.fangda=FanDa;
			this.show=Show;
			this.description_str=Description;
			// Here datas stays null and offset and channal stay 0, so the buffer has to be
			// assigned before samples are stored.
			this.datascounter=0;
			this.linecolor=LineColor;
		}
		//默认构造函数
		public Curve()
		{
		}
	}
	/// <summary>
	/// Names which axis value or scale a drag is currently adjusting.
	/// </summary>
	public enum CURRENT_DROP
	{
		DROP_X1,
		DROP_X2,
		DROP_Y1,
		DROP_Y2,
		DROP_NONE,//创建前
		DROP_FANGDA,DROP_FANGDAX,DROP_FANGDAY,//幅度调整
	}
	
}
