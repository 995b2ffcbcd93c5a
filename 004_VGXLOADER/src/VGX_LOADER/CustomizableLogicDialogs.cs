using System;
using System.Linq;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// A modeless dialog that belongs to one logic project: at most one per project and kind,
    /// shown only while its project is the active one.
    /// </summary>
    public class CustomizableLogicModelessDialog : Form
    {
        protected CustomizableLogicForm m_frmProject;

        public CustomizableLogicModelessDialog(CustomizableLogicForm frmProject)
        {
            m_frmProject = frmProject;
        }

        protected static T _FindOpenForm<T>(CustomizableLogicForm frmProject) where T : CustomizableLogicModelessDialog
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(dialog => dialog.m_frmProject == frmProject);
        }

        /// <summary>
        /// Shows the dialogs of kind T that belong to frmProject and hides the others.
        /// </summary>
        protected static void _ChangeVisible<T>(CustomizableLogicForm frmProject) where T : CustomizableLogicModelessDialog
        {
            foreach (T dialog in Application.OpenForms.OfType<T>().ToList())
            {
                dialog.Visible = dialog.m_frmProject == frmProject;
            }
        }

        protected static void _Close<T>(CustomizableLogicForm frmProject) where T : CustomizableLogicModelessDialog
        {
            T dialog = _FindOpenForm<T>(frmProject);
            if (dialog != null)
            {
                dialog.Close();
            }
        }
    }

    /// <summary>
    /// Finds a symbol of the project (filled with the logic editor).
    /// </summary>
    public class CustomizableLogicSearchDialog : CustomizableLogicModelessDialog
    {
        public CustomizableLogicSearchDialog(CustomizableLogicForm frmProject)
            : base(frmProject)
        {
        }

        public static void ChangeVisible(CustomizableLogicForm frmProject)
        {
            _ChangeVisible<CustomizableLogicSearchDialog>(frmProject);
        }
    }

    /// <summary>
    /// Chooses the station whose logic U00 starts or stops (filled with the logic's drive jobs).
    /// </summary>
    public class CustomizableLogicStartStopDialog : Form
    {
        public CustomizableLogicStartStopDialog(short kyoku) => throw new NotImplementedException();

        public short GetSelectedKyoku() => throw new NotImplementedException();
    }

    /// <summary>
    /// Customizable logic > New/Open: create a new project or read a file (filled with the logic
    /// editor).
    /// </summary>
    public class CustomizableLogicStartupDialog : Form
    {
        public enum Modes
        {
            CreateNew,
            ReadFile
        }

        public CustomizableLogicStartupDialog() => throw new NotImplementedException();

        public Modes SelectedMode => throw new NotImplementedException();

        public string SelectedFilePath => throw new NotImplementedException();
    }

    /// <summary>
    /// Chooses the model and function-code set version of a new project (filled with the logic
    /// editor).
    /// </summary>
    public class CustomizableLogicInverterSelectDialog : Form
    {
        public CustomizableLogicInverterSelectDialog() => throw new NotImplementedException();

        public CustomizableLogicInverterInfo InverterInfo => throw new NotImplementedException();
    }
}
