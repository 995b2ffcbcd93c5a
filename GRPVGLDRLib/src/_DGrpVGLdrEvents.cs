using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace GRPVGLDRLib
{
    public delegate void _DGrpVGLdrEvents_DblClickEventHandler();

    public delegate void _DGrpVGLdrEvents_MouseDownEventHandler(short button, short shift, int x, int y);

    public delegate void _DGrpVGLdrEvents_MouseUpEventHandler(short button, short shift, int x, int y);

    public delegate void _DGrpVGLdrEvents_MouseMoveEventHandler(short button, short shift, int x, int y);

    /// <summary>
    /// The graph control's event interface; its GUID is the IID that the event provider asks the
    /// control's connection point container for.
    /// </summary>
    [Guid("efbe6ab4-de03-4ec9-888e-cd00d5c54433"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DGrpVGLdrEvents
    {
        [DispId(-601)]
        void DblClick();

        [DispId(-605)]
        void MouseDown(short button, short shift, int x, int y);

        [DispId(-607)]
        void MouseUp(short button, short shift, int x, int y);

        [DispId(-606)]
        void MouseMove(short button, short shift, int x, int y);
    }

    /// <summary>
    /// One sink per added handler: the control calls it through the event interface, and it hands
    /// the call on to the one delegate it was made for.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DGrpVGLdrEvents_SinkHelper : _DGrpVGLdrEvents
    {
        public int m_dwCookie;

        public _DGrpVGLdrEvents_DblClickEventHandler m_DblClickDelegate;

        public _DGrpVGLdrEvents_MouseDownEventHandler m_MouseDownDelegate;

        public _DGrpVGLdrEvents_MouseUpEventHandler m_MouseUpDelegate;

        public _DGrpVGLdrEvents_MouseMoveEventHandler m_MouseMoveDelegate;

        internal _DGrpVGLdrEvents_SinkHelper()
        {
        }

        public void DblClick()
        {
            m_DblClickDelegate?.Invoke();
        }

        public void MouseDown(short button, short shift, int x, int y)
        {
            m_MouseDownDelegate?.Invoke(button, shift, x, y);
        }

        public void MouseUp(short button, short shift, int x, int y)
        {
            m_MouseUpDelegate?.Invoke(button, shift, x, y);
        }

        public void MouseMove(short button, short shift, int x, int y)
        {
            m_MouseMoveDelegate?.Invoke(button, shift, x, y);
        }
    }

    internal sealed partial class _DGrpVGLdrEvents_EventProvider
    {
        private IConnectionPointContainer m_ConnectionPointContainer;

        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;

        ~_DGrpVGLdrEvents_EventProvider()
        {
            Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still held and lets the connection point go; Dispose runs it and
        /// suppresses the finalizer, so it runs once.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_DGrpVGLdrEvents_SinkHelper sink in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                m_aEventSinkHelpers = null;
                if (Marshal.IsComObject(m_ConnectionPoint))
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                m_ConnectionPoint = null;
            }
        }
    }
}
