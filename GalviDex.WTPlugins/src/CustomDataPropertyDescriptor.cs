using System;

namespace GalviDex.WTPlugins
{
    /// <summary>
    /// Struct to return on property desciptors implementing interface: ICustomDataPropertyDescriptor
    /// </summary>
    public struct CustomDataPropertyDescriptor : ICustomDataPropertyDescriptor
    {
        /// <summary>
        /// CustomDataPropertyDescriptor constructor
        /// </summary>
        public CustomDataPropertyDescriptor(string ns, string name, Type propertyType, object defaultValue)
        {
            // The struct is immutable, so every field is fixed here. A default-constructed
            // descriptor leaves Namespace, Name, PropertyType and DefaultValue all null.
            this.Namespace = ns;
            this.Name = name;
            this.PropertyType = propertyType;
            // DefaultValue is not checked against PropertyType, so a mismatched default is only
            // detected by whoever later reads the descriptor.
            this.DefaultValue = defaultValue;
        }
        /// <summary>
        /// CustomDataNamespace for this custom data property
        /// </summary>
        public string Namespace { get; }
        /// <summary>
        /// Name / Identifier for the property
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// Type of the property
        /// </summary>
        public Type PropertyType { get; }
        /// <summary>
        /// Default value of the property
        /// </summary>
        public object DefaultValue { get; }
    }
}
