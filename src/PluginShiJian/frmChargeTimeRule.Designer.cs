namespace PluginShiJian
{
    partial class frmChargeTimeRule
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkInner = new DevExpress.XtraEditors.CheckEdit();
            this.chkSecondes = new DevExpress.XtraEditors.CheckEdit();
            this.chkMergeSpanTime = new DevExpress.XtraEditors.CheckEdit();
            this.rdoChargeType = new DevExpress.XtraEditors.RadioGroup();
            this.chkChargeAllByDay = new DevExpress.XtraEditors.CheckEdit();
            this.chkChargeByDays = new DevExpress.XtraEditors.CheckEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.groupPanel3 = new DevExpress.XtraEditors.GroupControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ChargeRule = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmb_ChargeType = new System.Windows.Forms.ComboBox();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtChargeMoney = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtEveryHour = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtMaxCharge = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblEndTime = new DevExpress.XtraEditors.LabelControl();
            this.txtEndTime = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lblStartTime = new DevExpress.XtraEditors.LabelControl();
            this.txtStartTime = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.chkFreeTimeCharge = new DevExpress.XtraEditors.CheckEdit();
            this.chkFullCharge = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtAllDayCharge = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtStopTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtChargeRuleName = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSecondes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMergeSpanTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoChargeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChargeAllByDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChargeByDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel3)).BeginInit();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChargeMoney.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEveryHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeTimeCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFullCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAllDayCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStopTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChargeRuleName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 42);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 43;
            this.labelControl1.Text = "规则名称：";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chkInner);
            this.groupControl1.Controls.Add(this.chkSecondes);
            this.groupControl1.Controls.Add(this.chkMergeSpanTime);
            this.groupControl1.Controls.Add(this.rdoChargeType);
            this.groupControl1.Controls.Add(this.chkChargeAllByDay);
            this.groupControl1.Controls.Add(this.chkChargeByDays);
            this.groupControl1.Controls.Add(this.btnSave);
            this.groupControl1.Controls.Add(this.btnDelete);
            this.groupControl1.Controls.Add(this.btnEdit);
            this.groupControl1.Controls.Add(this.btnAdd);
            this.groupControl1.Controls.Add(this.groupPanel3);
            this.groupControl1.Controls.Add(this.chkFreeTimeCharge);
            this.groupControl1.Controls.Add(this.chkFullCharge);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.txtAllDayCharge);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.txtStopTime);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.txtChargeRuleName);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Location = new System.Drawing.Point(4, 3);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(531, 470);
            this.groupControl1.TabIndex = 44;
            this.groupControl1.Text = "收费标准";
            // 
            // chkInner
            // 
            this.chkInner.Location = new System.Drawing.Point(309, 176);
            this.chkInner.Name = "chkInner";
            this.chkInner.Properties.Caption = "内部免费";
            this.chkInner.Size = new System.Drawing.Size(75, 19);
            this.chkInner.TabIndex = 212;
            // 
            // chkSecondes
            // 
            this.chkSecondes.Location = new System.Drawing.Point(192, 175);
            this.chkSecondes.Name = "chkSecondes";
            this.chkSecondes.Properties.Caption = "向上进位(秒)";
            this.chkSecondes.Size = new System.Drawing.Size(95, 19);
            this.chkSecondes.TabIndex = 211;
            // 
            // chkMergeSpanTime
            // 
            this.chkMergeSpanTime.Location = new System.Drawing.Point(97, 174);
            this.chkMergeSpanTime.Name = "chkMergeSpanTime";
            this.chkMergeSpanTime.Properties.Caption = "跨段合并";
            this.chkMergeSpanTime.Size = new System.Drawing.Size(75, 19);
            this.chkMergeSpanTime.TabIndex = 210;
            this.chkMergeSpanTime.CheckedChanged += new System.EventHandler(this.chkMergeSpanTime_CheckValueChanged);
            // 
            // rdoChargeType
            // 
            this.rdoChargeType.Location = new System.Drawing.Point(99, 79);
            this.rdoChargeType.Name = "rdoChargeType";
            this.rdoChargeType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "分时收费"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "时段收费"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "时长收费"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "按次收费")});
            this.rdoChargeType.Size = new System.Drawing.Size(390, 24);
            this.rdoChargeType.TabIndex = 209;
            this.rdoChargeType.SelectedIndexChanged += new System.EventHandler(this.rdoChargeType_SelectedIndexChanged);
            // 
            // chkChargeAllByDay
            // 
            this.chkChargeAllByDay.Location = new System.Drawing.Point(434, 155);
            this.chkChargeAllByDay.Name = "chkChargeAllByDay";
            this.chkChargeAllByDay.Properties.Caption = "按天";
            this.chkChargeAllByDay.Size = new System.Drawing.Size(75, 19);
            this.chkChargeAllByDay.TabIndex = 204;
            this.chkChargeAllByDay.CheckedChanged += new System.EventHandler(this.chkChargeAllByDay_CheckedChanged);
            // 
            // chkChargeByDays
            // 
            this.chkChargeByDays.Location = new System.Drawing.Point(309, 154);
            this.chkChargeByDays.Name = "chkChargeByDays";
            this.chkChargeByDays.Properties.Caption = "超24小时按天收费";
            this.chkChargeByDays.Size = new System.Drawing.Size(129, 19);
            this.chkChargeByDays.TabIndex = 203;
            this.chkChargeByDays.CheckedChanged += new System.EventHandler(this.chkChargeByDays_CheckValueChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(444, 438);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 202;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.OK_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(363, 438);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 201;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(282, 438);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 200;
            this.btnEdit.Text = "修改";
            this.btnEdit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(202, 438);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 199;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.Add_Click);
            // 
            // groupPanel3
            // 
            this.groupPanel3.Controls.Add(this.gridControl1);
            this.groupPanel3.Controls.Add(this.cmb_ChargeType);
            this.groupPanel3.Controls.Add(this.labelControl8);
            this.groupPanel3.Controls.Add(this.labelControl15);
            this.groupPanel3.Controls.Add(this.txtChargeMoney);
            this.groupPanel3.Controls.Add(this.labelControl16);
            this.groupPanel3.Controls.Add(this.labelControl14);
            this.groupPanel3.Controls.Add(this.txtEveryHour);
            this.groupPanel3.Controls.Add(this.labelControl13);
            this.groupPanel3.Controls.Add(this.labelControl11);
            this.groupPanel3.Controls.Add(this.txtMaxCharge);
            this.groupPanel3.Controls.Add(this.labelControl12);
            this.groupPanel3.Controls.Add(this.lblEndTime);
            this.groupPanel3.Controls.Add(this.txtEndTime);
            this.groupPanel3.Controls.Add(this.labelControl9);
            this.groupPanel3.Controls.Add(this.lblStartTime);
            this.groupPanel3.Controls.Add(this.txtStartTime);
            this.groupPanel3.Controls.Add(this.labelControl7);
            this.groupPanel3.Location = new System.Drawing.Point(5, 199);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(521, 233);
            this.groupPanel3.TabIndex = 198;
            this.groupPanel3.Text = "规则明细";
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(3, 102);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(514, 127);
            this.gridControl1.TabIndex = 210;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.Click += new System.EventHandler(this.gridControl1_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.ChargeRule});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.RowHeight = 25;
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "行号";
            this.gridColumn1.FieldName = "RowName";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "开始时间";
            this.gridColumn2.FieldName = "StartTime";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 105;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "结束时间";
            this.gridColumn3.FieldName = "EndTime";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "单位时间";
            this.gridColumn4.FieldName = "Times";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            this.gridColumn4.Width = 106;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "金额";
            this.gridColumn5.FieldName = "Money";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            this.gridColumn5.Width = 105;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "最大限额";
            this.gridColumn6.FieldName = "MostMoney";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 4;
            this.gridColumn6.Width = 109;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "保存金额";
            this.gridColumn7.FieldName = "SaveMoney";
            this.gridColumn7.Name = "gridColumn7";
            // 
            // ChargeRule
            // 
            this.ChargeRule.Caption = "子收费规则";
            this.ChargeRule.FieldName = "RowName";
            this.ChargeRule.Name = "ChargeRule";
            this.ChargeRule.Visible = true;
            this.ChargeRule.VisibleIndex = 5;
            // 
            // cmb_ChargeType
            // 
            this.cmb_ChargeType.FormattingEnabled = true;
            this.cmb_ChargeType.Location = new System.Drawing.Point(418, 67);
            this.cmb_ChargeType.Name = "cmb_ChargeType";
            this.cmb_ChargeType.Size = new System.Drawing.Size(95, 22);
            this.cmb_ChargeType.TabIndex = 209;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(365, 72);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(48, 14);
            this.labelControl8.TabIndex = 207;
            this.labelControl8.Text = "子规则：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(322, 73);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(12, 14);
            this.labelControl15.TabIndex = 204;
            this.labelControl15.Text = "元";
            // 
            // txtChargeMoney
            // 
            this.txtChargeMoney.Location = new System.Drawing.Point(251, 70);
            this.txtChargeMoney.Name = "txtChargeMoney";
            this.txtChargeMoney.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtChargeMoney.Size = new System.Drawing.Size(65, 21);
            this.txtChargeMoney.TabIndex = 203;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(209, 73);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(36, 14);
            this.labelControl16.TabIndex = 202;
            this.labelControl16.Text = "收费：";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(165, 73);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(24, 14);
            this.labelControl14.TabIndex = 201;
            this.labelControl14.Text = "小时";
            // 
            // txtEveryHour
            // 
            this.txtEveryHour.Location = new System.Drawing.Point(93, 67);
            this.txtEveryHour.Name = "txtEveryHour";
            this.txtEveryHour.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtEveryHour.Size = new System.Drawing.Size(65, 21);
            this.txtEveryHour.TabIndex = 200;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(59, 70);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(24, 14);
            this.labelControl13.TabIndex = 199;
            this.labelControl13.Text = "每：";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(491, 41);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(12, 14);
            this.labelControl11.TabIndex = 198;
            this.labelControl11.Text = "元";
            // 
            // txtMaxCharge
            // 
            this.txtMaxCharge.Location = new System.Drawing.Point(419, 34);
            this.txtMaxCharge.Name = "txtMaxCharge";
            this.txtMaxCharge.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtMaxCharge.Size = new System.Drawing.Size(65, 21);
            this.txtMaxCharge.TabIndex = 197;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(353, 37);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(60, 14);
            this.labelControl12.TabIndex = 196;
            this.labelControl12.Text = "最多收费：";
            // 
            // lblEndTime
            // 
            this.lblEndTime.Location = new System.Drawing.Point(322, 37);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(12, 14);
            this.lblEndTime.TabIndex = 49;
            this.lblEndTime.Text = "点";
            // 
            // txtEndTime
            // 
            this.txtEndTime.EditValue = new System.DateTime(2015, 1, 29, 0, 0, 0, 0);
            this.txtEndTime.Location = new System.Drawing.Point(251, 34);
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Size = new System.Drawing.Size(65, 21);
            this.txtEndTime.TabIndex = 48;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(209, 36);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(8, 14);
            this.labelControl9.TabIndex = 47;
            this.labelControl9.Text = "--";
            // 
            // lblStartTime
            // 
            this.lblStartTime.Location = new System.Drawing.Point(165, 36);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(12, 14);
            this.lblStartTime.TabIndex = 46;
            this.lblStartTime.Text = "点";
            // 
            // txtStartTime
            // 
            this.txtStartTime.EditValue = new System.DateTime(2015, 1, 29, 0, 0, 0, 0);
            this.txtStartTime.Location = new System.Drawing.Point(94, 32);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new System.Drawing.Size(65, 21);
            this.txtStartTime.TabIndex = 45;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(59, 36);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(24, 14);
            this.labelControl7.TabIndex = 44;
            this.labelControl7.Text = "从：";
            // 
            // chkFreeTimeCharge
            // 
            this.chkFreeTimeCharge.Location = new System.Drawing.Point(192, 153);
            this.chkFreeTimeCharge.Name = "chkFreeTimeCharge";
            this.chkFreeTimeCharge.Properties.Caption = "免费时间收费";
            this.chkFreeTimeCharge.Size = new System.Drawing.Size(129, 19);
            this.chkFreeTimeCharge.TabIndex = 197;
            // 
            // chkFullCharge
            // 
            this.chkFullCharge.Location = new System.Drawing.Point(97, 153);
            this.chkFullCharge.Name = "chkFullCharge";
            this.chkFullCharge.Properties.Caption = "足时收费";
            this.chkFullCharge.Size = new System.Drawing.Size(75, 19);
            this.chkFullCharge.TabIndex = 196;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(496, 122);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 195;
            this.labelControl6.Text = "元";
            // 
            // txtAllDayCharge
            // 
            this.txtAllDayCharge.Location = new System.Drawing.Point(401, 119);
            this.txtAllDayCharge.Name = "txtAllDayCharge";
            this.txtAllDayCharge.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAllDayCharge.Size = new System.Drawing.Size(88, 21);
            this.txtAllDayCharge.TabIndex = 194;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(335, 122);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(48, 14);
            this.labelControl5.TabIndex = 193;
            this.labelControl5.Text = "总限额：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(196, 122);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 192;
            this.labelControl4.Text = "分钟不收费";
            // 
            // txtStopTime
            // 
            this.txtStopTime.Location = new System.Drawing.Point(99, 119);
            this.txtStopTime.Name = "txtStopTime";
            this.txtStopTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtStopTime.Size = new System.Drawing.Size(88, 21);
            this.txtStopTime.TabIndex = 191;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(28, 120);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 190;
            this.labelControl3.Text = "停车时间：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(28, 80);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 188;
            this.labelControl2.Text = "规则类型：";
            // 
            // txtChargeRuleName
            // 
            this.txtChargeRuleName.Location = new System.Drawing.Point(99, 39);
            this.txtChargeRuleName.Name = "txtChargeRuleName";
            this.txtChargeRuleName.Size = new System.Drawing.Size(390, 21);
            this.txtChargeRuleName.TabIndex = 187;
            // 
            // frmChargeTimeRule
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 482);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChargeTimeRule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "时间收费";
            this.Load += new System.EventHandler(this.ShiJianPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSecondes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMergeSpanTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoChargeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChargeAllByDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChargeByDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel3)).EndInit();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChargeMoney.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEveryHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeTimeCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFullCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAllDayCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStopTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChargeRuleName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public string ShiDuan = "";//时段信息
        public string RowNumName = "";//子规则编号
        public int RowsNumSno = 0;//自动获取行号
        public System.Data.DataTable dt = null;
        public string Stutas = "OK";
        char ZUShi = '0';//足时收费  
        public int TType = 0;//收费类型
        decimal SaveOneDayMoney = 0;//全天限额收费
        decimal SaveOneTimeMoney = 0; //每段限额收费
        char RemitParkTime = '0'; //停车不收费时间
        string ChargeRuleID = "0"; //收费规则编号
        ACS_Parking.BLL.tc_chargerule bll_rule = new ACS_Parking.BLL.tc_chargerule();//收费规则

        char CqByDays = '0';//超24小时按天收费
        char AllByDays = '0';  //按天收费
        ACS_Parking.Model.tc_chargerule model_rule = new ACS_Parking.Model.tc_chargerule();//收费规则编辑
        char MergeSpanTime = '0';//跨段合并
        char Secondes = '0';//向上进位(秒)
        char Inner = '0'; //内部免费
        DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit txtChargeRuleName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtAllDayCharge;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtStopTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupPanel3;
        private DevExpress.XtraEditors.CheckEdit chkFreeTimeCharge;
        private DevExpress.XtraEditors.CheckEdit chkFullCharge;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtChargeMoney;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit txtEveryHour;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit txtMaxCharge;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblEndTime;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl lblStartTime;
        private DevExpress.XtraEditors.TimeEdit txtStartTime;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.CheckEdit chkChargeAllByDay;
        private DevExpress.XtraEditors.CheckEdit chkChargeByDays;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.ComboBox cmb_ChargeType;
        private DevExpress.XtraEditors.RadioGroup rdoChargeType;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn ChargeRule;
        private DevExpress.XtraEditors.CheckEdit chkMergeSpanTime;
        private DevExpress.XtraEditors.TimeEdit txtEndTime;
        private DevExpress.XtraEditors.CheckEdit chkInner;
        private DevExpress.XtraEditors.CheckEdit chkSecondes;
    }
}
