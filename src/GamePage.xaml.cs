/*
 * Runs the game screen. On navigation it hands the shared graphics device to XNA, loads textures
 * into a Background, a PlayerModel and a MultipleObstacleModel, and starts a GameTimer. Each
 * Update tick stores the elapsed play time in App.GameTimerTotalSeconds, then advances the
 * background, the player and the obstacles in that order, passing the background count on to the
 * obstacles. Each Draw tick paints the three of them plus the page's own Silverlight elements,
 * then checks App.gameOver, which the obstacles set on a collision. On game over it stops the
 * timer, goes back, stores a score of elapsed seconds times 100 and shows it.
 */
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Game1.Model;
using Microsoft.Xna.Framework.Media;
using Color = Microsoft.Xna.Framework.Color;

namespace Game1
{
    public partial class GamePage : PhoneApplicationPage
    {
       // Player attributes
        private PlayerModel player;
        private MultipleObstacleModel przeszkody;
        /// <summary>
        /// Passed to player.OnUpdate on every tick. Touch_FrameReported clears it on the touch
        /// frame that starts a jump and sets it on the next frame.
        /// </summary>
        private Boolean StopSkok = false;

        // Game timer
        private double czasOdKlikniecia;
        /// <summary>
        /// When true, the next OnUpdate records the current TotalTime into czasOdKlikniecia. The
        /// score then counts from that tick rather than from when the timer was created.
        /// </summary>
        private Boolean czasReset;


        // Background
        private Background background;

        // Drawing
        private ContentManager contentManager;
        private GameTimer timer;
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Built in GamePage_LayoutUpdated once the page has a non-zero size. OnDraw renders the
        /// page's XAML elements through it every frame.
        /// </summary>
        private UIElementRenderer elementRenderer;
        /// <summary>
        /// Touch toggle: true means the next touch frame starts a jump, and false means it sets
        /// StopSkok.
        /// </summary>
        Boolean klik=true;

        /// <summary>
        /// Set once game over has been handled, so later Draw ticks do not navigate or record the
        /// score again.
        /// </summary>
        bool nawigacja;


        // Constructor
        public GamePage()
        {
            InitializeComponent();

            // Get the content manager from the application
            contentManager = (Application.Current as App).Content;

            // Create a timer for this page
            timer = new GameTimer();
            // 333333 ticks of 100 ns is about 33.3 ms, so Update runs about 30 times per second.
            // Obstacle speeds are in pixels per Update, so this rate sets how fast they move on
            // screen.
            timer.UpdateInterval = TimeSpan.FromTicks(333333);
            timer.Update += OnUpdate;
            timer.Draw += OnDraw;

            // Create the element renderer once the page layout is known
            LayoutUpdated += GamePage_LayoutUpdated;
        }

        // Handler for the LayoutUpdated event
        private void GamePage_LayoutUpdated(object sender, EventArgs e)
        {
            // Check to see if the ActualHeight is greater than zero
            if (ActualWidth > 0.0 && ActualHeight > 0.0)
            {
                // Check if the element renderer has been created
                if (elementRenderer == null)
                {
                    // Create the element renderer
                    elementRenderer = new UIElementRenderer(this, (int)ActualWidth, (int)ActualHeight);
                }
            }
        }

        // When navigated to
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Lets this page draw with SpriteBatch on the shared device. OnNavigatedFrom turns
            // sharing back off.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(true);

            background = new Background
            {
                BackgroundTexture = contentManager.Load<Texture2D>("tlo2-3"),
                BackgroundTexture2 = contentManager.Load<Texture2D>("tlo2-1"),
                SunTexture = contentManager.Load<Texture2D>("sun3"),
                CloudTexture1 = contentManager.Load<Texture2D>("cloud1"),
                CloudTexture2 = contentManager.Load<Texture2D>("cloud2"),

            };

            player = new PlayerModel
            {
                PlayerTexture=contentManager.Load<Texture2D>("ludzik3-1"),
                PlayerTexture1=contentManager.Load<Texture2D>("ludzik3-1"),
                PlayerTexture2=contentManager.Load<Texture2D>("ludzik3-2"),
                PlayerTexture3=contentManager.Load<Texture2D>("ludzik3-3"),
            };

