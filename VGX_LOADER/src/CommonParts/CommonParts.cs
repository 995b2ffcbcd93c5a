using System;
using System.Globalization;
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
    /// Text and number helpers of the user function dialog.
    /// </summary>
    public static class CommonFunc
    {
        /// <summary>
        /// The bytes of a text in the CSV files' encoding.
        /// </summary>
        public static int GetByteLength(string s)
        {
            return VGX_LOADER.Common.GetCsvFileEncoding().GetByteCount(s ?? "");
        }

        /// <summary>
        /// A number written as text (-9999 to 9999.99 and the like), with its count of decimals;
        /// false when the text is not a plain decimal number.
        /// </summary>
        public static bool TryGetDigit(string s, out double d, out int digits)
        {
            digits = 0;
            string text = (s ?? "").Trim();
            if (!double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
            {
                return false;
            }
            int point = text.IndexOf('.');
            digits = point < 0 ? 0 : text.Length - point - 1;
            return true;
        }
    }
}
