// Stand-in for the chart control's native data classes: series and label data, interaction data, points, strips, geometry helpers.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using DevExpress.Charts.Native;

namespace DevExpress.Charts.Native {
	public interface IXYView { }
	public interface IAxisLabel { }
	public interface ISupportTransparency {
		double Transparency { get; }
	}
	public interface ISeriesPoint {
		double InternalArgument { get; }
		double[] InternalValues { get; }
	}
	public struct GRealPoint2D {
		public GRealPoint2D(double x, double y) : this() {
			X = x;
			Y = y;
		}
		public double X { get; private set; }
		public double Y { get; private set; }
	}
	public interface IStrip { }
	public interface IStripCreator {
		IStrip CreateStrip();
		void AddStripElement(IStrip strip, SeriesPointInfo pointInfo);
	}
	public class StripRange {
		public StripRange(GRealPoint2D top, GRealPoint2D bottom) {
			Top = top;
			Bottom = bottom;
		}
		public GRealPoint2D Top { get; private set; }
		public GRealPoint2D Bottom { get; private set; }
	}
	public class RangeStrip : List<StripRange>, IStrip { }
	public class SeriesPointInfo {
		public SeriesPointInfo(double argument, double value) {
			Argument = argument;
			Value = value;
		}
		public double Argument { get; private set; }
		public double Value { get; private set; }
	}
	public class StackedSeriesPointInfo : SeriesPointInfo {
		public StackedSeriesPointInfo(double argument, double lowValue, double value) : base(argument, value) {
			LowValue = lowValue;
		}
		public double LowValue { get; private set; }
	}
}

