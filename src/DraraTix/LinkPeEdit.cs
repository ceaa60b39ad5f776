using DevExpress.XtraEditors;

namespace DraraTix
{
    /// <summary>
    /// A link edit; cMisc.FixReadOnlyColors gives it its read-only and hyperlink colours.
    /// </summary>
    public class LinkPeEdit : BaseEdit
    {
    }
}
