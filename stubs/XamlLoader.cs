// Stands in for the Silverlight XAML parser that Application.LoadComponent uses: builds the XAML
// embedded in the game assembly onto its objects by reflection.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly string[] DefaultNamespaces = { "System.Windows.Controls", "System.Windows" };

        /// <summary>Reads the XAML embedded under its path; null when there is none.</summary>
        internal static XElement Read(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path.TrimStart('/')))
                return stream == null ? null : XElement.Load(stream);
        }

        /// <summary>Default xmlns: the Silverlight controls; "clr-namespace:N;assembly=A": N, found in this stand-in.</summary>
        internal static Type TypeOf(XName name)
        {
            string ns = name.NamespaceName;
            string[] candidates = ns.StartsWith("clr-namespace:") ? new[] { ns.Substring(14).Split(';')[0] } : DefaultNamespaces;
            Type type = candidates.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + name.LocalName)).FirstOrDefault(t => t != null);
            if (type == null)
                throw new InvalidOperationException("XAML: unknown element " + name);
            return type;
        }

        /// <summary>Creates an element; names and event handlers go to root (none in a template).</summary>
        internal static object Create(XElement xaml, object root)
        {
            object element = Activator.CreateInstance(TypeOf(xaml.Name));
            if (element is DataTemplate)
                ((DataTemplate)element).Xaml = xaml.Elements().Single();
            else
                Fill(element, xaml, root);
            return element;
        }

        internal static void Fill(object element, XElement xaml, object root)
        {
            foreach (XAttribute attribute in xaml.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)element).Name = attribute.Value;
                    (root as FrameworkElement)?.RegisterName(attribute.Value, element);
                }
                // Namespace declarations, x:Class and attached properties such as Grid.Row.
                else if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || name.Contains('.'))
                    continue;
                else
                    Set(element, name, attribute.Value, root);
            }
            foreach (XElement child in xaml.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    // Property element: items of a list property, or the one value of any other.
                    PropertyInfo property = element.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    foreach (XElement item in child.Elements())
                    {
                        object value = Create(item, root);
                        if (property.CanWrite)
                            property.SetValue(element, value);
                        else
                            ((IList)property.GetValue(element)).Add(value);
                    }
                }
                else
                    AddContent(element, Create(child, root));
            }
        }

        private static void AddContent(object element, object content)
        {
            if (content is FrameworkElement)
                ((FrameworkElement)content).Parent = element as FrameworkElement;
            PropertyInfo property = element.GetType().GetProperty("Children") ?? element.GetType().GetProperty("Buttons");
            if (property != null)
                ((IList)property.GetValue(element)).Add(content);
            else
                element.GetType().GetProperty("Content").SetValue(element, content);
        }

        private static void Set(object element, string name, string text, object root)
        {
            EventInfo evt = element.GetType().GetEvent(name);
            if (evt != null)
            {
                MethodInfo handler = root.GetType().GetMethod(text, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                evt.AddEventHandler(element, Delegate.CreateDelegate(evt.EventHandlerType, root, handler));
                return;
            }
            PropertyInfo property = element.GetType().GetProperty(name);
            if (property == null)
                throw new InvalidOperationException("XAML: " + element.GetType().Name + " has no " + name);
            // Only {Binding} is handled as a markup extension; other braces, such as
            // StaticResource, fall through as plain text to the conversion below.
            if (text.StartsWith("{Binding"))
            {
                // Everything after Binding becomes the path, so options such as Mode or Converter
                // stay in it and no property of that name is found, where Silverlight reads them
                // as options.
                string path = text.Substring(8).TrimEnd('}').Trim();
                ((FrameworkElement)element).Bind(property, path.StartsWith("Path=") ? path.Substring(5) : path);
                return;
            }
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            // Silverlight's type converters, such as text to Brush or Thickness, have no
            // counterpart here; other types go through Convert.ChangeType.
            object value = type.IsEnum ? Enum.Parse(type, text)
                : type == typeof(Uri) ? new Uri(text, UriKind.RelativeOrAbsolute)
                : type == typeof(object) ? text
                : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            property.SetValue(element, value);
        }
    }
}
