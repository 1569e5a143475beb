// Stand-in for the host program's plug-in contract (PlginInterface.IPlugin), with the members that
// a charge plug-in such as ShiJian answers.
using System.Windows.Forms;

namespace PlginInterface
{
    public interface IPlugin
    {
        void set_language(string lang);
        string GetCollectType();
        string GetCollectSno();
        string GetCollectName();
        decimal JieSuanMony(string ValidityStartTime, string StartTime, string EndTime, int UserTypeId, string AllFilesName);
        Form OpenForm();
    }
}
