using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VGX_LOADER.Class;

namespace VGX_LOADER.FormSource.MainForm.Dialog
{
    /// <summary>
    /// The installed add-ins and a new one to add (filled with the add-ins).
    /// </summary>
    public class Dialog_AddinParam : Form
    {
        public Dialog_AddinParam(List<ModelsInfo> models, string addinPath) => throw new NotImplementedException();
    }
}
