/*
 * A scenery sprite with no collision checks. It scrolls up by its speed on each Update and wraps
 * back down, and MultipleObstacleModel assigns its texture and sets its speed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Game1.Model{
    public class BackgroundObjectModel
    {
        SpriteBatch spriteBatchGry;

        public Microsoft.Xna.Framework.Graphics.Texture2D BackgroundObjectTexture;
        public uint numerTextury;
        public Boolean BackgroundObjectVisible = true;
        public Vector2 BackgroundObjectPosition;
        public float BackgroundObjectSpeed;

        /// <summary>
        /// x and y are the start position in pixels. nrtextury selects which texture
        /// MultipleObstacleModel assigns when drawing (1 or 2).
        /// </summary>
        public BackgroundObjectModel(float speedObstacle, int x, int y, uint nrtextury)
        {
            BackgroundObjectPosition = new Vector2(x, y);
            BackgroundObjectSpeed = speedObstacle;
            numerTextury = nrtextury;
        }



        public void OnUpdate(GameTimerEventArgs e)
        {
            // Does nothing until a texture has been assigned at the first draw, because the wrap
            // test needs the texture's height.
            if (BackgroundObjectTexture != null)
            {
                BackgroundObjectPosition.Y -= BackgroundObjectSpeed;
                if (BackgroundObjectPosition.Y + BackgroundObjectTexture.Height < -5)
                {
                    // Once the object is fully above the screen, it jumps down 27550 px, the same
                    // cycle the obstacles use, so the layout repeats unchanged.
                    BackgroundObjectPosition.Y += 27550;
                }
            }
        }

        public void ZmienSzybkosc(float speed)
        {
            if (BackgroundObjectSpeed != speed)
            {
                BackgroundObjectSpeed = speed;
            }
        }

        public void DrawBackgroundObject(SpriteBatch spriteBatchApki)
        {
            if (BackgroundObjectVisible == true)
            {
                spriteBatchGry = spriteBatchApki;
                spriteBatchApki.Draw(BackgroundObjectTexture, BackgroundObjectPosition, Color.White);
            }
        }


    }
}
