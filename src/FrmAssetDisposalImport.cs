using System.Windows.Forms;
using System.Xml;
using Sylelin.UI.Controls;

namespace BeldaNia.UI.Disposal
{
    public class FrmAssetDisposalImport : Form
    {
        public delegate void RefreshAssetDisposalData(XmlNode docData);

        public string queryConn = "";
        public string DisposalID = "";
        public string GsberID = "";
        public string UseDept = "";
        public RefreshAssetDisposalData RefreshADData;
        public DataSelectionResultCollection CheckResultDataBySelect;
    }
}
