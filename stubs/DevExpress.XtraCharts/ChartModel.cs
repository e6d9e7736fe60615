// Stand-in for the web chart suite's chart model: the chart, its 3D and radar diagrams and their axes.
namespace DevExpress.Charts.Native { }
namespace DevExpress.XtraCharts.Printing { }
namespace DevExpress.XtraCharts {
	/// <summary>
	/// Axes here carry only a name, and Axis adds only Reverse, while the diagrams expose two fixed
	/// axes named AxisX and AxisY.
	/// </summary>
	public abstract class AxisBase {
		protected AxisBase(string name) { Name = name; }
		public string Name { get; set; }
	}
	public class Axis : AxisBase {
		public Axis(string name) : base(name) { }
		public bool Reverse { get; set; }
	}
	public class SwiftPlotDiagramAxis : AxisBase {
		public SwiftPlotDiagramAxis(string name) : base(name) { }
	}
	public class Axis3D : AxisBase {
		public Axis3D(string name) : base(name) { }
	}
	public class RadarAxis : AxisBase {
		public RadarAxis(string name) : base(name) { }
	}
	public abstract class Diagram { }
	public class XYDiagram3D : Diagram {
		readonly Axis3D axisX = new Axis3D("AxisX");
		readonly Axis3D axisY = new Axis3D("AxisY");
		public Axis3D AxisX { get { return axisX; } }
		public Axis3D AxisY { get { return axisY; } }
	}
	public class RadarDiagram : Diagram {
		readonly RadarAxis axisX = new RadarAxis("AxisX");
		readonly RadarAxis axisY = new RadarAxis("AxisY");
		public RadarAxis AxisX { get { return axisX; } }
		public RadarAxis AxisY { get { return axisY; } }
	}
}
namespace DevExpress.XtraCharts.Native {
	public class Chart { }
}
