/*
 * Glass cylinder model with separate positive and negative sections. Its bars are drawn in front
 * of the axes, negative bars first, and small bars are not clipped.
 */
namespace DevExpress.Wpf.Charts {
	using System;
	using System.Windows;

	public class GlassCylinderBar2DModel : PredefinedBar2DModel {
		/// <summary>
		/// False means Bar2DGeometry.VerticalScale shrinks the top and bottom rows of a bar shorter
		/// than its fixed height instead of leaving them at full size.
		/// </summary>
		protected internal override bool ActualClipBarForSmallValue { get { return false; } }
		protected internal override bool ActualInFrontOfAxes { get { return true; } }
		protected internal override Bar2DDrawingOrder ActualDrawingOrder { get { return Bar2DDrawingOrder.NegativeThenPositive; } }
		public override string ModelName {
			get { return "Glass Cylinder"; }
		}
		/// <summary>
		/// The sections use different resources and opposite stacked orders, so
		/// Bar2DModel.NegativeStackedDrawingOrder differs here from the positive order.
		/// </summary>
		public GlassCylinderBar2DModel()
			: base(new PredefinedBar2DSection("Bar2D/GlassCylinder.xaml", new Thickness(0d, 9d, 0d, 18d), 4d, 9d, 18d, 0d, 0d, Bar2DStackedDrawingOrder.FromZeroToValue),
			new PredefinedBar2DSection("Bar2D/GlassCylinder_negative.xaml", new Thickness(0d, 22d, 0d, 18d), 11d, 9d, 18d, 0d, 0d, Bar2DStackedDrawingOrder.FromValueToZero)) {
		}
	}
	[Obsolete("The GlassCylinderModel class is obsolete now. Use the GlassCylinderBar2DModel class instead.")]
	public class GlassCylinderModel : GlassCylinderBar2DModel {
	}
}
