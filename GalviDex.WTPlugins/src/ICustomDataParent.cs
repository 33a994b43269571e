using System;
using System.Collections.Generic;

namespace GalviDex.WTPlugins
{
    /// <summary>
    /// A custom data container holding KeyValue data pairs.
    /// This interface must be implemented by a custom data generating client plugin.
    /// The client requests custom data via its exisiting ICustomDataControl object and registers
    /// a CustomDataPropertyChanged event.
    /// When to be generated custom data is scanned the scanner calls the registered 
    /// SetData(ICustomDataParent treb) method with a custom data client.
    /// 
    /// A client plugin should always create its own instance of a CustomDataParent:
    ///   customDataParent = new CustomDataParent();
    /// and register the data parent via SetData(customDataParent) call.
    /// 
    /// Before calling GetCustomDataObject(propertyName) to get the data the client should retriev the 
    /// property descriptors first with a GetPropertyDescription(namespace) call.
    /// When having the properties the PropertyChanged event is requesting GetCustomDataObject may to return 
    /// the data object.
    /// 
    /// void SetData(ICustomDataParent customDataParent)
    /// {
    /// 	customDataParent.CustomDataForeignKeyName = iDbCollectDate.ToString("yyyyMMddHHmmss");
    /// }
    /// </summary>
    public interface ICustomDataParent
    {
        /// <summary>
        /// Returns the custom data object with the final data structure
        /// </summary>
        /// <returns>Object holding scanner custom data</returns>
        object GetCustomDataObject(ICustomDataPropertyDescriptor[] propertyDescriptors);
        /// <summary>
        /// List of childs implementing ICustomData
        /// </summary>
        /// <returns>Enumeration of ICustomDataNode Interface</returns>
        IEnumerable<ICustomData> GetCustomDataList();
        /// <summary>
        /// Add one item of custom data
        /// </summary>
        /// <param name="customData">Add one new item to this custom data parent.</param>
        void AddCustomDataItem(ICustomData customData);
        /// <summary>
        /// Key to synchronize custom data inside a sheet layout / group. 
        /// CustomDataForeignKeyName is part of CustomData Namespace for CustomData and CustomDataTable.
        /// </summary>
        string CustomDataForeignKeyName { get; }
    }
}
