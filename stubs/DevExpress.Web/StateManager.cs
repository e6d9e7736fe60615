// Stand-in for the web suite's view-state base classes: settings kept in a StateBag, with their state-managed child objects.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
namespace DevExpress.Web.ASPxClasses {
	public abstract class StateManager : IStateManager {
		readonly StateBag viewState = new StateBag();
		bool isTrackingViewState;
		protected StateBag ViewState { get { return viewState; } }
		protected virtual IStateManager[] GetStateManagedObjects() {
			return new IStateManager[] { viewState };
		}
		protected bool GetBoolProperty(string key, bool defaultValue) {
			object value = ViewState[key];
			return value == null ? defaultValue : (bool)value;
		}
		protected void SetBoolProperty(string key, bool defaultValue, bool value) {
			SetObjectProperty(key, defaultValue, value);
		}
		protected string GetStringProperty(string key, string defaultValue) {
			object value = ViewState[key];
			return value == null ? defaultValue : (string)value;
		}
		protected void SetStringProperty(string key, string defaultValue, string value) {
			SetObjectProperty(key, defaultValue, value);
		}
		protected object GetEnumProperty(string key, object defaultValue) {
			object value = ViewState[key];
			return value == null ? defaultValue : value;
		}
		protected void SetEnumProperty(string key, object defaultValue, object value) {
			SetObjectProperty(key, defaultValue, value);
		}
		void SetObjectProperty(string key, object defaultValue, object value) {
			if(Equals(value, defaultValue))
				ViewState.Remove(key);
			else
				ViewState[key] = value;
		}
		bool IStateManager.IsTrackingViewState { get { return isTrackingViewState; } }
		void IStateManager.TrackViewState() {
			isTrackingViewState = true;
			foreach(IStateManager item in GetStateManagedObjects())
				item.TrackViewState();
		}
		object IStateManager.SaveViewState() {
			IStateManager[] items = GetStateManagedObjects();
			object[] state = new object[items.Length];
			for(int i = 0; i < items.Length; i++)
				state[i] = items[i].SaveViewState();
			return state;
		}
		void IStateManager.LoadViewState(object state) {
			object[] states = state as object[];
			if(states == null) return;
			IStateManager[] items = GetStateManagedObjects();
			for(int i = 0; i < items.Length && i < states.Length; i++)
				if(states[i] != null)
					items[i].LoadViewState(states[i]);
		}
	}
	public abstract class CollectionItem : StateManager {
		public virtual void Assign(CollectionItem source) { }
	}
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
	public class AutoFormatDisableAttribute : Attribute { }
}
namespace DevExpress.Web.ASPxClasses.Internal {
	public static class ViewStateUtils {
		public static IStateManager[] GetMergedStateManagedObjects(IStateManager[] baseObjects, IStateManager[] objects) {
			List<IStateManager> merged = new List<IStateManager>(baseObjects);
			merged.AddRange(objects);
			return merged.ToArray();
		}
	}
}
namespace DevExpress.Utils.Design {
	public class UniversalCollectionTypeConverter : CollectionConverter { }
}
namespace DevExpress.Data { }
