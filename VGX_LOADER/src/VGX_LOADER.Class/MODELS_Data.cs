using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Linq;

namespace VGX_LOADER.Class
{
    [Flags]
    public enum AddINState
    {
        None = 0,
        Enable = 1,
        IsError = 2
    }

    /// <summary>
    /// One add-in: a folder or file of model data, and its state.
    /// </summary>
    public class ModelsInfo
    {
        public string Path { get; set; }

        public AddINState State { get; set; }
    }

    /// <summary>
    /// The add-in list of the user's AddinSetting.xml:
    /// &lt;AddinSetting&gt;&lt;Addin Path="..." State="1"/&gt;...&lt;/AddinSetting&gt;.
    /// </summary>
    public static class MODELS_Data
    {
        private static List<ModelsInfo> list = new List<ModelsInfo>();

        /// <summary>
        /// Reads the add-in list: 0 when read or when the file does not exist (no add-ins), -1
        /// when it is broken (the list is then empty).
        /// </summary>
        public static int FromFile(string path)
        {
            List<ModelsInfo> read = new List<ModelsInfo>();
            list = read;
            if (!File.Exists(path))
            {
                return 0;
            }
            try
            {
                XElement root = XDocument.Load(path).Root;
                if (root == null || root.Name.LocalName != "AddinSetting")
                {
                    return -1;
                }
                foreach (XElement addin in root.Elements("Addin"))
                {
                    read.Add(new ModelsInfo
                    {
                        Path = (string)addin.Attribute("Path"),
                        State = (AddINState)(int)addin.Attribute("State")
                    });
                }
                return 0;
            }
            catch (Exception ex) when (ex is XmlException || ex is FormatException || ex is ArgumentNullException || ex is IOException)
            {
                read.Clear();
                return -1;
            }
        }

        /// <summary>
        /// Writes an add-in list in the form FromFile reads.
        /// </summary>
        public static void ToFile(string path, List<ModelsInfo> models)
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            new XDocument(new XElement("AddinSetting", models.ConvertAll(model => new XElement("Addin", new XAttribute("Path", model.Path), new XAttribute("State", (int)model.State))))).Save(path);
        }

        public static List<ModelsInfo> GetList()
        {
            return list;
        }

        public static void SetState(int index, AddINState state)
        {
            list[index].State = state;
        }
    }

    /// <summary>
    /// Installs an add-in, a zip of model data files in the shipped data's layout, into the
    /// working folder.
    /// </summary>
    public class MODELS_AddIN
    {
        /// <summary>
        /// Extracts the add-in into tmpDir, overwriting files of the same name (its models'
        /// entries go to AddIn/*.ini): 0 when done, -1 when it is missing or not a readable zip.
        /// </summary>
        public int InstallAddIn(string path, string tmpDir)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(path))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string target = System.IO.Path.Combine(tmpDir, entry.FullName);
                        if (entry.Name.Length == 0)
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
                // The model lists take the add-in's models when they are next read.
                XloaderIni.Reload();
                return 0;
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return -1;
            }
        }
    }
}
