/*
 * Plays a four-stage splash sequence: a title image eases up from below, then each image drops
 * away to uncover the next (a credit image, then a logo). Update drives the timing, advancing
 * introCounter only after a short start delay and moving introShowState from 1 to 4 when each
 * stage's count runs out. Draw reads the same counter and state each frame to slide the images,
 * sharing frameToMoveDownPOS with Update, which resets it to the top on each stage change. Once
 * the last image has dropped, Draw sets isExiting for the caller to poll.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Chalked
{
    internal class Intro
    {
        public bool isExiting;
        private int introCounter;
        private int delayCounter;
        private int delayCounterMax;
        /// <summary>
        /// Stage number: 1 is the title, 2 the credit under the falling title, 3 the logo under the
        /// falling credit, and 4 the logo falling away; Update moves it forward and Draw branches
        /// on it.
        /// </summary>
        public int introShowState;

        private ControlReader controllerReaderMain;
        private SpriteBatch introSpriteBatch;
        private SpriteFont introFont;

        private Texture2D intro_companyLogo;
        private Texture2D intro_createdBy;
        private Texture2D intro_title;

        private Vector2 introFontPOS;
        /// <summary>
        /// Top-left of the moving image. It starts 610 below the top so the title can ease upward,
        /// and Update sets it back to the origin whenever the stage changes so the next image falls
        /// from the top.
        /// </summary>
        private Vector2 frameToMoveDownPOS;        

        public Intro(ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            controllerReaderMain = cRM;
            introFont = cM.Load<SpriteFont>("Arial");
            introSpriteBatch = new SpriteBatch(gD);
            introFontPOS = new Vector2(38f, 48f);
            isExiting = false;
            delayCounter = 0;
            // Update spends five calls counting delayCounter up to this before introCounter begins
            // to move.
            delayCounterMax = 5;
            introCounter = 0;
            introShowState = 1;
            frameToMoveDownPOS = new Vector2(0f, 610);

			intro_companyLogo = cM.Load<Texture2D>("Textures/intro_companyLogo");
			intro_createdBy = cM.Load<Texture2D>("Textures/intro_createdBy");
			intro_title = cM.Load<Texture2D>("Textures/intro_title");
        }
        //-------------------------------------------------------------------------
        //------------------------Instance updating & drawing---------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------

        public void Update()
        {
            // Calls one to five only raise delayCounter; from the sixth call on, each call
            // advances the stage timer.
            if (delayCounter >= delayCounterMax)
            {
                updateIntroCounter();
                return;
            }
            else if(delayCounter < delayCounterMax)
            {
                delayCounter++;
            }
        }

        private void updateIntroCounter()
        {
            introCounter++;

            // Stage 1 ends on the 321st timer tick, and stages 2 and 3 on the 141st. The counter
            // restarts at zero so Draw's 60-tick slide windows apply to each new stage. Stage 4
            // has no limit here, so the counter keeps climbing.
            if (introShowState == 1)
            {
                if (introCounter > 320)
                {
                    introCounter = 0;
                    frameToMoveDownPOS = new Vector2(0, 0);
                    introShowState++;
                }
            }
            else if (introShowState == 2)
            {
                if(introCounter > 140)
                {
                    introCounter = 0;
                    frameToMoveDownPOS = new Vector2(0, 0);
                    introShowState++;
                }
            }
            else if(introShowState == 3)
            {
                if (introCounter > 140)
                {
                    introCounter = 0;
                    frameToMoveDownPOS = new Vector2(0, 0);
                    introShowState++;
                }
            }
        }

        /// <summary>
        /// A right bumper reading of 1 moves a stage forward and a left one moves back; with both
        /// at 1 in one call, the two changes cancel.
        /// </summary>
        private void changeIntroSelection()
        {
            if (controllerReaderMain.buttonBumperRight == 1)
            {
                introShowState++;
            }
            if (controllerReaderMain.buttonBumperLeft == 1)
            {
                introShowState--;
            }
        }
        
        public void Draw(GraphicsDeviceManager graphics)
        {
            int dropspd = 6;
            introSpriteBatch.Begin();
            if (introShowState == 1) {
                if (introCounter <= 60)
                {
                    // Eases toward the top by a sixth of the remaining distance per Draw call: 610
                    // becomes about 508.3, then 423.6, approaching zero, and after tick 60 the
                    // image is drawn at the origin instead.
                    frameToMoveDownPOS.Y -= frameToMoveDownPOS.Y / dropspd;
                    introSpriteBatch.Draw(intro_title, frameToMoveDownPOS, Color.White);
                }
                else
                {
                    introSpriteBatch.Draw(intro_title, Vector2.Zero, Color.White);
                }
            }

            else if (introShowState == 2)
            {
                // The new stage's image is drawn first so the outgoing one, drawn after it, lies
                // on top while it falls.
                introSpriteBatch.Draw(intro_createdBy, Vector2.Zero, Color.White);
                if (introCounter <= 60)
                {
                    // Falls from 0 toward 610 by a sixth of the gap each call (0, then about
                    // 101.7, then 186.4), fast at first and then slowing; after tick 60 it is no
                    // longer drawn.
                    frameToMoveDownPOS.Y += (610 - frameToMoveDownPOS.Y) / dropspd;
                    introSpriteBatch.Draw(intro_title, frameToMoveDownPOS, Color.White);
                }

            }
            else if (introShowState == 3)
            {
                introSpriteBatch.Draw(intro_companyLogo, Vector2.Zero, Color.White);
                if (introCounter <= 60)
                {
                    frameToMoveDownPOS.Y += (610 - frameToMoveDownPOS.Y) / dropspd;
                    introSpriteBatch.Draw(intro_createdBy, frameToMoveDownPOS, Color.White);
                }
            }
            else if (introShowState == 4)
            {
                
                // Only five ticks of drop are shown before the sequence flags itself finished.
                // isExiting is set in Draw, not Update, so it depends on Draw being called after
                // tick 5.
                if (introCounter <= 5)
                {
                    frameToMoveDownPOS.Y += (610 - frameToMoveDownPOS.Y) / dropspd;
                    introSpriteBatch.Draw(intro_companyLogo, frameToMoveDownPOS, Color.White);


                }
                else
                {
                    isExiting = true;
                }
            }

            introSpriteBatch.End();
        }
    }
}
