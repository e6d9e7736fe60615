/*
 * Holds the styling of chart grid lines as WPF dependency properties: visibility, thickness and
 * brush, each with a major and a minor variant. The static constructor registers all six
 * properties, and each one passes ChartElementHelper.UpdateWithClearDiagramCache as its change
 * callback, so any edit flows through that helper. The two thickness properties share one
 * validation callback that admits only positive values.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using DevExpress.Wpf.Charts.Native;

namespace DevExpress.Wpf.Charts {
    public class GridLines : ChartElement {
        public static readonly DependencyProperty VisibleProperty;
        public static readonly DependencyProperty MinorVisibleProperty;
        public static readonly DependencyProperty ThicknessProperty;
        public static readonly DependencyProperty MinorThicknessProperty;
        public static readonly DependencyProperty BrushProperty;
        public static readonly DependencyProperty MinorBrushProperty;

        /// <summary>
        /// Runs once for the type before first use. The defaults are major lines hidden, minor
        /// lines shown, both thicknesses 1, and both brushes null.
        /// </summary>
        static GridLines() {
            Type ownerType = typeof(GridLines);
            VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), ownerType,
                new FrameworkPropertyMetadata(false,
                new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            // ValidateThickness is the ValidateValueCallback here, so WPF rejects a bad value with
            // an ArgumentException before it is stored. For example, Thickness = 0 throws, while
            // Thickness = 1 is accepted.
            ThicknessProperty = DependencyProperty.Register("Thickness", typeof(int), ownerType,
                new FrameworkPropertyMetadata(1,
                new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)),
                ValidateThickness);
            MinorVisibleProperty = DependencyProperty.Register("MinorVisible", typeof(bool), ownerType,
                new FrameworkPropertyMetadata(true,
                new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            MinorThicknessProperty = DependencyProperty.Register("MinorThickness", typeof(int), ownerType,
                new FrameworkPropertyMetadata(1,
                new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)),
                ValidateThickness);
            BrushProperty = DependencyProperty.Register("Brush", typeof(SolidColorBrush), ownerType,
                new FrameworkPropertyMetadata(null,
                new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            MinorBrushProperty = DependencyProperty.Register("MinorBrush", typeof(SolidColorBrush), ownerType,
                new FrameworkPropertyMetadata(null,
                new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
        }
        /// <summary>
        /// Returns true only for values above zero. WPF also checks the registered default of 1
        /// against it, which passes.
        /// </summary>
        private static bool ValidateThickness(object thickness) {
            return (int)thickness > 0;
        }
        [Category("Behavior")]
        [Description("Gets or sets whether the grid lines are visible.")]
        public bool Visible {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }
        [Category("Appearance")]
        [Description("Gets or sets the thickness of the major grid lines.")]
        public int Thickness {
            get { return (int)GetValue(ThicknessProperty); }
            set { SetValue(ThicknessProperty, value); }
        }
        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether the minor grid lines are displayed by an axis.")]
        public bool MinorVisible {
            get { return (bool)GetValue(MinorVisibleProperty); }
            set { SetValue(MinorVisibleProperty, value); }
        }
        [Category("Appearance")]
        [Description("Gets or sets the thickness of the minor grid lines.")]
        public int MinorThickness {
            get { return (int)GetValue(MinorThicknessProperty); }
            set { SetValue(MinorThicknessProperty, value); }
        }
        [Category("Brushes")]
        [Description("Gets or sets the color of major grid lines.")]
        public SolidColorBrush Brush {
            get { return (SolidColorBrush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }
        [Category("Brushes")]
        [Description("Gets or sets the color of minor grid lines.")]
        public SolidColorBrush MinorBrush {
            get { return (SolidColorBrush)GetValue(MinorBrushProperty); }
            set { SetValue(MinorBrushProperty, value); }
        }
    }
}
