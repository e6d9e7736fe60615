/*
 * Transparent bar model: one symmetric section from "Bar2D/Transparent.xaml", stacked
 * FromValueToZero and drawn behind the axes. TransparentRectangleModel is an obsolete alias.
 */
namespace DevExpress.Wpf.Charts {
	using System;
	using System.Windows;

	public class TransparentBar2DModel : SymmetricBar2DModel {
		/// <summary>
		/// Overriding the DefaultStyleKey metadata makes WPF look up a default style keyed by this
		/// type rather than one inherited from a base type.
		/// </summary>
		static TransparentBar2DModel() {
			Type ownerType = typeof(TransparentBar2DModel);
			DefaultStyleKeyProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(ownerType));
		}
		protected internal override bool ActualInFrontOfAxes { get { return false; } }
		public override string ModelName {
			get { return "Transparent Bar"; }
		}
		public TransparentBar2DModel()
			: base(new PredefinedBar2DSection("Bar2D/Transparent.xaml", new Thickness(1d, 1d, 1d, 0d), 0d, 0d, 0d, 0d, 2d, Bar2DStackedDrawingOrder.FromValueToZero)) {
		}
	}
	[Obsolete("The TransparentRectangleModel class is obsolete now. Use the TransparentBar2DModel class instead.")]
	public class TransparentRectangleModel : TransparentBar2DModel {
	}
}
