/*
 * Checks where cToastManager places toasts on the primary screen's working area, for each slide
 * type and without animation, and how it restacks them when one closes or another is shown
 * meanwhile. Further tests cover closing by message id or all at once, the maximum toast count and
 * the queue-info form, and how an error raised while sliding a toast in is reported. Each toast is
 * 200 by 60 and is handed to a manager that xUnit builds new for each test.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraraTix;
using Xunit;

public class ToastTests : UiTest
{
    private readonly Rectangle m_work = Screen.PrimaryScreen.WorkingArea;
    private readonly cToastManager m_manager = new cToastManager();

    private frmToastBase Show(long id = 0)
    {
        frmToastBase toast = new frmToastBase();
        toast.Size = new Size(200, 60);
        toast.MessageID = id;
        m_manager.ShowToast(toast);
        return toast;
    }

    [Theory]
    [InlineData(cToastManager.eToastSlideType.BottomUp, false)]
    [InlineData(cToastManager.eToastSlideType.BottomSide, true)]
    [InlineData(cToastManager.eToastSlideType.TopDown, false)]
    [InlineData(cToastManager.eToastSlideType.TopSide, true)]
    public void ToastsStackAtTheWorkingAreasEdge(cToastManager.eToastSlideType slideType, bool animated)
    {
        // DisableAnimation is static, so it is set just for these two toasts and put back to true
        // at once.
        frmToastBase.DisableAnimation = !animated;
        m_manager.ToastSlideType = slideType;
        frmToastBase first = Show(), second = Show();
        frmToastBase.DisableAnimation = true;
        // With animation the second toast has not yet reached its final right edge, 10 inside the
        // working area, when ShowToast returns; without it, it already has.
        Assert.NotEqual(animated, second.Right == m_work.Right - 10);
        Pump(600);

        // Relies on the enum order: the two bottom types come before the two top ones.
        bool bottom = slideType <= cToastManager.eToastSlideType.BottomSide;
        // For a bottom type the first toast's top is 100 above the working area's bottom, for a
        // top type 100 below its top; the second lies 10 further out.
        Assert.Equal(bottom ? m_work.Bottom - 50 - 50 : m_work.Top + 50 + 50, first.Top);
        Assert.Equal(bottom ? first.Top - 10 : first.Top + 10, second.Top);
        Assert.All(new[] { first, second }, toast => Assert.Equal(m_work.Right - 10, toast.Right));
    }

    [Fact]
    public void WithoutAnimationToastsArePlacedAtOnce()
    {
        m_manager.DisableAnimation = true;
        frmToastBase toast = Show();
        Pump(50);
        Assert.True(toast.Visible);
        // Right - 210 is the 200-pixel width plus a 10-pixel margin; Bottom - 100 is the same top
        // as in the stacking test.
        Assert.Equal(new Point(m_work.Right - 210, m_work.Bottom - 100), toast.Location);
    }

    [Fact]
    public void ToastsShowInsideTheirParent()
    {
        Form host = new Form();
        host.Show();
        m_manager.ToastParent = host;
        frmToastBase toast = Show();
        Assert.Same(host, toast.Parent);
        Assert.True(toast.Visible);
    }

    [Fact]
    public void CloseMessageIdClosesOnlyTheFirstToastWithThatId()
    {
        frmToastBase first = Show(5), second = Show(5);
        Show(6);
        Assert.True(m_manager.HasMessageID(6));
        Assert.False(m_manager.HasMessageID(7));

        m_manager.CloseMessageID(5);
        Pump(50);
        Assert.True(first.IsClosing);
        Assert.False(second.IsClosing);
        // Closing by id only marks the first matching toast as closing, so two toasts are still
        // counted.
        Assert.Equal(2, m_manager.FormCount);
    }

    [Fact]
    public void CloseAllToastsClosesThemAsTheMessagesArrive()
    {
        Show();
        Show();
        m_manager.CloseAllToasts();
        // The toasts are still counted right after the call and are gone once messages are pumped.
        Assert.Equal(2, m_manager.FormCount);
        Pump(50);
        Assert.Equal(0, m_manager.FormCount);
    }

    [Fact]
    public void ClosingAToastMovesTheOthersBelowTheStillOpenOnes()
    {
        m_manager.DisableAnimation = true;
        m_manager.HorizOffset = 30;
        frmToastBase first = Show(), second = Show(), third = Show();
        first.Close();
        // After the first closes, the third takes the lowest slot at Bottom - 70 and the second
        // moves 70 above it, one 60-pixel height plus a 10-pixel gap; x is 200 + 30 in from the
        // right.
        Assert.Equal(new Point(m_work.Right - 200 - 30, m_work.Bottom - 70), third.Location);
        Assert.Equal(new Point(m_work.Right - 200 - 30, m_work.Bottom - 140), second.Location);
    }

    [Fact]
    public void AToastShownWhileAnotherClosesStacksPastTheOpenOnes()
    {
        frmToastBase first = Show(), next = null;
        Show();
        first.FormClosing += delegate { next = Show(); };
        first.Close();
        // The toast shown from FormClosing is placed above the toasts that are still open, not in
        // the closing toast's slot.
        Assert.Equal(m_work.Bottom - 60 - 50, next.Top);
    }

    [Fact]
    public void AutoCalcMaxToastsFitsToastsAndGapsInTheWorkingArea()
    {
        m_manager.AutoCalcMaxToasts(90);
        // Each toast takes its height plus a 10-pixel gap, so 90 gives 100 per toast; a 1040-pixel
        // working area fits 10.
        Assert.Equal(m_work.Height / 100, m_manager.MaxToasts);
    }

    [Fact]
    public void TheQueueToastShowsAtMaxToastsAndFollowsDisableAndEnable()
    {
        m_manager.MaxToasts = 2;
        Show();
        Assert.Empty(Application.OpenForms.OfType<frmToastQueueInfo>());
        Show();
        // The queue-info form appears once the second toast reaches MaxToasts.
        frmToastQueueInfo queue = Application.OpenForms.OfType<frmToastQueueInfo>().Single();
        Assert.True(queue.Visible);

        frmToastBase third = Show();
        // With a third toast the queue form sits one toast height plus 10 from the top.
        Assert.Equal(third.Height + 10, queue.Top);

        m_manager.DisableToasts();
        Assert.False(queue.Visible);
        m_manager.EnableToasts();
        Pump(50);
        Assert.Equal(0, m_manager.FormCount);
        // Re-enabling closes the open toasts and moves the queue form to the bottom-right corner,
        // 10 inside the working area.
        Assert.Equal(new Point(m_work.Right - queue.Width - 10, m_work.Bottom - queue.Height - 10), queue.Location);
    }

    [Fact]
    public void AnErrorInTheSlideIsShownInAMessageBox()
    {
        frmToastBase toast = new frmToastBase();
        // A disposed toast makes the slide fail, and the manager shows that error in a message
        // box; the test checks that its text contains "disposed".
        toast.Dispose();
        string message = null;
        WithBox(box => { message = Find<Label>(box, l => l.Text != "").Text; box.Close(); }, () => { m_manager.ShowToast(toast); return 0; });
        Assert.Contains("disposed", message);
    }
}
