/*
 * Abstracts the property grid the model editor uses to show and edit attributes of one or more
 * selected objects. Callers hand it images and error messages and set SelectedObject or
 * SelectedObjects. Through its events they then customize repository items, property descriptors,
 * cell properties and item images, and learn about focus moves, property changes, editor actions
 * and exceptions.
 */
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp.Localization;
using DevExpress.ExpressApp.Utils;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Events;

namespace DevExpress.ExpressApp.Win.Core.ModelEditor
{
    public interface IModelAttributesPropertyEditorControl
    {
        void BeginDataUpdate();
        void EndDataUpdate();
        void SetImages(ImageCollection imageCollection);
        void SetErrorMessages(ErrorMessages errorMessages);
        /// <summary>
        /// SelectedObject holds a single object and SelectedObjects holds several, so both single
        /// and multiple selection can be edited.
        /// </summary>
        object SelectedObject { get; set; }
        object[] SelectedObjects { get; set; }
        string FocusedPropertyName { get; set; }
        void RefreshValues();
        bool EditorErrorState { get; }
        event EventHandler<CustomFillRepositoryItemEventArgs> CustomFillRepositoryItem;
        event CustomPropertyDescriptorsEventHandler CustomPropertyDescriptors;
        event FocusedRowChangedEventHandler FocusedRowChanged;
        event EventHandler<PropertyChangingEventArgs> PropertyChanging;
        /// <summary>
        /// Uses the same PropertyChangingEventArgs type as PropertyChanging, so one handler
        /// signature serves both events.
        /// </summary>
        event EventHandler<PropertyChangingEventArgs> PropertyChanged;        
        event EventHandler<CalculateCellPropertysEventArgs> CalculateCellPropertys;
        event EventHandler<CalculateItemImageIndexEventArgs> CalculateItemImageIndex;
        event EventHandler<ModelPropertyEditorActionExecuteEventArgs> ModelPropertyEditorActionExecute;
        event EventHandler<CustomHandleExceptionEventArgs> HandleException;
        event EventHandler DataSourceChanged;
    }
}
