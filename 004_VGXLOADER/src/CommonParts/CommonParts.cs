using System;
using System.Windows.Forms;

namespace CommonParts
{
    /// <summary>
    /// Shows the wait cursor until disposed.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor previous;

        public WaitCursor()
        {
            previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }

    /// <summary>
    /// Text and number helpers of the user function dialog (filled with the logic's drive jobs).
    /// </summary>
    public static class CommonFunc
    {
        public static int GetByteLength(string s) => throw new NotImplementedException();

        public static bool TryGetDigit(string s, out double d, out int digits) => throw new NotImplementedException();
    }
}
