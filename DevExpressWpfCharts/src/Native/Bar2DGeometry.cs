/*
 * Turns a bar's XAML shapes into a nine-cell geometry and places it on an XY diagram domain.
 * CreateInstance collects the shapes' element geometries. Arrange then clears earlier transforms,
 * scales the rows to the bar height and the columns to the pixel width, and translates every cell
 * to the bar's centre. It also stores a clipping rectangle that GetClipGeometry returns at draw
 * time. Positive and negative bars differ only in the sign of the offsets, and a negative bar
 * swaps the top and bottom thickness unless the model is inverted.
 */
namespace DevExpress.Wpf.Charts.Native {
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using DevExpress.Charts.Native;
	public class Bar2DGeometry : Rectangle2DGeometry {
		/// <summary>
		/// Shapes for which Rectangle2DElementGeometry.CreateInstance returns null are skipped. The
		/// bounds start from the zero-size Rect at the origin, so their union always contains the
		/// point (0,0).
		/// </summary>
		public static Bar2DGeometry CreateInstance(List<Shape> shapes, double topOffset, double bottomOffset, double paddingsStretchingWidth, double minWidth, bool negativeBar, bool invertedModel, SolidColorBrush targetBrush, bool clipBarForSmallValue) {
			List<Rectangle2DElementGeometry> list = new List<Rectangle2DElementGeometry>();
			Rect bounds = new Rect();
			foreach(Shape shape in shapes) {
				Rectangle2DElementGeometry data = Rectangle2DElementGeometry.CreateInstance(shape, targetBrush);
				if(data != null) {
					list.Add(data);
					bounds.Union(data.Initial.Bounds);
				}
			}
			// Returns null when no shape produced a geometry, so callers must test the result.
			if(list.Count == 0)
				return null;
			return new Bar2DGeometry(list, bounds, topOffset, bottomOffset, paddingsStretchingWidth, minWidth, negativeBar, invertedModel, clipBarForSmallValue);
		}
		readonly bool clipBarForSmallValue;
		readonly bool negativeBar;
		readonly bool invertedModel;
		readonly double topOffset;
		readonly double bottomOffset;
		readonly double paddingsStretchingWidth;
		readonly double minWidth;
		Rect clippingBounds;
		/// <summary>
		/// The brush is inverted exactly when the model is not inverted.
		/// </summary>
		protected override bool IsBrushInverted { get { return !invertedModel; } }
		Bar2DGeometry(List<Rectangle2DElementGeometry> elementGeometryList, Rect initialBounds, double topOffset, double bottomOffset, double paddingsStretchingWidth, double minWidth, bool negativeBar, bool invertedModel, bool clipBarForSmallValue)
			: base(elementGeometryList, initialBounds) {
			this.clipBarForSmallValue = clipBarForSmallValue;
			this.topOffset = topOffset;
			this.bottomOffset = bottomOffset;
			this.negativeBar = negativeBar;
			this.invertedModel = invertedModel;
			this.paddingsStretchingWidth = paddingsStretchingWidth;
			this.minWidth = minWidth;
		}
		/// <summary>
		/// Below paddingsStretchingWidth the base stretch is skipped, and all three columns shrink
		/// by the same factor, width / paddingsStretchingWidth.
		/// </summary>
		protected override void HorizontalScale(double width) {
			double stretchingWidth = width - paddingsStretchingWidth;
			if(stretchingWidth >= 0d) {
				base.HorizontalScale(width);
				return;
			}
			// For example, paddingsStretchingWidth 10 and width 6 give stretchingWidth -4, so a
			// LeftWidth of 5 gets (5 + -4*5/10)/5 = 0.6. A column of zero width gets factor 0
			// rather than dividing by zero.
			double koef = LeftWidth > 0d && paddingsStretchingWidth > 0d? (LeftWidth + stretchingWidth * LeftWidth/paddingsStretchingWidth)/LeftWidth: 0d;
			ScaleTransform transform = new ScaleTransform(koef, 1d);
			TopLeft.AddTransform(transform);
			MiddleLeft.AddTransform(transform);
			BottomLeft.AddTransform(transform);
			double middleContentWidth = paddingsStretchingWidth - LeftWidth - RightWidth;
			koef = RightWidth > 0d && paddingsStretchingWidth > 0d ? (RightWidth + stretchingWidth * RightWidth / paddingsStretchingWidth) / RightWidth : 0d;
			transform = new ScaleTransform(koef, 1d);
			TopRight.AddTransform(transform);
			MiddleRight.AddTransform(transform);
			BottomRight.AddTransform(transform);
			koef = middleContentWidth > 0d && paddingsStretchingWidth > 0d ? (middleContentWidth + stretchingWidth * middleContentWidth / paddingsStretchingWidth) / middleContentWidth : 0d;
			transform = new ScaleTransform(koef, 1d);
			Top.AddTransform(transform);
			Middle.AddTransform(transform);
			Bottom.AddTransform(transform);
		}
		protected override void VerticalScale(double height) {
			base.VerticalScale(height);
			// Runs after the base stretch of the middle row. When clipping is off and the bar is
			// shorter than the fixed rows, the top and bottom rows shrink by height/FixedHeight;
			// for example, height 9 and FixedHeight 27 give 1/3.
			if(height < FixedHeight && !clipBarForSmallValue) {
				double koef = height / FixedHeight;
				ScaleTransform transform = new ScaleTransform();
				transform.ScaleX = 1d;
				transform.ScaleY = koef;
				TopLeft.AddTransform(transform);
				Top.AddTransform(transform);
				TopRight.AddTransform(transform);
				BottomLeft.AddTransform(transform);
				Bottom.AddTransform(transform);
				BottomRight.AddTransform(transform);
			}
		}
		/// <summary>
		/// The transforms are added in this order: per-cell translations, an optional vertical flip
		/// about y = 0, then one translation to the bar's centre.
		/// </summary>
		void ArrangeCore(XYDiagram2DDomain domain, double centerX, double argument, int yOffset, int barHeight, int overlapping) {
			// The Top row sits lowest, at the largest y, and the Middle and Bottom rows stack
			// above it, each step using the neighbouring rows' half-heights. If the rows' heights
			// add up to barHeight, they span y from -barHeight/2 to +barHeight/2.
			double middleTop = barHeight / 2d - Top.Bounds.Height / 2d;
			double bottomTop = middleTop - Top.Bounds.Height / 2d - Middle.Bounds.Height / 2d;
			double topTop = bottomTop - Middle.Bounds.Height / 2d - Bottom.Bounds.Height / 2d;
			// The columns run left to right from -FullWidth/2, each step using the neighbouring
			// columns' half-widths.
			double middleLeft = -FullWidth / 2d + TopLeft.Bounds.Width / 2d;
			double middleCenter = middleLeft + TopLeft.Bounds.Width / 2d + Top.Bounds.Width / 2d;
			double middleRight = middleCenter + Top.Bounds.Width / 2d + TopRight.Bounds.Width / 2d;
			TopLeft.AddTransform(new TranslateTransform(middleLeft, middleTop));
			Top.AddTransform(new TranslateTransform(middleCenter, middleTop));
			TopRight.AddTransform(new TranslateTransform(middleRight, middleTop));
			MiddleLeft.AddTransform(new TranslateTransform(middleLeft, bottomTop));
			Middle.AddTransform(new TranslateTransform(middleCenter, bottomTop));
			MiddleRight.AddTransform(new TranslateTransform(middleRight, bottomTop));
			BottomLeft.AddTransform(new TranslateTransform(middleLeft, topTop));
			Bottom.AddTransform(new TranslateTransform(middleCenter, topTop));
			BottomRight.AddTransform(new TranslateTransform(middleRight, topTop));
			if(invertedModel) {
				ScaleTransform transform = new ScaleTransform(1d, -1d);
				AddTransform(transform);
			}
			AddTransform(new TranslateTransform {
				X = centerX,
				Y = CalcActualYOffset(domain, argument, yOffset, barHeight, overlapping)
			});
		}
		double CalcActualArgument(XYDiagram2DDomain domain, double argument, double barWidth) {
			Point argumentLeft = domain.GetDiagramPoint(argument, 0d, false);
			double left = MathUtils.StrongRound(argumentLeft.X - barWidth / 2d + 0.5);
			double right = MathUtils.StrongRound(argumentLeft.X + barWidth / 2d + 0.5);
			return (left + right) / 2d;
		}
		/// <summary>
		/// Moves the rounded value point by topOffset: down in y for positive bars and up for
		/// negative ones.
		/// </summary>
		double GetValuePointY(XYDiagram2DDomain domain, double argument, double value) {
			Point point = domain.GetRoundedDiagramPoint(argument, value, false);
			if(!negativeBar)
				return point.Y + topOffset;
			else
				return point.Y - topOffset;
		}
		/// <summary>
		/// The value parameter is ignored; the result is always the zero point moved by
		/// bottomOffset, up for positive bars and down for negative ones.
		/// </summary>
		double GetZeroPointY(XYDiagram2DDomain domain, double argument, double value) {
			Point zeroPoint = domain.GetRoundedDiagramPoint(argument, 0d, false);
			if(!negativeBar)
				return zeroPoint.Y - bottomOffset;
			else
				return zeroPoint.Y + bottomOffset;
		}
		/// <summary>
		/// Measures pixel height between the offset-adjusted zero and value points, truncated and
		/// plus one. For example, zero y 200 and value y 100 on a positive bar with topOffset 9 and
		/// bottomOffset 18 give |109 - 182| + 1 = 74.
		/// </summary>
		int CalcHeight(XYDiagram2DDomain domain, double argument, double value) {
			double zeroPointY = GetZeroPointY(domain, argument, 0d);
			double valuePointY = GetValuePointY(domain, argument, value);
			return (int)Math.Abs(valuePointY - zeroPointY) + 1;
		}
		/// <summary>
		/// A raw truncated distance from the zero line, with no section offsets, which Arrange uses
		/// as the start of a stacked segment.
		/// </summary>
		int CalcYOffset(XYDiagram2DDomain domain, double argument, double value) {
			Point zeroPoint = domain.GetRoundedDiagramPoint(argument, 0d, false);
			Point valuePoint = domain.GetRoundedDiagramPoint(argument, value, false);
			return (int)Math.Abs(valuePoint.Y - zeroPoint.Y);
		}
		/// <summary>
		/// Uses zero overlap, so the clip covers only barHeight around the centre even when the bar
		/// was stretched to overlap its neighbour. fixedOffset does not affect the result.
		/// </summary>
		Rect CalcClippingBounds(XYDiagram2DDomain domain, double centerX, double argument, int yOffset, int barHeight, int fixedOffset) {
			return new Rect(centerX - FullWidth / 2d, CalcActualYOffset(domain, argument, yOffset, barHeight, 0) - barHeight / 2d, FullWidth, barHeight);
		}
		/// <summary>
		/// Returns the bar's centre y. For positive bars this is zero y plus half the height plus
		/// the segment offset and overlap; for negative bars the same amounts are subtracted and
		/// one pixel is added.
		/// </summary>
		double CalcActualYOffset(XYDiagram2DDomain domain, double argument, int yOffset, int barHeight, int overlapping) {
			double zeroPointY = GetZeroPointY(domain, argument, 0d);
			if(!negativeBar)
				return zeroPointY + barHeight / 2d + yOffset + overlapping;
			else
				return zeroPointY - barHeight / 2d - yOffset - overlapping + 1d;
		}
		/// <summary>
		/// Clamping keeps the inner rectangle inside InitialBounds, with right not below left and
		/// bottom not below top.
		/// </summary>
		protected override Rect CalcInnerBounds(Thickness thickness) {
			double left = ClampValue(InitialBounds.Left + thickness.Left, InitialBounds.Left, InitialBounds.Right);
			double right = ClampValue(InitialBounds.Right - thickness.Right, left, InitialBounds.Right);
			// A negative bar from a non-inverted model uses the bottom thickness at the top and
			// the top thickness at the bottom.
			double topThickness = (negativeBar && !invertedModel) ? thickness.Bottom : thickness.Top;
			double bottomThickness = (negativeBar && !invertedModel) ? thickness.Top : thickness.Bottom;
			double top = ClampValue(InitialBounds.Top + topThickness, InitialBounds.Top, InitialBounds.Bottom);
			double bottom = ClampValue(InitialBounds.Bottom - bottomThickness, top, InitialBounds.Bottom);
			return new Rect(left, top, right - left, bottom - top);
		}
		protected override Geometry GetClipGeometry() {
			return new RectangleGeometry(clippingBounds);
		}
		/// <summary>
		/// Calculate must already have run so that the nine cells exist. ClearTransform comes first
		/// so that repeated arranges do not stack transforms.
		/// </summary>
		public void Arrange(XYDiagram2DDomain domain, double argument, double lowValue, double highValue, double maxValue, double barWidth, int fixedOffset, bool stretch, Bar2DStackedDrawingOrder drawingOrder) {
			ClearTransform();
			// When stretching, the bar is extended by the Top row's height so that it overlaps the
			// neighbouring stacked segment.
			int overlapping = stretch ? (int)Top.Bounds.Height : 0;
			int yOffset = CalcYOffset(domain, argument, lowValue);
			// Here barHeight is measured from zero to highValue; the yOffset subtraction below
			// turns it into the segment height.
			int barHeight = CalcHeight(domain, argument, highValue);
			int maxHeight = CalcHeight(domain, argument, maxValue);
			// Caps the overlap so the extended bar does not exceed the height up to maxValue; for
			// example, barHeight 74, overlap 9 and maxHeight 80 give an overlap of 6. The cap
			// applies only when stretching.
			if(barHeight + overlapping > maxHeight)
				if(stretch)
					overlapping = maxHeight - barHeight;
			barHeight -= yOffset;
			VerticalScale(barHeight + overlapping);
			// The sign flips after scaling, so the scale still uses the positive length, but
			// CalcActualYOffset shifts the bar the other way.
			if(drawingOrder == Bar2DStackedDrawingOrder.FromValueToZero)
				overlapping = -overlapping;
			Point argumentLeftPoint = domain.GetDiagramPoint(argument - barWidth / 2d, 0d, false);
			// The edges come from the rounded diagram x of argument ± barWidth/2 plus fixedOffset.
			// The extra 1 on the right counts the end pixel inclusively.
			double left = MathUtils.StrongRound(argumentLeftPoint.X + 0.5) + fixedOffset;
			Point argumentRightPoint = domain.GetDiagramPoint(argument + barWidth / 2d, 0d, false);
			double right = MathUtils.StrongRound(argumentRightPoint.X + 0.5) + fixedOffset + 1d;
			double width = right - left;
			HorizontalScale(width);
			// HorizontalScale has already used the narrow width; this block only recentres left
			// and right around the argument's x so that centerX is computed from a span of
			// minWidth.
			if(width < minWidth) {
				double center = domain.GetDiagramPoint(argument, 0d, false).X + fixedOffset;
				left = MathUtils.StrongRound(center - minWidth / 2d);
				right = MathUtils.StrongRound(center + minWidth / 2d);
			}
			double centerX = (left + right) / 2d;
			ArrangeCore(domain, centerX, argument, yOffset, barHeight, overlapping);
			clippingBounds = CalcClippingBounds(domain, centerX, argument, yOffset, barHeight, fixedOffset);
		}
		/// <summary>
		/// Returns Rect.Empty for a zero-length segment. Otherwise it takes the left edge and width
		/// from the current cell bounds, and the top and height from CalcYOffset and CalcHeight.
		/// </summary>
		public Rect CalculateValidRectangleForLabel(XYDiagram2DDomain domain, double argument, double lowValue, double highValue, double barWidth, int fixedOffset) {
			if(lowValue == highValue)
				return System.Windows.Rect.Empty;
			Rect bounds = CalcBounds();
			return new Rect(bounds.Left, CalcYOffset(domain, argument, lowValue), bounds.Width, CalcHeight(domain, argument, highValue));
		}
	}
}
