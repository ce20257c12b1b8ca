// Stands in for the Windows Phone SDK's Silverlight runtime (System.Windows): the application object,
// the element base classes and the message box. No drawing; the phone's part is played by PhoneHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Input;
using Microsoft.Xna.Framework;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        public SilverlightHost Host { get; } = new SilverlightHost();
#pragma warning disable 67 // the stand-in lets an exception end the program
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
#pragma warning restore 67

        /// <summary>A new application starts on a clean phone: no running timers, no touch subscribers.</summary>
        public Application()
        {
            Current = this;
            GameTimer.StopAll();
            Touch.Reset();
        }

        /// <summary>Builds the XAML embedded in the component's assembly (as "/Assembly;component/Path.xaml") onto it.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            path = path.Substring(path.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            XamlLoader.Fill(component, XamlLoader.Read(component.GetType().Assembly, path), component);
        }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();
        private readonly List<Action> bindings = new List<Action>();
        private object dataContext;
        private bool hasDataContext;

        public string Name { get; set; }
        public FrameworkElement Parent { get; internal set; }
        public double ActualWidth { get; private set; }
        public double ActualHeight { get; private set; }
        public event EventHandler<RoutedEventArgs> Loaded;
        public event EventHandler<RoutedEventArgs> Unloaded;
        public event EventHandler LayoutUpdated;

        /// <summary>Inherited from the parent unless set on this element; a set updates the bindings below.</summary>
        public object DataContext
        {
            get { return hasDataContext ? dataContext : Parent?.DataContext; }
            set
            {
                dataContext = value;
                hasDataContext = true;
                UpdateBindings();
            }
        }

        /// <summary>The elements this one holds, for data context inheritance and for the host's printout.</summary>
        public virtual IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Enumerable.Empty<FrameworkElement>(); }
        }

        public object FindName(string name)
        {
            object element;
            return names.TryGetValue(name, out element) ? element : null;
        }

        internal void RegisterName(string name, object element)
        {
            names[name] = element;
        }

        /// <summary>Binds a property to the data context itself (empty path) or to one of its properties.</summary>
        internal void Bind(PropertyInfo property, string path)
        {
            Action update = () =>
            {
                object source = DataContext;
                object value = source == null || path == "" ? source : source.GetType().GetProperty(path).GetValue(source);
                property.SetValue(this, property.PropertyType == typeof(string) ? value?.ToString() : value);
            };
            bindings.Add(update);
            update();
        }

        private void UpdateBindings()
        {
            foreach (Action update in bindings)
                update();
            foreach (FrameworkElement child in LogicalChildren)
                child.UpdateBindings();
        }

        internal void RaiseLoaded(bool loaded)
        {
            (loaded ? Loaded : Unloaded)?.Invoke(this, new RoutedEventArgs());
        }

        internal void UpdateLayout(double width, double height)
        {
            ActualWidth = width;
            ActualHeight = height;
            LayoutUpdated?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Keeps its XAML and builds it anew for each item.</summary>
    public class DataTemplate
    {
        internal XElement Xaml;

        public object LoadContent()
        {
            return XamlLoader.Create(Xaml, null);
        }
    }

    public enum MessageBoxResult
    {
        OK
    }

    public static class MessageBox
    {
        /// <summary>Prints the text, as the phone shows it, and answers OK.</summary>
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}
