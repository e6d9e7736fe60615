/*
 * Pairs a label's text with a weak reference to its AxisLabel, so Label returns null once that
 * label is garbage collected.
 */
using System;
using System.Windows;
namespace DevExpress.Wpf.Charts {
	public class AxisLabelItem {
		WeakReference label;
		string text;
		public AxisLabel Label { get { return label.Target as AxisLabel; } }
		public string Text { get { return text; } }		
		public AxisLabelItem(AxisLabel label, string text) {
			this.label = new WeakReference(label);			
			this.text = text;
		}
	}
}
