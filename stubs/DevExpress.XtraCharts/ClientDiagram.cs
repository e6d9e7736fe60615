// Stand-in for the web chart suite's client-side description base classes: a diagram and its axes as entries of short keys.
using System.Globalization;
using System.Text;
namespace DevExpress.XtraCharts.Native {
	public abstract class ClientAxisBase {
		readonly AxisBase axis;
		readonly Chart chart;
		protected ClientAxisBase(AxisBase axis, Chart chart) {
			this.axis = axis;
			this.chart = chart;
		}
		protected AxisBase Axis { get { return axis; } }
		protected Chart Chart { get { return chart; } }
		protected virtual void SerializeProperties(StringBuilder builder) {
			SerializeProperty(builder, "n", Axis.Name);
		}
		protected internal static void SerializeProperty(StringBuilder builder, string name, object value) {
			if(builder[builder.Length - 1] != '{')
				builder.Append(',');
			builder.Append(name).Append(':');
			if(value is bool)
				builder.Append((bool)value ? "true" : "false");
			else if(value is string)
				builder.Append('\'').Append(((string)value).Replace("\\", "\\\\").Replace("'", "\\'")).Append('\'');
			else
				builder.Append(System.Convert.ToString(value, CultureInfo.InvariantCulture));
		}
		public void Serialize(StringBuilder builder) {
			builder.Append('{');
			SerializeProperties(builder);
			builder.Append('}');
		}
	}
	public abstract class ClientAxis2D : ClientAxisBase {
		protected ClientAxis2D(AxisBase axis, Chart chart) : base(axis, chart) { }
	}
	public abstract class ClientXYDiagramBase {
		readonly Diagram diagram;
		readonly Chart chart;
		protected ClientXYDiagramBase(Diagram diagram, Chart chart) {
			this.diagram = diagram;
			this.chart = chart;
		}
		protected Diagram Diagram { get { return diagram; } }
		protected Chart Chart { get { return chart; } }
		protected abstract string TypeName { get; }
		protected abstract ClientAxisBase CreateClientAxisX();
		protected abstract ClientAxisBase CreateClientAxisY();
		public string Serialize() {
			StringBuilder builder = new StringBuilder("{");
			ClientAxisBase.SerializeProperty(builder, "t", TypeName);
			builder.Append(",ax:");
			CreateClientAxisX().Serialize(builder);
			builder.Append(",ay:");
			CreateClientAxisY().Serialize(builder);
			return builder.Append('}').ToString();
		}
	}
}
