/*
 * Steel column model: one symmetric section from "Bar2D/SteelColumn.xaml", drawn behind the axes
 * and stacked FromZeroToValue. SteelColumnModel is an obsolete alias that adds no members.
 */
namespace DevExpress.Wpf.Charts {
	using System;
	using System.Windows;

	public class SteelColumnBar2DModel : SymmetricBar2DModel {
		protected internal override bool ActualInFrontOfAxes { get { return false; } }
		public override string ModelName {
			get { return "Steel Column"; }
		}
		public SteelColumnBar2DModel()
			: base(new PredefinedBar2DSection("Bar2D/SteelColumn.xaml", new Thickness(3d, 20d, 3d, 0d), 0d, 0d, 0d, 32d, 6d, Bar2DStackedDrawingOrder.FromZeroToValue)) {
		}
	}
	[Obsolete("The SteelColumnModel class is obsolete now. Use the SteelColumnBar2DModel class instead.")]
	public class SteelColumnModel : SteelColumnBar2DModel {
	}
}
