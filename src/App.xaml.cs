using System;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
//linq
using System.Linq;
using System.IO.IsolatedStorage;
using Game1.Model;
using System.Collections.ObjectModel;

namespace Game1
{
    public partial class App : Application
    {
        public double GameTimerTotalSeconds;
        public bool gameOver;
        public string playerName;
        public bool cityBackground;
        public string rawPlayersData;

        public ObservableCollection<Player> playerObservableCollection = new ObservableCollection<Player>();


        /// <summary>
        /// Format is "name:score;" for each entry. A name containing ':' or ';' will not reload
        /// correctly.
        /// </summary>
        public string SaveToString(ObservableCollection<Player> observable)
        {

            string _rawPlayersData = "";
            foreach (Player item in observable)
            {
                _rawPlayersData += item.Name + ":" + item.Score.ToString() + ";";
            }
            return _rawPlayersData;
        }

        public void ZapisIS()
        {
            // Save data
            IsolatedStorageSettings isso = IsolatedStorageSettings.ApplicationSettings;
            // Isolated storage keeps the whole list as one string under "userData", written over
            // on each save.
            if (!isso.Contains("userData"))
                isso.Add("userData", SaveToString(playerObservableCollection));
            else isso["userData"] = SaveToString(playerObservableCollection);
            // Save writes to disk immediately, so the scores survive a forced close.
            isso.Save();
        }

        /// <summary>
        /// Appends to the current list rather than replacing it, so loading twice doubles the
        /// entries.
        /// </summary>
        public void LoadFromString(string rawText)
        {
            if (rawText != null)
            {
                if (rawText != "")
                {
                    string[] tab = rawText.Split(';');
                    foreach (string sub in tab)
                    {
                        // Skips the empty piece after the trailing ';'.
                        if (sub != "")
                        {
                            // A piece with no ':' or a score that is not a number throws here.
                            string[] subSub = sub.Split(':');
                            //tworzenie instancji Player i dodawnie jej do listy
                            playerObservableCollection.Add(new Player(subSub[0], Convert.ToInt32(subSub[1])));
                        }
                    }
                }
            }
        }

        public void Rosnaco()
        {
            // Sorts into a separate list before Clear, because the query is lazy and must finish
            // first. Rebuilding the same instance keeps existing bindings.
            var collec = playerObservableCollection.OrderBy(x => x.Score).ToList();
            playerObservableCollection.Clear();

            foreach (var item in collec)
            {
                playerObservableCollection.Add(item);
            }
        }
        public void Malejaco()
        {
            var collec = playerObservableCollection.OrderByDescending(x => x.Score).ToList();
            playerObservableCollection.Clear();

            foreach (var item in collec)
            {
                playerObservableCollection.Add(item);
            }
        }


        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// XNA content manager.
        /// </summary>
        public ContentManager Content { get; private set; }

        /// <summary>
        /// XNA framework timer.
        /// </summary>
        public GameTimer FrameworkDispatcherTimer { get; private set; }

        /// <summary>
        /// XNA services container.
        /// </summary>
        public AppServiceProvider Services { get; private set; }

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;


            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // XNA initialization
            InitializeXnaApplication();

            // Show graphics profiling information while debugging.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Current.Host.Settings.EnableFrameRateCounter = true;

                // Prevent the screen from turning off while under the debugger by disabling
                // the application's idle detection.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                System.Diagnostics.Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                System.Diagnostics.Debugger.Break();
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // Guards against running twice, since the handlers would otherwise be attached twice.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // The frame becomes RootVisual only after the first navigation, so the splash screen
            // stays up until then.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;//podpięcie defaultowej obsługy

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion

        // Initialize the XNA Framework
        private void InitializeXnaApplication()
        {
            // Must run before ContentManager is built, because content loading finds the graphics
            // device through this provider.
            Services = new AppServiceProvider();
            // Allow IGraphicsDeviceServices to register themselves in the app services
            foreach (object obj in ApplicationLifetimeObjects)
                if (obj is IGraphicsDeviceService)
                    Services.AddService(typeof(IGraphicsDeviceService), obj);

            Content = new ContentManager(Services, "Content");

            FrameworkDispatcherTimer = new GameTimer();
            // XNA services need FrameworkDispatcher.Update on every frame when hosted inside
            // Silverlight.
            FrameworkDispatcherTimer.FrameAction += FrameworkDispatcherFrameAction;
            FrameworkDispatcherTimer.Start();
        }

        // Pump the XNA FrameworkDispatcher on every frame
        void FrameworkDispatcherFrameAction(object sender, EventArgs e)
        {
            Microsoft.Xna.Framework.FrameworkDispatcher.Update();
        }
    }
}
