// Stand-in for the WPF grid suite's types that GridViewBase uses: columns, editors, enums, event handlers and serialization events.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace DevExpress.Data { }
namespace DevExpress.Data.Helpers { }
namespace DevExpress.Data.Selection { }
namespace DevExpress.Wpf.Bars.Native { }
namespace DevExpress.Wpf.Core.Native { }
namespace DevExpress.Wpf.Data { }
namespace DevExpress.Wpf.DataPresenter { }
namespace DevExpress.Wpf.DataPresenter.Commands { }
namespace DevExpress.Wpf.Editors.Helpers { }
namespace DevExpress.Wpf.Editors.Popups { }
namespace DevExpress.Wpf.Editors.Settings { }
namespace DevExpress.Wpf.Grid.Native { }
namespace DevExpress.Wpf.Grid.Localization { }
namespace DevExpress.Wpf.Printing.Native { }
namespace DevExpress.Utils.Serializing {
    /// <summary>
    /// In this stub the attribute is only a marker with no constructor arguments. The library's
    /// attribute can also take serialization options, such as a visibility.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute { }
    public class XtraPropertyInfoEventArgs : RoutedEventArgs {
        public XtraPropertyInfoEventArgs(RoutedEvent routedEvent, string name, object value) : base(routedEvent) {
            Name = name;
            Value = value;
        }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }
}
namespace DevExpress.Wpf.Core {
    public enum EditorShowMode { Default, MouseDown, MouseUp, MouseUpFocused }
}
namespace DevExpress.Wpf.Core.Serialization {
    using DevExpress.Utils.Serializing;
    public class AllowPropertyEventArgs : RoutedEventArgs {
        public AllowPropertyEventArgs(RoutedEvent routedEvent, string name) : base(routedEvent) {
            Name = name;
            Allow = true;
        }
        public string Name { get; private set; }
        public bool Allow { get; set; }
    }
    public class StartDeserializingEventArgs : RoutedEventArgs {
        public StartDeserializingEventArgs(RoutedEvent routedEvent) : base(routedEvent) { }
    }
    public class EndDeserializingEventArgs : RoutedEventArgs {
        public EndDeserializingEventArgs(RoutedEvent routedEvent) : base(routedEvent) { }
    }
    public delegate void AllowPropertyEventHandler(object sender, AllowPropertyEventArgs e);
    public delegate void StartDeserializingEventHandler(object sender, StartDeserializingEventArgs e);
    public delegate void EndDeserializingEventHandler(object sender, EndDeserializingEventArgs e);
    public delegate void XtraPropertyInfoEventHandler(object sender, XtraPropertyInfoEventArgs e);
    // The layout serializer's routed events, raised on each element it saves or restores.
    public static class DXSerializer {
        public static readonly RoutedEvent AllowPropertyEvent = EventManager.RegisterRoutedEvent("AllowProperty", RoutingStrategy.Direct, typeof(AllowPropertyEventHandler), typeof(DXSerializer));
        public static readonly RoutedEvent StartSerializingEvent = EventManager.RegisterRoutedEvent("StartSerializing", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(DXSerializer));
        public static readonly RoutedEvent StartDeserializingEvent = EventManager.RegisterRoutedEvent("StartDeserializing", RoutingStrategy.Direct, typeof(StartDeserializingEventHandler), typeof(DXSerializer));
        public static readonly RoutedEvent EndDeserializingEvent = EventManager.RegisterRoutedEvent("EndDeserializing", RoutingStrategy.Direct, typeof(EndDeserializingEventHandler), typeof(DXSerializer));
        public static readonly RoutedEvent DeserializePropertyEvent = EventManager.RegisterRoutedEvent("DeserializeProperty", RoutingStrategy.Direct, typeof(XtraPropertyInfoEventHandler), typeof(DXSerializer));
    }
}
namespace DevExpress.Wpf.Editors {
    public class BaseEdit : Control { }
}
namespace DevExpress.Wpf.Editors.Validation {
    public class BaseValidationError {
        public BaseValidationError(object errorContent) { ErrorContent = errorContent; }
        public object ErrorContent { get; private set; }
    }
}
namespace DevExpress.Wpf.Grid {
    public class GridColumn : DependencyObject {
        public object HeaderCaption { get; set; }
    }
    public class RowHandle {
        public RowHandle(int value) { Value = value; }
        public int Value { get; private set; }
    }
    public interface IGridColumnOwner { }
    public interface IFixedExtentProvider { }
    public enum SelectMode { None, Row }
    public enum EditorButtonShowMode { ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum GridViewNavigationStyle { None, Row, Cell }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    [AttributeUsage(AttributeTargets.Property)]
    public class GridUIPropertyAttribute : Attribute { }
    public class FocusedRowChangedEventArgs : RoutedEventArgs {
        public FocusedRowChangedEventArgs(RoutedEvent routedEvent, int oldRowHandle, int newRowHandle) : base(routedEvent) {
            OldRowHandle = oldRowHandle;
            NewRowHandle = newRowHandle;
        }
        public int OldRowHandle { get; private set; }
        public int NewRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    /// <summary>
    /// In this stub every grid event handler gets plain RoutedEventArgs. In the grid library each
    /// handler gets its own argument class; for example, a cell value change carries the row
    /// handle, the column and the value.
    /// </summary>
    public delegate void ShowingEditorEventHandler(object sender, RoutedEventArgs e);
    public delegate void EditorEventHandler(object sender, RoutedEventArgs e);
    public delegate void RowEventHandler(object sender, RoutedEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, RoutedEventArgs e);
    public delegate void InvalidRowExceptionEventHandler(object sender, RoutedEventArgs e);
    public delegate void FilterPopupEventHandler(object sender, RoutedEventArgs e);
    public delegate void GridMenuEventHandler(object sender, RoutedEventArgs e);
    public delegate void GridSelectionChangedEventHandler(object sender, RoutedEventArgs e);
    public delegate void CopyToClipboardEventHandler(object sender, RoutedEventArgs e);
    public delegate void PasteFromClipboardEventHandler(object sender, RoutedEventArgs e);
    public static class GridCommands {
        public static readonly RoutedCommand ChangeColumnSortOrder = new RoutedCommand("ChangeColumnSortOrder", typeof(GridCommands));
    }
}
