/*
 * A tree list column that holds command buttons rather than data: five fixed buttons (edit, new,
 * delete, update, cancel), each created in the constructor and bound to this column, plus a
 * collection of custom buttons. The button style and whether New appears in the header live in the
 * base property store with defaults, and changing either one raises a column-changed notification.
 * Assign copies all of this from another command column. The buttons and the custom collection
 * join the column's view-state tracked objects, so their settings survive postbacks.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.ComponentModel.Design;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using System.Web.UI.WebControls;
using DevExpress.Utils;

namespace DevExpress.Web.ASPxTreeList {
	public class TreeListCommandColumn : TreeListColumn {
		TreeListCommandColumnButton editButton;
		TreeListCommandColumnButton newButton;
		TreeListCommandColumnButton deleteButton;
		TreeListCommandColumnButton updateButton;
		TreeListCommandColumnButton cancelButton;
		TreeListCommandColumnCustomButtonCollection customButtons;
		/// <summary>
		/// With no caption given, the caption is empty, so GetCaption shows "#" in its place.
		/// </summary>
		public TreeListCommandColumn() : this(string.Empty) { }
		/// <summary>
		/// Each fixed button gets this column as its owner and is created once, so the button
		/// properties below always return the same instance for the column's lifetime.
		/// </summary>
		public TreeListCommandColumn(string caption) {
			this.editButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.Edit);
			this.newButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.New);
			this.deleteButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.Delete);
			this.updateButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.Update);
			this.cancelButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.Cancel);
			this.Caption = caption;
			this.customButtons = new TreeListCommandColumnCustomButtonCollection(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), AutoFormatDisable, Category("Buttons"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Description("Gets the Edit button's settings.")]
		public TreeListCommandColumnButton EditButton { get { return this.editButton; } }
		[Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatDisable, Description("Gets the New button's settings.")]
		public TreeListCommandColumnButton NewButton { get { return this.newButton; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), Category("Buttons"), AutoFormatDisable, Description("Gets the Delete button's settings.")]
		public TreeListCommandColumnButton DeleteButton { get { return this.deleteButton; } }
		[NotifyParentProperty(true), Category("Buttons"), AutoFormatDisable, DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), Description("Gets the Update button's settings.")]
		public TreeListCommandColumnButton UpdateButton { get { return this.updateButton; } }
		[Category("Buttons"), AutoFormatDisable, DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("Gets the Cancel button's settings.")]
		public TreeListCommandColumnButton CancelButton { get { return this.cancelButton; } }
		[NotifyParentProperty(true), Category("Buttons"), AutoFormatDisable, DefaultValue(System.Web.UI.WebControls.ButtonType.Link), Description("Gets or sets the command button's type.")]
		public System.Web.UI.WebControls.ButtonType ButtonType {
			// When nothing is stored yet, the getter returns Link, which matches the DefaultValue
			// attribute.
			get { return (System.Web.UI.WebControls.ButtonType)GetEnumProperty("ButtonType", System.Web.UI.WebControls.ButtonType.Link); }
			set {
				// Comparing first means OnColumnChanged fires only on a real change; assigning
				// Link to a fresh column does nothing.
				if(this.ButtonType != value) {
					SetEnumProperty("ButtonType", System.Web.UI.WebControls.ButtonType.Link, value);
					OnColumnChanged();
				}
			}
		}
		[Category("Buttons"), NotifyParentProperty(true), AutoFormatDisable, DefaultValue(false), Description("Gets or sets whether the New button is displayed within the command column's header.")]
		public bool ShowNewButtonInHeader {
			// When nothing is stored yet, the getter returns false, so the New button stays out of
			// the header.
			get { return GetBoolProperty("ShowNewButtonInHeader", false); }
			set {
				if(this.ShowNewButtonInHeader != value) {
					SetBoolProperty("ShowNewButtonInHeader", false, value);
					OnColumnChanged();
				}
			}
		}
		[Category("Buttons"), TypeConverter(typeof(DevExpress.Utils.Design.UniversalCollectionTypeConverter)), AutoFormatDisable, DesignerSerializationVisibility(DesignerSerializationVisibility.Content), MergableProperty(false), PersistenceMode(PersistenceMode.InnerProperty), Description("Gets the collection of custom buttons."), NotifyParentProperty(true)]
		public TreeListCommandColumnCustomButtonCollection CustomButtons { get { return this.customButtons; } }
		/// <summary>
		/// Base settings are copied first. If the source is not a command column, only those base
		/// settings are copied.
		/// </summary>
		public override void Assign(CollectionItem source) {
			base.Assign(source);
			TreeListCommandColumn column = source as TreeListCommandColumn;
			if(column == null) return;
			// Each button copies into its existing instance rather than being replaced, so
			// references already taken from these properties stay valid.
			this.EditButton.Assign(column.EditButton);
			this.NewButton.Assign(column.NewButton);
			this.DeleteButton.Assign(column.DeleteButton);
			this.UpdateButton.Assign(column.UpdateButton);
			this.CancelButton.Assign(column.CancelButton);
			this.CustomButtons.Assign(column.CustomButtons);
			// These go through the property setters, so a change notification is raised only for
			// values that differ from this column's own.
			this.ShowNewButtonInHeader = column.ShowNewButtonInHeader;
			this.ButtonType = column.ButtonType;
		}
		/// <summary>
		/// The five buttons and the custom collection are added after the base objects, so their
		/// view state is saved and restored along with the column's.
		/// </summary>
		protected override IStateManager[] GetStateManagedObjects() {
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(), new IStateManager[] { this.EditButton, this.NewButton, this.DeleteButton, this.UpdateButton, this.CancelButton, this.CustomButtons});
		}
		/// <summary>
		/// A null or empty caption gives "#", while a caption of "Actions" is returned as is.
		/// </summary>
		protected internal override string GetCaption() {
			if(!string.IsNullOrEmpty(this.Caption)) return this.Caption;
			return "#";
		}
	}
}
