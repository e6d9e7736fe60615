/*
 * Holds the appearance and text settings for a WPF chart axis's labels as dependency properties,
 * each with a plain get/set wrapper over GetValue and SetValue. The static constructor registers
 * every property once for the type, before any instance exists. Each property has a
 * ChartElementHelper change callback, so any change made through a wrapper, a binding or a style
 * runs that callback. The font properties reuse the TextElement identifiers and inherit values
 * down the element tree, while the other properties are registered new on this type.
 */
namespace DevExpress.Wpf.Charts {
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using DevExpress.Charts.Native;
    using System.ComponentModel;
    
    public class AxisLabel : ChartElement, IAxisLabel {
        /// <summary>
        /// Assigned only in the static constructor below; the wrappers and any external setter use
        /// these identifiers to read and write values.
        /// </summary>
        public static readonly DependencyProperty
            VisibleProperty,
            BeginTextProperty,
            EndTextProperty,
            TemplateProperty,
            ForegroundProperty,
            FontFamilyProperty,
            FontSizeProperty,
            FontStretchProperty,
            FontStyleProperty,
            FontWeightProperty,
            StaggeredProperty;
        static AxisLabel() {
            Type ownerType = typeof(AxisLabel);
            // Makes the type itself the default style key, so an implicit style keyed by
            // typeof(AxisLabel) in a theme or resource dictionary is applied to every instance.
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(ownerType));
            // Defaults to true, so labels are shown until Visible is set to false.
            VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), ownerType, new FrameworkPropertyMetadata(true, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            // BeginText and EndText default to string.Empty rather than null.
            BeginTextProperty = DependencyProperty.Register("BeginText", typeof(string), ownerType, new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            EndTextProperty = DependencyProperty.Register("EndText", typeof(string), ownerType, new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            // Defaults to null.
            TemplateProperty = DependencyProperty.Register("Template", typeof(DataTemplate), ownerType,
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            // Unlike the other properties, Foreground is flagged AffectsRender and uses
            // ChartElementHelper.Update instead of UpdateWithClearDiagramCache, so a colour change
            // takes a different update path. It defaults to null and accepts only SolidColorBrush
            // values.
            ForegroundProperty = DependencyProperty.Register("Foreground", typeof(SolidColorBrush), ownerType,
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(ChartElementHelper.Update)));
            // AddOwner shares the identifier with TextElement.FontFamilyProperty instead of
            // creating a new one. With Inherits, a font family set on an ancestor reaches this
            // label unless the label sets its own value. The default is the system message font.
            FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(ownerType, 
                new FrameworkPropertyMetadata(SystemFonts.MessageFontFamily, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            FontSizeProperty = TextElement.FontSizeProperty.AddOwner(ownerType,
                new FrameworkPropertyMetadata(SystemFonts.MessageFontSize, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            // The default is copied from TextElement's own default metadata, because SystemFonts
            // has no message font stretch value.
            FontStretchProperty = TextElement.FontStretchProperty.AddOwner(ownerType,
                new FrameworkPropertyMetadata(TextElement.FontStretchProperty.DefaultMetadata.DefaultValue,
                    FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            FontStyleProperty = TextElement.FontStyleProperty.AddOwner(ownerType,
                new FrameworkPropertyMetadata(SystemFonts.MessageFontStyle, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            FontWeightProperty = TextElement.FontWeightProperty.AddOwner(ownerType,
                new FrameworkPropertyMetadata(SystemFonts.MessageFontWeight, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
            // No default value is passed, so Staggered takes the bool default of false. Only the
            // change callback is supplied.
            StaggeredProperty = DependencyProperty.Register("Staggered", typeof(bool), ownerType,
                new FrameworkPropertyMetadata(new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
        }

        [Category("Behavior"), Description("Gets or sets a template, which defines a custom appearance and look-and-feel of axis labels.")]
        public DataTemplate Template { 
            get { return (DataTemplate)GetValue(TemplateProperty); }
            set { SetValue(TemplateProperty, value); }
        }

        [Category("Behavior"), Description("Gets or sets whether the axis labels are visible.")]
        public bool Visible { 
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }
        [Category("Behavior"), Description("Gets or sets the prefix for labels that are displayed within the corresponding axis.")]
        public string BeginText { 
            get { return (string)GetValue(BeginTextProperty); }
            set { SetValue(BeginTextProperty, value); }
        }
        [Category("Behavior"), Description("Gets or sets the postfix for labels that are displayed within the corresponding axis.")]
        public string EndText { 
            get { return (string)GetValue(EndTextProperty); }
            set { SetValue(EndTextProperty, value); }
        }

        [Category("Behavior"), Description("Gets or sets a value indicating whether axis labels are positioned in staggered order.")]
        public bool Staggered {
            get { return (bool)GetValue(StaggeredProperty); }
            set { SetValue(StaggeredProperty, value); }
        }

        [Category("Brushes"), Description("Gets or sets the foreground color of axis labels.")]
        public System.Windows.Media.SolidColorBrush Foreground { 
            // Returns null unless a brush has been set locally, by a style or by a binding.
            get { return (SolidColorBrush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        [Category("Appearance"), Description("Gets or sets the font family name of axis labels.")]
        public FontFamily FontFamily { 
           get { return ((FontFamily)(this.GetValue(FontFamilyProperty)));  }
           set { SetValue(FontFamilyProperty, value); }
        }

        [Category("Appearance"), Description("Gets or sets the font size of axis labels.")]
        public double FontSize {
            // Because the property inherits, this returns an ancestor's font size when no local
            // value is set, and otherwise SystemFonts.MessageFontSize.
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        [Category("Appearance"), Description("Gets or sets the font stretch of axis labels.")]
        public FontStretch FontStretch {
            // The value comes from a local setting, an ancestor through inheritance, or the
            // TextElement default captured at registration.
            get { return (FontStretch)this.GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        [Category("Appearance"), Description("Gets or sets the font style of axis labels.")]
        public FontStyle FontStyle {
            get { return ((FontStyle)(this.GetValue(FontStyleProperty))); }
            set { SetValue(FontStyleProperty, value); }
        }

        [Category("Appearance"), Description("Gets or sets the font weight of axis labels.")]
        public FontWeight FontWeight {
            // Same lookup order as the other font properties: a local value, then an inherited
            // one, then SystemFonts.MessageFontWeight.
            get { return ((FontWeight)(this.GetValue(FontWeightProperty))); }
            set { SetValue(FontWeightProperty, value); }
        }
    }
}