namespace DevExpress.Wpf.Charts.Native {
	public class SeriesData {
		public SeriesData(Series series) { Series = series; }
		public Series Series { get; private set; }
	}
	public class AreaStackedSeries2DData : SeriesData {
		public AreaStackedSeries2DData(AreaStackedSeries2D series) : base(series) { }
	}
	public class AreaStackedSeries3DData : SeriesData {
		public AreaStackedSeries3DData(AreaStackedSeries3D series) : base(series) { }
	}
	public class AreaFullStackedSeries3DData : AreaStackedSeries3DData {
		public AreaFullStackedSeries3DData(AreaFullStackedSeries3D series) : base(series) { }
	}
	public class SeriesLabelData {
		public SeriesLabelData(SeriesLabel label) { Label = label; }
		public SeriesLabel Label { get; private set; }
	}
	public class PointSeriesLabel2DData : SeriesLabelData {
		public PointSeriesLabel2DData(SeriesLabel label) : base(label) { }
	}
	public class AreaFullStackedSeriesLabel2DData : PointSeriesLabel2DData {
		public AreaFullStackedSeriesLabel2DData(SeriesLabel label) : base(label) { }
	}
	public class SeriesInteractionData {
		public SeriesInteractionData(IXYView view) { View = view; }
		public IXYView View { get; private set; }
	}
	public class StackedAreaSeriesInteractionData : SeriesInteractionData {
		public StackedAreaSeriesInteractionData(IXYView view) : base(view) { }
	}
	// Keeps the stacked total of each argument, so a value can be shown as its percent of the total.
	public class FullStackedSeriesInteractionData : StackedAreaSeriesInteractionData {
		readonly Dictionary<double, double> totals = new Dictionary<double, double>();
		public FullStackedSeriesInteractionData(IXYView view) : base(view) { }
		public void AddValue(double argument, double value) {
			double total;
			totals.TryGetValue(argument, out total);
			totals[argument] = total + Math.Abs(value);
		}
		public double GetPercentValue(double argument, double value) {
			double total;
			return totals.TryGetValue(argument, out total) && total != 0d ? value / total * 100d : 0d;
		}
	}
	public class FullStackedAreaSeriesInteractionData : FullStackedSeriesInteractionData {
		public FullStackedAreaSeriesInteractionData(IXYView view) : base(view) { }
	}
	public static class ColorUtils {
		static readonly SolidColorBrush defaultBrush = new SolidColorBrush(Colors.Gray);
		public static SolidColorBrush MixWithDefaultBrush(SolidColorBrush brush) {
			return brush ?? defaultBrush;
		}
		public static SolidColorBrush GetTransparentBrush(SolidColorBrush brush, double transparency) {
			if(double.IsNaN(transparency))
				return brush;
			Color color = brush.Color;
			return new SolidColorBrush(Color.FromArgb((byte)Math.Round(255 * (1d - transparency)), color.R, color.G, color.B));
		}
		public static SolidColorBrush GetNotTransparentBrush(SolidColorBrush brush) {
			Color color = brush.Color;
			return new SolidColorBrush(Color.FromRgb(color.R, color.G, color.B));
		}
	}
	public static class MathUtils {
		public static double StrongRound(double value) {
			return Math.Round(value, MidpointRounding.AwayFromZero);
		}
	}
	public class XYDiagram2DData {
		public XYDiagram2DData(Rect viewport) { Viewport = viewport; }
		public Rect Viewport { get; private set; }
	}
	// Maps arguments and values onto the diagram's viewport.
	public class XYDiagram2DDomain {
		readonly Rect viewport;
		readonly double minArgument, maxArgument, minValue, maxValue;
		public XYDiagram2DDomain(Rect viewport, double minArgument, double maxArgument, double minValue, double maxValue) {
			this.viewport = viewport;
			this.minArgument = minArgument;
			this.maxArgument = maxArgument;
			this.minValue = minValue;
			this.maxValue = maxValue;
		}
		public Point GetDiagramPoint(double argument, double value, bool rotated) {
			double x = (argument - minArgument) / (maxArgument - minArgument);
			double y = (value - minValue) / (maxValue - minValue);
			return rotated ? new Point(viewport.Left + y * viewport.Width, viewport.Bottom - x * viewport.Height)
				: new Point(viewport.Left + x * viewport.Width, viewport.Bottom - y * viewport.Height);
		}
		public Point GetRoundedDiagramPoint(double argument, double value, bool rotated) {
			Point point = GetDiagramPoint(argument, value, rotated);
			return new Point(MathUtils.StrongRound(point.X), MathUtils.StrongRound(point.Y));
		}
	}
	// A rectangle given by two corners, moved and scaled by the transforms added to it.
	public class Bounds2DData {
		readonly Rect initialBounds;
		readonly TransformGroup transform = new TransformGroup();
		public Bounds2DData(Point point1, Point point2) {
			initialBounds = new Rect(point1, point2);
		}
		public Transform Transform { get { return transform; } }
		public Rect Bounds { get { return transform.TransformBounds(initialBounds); } }
		public void ClearTransform() { transform.Children.Clear(); }
		public void AddTransform(Transform value) { transform.Children.Add(value); }
	}
	// One shape of a bar model's template, drawn with the bar's brush.
	public class Rectangle2DElementGeometry {
		public static Rectangle2DElementGeometry CreateInstance(Shape shape, SolidColorBrush targetBrush) {
			Geometry geometry = shape.RenderedGeometry;
			if(geometry == null || geometry.IsEmpty())
				return null;
			return new Rectangle2DElementGeometry(geometry, shape.Fill ?? targetBrush);
		}
		readonly Geometry geometry;
		readonly Brush brush;
		Rectangle2DElementGeometry(Geometry geometry, Brush brush) {
			this.geometry = geometry;
			this.brush = brush;
			Initial = new Bounds2DData(geometry.Bounds.TopLeft, geometry.Bounds.BottomRight);
		}
		public Bounds2DData Initial { get; private set; }
		// The stand-in draws each shape whole; cutting it into the nine regions is the chart renderer's work.
		public void Split(Rect middleBounds) {
		}
		public Drawing CreateDrawing(Rectangle2DGeometry owner, bool invertBrush) {
			Geometry placed = geometry.Clone();
			placed.Transform = owner.Middle.Transform;
			Brush actualBrush = brush;
			if(invertBrush) {
				actualBrush = brush.Clone();
				actualBrush.RelativeTransform = new ScaleTransform(1d, -1d, 0.5, 0.5);
			}
			return new GeometryDrawing(actualBrush, null, placed);
		}
	}
}
