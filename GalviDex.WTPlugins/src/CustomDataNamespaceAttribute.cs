using System;

namespace GalviDex.WTPlugins
{
    /// <summary>
    /// Attribute to identify the namespace of CustomData
    /// For Custom Data the data namespace is a different namespace.
    /// Format: v<version>_<customdatanamespace>
    /// e.g. v1_regexreplace
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class CustomDataNamespaceAttribute : Attribute
    {
        /// <summary>
        /// CustomDataNamespaceAttribute Constructor
        /// </summary>
        public CustomDataNamespaceAttribute(string customDataNamespace)
        {
            // The value is stored exactly as passed, with no check against the v<version>_<name>
            // format, so a null, empty or malformed namespace is accepted here and only shows up
            // later.
            this.CustomDataNamespace = customDataNamespace;
        }
        /// <summary>
        /// Return the CustomData namespace
        /// </summary>
        public string CustomDataNamespace { get; set; }
    }
}
