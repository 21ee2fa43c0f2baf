// Stand-in for DevExpress WinForms, built on Windows Forms: the grid is a DataGridView showing a
// column per public property of its DataSource's rows; the GridView sorts and hides its columns.
using System.Collections;
using System.ComponentModel;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        object dataSource;

        public GridControl()
        {
            Controls.Add(Table);
        }

        internal DataGridView Table { get; } = new()
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
        };

        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = [];

        /// <summary>
        /// The list itself is kept as it is; the view shows a copy of its rows in its own order.
        /// </summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                MainView?.RefreshData();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public virtual GridControl GridControl { get; set; }

        public abstract void RefreshData();

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        string sortField;
        bool sortDescending;
        readonly HashSet<string> hiddenFields = [];

        public GridOptionsBehavior OptionsBehavior { get; } = new();

        /// <summary>
        /// Raised for a mouse press on the grid, with this view as the sender.
        /// </summary>
        public event MouseEventHandler MouseDown;

        public override GridControl GridControl
        {
            get => base.GridControl;
            set
            {
                base.GridControl = value;
                value.Table.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            }
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            var hit = GridControl.Table.HitTest(point.X, point.Y);
            // This stub reports only a column header or nothing; the DevExpress hit info also
            // tells row cells, indicators and other regions apart.
            return new GridHitInfo
            {
                View = this,
                HitPoint = point,
                HitTest = hit.Type == DataGridViewHitTestType.ColumnHeader ? GridHitTest.Column : GridHitTest.None,
                Column = hit.ColumnIndex >= 0 ? GridControl.Table.Columns[hit.ColumnIndex] : null,
            };
        }

        /// <summary>
        /// Shows the rows of the grid's list, sorted by the chosen column, without its hidden columns.
        /// </summary>
        public override void RefreshData()
        {
            var table = GridControl.Table;
            table.ReadOnly = OptionsBehavior.ReadOnly;
            if (GridControl.DataSource is not IList list)
            {
                table.DataSource = null;
                return;
            }

            // The rows are copied, so a later change to the list shows only after another
            // RefreshData or a new DataSource; DevExpress follows an IBindingList's change events
            // by itself.
            var rows = Array.CreateInstance(ListBindingHelper.GetListItemType(list), list.Count);
            list.CopyTo(rows, 0);
            if (sortField != null)
            {
                var property = TypeDescriptor.GetProperties(rows.GetType().GetElementType())[sortField];
                int sign = sortDescending ? -1 : 1;
                Array.Sort(rows, Comparer<object>.Create((a, b) => sign * Comparer.Default.Compare(property.GetValue(a), property.GetValue(b))));
            }

            table.DataSource = rows;
            foreach (DataGridViewColumn column in table.Columns)
                column.Visible = !hiddenFields.Contains(column.DataPropertyName);
        }

        internal void SortBy(string field, bool descending)
        {
            sortField = field;
            sortDescending = descending;
            RefreshData();
        }

        internal void HideColumn(string field)
        {
            hiddenFields.Add(field);
            RefreshData();
        }
    }

    public class GridOptionsBehavior
    {
        public bool ReadOnly { get; set; }
    }

    /// <summary>
    /// The menu of a column header: sort the rows by that column either way, or hide it.
    /// </summary>
    public class GridViewColumnButtonMenu(GridView view) : DXPopupMenu
    {
        public void Init(GridHitInfo hitInfo)
        {
            string field = hitInfo.Column.DataPropertyName;
            Items.Clear();
            Items.Add(new DXMenuItem(GridLocalizer.GetString(GridStringId.MenuColumnSortAscending), (s, e) => view.SortBy(field, false)));
            Items.Add(new DXMenuItem(GridLocalizer.GetString(GridStringId.MenuColumnSortDescending), (s, e) => view.SortBy(field, true)));
            Items.Add(new DXMenuItem(GridLocalizer.GetString(GridStringId.MenuColumnRemoveColumn), (s, e) => view.HideColumn(field)));
        }

        public void Show(Point point) => Show(view.GridControl, point);
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public GridView View { get; internal set; }
        public Point HitPoint { get; internal set; }
        internal DataGridViewColumn Column { get; set; }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnRemoveColumn }

    public static class GridLocalizer
    {
        /// <summary>
        /// Fixed English texts in this stub; DevExpress takes them from the active localizer.
        /// </summary>
        public static string GetString(GridStringId id) => id switch
        {
            GridStringId.MenuColumnSortAscending => "Sort Ascending",
            GridStringId.MenuColumnSortDescending => "Sort Descending",
            _ => "Hide This Column",
        };
    }
}
