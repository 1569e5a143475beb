/*
 * Checks the fees that ShiJian.JieSuanMony gives for rules saved through the form, each read back
 * as rule 1, the first rule saved on the table that FormDriver empties.
 */
using Collect_PluginShiJian;
using DevExpress.XtraEditors;
using Xunit;

namespace PluginShiJian.Tests
{
    /// <summary>Fees the host asks the plug-in for, on rules saved through the form.</summary>
    public class FeeTests : FormDriver
    {
        private static decimal Fee(int rule, string start, string end)
        {
            return new ShiJian().JieSuanMony("", start, end, rule, "");
        }

        [Fact]
        public void TimeOfDayRuleChargesEachSegmentAndCapsWholeDays()
        {
            SaveDayRule();

            Assert.Equal(10m, Fee(1, "2026-12-13 10:00", "2026-12-13 14:00"));
            // Day 13 costs 4 + 30 (twelve hours at 3, capped at 30), day 14 reaches the cap of 50,
            // and day 15 costs 20 + 6, which makes 110 in all.
            Assert.Equal(110m, Fee(1, "2026-12-13 10:00", "2026-12-15 14:00"));

            Open(1);
            Get<CheckEdit>("chkMergeSpanTime").Checked = true;
            Click("btnSave");
            Assert.Equal(10m, Fee(1, "2026-12-13 10:00", "2026-12-13 14:00"));
        }

        [Fact]
        public void FreeMinutesAreTakenOffTheStay()
        {
            SaveDayRule("30");

            Assert.Equal(0m, Fee(1, "2026-12-13 10:00", "2026-12-13 10:20"));
            Assert.Equal(2m, Fee(1, "2026-12-13 10:00", "2026-12-13 10:40"));
        }

        [Fact]
        public void PeriodRuleChargesTheSegmentsFromArrival()
        {
            SavePeriodRule();

            // Two hours at 5, then one hour at 2, counted from arrival.
            Assert.Equal(12m, Fee(1, "2026-12-13 10:00", "2026-12-13 13:00"));

            Open(1);
            Get<RadioGroup>("rdoChargeType").SelectedIndex = 2;
            Click("btnSave");
            Assert.Equal(12m, Fee(1, "2026-12-13 10:00", "2026-12-13 13:00"));
        }

        [Fact]
        public void UnknownRuleCostsNothing()
        {
            Assert.Equal(0m, Fee(7, "2026-12-13 10:00", "2026-12-13 13:00"));
        }
    }
}
