// Stand-in for the trace graph ActiveX control (type library GRPVGLDRLib): a plain Windows
// Forms control with the members the trace form calls. It draws the curves it is given (analog
// curves above, digital lanes below, the trigger and the measuring cursor as lines) and is the
// connection-point container of the graph's events: a sink advised on its connection point
// (GRPVGLDRLib._DGrpVGLdrEvents) hears its MouseDown, MouseMove, MouseUp and DblClick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using GRPVGLDRLib;

namespace AxGRPVGLDRLib
{
    /// <summary>
    /// Plots analog curves in the top three fifths of a plot area with fixed margins, or its full
    /// height when there are no digital lanes, and digital lanes in the rest; XOf and SampleAt map
    /// sample indexes across Capacity to x and back. Curves are kept per channel and drawn in
    /// channel order, and setting a channel again replaces its curve. FuncGrpDraw repaints, and
    /// FuncGrpErase also clears the cursor and trigger. Mouse and double-click events go to each
    /// sink advised through FindConnectionPoint, which gets a cookie for Unadvise; the sinks are
    /// copied before each event, so a sink can unadvise while handling it.
    /// </summary>
    public class AxGrpVGLdr : Control, IConnectionPointContainer
    {
        private static readonly Color[] Colors = { Color.Yellow, Color.Cyan, Color.Lime, Color.Magenta, Color.Orange, Color.White, Color.DeepSkyBlue, Color.Pink };

        private class Curve
        {
            public string Name;
            public double[] Values;
            public double Min;
            public double Max;
            public byte[] Glitches;
        }

        private readonly SortedDictionary<int, Curve> analog = new SortedDictionary<int, Curve>();

        private readonly SortedDictionary<int, Curve> digital = new SortedDictionary<int, Curve>();

        private readonly EventPoint events;

        public AxGrpVGLdr()
        {
            events = new EventPoint(this);
            DoubleBuffered = true;
            BackColor = Color.Black;
            CursorIndex = -1;
            TriggerIndex = -1;
            Capacity = 1;
        }

        /// <summary>
        /// Samples the time axis holds; a trace that is still collecting grows toward it.
        /// </summary>
        public int Capacity { get; set; }

        public int TriggerIndex { get; set; }

        /// <summary>
        /// The sample of the measuring cursor, -1 for none.
        /// </summary>
        public int CursorIndex { get; set; }

        public void SetAnalog(int ch, string name, double[] values, double min, double max)
        {
            analog[ch] = new Curve { Name = name, Values = values, Min = min, Max = max > min ? max : min + 1 };
        }

        public void SetDigital(int ch, string name, byte[] levels, byte[] glitches)
        {
            digital[ch] = new Curve { Name = name, Values = Array.ConvertAll(levels, level => (double)level), Glitches = glitches };
        }

        /// <summary>
        /// The sample under x.
        /// </summary>
        public int SampleAt(int x)
        {
            Rectangle plot = Plot;
            return Math.Max(0, Math.Min(Capacity - 1, (int)Math.Round((x - plot.Left) * (double)Math.Max(1, Capacity - 1) / plot.Width)));
        }

        private int XOf(int sample)
        {
            Rectangle plot = Plot;
            return plot.Left + (int)Math.Round(sample * (double)plot.Width / Math.Max(1, Capacity - 1));
        }

        private Rectangle Plot
        {
            get { return new Rectangle(110, 8, Math.Max(1, Width - 120), Math.Max(1, Height - 16)); }
        }

        /// <summary>
        /// Erases the curves (n 0: all of them).
        /// </summary>
        public virtual void FuncGrpErase(short n)
        {
            analog.Clear();
            digital.Clear();
            CursorIndex = -1;
            TriggerIndex = -1;
            Invalidate();
        }

