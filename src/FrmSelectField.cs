using System.Collections;
using System.Windows.Forms;

namespace BeldaNia.UI.Disposal
{
    public class FrmSelectField : Form
    {
        public string type = "a";
        public Hashtable Asset_Field;
        public Hashtable htAsset;
    }
}
