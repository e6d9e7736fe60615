/*
 * Connects WPF's property system and routed events to a grid view control. Static callbacks
 * receive the changed object, cast it to GridViewBase and forward to instance handlers for focus,
 * validation, editor buttons, column layout, navigation and serialization. A run of `new`
 * properties hides inherited Control appearance settings from designers and serialization while
 * still reading and writing the base values. The rest are CLR wrappers over dependency properties
 * and routed events, so values take part in binding, styling and coercion. Properties with private
 * or protected setters write through property keys, which keeps them read-only to outside callers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Data;
using DevExpress.Data.Helpers;
using DevExpress.Data.Selection;
using DevExpress.Wpf.Bars.Native;
using DevExpress.Wpf.Core;
using DevExpress.Wpf.Core.Native;
using DevExpress.Wpf.Core.Serialization;
using DevExpress.Wpf.Data;
using DevExpress.Wpf.DataPresenter.Commands;
using DevExpress.Wpf.Editors;
using DevExpress.Wpf.Editors.Helpers;
using DevExpress.Wpf.Editors.Popups;
using DevExpress.Wpf.Editors.Settings;
using DevExpress.Wpf.Editors.Validation;
using DevExpress.Wpf.Grid.Native;
using DevExpress.Wpf.DataPresenter;

namespace DevExpress.Wpf.Grid {
    using DevExpress.Wpf.Printing.Native;
    using System.ComponentModel;
    using System.Windows.Threading;
    using DevExpress.Utils.Serializing;
    using DevExpress.Wpf.Grid.Localization;

    public abstract partial class GridViewBase : Control, IGridColumnOwner, IFixedExtentProvider {
        /// <summary>
        /// Static callback for the deserializer's allow-property check. It does no work of its own:
        /// the direct cast throws InvalidCastException if the sender is not a GridViewBase, and the
        /// event args go to the instance handler unchanged so that it can decide per property.
        /// </summary>
        static void OnDeserializeAllowProperty(object sender, AllowPropertyEventArgs e) {
            ((GridViewBase)sender).OnDeserializeAllowPropertyInternal(e);
        }
        /// <summary>
        /// Forwards the start-of-serialization notification to the instance method
        /// OnSeserializeStart. The routed args are dropped because the instance method takes none,
        /// so it cannot tell which element raised the event.
        /// </summary>
        static void OnSerializeStart(object sender, RoutedEventArgs e) {
            ((GridViewBase)sender).OnSeserializeStart();
        }
        /// <summary>
        /// The deserializer raises start, per-property and end notifications on the view; these
        /// shims keep that order by forwarding each one at once to its matching instance method
        /// with its original args.
        /// </summary>
        static void OnDeserializeStart(object sender, StartDeserializingEventArgs e) {
            ((GridViewBase)sender).OnDeserializeStart(e);
        }
        static void OnDeserializeEnd(object sender, EndDeserializingEventArgs e) {
            ((GridViewBase)sender).OnDeserializeEnd(e);
        }
        static void OnDeserializeProperty(object sender, XtraPropertyInfoEventArgs e) {
            ((GridViewBase)sender).OnDeserializeProperty(e);
        }
        /// <summary>
        /// Keeps IsTotalSummaryMenuEnabled equal to the footer-menu flag: every change to the
        /// source property copies its new value across. The unboxing cast needs the property's
        /// value type to be bool.
        /// </summary>
        static void OnIsFooterMenuEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((GridViewBase)d).IsTotalSummaryMenuEnabled = (bool)e.NewValue;
        }
        /// <summary>
        /// Gives a never-null string for a column's caption. A null HeaderCaption gives
        /// string.Empty, and any other caption object gives its ToString text. For example, a
        /// caption holding the integer 5 yields "5", so comparing two such strings never meets a
        /// null.
        /// </summary>
        static string GetColumnChooserSortableCaption(GridColumn column) {
            // The check must come before ToString, which would otherwise throw
            // NullReferenceException on a column without a caption.
            if(column.HeaderCaption == null) return string.Empty;
            return column.HeaderCaption.ToString();
        }
        /// <summary>
        /// Command handler that treats a sort-order change like a header click. The `as` cast
        /// yields null when the command parameter is missing or not a GridColumn, and
        /// OnColumnHeaderClick then receives that null.
        /// </summary>
        static void OnChangeColumnSortOrder(object sender, ExecutedRoutedEventArgs e) {
            ((GridViewBase)sender).OnColumnHeaderClick(e.Parameter as GridColumn);
        }
        /// <summary>
        /// Only the previous handle is forwarded. By the time this runs WPF has already stored the
        /// new, coerced value, so the instance handler reads it from FocusedRowHandle.
        /// </summary>
        static void OnFocusedRowHandleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((GridViewBase)d).OnFocusedRowHandleChanged((int)e.OldValue);
        }
        /// <summary>
        /// Coercion callback: WPF runs it before storing a new FocusedRowHandle and keeps whatever
        /// the instance method returns. The value read back can therefore differ from the value
        /// assigned, and the changed callback fires only if the coerced result differs from the old
        /// value.
        /// </summary>
        static object CoerceFocusedRowHandle(DependencyObject d, object value) {
            return ((GridViewBase)d).CoerceFocusedRowHandle((int)value);
        }
        /// <summary>
        /// Passes the new error object to the instance handler. A null new value stays null through
        /// the reference cast, so clearing the error also reaches ValidationErrorPropertyChanged.
        /// </summary>
        static void OnValidationErrorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((GridViewBase)d).ValidationErrorPropertyChanged((BaseValidationError)e.NewValue);
        }
        /// <summary>
        /// Ignores the old and new values and just asks the view to recompute which editor buttons
        /// are visible, so the recomputation reads the current settings itself.
        /// </summary>
        static void OnEditorShowModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((GridViewBase)d).UpdateEditorButtonVisibilities();
        }
        /// <summary>
        /// Protected so that derived views can reuse it as the changed callback for their own
        /// properties. Any change simply triggers a full UpdateColumnsViewInfo on the view.
        /// </summary>
        protected static void OnUpdateColumnsViewInfo(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((GridViewBase)d).UpdateColumnsViewInfo();
        }
        /// <summary>
        /// Attached-property setter for the drag indicator size. A null element throws
        /// ArgumentNullException naming the parameter, before the property system is touched.
        /// </summary>
        public static void SetColumnHeaderDragIndicatorSize(DependencyObject element, double value) {
            if(element == null)
                throw new ArgumentNullException("element");
            element.SetValue(ColumnHeaderDragIndicatorSizeProperty, value);
        }
        /// <summary>
        /// Attached-property getter; it unboxes the stored value as double, matching the type the
        /// setter writes.
        /// </summary>
        public static double GetColumnHeaderDragIndicatorSize(DependencyObject element) {
            if(element == null)
                throw new ArgumentNullException("element");
            return (double)element.GetValue(ColumnHeaderDragIndicatorSizeProperty);
        }
        /// <summary>
        /// Attached focus flag set on row elements. The attributes keep it out of the property
        /// grid, out of IntelliSense and out of designer code generation.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static void SetIsFocusedRow(DependencyObject dependencyObject, bool focused) {
            dependencyObject.SetValue(IsFocusedRowProperty, focused);
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static bool GetIsFocusedRow(DependencyObject dependencyObject) {
            return (bool)dependencyObject.GetValue(IsFocusedRowProperty);
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static void SetIsFocusedCell(DependencyObject dependencyObject, bool focused) {
            dependencyObject.SetValue(IsFocusedCellProperty, focused);
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static bool GetIsFocusedCell(DependencyObject dependencyObject) {
            return (bool)dependencyObject.GetValue(IsFocusedCellProperty);
        }
        /// <summary>
        /// Shared changed callback that re-applies column appearance on the owning view whenever
        /// one of the properties registered with it changes.
        /// </summary>
        protected static void OnUpdateColumnsAppearance(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((GridViewBase)d).UpdateColumnsAppearance();
        }
        /// <summary>
        /// Attached setter that tags an element with its RowHandle. As with the drag indicator
        /// size, a null element throws ArgumentNullException.
        /// </summary>
        public static void SetRowHandle(DependencyObject element, RowHandle value) {
            if(element == null)
                throw new ArgumentNullException("element");
            element.SetValue(RowHandleProperty, value);
        }
        /// <summary>
        /// Returns the element's RowHandle; the unboxing cast requires the stored value to be a
        /// RowHandle.
        /// </summary>
        public static RowHandle GetRowHandle(DependencyObject element) {
            if(element == null)
                throw new ArgumentNullException("element");
            return (RowHandle)element.GetValue(RowHandleProperty);
        }
        /// <summary>
        /// Protected changed callback for the navigation style. After the cast it forwards to the
        /// parameterless instance handler, which reads NavigationStyle itself.
        /// </summary>
        protected static void OnNavigationStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            GridViewBase view = (GridViewBase)d;
            if (view != null)
                view.OnNavigationStyleChanged();
        }
        /// <summary>
        /// Runs the instance handler on every change to the column chooser state; the old and new
        /// values are not passed on.
        /// </summary>
        static void OnColumnChooserStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((GridViewBase)d).OnColumnChooserStateChanged();
        }
        #region Hidden Properties
        /// <summary>
        /// Each of these `new` members re-declares an inherited Control property only to attach
        /// attributes that hide it from the property grid, IntelliSense and designer serialization.
        /// Get and set forward to base, so the same underlying dependency property is used. The
        /// hiding works on the static type only: code that holds the view as a Control, and styles
        /// or bindings, reach the base property directly.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Thickness BorderThickness {
            get { return base.BorderThickness; }
            set { base.BorderThickness = value; }
        }
        /// <summary>
        /// Background still goes through Control.Background, so templates that bind to it keep
        /// working even though tools do not list it.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Brush Background {
            get { return base.Background; }
            set { base.Background = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Brush BorderBrush {
            get { return base.BorderBrush; }
            set { base.BorderBrush = value; }
        }
        /// <summary>
        /// Foreground is hidden the same way; as an inherited WPF property, it still flows down to
        /// child elements from the view.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Brush Foreground {
            get { return base.Foreground; }
            set { base.Foreground = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Thickness Padding {
            get { return base.Padding; }
            set { base.Padding = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new HorizontalAlignment HorizontalContentAlignment {
            get { return base.HorizontalContentAlignment; }
            set { base.HorizontalContentAlignment = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new VerticalAlignment VerticalContentAlignment {
            get { return base.VerticalContentAlignment; }
            set { base.VerticalContentAlignment = value; }
        }
        /// <summary>
        /// The font properties below are hidden the same way; each forwards to its base value, so
        /// inherited font settings still reach child elements.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FontFamily FontFamily {
            get { return base.FontFamily; }
            set { base.FontFamily = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new double FontSize {
            get { return base.FontSize; }
            set { base.FontSize = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FontStretch FontStretch {
            get { return base.FontStretch; }
            set { base.FontStretch = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FontWeight FontWeight {
            get { return base.FontWeight; } 
            set { base.FontWeight = value; }
        }
        #endregion
        /// <summary>
        /// Gets or sets the focused row's handle. This is a dependency property.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the focused row's handle. This is a dependency property.")]
        public int FocusedRowHandle {
            // Reads and writes go through the dependency property, so every assignment passes
            // through CoerceFocusedRowHandle first and then the changed callback, which receives
            // the previous handle.
            get { return (int)GetValue(FocusedRowHandleProperty); }
            set { SetValue(FocusedRowHandleProperty, value); }
        }
        /// <summary>
        /// int.MinValue is the only handle this treats as invalid. For example, 0 or -1 both give
        /// false, and only exactly int.MinValue gives true.
        /// </summary>
        internal bool IsInvalidFocusedRowHandle { get { return FocusedRowHandle == int.MinValue; } }
        /// <summary>
        /// Hidden from the property grid and designer serialization, so the focused column is set
        /// only at run time.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridColumn FocusedColumn {
            get { return (GridColumn)GetValue(FocusedColumnProperty); }
            set { SetValue(FocusedColumnProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether to play animation when expanding group rows. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description(" Gets or sets whether to play animation when expanding group rows. This is a dependency property.")]
        public bool UseAnimationWhenExpanding {
            // Marked XtraSerializableProperty, so the layout serializer saves and restores it
            // along with the other option flags.
            get { return (bool)GetValue(UseAnimationWhenExpandingProperty); }
            set { SetValue(UseAnimationWhenExpandingProperty, value); }
        }
        /// <summary>
        /// The events below are routed events: subscription goes through UIElement.AddHandler and
        /// RemoveHandler into the element's handler store instead of a delegate field. Handlers run
        /// only when the matching RoutedEvent is raised, and a handler added twice is also called
        /// twice.
        /// </summary>
        [Category("Behavior")]
        public event FocusedRowChangedEventHandler FocusedRowChanged {
            add { AddHandler(FocusedRowChangedEvent, value); }
            remove { RemoveHandler(FocusedRowChangedEvent, value); }
        }
        /// <summary>
        /// ShowingEditor and ShownEditor are separate routed events with different handler types,
        /// so one subscription cannot serve both.
        /// </summary>
        [Category("Behavior")]
        public event ShowingEditorEventHandler ShowingEditor {
            add { AddHandler(ShowingEditorEvent, value); }
            remove { RemoveHandler(ShowingEditorEvent, value); }
        }
        [Category("Behavior")]
        public event EditorEventHandler ShownEditor {
            add { AddHandler(ShownEditorEvent, value); }
            remove { RemoveHandler(ShownEditorEvent, value); }
        }
        /// <summary>
        /// RowUpdated and RowCanceled share RowEventHandler but are distinct RoutedEvent
        /// identifiers, so a handler is attached to exactly the one named.
        /// </summary>
        [Category("Behavior")]
        public event RowEventHandler RowUpdated {
            add { AddHandler(RowUpdatedEvent, value); }
            remove { RemoveHandler(RowUpdatedEvent, value); }
        }
        [Category("Behavior")]
        public event RowEventHandler RowCanceled {
            add { AddHandler(RowCanceledEvent, value); }
            remove { RemoveHandler(RowCanceledEvent, value); }
        }
        /// <summary>
        /// CellValueChanged and CellValueChanging use the same handler type but different
        /// RoutedEvent fields, so each must be subscribed separately.
        /// </summary>
        [Category("Behavior")]
        public event CellValueChangedEventHandler CellValueChanged {
            add { AddHandler(CellValueChangedEvent, value); }
            remove { RemoveHandler(CellValueChangedEvent, value); }
        }
        [Category("Behavior")]
        public event CellValueChangedEventHandler CellValueChanging {
            add { AddHandler(CellValueChangingEvent, value); }
            remove { RemoveHandler(CellValueChangingEvent, value); }
        }
        [Category("Behavior")]
        public event EditorEventHandler HiddenEditor {
            add { AddHandler(HiddenEditorEvent, value); }
            remove { RemoveHandler(HiddenEditorEvent, value); }
        }
        /// <summary>
        /// Raised through its own RoutedEvent; subscribers receive InvalidRowExceptionEventHandler
        /// args instead of an exception being thrown at them.
        /// </summary>
        [Category("Behavior")]
        public event InvalidRowExceptionEventHandler InvalidRowException {
            add { AddHandler(InvalidRowExceptionEvent, value); }
            remove { RemoveHandler(InvalidRowExceptionEvent, value); }
        }
        /// <summary>
        /// Grouped under OptionsFilter in the property grid, unlike the other events, which are
        /// under Behavior or have no category.
        /// </summary>
        [Category("OptionsFilter")]
        public event FilterPopupEventHandler ShowFilterPopup {
            add { AddHandler(ShowFilterPopupEvent, value); }
            remove { RemoveHandler(ShowFilterPopupEvent, value); }
        }
        /// <summary>
        /// Has no Category attribute, so designers show it under their default grouping; it still
        /// routes through AddHandler like the rest.
        /// </summary>
        public event GridMenuEventHandler ShowGridMenu {
            add { AddHandler(ShowGridMenuEvent, value); }
            remove { RemoveHandler(ShowGridMenuEvent, value); }
        }
        public event GridSelectionChangedEventHandler SelectionChanged {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }
        /// <summary>
        /// The clipboard events follow the same AddHandler pattern; copying and pasting each has
        /// its own handler type and RoutedEvent.
        /// </summary>
        public event CopyToClipboardEventHandler CopyToClipboard {
            add { AddHandler(CopyToClipboardEvent, value); }
            remove { RemoveHandler(CopyToClipboardEvent, value); }
        }
        public event PasteFromClipboardEventHandler PasteFromClipboard {
            add { AddHandler(PasteFromClipboardEvent, value); }
            remove { RemoveHandler(PasteFromClipboardEvent, value); }
        }
        /// <summary>
        /// Saved by the layout serializer. The getter's unboxing cast expects a SelectMode value to
        /// be stored.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsSelection"), Description("Gets or sets whether multiple row/card selection is enabled.")]
        public SelectMode MultiSelectMode {
            get { return (SelectMode)GetValue(MultiSelectModeProperty); }
            set { SetValue(MultiSelectModeProperty, value); }
        }
        /// <summary>
        /// Gets or sets the template that defines the presentation of a focused cell's border. This is a dependency property.
        /// </summary>
        [Category("Templates"), Description("Gets or sets the template that defines the presentation of a focused cell's border. This is a dependency property.")]
        public ControlTemplate FocusedCellBorderTemplate {
            get { return (ControlTemplate)GetValue(FocusedCellBorderTemplateProperty); }
            set { SetValue(FocusedCellBorderTemplateProperty, value); }
        }
        /// <summary>
        /// Gets or sets the template that defines the presentation of a focused group row's border. This is a dependency property.
        /// </summary>
        [Category("Templates"), Description("Gets or sets the template that defines the presentation of a focused group row's border. This is a dependency property.")]
        public ControlTemplate FocusedGroupRowBorderTemplate {
            get { return (ControlTemplate)GetValue(FocusedGroupRowBorderTemplateProperty); }
            set { SetValue(FocusedGroupRowBorderTemplateProperty, value); }
        }
        /// <summary>
        /// Has a Category but no Description, so designers show no help text for it.
        /// </summary>
        [Category("Templates")]
        public ControlTemplate AdditionalRowsFocusedCellBorderTemplate {
            get { return (ControlTemplate)GetValue(AdditionalRowsFocusedCellBorderTemplateProperty); }
            set { SetValue(AdditionalRowsFocusedCellBorderTemplateProperty, value); }
        }
        /// <summary>
        /// Get or sets the currently focused data row.
        /// </summary>
        [Browsable(false), Description("Get or sets the currently focused data row.")]
        public object FocusedRow {
            // Typed as object: any data item can be stored, and the getter returns it without a
            // cast.
            get { return GetValue(FocusedRowProperty); }
            set { SetValue(FocusedRowProperty, value); }
        }
        /// <summary>
        /// The clipboard options are plain dependency properties without XtraSerializableProperty,
        /// so layout serialization does not save them.
        /// </summary>
        [Category("OptionsCopy"), Description("Gets or sets whether column captions are copied to the clipboard when copying row values.")]
        public bool ClipboardCopyWithHeaders
        {
            get { return (bool) GetValue(ClipboardCopyWithHeadersProperty); }
            set { SetValue(ClipboardCopyWithHeadersProperty, value); }
        }
        [Category("OptionsCopy"), Description("Gets or sets whether copying grid data to the clipboard is allowed.")]
        public bool ClipboardCopyAllowed
        {
            get { return (bool) GetValue(ClipboardCopyAllowedProperty); }
            set { SetValue(ClipboardCopyAllowedProperty, value); }
        }
        [Category("OptionsCopy"), Description("Gets or sets the maximum number of rows/cards that can be copied to the clipboard in Server Mode.")]
        public int ClipboardCopyMaxRowCountInServerMode
        {
            // Unboxed as int. The property itself puts no range on the value; any limit would come
            // from the property's registration metadata or from the code that reads it.
            get { return (int) GetValue(ClipboardCopyMaxRowCountInServerModeProperty); }
            set { SetValue(ClipboardCopyMaxRowCountInServerModeProperty, value); }
        }
        /// <summary>
        /// Gets or sets which cells should display editor buttons.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description("Gets or sets which cells should display editor buttons.")]
        public EditorButtonShowMode EditorButtonShowMode {
            get { return (EditorButtonShowMode)GetValue(EditorButtonShowModeProperty); }
            set { SetValue(EditorButtonShowModeProperty, value); }
        }
        /// <summary>
        /// The type is written with its full namespace; the getter casts the stored value to that
        /// same enum.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description("Gets or sets a value which specifies how a cell editor is activated by the mouse.")]
        public DevExpress.Wpf.Core.EditorShowMode EditorShowMode
        {
            get { return (DevExpress.Wpf.Core.EditorShowMode)GetValue(EditorShowModeProperty); }
            set { SetValue(EditorShowModeProperty, value); }
        }
        /// <summary>
        /// Gets the active editor. This is a dependency property.
        /// </summary>
        [Description("Gets the active editor. This is a dependency property.")]
        public BaseEdit ActiveEditor {
            // Read-only to outside callers. The private setter writes through
            // ActiveEditorPropertyKey, so only this class can assign it, and calling SetValue with
            // the public property from outside makes WPF throw InvalidOperationException.
            get { return (BaseEdit)GetValue(ActiveEditorProperty); }
            private set { SetValue(ActiveEditorPropertyKey, value); }
        }
        /// <summary>
        /// Gets whether the focused cell is currently being edited.
        /// </summary>
        [Description("Gets whether the focused cell is currently being edited.")]
        public bool IsEditing {
            // Same read-only pattern as ActiveEditor: only this class changes IsEditing, through
            // IsEditingPropertyKey, while bindings and triggers can still watch it.
            get { return (bool)GetValue(IsEditingProperty); }
            private set { SetValue(IsEditingPropertyKey, value); }
        }
        /// <summary>
        /// Gets or sets whether end-users are allowed to filter data using a Filter Dropdown. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsFilter"), Description("Gets or sets whether end-users are allowed to filter data using a Filter Dropdown. This is a dependency property.")]
        public bool AllowColumnFiltering {
            get { return (bool)GetValue(AllowColumnFilteringProperty); }
            set { SetValue(AllowColumnFilteringProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether an end-user can sort data. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description("Gets or sets whether an end-user can sort data. This is a dependency property.")]
        public bool AllowSorting {
            get { return (bool)GetValue(AllowSortingProperty); }
            set { SetValue(AllowSortingProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies whether an end-user can group data. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description("Gets or sets a value that specifies whether an end-user can group data. This is a dependency property.")]
        public bool AllowGrouping {
            get { return (bool)GetValue(AllowGroupingProperty); }
            set { SetValue(AllowGroupingProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether an end-user is allowed to move columns by dragging their headers. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description("Gets or sets whether an end-user is allowed to move columns by dragging their headers. This is a dependency property.")]
        public bool AllowMoving {
            get { return (bool)GetValue(AllowMovingProperty); }
            set { SetValue(AllowMovingProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether end-users are allowed to change cell values. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description("Gets or sets whether end-users are allowed to change cell values. This is a dependency property.")]
        public bool AllowEditing {
            get { return (bool)GetValue(AllowEditingProperty); }
            set { SetValue(AllowEditingProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether an end-user can hide a column by dropping its header outside the column header panel or Group Panel.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description("Gets or sets whether an end-user can hide a column by dropping its header outside the column header panel or Group Panel.")]
        public bool AllowMoveColumnToDropArea {
            get { return (bool)GetValue(AllowMoveColumnToDropAreaProperty); }
            set { SetValue(AllowMoveColumnToDropAreaProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether row and cell focusing is allowed. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsBehavior"), Description("Gets or sets whether row and cell focusing is allowed. This is a dependency property.")]
        public GridViewNavigationStyle NavigationStyle {
            get { return (GridViewNavigationStyle)GetValue(NavigationStyleProperty); }
            set { SetValue(NavigationStyleProperty, value); }
        }
        /// <summary>
        /// Gets the list of visible columns. This is a dependency property.
        /// </summary>
        [Description("Gets the list of visible columns. This is a dependency property.")]
        public IList<GridColumn> VisibleColumns {
            get { return (IList<GridColumn>)GetValue(VisibleColumnsProperty); }
            protected set { SetValue(VisibleColumnsPropertyKey, value); }
        }
        /// <summary>
        /// Gets a collection of hidden columns whose headers are displayed within the Column Chooser. This is a dependency property.
        /// </summary>
        [Browsable(false), Description("Gets a collection of hidden columns whose headers are displayed within the Column Chooser. This is a dependency property.")]
        public ReadOnlyCollection<GridColumn> ColumnChooserColumns {
            get { return (ReadOnlyCollection<GridColumn>)GetValue(ColumnChooserColumnsProperty); }
            protected set { SetValue(ColumnChooserColumnsPropertyKey, value); }
        }
        /// <summary>
        /// A template property with a Description but no summary comment; the drag indicator size
        /// used with it is stored as a separate attached property.
        /// </summary>
        [Category("Templates"), Description("This member supports the internal infrastructure and is not intended to be used directly from your code.")]
        public DataTemplate ColumnHeaderDragIndicatorTemplate {
            get { return (DataTemplate)GetValue(ColumnHeaderDragIndicatorTemplateProperty); }
            set { SetValue(ColumnHeaderDragIndicatorTemplateProperty, value); }
        }
        /// <summary>
        /// Gets whether the Filter Panel is displayed within a View. This is a dependency property.
        /// </summary>
        [Description("Gets whether the Filter Panel is displayed within a View. This is a dependency property.")]
        public bool ActualShowFilterPanel {
            get { return (bool)GetValue(ActualShowFilterPanelProperty); }
            private set { SetValue(ActualShowFilterPanelPropertyKey, value); }
        }
        /// <summary>
        /// Gets the text displayed within the Filter Panel. This is a dependency property.
        /// </summary>
        [Description("Gets the text displayed within the Filter Panel. This is a dependency property.")]
        public string FilterPanelText {
            get { return (string)GetValue(FilterPanelTextProperty); }
            private set { SetValue(FilterPanelTextPropertyKey, value); }
        }
        /// <summary>
        /// Gets or sets when the Filter Panel is displayed within a View. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsFilter"), Description("Gets or sets when the Filter Panel is displayed within a View. This is a dependency property.")]
        public ShowFilterPanelMode ShowFilterPanelMode {
            get { return (ShowFilterPanelMode)GetValue(ShowFilterPanelModeProperty); }
            set { SetValue(ShowFilterPanelModeProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether the Summary Panel is displayed. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsView"), Description("Gets or sets whether the Summary Panel is displayed. This is a dependency property.")]
        public bool ShowTotalSummary {
            get { return (bool)GetValue(ShowTotalSummaryProperty); }
            set { SetValue(ShowTotalSummaryProperty, value); }
        } 
        /// <summary>
        /// Gets or sets whether a view displays column headers. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsView"), Description("Gets or sets whether a view displays column headers. This is a dependency property.")]
        public bool ShowColumnHeaders {
            get { return (bool)GetValue(ShowColumnHeadersProperty); }
            set { SetValue(ShowColumnHeadersProperty, value); }
        } 
        /// <summary>
        /// Gets or sets whether the Group Panel is displayed within a View. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsView"), GridUIProperty, Description("Gets or sets whether the Group Panel is displayed within a View. This is a dependency property.")]
        public bool ShowGroupPanel {
            get { return (bool)GetValue(ShowGroupPanelProperty); }
            set { SetValue(ShowGroupPanelProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether the grouped columns are displayed within a view. This is a dependency property.
        /// </summary>
        [XtraSerializableProperty, Category("OptionsView"), Description("Gets or sets whether the grouped columns are displayed within a view. This is a dependency property.")]
        public bool ShowGroupedColumns {
            get { return (bool)GetValue(ShowGroupedColumnsProperty); }
            set { SetValue(ShowGroupedColumnsProperty, value); }
        }
        /// <summary>
        /// Gets or sets the style applied to column values displayed within group rows. This is a dependency property.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the style applied to column values displayed within group rows. This is a dependency property.")]
        public Style GroupValueContentStyle {
            get { return (Style)GetValue(GroupValueContentStyleProperty); }
            set { SetValue(GroupValueContentStyleProperty, value); }
        }
        /// <summary>
        /// Gets or sets the style applied to group summary items. This is a dependency property.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the style applied to group summary items. This is a dependency property.")]
        public Style GroupSummaryContentStyle {
            get { return (Style)GetValue(GroupSummaryContentStyleProperty); }
            set { SetValue(GroupSummaryContentStyleProperty, value); }
        }
        /// <summary>
        /// Gets or sets the style applied to total summary items displayed within a View. This is a dependency property.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the style applied to total summary items displayed within a View. This is a dependency property.")]
        public Style TotalSummaryContentStyle {
            get { return (Style)GetValue(TotalSummaryContentStyleProperty); }
            set { SetValue(TotalSummaryContentStyleProperty, value); }
        }
        /// <summary>
        /// Gets or sets the style applied to all column headers displayed within a View. This is a dependency property.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the style applied to all column headers displayed within a View. This is a dependency property.")]
        public Style ColumnHeaderContentStyle {
            get { return (Style)GetValue(ColumnHeaderContentStyleProperty); }
            set { SetValue(ColumnHeaderContentStyleProperty, value); }
        }
        /// <summary>
        /// Gets or sets the style applied to data cells displayed within a View. This is a dependency property.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the style applied to data cells displayed within a View. This is a dependency property.")]
        public Style CellStyle {
            get { return (Style)GetValue(CellStyleProperty); }
            set { SetValue(CellStyleProperty, value); }
        }
        /// <summary>
        /// Gets or sets the style applied to group rows. This is a dependency property.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the style applied to group rows. This is a dependency property.")]
        public Style GroupRowStyle {
            get { return (Style)GetValue(GroupRowStyleProperty); }
            set { SetValue(GroupRowStyleProperty, value); }
        }
    }
}
