/*
 * Bridges .NET delegate subscriptions to COM connection-point events for a source object whose
 * container is passed to the constructor. Each add_ call attaches the COM connection point on
 * first use, advises a fresh sink helper that carries only that one handler, and records the
 * helper in a shared list. Each remove_ call finds the first helper holding an equal delegate,
 * unadvises its cookie, and drops it. When the last helper goes, the connection point is released
 * and the state reset, so a later add attaches again. Every add and remove locks this instance
 * around the shared state.
 */
#pragma warning disable 1591


namespace GRPVGLDRLib
{

    internal sealed partial class _DGrpVGLdrEvents_EventProvider : System.IDisposable
    {
        /// <summary>
        /// Called lazily from any add_ method while m_ConnectionPoint is null, so attaching happens
        /// on the first subscription and again after the last one is removed.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // The events interface's GUID is the IID the container is asked for; it must match the
            // interface the sink helpers implement.
            System.Guid eventsIid = typeof(_DGrpVGLdrEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // A new empty list is made on each Init, replacing the one nulled when the previous
            // last handler was removed.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each subscription gets its own sink and its own Advise cookie; adding three handlers
        /// makes three helpers with three cookies, and adding the same handler twice advises it
        /// twice.
        /// </summary>
        public void add_DblClick(_DGrpVGLdrEvents_DblClickEventHandler handler)
        {
            _DGrpVGLdrEvents_SinkHelper sinkHelper;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _DGrpVGLdrEvents_SinkHelper();
                // Advise fills the helper's cookie field directly; that cookie is the only key
                // later passed to Unadvise.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_DblClickDelegate = handler;
                // List order matches subscription order, which decides which duplicate a later
                // remove finds first.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes at most one subscription per call. A handler never added, or a null handler,
        /// matches nothing, since Equals on a stored delegate returns false for both, and the call
        /// has no effect. If no list exists yet, the call also does nothing.
        /// </summary>
        public void remove_DblClick(_DGrpVGLdrEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DGrpVGLdrEvents_SinkHelper sinkHelper = ((_DGrpVGLdrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            // Helpers made by the other add_ methods leave this delegate null and
                            // are skipped.
                            if (sinkHelper.m_DblClickDelegate != null)
                            {
                                if (sinkHelper.m_DblClickDelegate.Equals(handler))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // count was read before RemoveAt, so count > 1 means helpers
                                    // remain. With three helpers and a match at index 1, the
                                    // removal leaves two and the loop stops here.
                                    if (count > 1)
                                    {
                                        break;
                                    }
                                    // Reached only when the removed helper was the sole entry
                                    // (count was 1). Releasing and nulling both fields makes the
                                    // next add_ call run Init again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = i + 1;
                        }
                        while (i < count);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as add_DblClick, but it fills the helper's MouseDown slot.
        /// </summary>
        public void add_MouseDown(_DGrpVGLdrEvents_MouseDownEventHandler handler)
        {
            _DGrpVGLdrEvents_SinkHelper sinkHelper;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _DGrpVGLdrEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Same search-and-unadvise as remove_DblClick, matching only helpers whose MouseDown
        /// delegate is set.
        /// </summary>
        public void remove_MouseDown(_DGrpVGLdrEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DGrpVGLdrEvents_SinkHelper sinkHelper = ((_DGrpVGLdrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (sinkHelper.m_MouseDownDelegate != null)
                            {
                                if (sinkHelper.m_MouseDownDelegate.Equals(handler))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1)
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = i + 1;
                        }
                        while (i < count);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as add_DblClick, but it fills the helper's MouseUp slot.
        /// </summary>
        public void add_MouseUp(_DGrpVGLdrEvents_MouseUpEventHandler handler)
        {
            _DGrpVGLdrEvents_SinkHelper sinkHelper;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _DGrpVGLdrEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Same search as remove_DblClick over MouseUp delegates; the connection point is released
        /// only when the list held exactly one helper.
        /// </summary>
        public void remove_MouseUp(_DGrpVGLdrEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DGrpVGLdrEvents_SinkHelper sinkHelper = ((_DGrpVGLdrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (sinkHelper.m_MouseUpDelegate != null)
                            {
                                if (sinkHelper.m_MouseUpDelegate.Equals(handler))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1)
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = i + 1;
                        }
                        while (i < count);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as add_DblClick, but it fills the helper's MouseMove slot.
        /// </summary>
        public void add_MouseMove(_DGrpVGLdrEvents_MouseMoveEventHandler handler)
        {
            _DGrpVGLdrEvents_SinkHelper sinkHelper;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _DGrpVGLdrEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Same search as remove_DblClick over MouseMove delegates. One list serves all four event
        /// kinds, so removing the last MouseMove handler keeps the connection while handlers of
        /// other kinds remain.
        /// </summary>
        public void remove_MouseMove(_DGrpVGLdrEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DGrpVGLdrEvents_SinkHelper sinkHelper = ((_DGrpVGLdrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (sinkHelper.m_MouseMoveDelegate != null)
                            {
                                if (sinkHelper.m_MouseMoveDelegate.Equals(handler))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1)
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = i + 1;
                        }
                        while (i < count);
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the container; nothing is advised until the first add_ call.
        /// </summary>
        public _DGrpVGLdrEvents_EventProvider(object connectionPointContainer)
        {
            // The cast throws InvalidCastException if the object does not expose
            // IConnectionPointContainer.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }

        public void Dispose()
        {
            // Teardown is handed to Cleanup before finalization is suppressed, so a finalizer does
            // not repeat the work after an explicit Dispose.
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
