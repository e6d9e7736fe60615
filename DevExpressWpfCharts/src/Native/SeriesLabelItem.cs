/*
 * Pairs a label's display text with weak references to its SeriesLabel and point brush, so an item
 * does not keep those objects alive.
 */
namespace DevExpress.Wpf.Charts.Native {
    using System;
    using System.Windows;
    using System.Windows.Media;

    public class SeriesLabelItem {
        private readonly string text;
        private readonly WeakReference label;
        private readonly WeakReference pointBrush;

        public string Text {
            get { return text; }
        }
        public SeriesLabel Label {
            // Yields null once the label has been collected or if null was passed, so callers must
            // check.
            get { return label.Target as SeriesLabel; }
        }
        public SolidColorBrush PointBrush {
            get { return pointBrush.Target as SolidColorBrush; }
        }
        public SeriesLabelItem(SeriesLabel label, string text, SolidColorBrush pointBrush) {
            this.text = text;
            this.label = new WeakReference(label);
            this.pointBrush = new WeakReference(pointBrush);
        }
    }
}
