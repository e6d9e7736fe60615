/*
 * Gradient bar model: one symmetric section from "Bar2D/Gradient.xaml" that stacks FromValueToZero
 * and is drawn behind the axes.
 */
namespace DevExpress.Wpf.Charts {
	using System.Windows;
	public class GradientBar2DModel : SymmetricBar2DModel {
		protected internal override bool ActualInFrontOfAxes { get { return false; } }
		public override string ModelName {
			get { return "Gradient Bar"; }
		}
		public GradientBar2DModel()
			: base(new PredefinedBar2DSection("Bar2D/Gradient.xaml", new Thickness(1d, 1d, 1d, 0d), 0d, 0d, 0d, 0d, 2d, Bar2DStackedDrawingOrder.FromValueToZero)) {
		}
	}
}
