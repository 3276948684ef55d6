// Stands in for WPFLocalizeExtension's Loc markup extension: {lex:Loc Assembly:Dictionary:Key}.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Data;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;

[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Extensions")]

namespace WPFLocalizeExtension.Extensions
{
    /// <summary>
    /// Binds to a resource string of the current UI culture and follows every culture change.
    /// </summary>
    public class LocExtension : MarkupExtension
    {
        public LocExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // This stub handles only the full Assembly:Dictionary:Key form. The library also
            // accepts a bare key, which it resolves through its default assembly and dictionary.
            string[] parts = Key.Split(':');
            Assembly assembly = Assembly.Load(parts[0]);
            string resources = assembly.GetManifestResourceNames().First(n => n.EndsWith("." + parts[1] + ".resources"));
            string baseName = resources.Substring(0, resources.Length - ".resources".Length);
            var value = new LocValue(new ResourceManager(baseName, assembly), parts[2]);
            return new Binding(nameof(LocValue.Value)) { Source = value, Mode = BindingMode.OneWay }.ProvideValue(serviceProvider);
        }

        private class LocValue : INotifyPropertyChanged
        {
            private readonly ResourceManager resourceManager;
            private readonly string key;

            public LocValue(ResourceManager resourceManager, string key)
            {
                this.resourceManager = resourceManager;
                this.key = key;
                LocalizeDictionary.Instance.CultureChanged += () => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public string Value => resourceManager.GetString(key);
        }
    }
}
