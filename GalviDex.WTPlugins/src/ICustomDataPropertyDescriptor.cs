using System;
using System.Linq;

namespace GalviDex.WTPlugins
{
    /// <summary>
    /// Interface for Data Properties of one 
    /// element name / type of custom data
    /// </summary>
    public interface ICustomDataPropertyDescriptor
    {
        /// <summary>
        /// CustomData namespace of this property. To group one more element/row together 
        /// the <namespace>/<identifier>/field name is required.
        /// 
        /// CustomDataTable / CustomDataParent may return the shared namespace for all.
        /// </summary>
        string Namespace { get; }
        /// <summary>
        /// Identifier which uniquely identifies one element in CustomData.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Type of the element name.Only the first *desiired* ICustomData element 
        /// is checked for structure. 
        /// CustomData.PropertyType can be different from this PropertyType.
        /// </summary>
        Type PropertyType { get; }
        /// <summary>
        /// If the first ICustomData element is missing or 
        /// CustomData.PropertyType non equals PropertyType => DefaultValue is used.
        /// 
        /// </summary>
        object DefaultValue { get; }
    }
}
