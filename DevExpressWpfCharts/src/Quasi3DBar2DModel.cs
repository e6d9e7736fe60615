/*
 * Quasi-3D bar model with positive and negative sections. Its bars are drawn in front of the axes,
 * negative bars first, and small bars are not clipped.
 */
namespace DevExpress.Wpf.Charts {
	using System;
	using System.Windows;

	public class Quasi3DBar2DModel : PredefinedBar2DModel {
		protected internal override bool ActualClipBarForSmallValue { get { return false; } }
		protected internal override bool ActualInFrontOfAxes { get { return true; } }
		protected internal override Bar2DDrawingOrder ActualDrawingOrder { get { return Bar2DDrawingOrder.NegativeThenPositive; } }
		public override string ModelName {
			get { return "Quasi-3D Bar"; }
		}
		/// <summary>
		/// Both sections load the same resource with a uniform thickness of 9. They differ in the
		/// order of their first two numeric values and in the stacked drawing order,
		/// FromZeroToValue against FromValueToZero.
		/// </summary>
		public Quasi3DBar2DModel()
			: base(new PredefinedBar2DSection("Bar2D/Quasi3D.xaml", new Thickness(9), 0d, 8d, 18d, 0d, 18d, Bar2DStackedDrawingOrder.FromZeroToValue),
			new PredefinedBar2DSection("Bar2D/Quasi3D.xaml", new Thickness(9), 8d, 0d, 18d, 0d, 18d, Bar2DStackedDrawingOrder.FromValueToZero)) {
		}
	}
	[Obsolete("The Quasi3DBarModel class is obsolete now. Use the Quasi3DBar2DModel class instead.")]
	public class Quasi3DBarModel: Quasi3DBar2DModel {
	}
}
