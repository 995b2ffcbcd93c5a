using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// The project tree of a logic project (filled with the logic editor).
    /// </summary>
    public class CustomizableLogicTreeView : UserControl
    {
        public bool IsProjectLocked => throw new NotImplementedException();
    }

    /// <summary>
    /// A join between two symbols.
    /// </summary>
    public class CustomizableLogicConnectInfo
    {
        public enum Types
        {
            In,
            Out
        }
    }

    /// <summary>
    /// A symbol's master block setting.
    /// </summary>
    public class CustomizableLogicSymbolSetting
    {
        public string No { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A function block on the logic sheet (filled with the logic editor).
    /// </summary>
    public class CustomizableLogicLogicControl : UserControl
    {
        public int StepNo => throw new NotImplementedException();

        public CustomizableLogicSymbolSetting Setting => throw new NotImplementedException();

        public bool CheckCompleted => throw new NotImplementedException();

        public List<CustomizableLogicLogicControl> HiddenLogicControl => throw new NotImplementedException();

        public bool IsU04Enabled => throw new NotImplementedException();

        public bool IsU05Enabled => throw new NotImplementedException();

        public double Parameter1 => throw new NotImplementedException();

        public double Parameter2 => throw new NotImplementedException();

        public bool Parameter1IsFunCode => throw new NotImplementedException();

        public bool Parameter2IsFunCode => throw new NotImplementedException();

        public double Parameter1FunCodeH => throw new NotImplementedException();

        public double Parameter1FunCodeL => throw new NotImplementedException();

        public double Parameter2FunCodeH => throw new NotImplementedException();

        public double Parameter2FunCodeL => throw new NotImplementedException();

        public object GetConnectSymbol(CustomizableLogicConnectInfo.Types type, int index) => throw new NotImplementedException();

        public void CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList list) => throw new NotImplementedException();
    }

    /// <summary>
    /// An input or output symbol on the logic sheet (filled with the logic editor).
    /// </summary>
    public class CustomizableLogicInOutControl : UserControl
    {
        public enum SymbolDetailTypes
        {
            In,
            InStore,
            Out
        }

        public SymbolDetailTypes SymbolDetailType => throw new NotImplementedException();

        public string InOutNo => throw new NotImplementedException();

        public bool IsCustomizeLogicSignal => throw new NotImplementedException();

        public CustomizableLogicKisyuIni KisyuIni => throw new NotImplementedException();

        public int OutputSelection => throw new NotImplementedException();

        public int DigitalOutIndex => throw new NotImplementedException();

        public int AnalogOutIndex => throw new NotImplementedException();

        private CustomizableLogicInOutPropertyDialog CreateInOutPropertyDialog() => throw new NotImplementedException();
    }

    /// <summary>
    /// The property page of an input or output symbol (filled with the logic editor).
    /// </summary>
    public class CustomizableLogicInOutPropertyControl : UserControl
    {
        private TextBox textBox_Name;

        private void SetInOutName() => throw new NotImplementedException();
    }

    /// <summary>
    /// The property dialog of an input or output symbol (filled with the logic editor).
    /// </summary>
    public class CustomizableLogicInOutPropertyDialog : Form
    {
    }

    public class CustomizableLogicInputPropertyDialog : CustomizableLogicInOutPropertyDialog
    {
        private CustomizableLogicInOutPropertyControl inoutPropertyControl;
    }

    public class CustomizableLogicOutputPropertyDialog : CustomizableLogicInOutPropertyDialog
    {
        private CustomizableLogicInOutPropertyControl inoutPropertyControl;
    }
}
