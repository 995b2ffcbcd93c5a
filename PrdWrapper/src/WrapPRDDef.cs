/// <summary>
/// Groups shared constants: INI file, section, key and password-protect names, the hidden-code
/// secret levels 0 to 3, and a ReadAmpIgnoreFilters choice between Nothing and SecretCode.
/// </summary>
public unsafe class WrapPRDDef
{
    public enum ReadAmpIgnoreFilters
    {
        Nothing,
        SecretCode
    }

    public const string _IDS_UIE_INIFILENAME = "XLoader.INI";

    public const string _SRV_PRD_X_TYPE_KISYUINF_SECTION = "KISYUINF";

    public const string _SRV_PRD_X_TYPE_NUMOFKISYU_KEY = "NumofKisyuInf";

    public const int _PRM_CODE_HIDDEN_NON_SECRET = 0;

    public const int _PRM_CODE_HIDDEN_SECRETMODE1 = 1;

    public const int _PRM_CODE_HIDDEN_SECRETMODE2 = 2;

    public const int _PRM_CODE_HIDDEN_SECRETMODE3 = 3;

    public const string _IDS_PRD_SECTION_PASSWORD_PROTECT = "PasswordProtect";
}
