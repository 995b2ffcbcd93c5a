using System;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace VGX_LOADER
{
    /// <summary>
    /// The docked toolbox of the logic editor: the master function blocks to place on a sheet.
    /// </summary>
    public class CustomizableLogicToolBox : DockContent
    {
        private const string PERSIST_STRING = "CstmLogicToolBox";

        private readonly ListBox listBox_Blocks = new ListBox();

        public CustomizableLogicToolBox()
        {
            Text = "ToolBox";
            listBox_Blocks.Dock = DockStyle.Fill;
            listBox_Blocks.IntegralHeight = false;
            Controls.Add(listBox_Blocks);
            DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.Float;
            ShowHint = DockState.DockLeft;
            HideOnClose = true;
        }

        /// <summary>
        /// The dock layout file in the user's folder (its folder is made when asked for).
        /// </summary>
        public static string LayoutFilePath
        {
            get
            {
                string path = Common.GetUserAppDir(Path.Combine("CustomizableLogic", "DockLayout.xml"));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                return path;
            }
        }

        /// <summary>
        /// Lists the master function blocks.
        /// </summary>
        public void Initialize()
        {
            listBox_Blocks.Items.Clear();
            foreach (CustomizableLogicMasterFb fb in CustomizableLogicGlobal.MasterFbList)
            {
                listBox_Blocks.Items.Add(fb.No + " " + fb.Name);
            }
        }

        public void SwitchProject(CustomizableLogicForm form)
        {
            // Offers the blocks and symbols of the project's model: filled with the logic editor.
            throw new NotImplementedException();
        }

        protected override string GetPersistString()
        {
            return PERSIST_STRING;
        }
    }
}
