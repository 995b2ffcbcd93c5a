using System;
using System.Reflection;
using System.Windows.Forms;

namespace VGX_LOADER
{
    public partial class MainForm
    {
        /// <summary>
        /// The constructor disables the form until Shown enables it again. Mono's own handling of
        /// Enabled leaves the window of the application's main form as it was, so the window would
        /// stay closed to the mouse; under Mono its window follows Enabled here. Elsewhere the
        /// platform layer is not found and nothing more is done.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Type platform = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            MethodInfo enableWindow = platform == null ? null : platform.GetMethod("EnableWindow", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (IsHandleCreated && enableWindow != null)
            {
                enableWindow.Invoke(null, new object[] { Handle, Enabled });
            }
        }
    }
}
