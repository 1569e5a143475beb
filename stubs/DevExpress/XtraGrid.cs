// Stand-in for DevExpress.XtraGrid (no registry here serves DevExpress): a grid control on a
// Windows Forms DataGridView and the grid view the rule form and its designer configure, with only
// the members they call. It shows the view's visible columns in VisibleIndex order, never sorts,
// and its focused row is the current row of the DataGridView, the one clicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// Imitates the DevExpress grid. The designer fills a GridView with columns and options, and
    /// GridControl.EndInit turns the visible ones into DataGridView columns. Each cell's text then
    /// passes through the view's CustomColumnDisplayText event.
    /// </summary>
    public class GridColumn
    {
        public GridColumn()
        {
            Width = 75;
        }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
        }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public GridOptionsBehavior() { Editable = true; }
        public bool Editable { get; set; }
    }

    public class GridOptionsCustomization
    {
        public GridOptionsCustomization() { AllowColumnMoving = AllowFilter = AllowSort = true; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowFilter { get; set; }
        public bool AllowSort { get; set; }
    }

    public class GridOptionsMenu
    {
        public GridOptionsMenu() { EnableColumnMenu = true; }
        public bool EnableColumnMenu { get; set; }
    }

    public class GridOptionsView
    {
        public GridOptionsView() { ShowGroupPanel = ShowIndicator = true; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
    }

    public class GridView : BaseView
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
        private readonly GridOptionsView optionsView = new GridOptionsView();

        public GridView()
        {
            RowHeight = -1;
        }
        public List<GridColumn> Columns { get { return columns; } }
        public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }
        public GridOptionsView OptionsView { get { return optionsView; } }
        public int RowHeight { get; set; }
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public int RowCount { get { return GridControl.Rows.Count; } }

        public DataRow GetFocusedDataRow()
        {
            DataRowView row = GridControl.CurrentRow == null ? null : GridControl.CurrentRow.DataBoundItem as DataRowView;
            return row == null ? null : row.Row;
        }

        /// <summary>
        /// The focused row's index in the bound table, -1 when no row is focused.
        /// </summary>
        public int GetFocusedDataSourceRowIndex()
        {
            DataRow row = GetFocusedDataRow();
            return row == null ? -1 : row.Table.Rows.IndexOf(row);
        }

        internal string GetDisplayText(GridColumn column, object value)
        {
            CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, value, Convert.ToString(value));
            if (CustomColumnDisplayText != null) CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView, ISupportInitialize
    {
        private readonly List<BaseView> viewCollection = new List<BaseView>();

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get { return viewCollection; } }

        void ISupportInitialize.BeginInit() { }

        /// <summary>
        /// Once the designer has set up the main view, its visible columns are laid out.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            AddColumns();
        }

        private void AddColumns()
        {
            GridView view = (GridView)MainView;
            // The view's options are read only here, at EndInit, so changing them later has no
            // effect, unlike DevExpress, where they apply at once. ShowGroupPanel,
            // EnableColumnMenu, AllowFilter and AllowSort are never read, so the stub shows no
            // group panel, column menu or filter, which DevExpress shows by default.
            ReadOnly = !view.OptionsBehavior.Editable;
            AllowUserToOrderColumns = view.OptionsCustomization.AllowColumnMoving;
            RowHeadersVisible = view.OptionsView.ShowIndicator;
            if (view.RowHeight > 0) RowTemplate.Height = view.RowHeight;
            foreach (GridColumn column in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewTextBoxColumn shown = new DataGridViewTextBoxColumn();
                shown.Name = column.Name;
                shown.HeaderText = column.Caption;
                shown.DataPropertyName = column.FieldName;
                shown.FillWeight = column.Width;
                shown.SortMode = DataGridViewColumnSortMode.NotSortable;
                shown.Tag = column;
                Columns.Add(shown);
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            e.Value = ((GridView)MainView).GetDisplayText((GridColumn)Columns[e.ColumnIndex].Tag, e.Value);
            e.FormattingApplied = true;
            base.OnCellFormatting(e);
        }
    }
}
