/*
 * Drives the time-based charge rule form end to end. Each fact opens the form through the
 * inherited driver, fills its boxes, clicks its buttons, and then checks three things: the form's
 * controls, the in-memory segment table, and the rows stored through tc_chargerule. The private
 * helpers turn control names into values, so most assertions compare plain string arrays. Several
 * facts save a day rule (stored as ID 1) and a period rule (stored as ID 2) first and then reopen
 * the form by ID, so saving has to come before opening. One fact holds the table file open so that
 * a save fails.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ACS_Parking.BLL;
using ACS_Parking.Commons;
using Collect_PluginShiJian;
using DevExpress.XtraEditors;
using Xunit;

namespace PluginShiJian.Tests
{
    /// <summary>The rule form's jobs, worked through the form that the plug-in opens.</summary>
    public class RuleFormTests : FormDriver
    {
        private string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        private RadioGroup ChargeType { get { return Get<RadioGroup>("rdoChargeType"); } }

        private ComboBox SubRule { get { return Get<ComboBox>("cmb_ChargeType"); } }

        /// <summary>
        /// Flattens the segment table into "start-end" strings. The object-plus-string
        /// concatenation calls ToString on each cell, so time-of-day rows read like
        /// "00:00:00-12:00:00" and period rows like "0-2".
        /// </summary>
        private string[] Segments
        {
            get { return Rows.Rows.Cast<DataRow>().Select(r => r["StartTime"] + "-" + r["EndTime"]).ToArray(); }
        }

        /// <summary>
        /// Looks the rule up through a where-clause string built from the ID. Rows[0] throws when
        /// nothing matches, so every fact that calls this also proves that the save wrote a row.
        /// </summary>
        private static DataRow Stored(int id)
        {
            return new tc_chargerule().GetList("ChargeRuleID='" + id + "'").Tables[0].Rows[0];
        }

        /// <summary>
        /// The form's own checks decide whether pressing add creates a row. Callers read Messages
        /// or Segments afterwards to see which way it went.
        /// </summary>
        private void AddSegment(string start, string end, string everyHour, string money, string maxCharge)
        {
            Segment(start, end, everyHour, money, maxCharge);
            Click("btnAdd");
        }

        /// <summary>A new 时段 rule's segments, 0–2 with the stored rule 1 as its sub-rule and 2–24 with none.</summary>
        private void PeriodSegmentsWithSubRule()
        {
            // The day rule is saved first so that rule 1 exists as a choice in the sub-rule combo.
            // The first segment takes sub-rule "1" and the second takes "-1", the value that
            // stands for no sub-rule.
            SaveDayRule();
            Open();
            Rule("时段", 1, "0", "40");
            SubRule.SelectedValue = "1";
            AddSegment("0", "2", "1", "5", "10");
            SubRule.SelectedValue = "-1";
            AddSegment("2", "24", "1", "2", "44");
        }

        [Fact]
        public void PluginNamesItselfAndOpensANewRuleForm()
        {
            ShiJian plugin = new ShiJian();
            Assert.Equal(new[] { "1", "10007", "时间收费" }, new[] { plugin.GetCollectType(), plugin.GetCollectSno(), plugin.GetCollectName() });

            Open();

            Assert.IsType<frmChargeTimeRule>(Form);
            Assert.Equal("", Text("txtChargeRuleName"));
            Assert.Equal(0, Grid.Rows.Count);
            // A fresh form shows the placeholder item rather than a real rule.
            Assert.Equal("请选择", SubRule.Text);
        }

        [Fact]
        public void EditingShowsTheStoredRuleAndTheOtherRulesAsSubRules()
        {
            SaveDayRule();
            SavePeriodRule();

            Open(1);

            Assert.Equal(new[] { "日间", "0", "50" }, new[] { Text("txtChargeRuleName"), Text("txtStopTime"), Text("txtAllDayCharge") });
            Assert.Equal(0, ChargeType.SelectedIndex);
            Assert.Equal(new[] { "00:00:00-12:00:00", "12:00:00-23:59:59" }, Segments);
            // When rule 1 is edited, its sub-rule list holds the placeholder and the other stored
            // rule but not rule 1 itself.
            Assert.Equal(new[] { "请选择", "时段" }, ((DataTable)SubRule.DataSource).Rows.Cast<DataRow>().Select(r => r["ChargeRuleName"]));
        }

        [Fact]
        public void IssuedDataHidesTheEditingButtons()
        {
            // chkIssuedData is a static setting that the form reads when it opens, so it is set
            // before Open.
            ConfigInfo.chkIssuedData = true;

            Open();

            Assert.DoesNotContain(new[] { "btnAdd", "btnEdit", "btnDelete", "btnSave" }, b => Get<Button>(b).Visible);
        }

        [Fact]
        public void OptionsArePackedIntoTheTypeCodeAndUnpackedOnEditing()
        {
            Open();
            Rule("选项", 1, "15", "40");
            foreach (string option in new[] { "chkFullCharge", "chkFreeTimeCharge", "chkChargeByDays", "chkSecondes", "chkInner" })
            {
                Get<CheckEdit>(option).Checked = true;
            }
            AddSegment("0", "2", "1", "5", "10");
            AddSegment("2", "24", "1", "2", "44");
            Click("btnSave");

            // AllFilesName holds a header of field names, then '|', then '&'-joined values. With
            // five options ticked, the first value becomes 177 instead of the plain type index 1,
            // followed by stop time 15 and all-day charge 40.
            Assert.StartsWith("177&15&40&", Stored(1)["AllFilesName"].ToString().Split('|')[1]);
            Open(1);
            Assert.Equal(1, ChargeType.SelectedIndex);
            Assert.All(new[] { "chkFullCharge", "chkFreeTimeCharge", "chkChargeByDays", "chkSecondes", "chkInner" }, c => Assert.True(Get<CheckEdit>(c).Checked));
            // chkMergeSpanTime was not ticked and comes back clear, so unpacking restores only the
            // packed flags.
            Assert.False(Get<CheckEdit>("chkMergeSpanTime").Checked);
        }

        [Fact]
        public void PerVisitRuleSavesWithoutSegments()
        {
            Open();
            Rule("按次", 3, "0", "5");

            // In per-visit mode (index 3) the maximum box is disabled, and the save needs no
            // segments.
            Assert.False(Get<Control>("txtMaxCharge").Enabled);
            Click("btnSave");

            Assert.Equal(new[] { "添加按次收费规则成功" }, Messages);
            // Even with no segments added, the stored values carry a fixed segment string between
            // the charge and the trailing zero flags.
            Assert.EndsWith("|3&0&5&0,0,0,24,11,1,11,11&0&5&0&0&0&0&0&0", Stored(1)["AllFilesName"].ToString());
            Open(1);
            Assert.Equal(3, ChargeType.SelectedIndex);
        }

        [Fact]
        public void SwitchingTheTypeChangesWhatTheTimeBoxesHold()
        {
            Open();

            // Index 1 switches the time boxes to hour counts 0–24 with the hour label. Index 0
            // switches them back to clock times from 00:00:00 to 23:59:59.
            ChargeType.SelectedIndex = 1;
            Assert.Equal(new[] { "0", "24", "小时" }, new[] { Text("txtStartTime"), Text("txtEndTime"), Text("lblStartTime") });
            Assert.True(Get<CheckEdit>("chkChargeAllByDay").Visible);
            Assert.False(Get<CheckEdit>("chkMergeSpanTime").Visible);

            ChargeType.SelectedIndex = 0;
            Assert.Equal(new[] { "00:00:00", "23:59:59", "点" }, new[] { Text("txtStartTime"), Text("txtEndTime"), Text("lblStartTime") });
            Assert.False(Get<CheckEdit>("chkChargeAllByDay").Visible);
            Assert.True(Get<CheckEdit>("chkMergeSpanTime").Visible);
        }

        [Fact]
        public void DayOptionsExcludeEachOther()
        {
            Open();
            ChargeType.SelectedIndex = 0;
            CheckEdit merge = Get<CheckEdit>("chkMergeSpanTime"), over24 = Get<CheckEdit>("chkChargeByDays"), byDay = Get<CheckEdit>("chkChargeAllByDay");

            // Merging spans and charging beyond 24 hours clear each other in both directions. In
            // period mode, ticking by-day clears over-24 and changes the end label to days.
            merge.Checked = true;
            over24.Checked = true;
            Assert.False(merge.Checked);
            merge.Checked = true;
            Assert.False(over24.Checked);

            ChargeType.SelectedIndex = 1;
            over24.Checked = true;
            byDay.Checked = true;
            Assert.False(over24.Checked);
            Assert.Equal("天", Text("lblEndTime"));
        }

        [Fact]
        public void TimeOfDaySegmentIsCheckedBeforeItIsAdded()
        {
            Open();
            Rule("日间", 0, "0", "50");

            // The checks run in a fixed order: equal times, then the 650 per-segment cap, then a
            // maximum above the computed amount. Worked example: 00:00–12:00 at 2 per hour comes
            // to 24, so 30 is refused and 20 is accepted. After that add, the boxes move on to
            // 12:00:00 and 23:59:00.
            AddSegment("08:00:00", "08:00:00", "1", "2", "10");
            Assert.Equal(new[] { "开始时间不能等于结束时间!" }, Messages);
            AddSegment("00:00:00", "12:00:00", "1", "60", "651");
            Assert.Equal(new[] { "每段最大金额不能超过650！" }, Messages);
            AddSegment("00:00:00", "12:00:00", "1", "2", "30");
            Assert.Equal(new[] { "设置最大金额大于计算出的金额！" }, Messages);
            AddSegment("00:00:00", "12:00:00", "1", "2", "20");
            Assert.Equal(new[] { "12:00:00", "23:59:00" }, new[] { Text("txtStartTime"), Text("txtEndTime") });
            // The range 11:00–13:00 overlaps the stored 00:00–12:00 segment, so it is refused and
            // the table keeps a single row.
            AddSegment("11:00:00", "13:00:00", "1", "2", "4");
            Assert.Equal(new[] { "添加信息有误，添加失败！" }, Messages);

            Assert.Equal(new[] { "00:00:00-12:00:00" }, Segments);
        }

        [Fact]
        public void TimeOfDaySegmentsMayNotOverlapAcrossMidnight()
        {
            Open();
            Rule("夜间", 0, "0", "50");
            // 06:00–22:00 at 1 per hour comes to 16. The range 21:00–07:00 wraps past midnight and
            // overlaps it. The range 22:00–06:00 wraps and fits exactly, since its 8 hours give 8.
            // The range 05:00–08:00 then overlaps both segments.
            AddSegment("06:00:00", "22:00:00", "1", "1", "16");

            AddSegment("21:00:00", "07:00:00", "1", "1", "10");
            Assert.Equal(new[] { "添加信息有误，添加失败！" }, Messages);
            AddSegment("22:00:00", "06:00:00", "1", "1", "8");
            Assert.Empty(Messages);
            AddSegment("05:00:00", "08:00:00", "1", "1", "3");
            Assert.Equal(new[] { "添加信息有误，添加失败！" }, Messages);

            Assert.Equal(new[] { "06:00:00-22:00:00", "22:00:00-06:00:00" }, Segments);
        }

        [Fact]
        public void PeriodSegmentsStartAtZeroAndChain()
        {
            Open();
            Rule("时段", 1, "0", "40");

            // A period rule's first segment must start at 0, a start may not exceed its end, and
            // an end may not pass 24. After 0–2 is added, the boxes move on to 2 and 24. A segment
            // of 3–5 leaves a gap after 2 and is refused.
            AddSegment("1", "2", "1", "5", "5");
            Assert.Equal(new[] { "第一次开始时间必须0！" }, Messages);
            AddSegment("2", "1", "1", "5", "5");
            Assert.Equal(new[] { "开始时间不能大于结束时间!" }, Messages);
            AddSegment("0", "25", "1", "2", "50");
            Assert.Equal(new[] { "结束时间不能大于24小时!" }, Messages);
            AddSegment("0", "2", "1", "5", "10");
            Assert.Equal(new[] { "2", "24" }, new[] { Text("txtStartTime"), Text("txtEndTime") });
            AddSegment("3", "5", "1", "2", "4");
            Assert.Equal(new[] { "添加的开始时间和上个时间段的结束时间的时间不一致性！" }, Messages);

            Assert.Equal(new[] { "0-2" }, Segments);
        }

        [Fact]
        public void AtMostFiveSegments()
        {
            Open();
            Rule("时段", 1, "0", "40");
            // Six one-hour adds are attempted. The sixth raises the limit message, and the table
            // stays at five rows.
            for (int hour = 0; hour < 6; hour++)
            {
                AddSegment(hour.ToString(), (hour + 1).ToString(), "1", "1", "1");
            }

            Assert.Equal(new[] { "时间段数量超出，最多可以设置5段！" }, Messages);
            Assert.Equal(5, Rows.Rows.Count);
            Assert.Equal(new[] { "0", "2", "3", "4", "5" }, Rows.Rows.Cast<DataRow>().Select(r => r["RowsSno"]));
        }

        [Fact]
        public void EmptyBoxesAreReported()
        {
            Open();
            Rule("时段", 1, "0", "40");

            // The empty boxes are reported in the order maximum, unit time, money, and no row is
            // added. The edit path runs the same check on an emptied maximum.
            AddSegment("0", "2", "1", "5", "");
            Assert.Equal(new[] { "该时间段的最高金额不能为空！" }, Messages);
            AddSegment("0", "2", "", "5", "10");
            Assert.Equal(new[] { "单位时间不能为空！" }, Messages);
            AddSegment("0", "2", "1", "", "10");
            Assert.Equal(new[] { "单位时间内的金额不能为空！" }, Messages);
            Assert.Equal(0, Grid.Rows.Count);

            AddSegment("0", "2", "1", "5", "10");
            ClickRow(0);
            Set("txtMaxCharge", "");
            Click("btnEdit");
            Assert.Equal(new[] { "该时间段的最高金额不能为空！" }, Messages);
        }

        [Fact]
        public void ClickingASegmentBringsItsValuesBack()
        {
            PeriodSegmentsWithSubRule();

            ClickRow(0);

            Assert.Equal(new[] { "0", "2", "1", "5", "10" }, new[] { "txtStartTime", "txtEndTime", "txtEveryHour", "txtChargeMoney", "txtMaxCharge" }.Select(Text));
            Assert.Equal("1", SubRule.SelectedValue);
            ClickRow(1);
            Assert.Equal("-1", SubRule.SelectedValue);
        }

        [Fact]
        public void EditingASegmentKeepsItJoinedToItsNeighbours()
        {
            Open();
            Rule("时段", 1, "0", "40");
            AddSegment("0", "2", "1", "5", "10");
            AddSegment("2", "24", "1", "2", "44");

            ClickRow(0);
            // Moving row 0's end to 3 would leave it out of step with row 1's start of 2. Moving
            // row 1's start to 1 breaks the join from the other side.
            Set("txtEndTime", "3");
            Click("btnEdit");
            Assert.Equal(new[] { "修改的结束时间和下一次的开始时间是不一致！" }, Messages);
            ClickRow(1);
            Set("txtStartTime", "1");
            Click("btnEdit");
            Assert.Equal(new[] { "修改的开始时间也上次的结束时间不一致！" }, Messages);
            ClickRow(0);
            // Two hours at 4 come to 8, so a maximum of 8 passes. SaveMoney follows MostMoney, and
            // row 1 keeps its money of 2.
            Set("txtChargeMoney", "4");
            Set("txtMaxCharge", "8");
            Click("btnEdit");

            Assert.Empty(Messages);
            Assert.Equal(new[] { "0", "2", "4", "8", "8" }, new[] { "StartTime", "EndTime", "Money", "MostMoney", "SaveMoney" }.Select(c => Rows.Rows[0][c]));
            Assert.Equal("2", Rows.Rows[1]["Money"]);
        }

        [Fact]
        public void EditingATimeOfDaySegmentMayNotOverlapTheOthers()
        {
            SaveDayRule();
            Open(1);

            ClickRow(0);
            // Extending row 0 to 13:00:00 overlaps row 1, which starts at 12:00:00. The edit is
            // refused and both rows stay as they were.
            Set("txtEndTime", "13:00:00");
            Set("txtMaxCharge", "26");
            Click("btnEdit");

            Assert.Equal(new[] { "添加信息有误，添加失败！" }, Messages);
            Assert.Equal(new[] { "00:00:00-12:00:00", "12:00:00-23:59:59" }, Segments);
        }

        [Fact]
        public void OnlyTheLastSegmentIsDeleted()
        {
            SaveDayRule();
            Open(1);

            ClickRow(0);
            // Only the last row may be removed, so segments that chain onto each other never lose
            // a middle link. Deleting the last row asks for confirmation first.
            Click("btnDelete");
            Assert.Equal(new[] { "请从最后一行开始删除!" }, Messages);
            ClickRow(1);
            Click("btnDelete");

            Assert.Equal(new[] { "确定删除这条记录？" }, Messages);
            Assert.Equal(new[] { "00:00:00-12:00:00" }, Segments);
        }

        [Fact]
        public void SavingANewRuleStoresItAndResetsTheForm()
        {
            SaveDayRule();

            Assert.Equal(new[] { "添加分时收费规则成功" }, Messages);
            DataRow stored = Stored(1);
            Assert.Equal(new[] { "日间", "1", "10007" }, new[] { stored["ChargeRuleName"], stored["UserType"], stored["ChargeNo"] });
            // Both day segments sit inside one '&' field, separated by '/'. The UserType and
            // ChargeNo values come from the form rather than from user input.
            Assert.Equal("Type,TingChetime1,OnedayMoney,ShiDuanMessage,ZuShiShouFei,SaveOneDayMoney,RemitParkTime,CqByDays,AllByDays,MergeSpanTime,Secondes,Inner|"
                + "0&0&50&0,0,00:00:00,12:00:00,20,1,2,20/2,0,12:00:00,23:59:59,30,1,3,30&0&50&0&0&0&0&0&0", stored["AllFilesName"]);
            // A successful add clears the name box and empties the segment table, ready for the
            // next rule.
            Assert.Equal("", Text("txtChargeRuleName"));
            Assert.Empty(Rows.Rows);

            SavePeriodRule();
            Assert.Equal("时段", Stored(2)["ChargeRuleName"]);

            // The file is opened with FileShare.Read, so the save cannot write to it. The failure
            // message carries extra detail after the comma, and the form keeps what was typed.
            using (File.Open(TableFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                SaveDayRule();
            }
            Assert.StartsWith("添加分时收费规则失败,", Messages.Single());
            Assert.Equal("日间", Text("txtChargeRuleName"));
        }

        [Fact]
        public void SavingChecksTheRuleFirst()
        {
            Open();
            // One 00:00–12:00 segment does not cover the whole day, so saving is refused.
            Rule("日间", 0, "0", "50");
            AddSegment("00:00:00", "12:00:00", "1", "2", "20");
            Click("btnSave");
            Assert.Equal(new[] { "收费规则时间必须一天连续" }, Messages);

            Open();
            // Save checks run in order: name, stop time, an empty segment list, a last end that is
            // not 24, and finally an all-day charge of 60 against segment maxima of 10 and 44.
            Rule("", 1, "0", "40");
            Click("btnSave");
            Assert.Equal(new[] { "类型名称不能为空！" }, Messages);
            Rule("时段", 1, "", "40");
            Click("btnSave");
            Assert.Equal(new[] { "停车时间不能为空!" }, Messages);
            Rule("时段", 1, "0", "40");
            Click("btnSave");
            Assert.Equal(new[] { "时间段区域不能为空！" }, Messages);
            AddSegment("0", "2", "1", "5", "10");
            Click("btnSave");
            Assert.Equal(new[] { "结束时间必须是24！" }, Messages);
            AddSegment("2", "24", "1", "2", "44");
            Set("txtAllDayCharge", "60");
            Click("btnSave");
            Assert.Equal(new[] { "设置最大金额大于计算出的金额！" }, Messages);

            // None of the refused saves wrote a row.
            Assert.Empty(new tc_chargerule().GetList("").Tables[0].Rows);
        }

        [Fact]
        public void NewRuleIdsStopAt1000()
        {
            tc_chargerule table = new tc_chargerule();
            // An existing ID of 1000 means the next ID would pass the cap, so the save is refused
            // and the table still holds one row.
            table.Add(new ACS_Parking.Model.tc_chargerule { ChargeRuleID = 1000, ChargeRuleName = "满", ChargeNo = 10007, AllFilesName = "" });

            SaveDayRule();

            Assert.Equal(new[] { "临时收费规则ID不能超过1000!" }, Messages);
            Assert.Single(table.GetList("").Tables[0].Rows);
        }

        [Fact]
        public void EditedRuleIsUpdatedAndMarkedNotUploaded()
        {
            SaveDayRule();
            tc_chargerule table = new tc_chargerule();
            ACS_Parking.Model.tc_chargerule uploaded = table.GetModel(1);
            // The row is marked uploaded beforehand so the fact can show that an edit clears the
            // flag. The edit updates this row rather than adding a second one.
            uploaded.IsUpload = true;
            table.Update(uploaded);

            Open(1);
            Set("txtChargeRuleName", "全天");
            Set("txtAllDayCharge", "40");
            Click("btnSave");

            Assert.Equal(new[] { "编辑分时收费规则成功" }, Messages);
            ACS_Parking.Model.tc_chargerule edited = table.GetModel(1);
            Assert.Equal("全天", edited.ChargeRuleName);
            Assert.StartsWith("0&0&40&", edited.AllFilesName.Split('|')[1]);
            Assert.False(edited.IsUpload);
            Assert.Single(table.GetList("").Tables[0].Rows);
        }

        [Fact]
        public void SubRuleColumnShowsTheRuleName()
        {
            PeriodSegmentsWithSubRule();

            // The ChargeRule column formats sub-rule 1 as its name, and "-1" as an empty string.
            Assert.Equal(new object[] { "日间", "" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ChargeRule"].FormattedValue));
        }
    }
}
