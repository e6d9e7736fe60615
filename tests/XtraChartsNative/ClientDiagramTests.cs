/*
 * Tests that check the compact text written by the client diagram and axis wrappers. A diagram
 * writes a type code, then its X and Y axes, and each axis writes its name.
 */
using System.Text;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using Xunit;

namespace Tests.XtraChartsNative
{
    public class ClientDiagramTests
    {
        [Fact]
        public void RadarAnd3DDiagramsDescribeTheirTypeAndTwoAxes()
        {
            RadarDiagram radar = new RadarDiagram();
            radar.AxisY.Name = "Values";
            // Renaming AxisY shows that each axis entry takes its name from the axis Name, while
            // the X axis keeps AxisX.
            Assert.Equal("{t:'RD',ax:{n:'AxisX'},ay:{n:'Values'}}", new ClientRadarDiagram(radar, new Chart()).Serialize());
            Assert.Equal("{t:'XYD3',ax:{n:'AxisX'},ay:{n:'AxisY'}}", new ClientXYDiagram3D(new XYDiagram3D(), new Chart()).Serialize());
        }

        [Fact]
        public void AxisWritesReverseAfterSharedEntries()
        {
            StringBuilder builder = new StringBuilder();
            // Reverse is written as ar after the name entry. The apostrophe in the name is escaped
            // with a backslash inside the quotes.
            new ClientAxis(new Axis("It's") { Reverse = true }, new Chart()).Serialize(builder);
            Assert.Equal("{n:'It\\'s',ar:true}", builder.ToString());
        }
    }
}
