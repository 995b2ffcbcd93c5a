using System.Windows.Forms;
using AxGRPVGLDRLib;

namespace VGX_LOADER
{
    public partial class RealTimeTraceForm
    {
        private System.ComponentModel.IContainer components = null;

        private AxGrpVGLdr axGrpVGLdr1;
        private Button button_Start_Stop;
        private Button button_Settings;
        private Button button_Read;
        private ComboBox comboBox_Bank;
        private Label label_Status;
        private Label label_Cursor;
        private Panel panel_Top;
        private SplitContainer splitContainer1;
        private TabControl tabControl_Setting;
        private TabPage tabPage_Monitor;
        private TabPage tabPage_Comment;
        private ListView listView_Monitor;
        private RichTextBox richTextBox_fileinfo;
        private Timer timer_Update;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeTraceForm));
            this.components = new System.ComponentModel.Container();
            this.panel_Top = new Panel();
            this.button_Start_Stop = new Button();
            this.button_Settings = new Button();
            this.button_Read = new Button();
            this.comboBox_Bank = new ComboBox();
            this.label_Status = new Label();
            this.splitContainer1 = new SplitContainer();
            this.axGrpVGLdr1 = new AxGrpVGLdr();
            this.tabControl_Setting = new TabControl();
            this.tabPage_Monitor = new TabPage();
            this.tabPage_Comment = new TabPage();
            this.label_Cursor = new Label();
            this.listView_Monitor = new ListView();
            this.richTextBox_fileinfo = new RichTextBox();
            this.timer_Update = new Timer(this.components);
            this.splitContainer1.BeginInit();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel_Top
            //
            this.panel_Top.Dock = DockStyle.Top;
            this.panel_Top.Height = 34;
            this.panel_Top.Controls.AddRange(new Control[] { this.button_Start_Stop, this.button_Settings, this.button_Read, this.comboBox_Bank, this.label_Status });
            this.button_Start_Stop.Name = "button_Start_Stop";
            resources.ApplyResources(this.button_Start_Stop, "button_Start_Stop");
            this.button_Start_Stop.SetBounds(6, 5, 80, 24);
            this.button_Settings.Name = "button_Settings";
            resources.ApplyResources(this.button_Settings, "button_Settings");
            this.button_Settings.SetBounds(92, 5, 90, 24);
            this.button_Read.Name = "button_Read";
            resources.ApplyResources(this.button_Read, "button_Read");
            this.button_Read.SetBounds(188, 5, 80, 24);
            this.comboBox_Bank.Name = "comboBox_Bank";
            this.comboBox_Bank.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Bank.SetBounds(274, 6, 220, 22);
            this.label_Status.Name = "label_Status";
            this.label_Status.AutoSize = true;
            this.label_Status.Location = new System.Drawing.Point(500, 10);
            //
            // splitContainer1: the graph, and the monitor and comment tabs
            //
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Size = new System.Drawing.Size(900, 486);
            this.splitContainer1.SplitterDistance = 610;
            this.splitContainer1.Panel1.Controls.Add(this.axGrpVGLdr1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl_Setting);
            this.splitContainer1.Panel1.Paint += new PaintEventHandler(this.splitContainer1_Panel1_Paint);
            this.splitContainer1.Panel1.Paint += new PaintEventHandler(this.splitContainer1_Panel1_Paint_1);
            this.axGrpVGLdr1.Dock = DockStyle.Fill;
            this.axGrpVGLdr1.Name = "axGrpVGLdr1";
            this.axGrpVGLdr1.Resize += new System.EventHandler(this.axGrpVGLdr1_Resize);
            this.tabControl_Setting.Dock = DockStyle.Fill;
            this.tabControl_Setting.Name = "tabControl_Setting";
            this.tabControl_Setting.TabPages.AddRange(new TabPage[] { this.tabPage_Monitor, this.tabPage_Comment });
            this.tabControl_Setting.SelectedIndexChanged += new System.EventHandler(this.tabControl_Setting_SelectedIndexChanged);
            resources.ApplyResources(this.tabPage_Monitor, "tabPage_Monitor");
            this.tabPage_Monitor.Controls.Add(this.listView_Monitor);
            this.tabPage_Monitor.Controls.Add(this.label_Cursor);
            resources.ApplyResources(this.tabPage_Comment, "tabPage_Comment");
            this.tabPage_Comment.Controls.Add(this.richTextBox_fileinfo);
            this.label_Cursor.Dock = DockStyle.Top;
            this.label_Cursor.Height = 20;
            resources.ApplyResources(this.label_Cursor, "label_Cursor");
            this.listView_Monitor.Dock = DockStyle.Fill;
            this.listView_Monitor.Name = "listView_Monitor";
            this.listView_Monitor.View = View.Details;
            this.listView_Monitor.FullRowSelect = true;
            this.listView_Monitor.Columns.Add(resources.GetString("listView_Monitor.ColumnChannel"), 110);
            this.listView_Monitor.Columns.Add(resources.GetString("listView_Monitor.ColumnCursor"), 60);
            this.listView_Monitor.Columns.Add(resources.GetString("listView_Monitor.ColumnLatest"), 60);
            this.listView_Monitor.Columns.Add(resources.GetString("listView_Monitor.ColumnUnit"), 40);
            this.richTextBox_fileinfo.Dock = DockStyle.Fill;
            this.richTextBox_fileinfo.Name = "richTextBox_fileinfo";
            this.richTextBox_fileinfo.Validating += new System.ComponentModel.CancelEventHandler(this.richTextComment_Validating);
            this.timer_Update.Interval = 200;
            this.timer_Update.Tick += new System.EventHandler(this.OnUpdate);
            //
            // RealTimeTraceForm
            //
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel_Top);
            this.Name = "RealTimeTraceForm";
            this.button_Start_Stop.Click += new System.EventHandler(this.button_Start_Stop_Click);
            this.button_Settings.Click += new System.EventHandler(this.button_Settings_Click);
            this.button_Read.Click += new System.EventHandler(this.button_Read_Click);
            this.Shown += new System.EventHandler(this.RealTimeTraceForm_Shown);
            this.FormClosing += new FormClosingEventHandler(this.RealTimeTraceForm_FormClosing);
            this.splitContainer1.EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
