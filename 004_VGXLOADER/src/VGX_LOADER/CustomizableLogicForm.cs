using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// A customizable logic project: project tree, output window and logic sheet (filled with the
    /// logic editor and its drive jobs).
    /// </summary>
    public class CustomizableLogicForm : Form, ICustomizableLogicLogger
    {
        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);

        public event UIMaskChangeEventHandler UIMaskChange;

        private CustomizableLogicTreeView treeView;

        public CustomizableLogicForm(bool bNew, CustomizableLogicInverterInfo inverterInfo) => throw new NotImplementedException();

        private static IEnumerable<CustomizableLogicForm> OpenForms
        {
            get { return Application.OpenForms.OfType<CustomizableLogicForm>().ToList(); }
        }

        public static bool IsMonitoringFormExists()
        {
            return OpenForms.Any(form => form.IsMonitoring);
        }

        public static bool IsStepNoSettingDialogOpeningFormExists()
        {
            return OpenForms.Any(form => form.IsStepNoSettingDialogOpening);
        }

        public static bool IsUserFunctionDialogOpeningFormExists()
        {
            return OpenForms.Any(form => CustomizableLogicUserFunctionDialog.FindOpenForm(form) != null);
        }

        /// <summary>
        /// Asks each open project to close (a changed one asks to save); false when one refuses.
        /// </summary>
        public static bool CanCloseAllForms()
        {
            return OpenForms.All(form => form.CanClose());
        }

        public static void StopAllMonitor()
        {
            foreach (CustomizableLogicForm form in OpenForms)
            {
                if (form.IsMonitoring)
                {
                    form.StartStopMonitor();
                }
            }
        }

        /// <summary>
        /// U00 start/stop needs a checked station of the connection table to send to.
        /// </summary>
        public static bool IsEnableCuslogStartStop()
        {
            return API.ConnectTable.dataLines.Any(line => line.bCheck);
        }

        public bool IsStepNoSettingDialogOpening => throw new NotImplementedException();

        public bool CanClose() => throw new NotImplementedException();

        public CustomizableLogicInverterInfo InverterInfo => throw new NotImplementedException();

        public CustomizableLogicKisyuIni KisyuIni => throw new NotImplementedException();

        public int MdiFormNo => throw new NotImplementedException();

        public bool IsFunctionCodeCollectionReaded => throw new NotImplementedException();

        public bool IsProjectLocked => throw new NotImplementedException();

        public bool IsToolBoxVisible => throw new NotImplementedException();

        public bool IsMonitoring => throw new NotImplementedException();

        public bool IsOnlineOperation => throw new NotImplementedException();

        public bool ProjectWindowVisible { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public bool OutputWindowVisible { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public bool CanAssignFunctionCode => throw new NotImplementedException();

        public bool CanAssignStepNo => throw new NotImplementedException();

        public bool CanShowCompareResult => throw new NotImplementedException();

        public bool CanWriteToInverter => throw new NotImplementedException();

        public bool CanStartMonitor => throw new NotImplementedException();

        public bool CanStopMonitor => throw new NotImplementedException();

        public bool CanBulkWriting => throw new NotImplementedException();

        public bool CanSaveOffileMonitorFile => throw new NotImplementedException();

        public bool CanShowSearchDialog => throw new NotImplementedException();

        public bool CanShowUserFunctionDialog => throw new NotImplementedException();

        public bool Open(string path, ref bool showOpenError) => throw new NotImplementedException();

        public void Save() => throw new NotImplementedException();

        public void SaveAs() => throw new NotImplementedException();

        public void Print(PageSettings ps, PrinterSettings prs) => throw new NotImplementedException();

        public void PrintPreview(PageSettings ps, PrinterSettings prs) => throw new NotImplementedException();

        public void PrintSymbol(PageSettings ps, PrinterSettings prs) => throw new NotImplementedException();

        public void PrintSymbolPreview(PageSettings ps, PrinterSettings prs) => throw new NotImplementedException();

        public void AssignFunctionCode() => throw new NotImplementedException();

        public void AssignStepNo() => throw new NotImplementedException();

        public void Compare() => throw new NotImplementedException();

        public void WriteToInverter() => throw new NotImplementedException();

        public void StartStopMonitor() => throw new NotImplementedException();

        public void OnlineOperation() => throw new NotImplementedException();

        public void SaveTraceMonitorFile() => throw new NotImplementedException();

        public void ShowSearchDialog() => throw new NotImplementedException();

        public void ShowUserFunctionDialog() => throw new NotImplementedException();

        public void ExportLogic() => throw new NotImplementedException();

        public List<T> GetProjectSymbolList<T>(bool flag) => throw new NotImplementedException();
    }
}
