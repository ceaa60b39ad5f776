// Stand-in for DevExpress: namespaces that DraraTix imports but takes nothing from.
namespace DevExpress.XtraEditors.Mask { internal class MaskNamespace { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { internal class ViewInfoNamespace { } }
