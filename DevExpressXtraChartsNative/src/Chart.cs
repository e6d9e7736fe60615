/*
 * Wraps chart diagram and axis models, each paired with a Chart, in client classes built on shared
 * bases. Diagram wrappers give a short type code and create wrappers for their X and Y axes
 * through overridden factory methods.
 */
using System;
using System.Text;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Printing;
namespace DevExpress.XtraCharts.Native {
	public class ClientXYDiagram3D : ClientXYDiagramBase {
		/// <summary>
		/// Casts the base diagram back to the type the constructor accepted.
		/// </summary>
		protected new XYDiagram3D Diagram { get { return ((XYDiagram3D)base.Diagram); } }
		protected override string TypeName { get { return "XYD3"; } }
		public ClientXYDiagram3D(XYDiagram3D diagram, Chart chart) : base(diagram, chart) {}
		protected override ClientAxisBase CreateClientAxisX() {
			// Both axes get ClientAxis3D wrappers sharing the same Chart.
			return new ClientAxis3D(Diagram.AxisX, Chart);
		}
		protected override ClientAxisBase CreateClientAxisY() {
			return new ClientAxis3D(Diagram.AxisY, Chart);
		}
	}
	public class ClientRadarDiagram : ClientXYDiagramBase {
		protected new RadarDiagram Diagram { get { return ((RadarDiagram)base.Diagram); } }
		protected override string TypeName { get { return "RD"; } }
		public ClientRadarDiagram(RadarDiagram diagram, Chart chart) : base(diagram, chart) {
		}
		protected override ClientAxisBase CreateClientAxisX() {
			// Radar diagrams wrap both axes as ClientRadarAxis.
			return new ClientRadarAxis(Diagram.AxisX, Chart);
		}
		protected override ClientAxisBase CreateClientAxisY() {
			return new ClientRadarAxis(Diagram.AxisY, Chart);
		}
	}
	public class ClientAxis : ClientAxis2D {
		protected new Axis Axis { get { return ((Axis)base.Axis); } }
		public ClientAxis(Axis axis, Chart chart) : base(axis, chart) { }
		protected override void SerializeProperties(System.Text.StringBuilder builder) {
			// Base properties are written first, so "ar" with the Reverse flag is appended after
			// them.
			base.SerializeProperties(builder);
			SerializeProperty(builder, "ar", Axis.Reverse);
		}
	}
	public class ClientSwiftPlotDiagramAxis : ClientAxis2D {
		public ClientSwiftPlotDiagramAxis(SwiftPlotDiagramAxis axis, Chart chart) : base(axis, chart) { }
	}
	/// <summary>
	/// Adds no members; only the constructor's axis parameter type is narrowed.
	/// </summary>
	public class ClientAxis3D : ClientAxisBase {
		public ClientAxis3D(Axis3D axis, Chart chart) : base(axis, chart) { }
	}
	public class ClientRadarAxis : ClientAxisBase {
		public ClientRadarAxis(RadarAxis axis, Chart chart) : base(axis, chart) { }
	}
}
