using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalviDex.WTPlugins
{
    /// <summary>
    /// Interface needs to be implemented by custom plugin / UI control requesting / subscribing to scanner input.
    /// </summary>
    public interface ICustomDataControl
    {
        /// <summary>
        /// Set / register custom data provider through which all scanner data 
        /// will be placed when the UI control has input focus.
        /// When this control has input focus and registered through this method, all scanner input will be placed on 
        /// the ICustomDataParent object via SetData(...) method call.
        /// </summary>
        /// <param name="customDataParent">Custom Data provider</param>
        void SetData(ICustomDataParent customDataParent);

        /// <summary>
        /// Returns the WinForms control which can be activated by the user to switch input focus.
        /// </summary>
        /// <returns>Registered Control</returns>
        Control GetControl();

        /// <summary>
        /// Return true or false, wheather the given settings-context id is part of the use case section of the scanner.
        /// </summary>
        /// <param name="callerContext">SETTINGS_XXX id defining the current settings.</param>
        /// <returns>true - callerControl is matching internal conditions and shall be processed, false otherwise.</returns>
        bool IsMatching(int callerContext);

        /// <summary>
        /// Event to be implemented / raised by the plugin which requests Custom Data from scanner
        /// </summary>
        event PropertyChangedEventHandler CustomDataPropertyChanged;

        /// <summary>
        /// Return unique key to identify a custom data item consisting of:
        ///  custom control type + plugin return end group title + plugin title.
        /// </summary>
        /// <returns></returns>
        string GetUniqueKey();

        /// <summary>
        /// Return caption from the UI control
        /// </summary>
        /// <returns></returns>
        string GetCaption();
    }
}
