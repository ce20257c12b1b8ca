/*
 * Builds a fixed course: a list of ObstacleModel items and a list of BackgroundObjectModel items
 * placed from Y 0 to Y 27020, each of which scrolls up and wraps down by 27550. OnUpdate moves
 * every obstacle, lets any obstacle beside the player set player.podloga, and raises the shared
 * speed by 1 whenever the background count grows; the background objects then move at that same
 * speed. DrawObstacles picks each item's texture from numerTextury before drawing it. That first
 * assignment is what lets items start moving, because their updates are skipped while the texture
 * is null.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Game1.Model
{
    public class MultipleObstacleModel
    {

        public Microsoft.Xna.Framework.Graphics.Texture2D ObstacleTexture1;
        public Microsoft.Xna.Framework.Graphics.Texture2D ObstacleTexture2;
        public Microsoft.Xna.Framework.Graphics.Texture2D ObstacleTexture3;
        public Microsoft.Xna.Framework.Graphics.Texture2D ObstacleTexture4;
        public Microsoft.Xna.Framework.Graphics.Texture2D TreeTexture;
        public Microsoft.Xna.Framework.Graphics.Texture2D BackgroundObjectTexture1;
        public Microsoft.Xna.Framework.Graphics.Texture2D BackgroundObjectTexture2;
        /// <summary>
        /// Last background count seen by OnUpdate. It starts at 0, so the speed first rises when
        /// the count goes above 0.
        /// </summary>
        public int lastCount;
        private List<ObstacleModel> lista = new List<ObstacleModel>(3);
        private List<BackgroundObjectModel> listaBackgroundObject = new List<BackgroundObjectModel>();
        /// <summary>
        /// Current shared speed in pixels per Update, copied into every item on each tick.
        /// </summary>
        float predkosc;
        /// <summary>
        /// Obstacle arguments are speed, X, Y and texture number. Types 1 to 4 use ObstacleTexture1
        /// to ObstacleTexture4, and type 5 uses TreeTexture. Negative X values put the left part of
        /// an obstacle off screen, so the player meets its right edge at X plus width. Every
        /// background object uses texture 1, which GamePage loads from "flower-1".
        /// </summary>
        public MultipleObstacleModel(float speedObst)
        {
            lista.Add(new ObstacleModel(speedObst, -320, 0, 1));
            lista.Add(new ObstacleModel(speedObst, -300, 1250, 2));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 75, 1350, 1));
            lista.Add(new ObstacleModel(speedObst, -340, 2150, 4));
            lista.Add(new ObstacleModel(speedObst, -280, 2750, 3));
            lista.Add(new ObstacleModel(speedObst, -220, 3250, 2));
            lista.Add(new ObstacleModel(speedObst, -320, 4400, 1));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 55, 4750, 1));
            lista.Add(new ObstacleModel(speedObst, 55, 4820, 5));
            lista.Add(new ObstacleModel(speedObst, -260, 5750, 2));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 115, 5850, 1));

            lista.Add(new ObstacleModel(speedObst, -200, 6700, 4));
            lista.Add(new ObstacleModel(speedObst, -120, 7350, 1));
            lista.Add(new ObstacleModel(speedObst, 255, 7810, 5));
            lista.Add(new ObstacleModel(speedObst, -80, 8700, 3));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 295, 8750, 1));
            lista.Add(new ObstacleModel(speedObst, -220, 9350, 4));
            lista.Add(new ObstacleModel(speedObst, -280, 10050, 4));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 95, 10150, 1));
            lista.Add(new ObstacleModel(speedObst, -180, 10750, 2));
            lista.Add(new ObstacleModel(speedObst, 195, 11020, 5));
            lista.Add(new ObstacleModel(speedObst,-80, 11750, 1));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 295, 11800, 1));
            // Items are not stored in Y order; for example, 12550 comes before 12220. Order does
            // not matter here, because each item moves and wraps on its own.
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 295, 12550, 1));
            lista.Add(new ObstacleModel(speedObst, 295, 12220, 5));
            lista.Add(new ObstacleModel(speedObst, -180, 13250, 4));
            lista.Add(new ObstacleModel(speedObst, -240, 13950, 2));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 135, 14100, 1));

            lista.Add(new ObstacleModel(speedObst, 135, 14220, 5));
            lista.Add(new ObstacleModel(speedObst, -185, 14850, 4));
            lista.Add(new ObstacleModel(speedObst, -100, 15550, 1));
            lista.Add(new ObstacleModel(speedObst, 275, 15820, 5));
            lista.Add(new ObstacleModel(speedObst, 275, 16220, 5));
            lista.Add(new ObstacleModel(speedObst, -200, 16950, 2));
            lista.Add(new ObstacleModel(speedObst, -100, 17850, 4));
            lista.Add(new ObstacleModel(speedObst, -50, 18500, 3));
            lista.Add(new ObstacleModel(speedObst, -300, 19200, 4));
            lista.Add(new ObstacleModel(speedObst, -260, 19800, 3));
            lista.Add(new ObstacleModel(speedObst, -260, 20450, 3));
            lista.Add(new ObstacleModel(speedObst, -220, 21150, 3));
            lista.Add(new ObstacleModel(speedObst, -180, 21850, 2));
            lista.Add(new ObstacleModel(speedObst, 195, 22120, 5));
            lista.Add(new ObstacleModel(speedObst, -50, 22850, 1));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 325, 22950, 1));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 325, 23250, 1));
            lista.Add(new ObstacleModel(speedObst, 325, 23150, 5));
            lista.Add(new ObstacleModel(speedObst, 325, 23550, 5));
            lista.Add(new ObstacleModel(speedObst, -150, 24350, 1));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 225, 24850, 1));
            lista.Add(new ObstacleModel(speedObst, 225, 24550, 5));
            lista.Add(new ObstacleModel(speedObst, 225, 25150, 5));
            lista.Add(new ObstacleModel(speedObst, -220, 25850, 2));
            listaBackgroundObject.Add(new BackgroundObjectModel(speedObst, 155, 25950, 1));
            lista.Add(new ObstacleModel(speedObst, 155, 26250, 5));
            lista.Add(new ObstacleModel(speedObst, -200, 26950, 3));
            lista.Add(new ObstacleModel(speedObst, 175, 27020, 5));

            // Starts equal to the constructor speed, so ZmienSzybkosc changes nothing until the
            // background count grows.
            predkosc = speedObst;
}

        public void OnUpdate(GameTimerEventArgs e, PlayerModel playerMultiple,int countBackground)
        {
            // Counts the obstacles that report the player beside them on this tick.
            int czyPlayerPrzeszkoda=0;
             foreach (var przeszkody in lista)
            {
                przeszkody.OnUpdate(e, playerMultiple);
                if (przeszkody.czyPlayer)
                {
                    czyPlayerPrzeszkoda ++;
                    // podloga becomes that obstacle's right edge. Example: X of -320 with a 400 px
                    // wide texture gives 80. If several obstacles match, the last one in the list
                    // wins.
                    if (przeszkody.ObstaclePosition.X + przeszkody.ObstacleTexture.Width != playerMultiple.podloga)
                    {
                        playerMultiple.podloga = przeszkody.ObstaclePosition.X + przeszkody.ObstacleTexture.Width;
                    }
                }

                // This check sits inside the loop, but after the first obstacle lastCount already
                // equals the count. Speed therefore rises by exactly 1 on a tick where the count
                // grew, however large the jump.
                if (countBackground > lastCount)
                {
                    lastCount = countBackground;
                    predkosc += 1;
                }


                // Each obstacle has already moved at the old speed above, so the new speed takes
                // effect on the next tick.
                przeszkody.ZmienSzybkosc(predkosc);
            }
             if (czyPlayerPrzeszkoda==0)
             {
                 // -100 is the podloga value used when no obstacle is beside the player on this
                 // tick.
                 playerMultiple.podloga = -100;
             }

             foreach (var BackgroundObject in listaBackgroundObject)
             {
                 BackgroundObject.OnUpdate(e);
              
                 // Like the obstacles, each object moves at its previous speed and then takes
                 // predkosc for the next tick.
                 BackgroundObject.ZmienSzybkosc(predkosc);
             }

        }
        public void DrawObstacles(SpriteBatch spriteBatchApki)
        {
            foreach (ObstacleModel przeszkody in lista)
            {
                
                if (przeszkody.ObstacleVisible == true)
                {
                    // Textures are reassigned on every draw. A numerTextury outside 1 to 5 keeps
                    // whatever texture the obstacle already had.
                    if (przeszkody.numerTextury == 1)
                    {
                        przeszkody.ObstacleTexture = ObstacleTexture1;
                    }
                    if (przeszkody.numerTextury == 2)
                    {
                        przeszkody.ObstacleTexture = ObstacleTexture2;
                    }
                    if (przeszkody.numerTextury == 3)
                    {
                        przeszkody.ObstacleTexture = ObstacleTexture3;
                    }
                    if (przeszkody.numerTextury == 4)
                    {
                        przeszkody.ObstacleTexture = ObstacleTexture4;
                    }
                    if (przeszkody.numerTextury == 5)
                    {
                        przeszkody.ObstacleTexture = TreeTexture;
                    }
                    przeszkody.DrawObstacle(spriteBatchApki);
                }
            }
            foreach (BackgroundObjectModel BackgroundObject in listaBackgroundObject)
            {
                if (BackgroundObject.BackgroundObjectVisible == true)
                {
                    // Only values 1 and 2 map to a texture, and every object built in the
                    // constructor uses 1.
                    if (BackgroundObject.numerTextury == 1)
                    {
                        BackgroundObject.BackgroundObjectTexture = BackgroundObjectTexture1;
                    }
                    if (BackgroundObject.numerTextury == 2)
                    {
                        BackgroundObject.BackgroundObjectTexture = BackgroundObjectTexture2;
                    }
                    BackgroundObject.DrawBackgroundObject(spriteBatchApki);
                }
            }
        }
    }
}
