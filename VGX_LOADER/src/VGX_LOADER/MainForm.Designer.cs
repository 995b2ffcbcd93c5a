namespace VGX_LOADER
{
    partial class MainForm
    {
        private System.Windows.Forms.ToolStripMenuItem CustomizableLogicMenu_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton Option_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_CompareToInverter_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_CompareToFile_ToolStripButton;
        private System.Windows.Forms.ImageList toolbarImageList;

        /// <summary>
        /// Makes the main window's menus, toolbar, status bar, timers, background step, dock panel
        /// and trial-run panels, and wires their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.label_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_OnlineStatus = new System.Windows.Forms.Label();
            this.label_AlarmStatus = new System.Windows.Forms.Label();
            this.timerOnline = new System.Windows.Forms.Timer(this.components);
            this.timerAlarm = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.trialRunMainControl = new VGX_LOADER.FormSource.TrialRunForm.TrialRunMainControl();
            this.trialRunTerminalControl = new VGX_LOADER.FormSource.TrialRunForm.TrialRunTerminalControl();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.File_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.New_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Open_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Close_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Save_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAs_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CsvImport_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CsvExport_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ListEdit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_y97Mode = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.PageSetup_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Print_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintPreview_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintSymbol_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintSymbolPreview_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.LatestFile_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile1_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile2_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile3_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile4_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile5_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile6_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.Exit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Edit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Returns_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InitialValue_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Retrieval_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.Export_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Exist_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncSafe_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncCodeModeChange_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VGXMode_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VG5Mode_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.View_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Main_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusBar_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.FuncCodeInfo_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncCodeFont_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EasyMenu_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConnSearch_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncCodeSet_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Trace_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RealTime_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Historical_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TraceBack_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.DateTime_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiMonitor_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DrivingMonitor_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Schedule_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TrialRun_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TrialRun_Drive_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TrialRun_Terminal_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomizableLogicMenu_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomizableLogic_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_Tree_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomizableLogic_Output_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomizableLogic_ToolBox_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetUp_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CommSet_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuConnect_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.Language_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Japanese_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.English_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RegionSpec_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.Option_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Window_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.CasCadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TileHorizontal_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TileVertical_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ArrangeIcons_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Help_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Search_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastErrorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.functionCodeImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileInfomationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.About_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.New_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Open_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Save_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Print_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.PrintPreview_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Cutout_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Copy_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Putting_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.FuncCode_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FuncCodeInfo_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FuncCodeRetrieval_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.RealTime_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Historical_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.TraceBack_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.MultiMonitor_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OprMonitor_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.TestOpr_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Schedule_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.ComSet_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ConnectSet_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ConnectedCheck_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ConnectedRetrieval_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Option_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.EasyMenu_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Version_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Exit_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_ToolBox_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_Tree_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_Output_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_FunctionCode_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_StepNo_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_Compare_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_CompareToInverter_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_CompareToFile_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_WriteToInverter_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_Monitor_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_U00StartStop_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_OnlineOperation_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_TraceMonitor_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_Search_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_UserFunction_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.File_ToolStripMenuItem, this.Edit_ToolStripMenuItem, this.View_ToolStripMenuItem, this.ConnSearch_ToolStripMenuItem, this.Trace_ToolStripMenuItem, this.MultiMonitor_ToolStripMenuItem, this.TrialRun_ToolStripMenuItem, this.CustomizableLogicMenu_ToolStripMenuItem, this.SetUp_ToolStripMenuItem, this.Window_ToolStripMenuItem, this.Help_ToolStripMenuItem });
            this.menuStrip.MdiWindowListItem = this.Window_ToolStripMenuItem;
            this.menuStrip.Name = "menuStrip";
            //
            // File_ToolStripMenuItem
            //
            this.File_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.New_ToolStripMenuItem, this.Open_ToolStripMenuItem, this.Close_ToolStripMenuItem, this.ToolStripSeparator1, this.Save_ToolStripMenuItem, this.SaveAs_ToolStripMenuItem, this.ToolStripSeparator2, this.CsvImport_ToolStripMenuItem, this.CsvExport_ToolStripMenuItem, this.ListEdit_ToolStripMenuItem, this.ToolStripSeparator3, this.PageSetup_ToolStripMenuItem, this.Print_ToolStripMenuItem, this.PrintPreview_ToolStripMenuItem, this.PrintSymbol_ToolStripMenuItem, this.PrintSymbolPreview_ToolStripMenuItem, this.ToolStripSeparator5, this.LatestFile_ToolStripMenuItem, this.LatestFile1_toolStripMenuItem, this.LatestFile2_toolStripMenuItem, this.LatestFile3_toolStripMenuItem, this.LatestFile4_toolStripMenuItem, this.LatestFile5_toolStripMenuItem, this.LatestFile6_toolStripMenuItem, this.ToolStripSeparator14, this.Exit_ToolStripMenuItem });
            this.File_ToolStripMenuItem.Name = "File_ToolStripMenuItem";
            resources.ApplyResources(this.File_ToolStripMenuItem, "File_ToolStripMenuItem");
            //
            // New_ToolStripMenuItem
            //
            this.New_ToolStripMenuItem.Name = "New_ToolStripMenuItem";
            resources.ApplyResources(this.New_ToolStripMenuItem, "New_ToolStripMenuItem");
            this.New_ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            //
            // Open_ToolStripMenuItem
            //
            this.Open_ToolStripMenuItem.Name = "Open_ToolStripMenuItem";
            resources.ApplyResources(this.Open_ToolStripMenuItem, "Open_ToolStripMenuItem");
            this.Open_ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            //
            // Close_ToolStripMenuItem
            //
            this.Close_ToolStripMenuItem.Name = "Close_ToolStripMenuItem";
            resources.ApplyResources(this.Close_ToolStripMenuItem, "Close_ToolStripMenuItem");
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            //
            // Save_ToolStripMenuItem
            //
            this.Save_ToolStripMenuItem.Name = "Save_ToolStripMenuItem";
            resources.ApplyResources(this.Save_ToolStripMenuItem, "Save_ToolStripMenuItem");
            this.Save_ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            //
            // SaveAs_ToolStripMenuItem
            //
            this.SaveAs_ToolStripMenuItem.Name = "SaveAs_ToolStripMenuItem";
            resources.ApplyResources(this.SaveAs_ToolStripMenuItem, "SaveAs_ToolStripMenuItem");
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            //
            // CsvImport_ToolStripMenuItem
            //
            this.CsvImport_ToolStripMenuItem.Name = "CsvImport_ToolStripMenuItem";
            resources.ApplyResources(this.CsvImport_ToolStripMenuItem, "CsvImport_ToolStripMenuItem");
            //
            // CsvExport_ToolStripMenuItem
            //
            this.CsvExport_ToolStripMenuItem.Name = "CsvExport_ToolStripMenuItem";
            resources.ApplyResources(this.CsvExport_ToolStripMenuItem, "CsvExport_ToolStripMenuItem");
            //
            // ListEdit_ToolStripMenuItem
            //
            this.ListEdit_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItem_y97Mode });
            this.ListEdit_ToolStripMenuItem.Name = "ListEdit_ToolStripMenuItem";
            resources.ApplyResources(this.ListEdit_ToolStripMenuItem, "ListEdit_ToolStripMenuItem");
            //
            // ToolStripMenuItem_y97Mode
            //
            this.ToolStripMenuItem_y97Mode.Name = "ToolStripMenuItem_y97Mode";
            resources.ApplyResources(this.ToolStripMenuItem_y97Mode, "ToolStripMenuItem_y97Mode");
            this.ToolStripMenuItem_y97Mode.CheckOnClick = true;
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            //
            // PageSetup_ToolStripMenuItem
            //
            this.PageSetup_ToolStripMenuItem.Name = "PageSetup_ToolStripMenuItem";
            resources.ApplyResources(this.PageSetup_ToolStripMenuItem, "PageSetup_ToolStripMenuItem");
            //
            // Print_ToolStripMenuItem
            //
            this.Print_ToolStripMenuItem.Name = "Print_ToolStripMenuItem";
            resources.ApplyResources(this.Print_ToolStripMenuItem, "Print_ToolStripMenuItem");
            this.Print_ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            //
            // PrintPreview_ToolStripMenuItem
            //
            this.PrintPreview_ToolStripMenuItem.Name = "PrintPreview_ToolStripMenuItem";
            resources.ApplyResources(this.PrintPreview_ToolStripMenuItem, "PrintPreview_ToolStripMenuItem");
            //
            // PrintSymbol_ToolStripMenuItem
            //
            this.PrintSymbol_ToolStripMenuItem.Name = "PrintSymbol_ToolStripMenuItem";
            resources.ApplyResources(this.PrintSymbol_ToolStripMenuItem, "PrintSymbol_ToolStripMenuItem");
            //
            // PrintSymbolPreview_ToolStripMenuItem
            //
            this.PrintSymbolPreview_ToolStripMenuItem.Name = "PrintSymbolPreview_ToolStripMenuItem";
            resources.ApplyResources(this.PrintSymbolPreview_ToolStripMenuItem, "PrintSymbolPreview_ToolStripMenuItem");
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            //
            // LatestFile_ToolStripMenuItem
            //
            this.LatestFile_ToolStripMenuItem.Enabled = false;
            this.LatestFile_ToolStripMenuItem.Name = "LatestFile_ToolStripMenuItem";
            resources.ApplyResources(this.LatestFile_ToolStripMenuItem, "LatestFile_ToolStripMenuItem");
            //
            // LatestFile1_toolStripMenuItem
            //
            this.LatestFile1_toolStripMenuItem.Name = "LatestFile1_toolStripMenuItem";
            this.LatestFile1_toolStripMenuItem.Text = "1";
            resources.ApplyResources(this.LatestFile1_toolStripMenuItem, "LatestFile1_toolStripMenuItem");
            //
            // LatestFile2_toolStripMenuItem
            //
            this.LatestFile2_toolStripMenuItem.Name = "LatestFile2_toolStripMenuItem";
            this.LatestFile2_toolStripMenuItem.Text = "2";
            resources.ApplyResources(this.LatestFile2_toolStripMenuItem, "LatestFile2_toolStripMenuItem");
            //
            // LatestFile3_toolStripMenuItem
            //
            this.LatestFile3_toolStripMenuItem.Name = "LatestFile3_toolStripMenuItem";
            this.LatestFile3_toolStripMenuItem.Text = "3";
            resources.ApplyResources(this.LatestFile3_toolStripMenuItem, "LatestFile3_toolStripMenuItem");
            //
            // LatestFile4_toolStripMenuItem
            //
            this.LatestFile4_toolStripMenuItem.Name = "LatestFile4_toolStripMenuItem";
            this.LatestFile4_toolStripMenuItem.Text = "4";
            resources.ApplyResources(this.LatestFile4_toolStripMenuItem, "LatestFile4_toolStripMenuItem");
            //
            // LatestFile5_toolStripMenuItem
            //
            this.LatestFile5_toolStripMenuItem.Name = "LatestFile5_toolStripMenuItem";
            this.LatestFile5_toolStripMenuItem.Text = "5";
            resources.ApplyResources(this.LatestFile5_toolStripMenuItem, "LatestFile5_toolStripMenuItem");
            //
            // LatestFile6_toolStripMenuItem
            //
            this.LatestFile6_toolStripMenuItem.Name = "LatestFile6_toolStripMenuItem";
            this.LatestFile6_toolStripMenuItem.Text = "6";
            resources.ApplyResources(this.LatestFile6_toolStripMenuItem, "LatestFile6_toolStripMenuItem");
            this.ToolStripSeparator14.Name = "ToolStripSeparator14";
            //
            // Exit_ToolStripMenuItem
            //
            this.Exit_ToolStripMenuItem.Name = "Exit_ToolStripMenuItem";
            resources.ApplyResources(this.Exit_ToolStripMenuItem, "Exit_ToolStripMenuItem");
            //
            // Edit_ToolStripMenuItem
            //
            this.Edit_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.Returns_ToolStripMenuItem, this.InitialValue_ToolStripMenuItem, this.Retrieval_ToolStripMenuItem, this.ToolStripSeparator6, this.Export_ToolStripMenuItem, this.Exist_ToolStripMenuItem, this.FuncSafe_ToolStripMenuItem, this.FuncCodeModeChange_ToolStripMenuItem });
            this.Edit_ToolStripMenuItem.Name = "Edit_ToolStripMenuItem";
            resources.ApplyResources(this.Edit_ToolStripMenuItem, "Edit_ToolStripMenuItem");
            //
            // Returns_ToolStripMenuItem
            //
            this.Returns_ToolStripMenuItem.Name = "Returns_ToolStripMenuItem";
            resources.ApplyResources(this.Returns_ToolStripMenuItem, "Returns_ToolStripMenuItem");
            //
            // InitialValue_ToolStripMenuItem
            //
            this.InitialValue_ToolStripMenuItem.Name = "InitialValue_ToolStripMenuItem";
            resources.ApplyResources(this.InitialValue_ToolStripMenuItem, "InitialValue_ToolStripMenuItem");
            //
            // Retrieval_ToolStripMenuItem
            //
            this.Retrieval_ToolStripMenuItem.Name = "Retrieval_ToolStripMenuItem";
            resources.ApplyResources(this.Retrieval_ToolStripMenuItem, "Retrieval_ToolStripMenuItem");
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            //
            // Export_ToolStripMenuItem
            //
            this.Export_ToolStripMenuItem.Name = "Export_ToolStripMenuItem";
            resources.ApplyResources(this.Export_ToolStripMenuItem, "Export_ToolStripMenuItem");
            //
            // Exist_ToolStripMenuItem
            //
            this.Exist_ToolStripMenuItem.Name = "Exist_ToolStripMenuItem";
            resources.ApplyResources(this.Exist_ToolStripMenuItem, "Exist_ToolStripMenuItem");
            //
            // FuncSafe_ToolStripMenuItem
            //
            this.FuncSafe_ToolStripMenuItem.Name = "FuncSafe_ToolStripMenuItem";
            resources.ApplyResources(this.FuncSafe_ToolStripMenuItem, "FuncSafe_ToolStripMenuItem");
            //
            // FuncCodeModeChange_ToolStripMenuItem
            //
            this.FuncCodeModeChange_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.VGXMode_ToolStripMenuItem, this.VG5Mode_ToolStripMenuItem });
            this.FuncCodeModeChange_ToolStripMenuItem.Name = "FuncCodeModeChange_ToolStripMenuItem";
            resources.ApplyResources(this.FuncCodeModeChange_ToolStripMenuItem, "FuncCodeModeChange_ToolStripMenuItem");
            //
            // VGXMode_ToolStripMenuItem
            //
            this.VGXMode_ToolStripMenuItem.Name = "VGXMode_ToolStripMenuItem";
            resources.ApplyResources(this.VGXMode_ToolStripMenuItem, "VGXMode_ToolStripMenuItem");
            //
            // VG5Mode_ToolStripMenuItem
            //
            this.VG5Mode_ToolStripMenuItem.Name = "VG5Mode_ToolStripMenuItem";
            resources.ApplyResources(this.VG5Mode_ToolStripMenuItem, "VG5Mode_ToolStripMenuItem");
            //
            // View_ToolStripMenuItem
            //
            this.View_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolBar_ToolStripMenuItem, this.StatusBar_ToolStripMenuItem, this.ToolStripSeparator7, this.FuncCodeInfo_ToolStripMenuItem, this.FuncCodeFont_ToolStripMenuItem, this.Menu_ToolStripMenuItem });
            this.View_ToolStripMenuItem.Name = "View_ToolStripMenuItem";
            resources.ApplyResources(this.View_ToolStripMenuItem, "View_ToolStripMenuItem");
            //
            // ToolBar_ToolStripMenuItem
            //
            this.ToolBar_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.Main_ToolStripMenuItem });
            this.ToolBar_ToolStripMenuItem.Name = "ToolBar_ToolStripMenuItem";
            resources.ApplyResources(this.ToolBar_ToolStripMenuItem, "ToolBar_ToolStripMenuItem");
            //
            // Main_ToolStripMenuItem
            //
            this.Main_ToolStripMenuItem.Name = "Main_ToolStripMenuItem";
            resources.ApplyResources(this.Main_ToolStripMenuItem, "Main_ToolStripMenuItem");
            this.Main_ToolStripMenuItem.CheckOnClick = true;
            this.Main_ToolStripMenuItem.Checked = true;
            //
            // StatusBar_ToolStripMenuItem
            //
            this.StatusBar_ToolStripMenuItem.Name = "StatusBar_ToolStripMenuItem";
            resources.ApplyResources(this.StatusBar_ToolStripMenuItem, "StatusBar_ToolStripMenuItem");
            this.StatusBar_ToolStripMenuItem.CheckOnClick = true;
            this.StatusBar_ToolStripMenuItem.Checked = true;
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            //
            // FuncCodeInfo_ToolStripMenuItem
            //
            this.FuncCodeInfo_ToolStripMenuItem.Name = "FuncCodeInfo_ToolStripMenuItem";
            resources.ApplyResources(this.FuncCodeInfo_ToolStripMenuItem, "FuncCodeInfo_ToolStripMenuItem");
            this.FuncCodeInfo_ToolStripMenuItem.CheckOnClick = true;
            //
            // FuncCodeFont_ToolStripMenuItem
            //
            this.FuncCodeFont_ToolStripMenuItem.Name = "FuncCodeFont_ToolStripMenuItem";
            resources.ApplyResources(this.FuncCodeFont_ToolStripMenuItem, "FuncCodeFont_ToolStripMenuItem");
            //
            // Menu_ToolStripMenuItem
            //
            this.Menu_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.EasyMenu_ToolStripMenuItem });
            this.Menu_ToolStripMenuItem.Name = "Menu_ToolStripMenuItem";
            resources.ApplyResources(this.Menu_ToolStripMenuItem, "Menu_ToolStripMenuItem");
            //
            // EasyMenu_ToolStripMenuItem
            //
            this.EasyMenu_ToolStripMenuItem.Name = "EasyMenu_ToolStripMenuItem";
            resources.ApplyResources(this.EasyMenu_ToolStripMenuItem, "EasyMenu_ToolStripMenuItem");
            //
            // ConnSearch_ToolStripMenuItem
            //
            this.ConnSearch_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.FuncCodeSet_ToolStripMenuItem });
            this.ConnSearch_ToolStripMenuItem.Name = "ConnSearch_ToolStripMenuItem";
            resources.ApplyResources(this.ConnSearch_ToolStripMenuItem, "ConnSearch_ToolStripMenuItem");
            //
            // FuncCodeSet_ToolStripMenuItem
            //
            this.FuncCodeSet_ToolStripMenuItem.Name = "FuncCodeSet_ToolStripMenuItem";
            resources.ApplyResources(this.FuncCodeSet_ToolStripMenuItem, "FuncCodeSet_ToolStripMenuItem");
            //
            // Trace_ToolStripMenuItem
            //
            this.Trace_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.RealTime_ToolStripMenuItem, this.Historical_ToolStripMenuItem, this.TraceBack_ToolStripMenuItem, this.ToolStripMenuItem2, this.ToolStripSeparator8, this.DateTime_ToolStripMenuItem });
            this.Trace_ToolStripMenuItem.Name = "Trace_ToolStripMenuItem";
            resources.ApplyResources(this.Trace_ToolStripMenuItem, "Trace_ToolStripMenuItem");
            //
            // RealTime_ToolStripMenuItem
            //
            this.RealTime_ToolStripMenuItem.Name = "RealTime_ToolStripMenuItem";
            resources.ApplyResources(this.RealTime_ToolStripMenuItem, "RealTime_ToolStripMenuItem");
            //
            // Historical_ToolStripMenuItem
            //
            this.Historical_ToolStripMenuItem.Name = "Historical_ToolStripMenuItem";
            resources.ApplyResources(this.Historical_ToolStripMenuItem, "Historical_ToolStripMenuItem");
            //
            // TraceBack_ToolStripMenuItem
            //
            this.TraceBack_ToolStripMenuItem.Name = "TraceBack_ToolStripMenuItem";
            resources.ApplyResources(this.TraceBack_ToolStripMenuItem, "TraceBack_ToolStripMenuItem");
            //
            // ToolStripMenuItem2
            //
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            resources.ApplyResources(this.ToolStripMenuItem2, "ToolStripMenuItem2");
            this.ToolStripSeparator8.Name = "ToolStripSeparator8";
            //
            // DateTime_ToolStripMenuItem
            //
            this.DateTime_ToolStripMenuItem.Name = "DateTime_ToolStripMenuItem";
            resources.ApplyResources(this.DateTime_ToolStripMenuItem, "DateTime_ToolStripMenuItem");
            //
            // MultiMonitor_ToolStripMenuItem
            //
            this.MultiMonitor_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.DrivingMonitor_ToolStripMenuItem, this.Schedule_ToolStripMenuItem });
            this.MultiMonitor_ToolStripMenuItem.Name = "MultiMonitor_ToolStripMenuItem";
            resources.ApplyResources(this.MultiMonitor_ToolStripMenuItem, "MultiMonitor_ToolStripMenuItem");
            //
            // DrivingMonitor_ToolStripMenuItem
            //
            this.DrivingMonitor_ToolStripMenuItem.Name = "DrivingMonitor_ToolStripMenuItem";
            resources.ApplyResources(this.DrivingMonitor_ToolStripMenuItem, "DrivingMonitor_ToolStripMenuItem");
            //
            // Schedule_ToolStripMenuItem
            //
            this.Schedule_ToolStripMenuItem.Name = "Schedule_ToolStripMenuItem";
            resources.ApplyResources(this.Schedule_ToolStripMenuItem, "Schedule_ToolStripMenuItem");
            //
            // TrialRun_ToolStripMenuItem
            //
            this.TrialRun_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.TrialRun_Drive_ToolStripMenuItem, this.TrialRun_Terminal_ToolStripMenuItem });
            this.TrialRun_ToolStripMenuItem.Name = "TrialRun_ToolStripMenuItem";
            resources.ApplyResources(this.TrialRun_ToolStripMenuItem, "TrialRun_ToolStripMenuItem");
            //
            // TrialRun_Drive_ToolStripMenuItem
            //
            this.TrialRun_Drive_ToolStripMenuItem.Name = "TrialRun_Drive_ToolStripMenuItem";
            resources.ApplyResources(this.TrialRun_Drive_ToolStripMenuItem, "TrialRun_Drive_ToolStripMenuItem");
            //
            // TrialRun_Terminal_ToolStripMenuItem
            //
            this.TrialRun_Terminal_ToolStripMenuItem.Name = "TrialRun_Terminal_ToolStripMenuItem";
            resources.ApplyResources(this.TrialRun_Terminal_ToolStripMenuItem, "TrialRun_Terminal_ToolStripMenuItem");
            //
            // CustomizableLogicMenu_ToolStripMenuItem
            //
            this.CustomizableLogicMenu_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.CustomizableLogic_ToolStripMenuItem, this.toolStripSeparator13, this.CustomizableLogic_Tree_ToolStripMenuItem, this.CustomizableLogic_Output_ToolStripMenuItem, this.CustomizableLogic_ToolBox_ToolStripMenuItem });
            this.CustomizableLogicMenu_ToolStripMenuItem.Name = "CustomizableLogicMenu_ToolStripMenuItem";
            resources.ApplyResources(this.CustomizableLogicMenu_ToolStripMenuItem, "CustomizableLogicMenu_ToolStripMenuItem");
            //
            // CustomizableLogic_ToolStripMenuItem
            //
            this.CustomizableLogic_ToolStripMenuItem.Name = "CustomizableLogic_ToolStripMenuItem";
            resources.ApplyResources(this.CustomizableLogic_ToolStripMenuItem, "CustomizableLogic_ToolStripMenuItem");
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            //
            // CustomizableLogic_Tree_ToolStripMenuItem
            //
            this.CustomizableLogic_Tree_ToolStripMenuItem.Name = "CustomizableLogic_Tree_ToolStripMenuItem";
            resources.ApplyResources(this.CustomizableLogic_Tree_ToolStripMenuItem, "CustomizableLogic_Tree_ToolStripMenuItem");
            //
            // CustomizableLogic_Output_ToolStripMenuItem
            //
            this.CustomizableLogic_Output_ToolStripMenuItem.Name = "CustomizableLogic_Output_ToolStripMenuItem";
            resources.ApplyResources(this.CustomizableLogic_Output_ToolStripMenuItem, "CustomizableLogic_Output_ToolStripMenuItem");
            //
            // CustomizableLogic_ToolBox_ToolStripMenuItem
            //
            this.CustomizableLogic_ToolBox_ToolStripMenuItem.Name = "CustomizableLogic_ToolBox_ToolStripMenuItem";
            resources.ApplyResources(this.CustomizableLogic_ToolBox_ToolStripMenuItem, "CustomizableLogic_ToolBox_ToolStripMenuItem");
            //
            // SetUp_ToolStripMenuItem
            //
            this.SetUp_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.CommSet_ToolStripMenuItem, this.MenuConnect_toolStripMenuItem, this.ToolStripSeparator9, this.Language_ToolStripMenuItem, this.RegionSpec_ToolStripMenuItem, this.ToolStripSeparator10, this.Option_ToolStripMenuItem });
            this.SetUp_ToolStripMenuItem.Name = "SetUp_ToolStripMenuItem";
            resources.ApplyResources(this.SetUp_ToolStripMenuItem, "SetUp_ToolStripMenuItem");
            //
            // CommSet_ToolStripMenuItem
            //
            this.CommSet_ToolStripMenuItem.Name = "CommSet_ToolStripMenuItem";
            resources.ApplyResources(this.CommSet_ToolStripMenuItem, "CommSet_ToolStripMenuItem");
            //
            // MenuConnect_toolStripMenuItem
            //
            this.MenuConnect_toolStripMenuItem.Name = "MenuConnect_toolStripMenuItem";
            resources.ApplyResources(this.MenuConnect_toolStripMenuItem, "MenuConnect_toolStripMenuItem");
            this.ToolStripSeparator9.Name = "ToolStripSeparator9";
            //
            // Language_ToolStripMenuItem
            //
            this.Language_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.Japanese_ToolStripMenuItem, this.English_ToolStripMenuItem });
            this.Language_ToolStripMenuItem.Name = "Language_ToolStripMenuItem";
            resources.ApplyResources(this.Language_ToolStripMenuItem, "Language_ToolStripMenuItem");
            //
            // Japanese_ToolStripMenuItem
            //
            this.Japanese_ToolStripMenuItem.Name = "Japanese_ToolStripMenuItem";
            resources.ApplyResources(this.Japanese_ToolStripMenuItem, "Japanese_ToolStripMenuItem");
            //
            // English_ToolStripMenuItem
            //
            this.English_ToolStripMenuItem.Name = "English_ToolStripMenuItem";
            resources.ApplyResources(this.English_ToolStripMenuItem, "English_ToolStripMenuItem");
            //
            // RegionSpec_ToolStripMenuItem
            //
            this.RegionSpec_ToolStripMenuItem.Name = "RegionSpec_ToolStripMenuItem";
            resources.ApplyResources(this.RegionSpec_ToolStripMenuItem, "RegionSpec_ToolStripMenuItem");
            this.ToolStripSeparator10.Name = "ToolStripSeparator10";
            //
            // Option_ToolStripMenuItem
            //
            this.Option_ToolStripMenuItem.Name = "Option_ToolStripMenuItem";
            resources.ApplyResources(this.Option_ToolStripMenuItem, "Option_ToolStripMenuItem");
            //
            // Window_ToolStripMenuItem
            //
            this.Window_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.NewWindowToolStripMenuItem, this.ToolStripSeparator11, this.CasCadeToolStripMenuItem, this.TileHorizontal_ToolStripMenuItem, this.TileVertical_ToolStripMenuItem, this.ArrangeIcons_ToolStripMenuItem });
            this.Window_ToolStripMenuItem.Name = "Window_ToolStripMenuItem";
            resources.ApplyResources(this.Window_ToolStripMenuItem, "Window_ToolStripMenuItem");
            //
            // NewWindowToolStripMenuItem
            //
            this.NewWindowToolStripMenuItem.Name = "NewWindowToolStripMenuItem";
            resources.ApplyResources(this.NewWindowToolStripMenuItem, "NewWindowToolStripMenuItem");
            this.ToolStripSeparator11.Name = "ToolStripSeparator11";
            //
            // CasCadeToolStripMenuItem
            //
            this.CasCadeToolStripMenuItem.Name = "CasCadeToolStripMenuItem";
            resources.ApplyResources(this.CasCadeToolStripMenuItem, "CasCadeToolStripMenuItem");
            //
            // TileHorizontal_ToolStripMenuItem
            //
            this.TileHorizontal_ToolStripMenuItem.Name = "TileHorizontal_ToolStripMenuItem";
            resources.ApplyResources(this.TileHorizontal_ToolStripMenuItem, "TileHorizontal_ToolStripMenuItem");
            //
            // TileVertical_ToolStripMenuItem
            //
            this.TileVertical_ToolStripMenuItem.Name = "TileVertical_ToolStripMenuItem";
            resources.ApplyResources(this.TileVertical_ToolStripMenuItem, "TileVertical_ToolStripMenuItem");
            //
            // ArrangeIcons_ToolStripMenuItem
            //
            this.ArrangeIcons_ToolStripMenuItem.Name = "ArrangeIcons_ToolStripMenuItem";
            resources.ApplyResources(this.ArrangeIcons_ToolStripMenuItem, "ArrangeIcons_ToolStripMenuItem");
            //
            // Help_ToolStripMenuItem
            //
            this.Help_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.Search_ToolStripMenuItem, this.lastErrorToolStripMenuItem, this.ToolStripSeparator12, this.About_ToolStripMenuItem });
            this.Help_ToolStripMenuItem.Name = "Help_ToolStripMenuItem";
            resources.ApplyResources(this.Help_ToolStripMenuItem, "Help_ToolStripMenuItem");
            //
            // Search_ToolStripMenuItem
            //
            this.Search_ToolStripMenuItem.Name = "Search_ToolStripMenuItem";
            resources.ApplyResources(this.Search_ToolStripMenuItem, "Search_ToolStripMenuItem");
            //
            // lastErrorToolStripMenuItem
            //
            this.lastErrorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.communicationToolStripMenuItem, this.functionCodeImportToolStripMenuItem, this.fileInfomationToolStripMenuItem });
            this.lastErrorToolStripMenuItem.Name = "lastErrorToolStripMenuItem";
            resources.ApplyResources(this.lastErrorToolStripMenuItem, "lastErrorToolStripMenuItem");
            //
            // communicationToolStripMenuItem
            //
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            resources.ApplyResources(this.communicationToolStripMenuItem, "communicationToolStripMenuItem");
            //
            // functionCodeImportToolStripMenuItem
            //
            this.functionCodeImportToolStripMenuItem.Name = "functionCodeImportToolStripMenuItem";
            resources.ApplyResources(this.functionCodeImportToolStripMenuItem, "functionCodeImportToolStripMenuItem");
            //
            // fileInfomationToolStripMenuItem
            //
            this.fileInfomationToolStripMenuItem.Name = "fileInfomationToolStripMenuItem";
            resources.ApplyResources(this.fileInfomationToolStripMenuItem, "fileInfomationToolStripMenuItem");
            this.ToolStripSeparator12.Name = "ToolStripSeparator12";
            //
            // About_ToolStripMenuItem
            //
            this.About_ToolStripMenuItem.Name = "About_ToolStripMenuItem";
            resources.ApplyResources(this.About_ToolStripMenuItem, "About_ToolStripMenuItem");
            //
            // toolbarImageList
            //
            this.toolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.toolbarImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.toolbarImageList.TransparentColor = System.Drawing.Color.Silver;
            this.toolbarImageList.Images.AddStrip(VGX_LOADER.Properties.Resources.Toolbar);
            //
            // ToolStrip
            //
            this.ToolStrip.ImageList = this.toolbarImageList;
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.New_ToolStripButton, this.Open_ToolStripButton, this.Save_ToolStripButton, this.ToolStripSeparator4, this.Print_ToolStripButton, this.PrintPreview_ToolStripButton, this.Cutout_ToolStripButton, this.Copy_ToolStripButton, this.Putting_ToolStripButton, this.toolStripSeparator15, this.FuncCode_ToolStripButton, this.FuncCodeInfo_ToolStripButton, this.FuncCodeRetrieval_ToolStripButton, this.RealTime_ToolStripButton, this.Historical_ToolStripButton, this.TraceBack_ToolStripButton, this.MultiMonitor_ToolStripButton, this.OprMonitor_ToolStripButton, this.TestOpr_ToolStripButton, this.Schedule_ToolStripButton, this.toolStripSeparator16, this.ComSet_ToolStripButton, this.ConnectSet_ToolStripButton, this.ConnectedCheck_ToolStripButton, this.ConnectedRetrieval_ToolStripButton, this.Option_ToolStripButton, this.toolStripSeparator17, this.EasyMenu_ToolStripButton, this.Version_ToolStripButton, this.Exit_ToolStripButton, this.toolStripSeparator18, this.CustomizableLogic_ToolStripButton, this.CustomizableLogic_ToolBox_ToolStripButton, this.CustomizableLogic_Tree_ToolStripButton, this.CustomizableLogic_Output_ToolStripButton, this.CustomizableLogic_FunctionCode_ToolStripButton, this.CustomizableLogic_StepNo_ToolStripButton, this.CustomizableLogic_Compare_ToolStripButton, this.CustomizableLogic_CompareToInverter_ToolStripButton, this.CustomizableLogic_CompareToFile_ToolStripButton, this.CustomizableLogic_WriteToInverter_ToolStripButton, this.CustomizableLogic_Monitor_ToolStripButton, this.CustomizableLogic_U00StartStop_ToolStripButton, this.CustomizableLogic_OnlineOperation_ToolStripButton, this.CustomizableLogic_TraceMonitor_ToolStripButton, this.toolStripSeparator19, this.CustomizableLogic_Search_ToolStripButton, this.CustomizableLogic_UserFunction_ToolStripButton });
            this.ToolStrip.Name = "ToolStrip";
            //
            // New_ToolStripButton
            //
            this.New_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.New_ToolStripButton.ImageIndex = 0;
            this.New_ToolStripButton.Name = "New_ToolStripButton";
            resources.ApplyResources(this.New_ToolStripButton, "New_ToolStripButton");
            //
            // Open_ToolStripButton
            //
            this.Open_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Open_ToolStripButton.ImageIndex = 1;
            this.Open_ToolStripButton.Name = "Open_ToolStripButton";
            resources.ApplyResources(this.Open_ToolStripButton, "Open_ToolStripButton");
            //
            // Save_ToolStripButton
            //
            this.Save_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Save_ToolStripButton.ImageIndex = 2;
            this.Save_ToolStripButton.Name = "Save_ToolStripButton";
            resources.ApplyResources(this.Save_ToolStripButton, "Save_ToolStripButton");
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            //
            // Print_ToolStripButton
            //
            this.Print_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Print_ToolStripButton.ImageIndex = 3;
            this.Print_ToolStripButton.Name = "Print_ToolStripButton";
            resources.ApplyResources(this.Print_ToolStripButton, "Print_ToolStripButton");
            //
            // PrintPreview_ToolStripButton
            //
            this.PrintPreview_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PrintPreview_ToolStripButton.ImageIndex = 4;
            this.PrintPreview_ToolStripButton.Name = "PrintPreview_ToolStripButton";
            resources.ApplyResources(this.PrintPreview_ToolStripButton, "PrintPreview_ToolStripButton");
            //
            // Cutout_ToolStripButton
            //
            this.Cutout_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Cutout_ToolStripButton.ImageIndex = 5;
            this.Cutout_ToolStripButton.Name = "Cutout_ToolStripButton";
            resources.ApplyResources(this.Cutout_ToolStripButton, "Cutout_ToolStripButton");
            //
            // Copy_ToolStripButton
            //
            this.Copy_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Copy_ToolStripButton.ImageIndex = 6;
            this.Copy_ToolStripButton.Name = "Copy_ToolStripButton";
            resources.ApplyResources(this.Copy_ToolStripButton, "Copy_ToolStripButton");
            //
            // Putting_ToolStripButton
            //
            this.Putting_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Putting_ToolStripButton.ImageIndex = 7;
            this.Putting_ToolStripButton.Name = "Putting_ToolStripButton";
            resources.ApplyResources(this.Putting_ToolStripButton, "Putting_ToolStripButton");
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            //
            // FuncCode_ToolStripButton
            //
            this.FuncCode_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FuncCode_ToolStripButton.ImageIndex = 8;
            this.FuncCode_ToolStripButton.Name = "FuncCode_ToolStripButton";
            resources.ApplyResources(this.FuncCode_ToolStripButton, "FuncCode_ToolStripButton");
            //
            // FuncCodeInfo_ToolStripButton
            //
            this.FuncCodeInfo_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FuncCodeInfo_ToolStripButton.ImageIndex = 9;
            this.FuncCodeInfo_ToolStripButton.Name = "FuncCodeInfo_ToolStripButton";
            resources.ApplyResources(this.FuncCodeInfo_ToolStripButton, "FuncCodeInfo_ToolStripButton");
            this.FuncCodeInfo_ToolStripButton.CheckOnClick = true;
            //
            // FuncCodeRetrieval_ToolStripButton
            //
            this.FuncCodeRetrieval_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FuncCodeRetrieval_ToolStripButton.ImageIndex = 10;
            this.FuncCodeRetrieval_ToolStripButton.Name = "FuncCodeRetrieval_ToolStripButton";
            resources.ApplyResources(this.FuncCodeRetrieval_ToolStripButton, "FuncCodeRetrieval_ToolStripButton");
            //
            // RealTime_ToolStripButton
            //
            this.RealTime_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RealTime_ToolStripButton.ImageIndex = 11;
            this.RealTime_ToolStripButton.Name = "RealTime_ToolStripButton";
            resources.ApplyResources(this.RealTime_ToolStripButton, "RealTime_ToolStripButton");
            //
            // Historical_ToolStripButton
            //
            this.Historical_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Historical_ToolStripButton.ImageIndex = 12;
            this.Historical_ToolStripButton.Name = "Historical_ToolStripButton";
            resources.ApplyResources(this.Historical_ToolStripButton, "Historical_ToolStripButton");
            //
            // TraceBack_ToolStripButton
            //
            this.TraceBack_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TraceBack_ToolStripButton.ImageIndex = 13;
            this.TraceBack_ToolStripButton.Name = "TraceBack_ToolStripButton";
            resources.ApplyResources(this.TraceBack_ToolStripButton, "TraceBack_ToolStripButton");
            //
            // MultiMonitor_ToolStripButton
            //
            this.MultiMonitor_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MultiMonitor_ToolStripButton.ImageIndex = 14;
            this.MultiMonitor_ToolStripButton.Name = "MultiMonitor_ToolStripButton";
            resources.ApplyResources(this.MultiMonitor_ToolStripButton, "MultiMonitor_ToolStripButton");
            //
            // OprMonitor_ToolStripButton
            //
            this.OprMonitor_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OprMonitor_ToolStripButton.ImageIndex = 15;
            this.OprMonitor_ToolStripButton.Name = "OprMonitor_ToolStripButton";
            resources.ApplyResources(this.OprMonitor_ToolStripButton, "OprMonitor_ToolStripButton");
            //
            // TestOpr_ToolStripButton
            //
            this.TestOpr_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TestOpr_ToolStripButton.ImageIndex = 16;
            this.TestOpr_ToolStripButton.Name = "TestOpr_ToolStripButton";
            resources.ApplyResources(this.TestOpr_ToolStripButton, "TestOpr_ToolStripButton");
            //
            // Schedule_ToolStripButton
            //
            this.Schedule_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Schedule_ToolStripButton.ImageIndex = 17;
            this.Schedule_ToolStripButton.Name = "Schedule_ToolStripButton";
            resources.ApplyResources(this.Schedule_ToolStripButton, "Schedule_ToolStripButton");
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            //
            // ComSet_ToolStripButton
            //
            this.ComSet_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ComSet_ToolStripButton.ImageIndex = 18;
            this.ComSet_ToolStripButton.Name = "ComSet_ToolStripButton";
            resources.ApplyResources(this.ComSet_ToolStripButton, "ComSet_ToolStripButton");
            //
            // ConnectSet_ToolStripButton
            //
            this.ConnectSet_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ConnectSet_ToolStripButton.ImageIndex = 19;
            this.ConnectSet_ToolStripButton.Name = "ConnectSet_ToolStripButton";
            resources.ApplyResources(this.ConnectSet_ToolStripButton, "ConnectSet_ToolStripButton");
            //
            // ConnectedCheck_ToolStripButton
            //
            this.ConnectedCheck_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ConnectedCheck_ToolStripButton.ImageIndex = 20;
            this.ConnectedCheck_ToolStripButton.Name = "ConnectedCheck_ToolStripButton";
            resources.ApplyResources(this.ConnectedCheck_ToolStripButton, "ConnectedCheck_ToolStripButton");
            this.ConnectedCheck_ToolStripButton.CheckOnClick = true;
            //
            // ConnectedRetrieval_ToolStripButton
            //
            this.ConnectedRetrieval_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ConnectedRetrieval_ToolStripButton.ImageIndex = 21;
            this.ConnectedRetrieval_ToolStripButton.Name = "ConnectedRetrieval_ToolStripButton";
            resources.ApplyResources(this.ConnectedRetrieval_ToolStripButton, "ConnectedRetrieval_ToolStripButton");
            //
            // Option_ToolStripButton
            //
            this.Option_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Option_ToolStripButton.ImageIndex = 22;
            this.Option_ToolStripButton.Name = "Option_ToolStripButton";
            resources.ApplyResources(this.Option_ToolStripButton, "Option_ToolStripButton");
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            //
            // EasyMenu_ToolStripButton
            //
            this.EasyMenu_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EasyMenu_ToolStripButton.ImageIndex = 23;
            this.EasyMenu_ToolStripButton.Name = "EasyMenu_ToolStripButton";
            resources.ApplyResources(this.EasyMenu_ToolStripButton, "EasyMenu_ToolStripButton");
            //
            // Version_ToolStripButton
            //
            this.Version_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Version_ToolStripButton.ImageIndex = 24;
            this.Version_ToolStripButton.Name = "Version_ToolStripButton";
            resources.ApplyResources(this.Version_ToolStripButton, "Version_ToolStripButton");
            //
            // Exit_ToolStripButton
            //
            this.Exit_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Exit_ToolStripButton.ImageIndex = 25;
            this.Exit_ToolStripButton.Name = "Exit_ToolStripButton";
            resources.ApplyResources(this.Exit_ToolStripButton, "Exit_ToolStripButton");
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            //
            // CustomizableLogic_ToolStripButton
            //
            this.CustomizableLogic_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_ToolStripButton.ImageIndex = 26;
            this.CustomizableLogic_ToolStripButton.Name = "CustomizableLogic_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_ToolStripButton, "CustomizableLogic_ToolStripButton");
            //
            // CustomizableLogic_ToolBox_ToolStripButton
            //
            this.CustomizableLogic_ToolBox_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_ToolBox_ToolStripButton.ImageIndex = 27;
            this.CustomizableLogic_ToolBox_ToolStripButton.Name = "CustomizableLogic_ToolBox_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_ToolBox_ToolStripButton, "CustomizableLogic_ToolBox_ToolStripButton");
            //
            // CustomizableLogic_Tree_ToolStripButton
            //
            this.CustomizableLogic_Tree_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Tree_ToolStripButton.ImageIndex = 28;
            this.CustomizableLogic_Tree_ToolStripButton.Name = "CustomizableLogic_Tree_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_Tree_ToolStripButton, "CustomizableLogic_Tree_ToolStripButton");
            //
            // CustomizableLogic_Output_ToolStripButton
            //
            this.CustomizableLogic_Output_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Output_ToolStripButton.ImageIndex = 29;
            this.CustomizableLogic_Output_ToolStripButton.Name = "CustomizableLogic_Output_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_Output_ToolStripButton, "CustomizableLogic_Output_ToolStripButton");
            //
            // CustomizableLogic_FunctionCode_ToolStripButton
            //
            this.CustomizableLogic_FunctionCode_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_FunctionCode_ToolStripButton.ImageIndex = 30;
            this.CustomizableLogic_FunctionCode_ToolStripButton.Name = "CustomizableLogic_FunctionCode_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_FunctionCode_ToolStripButton, "CustomizableLogic_FunctionCode_ToolStripButton");
            //
            // CustomizableLogic_StepNo_ToolStripButton
            //
            this.CustomizableLogic_StepNo_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_StepNo_ToolStripButton.ImageIndex = 31;
            this.CustomizableLogic_StepNo_ToolStripButton.Name = "CustomizableLogic_StepNo_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_StepNo_ToolStripButton, "CustomizableLogic_StepNo_ToolStripButton");
            //
            // CustomizableLogic_Compare_ToolStripButton
            //
            this.CustomizableLogic_Compare_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Compare_ToolStripButton.ImageIndex = 32;
            this.CustomizableLogic_Compare_ToolStripButton.Name = "CustomizableLogic_Compare_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_Compare_ToolStripButton, "CustomizableLogic_Compare_ToolStripButton");
            //
            // CustomizableLogic_CompareToInverter_ToolStripButton
            //
            this.CustomizableLogic_CompareToInverter_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_CompareToInverter_ToolStripButton.ImageIndex = 33;
            this.CustomizableLogic_CompareToInverter_ToolStripButton.Name = "CustomizableLogic_CompareToInverter_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_CompareToInverter_ToolStripButton, "CustomizableLogic_CompareToInverter_ToolStripButton");
            //
            // CustomizableLogic_CompareToFile_ToolStripButton
            //
            this.CustomizableLogic_CompareToFile_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_CompareToFile_ToolStripButton.ImageIndex = 34;
            this.CustomizableLogic_CompareToFile_ToolStripButton.Name = "CustomizableLogic_CompareToFile_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_CompareToFile_ToolStripButton, "CustomizableLogic_CompareToFile_ToolStripButton");
            //
            // CustomizableLogic_WriteToInverter_ToolStripButton
            //
            this.CustomizableLogic_WriteToInverter_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_WriteToInverter_ToolStripButton.ImageIndex = 35;
            this.CustomizableLogic_WriteToInverter_ToolStripButton.Name = "CustomizableLogic_WriteToInverter_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_WriteToInverter_ToolStripButton, "CustomizableLogic_WriteToInverter_ToolStripButton");
            //
            // CustomizableLogic_Monitor_ToolStripButton
            //
            this.CustomizableLogic_Monitor_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Monitor_ToolStripButton.ImageIndex = 36;
            this.CustomizableLogic_Monitor_ToolStripButton.Name = "CustomizableLogic_Monitor_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_Monitor_ToolStripButton, "CustomizableLogic_Monitor_ToolStripButton");
            //
            // CustomizableLogic_U00StartStop_ToolStripButton
            //
            this.CustomizableLogic_U00StartStop_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_U00StartStop_ToolStripButton.ImageIndex = 37;
            this.CustomizableLogic_U00StartStop_ToolStripButton.Name = "CustomizableLogic_U00StartStop_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_U00StartStop_ToolStripButton, "CustomizableLogic_U00StartStop_ToolStripButton");
            //
            // CustomizableLogic_OnlineOperation_ToolStripButton
            //
            this.CustomizableLogic_OnlineOperation_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_OnlineOperation_ToolStripButton.ImageIndex = 38;
            this.CustomizableLogic_OnlineOperation_ToolStripButton.Name = "CustomizableLogic_OnlineOperation_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_OnlineOperation_ToolStripButton, "CustomizableLogic_OnlineOperation_ToolStripButton");
            //
            // CustomizableLogic_TraceMonitor_ToolStripButton
            //
            this.CustomizableLogic_TraceMonitor_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_TraceMonitor_ToolStripButton.ImageIndex = 39;
            this.CustomizableLogic_TraceMonitor_ToolStripButton.Name = "CustomizableLogic_TraceMonitor_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_TraceMonitor_ToolStripButton, "CustomizableLogic_TraceMonitor_ToolStripButton");
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            //
            // CustomizableLogic_Search_ToolStripButton
            //
            this.CustomizableLogic_Search_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Search_ToolStripButton.ImageIndex = 40;
            this.CustomizableLogic_Search_ToolStripButton.Name = "CustomizableLogic_Search_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_Search_ToolStripButton, "CustomizableLogic_Search_ToolStripButton");
            //
            // CustomizableLogic_UserFunction_ToolStripButton
            //
            this.CustomizableLogic_UserFunction_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_UserFunction_ToolStripButton.ImageIndex = 41;
            this.CustomizableLogic_UserFunction_ToolStripButton.Name = "CustomizableLogic_UserFunction_ToolStripButton";
            resources.ApplyResources(this.CustomizableLogic_UserFunction_ToolStripButton, "CustomizableLogic_UserFunction_ToolStripButton");
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.label_info });
            this.statusStrip.Name = "statusStrip";
            //
            // label_info
            //
            this.label_info.Name = "label_info";
            this.label_info.Spring = true;
            this.label_info.Text = " ";
            this.label_info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label_OnlineStatus
            //
            this.label_OnlineStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label_OnlineStatus.AutoSize = false;
            this.label_OnlineStatus.Location = new System.Drawing.Point(744, 746);
            this.label_OnlineStatus.Name = "label_OnlineStatus";
            this.label_OnlineStatus.Size = new System.Drawing.Size(180, 18);
            this.label_OnlineStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label_AlarmStatus
            //
            this.label_AlarmStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label_AlarmStatus.AutoSize = false;
            this.label_AlarmStatus.ForeColor = System.Drawing.Color.Red;
            this.label_AlarmStatus.Location = new System.Drawing.Point(928, 746);
            this.label_AlarmStatus.Name = "label_AlarmStatus";
            this.label_AlarmStatus.Size = new System.Drawing.Size(90, 18);
            this.label_AlarmStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // timerOnline
            //
            this.timerOnline.Interval = 1000;
            //
            // timerAlarm
            //
            this.timerAlarm.Interval = 500;
            //
            // backgroundWorker1
            //
            this.backgroundWorker1.WorkerReportsProgress = true;
            //
            // dockPanel
            //
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.SystemMdi;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Theme = new LoaderDockTheme(this.dockPanel.Theme);
            //
            // trialRunMainControl
            //
            this.trialRunMainControl.Name = "trialRunMainControl";
            this.trialRunMainControl.Visible = false;
            //
            // trialRunTerminalControl
            //
            this.trialRunTerminalControl.Name = "trialRunTerminalControl";
            this.trialRunTerminalControl.Visible = false;
            //
            // Column1
            //
            this.Column1.Name = "Column1";
            //
            // MainForm
            //
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(1016, 766);
            this.Controls.Add(this.trialRunMainControl);
            this.Controls.Add(this.trialRunTerminalControl);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.label_OnlineStatus);
            this.Controls.Add(this.label_AlarmStatus);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            resources.ApplyResources(this, "$this");
            //
            // events
            //
            this.About_ToolStripMenuItem.Click += new System.EventHandler(this.About_ToolStripMenuItem_Click);
            this.ArrangeIcons_ToolStripMenuItem.Click += new System.EventHandler(this.ArrangeIconsToolStripMenuItem_Click);
            this.CasCadeToolStripMenuItem.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
            this.Close_ToolStripMenuItem.Click += new System.EventHandler(this.Close_ToolStripMenuItem_Click);
            this.ComSet_ToolStripButton.Click += new System.EventHandler(this.ComSet_ToolStripButton_Click);
            this.CommSet_ToolStripMenuItem.Click += new System.EventHandler(this.CommunicationSettingCToolStripMenuItem_Click);
            this.ConnSearch_ToolStripMenuItem.Click += new System.EventHandler(this.ConnSearch_ToolStripMenuItem_Click);
            this.ConnectSet_ToolStripButton.Click += new System.EventHandler(this.ConnectSet_ToolStripButton_Click);
            this.ConnectedCheck_ToolStripButton.Click += new System.EventHandler(this.ConnectedCheck_ToolStripButton_Click);
            this.ConnectedRetrieval_ToolStripButton.Click += new System.EventHandler(this.ConnectedRetrieval_ToolStripButton_Click);
            this.Copy_ToolStripButton.Click += new System.EventHandler(this.Copy_ToolStripButton_Click);
            this.CsvExport_ToolStripMenuItem.Click += new System.EventHandler(this.CsvExport_ToolStripMenuItem_Click);
            this.CsvImport_ToolStripMenuItem.Click += new System.EventHandler(this.CsvImport_ToolStripMenuItem_Click);
            this.CustomizableLogic_CompareToFile_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_CompareToFile_ToolStripButton_Click);
            this.CustomizableLogic_CompareToInverter_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_CompareToInverter_ToolStripButton_Click);
            this.CustomizableLogic_Compare_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Compare_ToolStripButton_Click);
            this.CustomizableLogic_FunctionCode_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_FunctionCode_ToolStripButton_Click);
            this.CustomizableLogic_Monitor_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Monitor_ToolStripButton_Click);
            this.CustomizableLogic_OnlineOperation_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_OnlineOperation_ToolStripButton_Click);
            this.CustomizableLogic_Output_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Output_ToolStripButton_Click);
            this.CustomizableLogic_Search_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Search_ToolStripButton_Click);
            this.CustomizableLogic_StepNo_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_StepNo_ToolStripButton_Click);
            this.CustomizableLogic_ToolBox_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_ToolBox_ToolStripButton_Click);
            this.CustomizableLogic_TraceMonitor_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_TraceMonitor_ToolStripButton_Click);
            this.CustomizableLogic_Tree_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Tree_ToolStripButton_Click);
            this.CustomizableLogic_U00StartStop_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_U00StartStop_ToolStripButton_Click);
            this.CustomizableLogic_UserFunction_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_UserFunction_ToolStripButton_Click);
            this.CustomizableLogic_WriteToInverter_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_WriteToInverter_ToolStripButton_Click);
            this.CustomizableLogic_WriteToInverter_ToolStripButton.EnabledChanged += new System.EventHandler(this.CustomizableLogic_WriteToInverter_ToolStripButton_EnabledChanged);
            this.CustomizableLogic_ToolStripButton.Click += new System.EventHandler(this.CustomizedLogic_ToolStripButton_Click);
            this.CustomizableLogic_ToolStripMenuItem.Click += new System.EventHandler(this.CustomizedLogic_ToolStripMenuItem_Click);
            this.Cutout_ToolStripButton.Click += new System.EventHandler(this.Cutout_ToolStripButton_Click);
            this.DateTime_ToolStripMenuItem.Click += new System.EventHandler(this.DateTime_ToolStripMenuItem_Click);
            this.DrivingMonitor_ToolStripMenuItem.Click += new System.EventHandler(this.DrivingMonitor_ToolStripMenuItem_Click);
            this.EasyMenu_ToolStripMenuItem.Click += new System.EventHandler(this.EasyMenuToolStripMenuItem_Click);
            this.EasyMenu_ToolStripButton.Click += new System.EventHandler(this.EasyMenu_ToolStripButton_Click);
            this.Edit_ToolStripMenuItem.DropDownOpened += new System.EventHandler(this.Edit_ToolStripMenuItem_DropDownOpened);
            this.English_ToolStripMenuItem.Click += new System.EventHandler(this.English_ToolStripMenuItem_Click);
            this.Exist_ToolStripMenuItem.Click += new System.EventHandler(this.Exist_ToolStripMenuItem_Click);
            this.Exit_ToolStripMenuItem.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
            this.Exit_ToolStripButton.Click += new System.EventHandler(this.Exit_ToolStripButton_Click);
            this.Export_ToolStripMenuItem.Click += new System.EventHandler(this.Export_ToolStripMenuItem_Click);
            this.FuncCodeFont_ToolStripMenuItem.Click += new System.EventHandler(this.FuncCodeFont_ToolStripMenuItem_Click);
            this.FuncCodeInfo_ToolStripButton.Click += new System.EventHandler(this.FuncCodeInfo_ToolStripButton_Click);
            this.FuncCodeInfo_ToolStripMenuItem.Click += new System.EventHandler(this.FuncCodeInfo_ToolStripMenuItem_Click);
            this.FuncCodeRetrieval_ToolStripButton.Click += new System.EventHandler(this.FuncCodeRetrieval_ToolStripButton_Click);
            this.FuncCodeSet_ToolStripMenuItem.Click += new System.EventHandler(this.FuncCodeSet_ToolStripMenuItem_Click);
            this.FuncCode_ToolStripButton.Click += new System.EventHandler(this.FuncCode_ToolStripButton_Click);
            this.FuncSafe_ToolStripMenuItem.Click += new System.EventHandler(this.FuncSafe_ToolStripMenuItem_Click);
            this.Historical_ToolStripButton.Click += new System.EventHandler(this.Historical_ToolStripButton_Click);
            this.Historical_ToolStripMenuItem.Click += new System.EventHandler(this.Historical_ToolStripMenuItem_Click);
            this.Japanese_ToolStripMenuItem.Click += new System.EventHandler(this.Japanese_ToolStripMenuItem_Click);
            this.Language_ToolStripMenuItem.DropDownOpened += new System.EventHandler(this.Language_ToolStripMenuItem_DropDownOpened);
            this.ListEdit_ToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ListEdit_ToolStripMenuItem_DropDownOpening);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Main_ToolStripMenuItem.Click += new System.EventHandler(this.MainToolStripMenuItem_Click);
            this.MenuConnect_toolStripMenuItem.Click += new System.EventHandler(this.MenuConnect_toolStripMenuItem_Click);
            this.MultiMonitor_ToolStripButton.Click += new System.EventHandler(this.MultiMonitor_ToolStripButton_Click);
            this.MultiMonitor_ToolStripMenuItem.Click += new System.EventHandler(this.MultiMonitor_ToolStripMenuItem_Click);
            this.NewWindowToolStripMenuItem.Click += new System.EventHandler(this.NewWindowToolStripMenuItem_Click);
            this.New_ToolStripButton.Click += new System.EventHandler(this.New_ToolStripButton_Click);
            this.Open_ToolStripButton.Click += new System.EventHandler(this.Open_ToolStripButton_Click);
            this.OprMonitor_ToolStripButton.Click += new System.EventHandler(this.OprMonitor_ToolStripButton_Click);
            this.Option_ToolStripButton.Click += new System.EventHandler(this.Option_ToolStripButton_Click);
            this.Option_ToolStripMenuItem.Click += new System.EventHandler(this.Option_ToolStripMenuItem_Click);
            this.PageSetup_ToolStripMenuItem.Click += new System.EventHandler(this.PageSetup_ToolStripMenuItem_Click);
            this.MdiChildActivate += new System.EventHandler(this.ParentForm_MdiChildActivate);
            this.PrintPreview_ToolStripButton.Click += new System.EventHandler(this.PrintPreview_ToolStripButton_Click);
            this.PrintPreview_ToolStripMenuItem.Click += new System.EventHandler(this.PrintPreview_ToolStripMenuItem_Click);
            this.PrintSymbolPreview_ToolStripMenuItem.Click += new System.EventHandler(this.PrintSymbolPreview_ToolStripMenuItem_Click);
            this.PrintSymbol_ToolStripMenuItem.Click += new System.EventHandler(this.PrintSymbol_ToolStripMenuItem_Click);
            this.Print_ToolStripButton.Click += new System.EventHandler(this.Print_ToolStripButton_Click);
            this.Print_ToolStripMenuItem.Click += new System.EventHandler(this.Print_ToolStripMenuItem_Click);
            this.Putting_ToolStripButton.Click += new System.EventHandler(this.Putting_ToolStripButton_Click);
            this.RealTime_ToolStripButton.Click += new System.EventHandler(this.RealTime_ToolStripButton_Click);
            this.RealTime_ToolStripMenuItem.Click += new System.EventHandler(this.RealTime_ToolStripMenuItem_Click);
            this.RegionSpec_ToolStripMenuItem.DropDownOpened += new System.EventHandler(this.RegionSpec_ToolStripMenuItem_DropDownOpened);
            this.SaveAs_ToolStripMenuItem.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            this.Save_ToolStripButton.Click += new System.EventHandler(this.Save_ToolStripButton_Click);
            this.Save_ToolStripMenuItem.Click += new System.EventHandler(this.Save_ToolStripMenuItem_Click);
            this.Schedule_ToolStripButton.Click += new System.EventHandler(this.Schedule_ToolStripButton_Click);
            this.Search_ToolStripMenuItem.Click += new System.EventHandler(this.Search_ToolStripMenuItem_Click);
            this.StatusBar_ToolStripMenuItem.Click += new System.EventHandler(this.StatusBarToolStripMenuItem_Click);
            this.TestOpr_ToolStripButton.Click += new System.EventHandler(this.TestOpr_ToolStripButton_Click);
            this.TileHorizontal_ToolStripMenuItem.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
            this.TileVertical_ToolStripMenuItem.Click += new System.EventHandler(this.TileVerticalToolStripMenuItem_Click);
            this.InitialValue_ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_InitialValue_Click);
            this.Retrieval_ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Retrieval_Click);
            this.Returns_ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Returns_Click);
            this.ToolStripMenuItem_y97Mode.CheckedChanged += new System.EventHandler(this.ToolStripMenuItem_y97_CheckedChanged);
            this.TraceBack_ToolStripButton.Click += new System.EventHandler(this.TraceBack_ToolStripButton_Click);
            this.ToolStripMenuItem2.Click += new System.EventHandler(this.TraceBack_ToolStripMenuItem2_Click);
            this.TraceBack_ToolStripMenuItem.Click += new System.EventHandler(this.TraceBack_ToolStripMenuItem_Click);
            this.TrialRun_Drive_ToolStripMenuItem.Click += new System.EventHandler(this.TrialRun_Drive_ToolStripMenuItem_Click);
            this.TrialRun_Terminal_ToolStripMenuItem.Click += new System.EventHandler(this.TrialRun_Terminal_ToolStripMenuItem_Click);
            this.TrialRun_ToolStripMenuItem.Click += new System.EventHandler(this.TrialRun_ToolStripMenuItem_Click);
            this.VG5Mode_ToolStripMenuItem.Click += new System.EventHandler(this.VG5Mode_ToolStripMenuItem_Click);
            this.VGXMode_ToolStripMenuItem.Click += new System.EventHandler(this.VGXMode_ToolStripMenuItem_Click);
            this.Version_ToolStripButton.Click += new System.EventHandler(this.Version_ToolStripButton_Click);
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.communicationToolStripMenuItem.Click += new System.EventHandler(this.communicationToolStripMenuItem_Click);
            this.fileInfomationToolStripMenuItem.Click += new System.EventHandler(this.fileInfomationToolStripMenuItem_Click);
            this.functionCodeImportToolStripMenuItem.Click += new System.EventHandler(this.functionCodeImportToolStripMenuItem_Click);
            this.lastErrorToolStripMenuItem.DropDownOpening += new System.EventHandler(this.lastErrorToolStripMenuItem_DropDownOpening);
            this.timerAlarm.Tick += new System.EventHandler(this.timerAlarm_Tick);
            this.timerOnline.Tick += new System.EventHandler(this.timerOnline_Tick);
            this.LatestFile1_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile1_Click);
            this.LatestFile2_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile2_Click);
            this.LatestFile3_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile3_Click);
            this.LatestFile4_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile4_Click);
            this.LatestFile5_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile5_Click);
            this.LatestFile6_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile6_Click);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.New_ToolStripMenuItem.Click += new System.EventHandler(this.New_ToolStripButton_Click);
            this.Open_ToolStripMenuItem.Click += new System.EventHandler(this.Open_ToolStripButton_Click);
            this.Schedule_ToolStripMenuItem.Click += new System.EventHandler(this.Schedule_ToolStripButton_Click);
            this.CustomizableLogic_Tree_ToolStripMenuItem.Click += new System.EventHandler(this.CustomizableLogic_Tree_ToolStripButton_Click);
            this.CustomizableLogic_Output_ToolStripMenuItem.Click += new System.EventHandler(this.CustomizableLogic_Output_ToolStripButton_Click);
            this.CustomizableLogic_ToolBox_ToolStripMenuItem.Click += new System.EventHandler(this.CustomizableLogic_ToolBox_ToolStripButton_Click);
            // The dock panel does not clip itself around its document area under Mono, so the MDI
            // client, which the dock panel keeps inside that area, is raised above it.
            foreach (System.Windows.Forms.Control control in this.Controls)
            {
                if (control is System.Windows.Forms.MdiClient)
                {
                    control.BringToFront();
                }
            }
            this.label_OnlineStatus.BringToFront();
            this.label_AlarmStatus.BringToFront();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
