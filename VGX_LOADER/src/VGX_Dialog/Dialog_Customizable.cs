/*
 * Shows a code-built OK/Cancel dialog with a single check box whose text comes from the resources,
 * and reports that box's state through a read-only property. The check box is added before
 * Common.MakeDialog receives the title and a 262×88 size and before Common.AddOkCancel adds the
 * buttons. Callers read CheckBox_CustomizableLogic after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;
using VGX_LOADER;

namespace VGX_Dialog
{
    /// <summary>
    /// File > New, first step: whether the sheet is a customizable-logic-only sheet.
    /// </summary>
    public class Dialog_Customizable : Form
    {
        private readonly CheckBox checkBox_CustomizableLogic = new CheckBox();

        public Dialog_Customizable()
        {
            checkBox_CustomizableLogic.Text = VGX_LOADER.Properties.Resources.Str_CustomizableOnly;
            checkBox_CustomizableLogic.Location = new Point(12, 15);
            checkBox_CustomizableLogic.AutoSize = true;
            Controls.Add(checkBox_CustomizableLogic);
            Common.MakeDialog(this, VGX_LOADER.Properties.Resources.Str_Customizable_Title, new Size(262, 88));
            Common.AddOkCancel(this);
        }

        public bool CheckBox_CustomizableLogic
        {
            get { return checkBox_CustomizableLogic.Checked; }
        }
    }
}
