/*
 * Exercises the cGrid helpers on a GridControl whose main view is bound to a three-row DataTable
 * built in the constructor. The tests cover view setup and column configuration, required-column
 * validation, finding the grid around a control, restoring focus after a reload, posting a pending
 * edit from the active form, and repairing an empty selection. xUnit builds a new instance, and
 * with it a new grid and table, for each test.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DraraTix;
using Xunit;

public class GridTests : UiTest
{
    private readonly GridControl m_grid = new GridControl();
    private GridView View { get { return m_grid.MainView; } }

    /// <summary>
    /// Builds one row per id: Name is "Person " plus the id, except for id 2, which gets an empty
    /// string; Active is true for odd ids. People(1, 2, 3) gives "Person 1", "", "Person 3" with
    /// Active true, false, true.
    /// </summary>
    private static DataTable People(params int[] ids)
    {
        DataTable table = new DataTable();
        table.Columns.Add("Id", typeof(int));
        // AllowDBNull false marks Name as required, and its empty value for id 2 is what
        // ValidateColumns must report.
        table.Columns.Add("Name", typeof(string)).AllowDBNull = false;
        table.Columns.Add("Active", typeof(bool));
        foreach (int id in ids)
            table.Rows.Add(id, id == 2 ? "" : "Person " + id, id % 2 == 1);
        return table;
    }

    public GridTests()
    {
        m_grid.DataSource = People(1, 2, 3);
    }

    [Fact]
    public void SetupViewMakesTheViewReadOnlyWithAColumnForEachDataColumn()
    {
        // The delegate maps each column name to its caption, so ToUpper yields ID, NAME and
        // ACTIVE.
        cGrid.SetupView(View, (DataTable)m_grid.DataSource, name => name.ToUpper());
        Assert.False(View.OptionsBehavior.Editable);
        Assert.Equal(new[] { "ID", "NAME", "ACTIVE" }, View.Columns.Select(c => c.Caption).ToArray());
        // Only the bool column gets a check-box editor; the string column keeps none.
        Assert.IsType<RepositoryItemCheckEdit>(View.Columns[2].ColumnEdit);
        Assert.Null(View.Columns[1].ColumnEdit);

        GridView other = new GridControl().MainView;
        cGrid.ConfigureViewColumns(other, (DataTable)m_grid.DataSource);
        // Configuring the same view twice must not add columns a second time. Without a caption
        // delegate the caption is the column's own name, and the bool column uses the same
        // check-box item instance as the first view.
        cGrid.ConfigureViewColumns(other, (DataTable)m_grid.DataSource);
        Assert.Equal(3, other.Columns.Count);
        Assert.Equal("Id", other.Columns[0].Caption);
        Assert.Same(View.Columns[2].ColumnEdit, other.Columns[2].ColumnEdit);

        cGrid.SetupViewForEditing(View);
        Assert.True(View.OptionsBehavior.Editable);
    }

    [Fact]
    public void ValidateColumnsMarksRequiredColumnsWithoutAValue()
    {
        DataTable table = (DataTable)m_grid.DataSource;
        // Row handle 1 is the row for id 2, the one with an empty Name.
        View.FocusedRowHandle = 1;
        cGrid.ValidateColumns(View, table, name => "Full " + name);
        // The message is the column's caption followed by " is required"; a column with a value
        // gets the empty string, which is what GetColumnError returns when a row has no error.
        Assert.Equal("Full Name is required", table.Rows[1].GetColumnError("Name"));
        Assert.Equal("", table.Rows[1].GetColumnError("Id"));

        table.Rows[1]["Name"] = "Bo";
        // Once Name has a value, validating again clears the row's errors.
        cGrid.ValidateColumns(View, table);
        Assert.False(table.Rows[1].HasErrors);
    }

    [Fact]
    public void GetGridParentFindsTheGridAroundAControl()
    {
        TextBox inside = new TextBox();
        m_grid.Controls.Add(inside);
        Assert.Same(m_grid, cGrid.GetGridParent(inside));
        // A grid passed itself counts as its own grid parent, and a control outside any grid gives
        // null.
        Assert.Same(m_grid, cGrid.GetGridParent(m_grid));
        Assert.Null(cGrid.GetGridParent(new TextBox()));
    }

    [Fact]
    public void TheRefreshHelperRefocusesTheSameRowAfterAReload()
    {
        View.FocusedRowHandle = 1;
        GridControlState state = cGrid.GetRefreshHelper(m_grid, "Id");
        state.SaveViewInfo();
        // Before the reload handle 1 held Id 2; in the new order 3, 1, 4, 2 that row is at index
        // 3, so the saved key value "Id" must bring focus to handle 3.
        m_grid.DataSource = People(3, 1, 4, 2);
        state.LoadViewInfo();
        Assert.Equal(3, View.FocusedRowHandle);
    }

    [Fact]
    public void PostActiveControlPostsThePendingEditOfTheActiveGrid()
    {
        Form form = new Form();
        TextBox editor = new TextBox();
        m_grid.Controls.Add(editor);
        form.Controls.Add(m_grid);
        form.Show();
        // The editor lives inside the grid, so the grid is the container of the form's active
        // control.
        form.ActiveControl = editor;
        View.FocusedRowHandle = 2;
        cGrid.ConfigureViewColumns(View, (DataTable)m_grid.DataSource);
        View.FocusedColumn = View.Columns[1];
        // Sets a pending edit of the Name cell on row handle 2, which holds Id 3.
        View.EditingValue = "Cy";

        cGrid.PostActiveControl(form);
        DataRow row = View.GetDataRow(2);
        Assert.Equal("Cy", row["Name"]);
        // No Proposed version means the row edit was ended, not only that the value was put into
        // the row.
        Assert.False(row.HasVersion(DataRowVersion.Proposed));
    }

    [Fact]
    public void FixSelectedRowsSelectsTheFocusedRowWhenNoneIs()
    {
        View.FocusedRowHandle = 2;
        cGrid.FixSelectedRows(View);
        Assert.Equal(new[] { 2 }, View.GetSelectedRows());
        View.FocusedRowHandle = 0;
        // Once a row is selected, moving the focus elsewhere and calling again keeps the existing
        // selection.
        cGrid.FixSelectedRows(View);
        Assert.Equal(new[] { 2 }, View.GetSelectedRows());
    }
}
