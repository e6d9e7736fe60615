/*
 * Implements nine-cell (three by three) stretching of a set of element geometries. Calculate
 * splits every element by an inner rectangle inset by a thickness and records the row heights and
 * column widths. The cells are null until it runs, so it must be called before any scaling,
 * transform or bounds call. Scaling stretches only the middle column horizontally and the middle
 * row vertically, keeping the outer rows and columns as a fixed size. DrawContent renders each
 * element against this geometry into one clipped drawing.
 */
namespace DevExpress.Wpf.Charts.Native {
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Media;

	public abstract class Rectangle2DGeometry {
		/// <summary>
		/// Assumes left &lt;= right; when left &gt; right, a value below left comes back as left,
		/// which is above right.
		/// </summary>
		protected static double ClampValue(double value, double left, double right) {
			if(value < left) return left;
			if(value > right) return right;
			return value;
		}
		readonly List<Rectangle2DElementGeometry> elementGeometryList;
		Rect initialBounds;
		Bounds2DData topLeft;
		Bounds2DData top;
		Bounds2DData topRight;
		Bounds2DData middleLeft;
		Bounds2DData middle;
		Bounds2DData middleRight;
		Bounds2DData bottomLeft;
		Bounds2DData bottom;
		Bounds2DData bottomRight;
		double topHeight;
		double middleHeight;
		double bottomHeight;
		double leftWidth;
		double middleWidth;
		double rightWidth;
		/// <summary>
		/// The outer rows and columns that do not stretch: fixedHeight is topHeight + bottomHeight
		/// and fixedWidth is leftWidth + rightWidth, both set by Calculate.
		/// </summary>
		double fixedHeight;
		double fixedWidth;
		protected Rect InitialBounds { get { return initialBounds; } }
		protected double TopHeight { get { return topHeight; } }
		protected double BottomHeight { get { return bottomHeight; } }
		protected double LeftWidth { get { return leftWidth; } }
		protected double RightWidth { get { return rightWidth; } }
		protected double FullWidth { get { return CalcActualWidth(); } }
		protected double FixedHeight { get { return fixedHeight; } }
		protected virtual bool IsBrushInverted { get { return false; } }
		public Bounds2DData TopLeft { get { return topLeft; } }
		public Bounds2DData Top { get { return top; } }
		public Bounds2DData TopRight { get { return topRight; } }
		public Bounds2DData MiddleLeft { get { return middleLeft; } }
		public Bounds2DData Middle { get { return middle; } }
		public Bounds2DData MiddleRight { get { return middleRight; } }
		public Bounds2DData BottomLeft { get { return bottomLeft; } }
		public Bounds2DData Bottom { get { return bottom; } }
		public Bounds2DData BottomRight { get { return bottomRight; } }
		protected Rectangle2DGeometry(List<Rectangle2DElementGeometry> elementGeometryList, Rect initialBounds) {
			this.elementGeometryList = elementGeometryList;
			this.initialBounds = initialBounds;
		}
		protected Rect CalcLeftBounds() {
			Rect result = topLeft.Bounds;
			result.Union(middleLeft.Bounds);
			result.Union(bottomLeft.Bounds);
			return result;
		}
		protected Rect CalcVerticalMiddleBounds() {
			Rect result = top.Bounds;
			result.Union(middle.Bounds);
			result.Union(bottom.Bounds);
			return result;
		}
		protected Rect CalcRightBounds() {
			Rect result = topRight.Bounds;
			result.Union(middleRight.Bounds);
			result.Union(bottomRight.Bounds);
			return result;
		}
		/// <summary>
		/// Recomputed on every read of FullWidth from the cells' current Bounds, then rounded to an
		/// int.
		/// </summary>
		protected int CalcActualWidth() {
			Rect left = CalcLeftBounds();
			return (int)MathUtils.StrongRound(left.Width + CalcVerticalMiddleBounds().Width + CalcRightBounds().Width);
		}
		protected void ClearTransform() {
			topLeft.ClearTransform();
			top.ClearTransform();
			topRight.ClearTransform();
			middleLeft.ClearTransform();
			middle.ClearTransform();
			middleRight.ClearTransform();
			bottomLeft.ClearTransform();
			bottom.ClearTransform();
			bottomRight.ClearTransform();
		}
		/// <summary>
		/// The same Transform object is added to all nine cells.
		/// </summary>
		protected void AddTransform(Transform transform) {
			topLeft.AddTransform(transform);
			top.AddTransform(transform);
			topRight.AddTransform(transform);
			middleLeft.AddTransform(transform);
			middle.AddTransform(transform);
			middleRight.AddTransform(transform);
			bottomLeft.AddTransform(transform);
			bottom.AddTransform(transform);
			bottomRight.AddTransform(transform);
		}
		/// <summary>
		/// Example: for initial bounds 0..20 wide with a left and right thickness of 15, left = 15
		/// and right = Clamp(5, 15, 20) = 15, so the inner width is 0 rather than negative.
		/// </summary>
		protected virtual Rect CalcInnerBounds(Thickness thickness) {
			double left = ClampValue(initialBounds.Left + thickness.Left, initialBounds.Left, initialBounds.Right);
			double top = ClampValue(initialBounds.Top + thickness.Top, initialBounds.Top, initialBounds.Bottom);
			Point bottomRight = new Point(
				ClampValue(initialBounds.Right - thickness.Right, left, initialBounds.Right),
				ClampValue(initialBounds.Bottom - thickness.Bottom, top, initialBounds.Bottom)
			);
			return new Rect(new Point(left, top), bottomRight);
		}
		/// <summary>
		/// The factor is (width - fixedWidth) / middleWidth; for example, fixedWidth 10,
		/// middleWidth 2 and width 30 give 10. A width below fixedWidth collapses the middle to 0,
		/// and a zero middleWidth skips scaling so there is no division by zero.
		/// </summary>
		protected virtual void HorizontalScale(double width) {
			if(middleWidth != 0d) {
				double koef = fixedWidth > width ? 0d : (width - fixedWidth) / middleWidth;
				ScaleTransform transform = new ScaleTransform(koef, 1d);
				Top.AddTransform(transform);
				Middle.AddTransform(transform);
				Bottom.AddTransform(transform);
			}
		}
		/// <summary>
		/// Same rule for height: the middle row is scaled by (height - fixedHeight) / middleHeight,
		/// or by 0 when the height is less than fixedHeight.
		/// </summary>
		protected virtual void VerticalScale(double height) {
			if(middleHeight != 0d) {
				ScaleTransform transform = new ScaleTransform(1d, fixedHeight > height ? 0d : (height - fixedHeight) / middleHeight);
				middleLeft.AddTransform(transform);
				middle.AddTransform(transform);
				middleRight.AddTransform(transform);
			}
		}
		/// <summary>
		/// Null means no clip; Bar2DGeometry overrides this with its stored rectangle.
		/// </summary>
		protected virtual Geometry GetClipGeometry() {
			return null;
		}
		public Rect CalcBounds() {
			Rect result = CalcLeftBounds();
			result.Union(CalcVerticalMiddleBounds());
			result.Union(CalcRightBounds());
			return result;
		}
		/// <summary>
		/// Elements are split by the inner rectangle before the cells are built, and all cached
		/// sizes are recomputed from the new cells, so calling Calculate again replaces every
		/// earlier layout.
		/// </summary>
		public void Calculate(Thickness thickness) {
			Rect middleBounds = CalcInnerBounds(thickness);
			foreach(Rectangle2DElementGeometry data in elementGeometryList)
				data.Split(middleBounds);
			// Each corner cell spans from a corner of the initial bounds to the matching corner of
			// the inner rectangle; edge cells share the inner rectangle's sides.
			topLeft = new Bounds2DData(initialBounds.TopLeft, middleBounds.TopLeft);
			top = new Bounds2DData(new Point(middleBounds.Left, initialBounds.Top), middleBounds.TopRight);
			topRight = new Bounds2DData(initialBounds.TopRight, middleBounds.TopRight);
			middleLeft = new Bounds2DData(new Point(initialBounds.Left, middleBounds.Top), middleBounds.BottomLeft);
			middle = new Bounds2DData(middleBounds.TopLeft, middleBounds.BottomRight);
			middleRight = new Bounds2DData(middleBounds.TopRight, new Point(initialBounds.Right, middleBounds.Bottom));
			bottomLeft = new Bounds2DData(initialBounds.BottomLeft, middleBounds.BottomLeft);
			bottom = new Bounds2DData(middleBounds.BottomLeft, new Point(middleBounds.Right, initialBounds.Bottom));
			bottomRight = new Bounds2DData(middleBounds.BottomRight, initialBounds.BottomRight);
			Rect topBounds = topLeft.Bounds;
			topBounds.Union(top.Bounds);
			topBounds.Union(topRight.Bounds);
			topHeight = topBounds.Height;
			Rect bottomBounds = bottomLeft.Bounds;
			bottomBounds.Union(bottom.Bounds);
			bottomBounds.Union(bottomRight.Bounds);
			bottomHeight = bottomBounds.Height;
			Rect middleHorBounds = middleLeft.Bounds;
			middleHorBounds.Union(middle.Bounds);
			middleHorBounds.Union(middleRight.Bounds);
			middleHeight = middleHorBounds.Height;
			Rect leftBounds = topLeft.Bounds;
			leftBounds.Union(middleLeft.Bounds);
			leftBounds.Union(bottomLeft.Bounds);
			leftWidth = leftBounds.Width;
			Rect rightBounds = topRight.Bounds;
			rightBounds.Union(middleRight.Bounds);
			rightBounds.Union(bottomRight.Bounds);
			rightWidth = rightBounds.Width;
			Rect middleVertBounds = top.Bounds;
			middleVertBounds.Union(middle.Bounds);
			middleVertBounds.Union(bottom.Bounds);
			middleWidth = middleVertBounds.Width;
			fixedHeight = topHeight + bottomHeight;
			fixedWidth = leftWidth + rightWidth;
		}
		/// <summary>
		/// Each element's drawing is built with this geometry and the IsBrushInverted value,
		/// grouped under GetClipGeometry, and added as a new child visual of visualHolder. Hit-test
		/// info links the visual to seriesPoint only when supportHitTest is true.
		/// </summary>
		public void DrawContent(DrawingVisual visualHolder, SeriesPoint seriesPoint, bool supportHitTest) {
			bool invertBrush = IsBrushInverted;
			DrawingGroup drawing = new DrawingGroup();
			drawing.ClipGeometry = GetClipGeometry();
			foreach(Rectangle2DElementGeometry data in elementGeometryList)
				drawing.Children.Add(data.CreateDrawing(this, invertBrush));
			DrawingVisual visual = new DrawingVisual();
			using(DrawingContext dc = visual.RenderOpen()) {
				dc.DrawDrawing(drawing);
			}
			visualHolder.Children.Add(visual);
			if(supportHitTest)
				ChartControl.SetHitTestInfo(visual, seriesPoint);
		}
	}
}
