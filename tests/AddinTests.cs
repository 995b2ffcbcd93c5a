/*
 * Builds a zip add-in for model DRVY and a plain text file, passes both to
 * MODELS_AddIN.InstallAddIn with the run's temporary folder as the target, and reads the model
 * list again with XloaderIni to see what each install left behind. The static constructor runs
 * MODELS_Decrypt.mDecrypt once, which lays out the model data in that folder that the test copies
 * from.
 */
using System;
using System.IO;
using System.IO.Compression;
using VGX_LOADER;
using VGX_LOADER.Class;
using Xunit;

public class AddinTests
{
    static AddinTests()
    {
        MODELS_Decrypt.mDecrypt();
    }

    /// <summary>
    /// A good add-in (model DRVY: its model entry and kisyu INI) installs into the run's model
    /// data, where the model list finds it; a file that is not a zip is refused.
    /// </summary>
    [Fact]
    public void GoodAddinAddsItsModelAndABrokenOneIsRefused()
    {
        string folder = Path.Combine(Path.GetTempPath(), "vgx-addin-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string good = Path.Combine(folder, "drvy.cip");
        string broken = Path.Combine(folder, "broken.cip");
        string tmp = Common.getTmpDirPath();
        try
        {
            using (ZipArchive zip = ZipFile.Open(good, ZipArchiveMode.Create))
            {
                using (StreamWriter entry = new StreamWriter(zip.CreateEntry("AddIn/DRVY.ini").Open()))
                {
                    entry.Write("[KISYUINF]\nNumofKisyuInf=1\nKisyu1Name=DRVY\nKisyu1Code=2\nKisyu1Ini=DRVY.ini\nKisyu1Base=00B2\nKisyu1Regions=1,1,1,1,0\n");
                }
                // The new model's kisyu INI is a copy of DRVX's, taken from the model data
                // mDecrypt put in the temporary folder.
                zip.CreateEntryFromFile(Path.Combine(tmp, "Kisyu", "DRVX.ini"), "Kisyu/DRVY.ini");
            }
            File.WriteAllText(broken, "not a zip");
            MODELS_AddIN addin = new MODELS_AddIN();
            // The broken file goes first, and the list read after it must still lack DRVY, so a
            // refused install must add no model entry.
            Assert.Equal(-1, addin.InstallAddIn(broken, tmp));
            Assert.DoesNotContain(new XloaderIni().KisyuList, model => model.Name == "DRVY");
            Assert.Equal(0, addin.InstallAddIn(good, tmp));
            // A new XloaderIni is built after the install, so the model list is read again from
            // the folder the add-in wrote to.
            XloaderIni models = new XloaderIni();
            XloaderIni.KisyuInfo drvy = models.KisyuList.Find(model => model.Name == "DRVY");
            Assert.Equal(2, drvy.Code);
            Assert.True(File.Exists(models.KisyuIniPath(models.KisyuList.IndexOf(drvy))));
        }
        finally
        {
            // Removes the two DRVY files the good package put into the shared temporary folder, so
            // later tests in the run don't see the model.
            Directory.Delete(folder, true);
            File.Delete(Path.Combine(tmp, "AddIn", "DRVY.ini"));
            File.Delete(Path.Combine(tmp, "Kisyu", "DRVY.ini"));
        }
    }
}
