using System;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;

namespace Examples
{
    // Prints the client-side description of a radar and of a 3D diagram.
    static class XtraChartsNativeExample
    {
        public static void Run()
        {
            Chart chart = new Chart();
            Console.WriteLine(new ClientRadarDiagram(new RadarDiagram(), chart).Serialize());
            Console.WriteLine(new ClientXYDiagram3D(new XYDiagram3D(), chart).Serialize());
        }
    }
}
