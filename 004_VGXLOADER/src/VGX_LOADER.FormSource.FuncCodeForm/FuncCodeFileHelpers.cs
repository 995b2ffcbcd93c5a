using System;

namespace VGX_LOADER.FormSource.FuncCodeForm
{
    // The older function code file formats and the sheet's file helpers: filled with the
    // function code sheets.

    /// <summary>
    /// An older data file (.fnc): model, base file and its function code values.
    /// </summary>
    public class OldDataFile
    {
        public enum LDR3_DATAINDEX
        {
            LRD3_DATA_SHOW,
            LRD3_DATA_MAX,
            LRD3_DATA_MIN
        }

        /// <summary>
        /// Files of this size or larger are not taken for import.
        /// </summary>
        public const long OldFrnLdr_DataSizeMax = 1024 * 1024;

        public string m_BaseFile => throw new NotImplementedException();

        public string m_BaseKisyu => throw new NotImplementedException();

        public static bool IsMaruMBaseFile(string baseFile) => throw new NotImplementedException();

        public int Open(string path) => throw new NotImplementedException();

        public void ExchangeToEcoPlus() => throw new NotImplementedException();

        public int RegistFuncCodeList(string[] funcs) => throw new NotImplementedException();

        public int GetDataCount() => throw new NotImplementedException();

        public string GetSettingData(string code) => throw new NotImplementedException();

        public string GetSettingData(int index) => throw new NotImplementedException();

        public string GetSettingData(int index, LDR3_DATAINDEX kind) => throw new NotImplementedException();
    }

    /// <summary>
    /// An older customizable logic data file (.fnb).
    /// </summary>
    public class OldCusFile
    {
        public string m_BaseFile => throw new NotImplementedException();

        public string m_BaseKisyu => throw new NotImplementedException();

        public bool Open(string path) => throw new NotImplementedException();

        public int RegistFuncCodeList(string[] funcs, int registStep, int useStep) => throw new NotImplementedException();

        public string GetSettingData(string code) => throw new NotImplementedException();

        public string GetSettingData(int index) => throw new NotImplementedException();
    }

    /// <summary>
    /// What a new sheet is made from: model, region, voltage, capacity and base file.
    /// </summary>
    public class MakeFuncCodeInfo
    {
        public string BaseFileFullPath { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public string BaseFileName { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public string DefaultName { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public bool bCustomOnly { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public int ViewIndexKisyu => throw new NotImplementedException();

        public int nRegionIndex => throw new NotImplementedException();

        public int nVoltageIndex => throw new NotImplementedException();

        public int nCapaIndex => throw new NotImplementedException();

        public string GetDefName(int count) => throw new NotImplementedException();

        public int GetKisyuIndex(ushort series, ushort spec, string s, bool b) => throw new NotImplementedException();

        public int GetViewIndex_Kisyu(string baseKisyu) => throw new NotImplementedException();

        public void Set_KisyuValue(ushort u96, ushort u98) => throw new NotImplementedException();
    }

    /// <summary>
    /// The customizable logic complement of an older base file.
    /// </summary>
    public class CusComplementData
    {
        public string ExchangeName => throw new NotImplementedException();

        public string[] Funcs => throw new NotImplementedException();

        public int RegistStep => throw new NotImplementedException();

        public int UseStep => throw new NotImplementedException();
    }

    public class CusComplement
    {
        public CusComplementData Find(string baseFile) => throw new NotImplementedException();

        public CusComplementData FindTarget(string baseFile) => throw new NotImplementedException();
    }

    /// <summary>
    /// The function code list of a newer model, for converting older files.
    /// </summary>
    public class NewFuncList
    {
        public enum FuncCodeType
        {
            FUNC_TYPE_NORMAL,
            FUNC_TYPE_CUSLOG
        }

        public int Open(string path) => throw new NotImplementedException();

        public string[] GetFuncCodeList(FuncCodeType type, int registStep, string[] funcs) => throw new NotImplementedException();
    }

    /// <summary>
    /// Writes the CSV import file that an older file is converted into.
    /// </summary>
    public class ImportFileMaker
    {
        public void AddComment(string comment) => throw new NotImplementedException();

        public void AddData(string code, string value) => throw new NotImplementedException();

        public void ToFile(string path) => throw new NotImplementedException();
    }
}
