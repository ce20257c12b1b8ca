// Stands in for the Windows Phone SDK's Silverlight navigation and touch input
// (System.Windows.Navigation, System.Windows.Input). The frame does the navigating.
using System;
using Microsoft.Phone.Controls;

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object content)
        {
            Content = content;
        }

        public object Content { get; private set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }

    public class NavigationService
    {
        private readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            // The page is shown before this returns, where Silverlight navigates asynchronously.
            return frame.Navigate(source);
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// Carries no touch points, unlike Silverlight's, which gives them through GetTouchPoints.
    /// </summary>
    public class TouchFrameEventArgs : EventArgs
    {
    }

    public delegate void TouchFrameEventHandler(object sender, TouchFrameEventArgs e);

    public static class Touch
    {
        public static event TouchFrameEventHandler FrameReported;

        /// <summary>The touch screen reports one frame.</summary>
        public static void ReportFrame()
        {
            FrameReported?.Invoke(null, new TouchFrameEventArgs());
        }

        internal static void Reset()
        {
            FrameReported = null;
        }
    }
}
