/*
 * Lists the given add-ins in a checked list view, appending the opened .cip path when no entry
 * matches it (paths are compared case-insensitively). The caller's list is changed in place, so it
 * gains the new entry even when the dialog is cancelled. On OK, each model's state is rewritten
 * from its check box and the whole list is written with MODELS_Data.ToFile. Items are created in
 * the list's order, so item i must stay paired with models[i].
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VGX_LOADER.Class;

namespace VGX_LOADER.FormSource.MainForm.Dialog
{
    /// <summary>
    /// The add-ins and a new one opened from a .cip file: a checked add-in is enabled (installed
    /// at the next start). OK saves Add-IN/AddinSetting.xml in the user's folder.
    /// </summary>
    public class Dialog_AddinParam : Form
    {
        private readonly List<ModelsInfo> models;

        private readonly ListView listView_Addin = new ListView { Name = "listView_Addin", Location = new Point(12, 12), Size = new Size(460, 160), View = View.Details, CheckBoxes = true, FullRowSelect = true };

        public Dialog_AddinParam(List<ModelsInfo> models, string addinPath)
        {
            this.models = models;
            ModelsInfo added = models.Find(model => string.Equals(model.Path, addinPath, System.StringComparison.OrdinalIgnoreCase));
            if (added == null)
            {
                models.Add(added = new ModelsInfo { Path = addinPath, State = AddINState.None });
            }
            listView_Addin.Columns.Add(VGX_LOADER.Properties.Resources.Str_Addin_Column, 360);
            listView_Addin.Columns.Add(VGX_LOADER.Properties.Resources.Str_Connection_State, 80);
            foreach (ModelsInfo model in models)
            {
                // The opened add-in starts checked along with the enabled ones; the state column
                // shows error, enabled or nothing.
                listView_Addin.Items.Add(new ListViewItem(new[] { model.Path, model.State == AddINState.IsError ? VGX_LOADER.Properties.Resources.Str_Addin_Error : model.State == AddINState.Enable ? VGX_LOADER.Properties.Resources.Str_Addin_Enabled : "" }) { Checked = model == added || model.State == AddINState.Enable });
            }
            Controls.AddRange(new Control[] { listView_Addin, new Label { Text = VGX_LOADER.Properties.Resources.Str_Addin_Note, Location = new Point(12, 188), AutoSize = true } });
            Common.MakeDialog(this, VGX_LOADER.Properties.Resources.Str_Addin_Title, new Size(484, 220));
            Common.AddOkCancel(this);
            StartPosition = FormStartPosition.CenterParent;
            // The save runs while the form closes, and only an OK result writes anything.
            FormClosing += (sender, e) =>
            {
                if (DialogResult == DialogResult.OK)
                {
                    for (int i = 0; i < models.Count; i++)
                    {
                        // A checked add-in becomes Enable. An unchecked one keeps IsError if it
                        // had it and otherwise becomes None, so an erroring add-in left unchecked
                        // stays IsError.
                        models[i].State = listView_Addin.Items[i].Checked ? AddINState.Enable : models[i].State == AddINState.IsError ? AddINState.IsError : AddINState.None;
                    }
                    MODELS_Data.ToFile(Common.GetUserAppDir(System.IO.Path.Combine("Add-IN", "AddinSetting.xml")), models);
                }
            };
        }
    }
}
