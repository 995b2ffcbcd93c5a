/*
 * Hosts one logic project: a project tree, a scrolling sheet panel that holds the symbol controls,
 * and an output log. Edits go through PlaceSymbol, PinClicked, Connect and DeleteSymbol, which
 * keep Symbols, Joins and the panel's controls in step and end in SymbolChanged. SymbolChanged
 * marks the project modified, drops the cached function codes and, after a structural change, the
 * step numbers. NumberSteps orders the blocks so that feeders come first, and CollectFunctionCodes
 * walks every step slot of the model and every logic output to build the list that compare, write
 * and export use. Projects are saved and opened as XML, printed, and searched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VGX_LOADER
{
    /// <summary>
    /// A customizable logic project: project tree, output window and logic sheet. Symbols are
    /// placed from the toolbox, joined output to input, numbered into steps in signal order and
    /// turned into the drive's function codes; the project is saved as a .cml file (XML).
    /// </summary>
    public partial class CustomizableLogicForm : Form, ICustomizableLogicLogger
    {
        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised after anything that can change which commands are available, so the host can read
        /// the Can... properties again.
        /// </summary>
        public event UIMaskChangeEventHandler UIMaskChange;

        private CustomizableLogicTreeView treeView;

        private readonly SplitContainer splitContainer_Main = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };

        private readonly SplitContainer splitContainer_Sheet = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, FixedPanel = FixedPanel.Panel2 };

        private readonly Panel panel_Sheet = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.WhiteSmoke };

        private readonly TextBox textBox_Output = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window };

        /// <summary>
        /// Shared by all instances and never decreased, so each new window gets a higher number
        /// than every earlier one.
        /// </summary>
        private static int formCount;

        private readonly int mdiFormNo;

        private WrapFuncCodeCollection funcCodeCollection;

        /// <summary>
        /// Empty until the project is saved or opened. An empty path makes Save ask for one.
        /// </summary>
        private string filePath = "";

        /// <summary>
        /// Set by every edit, numbering and successful write to the drive. Cleared only by a
        /// successful WriteFile or Open. CanClose prompts while it is set.
        /// </summary>
        private bool modified;

        /// <summary>
        /// The step numbers follow the symbols and joins as they are now.
        /// </summary>
        private bool stepNoValid;

        /// <summary>
        /// The function codes AssignFunctionCode computed; null after a change.
        /// </summary>
        private CustomizableLogicInverterFunctionCodeList functionCodes;

        /// <summary>
        /// The symbol whose output pin was clicked, waiting for an input pin.
        /// </summary>
        private CustomizableLogicSymbol pendingSource;

        /// <summary>
        /// A new project starts at version 1 with low part 0. Open replaces both parts from the
        /// file, and only WriteToInverter advances the low part.
        /// </summary>
        private int logicVersionHigh = 1;

        private int logicVersionLow;

        public CustomizableLogicForm(bool bNew, CustomizableLogicInverterInfo inverterInfo)
        {
            // The first form gets number 0, and its title shows 1.
            mdiFormNo = formCount++;
            Text = string.Format(CustomizableLogicResources.Str_LogicWindow, mdiFormNo + 1);
            Size = new Size(900, 620);
            KeyPreview = true;
            treeView = new CustomizableLogicTreeView { Dock = DockStyle.Fill };
            splitContainer_Sheet.Panel1.Controls.Add(panel_Sheet);
            splitContainer_Sheet.Panel2.Controls.Add(textBox_Output);
            splitContainer_Main.Panel1.Controls.Add(treeView);
            splitContainer_Main.Panel2.Controls.Add(splitContainer_Sheet);
            Controls.Add(splitContainer_Main);
            // Joins are painted on the panel, behind the symbol controls. Passing the scroll
            // position as the offset makes Shift leave the points unchanged.
            panel_Sheet.Paint += (sender, e) => DrawJoins(e.Graphics, panel_Sheet.AutoScrollPosition, 1F);
            panel_Sheet.MouseDown += (sender, e) =>
            {
                // A click on the empty sheet cancels a join in progress and clears the selection.
                pendingSource = null;
                SelectSymbol(null);
            };
            // Scrolling moves the symbol controls, so the joins painted on the panel must be
            // redrawn.
            panel_Sheet.Scroll += (sender, e) => panel_Sheet.Invalidate();
            InitializeMonitor();
            // Only a new project takes its model here. An opened project sets its model in Open,
            // from the file.
            if (bNew)
            {
                SetInverter(inverterInfo);
            }
            treeView.Rebuild(this);
        }

        private static IEnumerable<CustomizableLogicForm> OpenForms
        {
            // A list snapshot of Application.OpenForms, so the static helpers iterate a fixed
            // collection.
            get { return Application.OpenForms.OfType<CustomizableLogicForm>().ToList(); }
        }

        public static bool IsMonitoringFormExists()
        {
            return OpenForms.Any(form => form.IsMonitoring);
        }

        public static bool IsStepNoSettingDialogOpeningFormExists()
        {
            return OpenForms.Any(form => form.IsStepNoSettingDialogOpening);
        }

        public static bool IsUserFunctionDialogOpeningFormExists()
        {
            return OpenForms.Any(form => CustomizableLogicUserFunctionDialog.FindOpenForm(form) != null);
        }

        /// <summary>
        /// Asks each open project to close (a changed one asks to save); false when one refuses.
        /// </summary>
        public static bool CanCloseAllForms()
        {
            // All stops at the first refusal; the forms after it are not asked.
            return OpenForms.All(form => form.CanClose());
        }

        public static void StopAllMonitor()
        {
            foreach (CustomizableLogicForm form in OpenForms)
            {
                if (form.IsMonitoring)
                {
                    // StartStopMonitor toggles, so it is called only for forms that are
                    // monitoring, to stop them.
                    form.StartStopMonitor();
                }
            }
        }

        /// <summary>
        /// U00 start/stop needs a checked station of the connection table to send to.
        /// </summary>
        public static bool IsEnableCuslogStartStop()
        {
            return API.ConnectTable.dataLines.Any(line => line.bCheck);
        }

        /// <summary>
        /// Placement order. Saving numbers the symbols by this order, and search wraps around it.
        /// </summary>
        public List<CustomizableLogicSymbol> Symbols { get; } = new List<CustomizableLogicSymbol>();

        public List<CustomizableLogicConnectInfo> Joins { get; } = new List<CustomizableLogicConnectInfo>();

        /// <summary>
        /// A block's settings dialog is open.
        /// </summary>
        internal bool StepDialogOpen { get; set; }

        public bool IsStepNoSettingDialogOpening
        {
            get { return StepDialogOpen; }
        }

        public CustomizableLogicInverterInfo InverterInfo { get; private set; }

        public CustomizableLogicKisyuIni KisyuIni { get; private set; }

        public int MdiFormNo
        {
            get { return mdiFormNo; }
        }

        public bool IsFunctionCodeCollectionReaded
        {
            get { return funcCodeCollection != null; }
        }

        public bool IsProjectLocked
        {
            get { return treeView.IsProjectLocked; }
        }

        /// <summary>
        /// The toolbox may show for this project: it is not locked.
        /// </summary>
        public bool IsToolBoxVisible
        {
            get { return !IsProjectLocked; }
        }

        public bool ProjectWindowVisible
        {
            get { return !splitContainer_Main.Panel1Collapsed; }
            set
            {
                splitContainer_Main.Panel1Collapsed = !value;
                RaiseUIMaskChange();
            }
        }

        public bool OutputWindowVisible
        {
            get { return !splitContainer_Sheet.Panel2Collapsed; }
            set
            {
                splitContainer_Sheet.Panel2Collapsed = !value;
                RaiseUIMaskChange();
            }
        }

        private List<CustomizableLogicLogicControl> Blocks
        {
            // A fresh list on each read. NumberSteps removes blocks from its copy without touching
            // Symbols.
            get { return Symbols.OfType<CustomizableLogicLogicControl>().ToList(); }
        }

        /// <summary>
        /// The blocks and the hidden steps that have step numbers.
        /// </summary>
        private List<CustomizableLogicLogicControl> Steps
        {
            // Hidden steps come after all blocks. Entries with a step number of 0 or below are
            // left out.
            get { return Blocks.Concat(Blocks.SelectMany(block => block.HiddenLogicControl)).Where(step => step.StepNo > 0).ToList(); }
        }

        private List<CustomizableLogicInOutControl> Outputs
        {
            get { return Symbols.OfType<CustomizableLogicInOutControl>().Where(symbol => symbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out).ToList(); }
        }

        public bool CanAssignStepNo
        {
            // Numbering is refused while monitoring, since the live values follow the step
            // numbers.
            get { return !IsProjectLocked && !IsMonitoring && Blocks.Count > 0; }
        }

        public bool CanAssignFunctionCode
        {
            // Computing codes needs valid step numbers; CollectFunctionCodes places each step by
            // its number.
            get { return !IsProjectLocked && stepNoValid && Blocks.Count > 0; }
        }

        public bool CanShowSearchDialog
        {
            get { return Symbols.Count > 0; }
        }

        /// <summary>
        /// Symbols of kind T; with inStepOrder, blocks come in their step order.
        /// </summary>
        public List<T> GetProjectSymbolList<T>(bool inStepOrder)
        {
            IEnumerable<CustomizableLogicSymbol> symbols = Symbols;
            if (inStepOrder)
            {
                // OrderBy is stable, so equal keys keep placement order. Every non-block sorts
                // with key 0.
                symbols = symbols.OrderBy(symbol => symbol is CustomizableLogicLogicControl ? ((CustomizableLogicLogicControl)symbol).StepNo : 0);
            }
            return symbols.OfType<T>().ToList();
        }

        public void WriteLog(string message)
        {
            // Each entry is stamped with the local time, followed by two spaces.
            textBox_Output.AppendText(DateTime.Now.ToString("HH:mm:ss") + "  " + message + Environment.NewLine);
        }

        private void RaiseUIMaskChange()
        {
            if (UIMaskChange != null)
            {
                UIMaskChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the project's model: its logic ini and its define file's function-code data.
        /// </summary>
        private void SetInverter(CustomizableLogicInverterInfo inverterInfo)
        {
            // The project keeps its own CustomizableLogicInverterInfo, filled by CopyFrom, instead
            // of the caller's object.
            InverterInfo = new CustomizableLogicInverterInfo();
            InverterInfo.CopyFrom(inverterInfo);
            KisyuIni = CustomizableLogicKisyuIni.Load(InverterInfo.Kisyu.Name);
            string defineFile = InverterInfo.DefineFilePath;
            // The function-code data opens only when the ini loaded, lists the model's
            // function-code set version, and a define file path is given. Otherwise
            // funcCodeCollection stays null, IsFunctionCodeCollectionReaded is false, and Open
            // stops with a warning.
            if (KisyuIni != null && KisyuIni.Versions.Contains(InverterInfo.FuncCodeSetVersion) && defineFile != "")
            {
                funcCodeCollection = CustomizableLogicGlobal.OpenFuncCodeCollection(defineFile, this);
            }
        }

        /// <summary>
        /// A parameter's raw drive data in the format of its code (U04, U09, ...).
        /// </summary>
        public ushort ParameterRaw(int funcNo, double value)
        {
            // funcNo 4 looks up U04. A code missing from the define data passes format 0 to ToRaw.
            WrapFuncCode code = funcCodeCollection.getFuncCode("U" + funcNo.ToString("D2"));
            return CustomizableLogicUserFunctionCodeList.ToRaw(value, code != null ? code.getDataFormat() : (ushort)0);
        }

        /// <summary>
        /// The lowest or highest value of parameter 1 (row 0) or 2 (row 1) of a step.
        /// </summary>
        public double ParameterLimit(int row, bool max)
        {
            // Row 0 reads U04 and any other row reads U05. A code missing from the define data
            // gives 0 for both limits.
            WrapFuncCode code = funcCodeCollection.getFuncCode(row == 0 ? "U04" : "U05");
            return code == null ? 0 : max ? code.getMaxValue() : code.getMinValue();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The project pane is a quarter of the client width, kept between 50 and 220: a width
            // of 800 gives 200, 1000 gives 220, and 120 gives 50.
            splitContainer_Main.SplitterDistance = Math.Min(220, Math.Max(50, ClientSize.Width / 4));
            // Leaves about 120 pixels to the output window and at least 50 to the sheet.
            splitContainer_Sheet.SplitterDistance = Math.Max(50, splitContainer_Sheet.Height - 120);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // KeyPreview lets the form see Delete even while a symbol control has focus.
            CustomizableLogicSymbol selected = Symbols.FirstOrDefault(symbol => symbol.Selected);
            if (e.KeyCode == Keys.Delete && selected != null)
            {
                DeleteSymbol(selected);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close by the user asks to save here; other close reasons close without this
            // prompt.
            if (e.CloseReason == CloseReason.UserClosing && !CanClose())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The monitor timer stops before the form closes. The function-code collection is
            // closed after base handling.
            StopMonitorTimer();
            base.OnFormClosed(e);
            CustomizableLogicGlobal.CloseFuncCodeCollection(this);
        }

        /// <summary>
        /// True when the project may close: it is unchanged, or the user saved it or chose not to.
        /// </summary>
        public bool CanClose()
        {
            // A locked project never asks to save, even when changed.
            if (!modified || IsProjectLocked)
            {
                return true;
            }
            switch (Common.dispInfoYesNoCancel(string.Format(CustomizableLogicResources.Msg_SaveChanged, Text)))
            {
                case DialogResult.Yes:
                    // Save returns false when the user cancels the file dialog or writing fails,
                    // and the form then stays open.
                    return Save(false);
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        // Editing.

        /// <summary>
        /// Places a toolbox item: a master block, or an input or output symbol.
        /// </summary>
        public CustomizableLogicSymbol PlaceSymbol(object item)
        {
            // Nothing can be placed on a locked project or before the model's ini has loaded.
            if (IsProjectLocked || KisyuIni == null)
            {
                return null;
            }
            CustomizableLogicMasterFb fb = item as CustomizableLogicMasterFb;
            // item must be either a CustomizableLogicMasterFb or a boxed SymbolDetailTypes value;
            // the cast relies on it.
            CustomizableLogicSymbol symbol = fb != null
                ? (CustomizableLogicSymbol)new CustomizableLogicLogicControl(this, fb)
                : new CustomizableLogicInOutControl(this, (CustomizableLogicInOutControl.SymbolDetailTypes)item);
            AddSymbol(symbol, FreeLocation(symbol.Size));
            // Placing is a structural change, so the step numbers become stale.
            SymbolChanged(symbol, true);
            ShowSymbol(symbol);
            return symbol;
        }

        private void AddSymbol(CustomizableLogicSymbol symbol, Point location)
        {
            // location is in sheet coordinates. Adding the scroll position, which is negative when
            // scrolled, converts it to the panel's client coordinates. With scroll (0, -300),
            // sheet point (20, 400) becomes (20, 100). SheetLocation does the reverse.
            symbol.Location = new Point(location.X + panel_Sheet.AutoScrollPosition.X, location.Y + panel_Sheet.AutoScrollPosition.Y);
            Symbols.Add(symbol);
            panel_Sheet.Controls.Add(symbol);
        }

        /// <summary>
        /// A symbol's place on the sheet, apart from the scrolling.
        /// </summary>
        private Point SheetLocation(CustomizableLogicSymbol symbol)
        {
            return new Point(symbol.Left - panel_Sheet.AutoScrollPosition.X, symbol.Top - panel_Sheet.AutoScrollPosition.Y);
        }

        /// <summary>
        /// The first free place on the sheet's grid, row by row.
        /// </summary>
        private Point FreeLocation(Size size)
        {
            // A grid of four columns 160 apart and rows 110 apart, starting at (20, 20): slot 5 is
            // (180, 130). The loop has no bound and returns the first slot that overlaps no
            // symbol.
            for (int i = 0; ; i++)
            {
                Rectangle place = new Rectangle(20 + (i % 4) * 160, 20 + (i / 4) * 110, size.Width, size.Height);
                if (!Symbols.Any(symbol => new Rectangle(SheetLocation(symbol), symbol.Size).IntersectsWith(place)))
                {
                    return place.Location;
                }
            }
        }

        /// <summary>
        /// An output pin, then an input pin joins them; an input pin alone removes its join.
        /// </summary>
        public void PinClicked(CustomizableLogicSymbol symbol, CustomizableLogicConnectInfo.Types type, int index)
        {
            if (IsProjectLocked)
            {
                return;
            }
            // An output pin only remembers its symbol. DrawJoins circles that pin in red until an
            // input pin is chosen.
            if (type == CustomizableLogicConnectInfo.Types.Out)
            {
                pendingSource = symbol;
                WriteLog(string.Format(CustomizableLogicResources.Log_ClickInputPin, symbol.Caption));
                panel_Sheet.Invalidate();
            }
            else if (pendingSource != null && pendingSource != symbol)
            {
                Connect(pendingSource, symbol, index);
                pendingSource = null;
            }
            else if (symbol.GetSource(index) != null)
            {
                // With nothing pending, clicking a joined input removes that join. Clicking an
                // unjoined input does nothing.
                Joins.RemoveAll(join => join.Target == symbol && join.InputIndex == index);
                WriteLog(string.Format(CustomizableLogicResources.Log_RemovedJoin, index + 1, symbol.Caption));
                SymbolChanged(symbol, true);
            }
        }

        public void Connect(CustomizableLogicSymbol source, CustomizableLogicSymbol target, int inputIndex)
        {
            // An input takes at most one join, so any join on this input is replaced. An output
            // may feed many inputs.
            Joins.RemoveAll(join => join.Target == target && join.InputIndex == inputIndex);
            Joins.Add(new CustomizableLogicConnectInfo { Source = source, Target = target, InputIndex = inputIndex });
            SymbolChanged(target, true);
        }

        public void DeleteSymbol(CustomizableLogicSymbol symbol)
        {
            if (IsProjectLocked)
            {
                return;
            }
            // Joins to and from the symbol go first, so no join refers to the disposed control.
            Joins.RemoveAll(join => join.Source == symbol || join.Target == symbol);
            Symbols.Remove(symbol);
            panel_Sheet.Controls.Remove(symbol);
            symbol.Dispose();
            pendingSource = null;
            SymbolChanged(null, true);
        }

        /// <summary>
        /// After an edit: the project is changed, and its function codes and the marks of the last
        /// compare stale; a change of the symbols or joins (structure) also makes the step numbers
        /// stale.
        /// </summary>
        public void SymbolChanged(CustomizableLogicSymbol symbol, bool structure)
        {
            modified = true;
            functionCodes = null;
            // Every Differs mark is cleared, because the last compare no longer describes the
            // edited logic.
            Symbols.ForEach(item => item.Differs = false);
            // A structural change invalidates the step numbers. A settings change keeps them and,
            // while online operation is on, WriteOnline writes the block at once.
            if (structure)
            {
                stepNoValid = false;
            }
            else
            {
                WriteOnline(symbol as CustomizableLogicLogicControl);
            }
            RefreshSheet();
        }

        public void SymbolMoved()
        {
            // A move changes the saved file but not the steps or codes, so only the joins are
            // repainted.
            modified = true;
            panel_Sheet.Invalidate();
        }

        private void RefreshSheet()
        {
            // The tree is rebuilt and every symbol repainted, so step numbers, marks and the tree
            // follow the change. Then the command state is raised.
            treeView.Rebuild(this);
            foreach (CustomizableLogicSymbol symbol in Symbols)
            {
                symbol.Invalidate();
            }
            panel_Sheet.Invalidate();
            RaiseUIMaskChange();
        }

        public void SelectSymbol(CustomizableLogicSymbol selected)
        {
            foreach (CustomizableLogicSymbol symbol in Symbols)
            {
                // Only symbols whose selection actually changes are repainted.
                if (symbol.Selected != (symbol == selected))
                {
                    symbol.Selected = symbol == selected;
                    symbol.Invalidate();
                }
            }
        }

        /// <summary>
        /// Selects a symbol and scrolls the sheet to it.
        /// </summary>
        public void ShowSymbol(CustomizableLogicSymbol symbol)
        {
            SelectSymbol(symbol);
            if (symbol != null)
            {
                panel_Sheet.ScrollControlIntoView(symbol);
                panel_Sheet.Invalidate();
            }
        }

        /// <summary>
        /// Draws the joins as right-angled lines from output pins to input pins; offset is the
        /// place of the sheet's origin.
        /// </summary>
        private void DrawJoins(Graphics g, Point offset, float scale)
        {
            using (Pen pen = new Pen(Color.Black, 1.5F))
            {
                foreach (CustomizableLogicConnectInfo join in Joins)
                {
                    // Each join is three segments: across to the midpoint X, down or up, and
                    // across again. From (100, 50) to (300, 150), the points are (100, 50), (200,
                    // 50), (200, 150) and (300, 150). scale multiplies every coordinate for
                    // printing.
                    Point from = Shift(join.Source.OutputPoint, offset);
                    Point to = Shift(join.Target.InputPoint(join.InputIndex), offset);
                    float middle = (from.X + to.X) / 2F;
                    g.DrawLines(pen, new[] { new PointF(from.X * scale, from.Y * scale), new PointF(middle * scale, from.Y * scale), new PointF(middle * scale, to.Y * scale), new PointF(to.X * scale, to.Y * scale) });
                }
            }
            // The circle is drawn when offset equals the panel's scroll position, as in on-screen
            // painting. It is 14 pixels wide and unscaled.
            if (pendingSource != null && offset == panel_Sheet.AutoScrollPosition)
            {
                Point pin = pendingSource.OutputPoint;
                g.DrawEllipse(Pens.Red, pin.X - 7, pin.Y - 7, 14, 14);
            }
        }

        private Point Shift(Point point, Point offset)
        {
            // Removes the panel's scroll and adds offset. On screen, offset equals the scroll, so
            // points stay as they are. For printing, Point.Empty gives sheet coordinates.
            return new Point(point.X - panel_Sheet.AutoScrollPosition.X + offset.X, point.Y - panel_Sheet.AutoScrollPosition.Y + offset.Y);
        }

        // Steps and function codes.

        /// <summary>
        /// Numbers the steps in signal order: a block comes after the blocks that feed it (in a
        /// loop, the first placed goes first); the hidden steps of function-code parameters follow.
        /// Refused, with a message, while an input is not joined or the drive lacks the steps.
        /// </summary>
        public void AssignStepNo()
        {
            // The result is not used; a refusal has already shown its message.
            NumberSteps();
        }

        private bool NumberSteps()
        {
            // Any symbol, block or output, with an unjoined input stops numbering, and that symbol
            // is shown.
            CustomizableLogicSymbol open = Symbols.FirstOrDefault(symbol => Enumerable.Range(0, symbol.InputCount).Any(i => symbol.GetSource(i) == null));
            if (open != null)
            {
                return Refuse(string.Format(CustomizableLogicResources.Msg_InputNotJoined, open.Caption), open);
            }
            List<CustomizableLogicLogicControl> order = new List<CustomizableLogicLogicControl>();
            List<CustomizableLogicLogicControl> remaining = Blocks;
            while (remaining.Count > 0)
            {
                // Repeatedly takes the first remaining block whose block-fed inputs are all
                // ordered; inputs fed by input symbols do not count. When none is ready, as in a
                // loop, the first remaining block in placement order is taken. With X placed
                // before Y and Y feeding X, the order is Y, then X.
                CustomizableLogicLogicControl ready = remaining.FirstOrDefault(block => Enumerable.Range(0, block.InputCount)
                    .All(i => !(block.GetSource(i) is CustomizableLogicLogicControl) || order.Contains(block.GetSource(i)))) ?? remaining[0];
                order.Add(ready);
                remaining.Remove(ready);
            }
            // Each parameter given as a function code needs one hidden step. Three blocks, one
            // with both parameters as codes, need 5 steps.
            int count = order.Count + order.Sum(block => (block.Parameter1IsFunCode ? 1 : 0) + (block.Parameter2IsFunCode ? 1 : 0));
            // Checked before any number is assigned, so a refusal leaves the old numbers in place.
            if (count > KisyuIni.StepCount)
            {
                return Refuse(string.Format(CustomizableLogicResources.Msg_TooManySteps, count, KisyuIni.StepCount), null);
            }
            // Blocks get 1 to n in signal order, then the hidden steps follow in the same block
            // order, and a parameter that is not a code gets -1. With blocks A and B where only
            // A's parameter 2 is a code: A = 1, B = 2, A's second hidden step = 3.
            int step = 1;
            foreach (CustomizableLogicLogicControl block in order)
            {
                block.StepNo = step++;
            }
            foreach (CustomizableLogicLogicControl block in order)
            {
                block.HiddenLogicControl[0].StepNo = block.Parameter1IsFunCode ? step++ : -1;
                block.HiddenLogicControl[1].StepNo = block.Parameter2IsFunCode ? step++ : -1;
            }
            stepNoValid = true;
            functionCodes = null;
            modified = true;
            // step - 1 is the highest number assigned.
            WriteLog(string.Format(CustomizableLogicResources.Log_Numbered, step - 1));
            RefreshSheet();
            return true;
        }

        /// <summary>
        /// Always returns false so that callers can return its result. A null symbol shows nothing
        /// on the sheet.
        /// </summary>
        private bool Refuse(string message, CustomizableLogicSymbol symbol)
        {
            WriteLog(message);
            ShowSymbol(symbol);
            Common.dispWarning(message);
            return false;
        }

        /// <summary>
        /// Computes the function codes of every step the drive holds (unused steps 0) and of the
        /// logic outputs, and lists them in the output window.
        /// </summary>
        public void AssignFunctionCode()
        {
            // Caches the codes until the next edit or numbering. The logged list also includes the
            // terminal codes that FunctionCodeValues adds.
            functionCodes = CollectFunctionCodes();
            WriteLog(CustomizableLogicResources.Log_FunctionCodes + string.Join(", ", FunctionCodeValues().Select(code => code.Key + "=" + code.Value)));
            RaiseUIMaskChange();
        }

        private CustomizableLogicInverterFunctionCodeList CollectFunctionCodes()
        {
            CustomizableLogicInverterFunctionCodeList list = new CustomizableLogicInverterFunctionCodeList();
            List<CustomizableLogicLogicControl> steps = Steps;
            // Every step slot of the model is listed. A slot without a step gets five entries
            // numbered (step - 1) * 5 + 1 to + 5, all with value 0, so slot 3 gives 11 to 15.
            for (int step = 1; step <= KisyuIni.StepCount; step++)
            {
                CustomizableLogicLogicControl control = steps.FirstOrDefault(item => item.StepNo == step);
                if (control != null)
                {
                    control.CollectWriteFunctionCode(list);
                    continue;
                }
                for (int k = 1; k <= 5; k++)
                {
                    list.Add((step - 1) * 5 + k, 0);
                }
            }
            for (int k = 1; k <= KisyuIni.OutputCodes.Count; k++)
            {
                CustomizableLogicInOutControl output = Outputs.FirstOrDefault(item => item.OutputSelection == k);
                // For logic output k, counting from 1, the code number is the ini's code text
                // after its first character. The value is InputValue of what feeds the output that
                // selects k, or 0 when no output selects it.
                list.Add(int.Parse(KisyuIni.OutputCodes[k - 1].Substring(1)), output != null ? CustomizableLogicLogicControl.InputValue(output.GetSource(0)) : (ushort)0);
            }
            return list;
        }

        /// <summary>
        /// The logic's codes and values: the steps' and outputs' codes, then the terminals that
        /// the outputs drive (100 + the logic output).
        /// </summary>
        public IEnumerable<KeyValuePair<string, ushort>> FunctionCodeValues()
        {
            // Uses the cached codes, or computes fresh ones without caching them.
            CustomizableLogicInverterFunctionCodeList codes = functionCodes ?? CollectFunctionCodes();
            List<KeyValuePair<string, ushort>> values = codes.Select(code => new KeyValuePair<string, ushort>(code.Code, code.Value)).ToList();
            foreach (CustomizableLogicInOutControl output in Outputs)
            {
                // DigitalList is checked before AnalogList. The code written is the entry's Value,
                // with data 100 + OutputSelection, so logic output 2 gives 102.
                KeyValuePair<string, object>? terminal = output.DigitalOutIndex >= 0 ? KisyuIni.DigitalList[output.DigitalOutIndex]
                    : output.AnalogOutIndex >= 0 ? KisyuIni.AnalogList[output.AnalogOutIndex] : (KeyValuePair<string, object>?)null;
                if (terminal.HasValue)
                {
                    values.Add(new KeyValuePair<string, ushort>((string)terminal.Value.Value, (ushort)(100 + output.OutputSelection)));
                }
            }
            return values;
        }

        /// <summary>
        /// Numbers the steps and computes the codes when a change made them stale.
        /// </summary>
        private bool EnsureFunctionCodes()
        {
            // Numbers only when the step numbers are stale. AssignFunctionCode also logs the codes
            // and refreshes the command state.
            if (!stepNoValid && !NumberSteps())
            {
                return false;
            }
            if (functionCodes == null)
            {
                AssignFunctionCode();
            }
            return true;
        }

        // Files.

        public void Save()
        {
            Save(false);
        }

        public void SaveAs()
        {
            Save(true);
        }

        private bool Save(bool askPath)
        {
            string path = filePath;
            // Asks for a path on Save As, or when the project has never been saved.
            if (askPath || path == "")
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = CustomizableLogicResources.Str_LogicSaveFilter, FileName = Text + ".cml" })
                {
                    // The last folder used is remembered in the settings and offered only if it
                    // still exists.
                    if (Directory.Exists(LoaderDoc.CstmLogicSetting.Default.LogicFolder))
                    {
                        dialog.InitialDirectory = LoaderDoc.CstmLogicSetting.Default.LogicFolder;
                    }
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    path = dialog.FileName;
                    LoaderDoc.CstmLogicSetting.Default.LogicFolder = Path.GetDirectoryName(path);
                }
            }
            return WriteFile(path);
        }

        private static string Number(double value)
        {
            // Invariant culture makes decimals use a period in any locale, which the explicit
            // double conversions in Open can read back.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the project: model, logic version, symbols with their settings, places and step
        /// numbers, and joins.
        /// </summary>
        public bool WriteFile(string path)
        {
            // Ids count from 1 by position in Symbols. Joins refer to these ids, so they are
            // meaningful only within one file.
            Dictionary<CustomizableLogicSymbol, int> ids = Symbols.Select((symbol, i) => new { symbol, i }).ToDictionary(item => item.symbol, item => item.i + 1);
            XElement root = new XElement("CustomizableLogic",
                new XAttribute("Model", InverterInfo.Kisyu.Name),
                new XAttribute("RegionCode", InverterInfo.Kisyu.RegionCode),
                new XAttribute("VoltageCode", InverterInfo.Kisyu.VoltageCode),
                new XAttribute("Capacity", Number(InverterInfo.Capacity)),
                new XAttribute("Version", InverterInfo.FuncCodeSetVersion),
                new XAttribute("LogicVersionH", logicVersionHigh),
                new XAttribute("LogicVersionL", logicVersionLow),
                new XAttribute("Numbered", stepNoValid));
            foreach (CustomizableLogicSymbol symbol in Symbols)
            {
                // Positions are saved without the scroll, so they do not depend on where the sheet
                // was scrolled.
                Point at = SheetLocation(symbol);
                XElement element = new XElement("Symbol", new XAttribute("Id", ids[symbol]), new XAttribute("X", at.X), new XAttribute("Y", at.Y));
                CustomizableLogicLogicControl block = symbol as CustomizableLogicLogicControl;
                CustomizableLogicInOutControl inout = symbol as CustomizableLogicInOutControl;
                if (block != null)
                {
                    element.Add(new XAttribute("Fb", block.Fb.No), new XAttribute("Step", block.StepNo),
                        new XAttribute("Parameter1", Number(block.Parameter1)), new XAttribute("Parameter2", Number(block.Parameter2)),
                        new XAttribute("Parameter1Code", block.Parameter1Code), new XAttribute("Parameter2Code", block.Parameter2Code),
                        new XAttribute("Hidden1Step", block.HiddenLogicControl[0].StepNo), new XAttribute("Hidden2Step", block.HiddenLogicControl[1].StepNo));
                }
                else
                {
                    // Kind is saved by enum name and parsed back with Enum.Parse in Open.
                    element.Add(new XAttribute("Kind", inout.SymbolDetailType), new XAttribute("No", inout.InOutNo),
                        new XAttribute("Output", inout.OutputSelection), new XAttribute("Digital", inout.DigitalOutIndex),
                        new XAttribute("Analog", inout.AnalogOutIndex), new XAttribute("Description", inout.Description));
                }
                root.Add(element);
            }
            foreach (CustomizableLogicConnectInfo join in Joins)
            {
                root.Add(new XElement("Join", new XAttribute("Source", ids[join.Source]), new XAttribute("Target", ids[join.Target]), new XAttribute("Input", join.InputIndex)));
            }
            try
            {
                // On failure, the path, the modified flag and the title stay as they were.
                new XDocument(root).Save(path);
            }
            catch (Exception)
            {
                CustomizableLogicMsgBox.ShowFileWriteFailed(path);
                return false;
            }
            filePath = path;
            modified = false;
            // The window title becomes the file name without its extension.
            Text = Path.GetFileNameWithoutExtension(path);
            WriteLog(string.Format(CustomizableLogicResources.Log_Saved, path));
            treeView.Rebuild(this);
            return true;
        }

        /// <summary>
        /// Opens a .cml or .cmx project; false when it cannot be read (the caller warns; a model
        /// without logic data is warned of here). A read-only file opens locked.
        /// </summary>
        public bool Open(string path, ref bool showOpenError)
        {
            // Set to false on entry and not changed again in this method.
            showOpenError = false;
            XElement root;
            try
            {
                // A file that cannot be loaded as XML returns false before anything changes.
                root = XDocument.Load(path).Root;
            }
            catch (Exception)
            {
                return false;
            }
            if (root == null || root.Name != "CustomizableLogic")
            {
                return false;
            }
            // The model is set before any symbol is created, so KisyuIni and the function-code
            // data exist when blocks are built.
            SetInverter(new CustomizableLogicInverterInfo
            {
                Kisyu = new CustomizableLogicKisyu((string)root.Attribute("Model"), (ushort)(int)root.Attribute("RegionCode"), (ushort)(int)root.Attribute("VoltageCode")),
                Capacity = (double)root.Attribute("Capacity"),
                FuncCodeSetVersion = (string)root.Attribute("Version")
            });
            if (!IsFunctionCodeCollectionReaded)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Msg_NoLogicData, InverterInfo.Kisyu.GetDisplayKisyuName(), InverterInfo.FuncCodeSetVersion));
                Common.m_bShowFileOpenErrorMessageS = false;
                return false;
            }
            logicVersionHigh = (int)root.Attribute("LogicVersionH");
            logicVersionLow = (int)root.Attribute("LogicVersionL");
            Dictionary<int, CustomizableLogicSymbol> ids = new Dictionary<int, CustomizableLogicSymbol>();
            foreach (XElement element in root.Elements("Symbol"))
            {
                CustomizableLogicSymbol symbol;
                if (element.Attribute("Fb") != null)
                {
                    // A function block number missing from MasterFbList ends the open with false.
                    CustomizableLogicMasterFb fb = CustomizableLogicGlobal.MasterFbList.FirstOrDefault(item => item.No == (int)element.Attribute("Fb"));
                    if (fb == null)
                    {
                        return false;
                    }
                    CustomizableLogicLogicControl block = new CustomizableLogicLogicControl(this, fb)
                    {
                        StepNo = (int)element.Attribute("Step"),
                        Parameter1 = (double)element.Attribute("Parameter1"),
                        Parameter2 = (double)element.Attribute("Parameter2"),
                        Parameter1Code = (string)element.Attribute("Parameter1Code"),
                        Parameter2Code = (string)element.Attribute("Parameter2Code")
                    };
                    // Hidden step numbers come back as saved, including -1 for a parameter that is
                    // not a code.
                    block.HiddenLogicControl[0].StepNo = (int)element.Attribute("Hidden1Step");
                    block.HiddenLogicControl[1].StepNo = (int)element.Attribute("Hidden2Step");
                    symbol = block;
                }
                else
                {
                    CustomizableLogicInOutControl inout = new CustomizableLogicInOutControl(this, (CustomizableLogicInOutControl.SymbolDetailTypes)Enum.Parse(typeof(CustomizableLogicInOutControl.SymbolDetailTypes), (string)element.Attribute("Kind")));
                    inout.OutputSelection = (int)element.Attribute("Output");
                    inout.InOutNo = (string)element.Attribute("No");
                    inout.DigitalOutIndex = (int)element.Attribute("Digital");
                    inout.AnalogOutIndex = (int)element.Attribute("Analog");
                    inout.Description = (string)element.Attribute("Description");
                    symbol = inout;
                }
                // Maps file ids to symbols for the joins below. A repeated id keeps the later
                // symbol.
                ids[(int)element.Attribute("Id")] = symbol;
                // AddSymbol converts the saved sheet position back to the panel's coordinates
                // using the current scroll.
                AddSymbol(symbol, new Point((int)element.Attribute("X"), (int)element.Attribute("Y")));
            }
            foreach (XElement element in root.Elements("Join"))
            {
                // Joins are added directly, without SymbolChanged, so opening does not mark the
                // project modified or the steps stale.
                Joins.Add(new CustomizableLogicConnectInfo { Source = ids[(int)element.Attribute("Source")], Target = ids[(int)element.Attribute("Target")], InputIndex = (int)element.Attribute("Input") });
            }
            // Restored from the file, so a project saved numbered needs no renumbering before a
            // write.
            stepNoValid = (bool)root.Attribute("Numbered");
            filePath = path;
            Text = Path.GetFileNameWithoutExtension(path);
            // A read-only file opens the project locked.
            treeView.IsProjectLocked = (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
            modified = false;
            WriteLog(string.Format(CustomizableLogicResources.Log_Opened, path));
            RefreshSheet();
            return true;
        }

        // Printing: the sheet, and the symbol list with step numbers and parameters.

        private PrintDocument MakePrintDocument(PageSettings ps, PrinterSettings prs, bool symbolList)
        {
            PrintDocument document = Common.NewPrintDocument(Text, ps, prs);
            int row = 0;
            // row is shared by both handlers. BeginPrint resets it, so a preview followed by
            // printing starts again from the first row.
            document.BeginPrint += (sender, e) => row = 0;
            document.PrintPage += (sender, e) =>
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 8F))
                using (Font bold = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold))
                {
                    Graphics g = e.Graphics;
                    // Line height is the small font's height plus 2, in page units.
                    float line = font.GetHeight(g) + 2;
                    g.DrawString(Text + "   " + InverterInfo.Kisyu.GetDisplayKisyuName() + "  " + InverterInfo.FuncCodeSetVersion, bold, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top);
                    float top = e.MarginBounds.Top + line * 2;
                    if (symbolList)
                    {
                        // The list resumes on each page at the row the last page stopped at. More
                        // pages follow while rows remain, whereas the sheet is always one page.
                        row = PrintSymbolRows(g, font, line, e.MarginBounds.Left, top, e.MarginBounds.Bottom, row);
                        e.HasMorePages = row < SymbolRows().Count;
                    }
                    else
                    {
                        PrintSheet(g, font, new RectangleF(e.MarginBounds.Left, top, e.MarginBounds.Width, e.MarginBounds.Bottom - top));
                    }
                }
            };
            return document;
        }

        /// <summary>
        /// Draws the sheet's symbols and joins scaled to fit the area.
        /// </summary>
        private void PrintSheet(Graphics g, Font font, RectangleF area)
        {
            // DefaultIfEmpty gives Aggregate one empty rectangle when there are no symbols, so an
            // empty project still prints.
            Rectangle bounds = Symbols.Select(symbol => new Rectangle(SheetLocation(symbol), symbol.Size)).DefaultIfEmpty().Aggregate(Rectangle.Union);
            // Shrinks to fit but never enlarges, measured from the sheet origin to the right and
            // bottom edges: a right edge of 1200 in an area 600 wide gives 0.5. Math.Max(1, ...)
            // keeps the divisor at least 1.
            float scale = Math.Min(1F, Math.Min(area.Width / Math.Max(1, bounds.Right), area.Height / Math.Max(1, bounds.Bottom)));
            GraphicsState state = g.Save();
            // The origin moves to the area's top-left and is restored after drawing, so the header
            // and margins are unaffected.
            g.TranslateTransform(area.Left, area.Top);
            // Point.Empty makes the joins use sheet coordinates, like the boxes below.
            DrawJoins(g, Point.Empty, scale);
            foreach (CustomizableLogicSymbol symbol in Symbols)
            {
                Point at = SheetLocation(symbol);
                RectangleF box = new RectangleF(at.X * scale, at.Y * scale, symbol.Width * scale, symbol.Height * scale);
                g.DrawRectangle(Pens.Black, box.X, box.Y, box.Width, box.Height);
                g.DrawString(symbol.Caption, font, Brushes.Black, box);
            }
            g.Restore(state);
        }

        /// <summary>
        /// The symbol list: step, function, name, inputs and parameters of each step, then the
        /// inputs and outputs.
        /// </summary>
        private List<string[]> SymbolRows()
        {
            List<string[]> rows = new List<string[]> { new[] { CustomizableLogicResources.Str_ListStep, CustomizableLogicResources.Str_ListFunction, CustomizableLogicResources.Str_SearchName, CustomizableLogicResources.Str_ListInput1, CustomizableLogicResources.Str_ListInput2, CustomizableLogicResources.Str_ListParameter1, CustomizableLogicResources.Str_ListParameter2 } };
            foreach (CustomizableLogicLogicControl block in GetProjectSymbolList<CustomizableLogicLogicControl>(true))
            {
                // "-" stands for an input the block does not have or one that is not joined.
                Func<int, string> input = i => i < block.InputCount && block.GetSource(i) != null ? block.GetSource(i).Caption : "-";
                // A disabled parameter shows "-". Otherwise it shows the function code text when
                // the parameter is a code, or its number.
                rows.Add(new[] { block.StepNo > 0 ? block.StepNo.ToString() : "-", block.Setting.No, block.Setting.Name, input(0), input(1),
                    !block.IsU04Enabled ? "-" : block.Parameter1IsFunCode ? block.Parameter1Code : Number(block.Parameter1),
                    !block.IsU05Enabled ? "-" : block.Parameter2IsFunCode ? block.Parameter2Code : Number(block.Parameter2) });
            }
            foreach (CustomizableLogicInOutControl inout in GetProjectSymbolList<CustomizableLogicInOutControl>(false))
            {
                // Input and output rows put the kind and number in the first two columns and the
                // source in the fourth. The last three stay blank so that every row has seven
                // columns.
                rows.Add(new[] { inout.SymbolDetailType.ToString(), inout.InOutNo, inout.Caption, inout.GetSource(0) != null ? inout.GetSource(0).Caption : "-", "", "", "" });
            }
            return rows;
        }

        private int PrintSymbolRows(Graphics g, Font font, float line, float left, float y, float bottom, int row)
        {
            // X offsets of the seven columns from the left margin, in page units.
            float[] columns = { 0, 45, 110, 260, 400, 540, 620 };
            List<string[]> rows = SymbolRows();
            // Stops before a row would reach the bottom margin and returns the next row to print.
            // The rows are rebuilt on every page.
            for (; row < rows.Count && y + line < bottom; row++, y += line)
            {
                for (int c = 0; c < columns.Length; c++)
                {
                    g.DrawString(rows[row][c], font, Brushes.Black, left + columns[c], y);
                }
            }
            return row;
        }

        public void Print(PageSettings ps, PrinterSettings prs)
        {
            Common.PrintOrPreview(MakePrintDocument(ps, prs, false), this, false);
        }

        public void PrintPreview(PageSettings ps, PrinterSettings prs)
        {
            Common.PrintOrPreview(MakePrintDocument(ps, prs, false), this, true);
        }

        public void PrintSymbol(PageSettings ps, PrinterSettings prs)
        {
            Common.PrintOrPreview(MakePrintDocument(ps, prs, true), this, false);
        }

        public void PrintSymbolPreview(PageSettings ps, PrinterSettings prs)
        {
            Common.PrintOrPreview(MakePrintDocument(ps, prs, true), this, true);
        }

        // Search.

        public void ShowSearchDialog()
        {
            CustomizableLogicSearchDialog.ShowOrActive(this);
        }

        /// <summary>
        /// Finds and selects the next symbol after the selected one: by step number (a hidden
        /// step finds its block), by a part of its name, or by a function code it writes; null
        /// when none matches.
        /// </summary>
        public CustomizableLogicSymbol FindSymbol(CustomizableLogicSearchDialog.Modes mode, string text)
        {
            text = text.Trim();
            Func<CustomizableLogicSymbol, bool> match;
            int number;
            switch (mode)
            {
                case CustomizableLogicSearchDialog.Modes.StepNo:
                    // Text that is not a number finds nothing and leaves the selection unchanged.
                    if (!int.TryParse(text, out number))
                    {
                        return null;
                    }
                    // A hidden step's number also finds the block that owns it.
                    match = symbol => symbol is CustomizableLogicLogicControl && (((CustomizableLogicLogicControl)symbol).StepNo == number || ((CustomizableLogicLogicControl)symbol).HiddenLogicControl.Any(hidden => hidden.StepNo == number));
                    break;
                case CustomizableLogicSearchDialog.Modes.Name:
                    match = symbol => symbol.Caption.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                    break;
                default:
                    // Code mode matches a whole code, ignoring case, not a part of one.
                    match = symbol => WrittenCodes(symbol).Contains(text, StringComparer.OrdinalIgnoreCase);
                    break;
            }
            // The search starts after the selected symbol and wraps around, so the selected one is
            // checked last. With five symbols and index 2 selected, the order is 3, 4, 0, 1, 2.
            // With none selected, FindIndex gives -1 and the search starts at 0.
            int start = Symbols.FindIndex(symbol => symbol.Selected) + 1;
            CustomizableLogicSymbol found = Symbols.Skip(start).Concat(Symbols.Take(start)).FirstOrDefault(match);
            // ShowSymbol with null clears the selection when nothing matches.
            ShowSymbol(found);
            return found;
        }

        /// <summary>
        /// The codes a symbol writes or is read by: its steps' codes, a logic output's code and its
        /// terminal's, an assigned input's terminal code.
        /// </summary>
        private IEnumerable<string> WrittenCodes(CustomizableLogicSymbol symbol)
        {
            CustomizableLogicInverterFunctionCodeList list = new CustomizableLogicInverterFunctionCodeList();
            CustomizableLogicLogicControl block = symbol as CustomizableLogicLogicControl;
            CustomizableLogicInOutControl inout = symbol as CustomizableLogicInOutControl;
            if (block != null)
            {
                block.CollectWriteFunctionCode(list);
                // A block's codes include those of its hidden steps, so a search or compare on a
                // code written by a hidden step finds the block.
                block.HiddenLogicControl.ForEach(hidden => hidden.CollectWriteFunctionCode(list));
                return list.Select(code => code.Code);
            }
            // An input or output always reports its own InOutNo. A logic signal adds its code from
            // InputCodeMap, and an output with a digital terminal adds that terminal's code.
            List<string> codes = new List<string> { inout.InOutNo };
            if (inout.IsCustomizeLogicSignal)
            {
                codes.Add(KisyuIni.InputCodeMap[inout.InOutNo].FuncCode);
            }
            if (inout.DigitalOutIndex >= 0)
            {
                codes.Add((string)KisyuIni.DigitalList[inout.DigitalOutIndex].Value);
            }
            return codes;
        }
    }
}
