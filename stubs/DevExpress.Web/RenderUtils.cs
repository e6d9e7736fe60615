// Stand-in for the web suite's render utilities.
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxClasses.Internal {
	public static class RenderUtils {
		public static Image CreateImage() { return new Image(); }
		public static HyperLink CreateHyperLink() { return new HyperLink(); }
		public static string CombineCssClasses(string first, string second) {
			if(string.IsNullOrEmpty(first)) return second;
			if(string.IsNullOrEmpty(second)) return first;
			return first + " " + second;
		}
	}
}
