/*
 * Flat bar model: one symmetric section loaded from "Bar2D/Flat.xaml" and drawn behind the axes.
 * FlatBarModel is an obsolete alias that adds no members.
 */
namespace DevExpress.Wpf.Charts {
	using System;
	using System.Windows;

	public class FlatBar2DModel : SymmetricBar2DModel {
		protected internal override bool ActualInFrontOfAxes { get { return false; } }
		public override string ModelName {
			get { return "Flat Bar"; }
		}
		public FlatBar2DModel()
			: base(new PredefinedBar2DSection("Bar2D/Flat.xaml", new Thickness(5d, 4d, 5d, 0d), 0d, 0d, 0d, 0d, 10d, Bar2DStackedDrawingOrder.FromZeroToValue)) {
		}
	}
	[Obsolete("The FlatBarModel class is obsolete now. Use the FlatBar2DModel class instead.")]
	public class FlatBarModel: FlatBar2DModel {
	}
}
