using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ACS_Parking.Commons;
using Collect_PluginShiJian;
using DevExpress.XtraGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PluginShiJian.Tests
{
    /// <summary>
    /// Opens the rule form through the plug-in as the host does, on an empty rule table, and works
    /// it as a user would: fills its boxes, presses its buttons and answers each message box with
    /// its first button, keeping the texts shown in Messages.
    /// </summary>
    public class FormDriver : IDisposable
    {
        /// <summary>The rule table's file, which the host's stand-in keeps beside the running program.</summary>
        public static readonly string TableFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tc_chargerule.xml");
        public readonly List<string> Messages = new List<string>();
        public Form Form;
        private readonly Timer answer = new Timer();

        public FormDriver()
        {
            File.Delete(TableFile);
            ConfigInfo.chkIssuedData = false;
            ConfigInfo.IsOnline = false;
            answer.Interval = 50;
            answer.Tick += AnswerMessageBoxes;
            answer.Start();
        }

        /// <summary>Opens the form for a new rule, or for editing the stored rule with this ID.</summary>
        public void Open(int editRuleId = 0)
        {
            if (Form != null) Form.Dispose();
            ChargeRuleInfo.IsAdd = editRuleId == 0;
            ChargeRuleInfo.ChargeRuleID = editRuleId;
            Form = new ShiJian().OpenForm();
            Form.Show();
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        public void Set(string name, string text)
        {
            Get<Control>(name).Text = text;
        }

        public void Click(string button)
        {
            Messages.Clear();
            Get<Button>(button).PerformClick();
        }

        public GridControl Grid { get { return Get<GridControl>("gridControl1"); } }

        public DataTable Rows { get { return (DataTable)Grid.DataSource; } }

        /// <summary>Clicks a row of the segment grid, which focuses it.</summary>
        public void ClickRow(int index)
        {
            Grid.CurrentCell = Grid.Rows[index].Cells[0];
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, new object[] { EventArgs.Empty });
        }

        public void Segment(string start, string end, string everyHour, string money, string maxCharge)
        {
            Set("txtStartTime", start);
            Set("txtEndTime", end);
            Set("txtEveryHour", everyHour);
            Set("txtChargeMoney", money);
            Set("txtMaxCharge", maxCharge);
        }

        /// <summary>Fills the rule's name, type, free minutes and daily cap.</summary>
        public void Rule(string name, int type, string freeMinutes, string allDayCharge)
        {
            Set("txtChargeRuleName", name);
            Get<DevExpress.XtraEditors.RadioGroup>("rdoChargeType").SelectedIndex = type;
            Set("txtStopTime", freeMinutes);
            Set("txtAllDayCharge", allDayCharge);
        }

        /// <summary>
        /// Saves the 分时 rule "日间": 00:00:00–12:00:00 每 1 小时 2 元 最多 20, 12:00:00–23:59:59
        /// 每 1 小时 3 元 最多 30, total cap 50, with these free minutes.
        /// </summary>
        public void SaveDayRule(string freeMinutes = "0")
        {
            Open();
            Rule("日间", 0, freeMinutes, "50");
            Segment("00:00:00", "12:00:00", "1", "2", "20");
            Click("btnAdd");
            Segment("12:00:00", "23:59:59", "1", "3", "30");
            Click("btnAdd");
            Click("btnSave");
        }

        /// <summary>
        /// Saves the 时段 rule "时段": 0–2 每 1 小时 5 元 最多 10, 2–24 每 1 小时 2 元 最多 44,
        /// total cap 40.
        /// </summary>
        public void SavePeriodRule()
        {
            Open();
            Rule("时段", 1, "0", "40");
            Segment("0", "2", "1", "5", "10");
            Click("btnAdd");
            Segment("2", "24", "1", "2", "44");
            Click("btnAdd");
            Click("btnSave");
        }

        private void AnswerMessageBoxes(object sender, EventArgs e)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Controls.OfType<Button>().First().PerformClick();
            }
        }

        public void Dispose()
        {
            answer.Dispose();
            if (Form != null) Form.Dispose();
        }
    }
}
