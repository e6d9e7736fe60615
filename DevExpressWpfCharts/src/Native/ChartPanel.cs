/*
 * Lays out two ContentControl children named "Diagram" and "Legend", placing the legend either
 * over the diagram's plot viewport or beside it. Measure and arrange each first look up and cache
 * the children and their Diagram and Legend content. They then branch on whether a legend, a
 * diagram or both are present, and on whether the legend position is inside or outside. For
 * outside placement, measure subtracts the legend's rounded size plus the facing indent from the
 * diagram's space, and arrange offsets the diagram by that same amount.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Wpf.Charts.Native {
	public class ChartPanel : Panel {
		/// <summary>
		/// Changing any of these three properties invalidates measure, and so the next arrange.
		/// With the defaults Center, Center and a zero indent, the legend sits centered inside the
		/// diagram.
		/// </summary>
		public static readonly DependencyProperty LegendHorizontalPositionProperty =
			DependencyProperty.Register("LegendHorizontalPosition", typeof(HorizontalPosition), typeof(ChartPanel), new FrameworkPropertyMetadata(HorizontalPosition.Center, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty LegendVerticalPositionProperty =
			DependencyProperty.Register("LegendVerticalPosition", typeof(VerticalPosition), typeof(ChartPanel), new FrameworkPropertyMetadata(VerticalPosition.Center, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty LegendIndentFromDiagramProperty =
			DependencyProperty.Register("LegendIndentFromDiagram", typeof(Thickness), typeof(ChartPanel), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.AffectsMeasure));
		public HorizontalPosition LegendHorizontalPosition {
			get { return (HorizontalPosition)GetValue(LegendHorizontalPositionProperty); }
			set { SetValue(LegendHorizontalPositionProperty, value); }
		}
		public VerticalPosition LegendVerticalPosition {
			get { return (VerticalPosition)GetValue(LegendVerticalPositionProperty); }
			set { SetValue(LegendVerticalPositionProperty, value); }
		}
		public Thickness LegendIndentFromDiagram {
			get { return (Thickness)GetValue(LegendIndentFromDiagramProperty); }
			set { SetValue(LegendIndentFromDiagramProperty, value); }
		}
		/// <summary>
		/// These are filled by EnsureChildrenControls and cleared in OnVisualChildrenChanged, which
		/// forces a fresh lookup.
		/// </summary>
		ContentControl diagramControl;
		ContentControl legendControl;
		Diagram diagram;
		Legend legend;
		public ContentControl DiagramControl {
			get { return diagramControl; }
		}
		public ContentControl LegendControl {
			get { return legendControl; }
		}
		/// <summary>
		/// True only when neither axis uses an outside value, so Left with TopOutside counts as
		/// outside and takes the outside measure and arrange path.
		/// </summary>
		public bool IsLegendInsideDiagram {
			get { return LegendVerticalPosition != VerticalPosition.TopOutside && LegendVerticalPosition != VerticalPosition.BottomOutside && LegendHorizontalPosition != HorizontalPosition.LeftOutside && LegendHorizontalPosition != HorizontalPosition.RightOutside; }
		}
		/// <summary>
		/// Every child must be a ContentControl, since the foreach casts each one. Returns the
		/// first match by Name, or null.
		/// </summary>
		ContentControl FindControlByName(string name) {
			foreach (ContentControl fe in InternalChildren)
				if (fe.Name == name)
					return fe;
			return null;
		}
		/// <summary>
		/// The controls are looked up only while their cached field is null. Diagram and legend are
		/// re-read from Content on each call, so content of another type sets that field to null.
		/// </summary>
		void EnsureChildrenControls() {
			if (diagramControl == null)
				diagramControl = FindControlByName("Diagram");
			if (diagramControl != null)
				diagram = diagramControl.Content as Diagram;
			if (legendControl == null)
				legendControl = FindControlByName("Legend");
			if (legendControl != null)
				legend = legendControl.Content as Legend;
		}
		Size MeasureLegendInsideDiagram(Size availableSize) {
			// Invalidating first makes the diagram re-measure even when availableSize is
			// unchanged, so its content size and viewport are current before the legend is sized
			// against them.
			diagramControl.InvalidateMeasure();
			diagramControl.Measure(availableSize);
			// Falls back to the diagram's content size; an XYDiagram2D whose data is
			// XYDiagram2DData supplies its viewport instead.
			Size viewportSize = new Size(diagram.ContentWidth, diagram.ContentHeight);
			XYDiagram2D diagram2D = diagram as XYDiagram2D;
			if (diagram2D != null) {
				diagram2D.EnsureDiagramData();
				XYDiagram2DData diagramData = diagram2D.DiagramData as XYDiagram2DData;
				if (diagramData != null)
					viewportSize = diagramData.Viewport.Size;
			}
			// The legend is confined to the viewport minus the indents, clamped at zero: a 400 by
			// 300 viewport with 10 on every side gives the legend 380 by 280.
			double width = Math.Max(viewportSize.Width - LegendIndentFromDiagram.Left - LegendIndentFromDiagram.Right, 0);
			double height = Math.Max(viewportSize.Height - LegendIndentFromDiagram.Top - LegendIndentFromDiagram.Bottom, 0);
			legendControl.Measure(new Size(width, height));
			// The panel takes the diagram's size, since the legend overlays it.
			return diagramControl.DesiredSize;
		}
		Size MeasureLegendOutsideDiagram(Size availableSize) {
			// The legend is measured first, with the full space, so its desired size can be taken
			// out of the diagram's share.
			legendControl.Measure(availableSize);
			double width = availableSize.Width;
			double height = availableSize.Height;
			switch (LegendHorizontalPosition) {
				case HorizontalPosition.LeftOutside:
					// A legend on the left has its gap on its right side, hence the Right indent.
					// A legend 80.4 wide with indent 10 removes Math.Round(90.4) = 90, leaving 410
					// of 500.
					width -= Math.Round(legendControl.DesiredSize.Width + LegendIndentFromDiagram.Right);
					break;
				case HorizontalPosition.RightOutside:
					width -= Math.Round(legendControl.DesiredSize.Width + LegendIndentFromDiagram.Left);
					break;
			}
			switch (LegendVerticalPosition) {
				case VerticalPosition.TopOutside:
					height -= Math.Round(legendControl.DesiredSize.Height + LegendIndentFromDiagram.Bottom);
					break;
				case VerticalPosition.BottomOutside:
					height -= Math.Round(legendControl.DesiredSize.Height + LegendIndentFromDiagram.Top);
					break;
			}
			width = Math.Max(width, 0);
			height = Math.Max(height, 0);
			diagramControl.Measure(new Size(width, height));
			return availableSize;
		}
		Size ArrangeLegendOutsideDiagram(Size finalSize) {
			// The diagram starts after a left or top legend, using the same rounded offset that
			// measure subtracted, so the two stay in step.
			Point point = new Point(0, 0);
			if (LegendHorizontalPosition == HorizontalPosition.LeftOutside)
				point.X = Math.Round(legendControl.DesiredSize.Width + LegendIndentFromDiagram.Right);
			if (LegendVerticalPosition == VerticalPosition.TopOutside)
				point.Y = Math.Round(legendControl.DesiredSize.Height + LegendIndentFromDiagram.Bottom);
			diagramControl.Arrange(new Rect(point, diagramControl.DesiredSize));
			double x;
			// When only the other axis is outside, the legend is aligned along this axis against
			// the diagram's margins. With Center, a 400-wide diagram, margins of 10 and a 100-wide
			// legend give x = 10 + (400 - 20 - 100) / 2 = 150.
			switch (LegendHorizontalPosition) {
				case HorizontalPosition.LeftOutside:
					x = 0;
					break;
				case HorizontalPosition.Left:
					x = diagram.Margin.Left;
					break;
				case HorizontalPosition.Center:
					x = diagram.Margin.Left + (diagram.DesiredSize.Width - diagram.Margin.Left - diagram.Margin.Right - legendControl.DesiredSize.Width) / 2;
					break;
				case HorizontalPosition.Right:
					x = diagram.DesiredSize.Width - diagram.Margin.Right - legendControl.DesiredSize.Width;
					break;
				case HorizontalPosition.RightOutside:
				default:
					x = finalSize.Width - legendControl.DesiredSize.Width;
					break;
			}
			double y;
			// Top is also the fallback for any value not listed.
			switch (LegendVerticalPosition) {
				case VerticalPosition.TopOutside:
					y = 0;
					break;
				case VerticalPosition.Top:
				default:
					y = diagram.Margin.Top;
					break;
				case VerticalPosition.Center:
					y = diagram.Margin.Top + (diagram.DesiredSize.Height - diagram.Margin.Top - diagram.Margin.Bottom - legendControl.DesiredSize.Height) / 2;
					break;
				case VerticalPosition.Bottom:
					y = diagram.DesiredSize.Height - diagram.Margin.Bottom - legendControl.DesiredSize.Height;
					break;
				case VerticalPosition.BottomOutside:
					y = finalSize.Height - legendControl.DesiredSize.Height;
					break;
			}
			legendControl.Arrange(new Rect(new Point(x, y), legendControl.DesiredSize));
			return finalSize;
		}
		Size ArrangeLegendInsideDiagram(Size finalSize) {
			diagramControl.Arrange(new Rect(new Point(0, 0), diagramControl.DesiredSize));
			Rect diagramViewport = new Rect(0, 0, diagram.ContentWidth, diagram.ContentHeight);
			XYDiagram2D diagram2D = diagram as XYDiagram2D;
			if (diagram2D != null) {
				diagram2D.EnsureDiagramData();
				XYDiagram2DData diagramData = diagram2D.DiagramData as XYDiagram2DData;
				if (diagramData != null)
					diagramViewport = diagramData.Viewport;
			}
			double x, y;
			// Viewport coordinates are shifted by the diagram's margin, border and padding before
			// the legend is placed.
			x = diagram.Margin.Left + diagram.BorderThickness.Left + diagram.Padding.Left;
			switch (LegendHorizontalPosition) {
				case HorizontalPosition.Left:
					x += diagramViewport.Left + LegendIndentFromDiagram.Left;
					break;
				case HorizontalPosition.Center:
					// Max keeps at least the left indent when the legend is nearly as wide as the
					// viewport. With a 300-wide viewport and indent 10, a 200-wide legend gets 50
					// and a 290-wide one gets 10.
					x += diagramViewport.Left + Math.Max((diagramViewport.Width - legendControl.DesiredSize.Width) / 2, LegendIndentFromDiagram.Left);
					break;
				case HorizontalPosition.Right:
				default:
					x += diagramViewport.Right - legendControl.DesiredSize.Width - LegendIndentFromDiagram.Right;
					break;
			}
			y = diagram.Margin.Top + diagram.BorderThickness.Top + diagram.Padding.Top;
			switch (LegendVerticalPosition) {
				case VerticalPosition.Top:
				default:
					y += diagramViewport.Top + LegendIndentFromDiagram.Top;
					break;
				case VerticalPosition.Center:
					y += diagramViewport.Top + Math.Max((diagramViewport.Height - legendControl.DesiredSize.Height) / 2, LegendIndentFromDiagram.Top);
					break;
				case VerticalPosition.Bottom:
					y += diagramViewport.Bottom - legendControl.DesiredSize.Height - LegendIndentFromDiagram.Bottom;
					break;
			}
			legendControl.Arrange(new Rect(new Point(x, y), legendControl.DesiredSize));
			return finalSize;
		}
		/// <summary>
		/// Used when there is a legend but no diagram; outside values snap to the matching edge of
		/// the panel.
		/// </summary>
		Size ArrangeLegendWithoutDiagram(Size finalSize) {
			double x;
			switch (LegendHorizontalPosition) {
				case HorizontalPosition.LeftOutside:
				case HorizontalPosition.Left:
					x = 0;
					break;
				case HorizontalPosition.Center:
					x = (finalSize.Width - legendControl.DesiredSize.Width) / 2;
					break;
				case HorizontalPosition.RightOutside:
				default:
					x = finalSize.Width - legendControl.DesiredSize.Width;
					break;
			}
			double y;
			switch (LegendVerticalPosition) {
				case VerticalPosition.TopOutside:
				case VerticalPosition.Top:
				default:
					y = 0;
					break;
				case VerticalPosition.Center:
					y = (finalSize.Height - legendControl.DesiredSize.Height) / 2;
					break;
				case VerticalPosition.Bottom:
				case VerticalPosition.BottomOutside:
					y = finalSize.Height - legendControl.DesiredSize.Height;
					break;
			}
			legendControl.Arrange(new Rect(new Point(x, y), legendControl.DesiredSize));
			// ArrangeOverride ignores this return value and reports finalSize.
			return legendControl.DesiredSize;
		}
		protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved) {
			base.OnVisualChildrenChanged(visualAdded, visualRemoved);
			// Clearing the cache makes the next measure or arrange look the children up again.
			diagramControl = null;
			legendControl = null;
			diagram = null;
			legend = null;
		}
		protected override Size MeasureOverride(Size availableSize) {
			EnsureChildrenControls();
			// Also true when the legend control's content is not a Legend. In that case the
			// diagram, if there is one, gets the whole space.
			if (legend == null) {
				if (diagramControl != null)
					diagramControl.Measure(availableSize);
				return availableSize;
			}
			// With no diagram, the legend gets the whole space.
			if (diagram == null) {
				legendControl.Measure(availableSize);
				return availableSize;
			}
			if (IsLegendInsideDiagram)
				return MeasureLegendInsideDiagram(availableSize);
			else
				return MeasureLegendOutsideDiagram(availableSize);
		}
		protected override Size ArrangeOverride(Size finalSize) {
			EnsureChildrenControls();
			// The checks run in a different order than in MeasureOverride but cover the same
			// cases: legend only, no legend, and both.
			if (diagram == null && legend != null) {
				ArrangeLegendWithoutDiagram(finalSize);
				return finalSize;
			}
			if (legend == null) {
				// The diagram is arranged at the origin with its desired size, not with finalSize.
				if (diagramControl != null)
					diagramControl.Arrange(new Rect(new Point(0, 0), diagramControl.DesiredSize));
				return finalSize;
			}
			if (IsLegendInsideDiagram)
				return ArrangeLegendInsideDiagram(finalSize);
			else
				return ArrangeLegendOutsideDiagram(finalSize);
		}
	}
}
