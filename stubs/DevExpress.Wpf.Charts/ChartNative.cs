// Stand-in for the chart control's native data classes: series and label data, interaction data, points, strips, geometry helpers.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using DevExpress.Charts.Native;

namespace DevExpress.Charts.Native {
	/// <summary>
	/// In this stub the view interface has no members, and ISeriesPoint below gives only a numeric
	/// argument and values. The chart library's interfaces of these names carry more of the view's
	/// and each point's data.
	/// </summary>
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
	// Maps arguments and values onto the diagram's viewport; y grows with the value, as the bar geometry takes it.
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
			return rotated ? new Point(viewport.Left + y * viewport.Width, viewport.Top + x * viewport.Height)
				: new Point(viewport.Left + x * viewport.Width, viewport.Top + y * viewport.Height);
		}
		public Point GetRoundedDiagramPoint(double argument, double value, bool rotated) {
			Point point = GetDiagramPoint(argument, value, rotated);
			return new Point(MathUtils.StrongRound(point.X), MathUtils.StrongRound(point.Y));
		}
	}
	// A rectangle given by two corners. Its bounds are centred on the origin before the transforms added to it, so a
	// scale keeps it centred and a translation places it; Transform first takes the rectangle there from its own place.
	public class Bounds2DData {
		readonly Rect initialBounds;
		readonly TranslateTransform centring;
		readonly TransformGroup transform = new TransformGroup();
		public Bounds2DData(Point point1, Point point2) {
			initialBounds = new Rect(point1, point2);
			centring = new TranslateTransform(-(initialBounds.Left + initialBounds.Right) / 2d, -(initialBounds.Top + initialBounds.Bottom) / 2d);
			ClearTransform();
		}
		public Transform Transform { get { return transform; } }
		public Rect Bounds { get { return transform.TransformBounds(initialBounds); } }
		public void ClearTransform() {
			transform.Children.Clear();
			transform.Children.Add(centring);
		}
		public void AddTransform(Transform value) { transform.Children.Add(value); }
	}
	// One shape of a bar model's template, cut into its parts in the nine cells and drawn with the bar's brush.
	public class Rectangle2DElementGeometry {
		public static Rectangle2DElementGeometry CreateInstance(Shape shape, SolidColorBrush targetBrush) {
			Geometry geometry = shape.RenderedGeometry;
			if(geometry == null || geometry.IsEmpty())
				return null;
			return new Rectangle2DElementGeometry(geometry, shape.Fill ?? targetBrush);
		}
		readonly Geometry geometry;
		readonly Brush brush;
		readonly List<Geometry> parts = new List<Geometry>();
		Rectangle2DElementGeometry(Geometry geometry, Brush brush) {
			this.geometry = geometry;
			this.brush = brush;
			Rect bounds = geometry.Bounds;
			Initial = new Bounds2DData(bounds.TopLeft, bounds.BottomRight);
			// The shape keeps its place in the template.
			Initial.AddTransform(new TranslateTransform((bounds.Left + bounds.Right) / 2d, (bounds.Top + bounds.Bottom) / 2d));
		}
		public Bounds2DData Initial { get; private set; }
		// Cuts the shape along the edges of the middle cell: its parts in the nine cells, top left to bottom right.
		public void Split(Rect middleBounds) {
			parts.Clear();
			Rect outer = Rect.Union(geometry.Bounds, middleBounds);
			double[] xs = { outer.Left, middleBounds.Left, middleBounds.Right, outer.Right };
			double[] ys = { outer.Top, middleBounds.Top, middleBounds.Bottom, outer.Bottom };
			for(int row = 0; row < 3; row++)
				for(int column = 0; column < 3; column++) {
					Rect cell = new Rect(new Point(xs[column], ys[row]), new Point(xs[column + 1], ys[row + 1]));
					parts.Add(Geometry.Combine(geometry, new RectangleGeometry(cell), GeometryCombineMode.Intersect, null));
				}
		}
		// Each part is drawn through its own cell's transform; its brush is laid over the whole shape, as before the cut.
		public Drawing CreateDrawing(Rectangle2DGeometry owner, bool invertBrush) {
			Bounds2DData[] cells = { owner.TopLeft, owner.Top, owner.TopRight, owner.MiddleLeft, owner.Middle, owner.MiddleRight, owner.BottomLeft, owner.Bottom, owner.BottomRight };
			Rect shapeBounds = geometry.Bounds;
			DrawingGroup drawing = new DrawingGroup();
			for(int i = 0; i < parts.Count; i++) {
				Rect partBounds = parts[i].Bounds;
				if(parts[i].IsEmpty() || partBounds.Width == 0d || partBounds.Height == 0d)
					continue;
				Matrix mapping = brush.RelativeTransform.Value;
				if(invertBrush)
					mapping.Append(new ScaleTransform(1d, -1d, 0.5, 0.5).Value);
				mapping.Append(new Matrix(shapeBounds.Width / partBounds.Width, 0d, 0d, shapeBounds.Height / partBounds.Height,
					(shapeBounds.Left - partBounds.Left) / partBounds.Width, (shapeBounds.Top - partBounds.Top) / partBounds.Height));
				Brush partBrush = brush.Clone();
				partBrush.RelativeTransform = new MatrixTransform(mapping);
				DrawingGroup part = new DrawingGroup { Transform = new MatrixTransform(cells[i].Transform.Value) };
				part.Children.Add(new GeometryDrawing(partBrush, null, parts[i]));
				drawing.Children.Add(part);
			}
			return drawing;
		}
	}
}
