// Stands in for the Windows Phone SDK's phone shell (Microsoft.Phone.Controls, Microsoft.Phone.Shell):
// the frame that navigates between pages, the pages, the lifetime service and the app bar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    /// <summary>Navigates by XAML name to the page class that its x:Class names, with a back stack; pages are 480x800.</summary>
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<NavigationEventArgs> backStack = new Stack<NavigationEventArgs>();
        private readonly NavigationService navigationService;
        private NavigationEventArgs current;

        public PhoneApplicationFrame()
        {
            navigationService = new NavigationService(this);
        }

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        public bool Navigate(Uri source)
        {
            var assembly = Application.Current.GetType().Assembly;
            // The whole URI text is taken as the resource path, so a query string such as ?id=1
            // leaves the page unfound, while Silverlight strips it and hands it to the page's
            // NavigationContext.
            XElement xaml = XamlLoader.Read(assembly, source.OriginalString);
            if (xaml == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs { Exception = new InvalidOperationException("No page at " + source) });
                return false;
            }
            object page = Activator.CreateInstance(assembly.GetType((string)xaml.Attribute(XamlLoader.X + "Class")));
            if (current != null)
                backStack.Push(current);
            Show(new NavigationEventArgs(page));
            return true;
        }

        public void GoBack()
        {
            Show(backStack.Pop());
        }

        private void Show(NavigationEventArgs e)
        {
            var old = (PhoneApplicationPage)Content;
            var page = (PhoneApplicationPage)e.Content;
            old?.NavigatedFrom(e);
            Content = page;
            current = e;
            page.NavigationService = navigationService;
            Navigated?.Invoke(this, e);
            page.NavigatedTo(e);
            old?.RaiseLoaded(false);
            page.RaiseLoaded(true);
            page.UpdateLayout(480, 800);
        }
    }

    /// <summary>
    /// Has no OnBackKeyPress or OnNavigatingFrom, so a page cannot cancel Back or leaving, as it
    /// can on the phone.
    /// </summary>
    public class PhoneApplicationPage : UserControl
    {
        public NavigationService NavigationService { get; internal set; }
        public Microsoft.Phone.Shell.ApplicationBar ApplicationBar { get; set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        internal void NavigatedTo(NavigationEventArgs e)
        {
            OnNavigatedTo(e);
        }

        internal void NavigatedFrom(NavigationEventArgs e)
        {
            OnNavigatedFrom(e);
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    /// <summary>The app's lifetime events; the phone (here PhoneHost) calls Launch and Close.</summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
#pragma warning disable 67 // the stand-in neither deactivates nor reactivates an app
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
#pragma warning restore 67
        public event EventHandler<ClosingEventArgs> Closing;

        public void Launch()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        /// <summary>Raises Closing, then saves the settings, as the phone does when an app closes.</summary>
        public void Close()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
            IsolatedStorageSettings.ApplicationSettings.Save();
        }
    }

    public class ApplicationBar
    {
        public IList Buttons { get; } = new List<object>();
    }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }
        public Uri IconUri { get; set; }
        public event EventHandler Click;

        public void Tap()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
