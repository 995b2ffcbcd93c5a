using System;
using System.IO;
using System.Windows.Forms;

namespace VGX_LOADER.Class
{
    /// <summary>
    /// Readies this run's working folder with the model data shipped beside the program. The
    /// data ships plain, so nothing is decoded: it is copied.
    /// </summary>
    public static class MODELS_Decrypt
    {
        /// <summary>
        /// The folder of model data next to the program.
        /// </summary>
        public const string ModelDataFolder = "ModelData";

        /// <summary>
        /// Set once the model data has been copied in full.
        /// </summary>
        public static bool Completed { get; private set; }

        /// <summary>
        /// Copies the model data into the working folder; false when it cannot.
        /// </summary>
        public static bool mDecrypt()
        {
            Completed = false;
            try
            {
                string source = Path.Combine(Application.StartupPath, ModelDataFolder);
                if (!Directory.Exists(source))
                {
                    return false;
                }
                CopyTree(source, Common.getTmpDirPath());
                NativeMethods.DefineFolder = XloaderIni.Shared.DefineFolder;
                Completed = true;
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies a folder with everything under it, overwriting files of the same name.
        /// </summary>
        internal static void CopyTree(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(source))
            {
                CopyTree(dir, Path.Combine(target, Path.GetFileName(dir)));
            }
        }
    }
}
