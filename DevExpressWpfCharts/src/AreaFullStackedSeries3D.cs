/*
 * Draws an area series in 3D as full-stacked, built on the 3D stacked area series with
 * full-stacked interaction data and its own 3D series data. Display values take the same percent
 * path as the 2D full-stacked area: default options when none are given, base values when percent
 * is off, and otherwise a rounded share.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using DevExpress.Wpf.Charts.Native;
using DevExpress.Charts.Native;

namespace DevExpress.Wpf.Charts {
	public class AreaFullStackedSeries3D : AreaStackedSeries3D  {

		protected internal override bool SupportPercentView { get { return true; } }
		protected override SeriesInteractionData CreateSeriesInteractionData() {
			return new FullStackedAreaSeriesInteractionData((IXYView)this);
		}
		protected internal override SeriesData CreateSeriesData() {
			return new AreaFullStackedSeries3DData(this);
		}
		protected internal override object[] GetDisplayValues(SeriesInteractionData interactionData, ISeriesPoint point, PointOptions pointOptions) {
			PercentOptions percentOptions = PercentView.GetPercentOptions(pointOptions);
			if (percentOptions == null)
				percentOptions = new PercentOptions();
			if (!percentOptions.ValueAsPercent)
				return base.GetDisplayValues(interactionData, point, pointOptions);
			// Only the first value of the point is used, and the cast throws unless the
			// interaction data is the full-stacked kind.
			double value = ((FullStackedSeriesInteractionData)interactionData).GetPercentValue(point.InternalArgument, point.InternalValues[0]);
			return new object[] { Math.Round(value, percentOptions.PercentageAccuracy) };
		}
	}
}
