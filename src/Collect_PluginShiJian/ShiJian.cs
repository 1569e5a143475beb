/*
 * Exposes a time-based charging plugin through IPlugin. Fixed strings give its charge type, serial
 * number and display name. JieSuanMony creates a new frmChargeTimeRule and passes the start time,
 * end time and user type to its JieSuanNew to get the settlement amount. OpenForm builds a form of
 * the type that frmChargeTimeRule reports. Each call replaces shijianpage with a fresh instance.
 */
using System;
using PlginInterface;
using System.Windows.Forms;

namespace Collect_PluginShiJian
{
    public class ShiJian : IPlugin
    {
        private string lang;
        public void set_language(string lang)
        {
            this.lang = lang;
        }
        //收费类型
        public string GetCollectType() 
        {
            return "1";
        }


        public string GetCollectSno() 
        {
            return "10007";
        }

        //获取插件的显示名称
        public string GetCollectName() 
        {
            return "时间收费";
        }
        //返回结算金额
        PluginShiJian.frmChargeTimeRule shijianpage = null;
        public decimal JieSuanMony(string ValidityStartTime, string StartTime, string EndTime, int UserTypeId,string AllFilesName)
        {
            shijianpage = new PluginShiJian.frmChargeTimeRule();
            return shijianpage.JieSuanNew(StartTime, EndTime, UserTypeId);

        }
        //返回页面
        public Form OpenForm()
        {
            shijianpage = new PluginShiJian.frmChargeTimeRule();
            Type t = shijianpage.GetFormName();
            // CreateInstance with null arguments runs the type's parameterless constructor. The
            // cast throws InvalidCastException if that type does not derive from Form.
            return (Form)t.InvokeMember(null, System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, null, null);

        }
    }
}
