/*
 * Builds the new-sheet dialog in code: a column of labels and boxes, a read-only path box with a
 * Select button, and OK/Cancel from Common. The choices cascade through event handlers. Changing
 * the model rebuilds the region and voltage boxes from XloaderIni.Shared and resets the path to
 * that model's define file. Changing the voltage rebuilds the capacities. The caller fills the
 * models with AddComboBox_Type, then calls InitDialog, and after ShowDialog reads the index
 * properties. Region positions are translated through regionIndexes because the box lists only the
 * regions enabled for the model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VGX_LOADER;

namespace VGX_Dialog
{
    /// <summary>
    /// File > New, second step: model, region (whose factory values apply), voltage, capacity and
    /// define file. The define file starts as the model's own and can be chosen among the model's
    /// define files; FilePath stays empty while the model has none.
    /// </summary>
    public class Dialog_Initialization : Form
    {
        public enum FileType
        {
            INIT
        }

        private readonly ComboBox comboBox_InvType = new ComboBox();
        private readonly ComboBox comboBox_Region = new ComboBox();
        private readonly ComboBox comboBox_Voltage = new ComboBox();
        private readonly ComboBox comboBox_Capacity = new ComboBox();
        private readonly TextBox textBox_FilePath = new TextBox();
        private readonly Label label_Message = new Label();
        private readonly Label label_ReadDate = new Label();

        /// <summary>
        /// The region index (in XLoader.ini's list) of each item of the region box.
        /// </summary>
        private readonly List<int> regionIndexes = new List<int>();

        public Dialog_Initialization()
        {
            // names and boxes are parallel arrays: label i is placed beside box i, so both arrays
            // must keep the same order.
            string[] names = { VGX_LOADER.Properties.Resources.Str_Init_Model, VGX_LOADER.Properties.Resources.Str_Init_Region, VGX_LOADER.Properties.Resources.Str_Init_Voltage, VGX_LOADER.Properties.Resources.Str_Init_Capacity, VGX_LOADER.Properties.Resources.Str_Init_DefineFile };
            Control[] boxes = { comboBox_InvType, comboBox_Region, comboBox_Voltage, comboBox_Capacity, textBox_FilePath };
            label_Message.Location = new Point(12, 10);
            label_Message.Size = new Size(356, 30);
            label_Message.Text = VGX_LOADER.Properties.Resources.Str_Init_Message;
            Controls.Add(label_Message);
            for (int i = 0; i < names.Length; i++)
            {
                // Rows sit 30 px apart, and each box sits 3 px above its label. Row 4 (the define
                // file) lands at y 165 with width 180, so the box ends at x 280, just left of the
                // Select button at x 286, y 164.
                Controls.Add(new Label { Text = names[i], Location = new Point(12, 48 + i * 30), AutoSize = true });
                boxes[i].Location = new Point(100, 45 + i * 30);
                boxes[i].Size = new Size(i == 4 ? 180 : 268, 21);
                if (boxes[i] is ComboBox box)
                {
                    // DropDownList makes every box select-only, so each SelectedIndex is either a
                    // listed item or -1.
                    box.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                Controls.Add(boxes[i]);
            }
            // The path changes only through the model handler, the FilePath setter or the Select
            // dialog.
            textBox_FilePath.ReadOnly = true;
            Button button_Select = new Button { Text = VGX_LOADER.Properties.Resources.Str_Init_Select, Location = new Point(286, 164), Size = new Size(82, 23) };
            button_Select.Click += button_Select_Click;
            // The date is fixed when the dialog is constructed, in the current culture's short
            // date format.
            label_ReadDate.Text = string.Format(VGX_LOADER.Properties.Resources.Str_Init_Date, DateTime.Now.ToShortDateString());
            label_ReadDate.Location = new Point(12, 200);
            label_ReadDate.AutoSize = true;
            Controls.AddRange(new Control[] { button_Select, label_ReadDate });
            Common.MakeDialog(this, VGX_LOADER.Properties.Resources.Str_Init_Title, new Size(380, 266));
            Common.AddOkCancel(this);

            // The model handler must run before the voltage and capacity boxes have items; nothing
            // is filled until a model is selected.
            comboBox_InvType.SelectedIndexChanged += comboBox_InvType_SelectedIndexChanged;
            comboBox_Voltage.SelectedIndexChanged += (sender, e) => FillCapacities();
        }

        /// <summary>
        /// Fills the model box with the models of XLoader.ini.
        /// </summary>
        public void AddComboBox_Type(int type)
        {
            comboBox_InvType.Items.Clear();
            comboBox_InvType.Items.AddRange(API.GetModelList());
            if (comboBox_InvType.Items.Count > 0)
            {
                // Selecting item 0 raises SelectedIndexChanged, which fills the region, voltage
                // and capacity boxes and the path for the first model.
                comboBox_InvType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Prepares the dialog; false when no model has a define file. A customizable-only sheet
        /// is made from the same define file.
        /// </summary>
        public bool InitDialog(bool customizable)
        {
            if (customizable)
            {
                Text = VGX_LOADER.Properties.Resources.Str_Init_TitleLogic;
            }
            // Box index i is passed straight to API.GetDefineFilePath, so the box order must match
            // API.GetModelList. For example, if models 0 and 1 return "" and model 2 has a path,
            // model 2 is selected and the result is true. When the result is false, the current
            // selection is left unchanged.
            for (int i = 0; i < comboBox_InvType.Items.Count; i++)
            {
                if (API.GetDefineFilePath(i) != "")
                {
                    comboBox_InvType.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        public string FilePath
        {
            get { return textBox_FilePath.Text; }
            set { textBox_FilePath.Text = value; }
        }

        public int InvTypeIndex
        {
            get { return comboBox_InvType.SelectedIndex; }
        }

        public int SelectTikiIndex
        {
            // Maps a box position back to the full region list. For example, enable flags [true,
            // false, true] give regionIndexes [0, 2], so picking the second item returns 2. A
            // region that is not listed makes the setter's IndexOf return -1, which clears the
            // selection.
            get { return comboBox_Region.SelectedIndex < 0 ? -1 : regionIndexes[comboBox_Region.SelectedIndex]; }
            set { comboBox_Region.SelectedIndex = regionIndexes.IndexOf(value); }
        }

        public int VoltageIndex
        {
            get { return comboBox_Voltage.SelectedIndex; }
            // Setting a voltage refills the capacities and reselects capacity 0, so set
            // VoltageIndex before CapacityIndex.
            set { comboBox_Voltage.SelectedIndex = value; }
        }

        public int CapacityIndex
        {
            get { return comboBox_Capacity.SelectedIndex; }
            set { comboBox_Capacity.SelectedIndex = value; }
        }

        public bool InvTypeEnabled
        {
            set { comboBox_InvType.Enabled = value; }
        }

        /// <summary>
        /// Selects the model of this name.
        /// </summary>
        public string InvTypeString
        {
            // An unknown name gives IndexOf -1, which leaves the model unselected and the region
            // and voltage boxes empty.
            set { comboBox_InvType.SelectedIndex = comboBox_InvType.Items.IndexOf(value); }
        }

        public string Message
        {
            set { label_Message.Text = value; }
        }

        public bool ReadDateVisible
        {
            set { label_ReadDate.Visible = value; }
        }

        private void comboBox_InvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox_Region.Items.Clear();
            comboBox_Voltage.Items.Clear();
            regionIndexes.Clear();
            int nKisyu = comboBox_InvType.SelectedIndex;
            if (nKisyu < 0)
            {
                return;
            }
            XloaderIni models = XloaderIni.Shared;
            // nKisyu indexes KisyuList directly, so the model box order must match that list.
            List<bool> enabled = models.KisyuList[nKisyu].RegionEnableList;
            // Bounding the loop by both counts keeps a short enable list from being overrun;
            // regions past its end are treated as disabled.
            for (int i = 0; i < models.RegionList.Count && i < enabled.Count; i++)
            {
                if (enabled[i])
                {
                    regionIndexes.Add(i);
                    comboBox_Region.Items.Add(models.RegionList[i].RegionName);
                }
            }
            foreach (XloaderIni.RatingInfo voltage in models.Voltages(nKisyu))
            {
                comboBox_Voltage.Items.Add(voltage.Name);
            }
            // Keeps XloaderIni's current region when this model enables it. For example,
            // CurrentRegionIndex 2 with regionIndexes [0, 2] selects item 1. Otherwise the first
            // listed region is selected, or none.
            int region = regionIndexes.IndexOf(models.CurrentRegionIndex);
            comboBox_Region.SelectedIndex = region >= 0 ? region : (regionIndexes.Count > 0 ? 0 : -1);
            comboBox_Voltage.SelectedIndex = comboBox_Voltage.Items.Count > 0 ? 0 : -1;
            // Called directly as well, so capacities are rebuilt even when the voltage selection
            // raises no change event, such as when it stays at -1.
            FillCapacities();
            // Every model change overwrites any file picked earlier with Select.
            FilePath = API.GetDefineFilePath(nKisyu);
        }

        private void FillCapacities()
        {
            comboBox_Capacity.Items.Clear();
            if (comboBox_InvType.SelectedIndex < 0 || comboBox_Voltage.SelectedIndex < 0)
            {
                return;
            }
            foreach (XloaderIni.RatingInfo capacity in XloaderIni.Shared.Capacities(comboBox_InvType.SelectedIndex, comboBox_Voltage.SelectedIndex))
            {
                comboBox_Capacity.Items.Add(capacity.Name);
            }
            comboBox_Capacity.SelectedIndex = comboBox_Capacity.Items.Count > 0 ? 0 : -1;
        }

        private void button_Select_Click(object sender, EventArgs e)
        {
            if (comboBox_InvType.SelectedIndex < 0)
            {
                return;
            }
            // The selection dialog receives what API.ToKisyuApply returns for the selected model,
            // and the using block disposes the dialog after it closes.
            using (Dialog_DefineFileSelect dialog = new Dialog_DefineFileSelect(API.ToKisyuApply(comboBox_InvType.SelectedIndex)))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.SelectedFilePath = FilePath;
                // The chosen file is taken only when the user pressed OK and the file exists at
                // that moment; otherwise the previous path stays.
                if (dialog.ShowDialog(this) == DialogResult.OK && File.Exists(dialog.SelectedFilePath))
                {
                    FilePath = dialog.SelectedFilePath;
                }
            }
        }
    }
}
