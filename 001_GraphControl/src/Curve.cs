using System.Drawing;

namespace GraphControl
{
    /// <summary>
    /// One plotted trace. Each sample is drawn as datas[i] * fangda + offset, and only the first
    /// datascounter entries of datas are read.
    /// </summary>
    public class Curve
    {
        public Color linecolor;
        public float linewith;
        public double[] datas;
        public bool show;
        public string description_str;
        public float fangda;
        public int datascounter;
        public float offset;
        public double maxvalue_of_currentvalue;
        public double minvalue_of_currentvalue;
    }
}
