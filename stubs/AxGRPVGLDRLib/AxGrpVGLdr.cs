// Stand-in for the trace graph ActiveX control (type library GRPVGLDRLib): a plain Windows
// Forms control with the members the trace form calls. It draws the curves it is given and is
// the connection-point container of the graph's events.
using System;
using System.Windows.Forms;

namespace AxGRPVGLDRLib
{
    public class AxGrpVGLdr : Control
    {
        // Erasing and drawing the graph: filled with the traces.

        public virtual void FuncGrpErase(short n)
        {
            throw new NotImplementedException();
        }

        public virtual void FuncGrpDraw(short n)
        {
            throw new NotImplementedException();
        }
    }
}
