// The host program's part, as one short example: it sets the rule to open, then calls the
// time-charging plug-in through the IPlugin contract, as the parking program does.
//   PluginHost.exe                      the rule form for a new rule
//   PluginHost.exe edit N               the rule form for stored rule N
//   PluginHost.exe fee N START END      prints the fee of a stay under rule N
using System;
using System.Windows.Forms;
using ACS_Parking.Commons;
using PlginInterface;

namespace PluginHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            IPlugin plugin = new Collect_PluginShiJian.ShiJian();
            if (args.Length == 4 && args[0] == "fee")
            {
                Console.WriteLine(plugin.JieSuanMony("", args[2], args[3], int.Parse(args[1]), ""));
                return;
            }
            ChargeRuleInfo.IsAdd = !(args.Length == 2 && args[0] == "edit");
            if (!ChargeRuleInfo.IsAdd) ChargeRuleInfo.ChargeRuleID = int.Parse(args[1]);
            Application.Run(plugin.OpenForm());
        }
    }
}
