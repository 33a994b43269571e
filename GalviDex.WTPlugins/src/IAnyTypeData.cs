using System;

namespace GalviDex.WTPlugins
{
    /// <summary>
    /// Interface defining all kind supported custom data types.
    /// </summary>
    public interface IAnyTypeData
    {
        /// <summary>
        /// Return the string custom data value.
        /// Implicitly sets the type of this custom data to whatever a string stored in here.
        /// </summary>
        string ValC { get; }

        /// <summary>
        /// Integer data value
        /// </summary>
        int? ValL { get; }

        /// <summary>
        /// Double precision floating point data value.
        /// </summary>
        double? ValF { get; }

        /// <summary>
        /// Value to store nullable boolean values as int natively.
        /// </summary>
        bool? ValB { get; }

    }
}
