/*
 * Holds the dialogs of the customizable logic feature. Modeless dialogs derive from a base that
 * ties each one to a project form and finds it again through Application.OpenForms by comparing
 * that project reference. The search dialog is built on that base. The modal dialogs start or stop
 * a station's logic through code U00 over CommLine, choose between a new project and an existing
 * file, and pick model data from XloaderIni.Shared. The modal dialogs check their input in
 * FormClosing, cancelling an OK close while the input is incomplete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// A modeless dialog that belongs to one logic project: at most one per project and kind,
    /// shown only while its project is the active one.
    /// </summary>
    public class CustomizableLogicModelessDialog : Form
    {
        /// <summary>
        /// This is the owning project. Every lookup compares it by reference, not by content.
        /// </summary>
        protected CustomizableLogicForm m_frmProject;

        public CustomizableLogicModelessDialog(CustomizableLogicForm frmProject)
        {
            m_frmProject = frmProject;
        }

        /// <summary>
        /// Returns the first open form of type T, or of a type derived from T, whose project is the
        /// same reference, and null if none is open.
        /// </summary>
        protected static T _FindOpenForm<T>(CustomizableLogicForm frmProject) where T : CustomizableLogicModelessDialog
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(dialog => dialog.m_frmProject == frmProject);
        }

        /// <summary>
        /// Shows the dialogs of kind T that belong to frmProject and hides the others.
        /// </summary>
        protected static void _ChangeVisible<T>(CustomizableLogicForm frmProject) where T : CustomizableLogicModelessDialog
        {
            // The loop runs over a copied list so that changes to Application.OpenForms during the
            // loop cannot break the enumeration. Dialogs of other projects are only hidden, not
            // closed, so they keep their state.
            foreach (T dialog in Application.OpenForms.OfType<T>().ToList())
            {
                dialog.Visible = dialog.m_frmProject == frmProject;
            }
        }

        protected static void _Close<T>(CustomizableLogicForm frmProject) where T : CustomizableLogicModelessDialog
        {
            // When no dialog of this kind is open for the project, nothing happens.
            T dialog = _FindOpenForm<T>(frmProject);
            if (dialog != null)
            {
                dialog.Close();
            }
        }
    }

    /// <summary>
    /// Finds a symbol of the project by step number, name or function code and selects it.
    /// </summary>
    public class CustomizableLogicSearchDialog : CustomizableLogicModelessDialog
    {
        /// <summary>
        /// The order of these values must match the combo items added in the constructor, because
        /// Find casts comboBox_Mode.SelectedIndex straight to Modes.
        /// </summary>
        public enum Modes
        {
            StepNo,
            Name,
            FunctionCode
        }

        private readonly ComboBox comboBox_Mode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Width = 130 };

        private readonly TextBox textBox_Text = new TextBox { Location = new Point(150, 10), Width = 150 };

        private readonly Label label_Result = new Label { Location = new Point(10, 45), AutoSize = true };

        public CustomizableLogicSearchDialog(CustomizableLogicForm frmProject)
            : base(frmProject)
        {
            Text = CustomizableLogicResources.Str_Search;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(400, 75);
            ShowInTaskbar = false;
            comboBox_Mode.Items.AddRange(new object[] { CustomizableLogicResources.Str_SearchStepNo, CustomizableLogicResources.Str_SearchName, CustomizableLogicResources.Str_SearchFuncCode });
            comboBox_Mode.SelectedIndex = 0;
            Button find = new Button { Text = CustomizableLogicResources.Str_FindNext, Location = new Point(310, 8) };
            find.Click += (sender, e) => Find();
            Controls.AddRange(new Control[] { comboBox_Mode, textBox_Text, find, label_Result });
            // Pressing Enter in the text box runs Find, just like clicking the button.
            AcceptButton = find;
        }

        private void Find()
        {
            // A null result from FindSymbol means no match. Otherwise the label shows the caption
            // of the symbol that was found.
            CustomizableLogicSymbol found = m_frmProject.FindSymbol((Modes)comboBox_Mode.SelectedIndex, textBox_Text.Text);
            label_Result.Text = found != null ? string.Format(CustomizableLogicResources.Str_Found, found.Caption) : CustomizableLogicResources.Str_NotFound;
        }

        public static CustomizableLogicSearchDialog ShowOrActive(CustomizableLogicForm frmProject)
        {
            // An existing dialog for this project is reused. Otherwise a new one is shown with the
            // project form as owner, and in both cases it is brought to the front.
            CustomizableLogicSearchDialog dialog = _FindOpenForm<CustomizableLogicSearchDialog>(frmProject);
            if (dialog == null)
            {
                dialog = new CustomizableLogicSearchDialog(frmProject);
                dialog.Show(frmProject);
            }
            dialog.Activate();
            return dialog;
        }

        /// <summary>
        /// Passing a project shows that project's search dialog and hides the search dialogs of
        /// every other project.
        /// </summary>
        public static void ChangeVisible(CustomizableLogicForm frmProject)
        {
            _ChangeVisible<CustomizableLogicSearchDialog>(frmProject);
        }
    }

    /// <summary>
    /// Chooses the station whose logic U00 starts or stops, and starts or stops it.
    /// </summary>
    public class CustomizableLogicStartStopDialog : Form
    {
        /// <summary>
        /// The run state is read from this code, and writing 1 starts the logic while writing 0
        /// stops it.
        /// </summary>
        private const string RUN_CODE = "U00";

        private readonly ComboBox comboBox_Kyoku = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 10), Width = 100 };

        private readonly Label label_State = new Label { Location = new Point(10, 45), AutoSize = true };

        public CustomizableLogicStartStopDialog(short kyoku)
        {
            Common.MakeDialog(this, CustomizableLogicResources.Str_StartStopTitle, new Size(360, 110));
            StartPosition = FormStartPosition.CenterParent;
            // Only checked lines of API.ConnectTable are offered, and each ID is stored as a boxed
            // short.
            foreach (FormSource.ConnectionForm.ConnectViewDataLine line in API.ConnectTable.dataLines.Where(line => line.bCheck))
            {
                comboBox_Kyoku.Items.Add((short)line.nID);
            }
            // The match works only when kyoku equals a listed short. If the ID is not listed, the
            // first station is chosen instead; for example, 5 with the list {1, 2} selects 1. With
            // an empty list the index stays -1.
            comboBox_Kyoku.SelectedItem = kyoku;
            if (comboBox_Kyoku.SelectedIndex < 0 && comboBox_Kyoku.Items.Count > 0)
            {
                comboBox_Kyoku.SelectedIndex = 0;
            }
            // The handler is attached after the first selection, so the constructor reads the
            // drive only once, in the ShowState call at the end.
            comboBox_Kyoku.SelectedIndexChanged += (sender, e) => ShowState();
            Button start = new Button { Text = VGX_LOADER.Properties.Resources.Str_Start, Location = new Point(96, 72), Size = new Size(80, 26) };
            Button stop = new Button { Text = VGX_LOADER.Properties.Resources.Str_Stop, Location = new Point(182, 72), Size = new Size(80, 26) };
            Button cancel = new Button { Text = VGX_LOADER.Properties.Resources.Cancel_Text, Location = new Point(268, 72), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            start.Click += (sender, e) => SetRun(1);
            stop.Click += (sender, e) => SetRun(0);
            Controls.AddRange(new Control[] { new Label { Text = CustomizableLogicResources.Str_ID, Location = new Point(10, 13), AutoSize = true }, comboBox_Kyoku, label_State, start, stop, cancel });
            CancelButton = cancel;
            ShowState();
        }

        public short GetSelectedKyoku()
        {
            // Unboxing to short works because the items were added as shorts. With no selection
            // the result is 0.
            return comboBox_Kyoku.SelectedItem != null ? (short)comboBox_Kyoku.SelectedItem : (short)0;
        }

        private void ShowState()
        {
            ushort run;
            // Any result other than Ok shows the no-answer text. A nonzero run value means the
            // logic runs.
            label_State.Text = CommLine.ReadCode(GetSelectedKyoku(), RUN_CODE, out run) == CommLine.Result.Ok
                ? (run != 0 ? CustomizableLogicResources.Str_LogicRuns : CustomizableLogicResources.Str_LogicStopped)
                : CustomizableLogicResources.Str_DriveNoAnswer;
        }

        /// <summary>
        /// Sets the logic run flag of the chosen drive, and closes with OK when it took it.
        /// </summary>
        private void SetRun(ushort run)
        {
            // On success, setting DialogResult closes the modal dialog. On failure an error names
            // the station, and the state is read again so the label shows what the drive actually
            // reports.
            if (CommLine.WriteCode(GetSelectedKyoku(), RUN_CODE, run) == CommLine.Result.Ok)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            Common.dispError(string.Format(CustomizableLogicResources.Msg_StartStopFailed, GetSelectedKyoku()));
            ShowState();
        }
    }

    /// <summary>
    /// Customizable logic > New/Open: create a new project or read a file.
    /// </summary>
    public class CustomizableLogicStartupDialog : Form
    {
        public enum Modes
        {
            CreateNew,
            ReadFile
        }

        private readonly RadioButton radioButton_New = new RadioButton { Text = CustomizableLogicResources.Str_CreateNew, Location = new Point(10, 10), AutoSize = true, Checked = true };

        private readonly RadioButton radioButton_File = new RadioButton { Text = CustomizableLogicResources.Str_ReadFile, Location = new Point(10, 38), AutoSize = true };

        private readonly TextBox textBox_File = new TextBox { Location = new Point(30, 62), Width = 260 };

        public CustomizableLogicStartupDialog()
        {
            Common.MakeDialog(this, CustomizableLogicResources.Str_LogicTitle, new Size(380, 130));
            Common.AddOkCancel(this);
            StartPosition = FormStartPosition.CenterParent;
            Button browse = new Button { Text = CustomizableLogicResources.Str_Browse, Location = new Point(295, 60) };
            browse.Click += (sender, e) =>
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = CustomizableLogicResources.Str_LogicFilter })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        textBox_File.Text = dialog.FileName;
                        // Picking a file also switches the mode to reading a file.
                        radioButton_File.Checked = true;
                    }
                }
            };
            FormClosing += (sender, e) =>
            {
                // Only an OK close in read-file mode is checked. An empty or missing trimmed path
                // shows a warning and keeps the dialog open, while Cancel and create-new close
                // without any check.
                if (DialogResult == DialogResult.OK && SelectedMode == Modes.ReadFile && !File.Exists(SelectedFilePath))
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FileNotFound);
                    e.Cancel = true;
                }
            };
            Controls.AddRange(new Control[] { radioButton_New, radioButton_File, textBox_File, browse });
        }

        public Modes SelectedMode
        {
            get { return radioButton_File.Checked ? Modes.ReadFile : Modes.CreateNew; }
        }

        public string SelectedFilePath
        {
            // Spaces around a typed path are ignored.
            get { return textBox_File.Text.Trim(); }
        }
    }

    /// <summary>
    /// Chooses the model (with region, voltage and capacity) and function-code set version of a
    /// new project, among the models that have customizable logic data.
    /// </summary>
    public class CustomizableLogicInverterSelectDialog : Form
    {
        private readonly ComboBox comboBox_Model = new ComboBox();

        private readonly ComboBox comboBox_Region = new ComboBox();

        private readonly ComboBox comboBox_Voltage = new ComboBox();

        private readonly ComboBox comboBox_Capacity = new ComboBox();

        private readonly ComboBox comboBox_Version = new ComboBox();

        public CustomizableLogicInverterSelectDialog()
        {
            Common.MakeDialog(this, CustomizableLogicResources.Str_ModelTitle, new Size(330, 210));
            Common.AddOkCancel(this);
            StartPosition = FormStartPosition.CenterParent;
            // Labels and boxes are paired by index, so row i places its label at y = 13 + 30·i and
            // its box at y = 10 + 30·i; for example, row 4 gives 133 and 130.
            string[] labels = { VGX_LOADER.Properties.Resources.Str_Init_Model, VGX_LOADER.Properties.Resources.Str_Init_Region, VGX_LOADER.Properties.Resources.Str_Init_Voltage, VGX_LOADER.Properties.Resources.Str_Init_Capacity, CustomizableLogicResources.Str_FuncCodeSet };
            ComboBox[] boxes = { comboBox_Model, comboBox_Region, comboBox_Voltage, comboBox_Capacity, comboBox_Version };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(10, 13 + i * 30), AutoSize = true });
                boxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                boxes[i].Location = new Point(130, 10 + i * 30);
                boxes[i].Width = 185;
                Controls.Add(boxes[i]);
            }
            XloaderIni models = XloaderIni.Shared;
            // Only models for which CustomizableLogicKisyuIni.Load returns an object are listed,
            // so combo positions do not match positions in KisyuList.
            comboBox_Model.Items.AddRange(models.KisyuList.Where(kisyu => CustomizableLogicKisyuIni.Load(kisyu.Name) != null).Select(kisyu => (object)kisyu.Name).ToArray());
            // A model change refills region, voltage and version. Because Fill selects the first
            // voltage, the voltage handler then refills the capacities, so one selection cascades
            // down through all the boxes.
            comboBox_Model.SelectedIndexChanged += (sender, e) =>
            {
                int kisyu = KisyuIndex;
                // Region i is listed only when RegionEnableList has an entry at i and that entry
                // is true. For example, entries {true, false} with three regions list only the
                // first region.
                Fill(comboBox_Region, models.RegionList.Where((region, i) => i < models.KisyuList[kisyu].RegionEnableList.Count && models.KisyuList[kisyu].RegionEnableList[i]).Select(region => region.RegionName));
                Fill(comboBox_Voltage, models.Voltages(kisyu).Select(voltage => voltage.Name));
                Fill(comboBox_Version, CustomizableLogicKisyuIni.Load((string)comboBox_Model.SelectedItem).Versions);
            };
            comboBox_Voltage.SelectedIndexChanged += (sender, e) => Fill(comboBox_Capacity, models.Capacities(KisyuIndex, comboBox_Voltage.SelectedIndex).Select(capacity => capacity.Name));
            // Selecting the first model here fills every box before FormClosing is attached. With
            // no models, every box stays empty.
            if (comboBox_Model.Items.Count > 0)
            {
                comboBox_Model.SelectedIndex = 0;
            }
            FormClosing += (sender, e) =>
            {
                // An OK close with any box unselected silently keeps the dialog open, which
                // InverterInfo relies on.
                if (DialogResult == DialogResult.OK && boxes.Any(box => box.SelectedIndex < 0))
                {
                    e.Cancel = true;
                }
            };
        }

        private int KisyuIndex
        {
            // The model is looked up by name because the list is filtered. The result is -1 when
            // nothing matches.
            get { return XloaderIni.Shared.KisyuList.FindIndex(kisyu => kisyu.Name == (string)comboBox_Model.SelectedItem); }
        }

        private static void Fill(ComboBox box, IEnumerable<string> items)
        {
            box.Items.Clear();
            box.Items.AddRange(items.Cast<object>().ToArray());
            // Selecting index 0 raises SelectedIndexChanged, which drives the cascade. An empty
            // list leaves -1.
            box.SelectedIndex = box.Items.Count > 0 ? 0 : -1;
        }

        public CustomizableLogicInverterInfo InverterInfo
        {
            // Region code is found by the region name. Voltage and capacity are taken by combo
            // index, which is valid because those boxes were filled in the same order as
            // Voltages(kisyu) and Capacities(kisyu, voltage). It needs every box to have a
            // selection.
            get
            {
                XloaderIni models = XloaderIni.Shared;
                int kisyu = KisyuIndex;
                return new CustomizableLogicInverterInfo
                {
                    Kisyu = new CustomizableLogicKisyu((string)comboBox_Model.SelectedItem,
                        models.RegionList.First(region => region.RegionName == (string)comboBox_Region.SelectedItem).RegionCode,
                        models.Voltages(kisyu)[comboBox_Voltage.SelectedIndex].Code),
                    Capacity = models.Capacities(kisyu, comboBox_Voltage.SelectedIndex)[comboBox_Capacity.SelectedIndex].Kw,
                    FuncCodeSetVersion = (string)comboBox_Version.SelectedItem
                };
            }
        }
    }
}
