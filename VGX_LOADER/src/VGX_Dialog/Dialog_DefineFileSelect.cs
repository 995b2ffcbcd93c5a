/*
 * Lists the definition files that a WrapDefineFileFilter finds for the model number given to the
 * constructor, in a read-only, single-select grid, and returns the full path of the row the user
 * confirms. On load the grid is filled, and a row whose path equals SelectedFilePath is
 * preselected. Each selection change re-checks the OK button. OK copies the chosen row's path into
 * SelectedFilePath and closes with DialogResult.OK, while Cancel works through the form's
 * CancelButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VGX_Dialog
{
    public partial class Dialog_DefineFileSelect : Form
    {
        private int m_nKisyuEnum = -1;

        /// <summary>
        /// Before showing, this holds the path to preselect. After a confirmed OK, it holds the
        /// full path of the chosen file. It is matched against each row's path by exact,
        /// case-sensitive string equality.
        /// </summary>
        private String m_strSelectedFilePath = String.Empty;
        [Browsable(false)]
        public String SelectedFilePath
        {
            get { return m_strSelectedFilePath; }
            set { m_strSelectedFilePath = value; }
        }

        public Dialog_DefineFileSelect(Int32 nKisyuEnum)
        {
            InitializeComponent();
            m_nKisyuEnum = nKisyuEnum;
        }

        /// <summary>
        /// Updates the masking state of the control.
        /// </summary>
        private void UpdateUiMask()
        {
            // OK is enabled only while the grid has a current row, so an empty search result
            // leaves it disabled.
            button_OK.Enabled = (dataGridView_DefineFile.CurrentRow != null);
        }

        /// <summary>
        /// Acquires and reflects data.
        /// </summary>
        private void UpdateData()
        {
            dataGridView_DefineFile.Rows.Clear();
            // The filter is disposed once the rows are filled, so SearchDirectory is read inside
            // this block.
            using (var filter = new WrapDefineFileFilter(m_nKisyuEnum))
            {
                WrapDefineFileInfo[] files = filter.SearchDefineFiles();
                int selectRowIndex = -1;
                foreach (WrapDefineFileInfo file in files)
                {
                    int iRow = dataGridView_DefineFile.Rows.Add();
                    // Each new row is deselected, so the loop itself leaves no selection; only the
                    // match found below is selected afterwards.
                    dataGridView_DefineFile.Rows[iRow].Selected = false;

                    dataGridView_DefineFile[Column_FileName.Index, iRow].Value = file.FileName;
                    dataGridView_DefineFile[Column_RomVersion.Index, iRow].Value = file.RomVer;
                    // The stored path joins the filter's search directory with the file name, so
                    // directory Def and file A.xml give Def\A.xml. This same string is what OK
                    // later returns.
                    var strFullPath = System.IO.Path.Combine(filter.SearchDirectory, file.FileName);
                    dataGridView_DefineFile[Column_FullPath.Index, iRow].Value = strFullPath;

                    if (strFullPath == m_strSelectedFilePath)
                    {
                        // If several rows matched, the last one would win.
                        selectRowIndex = iRow;
                    }
                }

                // Nothing is selected when no row matched; SelectedFilePath keeps its old value
                // until OK is pressed.
                if (selectRowIndex >= 0 && dataGridView_DefineFile.RowCount > selectRowIndex)
                {
                    dataGridView_DefineFile.Rows[selectRowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Save input information and validate.
        /// </summary>
        /// <returns>Is it OK?</returns>
        private Boolean SaveAndValidate()
        {
            Boolean bOk = false;

            // MultiSelect is off, so the first selected row is the only one.
            if (dataGridView_DefineFile.SelectedRows[0] != null)
            {
                Object objFullPath = dataGridView_DefineFile.SelectedRows[0].Cells[Column_FullPath.Index].Value;
                m_strSelectedFilePath = objFullPath.ToString();
                // An empty path leaves bOk false, so the click handler returns early and the
                // dialog stays open.
                bOk = (!String.IsNullOrEmpty(m_strSelectedFilePath));
            }

            return bOk;
        }

        /// <summary>
        /// OnLoad event.
        /// </summary>
        /// <param name="e">the parameter to be passed to the OnLoad event</param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // Errors while searching or filling are swallowed, so the dialog still opens,
                // possibly with an empty grid. base.OnLoad runs after the fill, so Load
                // subscribers see the populated grid.
                UpdateData();
                UpdateUiMask();
            }
            catch
            {
                // no action if error occurs.
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Wired to the grid's SelectionChanged event, so the OK button is re-evaluated after every
        /// selection change.
        /// </summary>
        private void control_UpdateUiMask(object sender, EventArgs e)
        {
            try
            {
                UpdateUiMask();
            }
            catch
            {
                // no action if error occurs.
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!SaveAndValidate())
                {
                    return;
                }

                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch
            {
                // no action if error occurs.
            }
        }
    }
}
