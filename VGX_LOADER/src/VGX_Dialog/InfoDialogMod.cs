/*
 * Holds two forms. Dialog_DriveInfo is a shared text window: Instance creates it on first use or
 * after disposal, callers push the title and body through write-only properties, and its size is
 * taken from and written back to the WindowSize settings. Dialog_DataSlotSelection lists the
 * copy-area slots that a WrapFuncCodeCollection reports as usable for the current transfer
 * direction, and maps each list position back to a zero-based slot. On OK it records that slot
 * with SetCopyDataIndex. It also reports to the owning FuncCodeForm through Set_DataSelectionflg:
 * 0 after an accepted confirmation, 2 after a declined one, and 1 from Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VGX_LOADER.FormSource;

namespace VGX_Dialog
{
    public partial class Dialog_DriveInfo : Form
    {
        /// <summary>
        /// The cached window is replaced once disposed, because a disposed form cannot be shown
        /// again.
        /// </summary>
        private static Dialog_DriveInfo _instance;

        public static Dialog_DriveInfo Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                    _instance = new Dialog_DriveInfo();

                return _instance;
            }
        }

        public Dialog_DriveInfo()
        {
            InitializeComponent();
            // The saved size is restored before showing, and FormClosing writes it back, so each
            // new instance opens at the size the previous one closed with.
            this.Size = VGX_LOADER.FormSource.MainForm.SettingFile.WindowSize.Default.FuncCodeInfoForm_size;
            this.FormClosing += new FormClosingEventHandler(Dialog_PrmInfo_FormClosing);
        }

        private void Dialog_PrmInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            VGX_LOADER.FormSource.MainForm.SettingFile.WindowSize.Default.FuncCodeInfoForm_size = this.Size;
        }

        ~Dialog_DriveInfo()
        {
            this.Owner = null;
            this.Dispose();
        }

        /// <summary>
        /// This property is write-only and sets the label directly, so it works before or after the
        /// window is shown.
        /// </summary>
        public string SetText
        {
            set
            {
                FuncInfo_TextBox.Text = value;
            }
        }

        public string SetTitle
        {
            set
            {
                this.Text = value;
            }
        }
    }
    public partial class Dialog_DataSlotSelection : Form
    {
        // Read or Write mode
        private int ReadWriteFlg;
        /// <summary>
        /// Passed unchanged to every GetEnableFuncCode query, both when building the list and when
        /// OK re-checks the slot.
        /// </summary>
        private bool mcusFlg;
        private int CopyFieldNum;
        private VGX_LOADER.FuncCodeForm mfcm;
        private WrapFuncCodeCollection mwfc;
        // Extra data number
        private int[] DataNumIndex = new int[10];

        public Dialog_DataSlotSelection(VGX_LOADER.FuncCodeForm fcm, int ReadWritemode, bool cusFlg, WrapFuncCodeCollection wfc)
        {
            InitializeComponent();

            mcusFlg = cusFlg;
            mwfc = wfc;
            mfcm = fcm;

            // Get the number of copy areas
            CopyFieldNum = wfc.GetCopyAreaNum();

            // Update flags during R / W
            ReadWriteFlg = ReadWritemode;

            // z counts the items added to the combo box, while w always equals i − 1, the
            // zero-based slot. DataNumIndex[z] = w maps each list position to its slot. With three
            // copy areas and slot 2 rejected, items exist for slots 1 and 3, and DataNumIndex
            // starts {0, 2}.
            int z = 0;
            int w = 0;
            for (int i = 1; i <= CopyFieldNum; w++, i++)
            {
                // Show only the data that is available
                if (ReadWritemode == 0)
                {   // Write transfer
                    // For a write, slots reporting 0 (shown with the TPDataNull text) and 1 (shown
                    // with the model string) are listed; any other code is left out.
                    switch (wfc.GetEnableFuncCode((byte)i, cusFlg))
                    {
                        case 0: //### TP:null
                            comboBox1.Items.Add(VGX_LOADER.Properties.Resources.InfoMsg_Data + i + ": " + VGX_LOADER.Properties.Resources.InfoMsg_TPDataNull);
                            DataNumIndex[z] = w;
                            z++;
                            break;
                        case 1:
                            comboBox1.Items.Add(VGX_LOADER.Properties.Resources.InfoMsg_Data + i + ": " + wfc.GetModelStr((byte)i));
                            DataNumIndex[z] = w;
                            z++;
                            break;
                        default:
                            break;
                    }
                }
                else
                {   // Read transfer
                    // For a read, codes 1 and 2 are listed, and code 2 gets the protected marker
                    // appended; code 0 and any other code are left out.
                    switch (wfc.GetEnableFuncCode((byte)i, cusFlg))
                    {
                        case 1: //### PRM.csv
                            comboBox1.Items.Add(VGX_LOADER.Properties.Resources.InfoMsg_Data + i + ": " + wfc.GetModelStr((byte)i));
                            DataNumIndex[z] = w;
                            z++;
                            break;
                        case 2: //### Customize_BACK.csv
                            comboBox1.Items.Add(VGX_LOADER.Properties.Resources.InfoMsg_Data + i + ": " + wfc.GetModelStr((byte)i) + "(" + VGX_LOADER.Properties.Resources.InfoMsg_Data_Protected + ")");
                            DataNumIndex[z] = w;
                            z++;
                            break;
                        default:
                            break;
                    }
                }
            }
            // The first entry is preselected, so OK acts on it even if the user never opens the
            // list.
            comboBox1.SelectedIndex = 0;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // The result is set to OK before any checks; the catch below resets it to Cancel
                // if anything throws.
                this.DialogResult = DialogResult.OK;

                int ret = 0;

                if (ReadWriteFlg == 0)
                {
                    // Transfer Write
                    ret = SetUseDataNum();
                    // A return of 1 means the target slot reports code 1, so the user is asked to
                    // confirm. Answering OK clears ret so the dialog closes, and sends flag 0.
                    // Answering Cancel sends flag 2 and leaves ret at 1, so Close is not called
                    // here.
                    if (ret == 1)
                    {
                        DialogResult Result = VGX_LOADER.Common.dispInfoOKCancel(string.Format(VGX_LOADER.Properties.Resources.InfoMsg_WriteData_Updata));

                        if (Result == DialogResult.OK)
                        {
                            ret = 0;
                            mfcm.Set_DataSelectionflg(0);
                        }
                        else if (Result == DialogResult.Cancel)
                        {
                            mfcm.Set_DataSelectionflg(2);
                        }
                    }
                }
                else
                {
                    // Transfer Read
                    ret = SetUseDataNum();
                }
                if (ret == 0)
                {
                    this.Close();
                }
            }
            catch
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel still sets DialogResult.OK and signals cancellation only through
                // Set_DataSelectionflg(1), so the owner must check that flag rather than the
                // dialog result.
                this.DialogResult = DialogResult.OK;
                mfcm.Set_DataSelectionflg(1);
                this.Close();
            }
            catch { }
        }

        /// <summary>
        /// Returns 0 in read mode. In write mode it returns the enable state of the selected
        /// slot. It always records the selected slot.
        /// </summary>
        private int SetUseDataNum()
        {
            int e = 0;
            int i = 0;

            i = comboBox1.SelectedIndex;

            if (ReadWriteFlg == 0)
            {
                // DataNumIndex holds zero-based slots, so adding one queries the same one-based
                // slot the list was built from. For example, list item 1 with DataNumIndex {0, 2}
                // queries slot 3.
                e = mwfc.GetEnableFuncCode((byte)(DataNumIndex[i] + 1), mcusFlg);  // If you do not have DE-AT, 0 is returned
                if (e == 1)
                    e = 1;
            }
            // The slot is stored before the owner learns the confirmation answer, in both modes.
            mwfc.SetCopyDataIndex((byte)DataNumIndex[i]);

            return e;
        }
    }
}
