/*
 * Moves a runner character whose X coordinate serves as height: jumping increases X and falling
 * lowers it toward podloga. Jump changes the jump state on input, OnUpdate advances the position
 * once per call, and DrawPlayer draws the current texture. On reaching the floor the jump flags
 * reset and the three run textures cycle. If X is found below zero, the app's gameOver flag is
 * set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Game1.Model
{
    public class PlayerModel
    {

        SpriteBatch spriteBatchGry;

        //animowanie postaci
        public Texture2D PlayerTexture;
        public Texture2D PlayerTexture1;
        public Texture2D PlayerTexture2;
        public Texture2D PlayerTexture3;
        public Vector2 PlayerPosition;
        private uint WhichTexture = 0;

        public float PlayerJumpSpeed;
        public float PlayerFallSpeed;
        public float PlayerJumpHigh;
        public float podloga;

        public bool PlayerVisible = true;


        public bool jump1;
        public bool jump2;

        
        /// <summary>
        /// Jump state: 0 falling or resting, 1 first rise, 2 second rise, 3 falling after the
        /// second rise.
        /// </summary>
        short jump = 0;

        /// <summary>
        /// Reset to PlayerFallSpeed and lowered by 1 per falling frame; the fall step is
        /// PlayerFallSpeed minus this value, so it grows 1, 2, 3… up to 15.
        /// </summary>
        float fallJumpingCount;//powoduje zeby all w fazie doskakiwania było troche wolniejsze

        /// <summary>
        /// Raised each rising frame, so the rise step (PlayerJumpSpeed minus this value) shrinks:
        /// 19.2 on the first frame of jump 1, then 18.4, and so on.
        /// </summary>
        float startJumpCount;//powoduje zeby wyskak był szybszy na poczatku
        public float PlayerPositionStartJumpUp;


        public PlayerModel()
        {
            // Starts 50 above the floor at 0, so the first updates bring the player down to the
            // floor.
            PlayerPosition = new Vector2(250, 50);
            PlayerJumpSpeed = 20;
            PlayerFallSpeed = 15;
            PlayerJumpHigh = 180;
            podloga = 0;
        }


        /// <summary>
        /// Moves by fixed amounts per call, not by e.ElapsedTime, so speed depends on the call
        /// rate; stopSkok ends the current rise.
        /// </summary>
        public void OnUpdate(GameTimerEventArgs e, bool stopSkok)
        {
            if (PlayerPosition.X < 0)
            {
                App currentApp = Application.Current as App;
                currentApp.gameOver = true;
            }


            switch (jump)
            {
                case (0):
                    // Moves down only if a full PlayerFallSpeed step would stay above the floor;
                    // otherwise it snaps exactly onto podloga, which the == landing check below
                    // depends on.
                    if (PlayerPosition.X - PlayerFallSpeed > podloga)
                    {
                        if (fallJumpingCount > 0)
                        {
                            fallJumpingCount -= 1;
                        }

                        PlayerPosition.X -= (PlayerFallSpeed - fallJumpingCount);
                    }
                    else PlayerPosition.X = podloga;

                    break;

                case (1):
                    // The first rise ends 180 above its start or on stopSkok, and falls in state 0
                    // with jump1 still set, so a second jump stays possible.
                    if (PlayerPosition.X >= (PlayerPositionStartJumpUp + PlayerJumpHigh) || stopSkok)
                    {
                        jump = 0;
                    }
                    else
                    {
                        if (startJumpCount + 0.8f < PlayerJumpSpeed)
                        {
                            startJumpCount += 0.8f;
                        }

                        PlayerPosition.X += (PlayerJumpSpeed - startJumpCount);
                    }
                    break;

                case (2):
                    // The second rise is capped at half PlayerJumpHigh (90) above where it began
                    // and goes to state 3.
                    if (PlayerPosition.X >= (PlayerPositionStartJumpUp + (PlayerJumpHigh/2)) || stopSkok)
                    {
                        jump = 3;
                    }
                    else
                    {
                        // Slows faster than the first rise: 1.8 per frame instead of 0.8.
                        if (startJumpCount + 1.8f < PlayerJumpSpeed)
                        {
                            startJumpCount += 1.8f;
                        }

                        PlayerPosition.X += (PlayerJumpSpeed - startJumpCount);
                    }
                    break;

                case (3):

                    if (PlayerPosition.X - PlayerFallSpeed > podloga)
                    {
                        if (fallJumpingCount > 0)
                        {
                            fallJumpingCount -= 1;
                        }

                        PlayerPosition.X -= (PlayerFallSpeed - fallJumpingCount);
                    }
                    else PlayerPosition.X = podloga;

                    break;
            }


            //zatrzymanie postaci po skoku na ziemi
            if (PlayerPosition.X == podloga)
            {
                jump = 0;
                jump1 = false;
                jump2 = false;
                fallJumpingCount = PlayerFallSpeed;

                //animacja biegnącej postaci
                if (e.TotalTime.Ticks % 5 == 0)
                {
                    // WhichTexture runs 0 to 3 and back to 0, selecting textures 1, 2, 3 and then
                    // 1.
                    switch (WhichTexture)
                    {
                        case (0):

                            PlayerTexture = PlayerTexture1;
                            WhichTexture++;

                            break;
                        case (1):


                            PlayerTexture = PlayerTexture2;
                            WhichTexture++;
                            break;
                        case (2):


                            PlayerTexture = PlayerTexture3;
                            WhichTexture++;
                            break;
                        case (3):


                            PlayerTexture = PlayerTexture1;
                            WhichTexture = 0;
                            break;
                    }
                } 
            }
        }
        /// <summary>
        /// Each call advances at most one step: from the ground it starts rise 1; with only jump1
        /// set it starts rise 2; with both set it forces the fall.
        /// </summary>
        public void Jump()
        {
            if (jump1 && jump2)
            {
                jump = 3;
            }
            if (jump1 && !jump2)
            {
                jump = 2;
                jump2 = true;
                // Each rise measures its height from where it began, so a second jump adds up to
                // 90 to the height at the tap.
                PlayerPositionStartJumpUp = PlayerPosition.X;
                startJumpCount = 0;
                fallJumpingCount = PlayerFallSpeed;
            }
            if (!jump1 && !jump2)
            {
                jump = 1;
                jump1 = true;
                PlayerPositionStartJumpUp = PlayerPosition.X;
                startJumpCount = 0;
                fallJumpingCount = PlayerFallSpeed;
            }
        }

        /// <summary>
        /// Uses the caller's SpriteBatch, so it must run between that batch's Begin and End.
        /// </summary>
        public void DrawPlayer(SpriteBatch spriteBatchApki)
        {
            if (PlayerVisible)
            {
                spriteBatchGry = spriteBatchApki;
                spriteBatchGry.Draw(PlayerTexture, PlayerPosition, Color.White);
            }
        }
    }
}
