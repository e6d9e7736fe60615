// Stand-in for the web tree list's columns and command buttons: their settings kept in the view state.
using System.Collections.ObjectModel;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;
namespace DevExpress.Web.ASPxTreeList {
	public class TreeListColumn : CollectionItem {
		public string Caption {
			get { return GetStringProperty("Caption", string.Empty); }
			set { SetStringProperty("Caption", string.Empty, value); }
		}
		public override void Assign(CollectionItem source) {
			base.Assign(source);
			TreeListColumn column = source as TreeListColumn;
			if(column != null)
				Caption = column.Caption;
		}
		protected virtual void OnColumnChanged() { }
		protected internal virtual string GetCaption() { return Caption; }
	}
	public enum TreeListCommandColumnButtonType { Edit, New, Delete, Update, Cancel, Custom }
	public class TreeListCommandColumnButton : StateManager {
		readonly TreeListCommandColumn column;
		readonly TreeListCommandColumnButtonType buttonType;
		public TreeListCommandColumnButton(TreeListCommandColumn column, TreeListCommandColumnButtonType buttonType) {
			this.column = column;
			this.buttonType = buttonType;
		}
		public TreeListCommandColumn Column { get { return column; } }
		public TreeListCommandColumnButtonType ButtonType { get { return buttonType; } }
		public bool Visible {
			get { return GetBoolProperty("Visible", buttonType != TreeListCommandColumnButtonType.Custom); }
			set { SetBoolProperty("Visible", buttonType != TreeListCommandColumnButtonType.Custom, value); }
		}
		public string Text {
			get { return GetStringProperty("Text", buttonType.ToString()); }
			set { SetStringProperty("Text", buttonType.ToString(), value); }
		}
		public virtual void Assign(TreeListCommandColumnButton source) {
			Visible = source.Visible;
			Text = source.Text;
		}
	}
	public class TreeListCommandColumnCustomButton : TreeListCommandColumnButton {
		public TreeListCommandColumnCustomButton(TreeListCommandColumn column, string id)
			: base(column, TreeListCommandColumnButtonType.Custom) {
			ID = id;
			Visible = true;
		}
		public string ID { get; private set; }
	}
	public class TreeListCommandColumnCustomButtonCollection : Collection<TreeListCommandColumnCustomButton>, IStateManager {
		readonly TreeListCommandColumn column;
		bool isTrackingViewState;
		public TreeListCommandColumnCustomButtonCollection(TreeListCommandColumn column) {
			this.column = column;
		}
		public TreeListCommandColumnCustomButton Add(string id, string text) {
			TreeListCommandColumnCustomButton button = new TreeListCommandColumnCustomButton(column, id);
			Add(button);
			if(isTrackingViewState)
				((IStateManager)button).TrackViewState();
			button.Text = text;
			return button;
		}
		public void Assign(TreeListCommandColumnCustomButtonCollection source) {
			Clear();
			foreach(TreeListCommandColumnCustomButton button in source)
				Add(button.ID, button.Text).Assign(button);
		}
		bool IStateManager.IsTrackingViewState { get { return isTrackingViewState; } }
		void IStateManager.TrackViewState() {
			isTrackingViewState = true;
			foreach(IStateManager button in this)
				button.TrackViewState();
		}
		object IStateManager.SaveViewState() {
			object[] state = new object[Count];
			for(int i = 0; i < Count; i++)
				state[i] = new Pair(this[i].ID, ((IStateManager)this[i]).SaveViewState());
			return state;
		}
		void IStateManager.LoadViewState(object state) {
			Clear();
			foreach(Pair buttonState in (object[])state) {
				TreeListCommandColumnCustomButton button = new TreeListCommandColumnCustomButton(column, (string)buttonState.First);
				((IStateManager)button).LoadViewState(buttonState.Second);
				Add(button);
			}
		}
	}
}
