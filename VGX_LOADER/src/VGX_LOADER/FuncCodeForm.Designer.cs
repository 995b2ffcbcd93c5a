namespace VGX_LOADER
{
    partial class FuncCodeForm
    {
        private System.Windows.Forms.TabPage LET_tabPage;
        private System.Windows.Forms.SplitContainer LET_splitContainer;
        private System.Windows.Forms.TreeView LET_treeView;
        private System.Windows.Forms.DataGridView LET_dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_Column_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_Column_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_Column_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_Column_Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_Column_Default;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_Column_Range;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_Column_Drive;
        private System.Windows.Forms.Button LET_button_Write;
        private System.Windows.Forms.Label ATT_label_Mode;
        private System.Windows.Forms.ComboBox ATT_comboBox_Mode;
        private System.Windows.Forms.Button ATT_button_Start;
        private System.Windows.Forms.TabPage FIT_tabPage;
        private System.Windows.Forms.Label FIT_caption_Model;
        private System.Windows.Forms.Label FIT_caption_SaveFile;
        private System.Windows.Forms.Label FIT_caption_Comment;
        private System.Windows.Forms.Label FIT_Label_SaveFile;
        private System.Windows.Forms.Label FIT_Label_Model;
        private System.Windows.Forms.Label SPD_label_ElevatorConst;
        private System.Windows.Forms.Label SPD_label_Suspension;
        private System.Windows.Forms.Label SPD_label_GearMotor;
        private System.Windows.Forms.Label SPD_label_GearShaft;
        private System.Windows.Forms.Label SPD_label_SheaveDiameter;
        private System.Windows.Forms.Label SPD_label_SheaveElevator;
        private System.Windows.Forms.Button SPD_button_Calc;

        /// <summary>
        /// Makes the sheet: the function code tab (group tree and code grid), the file information
        /// tab, the speed tab and the auto-tuning tab.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuncCodeForm));
            this.components = new System.ComponentModel.Container();
            this.FuncCode_tabControl = new System.Windows.Forms.TabControl();
            this.LET_tabPage = new System.Windows.Forms.TabPage();
            this.LET_splitContainer = new System.Windows.Forms.SplitContainer();
            this.LET_treeView = new System.Windows.Forms.TreeView();
            this.LET_dataGridView = new System.Windows.Forms.DataGridView();
            this.LET_Column_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_Column_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_Column_Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_Column_Default = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_Column_Range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_Column_Drive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_button_Write = new System.Windows.Forms.Button();
            this.ATT_label_Mode = new System.Windows.Forms.Label();
            this.ATT_comboBox_Mode = new System.Windows.Forms.ComboBox();
            this.ATT_button_Start = new System.Windows.Forms.Button();
            this.FIT_tabPage = new System.Windows.Forms.TabPage();
            this.FIT_caption_Model = new System.Windows.Forms.Label();
            this.FIT_Label_Model = new System.Windows.Forms.Label();
            this.FIT_caption_SaveFile = new System.Windows.Forms.Label();
            this.FIT_Label_SaveFile = new System.Windows.Forms.Label();
            this.FIT_caption_Comment = new System.Windows.Forms.Label();
            this.FIT_richTextBox_Comment = new System.Windows.Forms.RichTextBox();
            this.SPD_tabPage = new System.Windows.Forms.TabPage();
            this.SPD_radioButton_Elevator = new System.Windows.Forms.RadioButton();
            this.SPD_label_ElevatorConst = new System.Windows.Forms.Label();
            this.SPD_textBox_ElevatorConst = new System.Windows.Forms.TextBox();
            this.SPD_radioButton_Sheave = new System.Windows.Forms.RadioButton();
            this.SPD_groupBox_Sheave = new System.Windows.Forms.GroupBox();
            this.SPD_label_Suspension = new System.Windows.Forms.Label();
            this.SPD_comboBox_Suspension = new System.Windows.Forms.ComboBox();
            this.SPD_label_GearMotor = new System.Windows.Forms.Label();
            this.SPD_textBox_GearMotor = new System.Windows.Forms.TextBox();
            this.SPD_label_GearShaft = new System.Windows.Forms.Label();
            this.SPD_textBox_GearShaft = new System.Windows.Forms.TextBox();
            this.SPD_label_SheaveDiameter = new System.Windows.Forms.Label();
            this.SPD_textBox_SheaveDiameter = new System.Windows.Forms.TextBox();
            this.SPD_label_SheaveElevator = new System.Windows.Forms.Label();
            this.SPD_textBox_SheaveElevator = new System.Windows.Forms.TextBox();
            this.SPD_button_Calc = new System.Windows.Forms.Button();
            this.SPD_button_Apply = new System.Windows.Forms.Button();
            this.SPD_dataGridView_Result = new System.Windows.Forms.DataGridView();
            this.ATT_tabPage = new System.Windows.Forms.TabPage();
            this.FuncCode_tabControl.SuspendLayout();
            this.LET_tabPage.SuspendLayout();
            this.LET_splitContainer.Panel1.SuspendLayout();
            this.LET_splitContainer.Panel2.SuspendLayout();
            this.LET_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LET_dataGridView)).BeginInit();
            this.FIT_tabPage.SuspendLayout();
            this.SPD_tabPage.SuspendLayout();
            this.SPD_groupBox_Sheave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SPD_dataGridView_Result)).BeginInit();
            this.SuspendLayout();
            //
            // FuncCode_tabControl
            //
            this.FuncCode_tabControl.Controls.Add(this.LET_tabPage);
            this.FuncCode_tabControl.Controls.Add(this.FIT_tabPage);
            this.FuncCode_tabControl.Controls.Add(this.SPD_tabPage);
            this.FuncCode_tabControl.Controls.Add(this.ATT_tabPage);
            this.FuncCode_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FuncCode_tabControl.Name = "FuncCode_tabControl";
            this.FuncCode_tabControl.SelectedIndex = 0;
            this.FuncCode_tabControl.TabIndex = 0;
            //
            // LET_tabPage
            //
            this.LET_tabPage.Controls.Add(this.LET_splitContainer);
            this.LET_tabPage.Controls.Add(this.LET_button_Write);
            this.LET_tabPage.Name = "LET_tabPage";
            resources.ApplyResources(this.LET_tabPage, "LET_tabPage");
            //
            // LET_splitContainer
            //
            this.LET_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LET_splitContainer.Name = "LET_splitContainer";
            this.LET_splitContainer.Panel1.Controls.Add(this.LET_treeView);
            this.LET_splitContainer.Panel2.Controls.Add(this.LET_dataGridView);
            this.LET_splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.LET_splitContainer.Size = new System.Drawing.Size(760, 400);
            this.LET_splitContainer.SplitterDistance = 160;
            //
            // LET_treeView
            //
            this.LET_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LET_treeView.HideSelection = false;
            this.LET_treeView.Name = "LET_treeView";
            this.LET_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LET_treeView_AfterSelect);
            //
            // LET_dataGridView
            //
            this.LET_dataGridView.AllowUserToAddRows = false;
            this.LET_dataGridView.AllowUserToDeleteRows = false;
            this.LET_dataGridView.AllowUserToResizeRows = false;
            this.LET_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LET_Column_Code,
            this.LET_Column_Name,
            this.LET_Column_Value,
            this.LET_Column_Unit,
            this.LET_Column_Default,
            this.LET_Column_Range,
            this.LET_Column_Drive});
            this.LET_Column_Drive.DisplayIndex = 3;
            this.LET_dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LET_dataGridView.Name = "LET_dataGridView";
            this.LET_dataGridView.RowHeadersVisible = false;
            this.LET_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LET_dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.LET_dataGridView_CellValidating);
            this.LET_dataGridView.SelectionChanged += new System.EventHandler(this.LET_dataGridView_SelectionChanged);
            //
            // LET_Column_Code ... LET_Column_Range
            //
            resources.ApplyResources(this.LET_Column_Code, "LET_Column_Code");
            this.LET_Column_Code.Name = "LET_Column_Code";
            this.LET_Column_Code.ReadOnly = true;
            this.LET_Column_Code.Width = 60;
            resources.ApplyResources(this.LET_Column_Name, "LET_Column_Name");
            this.LET_Column_Name.Name = "LET_Column_Name";
            this.LET_Column_Name.ReadOnly = true;
            this.LET_Column_Name.Width = 230;
            resources.ApplyResources(this.LET_Column_Value, "LET_Column_Value");
            this.LET_Column_Value.Name = "LET_Column_Value";
            this.LET_Column_Value.Width = 90;
            resources.ApplyResources(this.LET_Column_Unit, "LET_Column_Unit");
            this.LET_Column_Unit.Name = "LET_Column_Unit";
            this.LET_Column_Unit.ReadOnly = true;
            this.LET_Column_Unit.Width = 55;
            resources.ApplyResources(this.LET_Column_Default, "LET_Column_Default");
            this.LET_Column_Default.Name = "LET_Column_Default";
            this.LET_Column_Default.ReadOnly = true;
            this.LET_Column_Default.Width = 80;
            resources.ApplyResources(this.LET_Column_Range, "LET_Column_Range");
            this.LET_Column_Range.Name = "LET_Column_Range";
            this.LET_Column_Range.ReadOnly = true;
            this.LET_Column_Range.Width = 140;
            this.LET_Column_Drive.HeaderText = VGX_LOADER.Properties.Resources.Str_DriveValue;
            this.LET_Column_Drive.Name = "LET_Column_Drive";
            this.LET_Column_Drive.ReadOnly = true;
            this.LET_Column_Drive.Visible = false;
            this.LET_Column_Drive.Width = 140;
            //
            // LET_button_Write
            //
            this.LET_button_Write.Dock = System.Windows.Forms.DockStyle.Top;
            this.LET_button_Write.Name = "LET_button_Write";
            this.LET_button_Write.Height = 26;
            this.LET_button_Write.Text = VGX_LOADER.Properties.Resources.Str_WriteToDrive;
            this.LET_button_Write.Click += new System.EventHandler(this.LET_button_Write_Click);
            //
            // FIT_tabPage
            //
            this.FIT_tabPage.Controls.Add(this.FIT_caption_Model);
            this.FIT_tabPage.Controls.Add(this.FIT_Label_Model);
            this.FIT_tabPage.Controls.Add(this.FIT_caption_SaveFile);
            this.FIT_tabPage.Controls.Add(this.FIT_Label_SaveFile);
            this.FIT_tabPage.Controls.Add(this.FIT_caption_Comment);
            this.FIT_tabPage.Controls.Add(this.FIT_richTextBox_Comment);
            this.FIT_tabPage.Name = "FIT_tabPage";
            resources.ApplyResources(this.FIT_tabPage, "FIT_tabPage");
            this.FIT_caption_Model.Location = new System.Drawing.Point(12, 14);
            this.FIT_caption_Model.Size = new System.Drawing.Size(110, 18);
            resources.ApplyResources(this.FIT_caption_Model, "FIT_caption_Model");
            this.FIT_Label_Model.Location = new System.Drawing.Point(128, 14);
            this.FIT_Label_Model.Name = "FIT_Label_Model";
            this.FIT_Label_Model.Size = new System.Drawing.Size(480, 18);
            this.FIT_caption_SaveFile.Location = new System.Drawing.Point(12, 40);
            this.FIT_caption_SaveFile.Size = new System.Drawing.Size(110, 18);
            resources.ApplyResources(this.FIT_caption_SaveFile, "FIT_caption_SaveFile");
            this.FIT_Label_SaveFile.Location = new System.Drawing.Point(128, 40);
            this.FIT_Label_SaveFile.Name = "FIT_Label_SaveFile";
            this.FIT_Label_SaveFile.Size = new System.Drawing.Size(480, 18);
            this.FIT_caption_Comment.Location = new System.Drawing.Point(12, 66);
            this.FIT_caption_Comment.Size = new System.Drawing.Size(110, 18);
            resources.ApplyResources(this.FIT_caption_Comment, "FIT_caption_Comment");
            this.FIT_richTextBox_Comment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.FIT_richTextBox_Comment.Location = new System.Drawing.Point(12, 88);
            this.FIT_richTextBox_Comment.Name = "FIT_richTextBox_Comment";
            this.FIT_richTextBox_Comment.Size = new System.Drawing.Size(596, 240);
            this.FIT_richTextBox_Comment.Validating += new System.ComponentModel.CancelEventHandler(this.FIT_richTextBox_Comment_Validating);
            //
            // SPD_tabPage
            //
            this.SPD_tabPage.Controls.Add(this.SPD_radioButton_Elevator);
            this.SPD_tabPage.Controls.Add(this.SPD_label_ElevatorConst);
            this.SPD_tabPage.Controls.Add(this.SPD_textBox_ElevatorConst);
            this.SPD_tabPage.Controls.Add(this.SPD_radioButton_Sheave);
            this.SPD_tabPage.Controls.Add(this.SPD_groupBox_Sheave);
            this.SPD_tabPage.Controls.Add(this.SPD_label_SheaveElevator);
            this.SPD_tabPage.Controls.Add(this.SPD_textBox_SheaveElevator);
            this.SPD_tabPage.Controls.Add(this.SPD_button_Calc);
            this.SPD_tabPage.Controls.Add(this.SPD_button_Apply);
            this.SPD_tabPage.Controls.Add(this.SPD_dataGridView_Result);
            this.SPD_tabPage.Name = "SPD_tabPage";
            resources.ApplyResources(this.SPD_tabPage, "SPD_tabPage");
            this.SPD_radioButton_Elevator.Checked = true;
            this.SPD_radioButton_Elevator.Location = new System.Drawing.Point(12, 12);
            this.SPD_radioButton_Elevator.Size = new System.Drawing.Size(260, 20);
            resources.ApplyResources(this.SPD_radioButton_Elevator, "SPD_radioButton_Elevator");
            this.SPD_radioButton_Elevator.CheckedChanged += new System.EventHandler(this.SPD_radioButton_CheckedChanged);
            this.SPD_label_ElevatorConst.Location = new System.Drawing.Point(32, 38);
            this.SPD_label_ElevatorConst.Size = new System.Drawing.Size(150, 18);
            resources.ApplyResources(this.SPD_label_ElevatorConst, "SPD_label_ElevatorConst");
            this.SPD_textBox_ElevatorConst.Location = new System.Drawing.Point(190, 35);
            this.SPD_textBox_ElevatorConst.Size = new System.Drawing.Size(90, 21);
            this.SPD_textBox_ElevatorConst.TextChanged += new System.EventHandler(this.SPD_textBoxt_TextChanged);
            this.SPD_radioButton_Sheave.Location = new System.Drawing.Point(12, 66);
            this.SPD_radioButton_Sheave.Size = new System.Drawing.Size(260, 20);
            resources.ApplyResources(this.SPD_radioButton_Sheave, "SPD_radioButton_Sheave");
            this.SPD_radioButton_Sheave.CheckedChanged += new System.EventHandler(this.SPD_radioButton_CheckedChanged);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_Suspension);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_comboBox_Suspension);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_GearMotor);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_textBox_GearMotor);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_GearShaft);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_textBox_GearShaft);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_SheaveDiameter);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_textBox_SheaveDiameter);
            this.SPD_groupBox_Sheave.Enabled = false;
            this.SPD_groupBox_Sheave.Location = new System.Drawing.Point(32, 90);
            this.SPD_groupBox_Sheave.Size = new System.Drawing.Size(300, 130);
            resources.ApplyResources(this.SPD_groupBox_Sheave, "SPD_groupBox_Sheave");
            this.SPD_label_Suspension.Location = new System.Drawing.Point(10, 24);
            this.SPD_label_Suspension.Size = new System.Drawing.Size(140, 18);
            resources.ApplyResources(this.SPD_label_Suspension, "SPD_label_Suspension");
            this.SPD_comboBox_Suspension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SPD_comboBox_Suspension.Items.AddRange(new object[] { "1:1", "2:1", "3:1", "4:1" });
            this.SPD_comboBox_Suspension.Location = new System.Drawing.Point(158, 21);
            this.SPD_comboBox_Suspension.Size = new System.Drawing.Size(90, 21);
            this.SPD_comboBox_Suspension.SelectedIndexChanged += new System.EventHandler(this.SPD_comboBox_Suspension_SelectedIndexChanged);
            this.SPD_label_GearMotor.Location = new System.Drawing.Point(10, 50);
            this.SPD_label_GearMotor.Size = new System.Drawing.Size(140, 18);
            resources.ApplyResources(this.SPD_label_GearMotor, "SPD_label_GearMotor");
            this.SPD_textBox_GearMotor.Location = new System.Drawing.Point(158, 47);
            this.SPD_textBox_GearMotor.Size = new System.Drawing.Size(90, 21);
            this.SPD_textBox_GearMotor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.SPD_textBox_GearMotor.TextChanged += new System.EventHandler(this.SPD_textBoxt_TextChanged);
            this.SPD_label_GearShaft.Location = new System.Drawing.Point(10, 76);
            this.SPD_label_GearShaft.Size = new System.Drawing.Size(140, 18);
            resources.ApplyResources(this.SPD_label_GearShaft, "SPD_label_GearShaft");
            this.SPD_textBox_GearShaft.Location = new System.Drawing.Point(158, 73);
            this.SPD_textBox_GearShaft.Size = new System.Drawing.Size(90, 21);
            this.SPD_textBox_GearShaft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.SPD_textBox_GearShaft.TextChanged += new System.EventHandler(this.SPD_textBoxt_TextChanged);
            this.SPD_label_SheaveDiameter.Location = new System.Drawing.Point(10, 102);
            this.SPD_label_SheaveDiameter.Size = new System.Drawing.Size(140, 18);
            resources.ApplyResources(this.SPD_label_SheaveDiameter, "SPD_label_SheaveDiameter");
            this.SPD_textBox_SheaveDiameter.Location = new System.Drawing.Point(158, 99);
            this.SPD_textBox_SheaveDiameter.Size = new System.Drawing.Size(90, 21);
            this.SPD_textBox_SheaveDiameter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.SPD_textBox_SheaveDiameter.TextChanged += new System.EventHandler(this.SPD_textBoxt_TextChanged);
            this.SPD_label_SheaveElevator.Location = new System.Drawing.Point(32, 230);
            this.SPD_label_SheaveElevator.Size = new System.Drawing.Size(150, 18);
            resources.ApplyResources(this.SPD_label_SheaveElevator, "SPD_label_SheaveElevator");
            this.SPD_textBox_SheaveElevator.Enabled = false;
            this.SPD_textBox_SheaveElevator.Location = new System.Drawing.Point(190, 227);
            this.SPD_textBox_SheaveElevator.ReadOnly = true;
            this.SPD_textBox_SheaveElevator.Size = new System.Drawing.Size(90, 21);
            this.SPD_button_Calc.Location = new System.Drawing.Point(32, 260);
            this.SPD_button_Calc.Size = new System.Drawing.Size(110, 26);
            resources.ApplyResources(this.SPD_button_Calc, "SPD_button_Calc");
            this.SPD_button_Calc.Click += new System.EventHandler(this.SPD_button_Calc_Click);
            this.SPD_button_Apply.Enabled = false;
            this.SPD_button_Apply.Location = new System.Drawing.Point(150, 260);
            this.SPD_button_Apply.Size = new System.Drawing.Size(110, 26);
            resources.ApplyResources(this.SPD_button_Apply, "SPD_button_Apply");
            this.SPD_button_Apply.Click += new System.EventHandler(this.SPD_button_Apply_Click);
            this.SPD_dataGridView_Result.AllowUserToAddRows = false;
            this.SPD_dataGridView_Result.AllowUserToDeleteRows = false;
            this.SPD_dataGridView_Result.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.SPD_dataGridView_Result.ColumnCount = 3;
            this.SPD_dataGridView_Result.Columns[0].HeaderText = resources.GetString("LET_Column_Code.HeaderText");
            this.SPD_dataGridView_Result.Columns[1].HeaderText = resources.GetString("LET_Column_Name.HeaderText");
            this.SPD_dataGridView_Result.Columns[1].Width = 200;
            this.SPD_dataGridView_Result.Columns[2].HeaderText = resources.GetString("LET_Column_Value.HeaderText");
            this.SPD_dataGridView_Result.Location = new System.Drawing.Point(350, 12);
            this.SPD_dataGridView_Result.ReadOnly = true;
            this.SPD_dataGridView_Result.RowHeadersVisible = false;
            this.SPD_dataGridView_Result.Size = new System.Drawing.Size(420, 300);
            //
            // ATT_tabPage
            //
            this.ATT_tabPage.Controls.Add(this.ATT_label_Mode);
            this.ATT_tabPage.Controls.Add(this.ATT_comboBox_Mode);
            this.ATT_tabPage.Controls.Add(this.ATT_button_Start);
            this.ATT_tabPage.Name = "ATT_tabPage";
            resources.ApplyResources(this.ATT_tabPage, "ATT_tabPage");
            this.ATT_label_Mode.AutoSize = true;
            this.ATT_label_Mode.Location = new System.Drawing.Point(12, 17);
            this.ATT_label_Mode.Text = VGX_LOADER.Properties.Resources.Str_TuningMethod;
            this.ATT_comboBox_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ATT_comboBox_Mode.Location = new System.Drawing.Point(100, 14);
            this.ATT_comboBox_Mode.Size = new System.Drawing.Size(200, 21);
            this.ATT_button_Start.Location = new System.Drawing.Point(100, 48);
            this.ATT_button_Start.Size = new System.Drawing.Size(120, 26);
            this.ATT_button_Start.Text = VGX_LOADER.Properties.Resources.Str_TuningStart;
            this.ATT_button_Start.Click += new System.EventHandler(this.ATT_button_Start_Click);
            //
            // FuncCodeForm
            //
            this.ClientSize = new System.Drawing.Size(800, 440);
            this.Controls.Add(this.FuncCode_tabControl);
            this.Name = "FuncCodeForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FuncCodeForm_FormClosed);
            this.Resize += new System.EventHandler(this.FuncCodeForm_Resize);
            this.FuncCode_tabControl.ResumeLayout(false);
            this.LET_tabPage.ResumeLayout(false);
            this.LET_splitContainer.Panel1.ResumeLayout(false);
            this.LET_splitContainer.Panel2.ResumeLayout(false);
            this.LET_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LET_dataGridView)).EndInit();
            this.FIT_tabPage.ResumeLayout(false);
            this.SPD_tabPage.ResumeLayout(false);
            this.SPD_tabPage.PerformLayout();
            this.SPD_groupBox_Sheave.ResumeLayout(false);
            this.SPD_groupBox_Sheave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SPD_dataGridView_Result)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
