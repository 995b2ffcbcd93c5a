using System;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// File > New, first step: whether the sheet is a customizable-logic-only sheet (filled with
    /// the function code sheets).
    /// </summary>
    public class Dialog_Customizable : Form
    {
        public bool CheckBox_CustomizableLogic => throw new NotImplementedException();
    }

    /// <summary>
    /// File > New, second step: model, region, voltage, capacity and define file (filled with the
    /// function code sheets).
    /// </summary>
    public class Dialog_Initialization : Form
    {
        public enum FileType
        {
            INIT
        }

        public void AddComboBox_Type(int type) => throw new NotImplementedException();

        public bool InitDialog(bool customizable) => throw new NotImplementedException();

        public string FilePath { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public int InvTypeIndex => throw new NotImplementedException();

        public int SelectTikiIndex { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public int VoltageIndex { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public int CapacityIndex { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public bool InvTypeEnabled { set => throw new NotImplementedException(); }

        public string InvTypeString { set => throw new NotImplementedException(); }

        public string Message { set => throw new NotImplementedException(); }

        public bool ReadDateVisible { set => throw new NotImplementedException(); }
    }

    /// <summary>
    /// Function code > Set: new from initial data, open a file, or read the drive (filled with
    /// the function code sheets and their drive jobs).
    /// </summary>
    public class Dialog_FileOrAmp : Form
    {
        public enum AmpOrTouch
        {
            Amp,
            Touch
        }

        public enum Button
        {
            INIT_DATA,
            OPENBUTTON,
            CONNECT
        }

        public Dialog_FileOrAmp(AmpOrTouch mode, Form owner, bool usbRtuTP) => throw new NotImplementedException();

        public int ButtonState => throw new NotImplementedException();

        public bool CheckBox_CustomizableLogic { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public int ComboBox_INV_Target_index => throw new NotImplementedException();

        public void SetInvNum(int index) => throw new NotImplementedException();

        public void SetTargetInverterList(string[] list) => throw new NotImplementedException();
    }

    /// <summary>
    /// Function code > Set through a touch panel (filled with the function code sheets and their
    /// drive jobs).
    /// </summary>
    public class Dialog_FileOrTouch : Form
    {
        public byte ButtonState => throw new NotImplementedException();

        public int ComboBox_INV_Target_index => throw new NotImplementedException();

        public void SetInvNum(int index) => throw new NotImplementedException();

        public void SetTargetInverterList(string[] list) => throw new NotImplementedException();
    }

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
