/*
 * Checks the pieces the game is built from, one by one: the service provider, the score text
 * format and its sorts, the player's jump and fall, a single platform, a multi-obstacle level and
 * the scrolling background. Each test gets its own objects plus one App, whose Content supplies
 * the textures. The platform test reads the result of a hit through app.gameOver. Every OnUpdate
 * call receives the same fixed Tick, so the distances asserted below are per-frame sums at that
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game1;
using Game1.Model;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Game1.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RuleTests
    {
        /// <summary>
        /// A fresh App for each test, since xUnit builds a new instance per test; its Content loads
        /// the textures the models need.
        /// </summary>
        private readonly App app = new App();
        /// <summary>
        /// 333,333 ticks is about 33.3 ms, i.e. 30 updates per second, used as both the elapsed and
        /// total time.
        /// </summary>
        private static readonly GameTimerEventArgs Tick = new GameTimerEventArgs(TimeSpan.FromTicks(333333), TimeSpan.FromTicks(333333));

        private Texture2D Texture(string name)
        {
            return app.Content.Load<Texture2D>(name);
        }

        [Fact]
        public void ServiceProviderTakesOneServiceOfItsTypeAndKnowsNoOther()
        {
            var services = new AppServiceProvider();
            var device = new SharedGraphicsDeviceManager();

            // A value that is not of the given service type is rejected, as is a second
            // registration for that type.
            Assert.Throws<ArgumentException>(() => services.AddService(typeof(IGraphicsDeviceService), "no device"));
            services.AddService(typeof(IGraphicsDeviceService), device);
            Assert.Same(device, services.GetService(typeof(IGraphicsDeviceService)));
            Assert.Throws<ArgumentException>(() => services.AddService(typeof(IGraphicsDeviceService), device));
            // Asking for a type that was never registered throws instead of returning null.
            Assert.Throws<KeyNotFoundException>(() => services.GetService(typeof(string)));
        }

        [Fact]
        public void ScoreTextRoundTripsAndSorts()
        {
            // Null and empty text both leave the collection empty.
            app.LoadFromString(null);
            app.LoadFromString("");
            Assert.Empty(app.playerObservableCollection);

            app.LoadFromString("Ann:300;Bob:500;Cid:100;");
            // Rosnaco is expected to order scores 100, 300, 500; Malejaco to order them from high
            // to low.
            app.Rosnaco();
            Assert.Equal(new[] { 100, 300, 500 }, app.playerObservableCollection.Select(p => p.Score));
            app.Malejaco();
            Assert.Equal(new[] { "Bob", "Ann", "Cid" }, app.playerObservableCollection.Select(p => p.Name));

            // Each player is written as "Name:Score;" with a trailing semicolon, and reloading
            // that text writes it back unchanged.
            string text = app.SaveToString(app.playerObservableCollection);
            var reloaded = new App();
            reloaded.LoadFromString(text);
            Assert.Equal(text, reloaded.SaveToString(reloaded.playerObservableCollection));
            Assert.Equal("Bob:500;Ann:300;Cid:100;", text);
        }

        /// <summary>Updates until the player stops rising; returns how far it rose.</summary>
        private static float Rise(PlayerModel player)
        {
            // Height is PlayerPosition.X; the loop stops on the first update that does not raise
            // it, so before holds the peak.
            float start = player.PlayerPosition.X;
            float before;
            do
            {
                before = player.PlayerPosition.X;
                player.OnUpdate(Tick, false);
            } while (player.PlayerPosition.X > before);
            return before - start;
        }

        [Fact]
        public void JumpRises180ThenSecondJump90ThenThirdFallsAndLandingResets()
        {
            var player = new PlayerModel();
            player.PlayerPosition.X = 0;
            player.OnUpdate(Tick, false);

            player.Jump();
            // A jump from the floor rises about 180; a second jump in mid-air adds about 90.
            Assert.InRange(Rise(player), 180, 199);
            player.Jump();
            Assert.InRange(Rise(player), 90, 109);
            // Falling back to podloga is expected to reset the jumps, so the next jump rises the
            // full 180 again.
            while (player.PlayerPosition.X > player.podloga)
                player.OnUpdate(Tick, false);

            player.Jump();
            Assert.InRange(Rise(player), 180, 199);
            player.Jump();
            player.OnUpdate(Tick, false);
            float rising = player.PlayerPosition.X;
            // A third jump without landing gives no lift: one update later the player is lower
            // than before.
            player.Jump();
            player.OnUpdate(Tick, false);
            Assert.True(player.PlayerPosition.X < rising);
        }

        [Fact]
        public void PlatformEndsTheRunWhenHitAndHoldsThePlayerOnTop()
        {
            var player = new PlayerModel { PlayerTexture = Texture("ludzik3-1") };
            var platform = new ObstacleModel(0, -320, 90, 1) { ObstacleTexture = Texture("obstacle2-11") };

            // At X = 80 the player is on top of the platform (czyPlayer set, game goes on); at X =
            // 50 the platform is hit and the run ends.
            player.PlayerPosition.X = 80;
            platform.OnUpdate(Tick, player);
            Assert.True(platform.czyPlayer);
            Assert.False(app.gameOver);

            player.PlayerPosition.X = 50;
            platform.OnUpdate(Tick, player);
            Assert.False(platform.czyPlayer);
            Assert.True(app.gameOver);
        }

        [Fact]
        public void LevelDropsTheFloorWithoutSupportAndSpeedsUpWithTheBackground()
        {
            var player = new PlayerModel { PlayerTexture = Texture("ludzik3-1") };
            var level = new MultipleObstacleModel(10)
            {
                ObstacleTexture1 = Texture("obstacle2-11"),
                ObstacleTexture2 = Texture("obstacle2-12"),
                ObstacleTexture3 = Texture("obstacle2-13"),
                ObstacleTexture4 = Texture("obstacle2-14"),
                TreeTexture = Texture("tree-1"),
                BackgroundObjectTexture1 = Texture("flower-1"),
            };
            // LastFrame[0] records the first sprite drawn, so firstPlatformY redraws the level and
            // returns the first platform's Y.
            GraphicsDevice device = SharedGraphicsDeviceManager.Current.GraphicsDevice;
            var spriteBatch = new SpriteBatch(device);
            Func<float> firstPlatformY = () =>
            {
                device.Clear(Color.Black);
                spriteBatch.Begin();
                level.DrawObstacles(spriteBatch);
                spriteBatch.End();
                return device.LastFrame[0].Value.Y;
            };
            firstPlatformY();

            // With 0 as the last argument, one update sets podloga to 80 and moves the first
            // platform to -10.
            level.OnUpdate(Tick, player, 0);
            Assert.Equal(80, player.podloga);
            Assert.Equal(-10, firstPlatformY());
            // Two updates with 1 move it a further 21, more than the 10 of the first step, so that
            // argument speeds the level up.
            level.OnUpdate(Tick, player, 1);
            level.OnUpdate(Tick, player, 1);
            Assert.Equal(-31, firstPlatformY());

            // Moving the player to Y = 1100 leaves it without support, so podloga drops to -100.
            player.PlayerPosition.Y = 1100;
            level.OnUpdate(Tick, player, 1);
            Assert.Equal(-100, player.podloga);
        }

        [Fact]
        public void BackgroundWrapsBy2000AndCounts()
        {
            var background = new Background();

            // A single 10 s step is enough to wrap once: the positions are expected at 1000 and 0,
            // with a count of 1.
            background.OnUpdate(new GameTimerEventArgs(TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10)));

            Assert.Equal(1000, background.BackgroundPosition1.Y);
            Assert.Equal(0, background.BackgroundPosition2.Y);
            Assert.Equal(1, background.ZwrocBackgroundCount());
        }
    }
}
