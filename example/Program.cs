/*
 * Builds one window in code and runs it. It holds a caption bar docked at the top, a group box
 * with two labels and a read-only link edit, a tag edit, a grid bound to a three-row in-memory
 * table, and two buttons. Every control is created, configured and added to the form before
 * Application.Run. The two click handlers reach the toast manager and the answer label through
 * variables captured from Main.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DraraTix;

/// <summary>
/// One form that shows the library's controls and dialogs at work.
/// </summary>
static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on its UI thread, for example for the
    /// clipboard and drag and drop.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Form form = new Form { Text = "DraraTix example", ClientSize = new Size(560, 420) };

        CaptionBar caption = new CaptionBar { Text = "Network places", Dock = DockStyle.Top, Height = 40 };
        form.Controls.Add(caption);
        caption.LookAndFeel.SetSkinStyle("Office");

        // The caption bar is docked 40 pixels high at the top, so the controls below it are placed
        // from y = 50.
        GroupPanel group = new GroupPanel { Text = "Contact", Location = new Point(10, 50), Size = new Size(260, 120) };
        group.Controls.Add(new TransLabel { Text = "Web site:", Location = new Point(10, 30), AutoSize = true });
        group.Controls.Add(new TransLinkLabel { Text = "Visit us", Location = new Point(10, 55), AutoSize = true });
        LinkPeEdit site = new LinkPeEdit { EditValue = "http://www.example.org", Location = new Point(80, 28), Size = new Size(170, 22) };
        site.Properties.ReadOnly = true;
        group.Controls.Add(site);
        cMisc.FixReadOnlyColors(new StyleController(), site);
        form.Controls.Add(group);

        TagListEdit tags = new TagListEdit { EditValue = "Tags", Location = new Point(280, 50), Size = new Size(270, 24) };
        foreach (string tag in new[] { "red", "green", "blue" })
            tags.Tags.Add(new EditorButton { Caption = tag });
        // The combo button is added after the three captioned ones, so it is the last entry in
        // Tags.
        tags.Tags.Add(new EditorButton(ButtonPredefines.Combo));
        form.Controls.Add(tags);

        DataTable people = new DataTable();
        people.Columns.Add("Id", typeof(int));
        people.Columns.Add("Name", typeof(string));
        people.Columns.Add("Active", typeof(bool));
        people.Rows.Add(1, "Ann", true);
        people.Rows.Add(2, "Bo", false);
        people.Rows.Add(3, "Cy", true);
        GridControl grid = new GridControl { DataSource = people, Location = new Point(10, 180), Size = new Size(540, 100) };
        cGrid.SetupView(grid.MainView, people);
        form.Controls.Add(grid);

        // One manager is created here and shared by every click of the toast button.
        cToastManager toasts = new cToastManager();
        Button toast = new Button { Text = "Show toast", Location = new Point(10, 300), Width = 120 };
        toast.Click += delegate
        {
            // A new form is built on each click, and its size and colour are set before it reaches
            // ShowToast; its label carries the time of that click.
            frmToastBase frm = new frmToastBase { Size = new Size(240, 60), BackColor = Color.LightSteelBlue };
            frm.Controls.Add(new Label { Text = "Saved at " + DateTime.Now.ToLongTimeString(), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            toasts.ShowToast(frm);
        };
        form.Controls.Add(toast);

        // The answer label stays empty until the first question is answered.
        Label answer = new Label { Location = new Point(280, 305), AutoSize = true };
        Button ask = new Button { Text = "Ask a question", Location = new Point(140, 300), Width = 120 };
        ask.Click += delegate { answer.Text = cMessages.QuestionBox("Do you like it?") ? "You said yes." : "You said no."; };
        form.Controls.Add(ask);
        form.Controls.Add(answer);

        Application.Run(form);
    }
}
