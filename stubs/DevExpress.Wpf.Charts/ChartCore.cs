// Stand-in for the WPF chart control's core that the chart element files build on: elements, collections, series, diagrams, legend, labels.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Charts.Native;
using DevExpress.Wpf.Charts.Native;

namespace DevExpress.Wpf.Charts {
	public enum ChartElementChange { None, Update, ClearDiagramCache }
	/// <summary>
	/// In this stub a chart element adds nothing to FrameworkContentElement. In the chart library
	/// an element is tied to the chart that owns it, so that its changes reach the chart.
	/// </summary>
	public abstract class ChartElement : FrameworkContentElement {
	}
	public static class ChartElementHelper {
		/// <summary>
		/// Both callbacks do nothing in this stub, so a property change that uses them redraws
		/// nothing. In the chart library they pass the change up to the chart so that it updates,
		/// and the second one also drops the diagram's cached data.
		/// </summary>
		public static void Update(DependencyObject d, DependencyPropertyChangedEventArgs e) { }
		public static void UpdateWithClearDiagramCache(DependencyObject d, DependencyPropertyChangedEventArgs e) { }
	}
	public class ChartElementCollection<T> : ObservableCollection<T> {
		protected virtual ChartElementChange Change { get { return ChartElementChange.Update; } }
	}
	public class SeriesLabel : ChartElement { }
	public class SeriesPoint : ChartElement { }
	public class PointOptions : ChartElement { }
	public class PercentOptions {
		public PercentOptions() {
			ValueAsPercent = true;
			PercentageAccuracy = 2;
		}
		public bool ValueAsPercent { get; set; }
		public int PercentageAccuracy { get; set; }
	}
	// Attached to the point options of a series that can show its values as percents.
	public static class PercentView {
		public static readonly DependencyProperty PercentOptionsProperty = DependencyProperty.RegisterAttached("PercentOptions", typeof(PercentOptions), typeof(PercentView), new PropertyMetadata(null));
		public static PercentOptions GetPercentOptions(PointOptions pointOptions) {
			return pointOptions == null ? null : (PercentOptions)pointOptions.GetValue(PercentOptionsProperty);
		}
		public static void SetPercentOptions(PointOptions pointOptions, PercentOptions value) {
			pointOptions.SetValue(PercentOptionsProperty, value);
		}
	}
	public abstract class Series : ChartElement {
		readonly SeriesLabel label = new SeriesLabel();
		public bool ColorEach { get; set; }
		protected internal SeriesLabel ActualLabel { get { return label; } }
		protected virtual bool SupportDateTimeValues { get { return true; } }
		protected virtual bool ShouldSortPoints { get { return false; } }
		protected internal virtual bool ActualColorEach { get { return ColorEach; } }
		protected internal virtual bool SupportPercentView { get { return false; } }
		protected virtual Geometry CreateLegendMarkerGeometry() { return null; }
		protected internal virtual SolidColorBrush MixBrush(SolidColorBrush brush) { return brush; }
		protected virtual Pen CreatePenInternal(SolidColorBrush brush, double thickness) { return new Pen(brush, thickness); }
		protected abstract SeriesInteractionData CreateSeriesInteractionData();
		protected internal abstract SeriesData CreateSeriesData();
		protected internal virtual SeriesLabelData CreateSeriesLabelData() { return new SeriesLabelData(ActualLabel); }
		protected internal virtual object[] GetDisplayValues(SeriesInteractionData interactionData, ISeriesPoint point, PointOptions pointOptions) {
			return point.InternalValues.Cast<object>().ToArray();
		}
	}
	public abstract class MarkerSeries2D : Series, IXYView { }
	public abstract class AreaSeries2D : MarkerSeries2D {
		public static bool ValidateTransparency(object transparency) {
			double value = (double)transparency;
			return double.IsNaN(value) || (value >= 0d && value <= 1d);
		}
		public static Geometry GetLegendGeometry() {
			return Geometry.Parse("M0,10 L0,6 L3,2 L6,5 L10,0 L10,10 Z");
		}
	}
	public abstract class AreaSeries3D : Series, IXYView {
		protected virtual double GetBottomValue(SeriesPointInfo pointInfo) { return 0d; }
	}
	public enum HorizontalPosition { LeftOutside, Left, Center, Right, RightOutside }
	public enum VerticalPosition { TopOutside, Top, Center, Bottom, BottomOutside }
	public class Legend : Control { }
	// A diagram takes the space it is measured with; its content size follows the last measure or arrange.
	public abstract class Diagram : Control {
		Size size;
		public double ContentWidth { get { return Math.Max(size.Width - Padding.Left - Padding.Right - BorderThickness.Left - BorderThickness.Right, 0d); } }
		public double ContentHeight { get { return Math.Max(size.Height - Padding.Top - Padding.Bottom - BorderThickness.Top - BorderThickness.Bottom, 0d); } }
		protected override Size MeasureOverride(Size constraint) {
			base.MeasureOverride(constraint);
			size = new Size(double.IsInfinity(constraint.Width) ? 0d : constraint.Width, double.IsInfinity(constraint.Height) ? 0d : constraint.Height);
			return size;
		}
		protected override Size ArrangeOverride(Size arrangeBounds) {
			return size = base.ArrangeOverride(arrangeBounds);
		}
	}
	public class XYDiagram2D : Diagram {
		public object DiagramData { get; private set; }
		public void EnsureDiagramData() {
			Rect viewport = new Rect(0d, 0d, ContentWidth, ContentHeight);
			if(DiagramData == null || ((XYDiagram2DData)DiagramData).Viewport != viewport)
				DiagramData = new XYDiagram2DData(viewport);
		}
	}
	public class ChartControl : Control {
		public static readonly DependencyProperty HitTestInfoProperty = DependencyProperty.RegisterAttached("HitTestInfo", typeof(object), typeof(ChartControl), new PropertyMetadata(null));
		public static void SetHitTestInfo(DependencyObject element, object info) {
			element.SetValue(HitTestInfoProperty, info);
		}
	}
	public class Bar2DKind {
		public Bar2DKind(string name, Type type) {
			Name = name;
			Type = type;
		}
		public string Name { get; private set; }
		public Type Type { get; private set; }
	}
	public class Bar2DKindList : List<Bar2DKind> {
		public static readonly Bar2DKindList Instance = new Bar2DKindList();
		Bar2DKindList() {
			foreach(Type type in new[] { typeof(FlatBar2DModel), typeof(FlatGlassBar2DModel), typeof(GradientBar2DModel), typeof(TransparentBar2DModel),
				typeof(SteelColumnBar2DModel), typeof(GlassCylinderBar2DModel), typeof(Quasi3DBar2DModel) })
				Add(new Bar2DKind(((Bar2DModel)Activator.CreateInstance(type)).ModelName, type));
		}
	}
	public enum Bar2DDrawingOrder { PositiveThenNegative, NegativeThenPositive }
	public enum Bar2DStackedDrawingOrder { FromZeroToValue, FromValueToZero }
	public abstract class Bar2DSection {
		protected internal abstract Bar2DStackedDrawingOrder ActualStackedDrawingOrder { get; }
		protected internal abstract double ActualTopOffset { get; }
		protected internal abstract double ActualBottomOffset { get; }
		protected internal abstract double ActualMirrorOffset { get; }
	}
	public class PredefinedBar2DSection : Bar2DSection {
		readonly double topOffset, bottomOffset, mirrorOffset;
		readonly Bar2DStackedDrawingOrder stackedDrawingOrder;
		public PredefinedBar2DSection(string resourceName, Thickness padding, double topOffset, double bottomOffset, double mirrorOffset, double paddingsStretchingWidth, double minWidth, Bar2DStackedDrawingOrder stackedDrawingOrder) {
			ResourceName = resourceName;
			Padding = padding;
			PaddingsStretchingWidth = paddingsStretchingWidth;
			MinWidth = minWidth;
			this.topOffset = topOffset;
			this.bottomOffset = bottomOffset;
			this.mirrorOffset = mirrorOffset;
			this.stackedDrawingOrder = stackedDrawingOrder;
		}
		public string ResourceName { get; private set; }
		public Thickness Padding { get; private set; }
		public double PaddingsStretchingWidth { get; private set; }
		public double MinWidth { get; private set; }
		protected internal override Bar2DStackedDrawingOrder ActualStackedDrawingOrder { get { return stackedDrawingOrder; } }
		protected internal override double ActualTopOffset { get { return topOffset; } }
		protected internal override double ActualBottomOffset { get { return bottomOffset; } }
		protected internal override double ActualMirrorOffset { get { return mirrorOffset; } }
	}
	public abstract class SymmetricBar2DModel : PredefinedBar2DModel {
		protected SymmetricBar2DModel(PredefinedBar2DSection section) : base(section, section) { }
		protected internal override bool ActualClipBarForSmallValue { get { return true; } }
		protected internal override Bar2DDrawingOrder ActualDrawingOrder { get { return DefaultDrawingOrder; } }
	}
}
