using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// The project tree of a logic project: its model, inputs, steps and outputs. A click on a
    /// symbol's node selects the symbol on the sheet.
    /// </summary>
    public class CustomizableLogicTreeView : UserControl
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        public CustomizableLogicTreeView()
        {
            Controls.Add(tree);
            tree.AfterSelect += (sender, e) =>
            {
                CustomizableLogicSymbol symbol = e.Node.Tag as CustomizableLogicSymbol;
                if (symbol != null && e.Action != TreeViewAction.Unknown)
                {
                    symbol.Project.ShowSymbol(symbol);
                }
            };
        }

        /// <summary>
        /// A project opened from a read-only file: it is shown but not edited or saved.
        /// </summary>
        public bool IsProjectLocked { get; set; }

        public void Rebuild(CustomizableLogicForm project)
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();
            TreeNode root = tree.Nodes.Add(project.Text + (IsProjectLocked ? CustomizableLogicResources.Str_Locked : ""));
            if (project.InverterInfo != null && project.InverterInfo.Kisyu != null)
            {
                root.Text += "  " + project.InverterInfo.Kisyu.GetDisplayKisyuName() + " " + project.InverterInfo.FuncCodeSetVersion;
            }
            TreeNode inputs = root.Nodes.Add(CustomizableLogicResources.Str_TreeInputs);
            TreeNode steps = root.Nodes.Add(CustomizableLogicResources.Str_TreeSteps);
            TreeNode outputs = root.Nodes.Add(CustomizableLogicResources.Str_TreeOutputs);
            foreach (CustomizableLogicSymbol symbol in project.Symbols)
            {
                CustomizableLogicInOutControl inout = symbol as CustomizableLogicInOutControl;
                TreeNode parent = inout == null ? steps : inout.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out ? outputs : inputs;
                parent.Nodes.Add(new TreeNode(symbol.Caption) { Tag = symbol });
            }
            root.ExpandAll();
            tree.EndUpdate();
        }
    }

    /// <summary>
    /// A join from a symbol's output to an input of another symbol.
    /// </summary>
    public class CustomizableLogicConnectInfo
    {
        public enum Types
        {
            In,
            Out
        }

        public CustomizableLogicSymbol Source { get; set; }

        public CustomizableLogicSymbol Target { get; set; }

        public int InputIndex { get; set; }
    }

    /// <summary>
    /// A symbol's master block setting: block number as the step's function shows it, and name.
    /// </summary>
    public class CustomizableLogicSymbolSetting
    {
        public string No { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A symbol on the logic sheet: it is moved by dragging, its input pins (left) and output pin
    /// (right) are joined by clicking an output pin and then an input pin, a double click opens
    /// its properties and its menu deletes it.
    /// </summary>
    public abstract class CustomizableLogicSymbol : UserControl
    {
        protected const int PIN = 8;

        protected const int PIN_TOP = 26;

        protected const int PIN_PITCH = 18;

        private Point dragStart;

        private bool dragging;

        protected CustomizableLogicSymbol(CustomizableLogicForm project)
        {
            Project = project;
            DoubleBuffered = true;
            BackColor = Color.White;
            Width = 130;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(CustomizableLogicResources.Str_Properties, null, (sender, e) => ShowProperties());
            ContextMenuStrip.Items.Add(CustomizableLogicResources.Str_Delete, null, (sender, e) => Project.DeleteSymbol(this));
        }

        public CustomizableLogicForm Project { get; private set; }

        public abstract int InputCount { get; }

        public abstract bool HasOutput { get; }

        /// <summary>
        /// The symbol's text on the sheet, in the tree and in the search.
        /// </summary>
        public abstract string Caption { get; }

        public bool Selected { get; set; }

        /// <summary>
        /// Marked by a compare that found the drive's codes of the symbol different.
        /// </summary>
        public bool Differs { get; set; }

        /// <summary>
        /// The live value the monitor read last; null while no monitor runs.
        /// </summary>
        public string MonitorValue { get; set; }

        public abstract void ShowProperties();

        public Point InputPoint(int index)
        {
            return new Point(Left, Top + PIN_TOP + index * PIN_PITCH);
        }

        public Point OutputPoint
        {
            get { return new Point(Right, Top + PIN_TOP); }
        }

        public CustomizableLogicSymbol GetSource(int index)
        {
            CustomizableLogicConnectInfo join = Project.Joins.FirstOrDefault(item => item.Target == this && item.InputIndex == index);
            return join != null ? join.Source : null;
        }

        protected void FitHeight()
        {
            Height = PIN_TOP + Math.Max(1, InputCount) * PIN_PITCH + 4;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            int input = (e.Y - PIN_TOP + PIN_PITCH / 2) / PIN_PITCH;
            if (e.X < PIN * 2 && e.Y >= PIN_TOP - PIN_PITCH / 2 && input < InputCount)
            {
                Project.PinClicked(this, CustomizableLogicConnectInfo.Types.In, input);
            }
            else if (e.X > Width - PIN * 2 && HasOutput)
            {
                Project.PinClicked(this, CustomizableLogicConnectInfo.Types.Out, 0);
            }
            else
            {
                Project.SelectSymbol(this);
                dragStart = e.Location;
                dragging = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging && e.Button == MouseButtons.Left && (e.X != dragStart.X || e.Y != dragStart.Y))
            {
                Location = new Point(Math.Max(0, Left + e.X - dragStart.X), Math.Max(0, Top + e.Y - dragStart.Y));
                Project.SymbolMoved();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!Project.IsProjectLocked)
            {
                ShowProperties();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Color border = Differs ? Color.Red : Selected ? Color.Blue : Color.Black;
            using (Pen pen = new Pen(border, Selected || Differs ? 3 : 1))
            {
                g.DrawRectangle(pen, PIN, 1, Width - PIN * 2 - 1, Height - 3);
            }
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                g.DrawString(Caption, bold, Brushes.Black, new RectangleF(PIN + 3, 3, Width - PIN * 2 - 6, 16));
            }
            for (int i = 0; i < InputCount; i++)
            {
                g.FillRectangle(GetSource(i) != null ? Brushes.Black : Brushes.Orange, 0, PIN_TOP + i * PIN_PITCH - PIN / 2, PIN, PIN);
            }
            if (HasOutput)
            {
                g.FillRectangle(Brushes.Black, Width - PIN, PIN_TOP - PIN / 2, PIN, PIN);
            }
            if (MonitorValue != null)
            {
                g.DrawString(MonitorValue, Font, Brushes.DarkGreen, Width - PIN - 40, Height - 18);
            }
        }
    }

    /// <summary>
    /// A function block on the logic sheet: a step with its inputs and two parameters. A
    /// parameter that takes a function code's value makes a hidden step that reads the code.
    /// </summary>
    public class CustomizableLogicLogicControl : CustomizableLogicSymbol
    {
        /// <summary>
        /// The block of a hidden step: its input is its host's step (2000 + step for parameter 1,
        /// 3000 + step for parameter 2), input 2 is 100 and its parameters are the code's group
        /// (the letter's character code) and number.
        /// </summary>
        public static readonly CustomizableLogicMasterFb HiddenFb = new CustomizableLogicMasterFb { No = 100, Name = "Function code parameter", Inputs = 1, UseParameter1 = true, UseParameter2 = true };

        private readonly CustomizableLogicLogicControl host;

        public CustomizableLogicLogicControl(CustomizableLogicForm project, CustomizableLogicMasterFb fb)
            : this(project, fb, null)
        {
            HiddenLogicControl.Add(new CustomizableLogicLogicControl(project, HiddenFb, this));
            HiddenLogicControl.Add(new CustomizableLogicLogicControl(project, HiddenFb, this));
        }

        private CustomizableLogicLogicControl(CustomizableLogicForm project, CustomizableLogicMasterFb fb, CustomizableLogicLogicControl host)
            : base(project)
        {
            Fb = fb;
            this.host = host;
            Setting = new CustomizableLogicSymbolSetting { No = fb.No.ToString("D4"), Name = fb.Name };
            Parameter1Code = "";
            Parameter2Code = "";
            FitHeight();
        }

        public CustomizableLogicMasterFb Fb { get; private set; }

        /// <summary>
        /// The step number; -1 until the steps are numbered.
        /// </summary>
        public int StepNo { get; set; } = -1;

        public CustomizableLogicSymbolSetting Setting { get; private set; }

        public override int InputCount
        {
            get { return Fb.Inputs; }
        }

        public override bool HasOutput
        {
            get { return true; }
        }

        public override string Caption
        {
            get { return (StepNo > 0 ? "[" + StepNo + "] " : "") + Fb.Name; }
        }

        public bool CheckCompleted
        {
            get { return Enumerable.Range(0, InputCount).All(i => GetSource(i) != null); }
        }

        /// <summary>
        /// The hidden steps of parameter 1 and 2 (used while the parameter is a function code).
        /// </summary>
        public List<CustomizableLogicLogicControl> HiddenLogicControl { get; } = new List<CustomizableLogicLogicControl>();

        public bool IsU04Enabled
        {
            get { return Fb.UseParameter1; }
        }

        public bool IsU05Enabled
        {
            get { return Fb.UseParameter2; }
        }

        public double Parameter1 { get; set; }

        public double Parameter2 { get; set; }

        /// <summary>
        /// The function code whose value parameter 1 takes (U171 and the like); "" for a value.
        /// </summary>
        public string Parameter1Code { get; set; }

        public string Parameter2Code { get; set; }

        public bool Parameter1IsFunCode
        {
            get { return Fb.Parameter1IsFunCode && Parameter1Code != ""; }
        }

        public bool Parameter2IsFunCode
        {
            get { return Fb.Parameter2IsFunCode && Parameter2Code != ""; }
        }

        private static double CodeGroup(string code)
        {
            return code.Length > 0 ? code[0] : 0;
        }

        private static double CodeNumber(string code)
        {
            int number;
            return code.Length > 1 && int.TryParse(code.Substring(1), out number) ? number : 0;
        }

        public double Parameter1FunCodeH
        {
            get { return CodeGroup(Parameter1Code); }
        }

        public double Parameter1FunCodeL
        {
            get { return CodeNumber(Parameter1Code); }
        }

        public double Parameter2FunCodeH
        {
            get { return CodeGroup(Parameter2Code); }
        }

        public double Parameter2FunCodeL
        {
            get { return CodeNumber(Parameter2Code); }
        }

        /// <summary>
        /// The symbol joined to input index (In), or the index-th symbol the output feeds (Out).
        /// </summary>
        public object GetConnectSymbol(CustomizableLogicConnectInfo.Types type, int index)
        {
            if (type == CustomizableLogicConnectInfo.Types.In)
            {
                return GetSource(index);
            }
            return Project.Joins.Where(join => join.Source == this).Select(join => join.Target).ElementAtOrDefault(index);
        }

        /// <summary>
        /// The value an input of a step takes for its source: an input signal's value, 2000 + the
        /// step of a block, 0 when nothing is joined.
        /// </summary>
        public static ushort InputValue(CustomizableLogicSymbol source)
        {
            CustomizableLogicLogicControl block = source as CustomizableLogicLogicControl;
            if (block != null)
            {
                return (ushort)(block.StepNo > 0 ? CustomizableLogicKisyuIni.STEP_OUTPUT_BASE + block.StepNo : 0);
            }
            CustomizableLogicInOutControl inout = source as CustomizableLogicInOutControl;
            ushort value;
            return inout != null && ushort.TryParse(inout.InOutNo, out value) ? value : (ushort)0;
        }

        /// <summary>
        /// Adds the step's five codes (function, input 1, input 2, parameter 1, parameter 2; a
        /// parameter in the define file's format); nothing before the step is numbered.
        /// </summary>
        public void CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList list)
        {
            if (StepNo < 1)
            {
                return;
            }
            int first = (StepNo - 1) * 5 + 1;
            list.Add(first, (ushort)Fb.No);
            if (host != null)
            {
                bool second = host.HiddenLogicControl.IndexOf(this) == 1;
                list.Add(first + 1, (ushort)(host.StepNo + (second ? 3000 : 2000)));
                list.Add(first + 2, 100);
                list.Add(first + 3, (ushort)(second ? host.Parameter2FunCodeH : host.Parameter1FunCodeH));
                list.Add(first + 4, (ushort)(second ? host.Parameter2FunCodeL : host.Parameter1FunCodeL));
                return;
            }
            list.Add(first + 1, InputValue(GetSource(0)));
            list.Add(first + 2, InputValue(GetSource(1)));
            list.Add(first + 3, Project.ParameterRaw(first + 3, IsU04Enabled && !Parameter1IsFunCode ? Parameter1 : 0));
            list.Add(first + 4, Project.ParameterRaw(first + 4, IsU05Enabled && !Parameter2IsFunCode ? Parameter2 : 0));
        }

        /// <summary>
        /// The block's parameters: a value, or (where the block allows it) a function code.
        /// </summary>
        public override void ShowProperties()
        {
            using (Form dialog = new Form())
            {
                Common.MakeDialog(dialog, Fb.Name, new Size(360, 145));
                Common.AddOkCancel(dialog);
                dialog.StartPosition = FormStartPosition.CenterParent;
                List<Func<string>> errors = new List<Func<string>>();
                List<Action> apply = new List<Action>();
                AddParameterRow(dialog, 0, Fb.UseParameter1, Fb.Parameter1IsFunCode, Parameter1, Parameter1Code, errors, apply, (value, code) => { Parameter1 = value; Parameter1Code = code; });
                AddParameterRow(dialog, 1, Fb.UseParameter2, Fb.Parameter2IsFunCode, Parameter2, Parameter2Code, errors, apply, (value, code) => { Parameter2 = value; Parameter2Code = code; });
                dialog.FormClosing += (sender, e) =>
                {
                    string error = dialog.DialogResult == DialogResult.OK ? errors.Select(check => check()).FirstOrDefault(text => text != null) : null;
                    if (error != null)
                    {
                        Common.dispWarning(error);
                        e.Cancel = true;
                    }
                };
                Project.StepDialogOpen = true;
                try
                {
                    bool code1 = Parameter1IsFunCode;
                    bool code2 = Parameter2IsFunCode;
                    if (dialog.ShowDialog(Project) == DialogResult.OK)
                    {
                        apply.ForEach(action => action());
                        // A parameter that turns into a function code, or back, adds or drops a
                        // hidden step, so the steps need numbering again.
                        Project.SymbolChanged(this, code1 != Parameter1IsFunCode || code2 != Parameter2IsFunCode);
                    }
                }
                finally
                {
                    Project.StepDialogOpen = false;
                }
            }
        }

        private void AddParameterRow(Form dialog, int row, bool used, bool canBeCode, double value, string code, List<Func<string>> errors, List<Action> apply, Action<double, string> set)
        {
            int y = 15 + row * 45;
            dialog.Controls.Add(new Label { Text = string.Format(CustomizableLogicResources.Str_Parameter, row + 1), Location = new Point(10, y + 3), AutoSize = true });
            TextBox text = new TextBox { Text = value.ToString(CultureInfo.InvariantCulture), Location = new Point(100, y), Width = 80, Enabled = used, Name = "textBox_Parameter" + (row + 1) };
            ComboBox codes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, y), Width = 140, Enabled = used && canBeCode };
            codes.Items.Add(CustomizableLogicResources.Str_Value);
            codes.Items.AddRange(Project.KisyuIni.UserFunctionSetting.Codes.ToArray());
            codes.SelectedIndex = Math.Max(0, codes.Items.IndexOf(code));
            codes.SelectedIndexChanged += (sender, e) => text.Enabled = used && codes.SelectedIndex == 0;
            text.Enabled = used && codes.SelectedIndex == 0;
            dialog.Controls.AddRange(new Control[] { text, codes });
            if (!used)
            {
                return;
            }
            double min = Project.ParameterLimit(row, false);
            double max = Project.ParameterLimit(row, true);
            errors.Add(() =>
            {
                double number;
                bool ok = codes.SelectedIndex > 0 || (double.TryParse(text.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number >= min && number <= max);
                return ok ? null : string.Format(CustomizableLogicResources.Msg_ParameterRange, row + 1, min, max);
            });
            apply.Add(() => set(codes.SelectedIndex > 0 ? 0 : double.Parse(text.Text, CultureInfo.InvariantCulture), codes.SelectedIndex > 0 ? (string)codes.SelectedItem : ""));
        }
    }

    /// <summary>
    /// An input signal or a logic output on the logic sheet.
    /// </summary>
    public class CustomizableLogicInOutControl : CustomizableLogicSymbol
    {
        public enum SymbolDetailTypes
        {
            In,
            InStore,
            Out
        }

        public CustomizableLogicInOutControl(CustomizableLogicForm project, SymbolDetailTypes type)
            : base(project)
        {
            SymbolDetailType = type;
            Description = "";
            if (type == SymbolDetailTypes.Out)
            {
                OutputSelection = 1;
            }
            else
            {
                InOutNo = KisyuIni.InputList.Count > 0 ? KisyuIni.InputList[0].Key : "0";
            }
            FitHeight();
        }

        public SymbolDetailTypes SymbolDetailType { get; private set; }

        /// <summary>
        /// An input's value (as the step inputs take it), or a logic output's code.
        /// </summary>
        public string InOutNo { get; set; }

        /// <summary>
        /// The user's description; the signal's name when empty.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// An input that a terminal assigned to the logic gives.
        /// </summary>
        public bool IsCustomizeLogicSignal
        {
            get { return SymbolDetailType != SymbolDetailTypes.Out && KisyuIni.InputCodeMap.ContainsKey(InOutNo); }
        }

        public CustomizableLogicKisyuIni KisyuIni
        {
            get { return Project.KisyuIni; }
        }

        private int outputSelection;

        /// <summary>
        /// The logic output (CLO 1, 2, ...) of an output symbol.
        /// </summary>
        public int OutputSelection
        {
            get { return outputSelection; }
            set
            {
                outputSelection = value;
                InOutNo = value >= 1 && value <= KisyuIni.OutputCodes.Count ? KisyuIni.OutputCodes[value - 1] : "";
            }
        }

        /// <summary>
        /// The terminal an output drives in the model's digital or analog list; -1 for none.
        /// </summary>
        public int DigitalOutIndex { get; set; } = -1;

        public int AnalogOutIndex { get; set; } = -1;

        public override int InputCount
        {
            get { return SymbolDetailType == SymbolDetailTypes.Out ? 1 : 0; }
        }

        public override bool HasOutput
        {
            get { return SymbolDetailType != SymbolDetailTypes.Out; }
        }

        public string SignalName
        {
            get
            {
                if (SymbolDetailType == SymbolDetailTypes.Out)
                {
                    string terminal = DigitalOutIndex >= 0 ? " > " + KisyuIni.DigitalList[DigitalOutIndex].Key : AnalogOutIndex >= 0 ? " > " + KisyuIni.AnalogList[AnalogOutIndex].Key : "";
                    return string.Format(CustomizableLogicResources.OutputSelection_Cl_Format, OutputSelection) + terminal;
                }
                return KisyuIni.InputName(InOutNo);
            }
        }

        public override string Caption
        {
            get { return Description != "" ? Description : SignalName; }
        }

        private CustomizableLogicInOutPropertyDialog CreateInOutPropertyDialog()
        {
            if (SymbolDetailType == SymbolDetailTypes.Out)
            {
                return new CustomizableLogicOutputPropertyDialog(this);
            }
            return new CustomizableLogicInputPropertyDialog(this);
        }

        public override void ShowProperties()
        {
            using (CustomizableLogicInOutPropertyDialog dialog = CreateInOutPropertyDialog())
            {
                if (dialog.ShowDialog(Project) == DialogResult.OK)
                {
                    Project.SymbolChanged(this, true);
                }
            }
        }
    }

    /// <summary>
    /// The property page of an input or output symbol: the signal (an output's logic output and
    /// terminal) and the description.
    /// </summary>
    public class CustomizableLogicInOutPropertyControl : UserControl
    {
        private readonly CustomizableLogicInOutControl symbol;

        private readonly ComboBox comboBox_Signal = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 10), Width = 200 };

        private readonly NumericUpDown numericUpDown_Output = new NumericUpDown { Location = new Point(110, 40), Width = 60, Minimum = 1 };

        private TextBox textBox_Name = new TextBox { Location = new Point(110, 70), Width = 200 };

        public CustomizableLogicInOutPropertyControl(CustomizableLogicInOutControl symbol)
        {
            this.symbol = symbol;
            Size = new Size(330, 100);
            CustomizableLogicKisyuIni ini = symbol.KisyuIni;
            bool output = symbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out;
            Controls.Add(new Label { Text = output ? CustomizableLogicResources.Str_Terminal : CustomizableLogicResources.Str_Signal, Location = new Point(5, 13), AutoSize = true });
            Controls.Add(new Label { Text = CustomizableLogicResources.Str_Description, Location = new Point(5, 73), AutoSize = true });
            Controls.AddRange(new Control[] { comboBox_Signal, textBox_Name });
            if (output)
            {
                Controls.Add(new Label { Text = CustomizableLogicResources.Str_LogicOutput, Location = new Point(5, 43), AutoSize = true });
                Controls.Add(numericUpDown_Output);
                numericUpDown_Output.Maximum = Math.Max(1, ini.OutputCodes.Count);
                numericUpDown_Output.Value = Math.Min(numericUpDown_Output.Maximum, Math.Max(1, symbol.OutputSelection));
                comboBox_Signal.Items.Add(CustomizableLogicResources.Str_None);
                comboBox_Signal.Items.AddRange(ini.DigitalList.Concat(ini.AnalogList).Select(entry => (object)entry.Key).ToArray());
                comboBox_Signal.SelectedIndex = symbol.DigitalOutIndex >= 0 ? symbol.DigitalOutIndex + 1 : symbol.AnalogOutIndex >= 0 ? ini.DigitalList.Count + symbol.AnalogOutIndex + 1 : 0;
            }
            else
            {
                comboBox_Signal.Items.AddRange(ini.InputList.Select(entry => (object)entry.Value).ToArray());
                comboBox_Signal.SelectedIndex = Math.Max(0, ini.InputList.FindIndex(entry => entry.Key == symbol.InOutNo));
            }
        }

        /// <summary>
        /// Shows the symbol's description, or its signal's name when it has none.
        /// </summary>
        private void SetInOutName()
        {
            textBox_Name.Text = symbol.Caption;
        }

        /// <summary>
        /// Sets the page's choices on the symbol; a description left as the signal's name stays
        /// empty so that it follows the signal.
        /// </summary>
        public void Apply()
        {
            CustomizableLogicKisyuIni ini = symbol.KisyuIni;
            bool followsSignal = symbol.Description == "" && textBox_Name.Text == symbol.Caption;
            if (symbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out)
            {
                int choice = comboBox_Signal.SelectedIndex - 1;
                symbol.OutputSelection = (int)numericUpDown_Output.Value;
                symbol.DigitalOutIndex = choice >= 0 && choice < ini.DigitalList.Count ? choice : -1;
                symbol.AnalogOutIndex = choice >= ini.DigitalList.Count ? choice - ini.DigitalList.Count : -1;
            }
            else if (comboBox_Signal.SelectedIndex >= 0)
            {
                symbol.InOutNo = ini.InputList[comboBox_Signal.SelectedIndex].Key;
            }
            symbol.Description = followsSignal || textBox_Name.Text == symbol.SignalName ? "" : textBox_Name.Text.Trim();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetInOutName();
        }
    }

    /// <summary>
    /// The property dialog of an input or output symbol: its page with OK and Cancel.
    /// </summary>
    public class CustomizableLogicInOutPropertyDialog : Form
    {
        protected CustomizableLogicInOutPropertyDialog(CustomizableLogicInOutPropertyControl page, string title)
        {
            Controls.Add(page);
            Common.MakeDialog(this, title, new Size(340, 145));
            Common.AddOkCancel(this);
            StartPosition = FormStartPosition.CenterParent;
            FormClosed += (sender, e) =>
            {
                if (DialogResult == DialogResult.OK)
                {
                    page.Apply();
                }
            };
        }
    }

    public class CustomizableLogicInputPropertyDialog : CustomizableLogicInOutPropertyDialog
    {
        private CustomizableLogicInOutPropertyControl inoutPropertyControl;

        public CustomizableLogicInputPropertyDialog(CustomizableLogicInOutControl symbol)
            : this(new CustomizableLogicInOutPropertyControl(symbol))
        {
        }

        private CustomizableLogicInputPropertyDialog(CustomizableLogicInOutPropertyControl page)
            : base(page, CustomizableLogicResources.Str_InputSignal)
        {
            inoutPropertyControl = page;
        }
    }

    public class CustomizableLogicOutputPropertyDialog : CustomizableLogicInOutPropertyDialog
    {
        private CustomizableLogicInOutPropertyControl inoutPropertyControl;

        public CustomizableLogicOutputPropertyDialog(CustomizableLogicInOutControl symbol)
            : this(new CustomizableLogicInOutPropertyControl(symbol))
        {
        }

        private CustomizableLogicOutputPropertyDialog(CustomizableLogicInOutPropertyControl page)
            : base(page, CustomizableLogicResources.Str_LogicOutput)
        {
            inoutPropertyControl = page;
        }
    }
}
