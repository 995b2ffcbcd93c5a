namespace VGX_FuncCode_Dialog
{
    partial class InfoDialog_Communicating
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoDialog_Communicating));
            this.label_1 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Progress = new System.Windows.Forms.Label();
            this.timer_Status = new System.Windows.Forms.Timer(this.components);
            this.progressBar_Status = new System.Windows.Forms.ProgressBar();
            this.label_PerStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_1
            // 
            resources.ApplyResources(this.label_1, "label_1");
            this.label_1.Name = "label_1";
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // label_Progress
            // 
            resources.ApplyResources(this.label_Progress, "label_Progress");
            this.label_Progress.Name = "label_Progress";
            this.label_Progress.Click += new System.EventHandler(this.label_Progress_Click);
            // 
            // timer_Status
            // 
            this.timer_Status.Tick += new System.EventHandler(this.timer_Status_Tick);
            // 
            // progressBar_Status
            // 
            resources.ApplyResources(this.progressBar_Status, "progressBar_Status");
            this.progressBar_Status.Name = "progressBar_Status";
            // 
            // label_PerStatus
            // 
            resources.ApplyResources(this.label_PerStatus, "label_PerStatus");
            this.label_PerStatus.Name = "label_PerStatus";
            // 
            // InfoDialog_Communicating
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_PerStatus);
            this.Controls.Add(this.progressBar_Status);
            this.Controls.Add(this.label_Progress);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label_1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoDialog_Communicating";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InfoDialog_Communicating_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InfoDialog_Communicating_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_1;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Progress;
        private System.Windows.Forms.Timer timer_Status;
        private System.Windows.Forms.ProgressBar progressBar_Status;
        private System.Windows.Forms.Label label_PerStatus;
    }
}
