/*
 * SaveViewInfo must run before the reload and LoadViewInfo after it. The two share only the stored
 * key value, so one instance can serve repeated reloads.
 */
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DraraTix
{
    /// <summary>
    /// Keeps a grid's focused row across a reload of its data, by the row's KeyField value.
    /// </summary>
    public class GridControlState
    {
        private GridControl m_grid;
        private string m_keyField;
        private object m_keyValue;

        public GridControlState(GridControl aGridControl, string KeyField)
        {
            m_grid = aGridControl;
            m_keyField = KeyField;
        }

        public void SaveViewInfo()
        {
            DataRow row = m_grid.MainView.GetFocusedDataRow();
            // With no focused row the stored key is null, and LoadViewInfo then matches no row.
            m_keyValue = row == null ? null : row[m_keyField];
        }

        public void LoadViewInfo()
        {
            GridView view = m_grid.MainView;
            for (int i = 0; i < view.RowCount; i++)
            {
                // Equals compares type as well as value, so a saved int 3 matches only an int 3,
                // not a long 3. When nothing matches, the focus is left where it is.
                if (view.GetDataRow(i)[m_keyField].Equals(m_keyValue))
                {
                    view.FocusedRowHandle = i;
                    return;
                }
            }
        }
    }
}
