/*
 * Plain data holder for one error-grid row: function number, item name and error text.
 */
namespace VGX_LOADER
{
    public class ErrDialog_GridData
    {
        public string FuncNo;          // FuncNo
        public string Komoku_Name;     // 項目名称
        public string ErrorInfo;       // エラー内容
    }
}
