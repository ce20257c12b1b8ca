/*
 * One obstacle that scrolls up by its speed on each Update and wraps down by 27550 px. It also
 * tests the player against itself: it sets App.gameOver when the player's lower edge lands in its
 * top band, and sets czyPlayer when the player is beside its right edge.
 */
using System;
using System.Windows;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Game1.Model{
    public class ObstacleModel
    {
        SpriteBatch spriteBatchGry;

        public Microsoft.Xna.Framework.Graphics.Texture2D ObstacleTexture;
        public uint numerTextury;
        public Boolean ObstacleVisible = true;
        public Vector2 ObstaclePosition;
        public float ObstacleSpeed;
        /// <summary>
        /// Read by MultipleObstacleModel to decide player.podloga.
        /// </summary>
        public bool czyPlayer;

        public ObstacleModel( float speedObstacle, int x, int y, uint nrtextury)
        {
            ObstaclePosition = new Vector2(x, y);
            ObstacleSpeed = speedObstacle;
            numerTextury = nrtextury;
        }



        public void OnUpdate(GameTimerEventArgs e, PlayerModel player)
        {
            // Skipped until DrawObstacles assigns a texture.
            if (ObstacleTexture != null)
            {
                ObstaclePosition.Y -= ObstacleSpeed;
                if (ObstaclePosition.Y + ObstacleTexture.Height < -5)
                {
                    ObstaclePosition.Y += 27550; 
                }
                // Game over when the player's bottom edge lies within 20 px below the obstacle's
                // top and the player's X is more than 5 px left of the obstacle's right edge.
                // Example: with the obstacle top at Y 400, a player bottom at 410 that is left of
                // the edge ends the game.
                if ((player.PlayerPosition.Y + player.PlayerTexture.Height > ObstaclePosition.Y) &&
                    ( player.PlayerPosition.Y + player.PlayerTexture.Height < ObstaclePosition.Y + 20) &&
                    (player.PlayerPosition.X < ObstacleTexture.Width + ObstaclePosition.X - 5))
                {
                    App app = Application.Current as App;
                    app.gameOver = true;
                }

                // Beside means the player's X is at or past the right edge minus 5 px, with the
                // two sprites overlapping vertically.
                if (player.PlayerPosition.X >= ObstaclePosition.X + ObstacleTexture.Width-5 && player.PlayerPosition.Y + player.PlayerTexture.Height > ObstaclePosition.Y
                    && player.PlayerPosition.Y < ObstaclePosition.Y + ObstacleTexture.Height)
                {
                    czyPlayer = true;
                }
                else
                {
                    czyPlayer = false;
                }
            }
        }

        public void ZmienSzybkosc(float speed)
        {
            if (ObstacleSpeed != speed)
            {
                ObstacleSpeed = speed;
            }
        }

        public void DrawObstacle(SpriteBatch spriteBatchApki)
        {
            if (ObstacleVisible == true)
            {
                spriteBatchGry = spriteBatchApki;
                spriteBatchApki.Draw(ObstacleTexture, ObstaclePosition, Color.White);
            }
        }


    }
}