        /// <summary>
        /// Draws the graph again with the curves it holds.
        /// </summary>
        public virtual void FuncGrpDraw(short n)
        {
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle plot = Plot;
            int lanes = digital.Count;
            int analogHeight = lanes == 0 ? plot.Height : plot.Height * 3 / 5;
            using (Pen grid = new Pen(Color.FromArgb(60, 60, 60)))
            {
                for (int i = 0; i <= 10; i++)
                {
                    g.DrawLine(grid, plot.Left + plot.Width * i / 10, plot.Top, plot.Left + plot.Width * i / 10, plot.Bottom);
                }
                for (int i = 0; i <= 4; i++)
                {
                    g.DrawLine(grid, plot.Left, plot.Top + analogHeight * i / 4, plot.Right, plot.Top + analogHeight * i / 4);
                }
            }
            int row = 0;
            foreach (KeyValuePair<int, Curve> item in analog)
            {
                Curve curve = item.Value;
                using (Pen pen = new Pen(Colors[item.Key % Colors.Length]))
                using (Brush brush = new SolidBrush(pen.Color))
                {
                    g.DrawString(curve.Name, Font, brush, 2, plot.Top + row++ * (Font.Height + 2));
                    for (int i = 1; i < curve.Values.Length; i++)
                    {
                        g.DrawLine(pen, XOf(i - 1), YOf(curve, curve.Values[i - 1], plot.Top, analogHeight), XOf(i), YOf(curve, curve.Values[i], plot.Top, analogHeight));
                    }
                }
            }
            int lane = 0;
            foreach (KeyValuePair<int, Curve> item in digital)
            {
                Curve curve = item.Value;
                int laneHeight = (plot.Height - analogHeight) / Math.Max(1, lanes);
                int low = plot.Top + analogHeight + (lane + 1) * laneHeight - 2;
                int high = low - Math.Max(2, laneHeight * 2 / 3);
                g.DrawString(curve.Name, Font, Brushes.LightGreen, 2, high);
                for (int i = 1; i < curve.Values.Length; i++)
                {
                    int y0 = curve.Values[i - 1] != 0 ? high : low;
                    int y1 = curve.Values[i] != 0 ? high : low;
                    g.DrawLine(Pens.LightGreen, XOf(i - 1), y0, XOf(i), y0);
                    g.DrawLine(Pens.LightGreen, XOf(i), y0, XOf(i), y1);
                    if (curve.Glitches != null && curve.Glitches[i] != 0)
                    {
                        g.DrawLine(Pens.Red, XOf(i), high - 2, XOf(i), low);
                    }
                }
                lane++;
            }
            if (TriggerIndex >= 0)
            {
                g.DrawLine(Pens.Red, XOf(TriggerIndex), plot.Top, XOf(TriggerIndex), plot.Bottom);
            }
            if (CursorIndex >= 0)
            {
                g.DrawLine(Pens.White, XOf(CursorIndex), plot.Top, XOf(CursorIndex), plot.Bottom);
            }
            base.OnPaint(e);
        }

        private static int YOf(Curve curve, double value, int top, int height)
        {
            double share = (value - curve.Min) / (curve.Max - curve.Min);
            return top + height - (int)Math.Round(Math.Max(0.0, Math.Min(1.0, share)) * height);
        }

        // The graph's events, handed to the advised sinks as the control raises them.

        private static short ButtonOf(MouseButtons buttons)
        {
            return (short)(((buttons & MouseButtons.Left) != 0 ? 1 : 0) | ((buttons & MouseButtons.Right) != 0 ? 2 : 0) | ((buttons & MouseButtons.Middle) != 0 ? 4 : 0));
        }

        private static short ShiftOf()
        {
            Keys keys = ModifierKeys;
            return (short)(((keys & Keys.Shift) != 0 ? 1 : 0) | ((keys & Keys.Control) != 0 ? 2 : 0) | ((keys & Keys.Alt) != 0 ? 4 : 0));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            events.Raise(sink => sink.MouseDown(ButtonOf(e.Button), ShiftOf(), e.X, e.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            events.Raise(sink => sink.MouseMove(ButtonOf(e.Button), ShiftOf(), e.X, e.Y));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            events.Raise(sink => sink.MouseUp(ButtonOf(e.Button), ShiftOf(), e.X, e.Y));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            events.Raise(sink => sink.DblClick());
        }

        /// <summary>
        /// Not enumerated: the program finds its connection point by interface.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The connection point of the graph's event interface; any other interface throws, as a
        /// container answers for an interface it does not source.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DGrpVGLdrEvents).GUID)
            {
                // A managed caller gets this ArgumentException, and a COM caller gets
                // E_INVALIDARG, whereas COM's contract for an interface a container does not
                // source is CONNECT_E_NOCONNECTION.
                throw new ArgumentException("No connection point for " + riid);
            }
            ppCP = events;
        }

        private class EventPoint : IConnectionPoint
        {
            private readonly AxGrpVGLdr owner;

            private readonly Dictionary<int, _DGrpVGLdrEvents> sinks = new Dictionary<int, _DGrpVGLdrEvents>();

            private int lastCookie;

            public EventPoint(AxGrpVGLdr owner)
            {
                this.owner = owner;
            }

            public void Raise(Action<_DGrpVGLdrEvents> call)
            {
                foreach (_DGrpVGLdrEvents sink in new List<_DGrpVGLdrEvents>(sinks.Values))
                {
                    call(sink);
                }
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++lastCookie;
                sinks[pdwCookie] = (_DGrpVGLdrEvents)pUnkSink;
            }

            public void Unadvise(int dwCookie)
            {
                sinks.Remove(dwCookie);
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = typeof(_DGrpVGLdrEvents).GUID;
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                ppCPC = owner;
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotSupportedException();
            }
        }
    }
}
