/*
 * Draws a stacked area series in 2D, where each point spans a band from its low value up to its
 * own value. Through IStripCreator it builds one range strip and adds a top and bottom pair for
 * every point. It uses stacked interaction data, area series data and point labels. Fills are
 * mixed with the default brush and made see-through by Transparency, while outlines use a
 * non-transparent brush.
 */
using System.Windows;
using System.Windows.Media;
using DevExpress.Wpf.Charts.Native;
using DevExpress.Charts.Native;

namespace DevExpress.Wpf.Charts {
	using System.ComponentModel;
	public class AreaStackedSeries2D : MarkerSeries2D, IStripCreator, ISupportTransparency {
		#region Transparency
		/// <summary>
		/// Defaults to NaN. Values are checked by AreaSeries2D.ValidateTransparency, and each
		/// change runs UpdateWithClearDiagramCache.
		/// </summary>
		public static readonly DependencyProperty TransparencyProperty =
			DependencyProperty.Register("Transparency", typeof(double), typeof(AreaStackedSeries2D), 
			new FrameworkPropertyMetadata(double.NaN, ChartElementHelper.UpdateWithClearDiagramCache), AreaSeries2D.ValidateTransparency);
		[Description("Gets or sets the transparency (0-1) to use for displaying the filled color areas.")]
		public double Transparency {
			get { return (double)GetValue(TransparencyProperty); }
			set { SetValue(TransparencyProperty, value); }
		}
		#endregion
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ColorEach {
			get { return base.ColorEach; }
			set { base.ColorEach = value; }
		}
		protected override bool SupportDateTimeValues { get { return false; } }
		protected override bool ShouldSortPoints { get { return true; } }
		/// <summary>
		/// Points never get separate colors, whatever ColorEach holds.
		/// </summary>
		protected internal override bool ActualColorEach { get { return false; } }
		#region IStripCreator
		IStrip IStripCreator.CreateStrip() {
			return new RangeStrip();
		}
		void IStripCreator.AddStripElement(IStrip strip, SeriesPointInfo pointInfo) {
			StackedSeriesPointInfo info = pointInfo as StackedSeriesPointInfo;
			// Without stacked info the bottom is zero; for example, argument 2 with value 5 adds
			// the range from (2,5) down to (2,0).
			GRealPoint2D low = new GRealPoint2D(pointInfo.Argument, info == null ? 0 : info.LowValue);
			((RangeStrip)strip).Add(new StripRange(new GRealPoint2D(pointInfo.Argument, pointInfo.Value), low));
		}
		#endregion
		public AreaStackedSeries2D() {
		}
		protected override Geometry CreateLegendMarkerGeometry() {
			return AreaSeries2D.GetLegendGeometry();
		}
		protected internal override SolidColorBrush MixBrush(SolidColorBrush brush) {
			return ColorUtils.GetTransparentBrush(ColorUtils.MixWithDefaultBrush(brush), Transparency);
		}
		protected override SeriesInteractionData CreateSeriesInteractionData() {
			return new StackedAreaSeriesInteractionData((IXYView)this);
		}
		protected override Pen CreatePenInternal(SolidColorBrush brush, double thickness) {
			return new Pen(ColorUtils.GetNotTransparentBrush(brush), thickness);
		}
		protected internal override SeriesData CreateSeriesData() {
			return new AreaStackedSeries2DData(this);
		}
		protected internal override SeriesLabelData CreateSeriesLabelData() {
			return new PointSeriesLabel2DData(ActualLabel);
		}
    }
}
