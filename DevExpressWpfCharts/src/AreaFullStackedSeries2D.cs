/*
 * Draws an area series in 2D as full-stacked, where a point can be shown as its share of the stack
 * at its argument. It keeps the stacked area drawing from its base and uses full-stacked
 * interaction data and label data. When the point options ask for a percent, the display value
 * comes from that interaction data and is rounded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevExpress.Wpf.Charts.Native;
using DevExpress.Charts.Native;

namespace DevExpress.Wpf.Charts {
	using System.ComponentModel;
	public class AreaFullStackedSeries2D : AreaStackedSeries2D {
		protected internal override bool SupportPercentView { get { return true; } }
		#region Color Each
		/// <summary>
		/// Hidden from the designer, editor browsing and serialization.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ColorEach {
			get { return base.ColorEach; }
			set { base.ColorEach = value; }
		}
		#endregion
		protected override SeriesInteractionData CreateSeriesInteractionData() {
			return new FullStackedAreaSeriesInteractionData((IXYView)this);
		}
		protected internal override SeriesLabelData CreateSeriesLabelData() {
			return new AreaFullStackedSeriesLabel2DData(ActualLabel);
		}
		protected internal override object[] GetDisplayValues(SeriesInteractionData interactionData, ISeriesPoint point, PointOptions pointOptions) {
			PercentOptions percentOptions = PercentView.GetPercentOptions(pointOptions);
			// With no percent options the defaults are used, so a null never reaches the
			// ValueAsPercent check.
			if (percentOptions == null)
				percentOptions = new PercentOptions();
			if (!percentOptions.ValueAsPercent)
				return base.GetDisplayValues(interactionData, point, pointOptions);
			double value = ((FullStackedSeriesInteractionData)interactionData).GetPercentValue(point.InternalArgument, point.InternalValues[0]);
			// Rounded to PercentageAccuracy decimal places; for example, 0.33333 with accuracy 2
			// gives 0.33.
			return new object[] { Math.Round(value, percentOptions.PercentageAccuracy) };
		}
    }
}
