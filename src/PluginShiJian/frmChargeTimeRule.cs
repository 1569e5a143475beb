/*
 * Edits one parking charge rule of four kinds (time-of-day, period, duration and per-visit) and
 * also prices stays from saved rules. Segments typed into the detail editors are checked, then
 * added to or updated in the DataTable dt, and each add round-trips through the ShiDuan string:
 * rows are joined by '/' and the eight fields RowsSno, RowName, StartTime, EndTime, MostMoney,
 * Times, Money and SaveMoney by ','. Saving wraps that string with a type code and option flags
 * into one '&'-separated record after a '|', stores it through bll_rule, and EditMessage parses
 * the same record back. JieSuanFenShiOneDuan sets the shared SaveOneTimeMoney that each stored
 * segment carries, and JieSuan rebuilds a segment list from a stored record to work out a fee.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Commons.Forms;
using DevExpress.XtraEditors;
using ACS_Parking.Commons;
using ACS_Parking.Model;
using ACS_Parking.BLL;
using ACS_SocketLib;
using System.Threading;
using Util;
using PakingVideo_ParkingCharge;
using System.Reflection;

namespace PluginShiJian
{
    public partial class frmChargeTimeRule : BaseForm
    {
        /// <summary>
        /// Only builds the controls. Rule data is filled in later by the Load handler, so until
        /// then the fields keep their initial values: ChargeRuleID "0", the model_rule instance
        /// from the field initializer and a null dt.
        /// </summary>
        public frmChargeTimeRule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form opens. It decides whether editing is allowed, loads the stored
        /// rule in edit mode, and fills the sub-rule drop-down.
        /// </summary>
        private void ShiJianPage_Load(object sender, EventArgs e)
        {
            // When ConfigInfo.chkIssuedData is set, all four of Add, Edit, Delete and Save are
            // hidden, so the dialog can only show a rule. The else branch makes them visible
            // again, so both states are set explicitly rather than left to the control defaults.
            if(ConfigInfo.chkIssuedData)
            {
                btnSave.Visible = false;
                btnAdd.Visible = false;
                btnEdit.Visible = false;
                btnDelete.Visible = false;
            }
            else
            {
                btnSave.Visible = true;
                btnAdd.Visible = true;
                btnEdit.Visible = true;
                btnDelete.Visible = true;
            }
            // In edit mode EditMessage fills the header editors, the option boxes, dt and the grid
            // from the stored record, and replaces model_rule with the loaded model. In add mode
            // the editors keep their defaults and ChargeRuleID stays "0".
            if(ChargeRuleInfo.IsAdd==false) //当编辑时
            {
                EditMessage(ChargeRuleInfo.ChargeRuleID.ToString());//调用编辑方法
            }

            // Must run after EditMessage. Bind_ComBox removes the row whose ID equals
            // model_rule.ChargeRuleID from the sub-rule list, so a rule cannot be picked as its
            // own sub-rule. That only works once model_rule holds the loaded rule.
            Bind_ComBox();//绑定子规则下拉框
            
        }
        /// <summary>
        /// Copies the clicked grid row back into the detail editors so it can be changed and then
        /// written back with Edit. Every exception is swallowed, so a row whose SaveMoney is not a
        /// number leaves the editors partly filled and shows no message.
        /// </summary>
        private void gridControl1_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow dr = gridView1.GetFocusedDataRow();
                // GetFocusedDataRow gives null when the grid has no rows. In that case nothing is
                // copied and the editors keep what they had.
                if (dr != null)
                {
                    if (rdoChargeType.SelectedIndex == 0)
                    {
                        // StartTime and EndTime are text in every row: clock times for time-of-day
                        // rules, and hour or day numbers for the other types. For that reason both
                        // branches pass the string to the editor as it stands.
                        txtStartTime.EditValue = dr["StartTime"].ToString(); //起始时间
                        txtEndTime.EditValue = dr["EndTime"].ToString();//结束时间
                    }
                    else //其他情况设置起始时间
                    {
                        txtStartTime.EditValue = dr["StartTime"].ToString(); //起始时间
                        txtEndTime.EditValue = dr["EndTime"].ToString();//结束时间
                    }
                    // Times is the length of one charging unit in hours and Money is the price of
                    // one unit. JieSuanFenShiOneDuan and JieSuan multiply Times by 60 to get the
                    // unit in minutes.
                    txtMaxCharge.Text = dr["MostMoney"].ToString();//最大金额
                    txtEveryHour.Text = dr["Times"].ToString();//单位时间（小时）
                    txtChargeMoney.Text = dr["Money"].ToString();//单位时间（小时）内的金额
                    // SaveOneTimeMoney is the shared field that Edit_Click writes into the row's
                    // SaveMoney. For the first three types, Edit_Click's call to
                    // JieSuanFenShiOneDuan recomputes it before the write, so the value loaded
                    // here survives only when that call is skipped or fails.
                    SaveOneTimeMoney = Convert.ToDecimal(dr["SaveMoney"].ToString());//保存实收金额
                    // RowName "0" means the segment has no sub-rule. The combo's placeholder row
                    // uses ID "-1", so "0" is shown as "-1" here, and Add_Click and Edit_Click map
                    // "-1" back to "0" when they store it.
                    cmb_ChargeType.SelectedValue = (dr["RowName"].ToString() == "0" ? "-1" : dr["RowName"].ToString());//子规则
               
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 保存当前的时间段
        /// </summary>
        private void Add_Click(object sender, EventArgs e)
        {
            // Validates the editors for the selected type and checks that the new segment fits
            // with the rows already in dt. It then rebuilds ShiDuan from dt plus the new segment
            // and rebinds dt from that string. Any exception, such as Convert.ToDecimal on a
            // non-numeric start, ends the method silently through the empty catch and leaves dt
            // unchanged.
            try
            {                
                #region 添加验证
                // Add limits a segment cap to 650, while Edit_Click allows up to 1000000. An empty
                // box is left to its own check below.
                if (txtMaxCharge.Text != "" && decimal.Parse(txtMaxCharge.Text) > 650)
                {
                    XtraMessageBox.Show("每段最大金额不能超过650！");
                    return;
                }
                // For time-of-day only equal start and end are refused. A start later than the end
                // is allowed and is read everywhere below as a segment that crosses midnight, for
                // example 22:00 to 06:00.
                if (rdoChargeType.SelectedIndex == 0)//分时
                {
                    if (txtStartTime.Time.TimeOfDay == txtEndTime.Time.TimeOfDay)
                    {
                        XtraMessageBox.Show("开始时间不能等于结束时间!");
                        return;
                    }
                }
                // Period segments hold hour numbers, or day numbers when by-day is checked, that
                // must rise within a segment. The equality test compares trimmed text first, so
                // "2" against "2" is caught before the numeric order test runs.
                if (rdoChargeType.SelectedIndex == 1)//时段
                {
                    if (txtStartTime.Text.Trim() == txtEndTime.Text.Trim())
                    {
                        XtraMessageBox.Show("开始时间不能等于结束时间!");
                        return;
                    }
                    if (Convert.ToDecimal(txtStartTime.Text.Trim()) > Convert.ToDecimal(txtEndTime.Text.Trim()))
                    {
                        XtraMessageBox.Show("开始时间不能大于结束时间!");
                        return;
                    }
                    if (chkChargeAllByDay.Checked)
                    {
                        // With by-day checked the numbers are days, capped at 99, which matches
                        // OK_Click's demand that the last row end at "99". Otherwise they are
                        // hours, capped at 24, matching its demand for "24".
                        if (Convert.ToDecimal(txtEndTime.Text.Trim()) > 99)
                        {
                            XtraMessageBox.Show("结束天数不能大于99");
                            return;
                        }
                    }else
                    {
                        if (Convert.ToDecimal(txtEndTime.Text.Trim()) > 24)
                        {
                            XtraMessageBox.Show("结束时间不能大于24小时!");
                            return;
                        }
                    }
                }
                // Duration segments get the same start, order and upper-bound checks as period
                // segments. The two types differ here only in how the cap check below measures the
                // segment.
                if (rdoChargeType.SelectedIndex == 2)//时长
                {
                    if (txtStartTime.Text.Trim() == txtEndTime.Text.Trim())
                    {
                        XtraMessageBox.Show("开始时间不能等于结束时间!");
                        return;
                    }
                    if (Convert.ToDecimal(txtStartTime.Text.Trim()) > Convert.ToDecimal(txtEndTime.Text.Trim()))
                    {
                        XtraMessageBox.Show("开始时间不能大于结束时间!");
                        return;
                    }
                    if (chkChargeAllByDay.Checked)
                    {
                        if (Convert.ToDecimal(txtEndTime.Text.Trim()) > 99)
                        {
                            XtraMessageBox.Show("结束天数不能大于99");
                            return;
                        }
                    }
                    else
                    {
                        if (Convert.ToDecimal(txtEndTime.Text.Trim()) > 24)
                        {
                            XtraMessageBox.Show("结束时间不能大于24小时!");
                            return;
                        }
                    }
                }
                // These three must be filled before JieSuanFenShiOneDuan runs. It converts them
                // with Convert.ToDecimal and returns false on failure, so an empty box would
                // otherwise surface only as the cap message.
                if(txtMaxCharge.Text=="")
                {
                    XtraMessageBox.Show("该时间段的最高金额不能为空！");
                    return;
                }
                if (txtEveryHour.Text == "")
                {
                    XtraMessageBox.Show("单位时间不能为空！");
                    return;
                }
                if (txtChargeMoney.Text=="")
                {
                    XtraMessageBox.Show("单位时间内的金额不能为空！");
                    return;
                }
                //判断计算后总费用是否超出设置最大金额
                if (rdoChargeType.SelectedIndex == 0)
                {
                    // JieSuanFenShiOneDuan returns true only when the entered segment cap is no
                    // more than the unit price gives over the segment. As a side effect it sets
                    // SaveOneTimeMoney, which is appended to the new segment below. For
                    // time-of-day rules the TimeOfDay strings, such as 08:00:00, are passed as
                    // they are.
                    if (!JieSuanFenShiOneDuan("FenShi", txtStartTime.Time.TimeOfDay.ToString(), txtEndTime.Time.TimeOfDay.ToString(),
                        txtEveryHour.Text, txtChargeMoney.Text, txtMaxCharge.Text))
                    {
                        XtraMessageBox.Show("设置最大金额大于计算出的金额！");
                        return;
                    }
                }
                else if (rdoChargeType.SelectedIndex == 1)
                {
                    // Period segments pass the raw hour numbers with "ShiDuan", which makes
                    // JieSuanFenShiOneDuan turn them into clock text through GetTimeFormat. For
                    // example, "2.5" becomes 02:30.
                    if (!JieSuanFenShiOneDuan("ShiDuan", txtStartTime.Text, txtEndTime.Text,
                        txtEveryHour.Text, txtChargeMoney.Text, txtMaxCharge.Text))
                    {
                        XtraMessageBox.Show("设置最大金额大于计算出的金额！");
                        return;
                    }
                }
                else if (rdoChargeType.SelectedIndex == 2)
                {
                    // Duration segments are measured from 0 to the end value, that is over the
                    // whole time up to the end rather than the segment's own span. Example: end 4,
                    // unit 1 hour at 3 per unit, cap 10. From 00:00 to 04:00 that is 240 minutes,
                    // 4 units, 12, so a cap of 10 passes.
                    if (!JieSuanFenShiOneDuan("ShiDuan", "0", txtEndTime.Text,
                        txtEveryHour.Text, txtChargeMoney.Text, txtMaxCharge.Text))
                    {
                        XtraMessageBox.Show("设置最大金额大于计算出的金额！");
                        return;
                    }
                }
                // Placement checks. For time-of-day, no minute of the new range may fall strictly
                // inside an existing range. For the other types the new segment must continue the
                // chain where the last one ended. With no rows yet, period and duration rules must
                // start at 0.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        if (rdoChargeType.SelectedIndex == 0)
                        {
                            // A new range whose start is before its end is scanned in one pass.
                            // Each minute from start through end is tested against every existing
                            // row, which is up to 1441 times the row count comparisons.
                            if (Convert.ToDateTime(txtStartTime.Text) < Convert.ToDateTime(txtEndTime.Text))
                            { //时段时间
                                DateTime startT = Convert.ToDateTime(txtStartTime.Text);
                                DateTime endT = Convert.ToDateTime(txtEndTime.Text);
                                while (startT <= endT)
                                {
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        DateTime dt1 = Convert.ToDateTime(dt.Rows[i]["StartTime"].ToString());
                                        DateTime dt2 = Convert.ToDateTime(dt.Rows[i]["EndTime"].ToString());
                                        int t1 = 0;
                                        int t2 = 0;
                                        // An existing row whose start is not before its end wraps
                                        // past midnight. It is split into [start, 1440) and [0,
                                        // end) in minutes of the day, and the current minute is
                                        // tested against both halves. Example: a row 22:00–06:00
                                        // gives 1320–1440 and 0–360, so a new start at 23:00
                                        // (1380) is refused.
                                        if (dt1.Hour * 60 + dt1.Minute >= dt2.Hour * 60 + dt2.Minute)
                                        {
                                            for (int k = 1; k <= 2; k++)
                                            {
                                                if (k == 1)
                                                {
                                                    t1 = dt1.Hour * 60 + dt1.Minute;
                                                    t2 = 24 * 60;
                                                }
                                                else
                                                {
                                                    t1 = 0;
                                                    t2 = dt2.Hour * 60 + dt2.Minute;
                                                }
                                                if (t1 < startT.Hour * 60 + startT.Minute && startT.Hour * 60 + startT.Minute < t2)
                                                {
                                                    XtraMessageBox.Show("添加信息有误，添加失败！");
                                                    return;
                                                }                                                
                                            }
                                        }
                                        else
                                        {
                                            // Convert.ToDateTime gives each time-only string the
                                            // current date, so these DateTime comparisons compare
                                            // times of day. The tests are strict, so a new range
                                            // may begin exactly where an existing one ends. With
                                            // 08:00–12:00 stored, a new 12:00–18:00 passes,
                                            // because 12:00 is not inside it and every later
                                            // minute lies past 12:00.
                                            if (Convert.ToDateTime(dt.Rows[i]["StartTime"]) < startT && startT < Convert.ToDateTime(dt.Rows[i]["EndTime"]))
                                            {
                                                XtraMessageBox.Show("添加信息有误，添加失败！");
                                                return;
                                            }
                                        }
                                     }
                                    startT = startT.AddMinutes(1);
                                }
                            }
                            else
                            {
                                // The new range itself wraps midnight, so the scan first runs from
                                // its start to 23:59. endT is read from the editor and then
                                // overwritten with 23:59 for this first pass.
                                DateTime startT = Convert.ToDateTime(txtStartTime.Text);
                                DateTime endT = Convert.ToDateTime(txtEndTime.Text);
                                endT = Convert.ToDateTime("23:59");
                                while (startT <= endT)
                                {
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        DateTime dt1 = Convert.ToDateTime(dt.Rows[i]["StartTime"].ToString());
                                        DateTime dt2 = Convert.ToDateTime(dt.Rows[i]["EndTime"].ToString());
                                        int t1 = 0;
                                        int t2 = 0;
                                        if (dt1.Hour * 60 + dt1.Minute >= dt2.Hour * 60 + dt2.Minute)
                                        {
                                            for (int k = 1; k <= 2; k++)
                                            {
                                                if (k == 1)
                                                {
                                                    t1 = dt1.Hour * 60 + dt1.Minute;
                                                    t2 = 24 * 60;
                                                }
                                                else
                                                {
                                                    t1 = 0;
                                                    t2 = dt2.Hour * 60 + dt2.Minute;
                                                }
                                                if (t1 < startT.Hour * 60 + startT.Minute && startT.Hour * 60 + startT.Minute < t2)
                                                {
                                                    XtraMessageBox.Show("添加信息有误，添加失败！");
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (Convert.ToDateTime(dt.Rows[i]["StartTime"]) < startT && startT < Convert.ToDateTime(dt.Rows[i]["EndTime"]))
                                            {
                                                XtraMessageBox.Show("添加信息有误，添加失败！");
                                                return;
                                            }
                                        }
                                    }

                                    //跨天：到23:59后从00:00继续检查到结束时间
                                    if (startT == Convert.ToDateTime("23:59"))
                                    {
                                        // Once 23:59 has been tested, the scan restarts at 00:00
                                        // with the real end as its limit. The same while loop then
                                        // covers the morning part of the wrapped range.
                                        endT = Convert.ToDateTime(txtEndTime.Text);
                                        startT = Convert.ToDateTime("00:00");
                                    }
                                    else
                                    {
                                        startT = startT.AddMinutes(1);
                                    }

                                }
                            }
                        }
                        else
                        {
                            // Period, duration and per-visit segments must chain. The new start
                            // text must equal the last row's EndTime text exactly, so after a row
                            // ending at "2" the next must start at "2", and "2.0" is refused.
                            // Add_Click fills the start editor with the previous end after each
                            // add, so the default passes.
                            if (dt.Rows[dt.Rows.Count - 1]["EndTime"].ToString() != txtStartTime.Text)//第二次之后的开始时间判断
                            {
                                XtraMessageBox.Show("添加的开始时间和上个时间段的结束时间的时间不一致性！");
                                return;
                            }
                        }
                    }
                    else //第一次
                    {
                        // The first period or duration segment must start at the text "0", so
                        // "0.0" or "00" fails this string test. The same rule is repeated below
                        // for a null dt, which is the state after Clear.
                        if (rdoChargeType.SelectedIndex == 1 || rdoChargeType.SelectedIndex == 2)
                        {
                            if (txtStartTime.Text != "0" )
                            {
                                XtraMessageBox.Show("第一次开始时间必须0！");
                                return;
                            }
                        }
                    }
                }
                else //第一次
                {
                    if (rdoChargeType.SelectedIndex == 1 || rdoChargeType.SelectedIndex == 2)
                    {
                        if (txtStartTime.Text != "0")
                        {
                            XtraMessageBox.Show("第一次开始时间必须0！");
                            return;
                        }
                    }
                   
                }
                #endregion

                // A focused row exists only when the grid already shows rows, so this branch
                // handles adds after the first one. The else branch handles the very first
                // segment.
                DataRow dr = gridView1.GetFocusedDataRow();
                if (dr != null)
                {
                    //数量为至多五个
                    if (gridView1.RowCount >= 5)
                    {
                        XtraMessageBox.Show("时间段数量超出，最多可以设置5段！");
                        return;
                    }
                    else if (cmb_ChargeType.SelectedValue.ToString() == "-1")
                    {
                        // The placeholder entry "-1" means no sub-rule and is stored as RowName
                        // "0". A real choice stores the chosen rule's ChargeRuleID. If the combo
                        // has no selected value, ToString throws and the catch abandons the add.
                        RowNumName = "0";
                    }
                    else
                    {
                        RowNumName = cmb_ChargeType.SelectedValue.ToString();
                    }
                    // The row number is the count plus one when rows exist, and 0 for the first
                    // row, so numbering runs 0, 2, 3, … rather than 0, 1, 2. Edit_Click matches
                    // rows by this RowsSno, so it must stay unique within the rule.
                    RowsNumSno = gridView1.RowCount + 1;
                }
                else
                {
                    if (cmb_ChargeType.SelectedValue.ToString() == "-1")
                    {
                        RowNumName = "0";
                    }
                    else
                    {
                        RowNumName = cmb_ChargeType.SelectedValue.ToString();
                    }
                    RowsNumSno = 0;
                    
                }
                // ShiDuan is rebuilt from scratch from dt, the new segment is appended, and dt is
                // then rebuilt from the string. The string is the only path by which a new segment
                // reaches the table, so a ',' or '/' inside any field would shift the fields
                // BindTable reads back.
                ShiDuan = "";//先把ShiDuan的值清空
                //获取所有行序时间段
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (ShiDuan == "")
                        {
                            ShiDuan = dt.Rows[i]["RowsSno"].ToString() + "," + dt.Rows[i]["RowName"].ToString()+ ","+
                                dt.Rows[i]["StartTime"].ToString() + "," + dt.Rows[i]["EndTime"].ToString() + "," + dt.Rows[i]["MostMoney"].ToString() + "," +
                                dt.Rows[i]["Times"].ToString() + "," + dt.Rows[i]["Money"].ToString()+ "," + dt.Rows[i]["SaveMoney"].ToString();
                        }
                        else
                        {
                            ShiDuan = ShiDuan + "/" + dt.Rows[i]["RowsSno"].ToString() + "," + dt.Rows[i]["RowName"].ToString()+ "," + 
                                dt.Rows[i]["StartTime"].ToString() + "," + dt.Rows[i]["EndTime"].ToString() + "," + dt.Rows[i]["MostMoney"].ToString() + "," +
                                dt.Rows[i]["Times"].ToString() + "," + dt.Rows[i]["Money"].ToString() + "," + dt.Rows[i]["SaveMoney"].ToString();
                        }
                    }
                }
                if (ShiDuan == "") //第一段
                {
                    if (rdoChargeType.SelectedIndex == 0) //分时
                    {
                        // For time-of-day rules TimeOfDay is written, which TimeSpan formats as
                        // hh:mm:ss, for example 08:00:00. CheckTime later compares EndTime text
                        // against 00:00:00 and 23:59:59, so this form matters. SaveOneTimeMoney is
                        // the value left by the JieSuanFenShiOneDuan call above.
                        ShiDuan = RowsNumSno + "," + RowNumName + "," + txtStartTime.Time.TimeOfDay + "," + txtEndTime.Time.TimeOfDay + "," 
                            + txtMaxCharge.Text + "," + txtEveryHour.Text + "," + txtChargeMoney.Text+","+ SaveOneTimeMoney;
                    }
                    else //时段、时长
                    {
                        // Period and duration segments keep the trimmed numbers as typed, because
                        // the chain checks in Add_Click, Edit_Click and OK_Click compare exactly
                        // this text.
                        ShiDuan = RowsNumSno + "," + RowNumName + "," + txtStartTime.Text.Trim() + "," + txtEndTime.Text.Trim() + ","
                            + txtMaxCharge.Text + "," + txtEveryHour.Text + "," + txtChargeMoney.Text + "," + SaveOneTimeMoney;
                    }
                }
                else
                {
                    if (rdoChargeType.SelectedIndex == 0)//分时类型
                    {
                        ShiDuan = ShiDuan + "/" + RowsNumSno + "," + RowNumName  + ","+ txtStartTime.Time.TimeOfDay + "," + txtEndTime.Time.TimeOfDay + "," +
                            txtMaxCharge.Text + "," + txtEveryHour.Text + "," + txtChargeMoney.Text + "," + SaveOneTimeMoney; 
                    }
                    else //时段，时长收费类型
                    {
                        ShiDuan = ShiDuan + "/" + RowsNumSno +  "," + RowNumName + "," + txtStartTime.Text.Trim() + "," + txtEndTime.Text.Trim() + "," +
                            txtMaxCharge.Text + "," + txtEveryHour.Text + "," + txtChargeMoney.Text + "," + SaveOneTimeMoney;
                    }
                        
                }

                // Prefills the next segment so that it continues this one. For time-of-day the
                // start becomes this segment's end and the end becomes 23:59. For every other type
                // the start becomes this end and the end becomes "24", which is the value OK_Click
                // requires for the last hour-based row.
                if (rdoChargeType.SelectedIndex == 0)//分时
                {
                    txtStartTime.Text = txtEndTime.Time.TimeOfDay.ToString();
                    txtEndTime.Text = "23:59";
                }
                else//时段
                {
                    txtStartTime.Text = txtEndTime.Text.Trim();
                    txtEndTime.Text = "24";
                }

                // The amounts are cleared so the next Add must have all three entered again.
                // SaveOneTimeMoney is not cleared, but the next Add's JieSuanFenShiOneDuan call
                // replaces it.
                txtMaxCharge.Text = txtEveryHour.Text = txtChargeMoney.Text =string.Empty;
                
                // dt is replaced by a new table built from ShiDuan, so every column holds strings.
                // DataSource is cleared before the new table is bound so the grid reloads.
                dt = BindTable(ShiDuan);
                gridControl1.DataSource = null;
                gridControl1.DataSource = dt;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        private void Edit_Click(object sender, EventArgs e)
        {
            // Validates the editors like Add_Click, then rewrites the focused row in dt after
            // checking it against the other rows. Unlike Add_Click, any exception here shows a
            // failure message instead of being silently dropped.
            try
            {
                #region 验证
                if (txtMaxCharge.Text != "" && decimal.Parse(txtMaxCharge.Text) > 1000000)
                {
                    XtraMessageBox.Show("每段最大金额不能超过1000000！");
                    return;
                }
                if (rdoChargeType.SelectedIndex == 0)//分时
                {
                    if (txtStartTime.Time.TimeOfDay == txtEndTime.Time.TimeOfDay)
                    {
                        XtraMessageBox.Show("开始时间不能等于结束时间!");
                        return;
                    }
                }
                // Period and duration rules are checked together, with the same start, order and
                // upper-bound rules that Add_Click applies to each separately.
                if (rdoChargeType.SelectedIndex == 1||rdoChargeType.SelectedIndex == 2)//时段；时长
                {
                    if (txtStartTime.Text.Trim() == txtEndTime.Text.Trim())
                    {
                        XtraMessageBox.Show("开始时间不能等于结束时间!");
                        return;
                    }
                    if (Convert.ToDecimal(txtStartTime.Text.Trim()) > Convert.ToDecimal(txtEndTime.Text.Trim()))
                    {
                        XtraMessageBox.Show("开始时间不能大于结束时间!");
                        return;
                    }
                    //全天计价
                    if (chkChargeAllByDay.Checked)
                    {
                        if (Convert.ToDecimal(txtEndTime.Text.Trim()) > 99)
                        {
                            XtraMessageBox.Show("结束天数不能大于99");
                            return;
                        }
                    }
                    else
                    {
                        if (Convert.ToDecimal(txtEndTime.Text.Trim()) > 24)
                        {
                            XtraMessageBox.Show("结束时间不能大于24小时!");
                            return;
                        }
                    }
                }
                // As in Add_Click, these keep the Convert.ToDecimal calls inside
                // JieSuanFenShiOneDuan from failing, which would otherwise show only as the cap
                // message.
                if (txtMaxCharge.Text == "")
                {
                    XtraMessageBox.Show("该时间段的最高金额不能为空！");
                    return;
                }
                if (txtEveryHour.Text == "")
                {
                    XtraMessageBox.Show("单位时间不能为空！");
                    return;
                }
                if (txtChargeMoney.Text == "")
                {
                    XtraMessageBox.Show("单位时间内的金额不能为空！");
                    return;
                }

                //判断计算后总费用是否超出设置最大金额
                if (rdoChargeType.SelectedIndex == 0)
                {
                    if (!JieSuanFenShiOneDuan("FenShi", txtStartTime.Time.TimeOfDay.ToString(), txtEndTime.Time.TimeOfDay.ToString(),
                        txtEveryHour.Text, txtChargeMoney.Text, txtMaxCharge.Text))
                    {
                        XtraMessageBox.Show("设置最大金额大于计算出的金额！");
                        return;
                    }
                }
                else if (rdoChargeType.SelectedIndex == 1)
                {
                    if (!JieSuanFenShiOneDuan("ShiDuan", txtStartTime.Text, txtEndTime.Text,
                        txtEveryHour.Text, txtChargeMoney.Text, txtMaxCharge.Text))
                    {
                        XtraMessageBox.Show("设置最大金额大于计算出的金额！");
                        return;
                    }
                }
                else if (rdoChargeType.SelectedIndex == 2)
                {
                    // Duration segments are again measured from 0 up to the end value, exactly as
                    // Add_Click does.
                    if (!JieSuanFenShiOneDuan("ShiDuan", "0", txtEndTime.Text,
                        txtEveryHour.Text, txtChargeMoney.Text, txtMaxCharge.Text))
                    {
                        XtraMessageBox.Show("设置最大金额大于计算出的金额！");
                        return;
                    }
                }
                #endregion

                // With no focused row nothing is written. The validation above has still run and
                // may have changed SaveOneTimeMoney.
                DataRow dr = gridView1.GetFocusedDataRow();
                if (dr != null)
                {
                    // GetFocusedDataSourceRowIndex is the row's index in dt, which is what the
                    // checks below index. Sorting and filtering are turned off on gridView1, so
                    // the shown order is dt's order.
                    int rowindex = gridView1.GetFocusedDataSourceRowIndex();//gridView 实际行号
                    #region 修改验证
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            //第一行
                            if (rowindex == 0)
                            {
                                // For time-of-day the overlap scan runs only when other rows
                                // exist, because the scan skips the edited row and a single row
                                // has nothing to compare against.
                                if (rdoChargeType.SelectedIndex == 0)//分时
                                {
                                    if (dt.Rows.Count != 1)
                                    {
                                        if (Convert.ToDateTime(txtStartTime.Text) < Convert.ToDateTime(txtEndTime.Text))
                                        {
                                            DateTime startT = Convert.ToDateTime(txtStartTime.Text);
                                            DateTime endT = Convert.ToDateTime(txtEndTime.Text);
                                            while (startT <= endT)
                                            {
                                                for (int i = 0; i < dt.Rows.Count; i++)
                                                {
                                                    // The row being edited is skipped, so its new range
                                                    // may overlap its own old range. Only the other rows
                                                    // are tested, with the same minute scan and midnight
                                                    // split as in Add_Click.
                                                    if (i != rowindex)
                                                    {
                                                        DateTime dt1 = Convert.ToDateTime(dt.Rows[i]["StartTime"].ToString());
                                                        DateTime dt2 = Convert.ToDateTime(dt.Rows[i]["EndTime"].ToString());
                                                        int t1 = 0;
                                                        int t2 = 0;
                                                        if (dt1.Hour * 60 + dt1.Minute >= dt2.Hour * 60 + dt2.Minute)
                                                        {
                                                            for (int k = 1; k <= 2; k++)
                                                            {
                                                                if (k == 1)
                                                                {
                                                                    t1 = dt1.Hour * 60 + dt1.Minute;
                                                                    t2 = 24 * 60;
                                                                }
                                                                else
                                                                {
                                                                    t1 = 0;
                                                                    t2 = dt2.Hour * 60 + dt2.Minute;
                                                                }
                                                                if (t1 < startT.Hour * 60 + startT.Minute && startT.Hour * 60 + startT.Minute < t2)
                                                                {
                                                                    XtraMessageBox.Show("添加信息有误，添加失败！");
                                                                    return;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (Convert.ToDateTime(dt.Rows[i]["StartTime"]) < startT && startT < Convert.ToDateTime(dt.Rows[i]["EndTime"]))
                                                            {
                                                                XtraMessageBox.Show("添加信息有误，添加失败！");
                                                                return;
                                                            }
                                                        }
                                                    }
                                                }
                                                startT = startT.AddMinutes(1);
                                            }
                                        }
                                        else
                                        {
                                            DateTime startT = Convert.ToDateTime(txtStartTime.Text);
                                            DateTime endT = Convert.ToDateTime(txtEndTime.Text);
                                            endT = Convert.ToDateTime("23:59");
                                            while (startT <= endT)
                                            {
                                                for (int i = 0; i < dt.Rows.Count; i++)
                                                {
                                                    if (i != rowindex)
                                                    {
                                                        DateTime dt1 = Convert.ToDateTime(dt.Rows[i]["StartTime"].ToString());
                                                        DateTime dt2 = Convert.ToDateTime(dt.Rows[i]["EndTime"].ToString());
                                                        int t1 = 0;
                                                        int t2 = 0;
                                                        if (dt1.Hour * 60 + dt1.Minute >= dt2.Hour * 60 + dt2.Minute)
                                                        {
                                                            for (int k = 1; k <= 2; k++)
                                                            {
                                                                if (k == 1)
                                                                {
                                                                    t1 = dt1.Hour * 60 + dt1.Minute;
                                                                    t2 = 24 * 60;
                                                                }
                                                                else
                                                                {
                                                                    t1 = 0;
                                                                    t2 = dt2.Hour * 60 + dt2.Minute;
                                                                }
                                                                if (t1 < startT.Hour * 60 + startT.Minute && startT.Hour * 60 + startT.Minute < t2)
                                                                {
                                                                    XtraMessageBox.Show("添加信息有误，添加失败！");
                                                                    return;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (Convert.ToDateTime(dt.Rows[i]["StartTime"]) < startT && startT < Convert.ToDateTime(dt.Rows[i]["EndTime"]))
                                                            {
                                                                XtraMessageBox.Show("添加信息有误，添加失败！");
                                                                return;
                                                            }
                                                        }
                                                    }
                                                }

                                                //跨天
                                                if (startT == Convert.ToDateTime("23:59"))
                                                {
                                                    endT = Convert.ToDateTime(txtEndTime.Text);
                                                    startT = Convert.ToDateTime("00:00");
                                                }
                                                else
                                                {
                                                    startT = startT.AddMinutes(1);
                                                }
                                            }
                                        }
                                    }
                                }
                                if (rdoChargeType.SelectedIndex == 1||rdoChargeType.SelectedIndex == 2)//时段；时长
                                {

                                    // The first period or duration row must still start at "0". If
                                    // a next row exists, its start text must equal the new end.
                                    // Example: with rows 0–2 and 2–6, editing the first to 0–3 is
                                    // refused because the next row starts at "2".
                                    if (txtStartTime.Text != "0")
                                    {
                                        XtraMessageBox.Show("第一次开始时间必须0！");
                                        return;
                                    }
                                    //存在下一条记录
                                    if (dt.Rows.Count - rowindex > 1)
                                    {
                                        if (dt.Rows[rowindex + 1]["StartTime"].ToString() != txtEndTime.Text)
                                        {
                                            XtraMessageBox.Show("修改的结束时间和下一次的开始时间是不一致！");
                                            return;
                                        }
                                    }
                                    
                                }
                            }
                            else //非第一行
                            {
                                if (rdoChargeType.SelectedIndex == 0)//分时
                                {
                                    // This is the same minute-by-minute scan as for the first row,
                                    // skipping the edited row. Existing ranges that wrap midnight
                                    // are again split at 1440.
                                    if (Convert.ToDateTime(txtStartTime.Text) < Convert.ToDateTime(txtEndTime.Text))
                                    {
                                        DateTime startT = Convert.ToDateTime(txtStartTime.Text);
                                        DateTime endT = Convert.ToDateTime(txtEndTime.Text);
                                        while (startT <= endT)
                                        {
                                            for (int i = 0; i < dt.Rows.Count; i++)
                                            {
                                                if (i != rowindex)
                                                {
                                                    DateTime dt1 = Convert.ToDateTime(dt.Rows[i]["StartTime"].ToString());
                                                    DateTime dt2 = Convert.ToDateTime(dt.Rows[i]["EndTime"].ToString());
                                                    int t1 = 0;
                                                    int t2 = 0;
                                                    if (dt1.Hour * 60 + dt1.Minute >= dt2.Hour * 60 + dt2.Minute)
                                                    {
                                                        for (int k = 1; k <= 2; k++)
                                                        {
                                                            if (k == 1)
                                                            {
                                                                t1 = dt1.Hour * 60 + dt1.Minute;
                                                                t2 = 24 * 60;
                                                            }
                                                            else
                                                            {
                                                                t1 = 0;
                                                                t2 = dt2.Hour * 60 + dt2.Minute;
                                                            }
                                                            if (t1 < startT.Hour * 60 + startT.Minute && startT.Hour * 60 + startT.Minute < t2)
                                                            {
                                                                XtraMessageBox.Show("添加信息有误，添加失败！");
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (Convert.ToDateTime(dt.Rows[i]["StartTime"]) < startT && startT < Convert.ToDateTime(dt.Rows[i]["EndTime"]))
                                                        {
                                                            XtraMessageBox.Show("添加信息有误，添加失败！");
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                            startT = startT.AddMinutes(1);
                                        }
                                    }
                                    else
                                    {
                                        DateTime startT = Convert.ToDateTime(txtStartTime.Text);
                                        DateTime endT = Convert.ToDateTime(txtEndTime.Text);
                                        endT = Convert.ToDateTime("23:59");
                                        while (startT <= endT)
                                        {
                                            for (int i = 0; i < dt.Rows.Count; i++)
                                            {
                                                if (i != rowindex)
                                                {
                                                    DateTime dt1 = Convert.ToDateTime(dt.Rows[i]["StartTime"].ToString());
                                                    DateTime dt2 = Convert.ToDateTime(dt.Rows[i]["EndTime"].ToString());
                                                    int t1 = 0;
                                                    int t2 = 0;
                                                    if (dt1.Hour * 60 + dt1.Minute >= dt2.Hour * 60 + dt2.Minute)
                                                    {
                                                        for (int k = 1; k <= 2; k++)
                                                        {
                                                            if (k == 1)
                                                            {
                                                                t1 = dt1.Hour * 60 + dt1.Minute;
                                                                t2 = 24 * 60;
                                                            }
                                                            else
                                                            {
                                                                t1 = 0;
                                                                t2 = dt2.Hour * 60 + dt2.Minute;
                                                            }
                                                            if (t1 < startT.Hour * 60 + startT.Minute && startT.Hour * 60 + startT.Minute < t2)
                                                            {
                                                                XtraMessageBox.Show("添加信息有误，添加失败！");
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (Convert.ToDateTime(dt.Rows[i]["StartTime"]) < startT && startT < Convert.ToDateTime(dt.Rows[i]["EndTime"]))
                                                        {
                                                            XtraMessageBox.Show("添加信息有误，添加失败！");
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                            //跨天
                                            if (startT == Convert.ToDateTime("23:59"))
                                            {
                                                endT = Convert.ToDateTime(txtEndTime.Text);
                                                startT = Convert.ToDateTime("00:00");
                                            }
                                            else
                                            {
                                                startT = startT.AddMinutes(1);
                                            }
                                        }
                                    }
                                }
                                if (rdoChargeType.SelectedIndex == 1 || rdoChargeType.SelectedIndex == 2)//时段;时长
                                {
                                    // The start must equal the previous row's end, and the end
                                    // must equal the next row's start when there is one. Together
                                    // with the first-row rule, this means the only time that can
                                    // move in a period or duration chain is the last row's end.
                                    // Every other row can change only its amounts and sub-rule.
                                    if (dt.Rows[rowindex - 1]["EndTime"].ToString() != txtStartTime.Text)
                                    {
                                        XtraMessageBox.Show("修改的开始时间也上次的结束时间不一致！");
                                        return;
                                    }
                                    if (dt.Rows.Count - rowindex > 1)
                                    {
                                        if (dt.Rows[rowindex + 1]["StartTime"].ToString() != txtEndTime.Text)
                                        {
                                            XtraMessageBox.Show("修改的结束时间和下一次的开始时间是不一致！");
                                            return;
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }
                    #endregion

                    // Column 0 of the focused row is RowsSno, the first column BindTable adds.
                    // Every row in dt with that RowsSno is updated below.
                    string rowsSno = dt.Rows[rowindex][0].ToString();
                    //更新选中的时间段
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (rowsSno == dt.Rows[i]["RowsSno"].ToString())
                                {
                                    // Both branches store the editors' Text. Add_Click stores
                                    // TimeOfDay strings for time-of-day rows, so an edited
                                    // time-of-day row holds whatever text the TimeEdit shows.
                                    if (rdoChargeType.SelectedIndex == 0)//分时
                                    {
                                        dt.Rows[i]["StartTime"] = txtStartTime.Text;
                                        dt.Rows[i]["EndTime"] = txtEndTime.Text;
                                    }
                                    else
                                    {
                                        dt.Rows[i]["StartTime"] = txtStartTime.Text;
                                        dt.Rows[i]["EndTime"] = txtEndTime.Text;
                                    }
                                    dt.Rows[i]["MostMoney"] = txtMaxCharge.Text;
                                    dt.Rows[i]["Times"] = txtEveryHour.Text;
                                    dt.Rows[i]["Money"] = txtChargeMoney.Text;
                                    dt.Rows[i]["SaveMoney"] = SaveOneTimeMoney;
                                    // The placeholder "-1" is stored as "0", the inverse of the
                                    // mapping in gridControl1_Click.
                                    dt.Rows[i]["RowName"] = (cmb_ChargeType.SelectedValue.ToString() == "-1" ? "0" : cmb_ChargeType.SelectedValue.ToString());
                                }
                            }
                            // ShiDuan is not refreshed here. Add_Click and OK_Click both rebuild
                            // it from dt before using it, so dt is what carries the edit.
                            gridControl1.DataSource = null;
                            gridControl1.DataSource = dt;
                        }
                    }
                }
            }
            catch 
            {
                // Any exception in the validation or the update ends here with a generic message.
                // Examples are a non-numeric start for period rules or a combo with no selected
                // value. dt may already hold part of the change if the exception came during the
                // write.
                XtraMessageBox.Show("修改失败！");
            }
        }
        /// <summary>
        /// 删除该行
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            // Removes the focused row from dt after a confirmation and rebinds the grid. Every
            // exception is swallowed.
            try
            {
                // Only the last row may be deleted. This keeps period and duration chains
                // contiguous, with each start equal to the previous end. It also keeps RowsSno
                // unique, because Add_Click numbers a new row by the row count plus one.
                DataRow dr = gridView1.GetFocusedDataRow();
                if (dr != null)
                {
                    //获取行号
                    int rowindex = gridView1.GetFocusedDataSourceRowIndex();//gridView 实际行号

                    //只能删除最后一行
                    if (rowindex != gridView1.RowCount - 1)
                    {
                        XtraMessageBox.Show("请从最后一行开始删除!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The delete goes ahead only when the message box returns OK.
                    if (XtraMessageBox.Show("确定删除这条记录？") == DialogResult.OK)
                    {
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    // Rows are matched by RowsSno. The focused row is the last
                                    // one, so its match is the final row of dt, and removing it
                                    // ends the loop because the count shrinks past i.
                                    if (dr["RowsSno"].ToString() == dt.Rows[i]["RowsSno"].ToString())
                                    {
                                        dt.Rows.Remove(dt.Rows[i]);
                                    }
                                }
                                // This ShiDuan has seven fields per row, without SaveMoney, so
                                // BindTable could not parse it. It is not used here: Add_Click and
                                // OK_Click rebuild ShiDuan from dt with all eight fields before
                                // using it.
                                ShiDuan = "";
                                if (dt.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        if (ShiDuan == "")
                                        {
                                            ShiDuan = dt.Rows[i]["RowsSno"].ToString() + "," + dt.Rows[i]["RowName"].ToString()+ ","+
                                                dt.Rows[i]["StartTime"].ToString() + "," + dt.Rows[i]["EndTime"].ToString() + "," + dt.Rows[i]["MostMoney"].ToString() + "," +
                                                dt.Rows[i]["Times"].ToString() + "," + dt.Rows[i]["Money"].ToString();
                                        }
                                        else
                                        {
                                            ShiDuan = ShiDuan + "/" + dt.Rows[i]["RowsSno"].ToString() + "," + dt.Rows[i]["RowName"].ToString()+ "," +
                                                dt.Rows[i]["StartTime"].ToString() + "," + dt.Rows[i]["EndTime"].ToString() + "," + dt.Rows[i]["MostMoney"].ToString() + "," +
                                                dt.Rows[i]["Times"].ToString() + "," + dt.Rows[i]["Money"].ToString();
                                        }
                                    }
                                }              
                                // Clearing and resetting DataSource makes the grid drop the
                                // removed row.
                                gridControl1.DataSource = null;
                                gridControl1.DataSource = dt;
                            }
                        }
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Assembles and stores the whole rule. It checks the header fields, turns the option boxes
        /// into '1'/'0' flags and a type code, rebuilds ShiDuan from dt, and then inserts a new
        /// rule or updates model_rule. After that it asks for the rule cache to be refreshed.
        /// Failures of the insert or update are logged and shown; any other exception inside the
        /// try is shown by the outer catch.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            #region 验证
            //是否连续
            if ((rdoChargeType.SelectedIndex == 0) && CheckTime() == false)
            {
                XtraMessageBox.Show("收费规则时间必须一天连续");
                return;
            }
            // Empty text skips this bound and is refused further down. A non-numeric value throws
            // here, before the try, so this method does not catch it.
            if (txtAllDayCharge.Text.Trim() != "" && decimal.Parse(txtAllDayCharge.Text) > 1000000)
            {
                XtraMessageBox.Show("全天最大金额不能超过1000000！");
                return;
            }
            #endregion
            try
            {
                ShiDuan = "";
                decimal AllMostMoney = 0;//各时间段最大金额的累加
                decimal AllSaveMoney = 0;//各时间段保存金额的累加
                // ChargeRuleID starts as "0" and is reset by Clear after each successful save. In
                // add mode it is replaced below by Get_MaxIDByChargeNo in any case.
                if (ChargeRuleID == "")
                {
                    XtraMessageBox.Show("类型编码不能为空！");
                    return;
                }
                if (txtChargeRuleName.Text.Trim() == "")
                {
                    XtraMessageBox.Show("类型名称不能为空！");
                    return;
                }
                if (txtStopTime.Text.Trim() == "")
                {
                    XtraMessageBox.Show("停车时间不能为空!");
                    return;
                }
                if (txtAllDayCharge.Text.Trim() == "")
                {
                    XtraMessageBox.Show("全天收费不能为空!");
                    return;
                }
                // Each check box becomes a '1' or '0' char, written as its own '&' field of the
                // record. The readers find them by position: 4 full-time, 6 free-time charge, 7
                // over 24 hours by day, 8 by-day, 9 merge, 10 round-up seconds and 11 inner.
                if (chkFullCharge.Checked)
                {
                    ZUShi = '1';
                }
                else
                {
                    ZUShi = '0';
                }
                if (chkFreeTimeCharge.Checked)
                {
                    RemitParkTime = '1';//停车不收费时间
                }
                else
                {
                    RemitParkTime = '0';
                }
                if (chkChargeByDays.Checked)
                {
                    CqByDays = '1';//超24小时按天收费
                }
                else
                {
                    CqByDays = '0';
                }
                if (chkChargeAllByDay.Checked)
                {
                    AllByDays = '1';
                }
                else
                {
                    AllByDays = '0';
                }
                if (chkMergeSpanTime.Checked)
                {
                    MergeSpanTime = '1';
                }
                else
                {
                    MergeSpanTime = '0';
                }
                if (chkSecondes.Checked)
                {
                    Secondes = '1';
                }
                else
                {
                    Secondes = '0';
                }
                if (chkInner.Checked)
                {
                    Inner = '1';
                }
                else
                {
                    Inner = '0';
                }

                // The type code is the selected type plus an amount for each set option. Example:
                // a period rule (1) with by-day (+3) and round-up seconds (+32) is saved as 36,
                // and EditMessage takes the 3 and the 32 off again to get 1.
                if (rdoChargeType.SelectedIndex == 0) TType = 0;
                if (rdoChargeType.SelectedIndex == 1) TType = 1;
                if (rdoChargeType.SelectedIndex == 2) TType = 2;
                if (rdoChargeType.SelectedIndex == 3) TType = 3;
                // The by-day amount of 3 overlaps the base values 0–3. For example, time-of-day
                // with by-day gives 3, the same as per-visit, so readers rely on field 8 to take
                // the 3 off before reading the type.
                if (MergeSpanTime == '1') TType += 64;
                if (CqByDays == '1') TType += 128;
                if (AllByDays == '1') TType += 3;
                if (Secondes == '1')
                    TType += 32;
                if (Inner == '1')
                    TType += 16;

                //验证最后一段的结束时间
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        if (rdoChargeType.SelectedIndex == 1 || rdoChargeType.SelectedIndex == 2)
                        {
                            if (AllByDays == '0')//小时收费
                            {
                                if (dt.Rows[dt.Rows.Count - 1]["EndTime"].ToString() != "24")
                                {
                                    XtraMessageBox.Show("结束时间必须是24！");
                                    return;
                                }
                            }
                            else//按天收费
                            {
                                if (dt.Rows[dt.Rows.Count - 1]["EndTime"].ToString() != "99")
                                {
                                    XtraMessageBox.Show("结束天数必须是99！");
                                    return;
                                }
                            }
                        }
                    }
                }
                // ShiDuan is rebuilt with all eight fields, and two sums are collected: the
                // segment caps into AllMostMoney and the saved amounts into AllSaveMoney.
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (ShiDuan == "")
                        {
                            ShiDuan = dt.Rows[i]["RowsSno"].ToString() + "," + dt.Rows[i]["RowName"].ToString()+ ","+
                                dt.Rows[i]["StartTime"].ToString() + "," + dt.Rows[i]["EndTime"].ToString() + "," + dt.Rows[i]["MostMoney"].ToString() + "," +
                                dt.Rows[i]["Times"].ToString() + "," + dt.Rows[i]["Money"].ToString() + "," + dt.Rows[i]["SaveMoney"].ToString();
                        }
                        else
                        {
                            ShiDuan = ShiDuan + "/" + dt.Rows[i]["RowsSno"].ToString() + "," + dt.Rows[i]["RowName"].ToString()+ "," +
                                dt.Rows[i]["StartTime"].ToString() + "," + dt.Rows[i]["EndTime"].ToString() + "," + dt.Rows[i]["MostMoney"].ToString() + "," +
                                dt.Rows[i]["Times"].ToString() + "," + dt.Rows[i]["Money"].ToString() + "," + dt.Rows[i]["SaveMoney"].ToString();
                        }
                        // Both sums go through Convert.ToDecimal, so a blank MostMoney or
                        // SaveMoney in any row throws and ends the save in the outer catch.
                        AllMostMoney += Convert.ToDecimal(dt.Rows[i]["MostMoney"].ToString());
                        AllSaveMoney += Convert.ToDecimal(dt.Rows[i]["SaveMoney"].ToString());
                    }
                }
                if (rdoChargeType.SelectedIndex != 3)//按次收费不验证
                {
                    if (ShiDuan == "")
                    {
                        XtraMessageBox.Show("时间段区域不能为空！");
                        return;
                    }
                    // The day cap may not exceed the sum of the segment caps. Example: caps of 10
                    // and 15 give 25, so a day cap of 30 is refused and 20 is accepted.
                    if (AllMostMoney < Convert.ToDecimal(txtAllDayCharge.Text.Trim()))
                    {
                        XtraMessageBox.Show("设置最大金额大于计算出的金额！");
                        return;
                    }
                }
                else
                { 
                    // Per-visit rules get a fixed single segment with the full eight fields, so
                    // BindTable can parse it when the rule is loaded again.
                    ShiDuan="0,0,0,24,11,1,11,11";
                }
                // A day cap of 0 stores the sum of the segments' saved amounts as SaveOneDayMoney.
                // Any other value stores the cap itself, the same rule JieSuanFenShiOneDuan
                // applies to SaveOneTimeMoney per segment.
                if (Convert.ToDecimal(txtAllDayCharge.Text.Trim()) == 0)
                {
                    SaveOneDayMoney = AllSaveMoney;
                }
                else
                {
                    SaveOneDayMoney = Convert.ToDecimal(txtAllDayCharge.Text.Trim());
                }

                // The record is a header naming the fields, a '|', and then twelve '&'-separated
                // values in the header's order. EditMessage, CheckDetailBind and JieSuan take the
                // part after '|' and read the values by index, so the order must not change.
                // ShiDuan uses only ',' and '/', so it does not break the '&' split.
                string results = "Type,TingChetime1,OnedayMoney,ShiDuanMessage,ZuShiShouFei,SaveOneDayMoney,RemitParkTime,CqByDays,AllByDays,MergeSpanTime,Secondes,Inner|" +
                                                TType + "&" + txtStopTime.Text.Trim() + "&" + txtAllDayCharge.Text.Trim() + "&" + ShiDuan + "&" + ZUShi + "&" + SaveOneDayMoney + "&" + RemitParkTime + "&"
                                                + CqByDays + "&" + AllByDays + "&" + MergeSpanTime + "&" + Secondes + "&" + Inner;

                // Add mode fills model_rule with the fixed UserType 1, ChargeNo 10007 and page
                // name, together with the record text.
                if (ChargeRuleInfo.IsAdd)
                {
                    if (model_rule == null)
                        model_rule = new ACS_Parking.Model.tc_chargerule();
                    model_rule.ChargeRuleID = int.Parse(ChargeRuleID);
                    model_rule.ChargeRuleName = txtChargeRuleName.Text.Trim();
                    model_rule.UserType = 1;
                    model_rule.ChargeNo = 10007;
                    model_rule.PageName = "时间收费";
                    model_rule.AllFilesName = results;
                    // The ID set just above is replaced by Get_MaxIDByChargeNo for ChargeNo 10007.
                    // IDs above 1000 are refused before anything is written.
                    ChargeRuleID = bll_rule.Get_MaxIDByChargeNo(model_rule.ChargeNo).ToString();
                    if (Convert.ToInt32(ChargeRuleID) > 1000)
                    {
                        XtraMessageBox.Show("临时收费规则ID不能超过1000!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    model_rule.ChargeRuleID = Convert.ToInt32(ChargeRuleID);
                    model_rule.CreatePeople = ChargeRuleInfo.UserID;
                    model_rule.CreateDate = DateTime.Now;
                    try
                    {
                        // Success is taken from a positive return of Add. On any other return
                        // nothing is shown and Clear is skipped, but the cache refresh below still
                        // runs.
                        int IsAdd = bll_rule.Add(model_rule);
                        if (IsAdd > 0)
                        {
                            string LogStr = string.Empty;
                            if (rdoChargeType.SelectedIndex == 0)//分时
                            {
                                LogStr = "添加分时收费规则成功";
                            }
                            else if (rdoChargeType.SelectedIndex == 1)//时段
                            {
                                LogStr = "添加时段收费规则成功";
                            }
                            else if (rdoChargeType.SelectedIndex == 2)//时长
                            {
                                LogStr = "添加时长收费规则成功";
                            }
                            else if (rdoChargeType.SelectedIndex == 3)//按次
                            {
                                LogStr = "添加按次收费规则成功";
                            }
                            // A successful add is written to the user action log under the current
                            // user before the message is shown.
                            ACS_Parking.Commons.LogFileCode.Write_UserActionLogs(ChargeRuleInfo.UserID, LogStr, EnumActionType.ADD, 0);
                            XtraMessageBox.Show(LogStr);
                            // Clear prepares the form for another new rule, so the dialog stays
                            // open after a successful add.
                            Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure text names the type and carries the exception message. It is
                        // written to the log file and shown, and the return skips the cache
                        // refresh.
                        string LogStr = string.Empty;
                        if (rdoChargeType.SelectedIndex == 0)//分时
                        {
                            LogStr = "添加分时收费规则失败," + ex.Message;
                        }
                        else if (rdoChargeType.SelectedIndex == 1)//时段
                        {
                            LogStr = "添加时段收费规则失败," + ex.Message;
                        }
                        else if (rdoChargeType.SelectedIndex == 2)//时长
                        {
                            LogStr = "添加时长收费规则失败," + ex.Message;
                        }
                        else if (rdoChargeType.SelectedIndex == 3)//按次
                        {
                            LogStr = "添加按次收费规则失败," + ex.Message;
                        }
                        Util.LogFile.WriteLogMessage(LogStr);
                        XtraMessageBox.Show(LogStr);
                        return;
                    }
                }
                else
                {
                    // Edit mode updates the model_rule loaded by EditMessage. Its ID and the
                    // fields not set here keep their loaded values, and IsUpload is set to false
                    // on every edit.
                    model_rule.ChargeRuleName = txtChargeRuleName.Text.Trim();
                    model_rule.AllFilesName = results;
                    model_rule.UpdatePeople = ChargeRuleInfo.UserID;
                    model_rule.UpdateDate = DateTime.Now;
                    model_rule.IsUpload = false;
                    try
                    {
                        // A false result from Update shows nothing and skips Clear, but the cache
                        // refresh below still runs.
                        if (bll_rule.Update(model_rule) == true)
                        {
                            string LogStr = string.Empty;
                            if (rdoChargeType.SelectedIndex == 0)//分时
                            {
                                LogStr = "编辑分时收费规则成功";
                            }
                            else if (rdoChargeType.SelectedIndex == 1)//时段
                            {
                                LogStr = "编辑时段收费规则成功";
                            }
                            else if (rdoChargeType.SelectedIndex == 2)//时长
                            {
                                LogStr = "编辑时长收费规则成功";
                            }
                            else if (rdoChargeType.SelectedIndex == 3)//按次
                            {
                                LogStr = "编辑按次收费规则成功";
                            }
                            ACS_Parking.Commons.LogFileCode.Write_UserActionLogs(ChargeRuleInfo.UserID, LogStr, EnumActionType.EDIT, 0);
                            XtraMessageBox.Show(LogStr);
                            Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        string LogStr = string.Empty;

                        if (rdoChargeType.SelectedIndex == 0)//分时
                        {
                            LogStr = "编辑分时收费规则失败," + ex.Message;
                        }
                        else if (rdoChargeType.SelectedIndex == 1)//时段
                        {
                            LogStr = "编辑时段收费规则失败," + ex.Message;
                        }
                        else if (rdoChargeType.SelectedIndex == 2)//时长
                        {
                            LogStr = "编辑时长收费规则失败," + ex.Message;
                        }
                        else if (rdoChargeType.SelectedIndex == 3)//按次
                        {
                            LogStr = "编辑按次收费规则失败," + ex.Message;
                        }
                        Util.LogFile.WriteLogMessage(LogStr);
                        XtraMessageBox.Show(LogStr);
                        return;
                    }
                }
                // Online, a background thread sends the service a request to refresh the
                // "tc_chargerule" table. IsBackground lets the process exit without waiting for
                // it. Offline, JiSCost.Init is called instead.
                if (ConfigInfo.IsOnline)
                {
                    Send_ServiceMessage sm = new Send_ServiceMessage();
                    Thread sendThread = new Thread(sm.UpdateTableCacle);
                    sendThread.IsBackground = true;
                    sendThread.Start("tc_chargerule");
                }
                else
                {
                    JiSCost.Init();
                }
            }
            catch (Exception ex)
            {
                // Shows the text of anything thrown inside the try that the inner handlers did not
                // catch, such as a failed decimal parse.
                XtraMessageBox.Show(ex.Message);
            }         
        }

        /// <summary>
        /// 添加完之后，清空对应的数据
        /// </summary>
        private void Clear()
        {
            // Resets the form for the next new rule after a successful save, or when EditMessage
            // finds no rule. Exceptions are swallowed.
            try
            {
                ShiDuan = "";//清空时段
                // A fresh ChargeRuleID is taken from BillNumAuto for table tc_chargerule, column
                // ChargeRuleID and ChargeNo 10007. In add mode OK_Click later replaces it with
                // Get_MaxIDByChargeNo.
                ChargeRuleID = ACS_Parking.Commons.BillNumAuto.GetIntColloctNum("tc_chargerule", "ChargeRuleID", "10007");//收费规则编号
                txtChargeRuleName.Text = txtStopTime.Text = txtAllDayCharge.Text = txtMaxCharge.Text = txtEveryHour.Text
                    = txtChargeMoney.Text = string.Empty;
                // Only the start editor gets a value here. The type goes back to index 0, and if
                // that changes the index, the type handler also resets both time editors and their
                // masks.
                txtStartTime.Text = "00:00";
                rdoChargeType.SelectedIndex = 0;
                // Only the free-time, over-24-hours and merge boxes are cleared. The full-time,
                // by-day, round-up and inner boxes keep their state for the next rule.
                chkFreeTimeCharge.Checked = false;
                chkChargeByDays.Checked = false;
                // With dt null, the next Add treats its segment as the first one. The grid shows
                // the empty eight-column table from BindTable("").
                dt = null;
                chkMergeSpanTime.Checked = false;
                gridControl1.DataSource = BindTable(ShiDuan);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 绑定收费规则类型
        /// </summary>
        private void CheckDetailBind(string ChargeRuleID)
        {
            // Loads one rule by ID and fills the header editors, the option boxes, dt and the grid
            // from its record. It reads the same '&' fields as EditMessage, but does not take the
            // option amounts off the type code.
            ACS_Parking.BLL.tc_chargerule tc_chargerule_bll = new ACS_Parking.BLL.tc_chargerule();
            string strWhere = "ChargeRuleID='" + (ChargeRuleID ?? "").Replace("'", "''") + "'";
            DataTable ChargeRuleTable = tc_chargerule_bll.GetList(strWhere).Tables[0];
            DataTable source = new DataTable();
            source.Columns.Add("ID");
            source.Columns.Add("Name");
            DataRow dr = source.NewRow();
            string lonPark = "Long users";
            string tepPark = "Temporary users";
            if (ChargeRuleTable.Rows.Count > 0)
            {
                ChargeRuleID = ChargeRuleTable.Rows[0]["ChargeRuleID"].ToString();
                txtChargeRuleName.Text = ChargeRuleTable.Rows[0]["ChargeRuleName"].ToString();//规则名称
                if (ChargeRuleTable.Rows[0]["UserType"].ToString() == "0")
                {
                    string[] arrayStatus = { "0," + lonPark };
                    if (arrayStatus.Length > 0)
                    {
                        dr = source.NewRow();
                        dr["ID"] = arrayStatus[0].Split(',')[0].ToString();
                        dr["Name"] = arrayStatus[0].Split(',')[1].ToString();
                        source.Rows.Add(dr);
                    }
                }
                else
                {
                    string[] arrayStatus = { "1," + tepPark };
                    if (arrayStatus.Length > 0)
                    {
                        dr = source.NewRow();
                        dr["ID"] = arrayStatus[0].Split(',')[0].ToString();
                        dr["Name"] = arrayStatus[0].Split(',')[1].ToString();
                        source.Rows.Add(dr);
                    }
                }
                // The values after the '|' are split on '&'. A record without '|' makes index 1
                // throw, and this method does not catch it.
                string AllFiles = ChargeRuleTable.Rows[0]["AllFilesName"].ToString().Split('|')[1];
                // Field 0 is compared as raw text here. A code that includes option amounts, for
                // example 36, selects no type and leaves the radio group as it was.
                if (AllFiles.Split('&')[0] == "0") rdoChargeType.SelectedIndex = 0; else if (AllFiles.Split('&')[0] == "1") rdoChargeType.SelectedIndex = 1; else if (AllFiles.Split('&')[0] == "2") rdoChargeType.SelectedIndex = 2;//分时/时段
                txtStopTime.Text = AllFiles.Split('&')[1];//停车时间
                txtAllDayCharge.Text = AllFiles.Split('&')[2];//全天收费
                if (AllFiles.Split('&')[4] == "1")
                {
                    chkFullCharge.Checked = true;//足时收费
                }
                if (AllFiles.Split('&')[6] == "1")
                {
                    chkFreeTimeCharge.Checked = true;//免费时间收费
                }
                // Fields 7 and 8 are read only when the record has more than seven fields, and
                // field 9 only when it has more than nine.
                if (AllFiles.Split('&').Length > 7)
                {
                    if (AllFiles.Split('&')[7] == "1")
                    {
                        chkChargeByDays.Checked = true;//超24小时按天收费
                    }
                    if (AllFiles.Split('&')[8] == "1")
                    {
                        chkChargeAllByDay.Checked = true;//按天
                    }
                }
                if (AllFiles.Split('&').Length > 9)
                {
                    if (AllFiles.Split('&')[9] == "1")
                    {
                        chkMergeSpanTime.Checked = true;//跨段合并
                    }
                }
                // This local ShiDuan hides the field, so the form's ShiDuan keeps its old value
                // while dt and the grid get the stored segments.
                string ShiDuan = AllFiles.Split('&')[3];//时间段
                dt = BindTable(ShiDuan);
                gridControl1.DataSource = dt;
            }
        }

        /// <summary>
        /// 编辑查询绑定
        /// </summary>
        /// <param name="ChargeRuleID">收费规则编号</param>
        public void EditMessage(string ChargeRuleID)
        {
            // Loads the rule by ID into model_rule, which OK_Click later updates and Bind_ComBox
            // uses to leave this rule out of the sub-rule list. The ID must be numeric, because
            // Convert.ToInt32 throws otherwise. When no rule is found, the form falls back to
            // Clear.
            ACS_Parking.BLL.tc_chargerule bll = new ACS_Parking.BLL.tc_chargerule();
            model_rule = bll.GetModel(Convert.ToInt32(ChargeRuleID));
            if (model_rule != null)
            {
                //基本设置相关控件赋值
                txtChargeRuleName.Text = model_rule.ChargeRuleName.ToString();

                // Field 0 holds the type code with the option amounts that OK_Click added. Each
                // flag found set below takes its amount off again.
                string results = model_rule.AllFilesName.Split('|')[1];
                int chargType = int.Parse(results.Split('&')[0]);
                
                //类型值中包含各选项的附加值
                txtStopTime.Text = results.Split('&')[1];
                txtAllDayCharge.Text = results.Split('&')[2];
                if (results.Split('&')[4] == "1")
                {
                    chkFullCharge.Checked = true;
                }
                if (results.Split('&')[6] == "1")
                {
                    chkFreeTimeCharge.Checked = true;
                }
                // Example: code 36 with fields 8 and 10 set gives 36 − 3 − 32 = 1, a period rule.
                // Boxes whose fields are missing from a shorter record keep their current state.
                if (results.Split('&').Length > 7)
                {
                    if (results.Split('&')[7] == "1")
                    {
                        chkChargeByDays.Checked = true;
                        chargType = chargType - 128;
                    }
                    if (results.Split('&')[8] == "1")
                    {
                        chkChargeAllByDay.Checked = true;
                        chargType = chargType - 3;
                    }
                }
                if (results.Split('&').Length > 9)
                {
                    if (results.Split('&')[9] == "1")
                    {
                        chkMergeSpanTime.Checked = true;
                        chargType = chargType - 64;
                    }
                }
                if (results.Split('&').Length > 10)
                {
                    if (results.Split('&')[10] == "1")
                    {
                        chkSecondes.Checked = true;
                        chargType = chargType - 32;
                    }
                }

                if (results.Split('&').Length > 11)
                {
                    if (results.Split('&')[11] == "1")
                    {
                        chkInner.Checked = true;
                        chargType = chargType - 16;
                    }
                }
                // The stored segment string goes into the ShiDuan field before BindTable turns it
                // into dt.
                ShiDuan = results.Split('&')[3];//时间段	
                // Setting SelectedIndex runs rdoChargeType_SelectedIndexChanged when the index
                // changes. That handler resets the start and end editors and their masks after the
                // flags above were set. A code left outside 0–3 selects no type.
                if (chargType == 0)
                {
                    rdoChargeType.SelectedIndex = 0;//分时
                    chkChargeAllByDay.Visible = false;
                }
                else if (chargType == 1)
                {
                    rdoChargeType.SelectedIndex = 1;//时段
                    chkChargeAllByDay.Visible = true;
                }
                else if (chargType == 2)
                {
                    rdoChargeType.SelectedIndex = 2;//时长
                    chkChargeAllByDay.Visible = true;
                }
                else if (chargType == 3)
                {
                    rdoChargeType.SelectedIndex = 3;//按次收费
                    chkChargeAllByDay.Visible = false;//不显示按天的控件
                }

                // dt and the grid get the same table, so later Add, Edit and Delete calls work on
                // the loaded segments.
                dt = BindTable(ShiDuan);
                gridControl1.DataSource = dt;
            }
            else
            {
                // No rule has that ID, so the form falls back to an empty new-rule state with a
                // fresh ChargeRuleID.
                Clear();
            }
        }
        /// <summary>
        /// 将时段字符串转换为数据表
        /// </summary>
        private DataTable BindTable(string str)
        {
            // Turns a ShiDuan string into a table of eight string columns, one row per
            // '/'-separated segment, with the fields taken by position after splitting on ','.
            DataTable dt = new DataTable();
            DataRow dr = dt.NewRow();
            dt.Columns.Add("RowsSno");
            dt.Columns.Add("RowName");
            dt.Columns.Add("StartTime");
            dt.Columns.Add("EndTime");
            dt.Columns.Add("MostMoney");
            dt.Columns.Add("Times");
            dt.Columns.Add("Money");
            dt.Columns.Add("SaveMoney");
            // An empty string gives the columns with no rows, which is what Clear binds. Each
            // segment needs at least eight ',' fields, and a shorter one throws
            // IndexOutOfRangeException to the caller.
            if (str != "")
            {
                string[] ShiDuanArr1 = str.Split('/');
                if (ShiDuanArr1.Length > 0)
                {
                    for (int i = 0; i < ShiDuanArr1.Length; i++)
                    {
                        dr = dt.NewRow();
                        dr["RowsSno"] = ShiDuanArr1[i].Split(',')[0];
                        dr["RowName"] = ShiDuanArr1[i].Split(',')[1];
                        dr["StartTime"] = ShiDuanArr1[i].Split(',')[2];
                        dr["EndTime"] = ShiDuanArr1[i].Split(',')[3];
                        dr["MostMoney"] = ShiDuanArr1[i].Split(',')[4];
                        dr["Times"] = ShiDuanArr1[i].Split(',')[5];
                        dr["Money"] = ShiDuanArr1[i].Split(',')[6];
                        dr["SaveMoney"] = ShiDuanArr1[i].Split(',')[7];
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 字符串格式化为分钟格式
        /// </summary>
        private string GetTimeFormat(string strTime)
        {
            // Turns an hour number from a period or duration segment into HH:mm clock text so it
            // can be parsed as a DateTime.
            string outTime = string.Empty;
            // With a fractional part, the fraction is multiplied by 60 and truncated: "2.5" gives
            // 02:30, and "1.25" gives 01:15. A dot in the first position fails the > 0 test and
            // takes the other branch.
            if (strTime.IndexOf('.') > 0)
            {
                string hours = strTime.Split('.')[0];
                string fraction = "0." + strTime.Split('.')[1];
                outTime = hours.PadLeft(2, '0') + ":" + ((Int32)(decimal.Parse(fraction) * 60)).ToString().PadLeft(2, '0');
            }
            else
            {
                // For whole numbers the minute part works out to 0, so "8" gives 08:00.
                string hours = Math.Floor(Convert.ToDecimal(strTime) * 60 / 60).ToString();
                string minutes = "0" + (Convert.ToDecimal(strTime) * 60 % 60).ToString();//0,10,20,30,40,50
                outTime = hours.PadLeft(2, '0') + ":" + (decimal.Parse(minutes) * 60).ToString().PadLeft(2, '0');
            }
            // 24:00 cannot be parsed as a clock time, so "24" becomes 23:59. JieSuanFenShiOneDuan
            // counts an end of 23:59 as 1440 minutes, so the last minute is still included.
            if (outTime == "24:00")
            {
                outTime = "23:59";
            }
            return outTime;
        }
        //最大金额不超过按单位收费计算出的总费用
        public bool JieSuanFenShiOneDuan(string Type, string Startime, string Endtime, string UnitTime,
            string UnitMoney, string MostMoney)
        {
            // Works out what one segment costs at its unit price and compares that with the
            // entered cap. It returns true when the cap is no more than that total. It also sets
            // SaveOneTimeMoney to the total when the cap is 0, or to the cap otherwise. Its result
            // depends on the by-day and full-time boxes as they are at the time of the call.
            bool bol = false;
            try
            {
                int totalMinutes = 0;
                decimal Total = 0;
                decimal unitHours = Convert.ToDecimal(UnitTime);
                decimal unitMoney = Convert.ToDecimal(UnitMoney);
                decimal limitMoney = Convert.ToDecimal(MostMoney);
                // Without by-day the segment is measured in clock minutes. "ShiDuan" inputs are
                // hour numbers and are converted to clock text first; "FenShi" inputs are already
                // clock text.
                if (!chkChargeAllByDay.Checked)
                {
                    if (Type == "ShiDuan")
                    {
                        Startime = GetTimeFormat(Startime);//分段转换成小时分钟格式
                        Endtime = GetTimeFormat(Endtime);//分段转换成小时分钟格式
                    }
                    DateTime start = Convert.ToDateTime(Startime);
                    DateTime end = Convert.ToDateTime(Endtime);
                    // An end of 23:59 counts as 1440 so that a segment ending at "24" covers the
                    // whole last hour. Example: "2" to "24" becomes 02:00 to 23:59, which is 1440
                    // − 120 = 1320 minutes.
                    if (start < end)
                    {
                        int endMinutes = 0; //结束时间的分钟数
                        if (end.Hour == 23 && end.Minute == 59)
                            endMinutes = 24 * 60;
                        else
                            endMinutes = end.Hour * 60 + end.Minute;
                        totalMinutes = endMinutes - (start.Hour * 60 + start.Minute);
                    }
                    else
                    {
                        // A start not before the end wraps midnight, so the length is the rest of
                        // the day plus the morning part. Example: 22:00:00 to 06:00:00 gives (1440
                        // − 1320) + 360 = 480 minutes.
                        totalMinutes = 0;
                        for (int i = 1; i <= 2; i++)
                        {
                            if (i == 1)
                            {
                                totalMinutes += 24 * 60 - (start.Hour * 60 + start.Minute);
                            }
                            else
                            {
                                totalMinutes += end.Hour * 60 + end.Minute;
                            }
                        }
                    }
                }
                else
                {
                    // With by-day, the numbers are days, and the length is their difference times
                    // 1440. Example: 0 to 2 days gives 2880 minutes.
                    totalMinutes = Convert.ToInt32((Convert.ToDecimal(Endtime) - Convert.ToDecimal(Startime)) * 24 * 60);
                }
               
                // A segment shorter than one unit costs one unit price, or nothing when full-time
                // charging is checked. Example: 30 minutes with 1-hour units at 3 gives 3, or 0
                // with full-time.
                if (totalMinutes < unitHours * 60)
                {
                    if (totalMinutes > 0)
                    {
                        if (chkFullCharge.Checked)
                        {
                            Total = 0;
                        }
                        else
                        {
                            Total = unitMoney;
                        }
                        
                    }
                }
                else
                {
                    // Whole units are charged, plus one more for a remainder unless full-time is
                    // checked. Example: 150 minutes with 1-hour units at 3 gives 2 units and a
                    // remainder, so 9, or 6 with full-time.
                    if (totalMinutes % (unitHours * 60) == 0)
                    {
                        Total = Convert.ToInt32(Math.Floor(totalMinutes / (unitHours * 60))) * unitMoney;
                    }
                    else
                    {
                        if (chkFullCharge.Checked)
                        {
                            Total = Convert.ToInt32(Math.Floor(totalMinutes / (unitHours * 60))) * unitMoney;
                        }
                        else
                        {
                            Total = Convert.ToInt32(Math.Floor(totalMinutes / (unitHours * 60))) * unitMoney + unitMoney;
                        }
                    }
                }

                // The saved amount is the computed total when no cap is set (0), otherwise the cap
                // itself.
                if (limitMoney == 0)
                {
                    SaveOneTimeMoney = Total;
                }
                else
                {
                    SaveOneTimeMoney = limitMoney;
                }
                // A cap equal to the total passes. A cap of 0 passes whenever the total is not
                // negative.
                if (limitMoney <= Total)
                {
                    bol = true;
                }
                return bol;

            }
            catch
            {
                // Any parse failure returns false and leaves SaveOneTimeMoney as it was. Callers
                // show this as the cap message.
                return false;
            }
        }
        /// <summary>
        /// 按收费规则计算停车费用
        /// </summary>
        /// <param name="ValidityStartTime">有效开始时间</param>
        /// <param name="StartTime">入场时间</param>
        /// <param name="EndTime">出场时间</param>
        /// <param name="AllFilesName">收费规则内容</param>
        /// <returns>收费金额</returns>
        public string JieSuan(string ValidityStartTime, string StartTime, string EndTime, string AllFilesName)
        {
            // Works out the fee for one stay under a stored rule record, the text OK_Click builds,
            // and returns it as text. It reads the type, free minutes, day cap, segments and
            // flags, and turns the segments into a ChargeRule list. It then charges whole days at
            // the day cap plus the partial days by walking the segments. Any exception returns
            // "0".
            try
            {
                Decimal totalFee = 0;
                string StopTime = string.Empty;
                Decimal dayLimit = 0;
                string fullUnit = string.Empty;
                string ShiDuan = string.Empty;
                Decimal unitHours = 0;
                Decimal unitMoney = 0;
                string sTime, eTime;
                Decimal segmentMost = 0;
                Decimal segmentSave = 0;
                Decimal SaveDayMoney = 0;
                string chargeType = string.Empty;
                string RemitStr = string.Empty;
                // dayStart starts as the arrival time. For time-of-day rules it is set below to
                // the first segment's start.
                DateTime dayStart = Convert.ToDateTime(StartTime);
                List<ChargeRule> ruleList = new List<ChargeRule>();
                int freeMinutes, fenzhong, segStart, segEnd, nextStart, step, useMinutes;
                int inTime = 0; int outTime = 0;
                int inDayStart = 0; int outDayStart = 0;
                int wholeDays, restMinutes;
                Decimal dayFee, units;
                int firstStart, useStart, useEnd, ruleCount, firstHour, firstMinute;
                // nextIsFirst starts at 1, so the first backward step in the walks below measures
                // to the first segment's start across the day boundary.
                int nextIsFirst = 1;

                // An empty record skips everything and returns the initial fee of 0.
                if (AllFilesName != "")
                {
                    string[] array = AllFilesName.Split('|');
                    if (array.Length > 0)
                    {
                        // array[1] is the value part after the '|'. A record without '|' throws
                        // here, and the catch returns "0".
                        if (array[1] != "")
                        {
                            // The type code carries the options' amounts (see OK_Click). 16, 32, 64 and 128
                            // are multiples of 16, and by day adds 3, so taking them off leaves the type 0–3.
                            chargeType = (int.Parse(array[1].Split('&')[0]) % 16 - (array[1].Split('&').Length > 8 && array[1].Split('&')[8] == "1" ? 3 : 0)).ToString();//类型
                            StopTime = array[1].Split('&')[1];//停车不收费分钟数
                            dayLimit = Convert.ToDecimal(array[1].Split('&')[2]);//全天收费限额
                            ShiDuan = array[1].Split('&')[3];//时间段
                            fullUnit = array[1].Split('&')[4];//足时收费
                            SaveDayMoney = Convert.ToDecimal(array[1].Split('&')[5]);//全天保存金额
                            RemitStr = array[1].Split('&')[6];//免费时间收费

                            if (ShiDuan != "")
                            {
                                string[] array1 = ShiDuan.Split('/');
                                if (array1.Length > 0)
                                {
                                    for (int i = 0; i < array1.Length; i++)
                                    {
                                        // For time-of-day rules the stored segments are made into
                                        // a list that covers the whole day. The first segment's
                                        // start marks the day boundary for the charging walks
                                        // below.
                                        if (chargeType == "0") //分时收费方式
                                        {
                                            if (i == 0)
                                            {
                                                dayStart = Convert.ToDateTime(array1[i].Split(',')[2]);
                                            }
                                            sTime = array1[i].Split(',')[2];//起始时间
                                            eTime = array1[i].Split(',')[3];//结束时间
                                            segmentMost = Convert.ToDecimal(array1[i].Split(',')[4]);//单一时间段最大费用
                                            unitHours = Convert.ToDecimal(array1[i].Split(',')[5]);//单位小时
                                            unitMoney = Convert.ToDecimal(array1[i].Split(',')[6]);//单位时间内收费
                                            segmentSave = Convert.ToDecimal(array1[i].Split(',')[7]);

                                            // A unit of 0 hours is read as 1 hour, so the
                                            // ChargeRule built from it never has a zero unit
                                            // length to divide by.
                                            if (unitHours == 0)
                                            {
                                                unitHours = 1;
                                            }
                                            //第一段从00:00开始
                                            if (array1[0].Split(',')[2] == "00:00")
                                            {
                                                if (i == 0)
                                                {
                                                    ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                }
                                                else if (i > 0 && i != (array1.Length - 1))
                                                {
                                                    // A gap between the previous segment's end and this
                                                    // start is filled with a free segment (1-hour unit,
                                                    // price 0, cap 0), so the walks below meet no holes.
                                                    if (sTime == array1[i - 1].Split(',')[3])
                                                    {
                                                        ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                    }
                                                    else
                                                    {
                                                        //补足中间缺少位置
                                                        ruleList.Add(new ChargeRule(array1[i - 1].Split(',')[3], sTime, 1, 0, 0, 0));
                                                        ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                    }
                                                }
                                                else
                                                {
                                                    //最后一段
                                                    if (sTime == array1[i - 1].Split(',')[3])
                                                    {
                                                        // A last segment ending before 23:59 is followed by
                                                        // a copy with the same prices that runs from its end
                                                        // to 23:59.
                                                        if (eTime == "23:59")
                                                        {
                                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                        }
                                                        else
                                                        {
                                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                            ruleList.Add(new ChargeRule(eTime, "23:59", unitHours, unitMoney, segmentMost, segmentSave));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ruleList.Add(new ChargeRule(array1[i - 1].Split(',')[3], sTime, 1, 0, 0, 0));

                                                        if (eTime == "23:59")
                                                        {
                                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                        }
                                                        else
                                                        {
                                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                            ruleList.Add(new ChargeRule(eTime, "23:59", unitHours, unitMoney, segmentMost, segmentSave));
                                                        }
                                                    }
                                                }
                                            }
                                            else //补足第一段
                                            {
                                                // When the first segment does not start at 00:00,
                                                // the list must close back on that start. A single
                                                // segment gets a free segment from its end back to
                                                // its start, and a last segment that stops short of
                                                // the first start gets a free segment over that gap.
                                                // Example: only 08:00–20:00 gives 08:00–20:00 priced
                                                // plus 20:00–08:00 free.
                                                if (i == 0)
                                                {
                                                    ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                    if (array1.Length == 1)
                                                    {
                                                        ruleList.Add(new ChargeRule(eTime, sTime, 1, 0, 0, 0));
                                                    }
                                                }
                                                else if (i > 0 && i != (array1.Length - 1))
                                                {
                                                    //补足中间缺少位置
                                                    if (sTime == array1[i - 1].Split(',')[3])
                                                    {
                                                        ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                    }
                                                    else
                                                    {
                                                        ruleList.Add(new ChargeRule(array1[i - 1].Split(',')[3], sTime, 1, 0, 0, 0));
                                                        ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                    }
                                                }
                                                else
                                                {
                                                    //最后一段
                                                    if (sTime == array1[i - 1].Split(',')[3])
                                                    {
                                                        if (eTime == array1[0].Split(',')[2])
                                                        {
                                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                        }
                                                        else
                                                        {
                                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                            ruleList.Add(new ChargeRule(eTime, array1[0].Split(',')[2], 1, 0, 0, 0));
                                                        }
                                                    }
                                                    else
                                                    { //缺少位置
                                                        ruleList.Add(new ChargeRule(array1[i - 1].Split(',')[3], sTime, 1, 0, 0, 0));
                                                        if (eTime == array1[0].Split(',')[2])
                                                        {
                                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                        }
                                                        else
                                                        {
                                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                                            ruleList.Add(new ChargeRule(eTime, array1[0].Split(',')[2], 1, 0, 0, 0));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (chargeType == "1" || chargeType == "2")//时段；时长
                                        {
                                            // Period and duration rows are turned from hour
                                            // numbers into clock text, so "0", "2" and "24" become
                                            // 00:00, 02:00 and 23:59. The walk below reads them as
                                            // minutes counted from the start of the stay.
                                            sTime = array1[i].Split(',')[2];//起始时间
                                            eTime = array1[i].Split(',')[3];//结束时间
                                            segmentMost = Convert.ToDecimal(array1[i].Split(',')[4]);//单一时间段最大费用
                                            unitHours = Convert.ToDecimal(array1[i].Split(',')[5]);//单位小时
                                            unitMoney = Convert.ToDecimal(array1[i].Split(',')[6]);//单位时间内收费
                                            segmentSave = Convert.ToDecimal(array1[i].Split(',')[7]);

                                            sTime = GetTimeFormat(sTime);//格式化时间为分钟数型
                                            eTime = GetTimeFormat(eTime);//格式化时间为分钟数型
                                            ruleList.Add(new ChargeRule(sTime, eTime, unitHours, unitMoney, segmentMost, segmentSave));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // GetSeconds counts seconds from its fixed base time, and gives 0 for anything
                    // earlier or unparsable.
                    ruleCount = ruleList.Count;//时段记录条数
                    outTime = GetSeconds(EndTime);
                    inTime = GetSeconds(StartTime);
                    freeMinutes = int.Parse(StopTime);
                    fenzhong = freeMinutes * 60;
                    // A stay shorter than the free minutes costs nothing. Example: with StopTime
                    // 15 the limit is 900 seconds, so a 10-minute stay returns "0".
                    if (outTime < inTime + fenzhong)
                    {
                        return "0";
                    }
                    // From here on, inTime and outTime are minutes since the GetSeconds base.
                    outTime = outTime / 60;
                    inTime = inTime / 60;
                    // With the free-time-charge flag "0", the free minutes are also taken off a
                    // longer stay by moving the arrival forward. With "1", a stay past the free
                    // period is charged from the real arrival. Example: 15 free minutes and a
                    // 70-minute stay are charged as 55 minutes or 70 minutes.
                    if (RemitStr == "0")
                    {
                        inTime = inTime + int.Parse(StopTime);
                    }
                    totalFee = 0;
                    dayFee = 0;

                    if (chargeType == "0")//分时
                    {
                        // The first segment's start time is the day boundary for time-of-day
                        // rules.
                        firstHour = ruleList[0].STime.Hour;
                        firstMinute = ruleList[0].STime.Minute;
                        // inDayStart and outDayStart are the first segment's start time placed on the arrival
                        // date and on the departure date. Each is counted in minutes from the
                        // GetSeconds base. They mark the boundaries of the charging "days", which
                        // begin at the first segment's start rather than at midnight.
                        inDayStart = GetSeconds(Convert.ToDateTime(StartTime).ToShortDateString() + " " + ruleList[0].STime.ToShortTimeString());
                        inDayStart = inDayStart / 60;
                        outDayStart = GetSeconds(Convert.ToDateTime(EndTime).ToShortDateString() + " " + ruleList[0].STime.ToShortTimeString());
                        outDayStart = outDayStart / 60;
                        //第一段开始时间
                        firstStart = firstHour * 60 + firstMinute;
                        //总时间
                        fenzhong = outDayStart - inDayStart;
                        // wholeDays is the number of whole charging days between the two boundaries. Each
                        // partial day is billed separately below, so one day is taken off for each
                        // end that falls inside a boundary day. Example: a first segment at 00:00,
                        // arrival day 1 at 10:00 and departure day 4 at 09:00 gives 3 days, minus
                        // 1 for the arrival side and 1 for the departure side = 1 full day at
                        // dayLimit.
                        wholeDays = fenzhong / 1440;
                        if (inDayStart < inTime)
                        {
                            if (wholeDays > 0)
                                wholeDays = wholeDays - 1;
                        }
                        if (outDayStart > outTime)
                        {
                            if (wholeDays > 0)
                                wholeDays = wholeDays - 1;
                        }
                        totalFee += wholeDays * dayLimit;

                        // No whole day is left, so the stay is handled by where it lies relative
                        // to the arrival day's boundary inDayStart: wholly before it, straddling
                        // it, within the 24 hours after it, or running past that.
                        if (wholeDays == 0)
                        {
                            if (inTime < inDayStart)
                            {
                                if (outTime < inDayStart)
                                {
                                    //前一天内计算
                                    dayFee = 0;
                                    // Both times fall before the arrival day's boundary, so they
                                    // are moved forward one day relative to it. The same segment
                                    // scan then applies. firstStart shifts them onto the clock of the
                                    // first segment's start.
                                    restMinutes = outTime - inTime;
                                    // Example with the first segment at 08:00 and a stay from
                                    // 06:00 to 07:00 on the same day: the offsets become 1320 and
                                    // 1380. firstStart 480 puts them at minutes 1800 to 1860,
                                    // inside the free 20:00–08:00 segment, whose end 480 was
                                    // raised to 1920.
                                    inTime = inTime + 1440 - inDayStart;
                                    outTime = outTime + 1440 - inDayStart;
                                    for (int i = 0; i < ruleCount; i++)
                                    {
                                        segStart = ruleList[i].STime.Hour * 60 + ruleList[i].STime.Minute;
                                        segEnd = ruleList[i].ETime.Hour * 60 + ruleList[i].ETime.Minute;
                                        if (segStart > segEnd)
                                        {
                                            segEnd += 1440;
                                        }
                                        // Segments are in day order. One that ended before the
                                        // stay starts is skipped, and the scan stops at the first
                                        // that starts after the stay ends.
                                        if (firstStart + inTime > segEnd)
                                        {
                                            continue;
                                        }
                                        if (firstStart + outTime < segStart)
                                        {
                                            break;
                                        }
                                        // The charged minutes are the overlap between the segment
                                        // and the stay: the later of the two starts to the earlier
                                        // of the two ends.
                                        useStart = firstStart + inTime > segStart ? firstStart + inTime : segStart;
                                        useEnd = firstStart + outTime < segEnd ? firstStart + outTime : segEnd;
                                        useMinutes = useEnd - useStart;
                                        // Units are whole unit periods, rounded up when field 4 is
                                        // "0". Each segment is capped at its own MostMoney, and
                                        // the day as a whole at dayLimit. Example: 150 minutes at 1 h
                                        // and 3 per unit with a cap of 8 gives 3 units = 9, held
                                        // to 8.
                                        units = Math.Floor(useMinutes / (ruleList[i].UHour * 60));
                                        if (fullUnit == "0" && useMinutes % (ruleList[i].UHour * 60) > 0) units = units + 1;
                                        dayFee += units * ruleList[i].Money < ruleList[i].MostMoney ? units * ruleList[i].Money : ruleList[i].MostMoney;
                                    }
                                    // The day's total is held to dayLimit before it is added.
                                    totalFee += dayFee < dayLimit ? dayFee : dayLimit;
                                }
                                else
                                {
                                    //计算前一天
                                    dayFee = 0;
                                    // Part of the stay before the boundary. The segments are
                                    // walked backwards from the last one, using up restMinutes.
                                    // Each step moves to where the next segment starts, so gaps
                                    // between segments use time but are not charged.
                                    restMinutes = inDayStart - inTime;
                                    // Example: first segment 08:00, stay 06:00 to 10:00 on the
                                    // same day. The 120 minutes before the boundary are used up
                                    // backward from the last segment here, and the 120 after it
                                    // forward from 08:00 below. useMinutes is the smaller of what
                                    // remains and the segment's length.
                                    for (int i = 0; i < ruleCount; i++)
                                    {
                                        segStart = ruleList[ruleCount - 1 - i].STime.Hour * 60 + ruleList[ruleCount - 1 - i].STime.Minute;
                                        segEnd = ruleList[ruleCount - 1 - i].ETime.Hour * 60 + ruleList[ruleCount - 1 - i].ETime.Minute;
                                        if (segStart > segEnd)
                                        {
                                            segEnd += 1440;
                                        }
                                        useMinutes = restMinutes < segEnd - segStart ? restMinutes : segEnd - segStart;
                                        // A segment starting and ending at 23:59 has no length.
                                        // nextIsFirst then makes the next step measure up to the first
                                        // segment's start.
                                        if (segStart == segEnd && segStart == 1439)
                                        {
                                            nextIsFirst = 1;
                                            step = 0;
                                        }
                                        else
                                        {
                                            if (nextIsFirst == 1)
                                            {
                                                nextStart = ruleList[0].STime.Hour * 60 + ruleList[0].STime.Minute;
                                            }
                                            else
                                            {
                                                // ruleList[ruleCount - i] is the segment just after
                                                // the current one, ruleCount − 1 − i. So nextStart −
                                                // segStart spans this segment plus any gap before
                                                // the next.
                                                nextStart = ruleList[ruleCount - i].STime.Hour * 60 + ruleList[ruleCount - i].STime.Minute;
                                            }
                                            if (segStart > nextStart)
                                            {
                                                nextStart += 1440;
                                            }
                                            step = restMinutes < nextStart - segStart ? restMinutes : nextStart - segStart;
                                            nextIsFirst = 0;
                                        }
                                        restMinutes -= step;
                                        units = Math.Floor(useMinutes / (ruleList[ruleCount - 1 - i].UHour * 60));
                                        if (fullUnit == "0" && useMinutes % (ruleList[ruleCount - 1 - i].UHour * 60) > 0) units = units + 1;
                                        dayFee += units * ruleList[ruleCount - 1 - i].Money < ruleList[ruleCount - 1 - i].MostMoney ? units * ruleList[ruleCount - 1 - i].Money : ruleList[ruleCount - 1 - i].MostMoney;
                                        // The backward walk stops as soon as the remaining minutes
                                        // are used up, so earlier segments are not charged.
                                        if (restMinutes == 0) break;
                                    }
                                    totalFee += dayFee < dayLimit ? dayFee : dayLimit;

                                    //计算第二天
                                    dayFee = 0;
                                    // The time after the boundary is walked forward from the first
                                    // segment. The last segment's next start is the first
                                    // segment's start one day later, so step covers the wrap. A
                                    // segment is charged for the smaller of what remains and its
                                    // own length.
                                    restMinutes = outTime - inDayStart;
                                    for (int i = 0; i < ruleCount; i++)
                                    {
                                        if (i == ruleCount - 1)
                                            nextStart = ruleList[0].STime.Hour * 60 + ruleList[0].STime.Minute + 1440;
                                        else
                                            nextStart = ruleList[i + 1].STime.Hour * 60 + ruleList[i + 1].STime.Minute;
                                        segStart = ruleList[i].STime.Hour * 60 + ruleList[i].STime.Minute;
                                        segEnd = ruleList[i].ETime.Hour * 60 + ruleList[i].ETime.Minute;
                                        if (segStart > segEnd)
                                        {
                                            segEnd += 1440;
                                        }
                                        if (segStart > nextStart)
                                        {
                                            nextStart += 1440;
                                        }
                                        useMinutes = restMinutes < segEnd - segStart ? restMinutes : segEnd - segStart;
                                        step = restMinutes < nextStart - segStart ? restMinutes : nextStart - segStart;
                                        restMinutes = restMinutes - step;
                                        units = Math.Floor(useMinutes / (ruleList[i].UHour * 60));
                                        if (fullUnit == "0" && useMinutes % (ruleList[i].UHour * 60) > 0) units = units + 1;
                                        dayFee += units * ruleList[i].Money < ruleList[i].MostMoney ? units * ruleList[i].Money : ruleList[i].MostMoney;
                                        if (restMinutes == 0) break;
                                    }
                                    totalFee += dayFee < dayLimit ? dayFee : dayLimit;
                                }
                            }
                            else
                            {
                                // Departure within 24 hours of the arrival-day boundary means the
                                // whole stay lies in one charging day and is priced by a single
                                // overlap scan.
                                if (outTime < inDayStart + 1440)
                                {
                                    //当天内计算
                                    dayFee = 0;
                                    // The times are made relative to the boundary. Example: first
                                    // segment 08:00 and a stay from 09:00 to 15:00 give offsets 60
                                    // and 420, which firstStart turns into minutes 540 and 900,
                                    // that is 09:00 and 15:00.
                                    restMinutes = outTime - inTime;
                                    inTime = inTime - inDayStart;
                                    outTime = outTime - inDayStart;
                                    for (int i = 0; i < ruleCount; i++)
                                    {
                                        segStart = ruleList[i].STime.Hour * 60 + ruleList[i].STime.Minute;
                                        segEnd = ruleList[i].ETime.Hour * 60 + ruleList[i].ETime.Minute;
                                        if (segStart > segEnd)
                                        {
                                            segEnd += 1440;
                                        }
                                        if (firstStart + inTime > segEnd)
                                        {
                                            continue;
                                        }
                                        if (firstStart + outTime < segStart)
                                        {
                                            break;
                                        }
                                        useStart = firstStart + inTime > segStart ? firstStart + inTime : segStart;
                                        useEnd = firstStart + outTime < segEnd ? firstStart + outTime : segEnd;
                                        useMinutes = useEnd - useStart;
                                        units = Math.Floor(useMinutes / (ruleList[i].UHour * 60));
                                        if (fullUnit == "0" && useMinutes % (ruleList[i].UHour * 60) > 0) units = units + 1;
                                        dayFee += units * ruleList[i].Money < ruleList[i].MostMoney ? units * ruleList[i].Money : ruleList[i].MostMoney;
                                    }
                                    totalFee += dayFee < dayLimit ? dayFee : dayLimit;
                                }
                                else
                                {
                                    //计算当天
                                    dayFee = 0;
                                    // This is the part of the arrival day from arrival up to the
                                    // next boundary, walked backward from the last segment as
                                    // above.
                                    restMinutes = inDayStart + 1440 - inTime;
                                    for (int i = 0; i < ruleCount; i++)
                                    {
                                        segStart = ruleList[ruleCount - 1 - i].STime.Hour * 60 + ruleList[ruleCount - 1 - i].STime.Minute;
                                        segEnd = ruleList[ruleCount - 1 - i].ETime.Hour * 60 + ruleList[ruleCount - 1 - i].ETime.Minute;
                                        if (segStart > segEnd)
                                        {
                                            segEnd += 1440;
                                        }
                                        useMinutes = restMinutes < segEnd - segStart ? restMinutes : segEnd - segStart;
                                        if (segStart == segEnd && segStart == 1439)
                                        {
                                            nextIsFirst = 1;
                                            step = 0;
                                        }
                                        else
                                        {
                                            if (nextIsFirst == 1)
                                            {
                                                nextStart = ruleList[0].STime.Hour * 60 + ruleList[0].STime.Minute;
                                            }
                                            else
                                            {
                                                nextStart = ruleList[ruleCount - i].STime.Hour * 60 + ruleList[ruleCount - i].STime.Minute;
                                            }
                                            if (segStart > nextStart)
                                            {
                                                nextStart += 1440;
                                            }
                                            step = restMinutes < nextStart - segStart ? restMinutes : nextStart - segStart;
                                            nextIsFirst = 0;
                                        }
                                        restMinutes -= step;
                                        units = Math.Floor(useMinutes / (ruleList[ruleCount - 1 - i].UHour * 60));
                                        if (fullUnit == "0" && useMinutes % (ruleList[ruleCount - 1 - i].UHour * 60) > 0) units = units + 1;
                                        dayFee += units * ruleList[ruleCount - 1 - i].Money < ruleList[ruleCount - 1 - i].MostMoney ? units * ruleList[ruleCount - 1 - i].Money : ruleList[ruleCount - 1 - i].MostMoney;
                                        if (restMinutes == 0) break;
                                    }
                                    totalFee += dayFee < dayLimit ? dayFee : dayLimit;

                                    //计算第二天
                                    dayFee = 0;
                                    // This is the part after the next boundary, 1440 minutes past
                                    // inDayStart, walked forward from the first segment.
                                    restMinutes = outTime - inDayStart - 1440;
                                    for (int i = 0; i < ruleCount; i++)
                                    {
                                        if (i == ruleCount - 1)
                                            nextStart = ruleList[0].STime.Hour * 60 + ruleList[0].STime.Minute + 1440;
                                        else
                                            nextStart = ruleList[i + 1].STime.Hour * 60 + ruleList[i + 1].STime.Minute;
                                        segStart = ruleList[i].STime.Hour * 60 + ruleList[i].STime.Minute;
                                        segEnd = ruleList[i].ETime.Hour * 60 + ruleList[i].ETime.Minute;
                                        if (segStart > segEnd)
                                        {
                                            segEnd += 1440;
                                        }
                                        if (segStart > nextStart)
                                        {
                                            nextStart += 1440;
                                        }
                                        useMinutes = restMinutes < segEnd - segStart ? restMinutes : segEnd - segStart;
                                        step = restMinutes < nextStart - segStart ? restMinutes : nextStart - segStart;
                                        restMinutes = restMinutes - step;
                                        units = Math.Floor(useMinutes / (ruleList[i].UHour * 60));
                                        if (fullUnit == "0" && useMinutes % (ruleList[i].UHour * 60) > 0) units = units + 1;
                                        dayFee += units * ruleList[i].Money < ruleList[i].MostMoney ? units * ruleList[i].Money : ruleList[i].MostMoney;
                                        if (restMinutes == 0) break;
                                    }
                                    totalFee += dayFee < dayLimit ? dayFee : dayLimit;
                                }
                            }
                        }
                        else
                        {
                            //跨多天：计算第一天
                            dayFee = 0;
                            // The stay spans several charging days. The first partial day runs to
                            // the next boundary and the last partial day from the latest boundary
                            // before departure. Example: first segment 08:00, arrival day 1 10:00,
                            // departure day 4 06:00. wholeDays falls from 3 to 1, and both parts
                            // are 1320 minutes, so 1320 + 1440 + 1320 = 4080 minutes, the whole
                            // stay.
                            if (inTime < inDayStart)
                                restMinutes = inDayStart - inTime;
                            else
                                restMinutes = inDayStart + 1440 - inTime;
                            for (int i = 0; i < ruleCount; i++)
                            {
                                segStart = ruleList[ruleCount - 1 - i].STime.Hour * 60 + ruleList[ruleCount - 1 - i].STime.Minute;
                                segEnd = ruleList[ruleCount - 1 - i].ETime.Hour * 60 + ruleList[ruleCount - 1 - i].ETime.Minute;
                                if (segStart > segEnd)
                                {
                                    segEnd += 1440;
                                }
                                useMinutes = restMinutes < segEnd - segStart ? restMinutes : segEnd - segStart;
                                if (segStart == segEnd && segStart == 1439)
                                {
                                    nextIsFirst = 1;
                                    step = 0;
                                }
                                else
                                {
                                    if (nextIsFirst == 1)
                                    {
                                        nextStart = ruleList[0].STime.Hour * 60 + ruleList[0].STime.Minute;
                                    }
                                    else
                                    {
                                        nextStart = ruleList[ruleCount - i].STime.Hour * 60 + ruleList[ruleCount - i].STime.Minute;
                                    }
                                    if (segStart > nextStart)
                                    {
                                        nextStart += 1440;
                                    }
                                    step = restMinutes < nextStart - segStart ? restMinutes : nextStart - segStart;
                                    nextIsFirst = 0;
                                }
                                restMinutes -= step;
                                units = Math.Floor(useMinutes / (ruleList[ruleCount - 1 - i].UHour * 60));
                                if (fullUnit == "0" && useMinutes % (ruleList[ruleCount - 1 - i].UHour * 60) > 0) units = units + 1;
                                dayFee += units * ruleList[ruleCount - 1 - i].Money < ruleList[ruleCount - 1 - i].MostMoney ? units * ruleList[ruleCount - 1 - i].Money : ruleList[ruleCount - 1 - i].MostMoney;
                                if (restMinutes == 0) break;
                            }
                            totalFee += dayFee < dayLimit ? dayFee : dayLimit;

                            //计算最后一天
                            dayFee = 0;
                            // When departure comes before its own day's boundary, the last partial
                            // day starts at the previous boundary, 1440 minutes earlier.
                            if (outDayStart < outTime)
                            {
                                restMinutes = outTime - outDayStart;
                            }
                            else
                            {
                                restMinutes = outTime + 1440 - outDayStart;
                            }
                            for (int i = 0; i < ruleCount; i++)
                            {
                                if (i == ruleCount - 1)
                                    nextStart = ruleList[0].STime.Hour * 60 + ruleList[0].STime.Minute + 1440;
                                else
                                    nextStart = ruleList[i + 1].STime.Hour * 60 + ruleList[i + 1].STime.Minute;
                                segStart = ruleList[i].STime.Hour * 60 + ruleList[i].STime.Minute;
                                segEnd = ruleList[i].ETime.Hour * 60 + ruleList[i].ETime.Minute;
                                if (segStart > segEnd)
                                {
                                    segEnd += 1440;
                                }
                                if (segStart > nextStart)
                                {
                                    nextStart += 1440;
                                }
                                useMinutes = restMinutes < segEnd - segStart ? restMinutes : segEnd - segStart;
                                step = restMinutes < nextStart - segStart ? restMinutes : nextStart - segStart;
                                restMinutes = restMinutes - step;
                                units = Math.Floor(useMinutes / (ruleList[i].UHour * 60));
                                if (fullUnit == "0" && useMinutes % (ruleList[i].UHour * 60) > 0) units = units + 1;
                                dayFee += units * ruleList[i].Money < ruleList[i].MostMoney ? units * ruleList[i].Money : ruleList[i].MostMoney;
                                if (restMinutes == 0) break;
                            }
                            totalFee += dayFee < dayLimit ? dayFee : dayLimit;
                        }
                    }
                    // Period and duration rules count from the start of the stay rather than by
                    // clock. Whole 1440-minute days cost dayLimit each, and the remainder walks
                    // the segments as cumulative ranges. Example: 0–2 h at 5 per hour with cap 8,
                    // and 2–24 h at 2 per hour. A 210-minute stay gives 8 for the first segment
                    // plus 90 minutes, rounded up to 2 units, 4, for the second, so 12 before the
                    // day cap.
                    if (chargeType == "1" || chargeType == "2")//时段；时长
                    {
                        fenzhong = outTime - inTime;
                        wholeDays = fenzhong / 1440;
                        totalFee += wholeDays * dayLimit;
                        restMinutes = fenzhong % 1440;
                        for (int i = 0; i < ruleCount; i++)
                        {
                            segStart = ruleList[i].STime.Hour * 60 + ruleList[i].STime.Minute;
                            segEnd = ruleList[i].ETime.Hour * 60 + ruleList[i].ETime.Minute;
                            // Segments that start at or after the remaining minutes are not
                            // reached, so the walk ends.
                            if (restMinutes <= segStart)
                            {
                                break;
                            }
                            // The remainder ends inside this segment, so only the part from its
                            // start is charged and the walk ends. Segments passed completely are
                            // charged for their full length below.
                            if (restMinutes <= segEnd)
                            {
                                useMinutes = restMinutes - segStart;
                                units = Math.Floor(useMinutes / (ruleList[i].UHour * 60));
                                if (fullUnit == "0" && useMinutes % (ruleList[i].UHour * 60) > 0) units = units + 1;
                                dayFee += units * ruleList[i].Money < ruleList[i].MostMoney ? units * ruleList[i].Money : ruleList[i].MostMoney;
                                break;
                            }
                            useMinutes = segEnd - segStart;
                            units = Math.Floor(useMinutes / (ruleList[i].UHour * 60));
                            if (fullUnit == "0" && useMinutes % (ruleList[i].UHour * 60) > 0) units = units + 1;
                            dayFee += units * ruleList[i].Money < ruleList[i].MostMoney ? units * ruleList[i].Money : ruleList[i].MostMoney;
                        }
                        totalFee += dayFee < dayLimit ? dayFee : dayLimit;
                    }
                }
                // The fee is returned as decimal text. Callers such as JieSuanNew convert it back
                // to a number.
                return totalFee.ToString();
            }
            catch
            {
                return "0";
            }

        }
        /// <summary>
        /// Type.GetType with a name that is not assembly-qualified searches the calling assembly
        /// and mscorlib, so this finds the form's own type by its full name.
        /// </summary>
        public System.Type GetFormName()
        {
            string className = MethodBase.GetCurrentMethod().DeclaringType.FullName;
            return Type.GetType(className);
        }

        #region
        //限值问题
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            xianzhi(sender, e);
        }
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            xianzhi(sender, e);
        }
        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            xianzhi(sender, e);
        }
        private void textBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            xianzhi(sender, e);
        }
        private void textBox5_KeyPress(object sender, KeyPressEventArgs e)
        {
            xianzhi(sender, e);
        }
        private void textBox6_KeyPress(object sender, KeyPressEventArgs e)
        {
            xianzhi(sender, e);
        }
        private void textBox7_KeyPress(object sender, KeyPressEventArgs e)
        {
            xianzhi(sender, e);
        }

        /// <summary>
        /// 设置时间的限值
        /// </summary>
        private void xianzhi(object sender, KeyPressEventArgs e)
        {
            // Only backspace (code 8), '.' and digits are let through. Any other key is replaced
            // by '\0', which cancels it.
            if (!(((e.KeyChar == 8) || (e.KeyChar == '.') || ((e.KeyChar >= '0') && (e.KeyChar <= '9')))))
            {
                e.KeyChar = '\0';
            }
            try
            {
                string temp = ((TextBox)sender).Text;
                if (temp != "")
                {
                    // A '.' is accepted only if the text with the dot added still parses as a
                    // double. So a second dot after "1.5" makes "1.5.", which fails and is
                    // cancelled. A sender that is not a TextBox also lands in the catch and
                    // cancels the key.
                    if (e.KeyChar.ToString() == ".")
                    {
                        string withDot = temp + ".";
                        Convert.ToDouble(withDot);
                    }
                }
            }
            catch
            {
                e.KeyChar = '\0';
            }
        }
        #endregion

        private void rdoChargeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching type sets up the detail editors for that type, but leaves the rows already
            // in dt as they are.
            if (rdoChargeType.SelectedIndex == 0)//分时
            {
                //设置时间类型
                txtStartTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
                txtEndTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
                txtStartTime.Properties.Mask.EditMask = "T";
                txtEndTime.Properties.Mask.EditMask = "T";
                txtStartTime.EditValue = "00:00:00";
                txtEndTime.EditValue = "23:59:59";
                //添加单位
                lblStartTime.Text = "点";
                lblEndTime.Text = "点";

                // Time-of-day rules use clock editors with the long-time mask and defaults of
                // 00:00:00 to 23:59:59. CheckTime treats 23:59:59 as reaching the end of the day.
                // By-day is hidden here, while the over-24-hours and merge options stay available.
                chkChargeAllByDay.Visible = false;
                chkChargeByDays.Visible = true;
                chkMergeSpanTime.Visible = true;//跨段合并
                //规则明细区域功能可用
                foreach (Control control in groupPanel3.Controls)
                {
                    control.Enabled = true;
                }            
            }
            else if (rdoChargeType.SelectedIndex == 1 || rdoChargeType.SelectedIndex == 2)
            {
                // Period and duration rules switch the editors to numeric masks with the range 0
                // to 24 hours, show by-day, and hide merge.
                txtStartTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                txtEndTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                txtStartTime.Properties.Mask.EditMask = "";
                txtEndTime.Properties.Mask.EditMask = "";
                txtStartTime.EditValue = (double)0;
                txtEndTime.EditValue = (double)24; 
                lblStartTime.Text = "小时";
                lblEndTime.Text = "小时";
                chkChargeAllByDay.Visible = true;
                chkChargeByDays.Visible = true;

                chkMergeSpanTime.Visible = false;//跨段合并
                foreach (Control control in groupPanel3.Controls)
                {
                    control.Enabled = true;
                }
            }
            else if(rdoChargeType.SelectedIndex == 3)//按次不需要显示以下控件
            {
                // Per-visit rules hide the day and merge options and disable every control in the
                // detail panel, the grid included. OK_Click then stores its fixed single segment.
                chkChargeByDays.Visible = false;
                chkChargeAllByDay.Visible = false;
                chkMergeSpanTime.Visible = false;

                foreach (Control control in groupPanel3.Controls)
                {
                    control.Enabled = false;
                }
            }
        }
        private void chkChargeAllByDay_CheckedChanged(object sender, EventArgs e)//选中按天
        {
            // By-day switches both units to days and unchecks over-24-hours. Unchecking it
            // switches the units back to hours.
            if (chkChargeAllByDay.Checked)
            {
                lblStartTime.Text = lblEndTime.Text = "天";
                chkChargeByDays.Checked = false;
            }
            else
            {
                lblStartTime.Text = lblEndTime.Text = "小时";
            }
        }
        private void chkChargeByDays_CheckValueChanged(object sender, EventArgs e)
        {
            // Over-24-hours unchecks by-day and merge. Merge unchecks the same two in its own
            // handler, while by-day unchecks only over-24-hours.
            if (chkChargeByDays.Checked)
            {
                chkChargeAllByDay.Checked = false;
                chkMergeSpanTime.Checked = false;
            }
        }
        /// <summary>
        /// 选中跨段合并时，去掉其他选项
        /// </summary>
        private void chkMergeSpanTime_CheckValueChanged(object sender, EventArgs e)
        {
            // Checking merge turns off both day options. Unchecking it changes nothing else.
            if (chkMergeSpanTime.Checked)
            {
                chkChargeAllByDay.Checked = false;
                chkChargeByDays.Checked = false;
            }
        }
        /// <summary>
        /// 根据时间取得已过秒数，时间格式为00:00:00
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns>秒</returns>
        private int GetSeconds(string time)
        {
            // Returns whole seconds from a fixed base time to the given date-time. Example: a time
            // one day and one hour after the base gives 86400 + 3600 = 90000. Times before the
            // base, and text that does not parse, give 0.
            try
            {
                DateTime d1 = System.Convert.ToDateTime("2010-1-1 00:00:00");
                DateTime d2 = System.Convert.ToDateTime(time);

                // A time-only string takes the current date when parsed, so callers pass full
                // date-times for stays.
                if (d2 >= d1)
                {
                    TimeSpan sp = d2 - d1;
                    int day = sp.Days;
                    int hour = sp.Hours;
                    int minute = sp.Minutes;
                    int second = sp.Seconds;
                    return (day * 24 * 60 * 60) + (hour * 60 * 60) + (minute * 60) + second;
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 根据起始时间、结束时间、收费规则编号计算临时车的费用。
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="ChargeRuleID">收费规则编号</param>
        /// <returns>费用</returns>
        public decimal JieSuanNew(string StartTime, string EndTime, int ChargeRuleID)
        {
            // Prices a stay for a rule ID by loading its record and passing it to JieSuan with an
            // empty validity start. An unknown ID gives 0. Because JieSuan returns "0" on any
            // internal error, errors also show up as a zero fee.
            ACS_Parking.Model.tc_chargerule rule = bll_rule.GetModel(ChargeRuleID);
            return rule == null ? 0 : Convert.ToDecimal(JieSuan("", StartTime, EndTime, rule.AllFilesName));
        }


        /// <summary>
        /// 判断时间是否连续，时间相加>=一天
        /// </summary>
        public bool CheckTime()
        {
            // Checks that time-of-day segments add up to one day. It reads the grid's table, which
            // Add, Edit, Delete and EditMessage keep the same as dt. Any end of 00:00:00 makes the
            // check fail at once.
            TimeSpan T = new TimeSpan();
            bool isMaxX = false;
            DataTable dt = gridControl1.DataSource as DataTable;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    //结束时间不能为00:00:00
                    if (dr["EndTime"].ToString() == "00:00:00" || dr["EndTime"].ToString() == "0:00:00")
                    {
                        return false;
                    }
                    //判断是否有结束或开始在23:59:59的
                    if (dr["EndTime"].ToString() == "23:59:59" || dr["StartTime"].ToString() == "23:59:59")
                    {
                        isMaxX = true;
                    }
                    // A segment whose end is not after its start wraps midnight and is counted
                    // with a day added to its end. Equal start and end therefore count as a full
                    // day.
                    if (DateTime.Parse(dr["EndTime"].ToString()) > DateTime.Parse(dr["StartTime"].ToString()))
                    {
                        T += DateTime.Parse(dr["EndTime"].ToString()) - DateTime.Parse(dr["StartTime"].ToString());
                    }
                    else
                    {
                        T += DateTime.Parse(dr["EndTime"].ToString()).AddDays(1) - DateTime.Parse(dr["StartTime"].ToString());
                    }
                }
            }
            // Without a 23:59:59 boundary the total must be at least 24 hours and under 48. For
            // example, 08:00:00–20:00:00 plus 20:00:00–08:00:00 gives 24 hours. With one, the
            // total must be exactly 86399 seconds. For example, 00:00:00–12:00:00 plus
            // 12:00:00–23:59:59 gives 43200 + 43199.
            if ((!isMaxX && T.Days == 1) ||
                (isMaxX && T.TotalSeconds == 86399))//存在23:59:59时，到0:00:00之间差1秒（86399为秒数）
            return true;
            else return false;
        }

        private void Bind_ComBox()
        {
            // The sub-rule choices are the rules with UserType '1'. A placeholder row with ID "-1"
            // is put at the top, and Add_Click and Edit_Click store it as RowName "0".
            DataSet ds = bll_rule.GetList("UserType='1'");
            DataRow row = ds.Tables[0].NewRow();
            row["ChargeRuleID"] = "-1";
            row["ChargeRuleName"] = "请选择";
            ds.Tables[0].Rows.InsertAt(row, 0);
            if (ds != null && ds.Tables.Count > 0)
            {
                // Removing the rule being edited keeps it from being picked as its own sub-rule.
                // The match uses model_rule.ChargeRuleID as a quoted string in the Select filter.
                if (model_rule != null)
                {
                    DataRow[] drRows = ds.Tables[0].Select("ChargeRuleID='" + model_rule.ChargeRuleID + "'");
                    if (drRows != null && drRows.Length > 0)
                    {
                        ds.Tables[0].Rows.Remove(drRows[0]);
                    }
                }
                cmb_ChargeType.DataSource = ds.Tables[0];
                cmb_ChargeType.DisplayMember = "ChargeRuleName";
                cmb_ChargeType.ValueMember = "ChargeRuleID";
            }
        }

        private void dataGridViewX1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }

        private void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // The ChargeRule column is bound to RowName, which holds a sub-rule's ChargeRuleID or
            // "0". Each displayed cell of that column shows the name
            // Get_ChargeruleNameByChargeRuleID returns for that ID. Any exception, such as a
            // non-numeric value, leaves the raw text showing.
            if (e.Column.Name == "ChargeRule")
            {
                try
                {
                    e.DisplayText = bll_rule.Get_ChargeruleNameByChargeRuleID(int.Parse(e.Value.ToString()));
                }
                catch
                { }
            }
        }
    }
}
