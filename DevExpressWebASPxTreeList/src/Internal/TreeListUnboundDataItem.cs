/*
 * Keeps a tree list node's field values in a string-keyed dictionary and hands that dictionary out
 * as the node's data object. While a new node is being edited, a read prefers a non-null editing
 * value; otherwise it returns the stored value, or null for an unknown field. Property
 * descriptors, one per stored field, are built on demand and discarded whenever a new field name
 * is added.
 */
using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.Data;
using DevExpress.Web.ASPxTreeList;

namespace DevExpress.Web.ASPxTreeList.Internal
{
    public class TreeListUnboundDataItem : TreeListDataItem
    {
        PropertyDescriptorCollection properties;
        InnerStorageType innerStorage;

        public TreeListUnboundDataItem(IWebTreeListData treeListData) : base(treeListData)
        {
            innerStorage = new InnerStorageType();
            properties = null;
        }
        protected InnerStorageType InnerStorage {
            get {return innerStorage;}            
        }
        public override object GetDataObject() {
            return InnerStorage;
        }
        protected override object GetValueCore(string fieldName) {
            if(TreeListData.IsNewNodeEditing) {
                object val = TreeListData.GetEditingValue(fieldName, null);
                // A null editing value falls through to storage, so it cannot hide a stored value.
                if(val != null)
                    return val;
            }
            return (InnerStorage.ContainsKey(fieldName) ? InnerStorage[fieldName] : null);
        }
        protected override void SetValueCore(string fieldName, object value) {
            // Only a new key invalidates the cached descriptors; overwriting an existing field
            // leaves the field set unchanged.
            if (!InnerStorage.ContainsKey(fieldName))
                properties = null;
            InnerStorage[fieldName] = value;
        }


        protected override PropertyDescriptorCollection GetProperties() {
            if(properties == null) {
                CreatePropertyDescriptorCollection();
            }
            return properties;
        }
        private void CreatePropertyDescriptorCollection() {
            // Sized to the current field count: stored fields "A" and "B" give two descriptors, in
            // key enumeration order.
            PropertyDescriptor[] propColl = new PropertyDescriptor[InnerStorage.Count];
            int index = 0;

            foreach(string field in InnerStorage.Keys) {
                propColl[index] = new TreeListDataItemPropertyDescriptor(field);
                index ++;                
            }
            properties = new PropertyDescriptorCollection(propColl);
        }
        protected class InnerStorageType : Dictionary<string, object> {
            public InnerStorageType() {}
        }

    }

}    
