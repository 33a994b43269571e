using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GalviDex.WTPlugins.Example
{
    /// <summary>
    /// Plays both sides of the custom data contract: the host (scanner) hands a data parent to a
    /// plug-in control, fills it with scanned items, and reads back the data object that the
    /// plug-in's property descriptors ask for.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            ScanTextBoxPlugin plugin = new ScanTextBoxPlugin();
            CustomDataParent parent = new CustomDataParent(DateTime.Now.ToString("yyyyMMddHHmmss"));

            plugin.CustomDataPropertyChanged += (sender, e) =>
            {
                Console.WriteLine("Custom data changed: " + e.PropertyName + " (key " + parent.CustomDataForeignKeyName + ")");
                IDictionary<string, object> data = (IDictionary<string, object>)parent.GetCustomDataObject(plugin.PropertyDescriptors);
                foreach (KeyValuePair<string, object> entry in data)
                    Console.WriteLine("  " + entry.Key + " = " + entry.Value);
            };

            plugin.SetData(parent);
            parent.AddCustomDataItem(new CustomDataItem(ScanTextBoxPlugin.Namespace, "Operator") { ValC = "Anna" });
            parent.AddCustomDataItem(new CustomDataItem(ScanTextBoxPlugin.Namespace, "Pieces") { ValL = 12 });
            parent.AddCustomDataItem(new CustomDataItem(ScanTextBoxPlugin.Namespace, "Weight") { ValC = "heavy" });
            plugin.Scanned("Operator");
            Console.WriteLine("Caption: " + plugin.GetCaption() + ", key: " + plugin.GetUniqueKey());
        }
    }

    /// <summary>
    /// A plug-in control around a TextBox that asks for three custom data properties.
    /// </summary>
    [CustomDataNamespace(ScanTextBoxPlugin.Namespace)]
    public class ScanTextBoxPlugin : ICustomDataControl
    {
        public const string Namespace = "v1_scantextbox";

        readonly TextBox textBox = new TextBox();
        ICustomDataParent customDataParent;

        public event PropertyChangedEventHandler CustomDataPropertyChanged;

        public ICustomDataPropertyDescriptor[] PropertyDescriptors
        {
            get
            {
                return new ICustomDataPropertyDescriptor[]
                {
                    new CustomDataPropertyDescriptor(Namespace, "Operator", typeof(string), "nobody"),
                    new CustomDataPropertyDescriptor(Namespace, "Pieces", typeof(int), 0),
                    new CustomDataPropertyDescriptor(Namespace, "Weight", typeof(double), 1.5),
                    new CustomDataPropertyDescriptor(Namespace, "Checked", typeof(DateTime), DateTime.MinValue)
                };
            }
        }

        public void SetData(ICustomDataParent customDataParent)
        {
            this.customDataParent = customDataParent;
        }

        /// <summary>
        /// Called when the scanner placed data on the registered parent: shows it and tells the
        /// subscribers.
        /// </summary>
        public void Scanned(string propertyName)
        {
            textBox.Text = string.Join(", ", customDataParent.GetCustomDataList().Select(d => d.CName));
            CustomDataPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public Control GetControl()
        {
            return textBox;
        }

        public bool IsMatching(int callerContext)
        {
            return customDataParent != null;
        }

        public string GetUniqueKey()
        {
            return "TextBox/Example/" + Namespace;
        }

        public string GetCaption()
        {
            return textBox.Text;
        }
    }

    /// <summary>
    /// Holds the scanned items and builds the data object that property descriptors ask for.
    /// </summary>
    public class CustomDataParent : ICustomDataParent
    {
        readonly List<ICustomData> items = new List<ICustomData>();

        public CustomDataParent(string foreignKeyName)
        {
            CustomDataForeignKeyName = foreignKeyName;
        }

        public string CustomDataForeignKeyName { get; }

        /// <summary>
        /// Returns a dictionary from property name to value: the first item of the descriptor's
        /// namespace and name, or the descriptor's DefaultValue when that item is missing or holds
        /// another type.
        /// </summary>
        public object GetCustomDataObject(ICustomDataPropertyDescriptor[] propertyDescriptors)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            foreach (ICustomDataPropertyDescriptor descriptor in propertyDescriptors)
            {
                ICustomData item = items.FirstOrDefault(d => d.CNamespace == descriptor.Namespace && d.CName == descriptor.Name);
                object value = item == null ? null : ValueOf(item);
                data[descriptor.Name] = value != null && value.GetType() == descriptor.PropertyType ? value : descriptor.DefaultValue;
            }
            return data;
        }

        public IEnumerable<ICustomData> GetCustomDataList()
        {
            return items;
        }

        public void AddCustomDataItem(ICustomData customData)
        {
            items.Add(customData);
        }

        static object ValueOf(ICustomData item)
        {
            if (item.ValC != null)
                return item.ValC;
            if (item.ValL.HasValue)
                return item.ValL.Value;
            if (item.ValF.HasValue)
                return item.ValF.Value;
            if (item.ValB.HasValue)
                return item.ValB.Value;
            if (item.ValD.HasValue)
                return item.ValD.Value;
            return null;
        }
    }

    /// <summary>
    /// One scanned item: its type is that of the value set.
    /// </summary>
    public class CustomDataItem : ICustomData
    {
        public CustomDataItem(string ns, string name)
        {
            CNamespace = ns;
            CName = name;
        }

        public string CNamespace { get; }
        public string CName { get; }
        public string ValC { get; set; }
        public int? ValL { get; set; }
        public double? ValF { get; set; }
        public bool? ValB { get; set; }
        public DateTime? ValD { get; set; }
    }
}
