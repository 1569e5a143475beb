// Stand-in for the host program's common parts (ACS_Parking.Commons, Util): the settings and the
// rule being edited, which the host sets before it opens a form, its action and message logs, each
// a text file beside the running program, and its rule numbering.
using System;
using System.IO;

namespace ACS_Parking.Commons
{
    public static class ConfigInfo
    {
        /// <summary>Data is issued from the centre, so rules are not edited here.</summary>
        public static bool chkIssuedData;
        /// <summary>The install works with the host's service rather than alone.</summary>
        public static bool IsOnline;
    }

    public static class ChargeRuleInfo
    {
        public static bool IsAdd;
        public static int ChargeRuleID;
        public static string UserID;
    }

    public enum EnumActionType { ADD, EDIT }

    public static class LogFileCode
    {
        public static void Write_UserActionLogs(string UserID, string Message, EnumActionType ActionType, int Result)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserActionLogs.txt"),
                DateTime.Now + "\t" + UserID + "\t" + ActionType + "\t" + Result + "\t" + Message + Environment.NewLine);
        }
    }

    public static class BillNumAuto
    {
        /// <summary>
        /// The next free number of the table's key under a charge number; only the charge-rule
        /// table is numbered here.
        /// </summary>
        public static string GetIntColloctNum(string TableName, string ColumnName, string ChargeNo)
        {
            return new ACS_Parking.BLL.tc_chargerule().Get_MaxIDByChargeNo(int.Parse(ChargeNo)).ToString();
        }
    }
}

namespace Util
{
    public static class LogFile
    {
        public static void WriteLogMessage(string Message)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogMessage.txt"),
                DateTime.Now + "\t" + Message + Environment.NewLine);
        }
    }
}
