// Stand-in for the other half of the WPF grid's GridViewBase: the dependency properties, keys, routed events and handlers the first half reads.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Utils.Serializing;
using DevExpress.Wpf.Core.Serialization;
using DevExpress.Wpf.Editors;
using DevExpress.Wpf.Editors.Validation;

namespace DevExpress.Wpf.Grid {
    public abstract partial class GridViewBase {
        public static readonly DependencyProperty FocusedRowHandleProperty = DependencyProperty.Register("FocusedRowHandle", typeof(int), typeof(GridViewBase), new PropertyMetadata(int.MinValue, OnFocusedRowHandleChanged, CoerceFocusedRowHandle));
        public static readonly DependencyProperty FocusedColumnProperty = DependencyProperty.Register("FocusedColumn", typeof(GridColumn), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty UseAnimationWhenExpandingProperty = DependencyProperty.Register("UseAnimationWhenExpanding", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true));
        public static readonly DependencyProperty MultiSelectModeProperty = DependencyProperty.Register("MultiSelectMode", typeof(SelectMode), typeof(GridViewBase), new PropertyMetadata(SelectMode.None));
        public static readonly DependencyProperty FocusedCellBorderTemplateProperty = DependencyProperty.Register("FocusedCellBorderTemplate", typeof(ControlTemplate), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty FocusedGroupRowBorderTemplateProperty = DependencyProperty.Register("FocusedGroupRowBorderTemplate", typeof(ControlTemplate), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty AdditionalRowsFocusedCellBorderTemplateProperty = DependencyProperty.Register("AdditionalRowsFocusedCellBorderTemplate", typeof(ControlTemplate), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty FocusedRowProperty = DependencyProperty.Register("FocusedRow", typeof(object), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty ClipboardCopyWithHeadersProperty = DependencyProperty.Register("ClipboardCopyWithHeaders", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true));
        public static readonly DependencyProperty ClipboardCopyAllowedProperty = DependencyProperty.Register("ClipboardCopyAllowed", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true));
        public static readonly DependencyProperty ClipboardCopyMaxRowCountInServerModeProperty = DependencyProperty.Register("ClipboardCopyMaxRowCountInServerMode", typeof(int), typeof(GridViewBase), new PropertyMetadata(10000));
        public static readonly DependencyProperty EditorButtonShowModeProperty = DependencyProperty.Register("EditorButtonShowMode", typeof(EditorButtonShowMode), typeof(GridViewBase), new PropertyMetadata(EditorButtonShowMode.ShowOnlyInEditor, OnUpdateColumnsViewInfo));
        public static readonly DependencyProperty EditorShowModeProperty = DependencyProperty.Register("EditorShowMode", typeof(DevExpress.Wpf.Core.EditorShowMode), typeof(GridViewBase), new PropertyMetadata(DevExpress.Wpf.Core.EditorShowMode.Default, OnEditorShowModeChanged));
        static readonly DependencyPropertyKey ActiveEditorPropertyKey = DependencyProperty.RegisterReadOnly("ActiveEditor", typeof(BaseEdit), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty ActiveEditorProperty = ActiveEditorPropertyKey.DependencyProperty;
        static readonly DependencyPropertyKey IsEditingPropertyKey = DependencyProperty.RegisterReadOnly("IsEditing", typeof(bool), typeof(GridViewBase), new PropertyMetadata(false));
        public static readonly DependencyProperty IsEditingProperty = IsEditingPropertyKey.DependencyProperty;
        public static readonly DependencyProperty AllowColumnFilteringProperty = DependencyProperty.Register("AllowColumnFiltering", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true, OnUpdateColumnsViewInfo));
        public static readonly DependencyProperty AllowSortingProperty = DependencyProperty.Register("AllowSorting", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true, OnUpdateColumnsViewInfo));
        public static readonly DependencyProperty AllowGroupingProperty = DependencyProperty.Register("AllowGrouping", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true, OnUpdateColumnsViewInfo));
        public static readonly DependencyProperty AllowMovingProperty = DependencyProperty.Register("AllowMoving", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true, OnUpdateColumnsViewInfo));
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true, OnUpdateColumnsViewInfo));
        public static readonly DependencyProperty AllowMoveColumnToDropAreaProperty = DependencyProperty.Register("AllowMoveColumnToDropArea", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true, OnUpdateColumnsViewInfo));
        public static readonly DependencyProperty NavigationStyleProperty = DependencyProperty.Register("NavigationStyle", typeof(GridViewNavigationStyle), typeof(GridViewBase), new PropertyMetadata(GridViewNavigationStyle.Cell, OnNavigationStyleChanged));
        static readonly DependencyPropertyKey VisibleColumnsPropertyKey = DependencyProperty.RegisterReadOnly("VisibleColumns", typeof(IList<GridColumn>), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty VisibleColumnsProperty = VisibleColumnsPropertyKey.DependencyProperty;
        static readonly DependencyPropertyKey ColumnChooserColumnsPropertyKey = DependencyProperty.RegisterReadOnly("ColumnChooserColumns", typeof(ReadOnlyCollection<GridColumn>), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty ColumnChooserColumnsProperty = ColumnChooserColumnsPropertyKey.DependencyProperty;
        public static readonly DependencyProperty ColumnHeaderDragIndicatorTemplateProperty = DependencyProperty.Register("ColumnHeaderDragIndicatorTemplate", typeof(DataTemplate), typeof(GridViewBase), new PropertyMetadata(null));
        static readonly DependencyPropertyKey ActualShowFilterPanelPropertyKey = DependencyProperty.RegisterReadOnly("ActualShowFilterPanel", typeof(bool), typeof(GridViewBase), new PropertyMetadata(false));
        public static readonly DependencyProperty ActualShowFilterPanelProperty = ActualShowFilterPanelPropertyKey.DependencyProperty;
        static readonly DependencyPropertyKey FilterPanelTextPropertyKey = DependencyProperty.RegisterReadOnly("FilterPanelText", typeof(string), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty FilterPanelTextProperty = FilterPanelTextPropertyKey.DependencyProperty;
        public static readonly DependencyProperty ShowFilterPanelModeProperty = DependencyProperty.Register("ShowFilterPanelMode", typeof(ShowFilterPanelMode), typeof(GridViewBase), new PropertyMetadata(ShowFilterPanelMode.Default));
        public static readonly DependencyProperty ShowTotalSummaryProperty = DependencyProperty.Register("ShowTotalSummary", typeof(bool), typeof(GridViewBase), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowColumnHeadersProperty = DependencyProperty.Register("ShowColumnHeaders", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true));
        public static readonly DependencyProperty ShowGroupPanelProperty = DependencyProperty.Register("ShowGroupPanel", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true));
        public static readonly DependencyProperty ShowGroupedColumnsProperty = DependencyProperty.Register("ShowGroupedColumns", typeof(bool), typeof(GridViewBase), new PropertyMetadata(false, OnUpdateColumnsViewInfo));
        public static readonly DependencyProperty GroupValueContentStyleProperty = DependencyProperty.Register("GroupValueContentStyle", typeof(Style), typeof(GridViewBase), new PropertyMetadata(null, OnUpdateColumnsAppearance));
        public static readonly DependencyProperty GroupSummaryContentStyleProperty = DependencyProperty.Register("GroupSummaryContentStyle", typeof(Style), typeof(GridViewBase), new PropertyMetadata(null, OnUpdateColumnsAppearance));
        public static readonly DependencyProperty TotalSummaryContentStyleProperty = DependencyProperty.Register("TotalSummaryContentStyle", typeof(Style), typeof(GridViewBase), new PropertyMetadata(null, OnUpdateColumnsAppearance));
        public static readonly DependencyProperty ColumnHeaderContentStyleProperty = DependencyProperty.Register("ColumnHeaderContentStyle", typeof(Style), typeof(GridViewBase), new PropertyMetadata(null, OnUpdateColumnsAppearance));
        public static readonly DependencyProperty CellStyleProperty = DependencyProperty.Register("CellStyle", typeof(Style), typeof(GridViewBase), new PropertyMetadata(null, OnUpdateColumnsAppearance));
        public static readonly DependencyProperty GroupRowStyleProperty = DependencyProperty.Register("GroupRowStyle", typeof(Style), typeof(GridViewBase), new PropertyMetadata(null));
        public static readonly DependencyProperty IsFooterMenuEnabledProperty = DependencyProperty.Register("IsFooterMenuEnabled", typeof(bool), typeof(GridViewBase), new PropertyMetadata(true, OnIsFooterMenuEnabledChanged));
        public static readonly DependencyProperty ValidationErrorProperty = DependencyProperty.Register("ValidationError", typeof(BaseValidationError), typeof(GridViewBase), new PropertyMetadata(null, OnValidationErrorPropertyChanged));
        public static readonly DependencyProperty ColumnChooserStateProperty = DependencyProperty.Register("ColumnChooserState", typeof(object), typeof(GridViewBase), new PropertyMetadata(null, OnColumnChooserStateChanged));
        public static readonly DependencyProperty ColumnHeaderDragIndicatorSizeProperty = DependencyProperty.RegisterAttached("ColumnHeaderDragIndicatorSize", typeof(double), typeof(GridViewBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty IsFocusedRowProperty = DependencyProperty.RegisterAttached("IsFocusedRow", typeof(bool), typeof(GridViewBase), new PropertyMetadata(false));
        public static readonly DependencyProperty IsFocusedCellProperty = DependencyProperty.RegisterAttached("IsFocusedCell", typeof(bool), typeof(GridViewBase), new PropertyMetadata(false));
        public static readonly DependencyProperty RowHandleProperty = DependencyProperty.RegisterAttached("RowHandle", typeof(RowHandle), typeof(GridViewBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly RoutedEvent FocusedRowChangedEvent = EventManager.RegisterRoutedEvent("FocusedRowChanged", RoutingStrategy.Direct, typeof(FocusedRowChangedEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent ShowingEditorEvent = EventManager.RegisterRoutedEvent("ShowingEditor", RoutingStrategy.Direct, typeof(ShowingEditorEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent ShownEditorEvent = EventManager.RegisterRoutedEvent("ShownEditor", RoutingStrategy.Direct, typeof(EditorEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent RowUpdatedEvent = EventManager.RegisterRoutedEvent("RowUpdated", RoutingStrategy.Direct, typeof(RowEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent RowCanceledEvent = EventManager.RegisterRoutedEvent("RowCanceled", RoutingStrategy.Direct, typeof(RowEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent CellValueChangedEvent = EventManager.RegisterRoutedEvent("CellValueChanged", RoutingStrategy.Direct, typeof(CellValueChangedEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent CellValueChangingEvent = EventManager.RegisterRoutedEvent("CellValueChanging", RoutingStrategy.Direct, typeof(CellValueChangedEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent HiddenEditorEvent = EventManager.RegisterRoutedEvent("HiddenEditor", RoutingStrategy.Direct, typeof(EditorEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent InvalidRowExceptionEvent = EventManager.RegisterRoutedEvent("InvalidRowException", RoutingStrategy.Direct, typeof(InvalidRowExceptionEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent ShowFilterPopupEvent = EventManager.RegisterRoutedEvent("ShowFilterPopup", RoutingStrategy.Direct, typeof(FilterPopupEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent ShowGridMenuEvent = EventManager.RegisterRoutedEvent("ShowGridMenu", RoutingStrategy.Direct, typeof(GridMenuEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Direct, typeof(GridSelectionChangedEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent CopyToClipboardEvent = EventManager.RegisterRoutedEvent("CopyToClipboard", RoutingStrategy.Direct, typeof(CopyToClipboardEventHandler), typeof(GridViewBase));
        public static readonly RoutedEvent PasteFromClipboardEvent = EventManager.RegisterRoutedEvent("PasteFromClipboard", RoutingStrategy.Direct, typeof(PasteFromClipboardEventHandler), typeof(GridViewBase));

        static GridViewBase() {
            EventManager.RegisterClassHandler(typeof(GridViewBase), DXSerializer.AllowPropertyEvent, new AllowPropertyEventHandler(OnDeserializeAllowProperty));
            EventManager.RegisterClassHandler(typeof(GridViewBase), DXSerializer.StartSerializingEvent, new RoutedEventHandler(OnSerializeStart));
            EventManager.RegisterClassHandler(typeof(GridViewBase), DXSerializer.StartDeserializingEvent, new StartDeserializingEventHandler(OnDeserializeStart));
            EventManager.RegisterClassHandler(typeof(GridViewBase), DXSerializer.EndDeserializingEvent, new EndDeserializingEventHandler(OnDeserializeEnd));
            EventManager.RegisterClassHandler(typeof(GridViewBase), DXSerializer.DeserializePropertyEvent, new XtraPropertyInfoEventHandler(OnDeserializeProperty));
            CommandManager.RegisterClassCommandBinding(typeof(GridViewBase), new CommandBinding(GridCommands.ChangeColumnSortOrder, OnChangeColumnSortOrder));
        }

        public bool IsFooterMenuEnabled {
            get { return (bool)GetValue(IsFooterMenuEnabledProperty); }
            set { SetValue(IsFooterMenuEnabledProperty, value); }
        }
        /// <summary>
        /// In this stub this is a plain auto-property, so it can't be bound or styled.
        /// IsFooterMenuEnabled above can, because it is backed by a dependency property, as both
        /// are in the grid library.
        /// </summary>
        public bool IsTotalSummaryMenuEnabled { get; set; } = true;

        /// <summary>
        /// Here the handle is returned unchanged, so any int, including one with no row behind it,
        /// becomes the focused handle. The grid library instead coerces the handle to one of its
        /// rows.
        /// </summary>
        protected virtual object CoerceFocusedRowHandle(int value) { return value; }
        /// <summary>
        /// The event is raised here with the old and new row handles. In the grid library the
        /// arguments of FocusedRowChanged carry the old and new row objects instead.
        /// </summary>
        protected virtual void OnFocusedRowHandleChanged(int oldRowHandle) {
            RaiseEvent(new FocusedRowChangedEventArgs(FocusedRowChangedEvent, oldRowHandle, FocusedRowHandle));
        }
        /// <summary>
        /// These hooks have empty bodies in this stub. A header click, a validation error, a change
        /// of style, navigation or column chooser, and each stage of saving or restoring the layout
        /// therefore change nothing here. In the grid library these hooks update the view.
        /// </summary>
        protected virtual void OnColumnHeaderClick(GridColumn column) { }
        protected virtual void ValidationErrorPropertyChanged(BaseValidationError newError) { }
        protected virtual void UpdateEditorButtonVisibilities() { }
        protected virtual void UpdateColumnsViewInfo() { }
        protected virtual void UpdateColumnsAppearance() { }
        protected virtual void OnNavigationStyleChanged() { }
        protected virtual void OnColumnChooserStateChanged() { }
        protected virtual void OnSeserializeStart() { }
        protected virtual void OnDeserializeStart(StartDeserializingEventArgs e) { }
        protected virtual void OnDeserializeEnd(EndDeserializingEventArgs e) { }
        protected virtual void OnDeserializeProperty(XtraPropertyInfoEventArgs e) { }
        protected virtual void OnDeserializeAllowPropertyInternal(AllowPropertyEventArgs e) { }
    }
}
