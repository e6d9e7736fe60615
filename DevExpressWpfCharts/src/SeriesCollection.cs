/*
 * Defines a nesting lock counter and two chart element collections: one for series, which reports
 * ClearDiagramCache as its change kind, and one for 3D lights.
 */
using System.Windows;
using DevExpress.Charts.Native;
using DevExpress.Wpf.Charts.Native;

namespace DevExpress.Wpf.Charts {
    internal class Locker {
        private int lockCount;
        public bool IsLocked { get { return lockCount > 0; } }
        public void Lock() {
            lockCount++;
        }
        public void Unlock() {
            // The guard stops the count going negative, so an extra Unlock is ignored. After Lock,
            // Lock, Unlock the counter is still locked.
            if(IsLocked)
                lockCount--;
        }
    }
    public class SeriesCollection : ChartElementCollection<Series> {
        protected override ChartElementChange Change { get { return ChartElementChange.ClearDiagramCache; } }
    }
    public class DiagramLightingCollection : ChartElementCollection<System.Windows.Media.Media3D.Light> {
    }
}
