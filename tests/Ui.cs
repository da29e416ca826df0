using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Reaches the forms' private handlers and controls, and answers modal dialogs from a WinForms
    /// Timer so that no test waits on one.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static FieldInfo Field(Type t, string name)
        {
            return t.GetField(name, All) ?? Field(t.BaseType, name);
        }

        public static T Get<T>(object o, string name)
        {
            return (T)Field(o.GetType(), name).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            Field(o.GetType(), name).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }

        /// <summary>
        /// Runs action while every 50 ms message boxes are closed (their texts returned) and any
        /// other open form is handed to answer.
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer = null)
        {
            List<string> texts = new List<string>();
            bool answering = false;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                List<Form> others = new List<Form>();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Get<string>(f, "msgbox_text"));
                        f.Close();
                    }
                    else
                    {
                        others.Add(f);
                    }
                }
                if (answer != null && !answering && others.Count > 0)
                {
                    // Answered after the tick returns: a Timer does not tick inside its own Tick
                    // handler, so a message box that the answer opens could not be closed.
                    answering = true;
                    others[0].BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            foreach (Form f in others)
                                if (!f.IsDisposed) answer(f);
                        }
                        finally
                        {
                            answering = false;
                        }
                    }));
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>Paints a control through its own Paint handler into a bitmap.</summary>
        public static Bitmap Paint(Control c)
        {
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Call(c, "UserControl1_Paint", c, new PaintEventArgs(g, new Rectangle(0, 0, c.Width, c.Height)));
            }
            return bmp;
        }

        public static void Mouse(Control c, string handler, int x, int y, MouseButtons button = MouseButtons.Left, int delta = 0)
        {
            Call(c, handler, c, new MouseEventArgs(button, 1, x, y, delta));
        }
    }
}
