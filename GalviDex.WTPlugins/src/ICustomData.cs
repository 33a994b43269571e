using System;

namespace GalviDex.WTPlugins
{
    /// <summary>
    /// Interface defining a uniquely identifies custom data node.
    /// </summary>
    public interface ICustomData :IAnyTypeData
    {
        /// <summary>
        /// Namespace of this custom property value.
        /// </summary>
        string CNamespace { get; }

        /// <summary>
        /// Custom property name.
        /// </summary>
        string CName { get; }

        /// <summary>
        /// Nullable DateTime value
        /// </summary>
        DateTime? ValD { get; }

    }
}
