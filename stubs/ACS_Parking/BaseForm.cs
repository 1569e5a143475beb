// Stand-in for the host program's base form (Commons.Forms.BaseForm), which its forms derive from.
using DevExpress.XtraEditors;

namespace Commons.Forms
{
    public class BaseForm : XtraForm
    {
    }
}
