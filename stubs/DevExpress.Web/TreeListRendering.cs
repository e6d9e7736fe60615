// Stand-in for the web tree list control, its render helper, row info and data item base classes.
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList.Rendering;
namespace DevExpress.Web.ASPxTreeList {
	public interface IWebTreeListData {
		bool IsNewNodeEditing { get; }
		object GetEditingValue(string fieldName, object defaultValue);
	}
	/// <summary>
	/// Unlike the library's tree list, which is an ASP.NET web control whose ID can be set, this
	/// one is a plain class. Its ID is fixed by the constructor, and the editing values are read
	/// from a dictionary that the caller fills.
	/// </summary>
	public class ASPxTreeList : IWebTreeListData {
		readonly Dictionary<string, object> editingValues = new Dictionary<string, object>();
		readonly ImageProperties nodeImage = new ImageProperties();
		public ASPxTreeList(string id) {
			ID = id;
			Enabled = true;
		}
		public string ID { get; private set; }
		public bool Enabled { get; set; }
		public bool AccessibilityCompliant { get; set; }
		public ImageProperties NodeImage { get { return nodeImage; } }
		public bool IsNewNodeEditing { get; set; }
		public Dictionary<string, object> EditingValues { get { return editingValues; } }
		public bool IsAccessibilityCompliantRender() { return AccessibilityCompliant; }
		public object GetEditingValue(string fieldName, object defaultValue) {
			object value;
			return editingValues.TryGetValue(fieldName, out value) ? value : defaultValue;
		}
	}
	public abstract class TreeListDataItem {
		readonly IWebTreeListData treeListData;
		protected TreeListDataItem(IWebTreeListData treeListData) {
			this.treeListData = treeListData;
		}
		protected IWebTreeListData TreeListData { get { return treeListData; } }
		public object GetValue(string fieldName) { return GetValueCore(fieldName); }
		public void SetValue(string fieldName, object value) { SetValueCore(fieldName, value); }
		public abstract object GetDataObject();
		protected abstract object GetValueCore(string fieldName);
		protected abstract void SetValueCore(string fieldName, object value);
		protected abstract PropertyDescriptorCollection GetProperties();
	}
	public class TreeListDataItemPropertyDescriptor : PropertyDescriptor {
		public TreeListDataItemPropertyDescriptor(string fieldName) : base(fieldName, null) { }
		public override System.Type ComponentType { get { return typeof(TreeListDataItem); } }
		public override System.Type PropertyType { get { return typeof(object); } }
		public override bool IsReadOnly { get { return false; } }
		public override bool CanResetValue(object component) { return false; }
		public override void ResetValue(object component) { }
		public override bool ShouldSerializeValue(object component) { return false; }
		public override object GetValue(object component) { return ((TreeListDataItem)component).GetValue(Name); }
		public override void SetValue(object component, object value) { ((TreeListDataItem)component).SetValue(Name, value); }
	}
}
namespace DevExpress.Web.ASPxEditors {
	public class ImageProperties {
		public string Url { get; set; }
		public string AlternateText { get; set; }
		public void AssignToControl(Image image, bool designMode) {
			image.ImageUrl = Url;
			image.AlternateText = AlternateText ?? string.Empty;
		}
	}
}
namespace DevExpress.Web.ASPxTreeList.Rendering {
	public enum TreeListRowIndentType { None, Root, First, Middle, Last }
	public class TreeListRowInfo {
		public TreeListRowInfo(string nodeKey, bool expanded) {
			NodeKey = nodeKey;
			Expanded = expanded;
		}
		public string NodeKey { get; private set; }
		public bool Expanded { get; private set; }
	}
	public class TreeListRenderHelper {
		readonly ASPxTreeList treeList;
		readonly List<TreeListRowInfo> rows = new List<TreeListRowInfo>();
		public TreeListRenderHelper(ASPxTreeList treeList) {
			this.treeList = treeList;
		}
		public ASPxTreeList TreeList { get { return treeList; } }
		public List<TreeListRowInfo> Rows { get { return rows; } }
		public bool IsEnabled { get { return treeList.Enabled; } }
		public bool HasNodeImage(TreeListRowInfo rowInfo) { return !string.IsNullOrEmpty(GetNodeImage(rowInfo).Url); }
		public ImageProperties GetNodeImage(TreeListRowInfo rowInfo) { return treeList.NodeImage; }
		public string GetToggleExpansionUrl(TreeListRowInfo rowInfo) {
			return "?" + treeList.ID + "_toggle=" + HttpUtility.UrlEncode(rowInfo.NodeKey);
		}
	}
}
namespace DevExpress.Web.ASPxTreeList.Internal {
	public abstract class TreeListTreeLineCell : TableCell {
		readonly TreeListRenderHelper renderHelper;
		readonly int rowIndex;
		protected TreeListTreeLineCell(TreeListRenderHelper helper, int rowIndex, TreeListRowIndentType indent) {
			this.renderHelper = helper;
			this.rowIndex = rowIndex;
			Indent = indent;
		}
		protected TreeListRenderHelper RenderHelper { get { return renderHelper; } }
		protected TreeListRowInfo RowInfo { get { return renderHelper.Rows[rowIndex]; } }
		public TreeListRowIndentType Indent { get; private set; }
		protected abstract bool IsLeaf { get; }
		protected override void CreateChildControls() {
			Controls.Clear();
			CreateControlHierarchy();
		}
		protected virtual void CreateControlHierarchy() { }
		protected virtual void PrepareControlHierarchy() { }
		protected override void Render(System.Web.UI.HtmlTextWriter writer) {
			EnsureChildControls();
			PrepareControlHierarchy();
			base.Render(writer);
		}
	}
}
