using System.Windows.Forms;
using Sylelin.UI.Controls;

namespace BeldaNia.UI.AssetMgr
{
    public static class AssetMgr
    {
        public static bool NeedCheckData = true;

        public static string GetFileType(string objType) { return ""; }
        public static string CheckAssetData(string assetOid, string handleType) { return ""; }
        public static bool CheckDataSucceed(PanRelGradeDict panel, string checkList, string docKind, string btnCode) { return true; }
        public static void ShowCheckReport(Form owner) { }
        public static void ShowCheckReport(Form owner, string text) { }
        public static void ShowWarningMessage(string text) { MessageBox.Show(text, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
    }
}
