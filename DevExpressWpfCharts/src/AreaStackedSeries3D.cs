/*
 * Draws a stacked area series in 3D on top of the plain 3D area series. A point's bottom is its
 * stacked low value when stacked info is present, and the base bottom otherwise. Interaction and
 * series data use the stacked types.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using DevExpress.Wpf.Charts.Native;
using DevExpress.Charts.Native;

namespace DevExpress.Wpf.Charts {
	public class AreaStackedSeries3D : AreaSeries3D {
		protected override bool SupportDateTimeValues { get { return false; } }
		protected override double GetBottomValue(SeriesPointInfo pointInfo) {
			StackedSeriesPointInfo info = pointInfo as StackedSeriesPointInfo;
			if (info != null)
				return info.LowValue;
			return base.GetBottomValue(pointInfo);
		}
		protected override SeriesInteractionData CreateSeriesInteractionData() {
			return new StackedAreaSeriesInteractionData((IXYView)this);
		}
		protected internal override SeriesData CreateSeriesData() {
			return new AreaStackedSeries3DData(this);
		}
	}
}
