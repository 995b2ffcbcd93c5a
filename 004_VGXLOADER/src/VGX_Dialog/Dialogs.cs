using System;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// The function-code value dialog; getHaba gives the width of a value's step (filled with
    /// the customizable logic's user functions).
    /// </summary>
    public class Dialog_FuncCodeSet : Form
    {
        public static void getHaba(ushort dataFormat, double value, bool plus, int a, int b, int c, ref int wK, bool flag) => throw new NotImplementedException();
    }

    /// <summary>
    /// Checks the drive's model code H101 before a trace or logic access (filled with the
    /// traces).
    /// </summary>
    public class Dialog_GModel : Form
    {
        public Dialog_GModel(int ampNo, Form parent) => throw new NotImplementedException();

        public bool CheckH101() => throw new NotImplementedException();
    }

    /// <summary>
    /// Realtime monitor > Date and time (filled with the traces).
    /// </summary>
    public class Dialog_InvDateTime : Form
    {
        public Dialog_InvDateTime() => throw new NotImplementedException();
    }
}