            // 10f is the starting speed, in pixels per Update, of every obstacle and background
            // object.
            przeszkody = new MultipleObstacleModel(10f)
            {
                ObstacleTexture1 = contentManager.Load<Texture2D>("obstacle2-11"),
                ObstacleTexture2 = contentManager.Load<Texture2D>("obstacle2-12"),
                ObstacleTexture3=contentManager.Load<Texture2D>("obstacle2-13"),
                ObstacleTexture4=contentManager.Load<Texture2D>("obstacle2-14"),
                TreeTexture=contentManager.Load<Texture2D>("tree-1"),
                BackgroundObjectTexture1=contentManager.Load<Texture2D>("flower-1"),
                
            };


            // Create the spriteBatch
            spriteBatch = new SpriteBatch(SharedGraphicsDeviceManager.Current.GraphicsDevice);
            App app = Application.Current as App;

            //Zainicjalizowanie timera
            czasReset = true;

            // Start the timer
            timer.Start();

            // Cleared here, and again at the first Update, so no elapsed time from an earlier
            // round remains.
            app.GameTimerTotalSeconds = 0;
            nawigacja = false;
            // Must be false before play starts, because OnDraw ends the game whenever this flag is
            // true.
            app.gameOver = false;
            base.OnNavigatedTo(e);
        }

        // When navigated from
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // Stop the timer
            timer.Stop();
            // A new batch is created on every OnNavigatedTo, so the old one is disposed each time
            // the page is left.
            spriteBatch.Dispose();
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(false);

            base.OnNavigatedFrom(e);
        }

        // Update event handler
        private void OnUpdate(object sender, GameTimerEventArgs e)
        {

            App app = Application.Current as App;
            //Sprawdzenie czasu

            if (czasReset == true)
            {
                // Example: TotalTime is 50.0 s at this tick and 62.5 s later, giving 12.5 s of
                // play and a score of 1250.
                czasOdKlikniecia = e.TotalTime.TotalSeconds;
                czasReset = false;
            }


            app.GameTimerTotalSeconds = e.TotalTime.TotalSeconds - czasOdKlikniecia;
            

            // The player is updated before the obstacles, which read its position and texture for
            // their tests.
            background.OnUpdate(e);
            player.OnUpdate(e, StopSkok);
            przeszkody.OnUpdate(e, player,background.ZwrocBackgroundCount());

        }

        // Draw event handler
        private void OnDraw(object sender, GameTimerEventArgs e)
        {
            // Clear the screen
            SharedGraphicsDeviceManager.Current.GraphicsDevice.Clear(Color.CornflowerBlue);

            // Captures the page's XAML elements into elementRenderer.Texture for this frame.
            elementRenderer.Render();

            spriteBatch.Begin();

            background.DrawBackground(spriteBatch);
            player.DrawPlayer(spriteBatch);
            przeszkody.DrawObstacles(spriteBatch);

            // Drawn after the sprites, so the page's elements appear on top of the game.
            spriteBatch.Draw(elementRenderer.Texture, Vector2.Zero, Color.Black);            
            spriteBatch.End();

            App app = Application.Current as App;
            // GoBack does not stop Draw ticks at once, so nawigacja limits this block to a single
            // run per game.
            if (app.gameOver == true && nawigacja == false)
            {
                timer.Stop();
                nawigacja = true;
                NavigationService.GoBack();
                if (app.playerName != null)
                {
                    // The score is truncated, so 12.345 s becomes 1234. app.ZapisIS is called
                    // after each add.
                    app.playerObservableCollection.Add(new Game1.Model.Player(app.playerName, (int)(app.GameTimerTotalSeconds * 100)));
                    app.ZapisIS();
                }
                else
                {
                    // With no name set, the score is stored under "New Player".
                    app.playerObservableCollection.Add(new Game1.Model.Player("New Player", (int)(app.GameTimerTotalSeconds * 100)));
                    app.ZapisIS();
                }
                MessageBox.Show("Game Over\n Your Score : " +(int)(app.GameTimerTotalSeconds * 100) );
            }

            
            
        }

        void Touch_FrameReported(object sender, TouchFrameEventArgs e)
        {
            // Each touch frame flips klik, so frames alternate between starting a jump and setting
            // StopSkok.
            if (klik == true)
            {
                StopSkok = false;
                player.Jump();
                klik = false;
            }
            else
            {
                StopSkok = true;
                klik = true;
            }
        } 

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribed on Loaded and removed on Unloaded. Removing with a new delegate instance
            // still works, because delegates compare equal by target and method.
            Touch.FrameReported += new TouchFrameEventHandler(Touch_FrameReported);
            
        }

        private void PhoneApplicationPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Remove the FrameReported event
            Touch.FrameReported -= new TouchFrameEventHandler(Touch_FrameReported);
        }
        


    }
}
