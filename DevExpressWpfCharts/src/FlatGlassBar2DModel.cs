/*
 * Flat glass bar model: one symmetric section loaded from "Bar2D/FlatGlass.xaml" and drawn behind
 * the axes. FlatGlassBarModel is an obsolete alias that adds no members.
 */
namespace DevExpress.Wpf.Charts {
	using System;
	using System.Windows;

	public class FlatGlassBar2DModel : SymmetricBar2DModel {
		protected internal override bool ActualInFrontOfAxes { get { return false; } }
		public override string ModelName {
			get { return "Flat Glass Bar"; }
		}
		public FlatGlassBar2DModel()
			: base(new PredefinedBar2DSection("Bar2D/FlatGlass.xaml", new Thickness(5d, 5d, 5d, 0d), 0d, 0d, 0d, 0d, 10d, Bar2DStackedDrawingOrder.FromZeroToValue)) {
		}
	}
	[Obsolete("The FlatGlassBarModel class is obsolete now. Use the FlatGlassBar2DModel class instead.")]
	public class FlatGlassBarModel: FlatGlassBar2DModel {
	}
}
