using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace VGX_LOADER
{
    /// <summary>
    /// The docked toolbox of the logic editor: the master function blocks and the input and output
    /// symbols; a double click places one on the active project's sheet.
    /// </summary>
    public class CustomizableLogicToolBox : DockContent
    {
        private const string PERSIST_STRING = "CstmLogicToolBox";

        private readonly ListBox listBox_Blocks = new ListBox();

        private CustomizableLogicForm project;

        public CustomizableLogicToolBox()
        {
            Text = CustomizableLogicResources.Str_ToolBox;
            listBox_Blocks.Dock = DockStyle.Fill;
            listBox_Blocks.IntegralHeight = false;
            Controls.Add(listBox_Blocks);
            DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.Float;
            // Docked, the toolbox stays blank under Mono; it floats as the trial run panels do.
            ShowHint = DockState.Float;
            HideOnClose = true;
            listBox_Blocks.DoubleClick += (sender, e) =>
            {
                if (project != null && !project.IsDisposed && listBox_Blocks.SelectedItem != null)
                {
                    project.PlaceSymbol(((KeyValuePair<string, object>)listBox_Blocks.SelectedItem).Value);
                }
            };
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
        /// Lists the input and output symbols and the master function blocks.
        /// </summary>
        public void Initialize()
        {
            listBox_Blocks.DisplayMember = "Key";
            listBox_Blocks.Items.Clear();
            listBox_Blocks.Items.Add(new KeyValuePair<string, object>(CustomizableLogicResources.Str_InputSignal, CustomizableLogicInOutControl.SymbolDetailTypes.In));
            listBox_Blocks.Items.Add(new KeyValuePair<string, object>(CustomizableLogicResources.Str_LogicOutput, CustomizableLogicInOutControl.SymbolDetailTypes.Out));
            foreach (CustomizableLogicMasterFb fb in CustomizableLogicGlobal.MasterFbList)
            {
                listBox_Blocks.Items.Add(new KeyValuePair<string, object>(fb.No + " " + fb.Name, fb));
            }
        }

        /// <summary>
        /// Places the toolbox's items on this project from now on; a locked one takes none.
        /// </summary>
        public void SwitchProject(CustomizableLogicForm form)
        {
            project = form;
            listBox_Blocks.Enabled = form != null && !form.IsProjectLocked;
            Text = form != null ? string.Format(CustomizableLogicResources.Str_ToolBoxOf, form.Text) : CustomizableLogicResources.Str_ToolBox;
        }

        protected override string GetPersistString()
        {
            return PERSIST_STRING;
        }
    }
}
