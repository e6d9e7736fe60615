/*
 * Renders an indent cell that reports itself as a leaf and may show the row's node image.
 * CreateControlHierarchy builds the image, wrapped in a hyperlink in accessible, enabled
 * rendering, and PrepareControlHierarchy then assigns the image, its CSS class and the link URL.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeList.Rendering;
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListLeafCell : TreeListTreeLineCell {
		/// <summary>
		/// Stays null when the row has no node image, so PrepareControlHierarchy skips the image
		/// steps.
		/// </summary>
		Image imageControl;
		/// <summary>
		/// Set only in accessible, enabled rendering; otherwise the image is added to the cell
		/// directly.
		/// </summary>
		HyperLink link;
		public TreeListLeafCell(TreeListRenderHelper helper, int rowIndex, TreeListRowIndentType indent)
			: base(helper, rowIndex, indent) {
		}
		protected override bool IsLeaf { get { return true; } }
		protected bool Accessible { get { return RenderHelper.TreeList.IsAccessibilityCompliantRender(); } }
		protected override void CreateControlHierarchy() {
			if(RenderHelper.HasNodeImage(RowInfo)) {
				imageControl = RenderUtils.CreateImage();
				if(Accessible && RenderHelper.IsEnabled) {
					link = RenderUtils.CreateHyperLink();
					Controls.Add(link);
					link.Controls.Add(imageControl);
				} else
					Controls.Add(imageControl);
			}
		}
		protected override void PrepareControlHierarchy() {
			base.PrepareControlHierarchy();
			if(imageControl != null) {
				RenderHelper.GetNodeImage(RowInfo).AssignToControl(imageControl, DesignMode);
				if(!RenderHelper.TreeList.IsAccessibilityCompliantRender() && RenderHelper.IsEnabled) {
					// An expanded row gets "dxtl__Collapse", a collapsed one "dxtl__Expand"; it is
					// appended to the image's existing classes.
					string cssClass = RowInfo.Expanded ? "dxtl__Collapse" : "dxtl__Expand";
					imageControl.CssClass = RenderUtils.CombineCssClasses(imageControl.CssClass, cssClass);
				}
			}
			if(link != null)
				link.NavigateUrl = RenderHelper.GetToggleExpansionUrl(RowInfo);
		}
	}
}
