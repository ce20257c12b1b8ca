using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Game1.Model
{
    /// <summary>
    /// Two copies of one texture, 1000 apart, scroll upward and leapfrog each other to look
    /// endless.
    /// </summary>
    public class Background
    {
        SpriteBatch spriteBatchGry;
        public Texture2D BackgroundTexture;
        public Texture2D BackgroundTexture2;
        public Texture2D SunTexture;
        public Texture2D CloudTexture1;
        public Texture2D CloudTexture2;

        public int backgroundCount;// bedzie zasilac score

        public Vector2 BackgroundPosition1;
        public Vector2 BackgroundPosition2;
        public Vector2 SunPosition;
        public Vector2 CloudPosition1;
        public Vector2 CloudPosition2;

        public float BackgroundSpeed;

        public bool BackgroundVisible;

        public Background()
        {
            BackgroundPosition1 = new Vector2(0, 0);
            BackgroundPosition2 = new Vector2(0, 1000);
            SunPosition = new Vector2(240, 800);
            CloudPosition1 = new Vector2(280, 900);
            CloudPosition2 = new Vector2(380, 1500);
            BackgroundSpeed = 100;
            BackgroundVisible = true;
            
        }

        public void OnUpdate(GameTimerEventArgs e)
        {
            // Speeds are in pixels per second, scaled by the frame time, so motion does not depend
            // on frame rate.
            BackgroundPosition1.Y -= BackgroundSpeed * (float)e.ElapsedTime.TotalSeconds;
            BackgroundPosition2.Y -= BackgroundSpeed * (float)e.ElapsedTime.TotalSeconds;
            SunPosition.Y -= 20 * (float)e.ElapsedTime.TotalSeconds;
            CloudPosition1.Y -= 30 * (float)e.ElapsedTime.TotalSeconds;
            CloudPosition2.Y -= 30 * (float)e.ElapsedTime.TotalSeconds;

            // Sun and clouds wrap by 1000 after leaving the top. Their different thresholds keep
            // them from wrapping in step.
            if (CloudPosition1.Y < -200)
                CloudPosition1.Y += 1000;
            if (CloudPosition2.Y < -210)
                CloudPosition2.Y += 1000;
            if (SunPosition.Y < -220)
                SunPosition.Y += 1000;

            // tło i obłoki maja takie same położenia ale tło szybciej się przemieszcza i zasłania obłoki
            // wiec obłoki i słonko sa na górze

            if (BackgroundPosition1.Y <= -1000)
            {
                BackgroundPosition1.Y += 2000;
                backgroundCount++;
                //ponieważ dodaje 2000 zwiekesz o 2 no ale że dodaje w 2 pordzielczosci to IFy
            }
            if (BackgroundPosition2.Y <= -1000)
            {
                BackgroundPosition2.Y += 2000;
                backgroundCount++;
            }
        }

        public int ZwrocBackgroundCount()
        {
            return backgroundCount;
        }

        public void DrawBackground(SpriteBatch spriteBatchApki)
        {
            // Assumes Application.Current is App; otherwise currentApp is null and cityBackground
            // throws.
            App currentApp = Application.Current as App;
        //pierwsza rdzielczosc
            if (BackgroundVisible)
            {
                spriteBatchGry = spriteBatchApki;//to teraz widzi xBox a musze wybrac tem co ma rysowac
                if (currentApp.cityBackground)
                {
                    spriteBatchGry.Draw(BackgroundTexture2, BackgroundPosition1, Color.White);// chodzi tu o to ze jest jedna tekstura a
                    spriteBatchGry.Draw(BackgroundTexture2, BackgroundPosition2, Color.White);
                }
                else
                {
                    spriteBatchGry.Draw(BackgroundTexture, BackgroundPosition1, Color.White);// chodzi tu o to ze jest jedna tekstura a
                    spriteBatchGry.Draw(BackgroundTexture, BackgroundPosition2, Color.White);// a wyglada na 2 ruszajace sie
                }
                // Drawn after the background so they stay visible on top of it.
                spriteBatchGry.Draw(SunTexture, SunPosition, Color.White);
                spriteBatchGry.Draw(CloudTexture1, CloudPosition1, Color.White);
                spriteBatchGry.Draw(CloudTexture2, CloudPosition2, Color.White);
            }
        }
    }
}
