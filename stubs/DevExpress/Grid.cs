// Stand-in for DevExpress XtraGrid: a grid whose one view works on a DataTable data source, with
// only the members that DraraTix calls, painted as a plain table.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control
    {
        private object m_dataSource;

        public GridControl()
        {
            MainView = new GridView(this);
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; Invalidate(); }
        }

        public GridView MainView { get; private set; }
        public GridView FocusedView { get { return MainView; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            const int width = 110, height = 20;
            for (int c = 0; c < MainView.Columns.Count; c++)
            {
                GridColumn column = MainView.Columns[c];
                Rectangle cell = new Rectangle(c * width, 0, width, height);
                ControlPaint.DrawButton(e.Graphics, cell, ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, column.Caption, Font, cell, ForeColor);
                for (int r = 0; r < MainView.RowCount; r++)
                {
                    cell.Y += height;
                    object value = MainView.GetDataRow(r)[column.FieldName];
                    if (r == MainView.FocusedRowHandle) e.Graphics.FillRectangle(SystemBrushes.Highlight, cell);
                    if (column.ColumnEdit is RepositoryItemCheckEdit)
                        ControlPaint.DrawCheckBox(e.Graphics, cell.X + 4, cell.Y + 3, 14, 14, true.Equals(value) ? ButtonState.Checked : ButtonState.Normal);
                    else
                        TextRenderer.DrawText(e.Graphics, Convert.ToString(value), Font, cell, r == MainView.FocusedRowHandle ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowObjectCustomDrawEventArgs : EventArgs
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public GridOptionsBehavior() { Editable = true; }
        public bool Editable { get; set; }
    }

    public class FooterCellCustomDrawEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Rows are the rows of the grid's DataTable, row handles their indexes. EditingValue is the
    /// pending value of the focused cell's editor, which PostEditor writes into the row's edit
    /// and UpdateCurrentRow ends.
    /// </summary>
    public class GridView
    {
        /// <summary>
        /// Columns starts empty and is never filled here, so nothing is painted until columns are
        /// added. The real grid creates columns for the source's fields when its view has none.
        /// </summary>
        private readonly List<GridColumn> m_columns = new List<GridColumn>();
        private readonly GridOptionsBehavior m_optionsBehavior = new GridOptionsBehavior();
        private readonly List<int> m_selectedRows = new List<int>();
        private object m_editingValue;
        private bool m_editing;

        public GridView(GridControl grid)
        {
            GridControl = grid;
        }

        public GridControl GridControl { get; private set; }
        public List<GridColumn> Columns { get { return m_columns; } }
        public GridOptionsBehavior OptionsBehavior { get { return m_optionsBehavior; } }
        public int FocusedRowHandle { get; set; }
        public GridColumn FocusedColumn { get; set; }

        /// <summary>
        /// Only a DataTable source counts here; a DataView, a list or any other source gives no
        /// rows, while the real grid binds to any IList or IListSource.
        /// </summary>
        public int RowCount
        {
            get
            {
                DataTable table = GridControl.DataSource as DataTable;
                return table == null ? 0 : table.Rows.Count;
            }
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount ? ((DataTable)GridControl.DataSource).Rows[rowHandle] : null;
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        public int SelectedRowsCount { get { return m_selectedRows.Count; } }

        public int[] GetSelectedRows()
        {
            return m_selectedRows.ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (!m_selectedRows.Contains(rowHandle)) m_selectedRows.Add(rowHandle);
        }

        public object EditingValue
        {
            get { return m_editingValue; }
            set { m_editingValue = value; m_editing = OptionsBehavior.Editable; }
        }

        public void PostEditor()
        {
            DataRow row = GetFocusedDataRow();
            if (!m_editing || row == null || FocusedColumn == null) return;
            row.BeginEdit();
            row[FocusedColumn.FieldName] = m_editingValue;
            m_editing = false;
        }

        public void UpdateCurrentRow()
        {
            DataRow row = GetFocusedDataRow();
            if (row != null) row.EndEdit();
        }
    }
}
