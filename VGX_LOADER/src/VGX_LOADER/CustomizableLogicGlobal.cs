using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using LoaderDoc;

namespace VGX_LOADER
{
    public static class CustomizableLogicDef
    {
        public enum Languages
        {
            ja_jp,
            en
        }
    }

    /// <summary>
    /// CustomizableLogic.ini next to the program: [STARTUP] StartUp=1 opens the logic editor at
    /// start instead of the files named on the command line; Model, RegionCode, VoltageCode,
    /// Capacity and Version name the model of a project made at start.
    /// </summary>
    public static class CustomizableLogicIni
    {
        public class StartupInfo
        {
            public bool IsStartUp { get; set; }

            public CustomizableLogicInverterInfo Inverter { get; set; }
        }

        private const string INI_FILE = "CustomizableLogic.ini";

        private const string SECTION_STARTUP = "STARTUP";

        /// <summary>
        /// The language of the editor's texts (function block names).
        /// </summary>
        public static CustomizableLogicDef.Languages Language { get; set; }

        public static StartupInfo STARTUP { get; private set; } = new StartupInfo();

        public static void Read()
        {
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_FILE));
            double capacity;
            double.TryParse(ini.GetIniString(SECTION_STARTUP, "Capacity"), NumberStyles.Float, CultureInfo.InvariantCulture, out capacity);
            STARTUP = new StartupInfo
            {
                IsStartUp = ini.GetIniInt(SECTION_STARTUP, "StartUp", 0) == 1,
                Inverter = new CustomizableLogicInverterInfo
                {
                    Kisyu = new CustomizableLogicKisyu(ini.GetIniString(SECTION_STARTUP, "Model"),
                        (ushort)ini.GetIniInt(SECTION_STARTUP, "RegionCode", 0), (ushort)ini.GetIniInt(SECTION_STARTUP, "VoltageCode", 0)),
                    Capacity = capacity,
                    FuncCodeSetVersion = ini.GetIniString(SECTION_STARTUP, "Version")
                }
            };
        }
    }

    /// <summary>
    /// A master function block: number, name, inputs, which parameters it uses and which of them
    /// are function-code parameters.
    /// </summary>
    public class CustomizableLogicMasterFb
    {
        public int No { get; set; }

        public string Name { get; set; }

        public int Inputs { get; set; }

        public bool UseParameter1 { get; set; }

        public bool UseParameter2 { get; set; }

        public bool Parameter1IsFunCode { get; set; }

        public bool Parameter2IsFunCode { get; set; }
    }

    /// <summary>
    /// The customizable logic's shared data: master function blocks, fixed images, settings and
    /// the function-code data of open projects.
    /// </summary>
    public static class CustomizableLogicGlobal
    {
        private const string DATA_FOLDER = "CustomizableLogic";

        public static List<CustomizableLogicMasterFb> MasterFbList { get; } = new List<CustomizableLogicMasterFb>();

        public static Dictionary<string, Image> FixedImages { get; } = new Dictionary<string, Image>();

        /// <summary>
        /// The function-code data of the open projects, by define file.
        /// </summary>
        private static readonly Dictionary<string, WrapFuncCodeCollection> funcCodeCollections = new Dictionary<string, WrapFuncCodeCollection>();

        /// <summary>
        /// The projects that use each define file's data.
        /// </summary>
        private static readonly Dictionary<string, List<object>> funcCodeCollectionUsers = new Dictionary<string, List<object>>();

        public static string DataPath(string name)
        {
            return Path.Combine(Common.getTmpDirPath(), DATA_FOLDER, name);
        }

        /// <summary>
        /// Loads the symbol images of the model data (Images/*.png, by file name).
        /// </summary>
        public static void LoadFixedImage()
        {
            FixedImages.Clear();
            string folder = DataPath("Images");
            if (!Directory.Exists(folder))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(folder, "*.png"))
            {
                using (Image image = Image.FromFile(file))
                {
                    FixedImages[Path.GetFileNameWithoutExtension(file)] = new Bitmap(image);
                }
            }
        }

        /// <summary>
        /// Loads MasterFb.csv: No,Name_ja,Name_en,Inputs,UseParameter1,UseParameter2,
        /// Parameter1IsFunCode,Parameter2IsFunCode (a header line, then one block a line).
        /// </summary>
        public static void LoadMasterFb()
        {
            MasterFbList.Clear();
            string path = DataPath("MasterFb.csv");
            if (!File.Exists(path))
            {
                return;
            }
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split(',');
                if (cells.Length < 8)
                {
                    continue;
                }
                MasterFbList.Add(new CustomizableLogicMasterFb
                {
                    No = int.Parse(cells[0]),
                    Name = CustomizableLogicIni.Language == CustomizableLogicDef.Languages.ja_jp ? cells[1] : cells[2],
                    Inputs = int.Parse(cells[3]),
                    UseParameter1 = cells[4] == "1",
                    UseParameter2 = cells[5] == "1",
                    Parameter1IsFunCode = cells[6] == "1",
                    Parameter2IsFunCode = cells[7] == "1"
                });
            }
        }

        /// <summary>
        /// Reads the editor's user settings; true when the master blocks they work on are loaded.
        /// </summary>
        public static bool LoadSetting()
        {
            CstmLogicSetting.Default.Reload();
            return MasterFbList.Count > 0;
        }

        /// <summary>
        /// Releases the function-code data of every project.
        /// </summary>
        public static void DisposeFuncCodeCollection()
        {
            foreach (WrapFuncCodeCollection collection in funcCodeCollections.Values)
            {
                collection.Dispose();
            }
            funcCodeCollections.Clear();
            funcCodeCollectionUsers.Clear();
        }

        /// <summary>
        /// The function-code data of a define file for a project, read at its first use; null
        /// when the file cannot be read.
        /// </summary>
        public static WrapFuncCodeCollection OpenFuncCodeCollection(string defineFile, object user)
        {
            WrapFuncCodeCollection collection;
            if (!funcCodeCollections.TryGetValue(defineFile, out collection))
            {
                collection = new WrapFuncCodeCollection();
                if (collection.LoadDefineFile(defineFile) != 0)
                {
                    collection.Dispose();
                    return null;
                }
                funcCodeCollections[defineFile] = collection;
                funcCodeCollectionUsers[defineFile] = new List<object>();
            }
            funcCodeCollectionUsers[defineFile].Add(user);
            return collection;
        }

        /// <summary>
        /// Releases the data that no open project uses any more, after target (a project, or
        /// null) stops using its data.
        /// </summary>
        public static void CloseFuncCodeCollection(object target)
        {
            foreach (string defineFile in funcCodeCollectionUsers.Keys.ToList())
            {
                List<object> users = funcCodeCollectionUsers[defineFile];
                users.RemoveAll(user => user == target || (user is Form && ((Form)user).IsDisposed));
                if (users.Count == 0)
                {
                    funcCodeCollections[defineFile].Dispose();
                    funcCodeCollections.Remove(defineFile);
                    funcCodeCollectionUsers.Remove(defineFile);
                }
            }
        }
    }

    /// <summary>
    /// Checks and file dialogs shared by the logic's windows (filled with the logic's drive jobs).
    /// </summary>
    public static class CustomizableLogicFunc
    {
        /// <summary>
        /// False, after a warning, while a customizable logic window holds the drive: it
        /// monitors it or operates it online.
        /// </summary>
        public static bool IsAnyFormsInverterAccessOK()
        {
            if (Application.OpenForms.OfType<CustomizableLogicForm>().Any(form => form.IsMonitoring || form.IsOnlineOperation))
            {
                Common.dispWarning(Properties.Resources.WarnMsg_LogicUsesDrive);
                return false;
            }
            return true;
        }

        /// <summary>
        /// False, after a warning, when the logic's drive jobs cannot reach a drive: no target
        /// drive is checked in the connection settings, or a logic window monitors the drive.
        /// </summary>
        public static bool IsCustomizableLogicInverterAccessOK()
        {
            if (!API.ConnectTable.dataLines.Any(line => line.bCheck))
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TargetInverterNotFound);
                return false;
            }
            if (CustomizableLogicForm.IsMonitoringFormExists())
            {
                Common.dispWarning(CustomizableLogicResources.Communicating_CustomizableLogic2);
                return false;
            }
            return true;
        }

        private static DialogResult ShowFileDialog(FileDialog dlg, string filter)
        {
            dlg.Filter = filter;
            if (Directory.Exists(CstmLogicSetting.Default.UserFunctionFolder))
            {
                dlg.InitialDirectory = CstmLogicSetting.Default.UserFunctionFolder;
            }
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                CstmLogicSetting.Default.UserFunctionFolder = Path.GetDirectoryName(dlg.FileName);
            }
            return result;
        }

        /// <summary>
        /// The open or save dialog of a user function CSV, in the folder last used.
        /// </summary>
        public static DialogResult OpenUserFunctionFileDialog(FileDialog dlg)
        {
            return ShowFileDialog(dlg, CustomizableLogicResources.Str_UserFunctionFilter);
        }

        public static DialogResult OpenUserFunctionFile_InOut_Dialog(SaveFileDialog dlg)
        {
            return ShowFileDialog(dlg, CustomizableLogicResources.Str_InOutFilter);
        }

        public static DialogResult OpenUserFunctionFile_Logic_Dialog(SaveFileDialog dlg)
        {
            return ShowFileDialog(dlg, CustomizableLogicResources.Str_LogicListFilter);
        }
    }

    /// <summary>
    /// The logic's file error messages.
    /// </summary>
    public static class CustomizableLogicMsgBox
    {
        public static void ShowFileReadFailed(string path)
        {
            Common.dispError(CustomizableLogicResources.Msg_FileNotRead + Environment.NewLine + path);
        }

        public static void ShowFileWriteFailed(string path)
        {
            Common.dispError(CustomizableLogicResources.Msg_FileNotWritten + Environment.NewLine + path);
        }
    }
}
