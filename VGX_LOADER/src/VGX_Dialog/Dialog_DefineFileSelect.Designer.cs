namespace VGX_Dialog
{
    partial class Dialog_DefineFileSelect
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_DefineFileSelect));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel_Button = new System.Windows.Forms.TableLayoutPanel();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.dataGridView_DefineFile = new System.Windows.Forms.DataGridView();
            this.Column_RomVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_FullPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel_Button.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DefineFile)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Button
            // 
            resources.ApplyResources(this.tableLayoutPanel_Button, "tableLayoutPanel_Button");
            this.tableLayoutPanel_Button.Controls.Add(this.button_OK, 1, 0);
            this.tableLayoutPanel_Button.Controls.Add(this.button_Cancel, 3, 0);
            this.tableLayoutPanel_Button.Name = "tableLayoutPanel_Button";
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // dataGridView_DefineFile
            // 
            this.dataGridView_DefineFile.AllowUserToAddRows = false;
            this.dataGridView_DefineFile.AllowUserToDeleteRows = false;
            this.dataGridView_DefineFile.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView_DefineFile, "dataGridView_DefineFile");
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_DefineFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_DefineFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_DefineFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_RomVersion,
            this.Column_FileName,
            this.Column_FullPath});
            this.dataGridView_DefineFile.MultiSelect = false;
            this.dataGridView_DefineFile.Name = "dataGridView_DefineFile";
            this.dataGridView_DefineFile.ReadOnly = true;
            this.dataGridView_DefineFile.RowHeadersVisible = false;
            this.dataGridView_DefineFile.RowTemplate.Height = 21;
            this.dataGridView_DefineFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_DefineFile.SelectionChanged += new System.EventHandler(this.control_UpdateUiMask);
            // 
            // Column_RomVersion
            // 
            resources.ApplyResources(this.Column_RomVersion, "Column_RomVersion");
            this.Column_RomVersion.Name = "Column_RomVersion";
            this.Column_RomVersion.ReadOnly = true;
            // 
            // Column_FileName
            // 
            resources.ApplyResources(this.Column_FileName, "Column_FileName");
            this.Column_FileName.Name = "Column_FileName";
            this.Column_FileName.ReadOnly = true;
            // 
            // Column_FullPath
            // 
            resources.ApplyResources(this.Column_FullPath, "Column_FullPath");
            this.Column_FullPath.Name = "Column_FullPath";
            this.Column_FullPath.ReadOnly = true;
            // 
            // Dialog_DefineFileSelect
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.dataGridView_DefineFile);
            this.Controls.Add(this.tableLayoutPanel_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_DefineFileSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel_Button.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DefineFile)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Button;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.DataGridView dataGridView_DefineFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_RomVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_FullPath;
    }
}
