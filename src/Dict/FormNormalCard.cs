using System.Windows.Forms;

namespace BeldaNia.UI.Dict
{
    public class FormNormalCard : Form
    {
    }
}
