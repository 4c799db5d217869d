/*
 * Runs a six-page instruction screen for one of two texture sets, chosen by whichGameMode (1 or
 * 2). Update waits a few calls, then reads the shared ControlReader. Left and right input change
 * the current page index, and Update animates the pages: pages after the current one move right,
 * the current one eases in from the right, and earlier ones snap into place. Draw animates page 1
 * rising from below. Pressing forward past the last page, or B/Back once the counter passes 60,
 * starts a slide-down of everything, and isExiting becomes true when it ends; ResetVars restores
 * the starting positions and counters.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;

namespace Chalked
{
    /// <summary>
    /// Both modes share the page index, the counters and frameToMoveDownPOS, so switching
    /// whichGameMode mid-showing moves only the newly selected set's positions from wherever they
    /// were left.
    /// </summary>
    class HowToPlay
    {
        /// <summary>
        /// Set only when the slide-down finishes; ResetVars does not clear it.
        /// </summary>
        public bool isExiting;
        /// <summary>
        /// Once true, Update stops taking page input and only runs the slide-down.
        /// </summary>
        bool slidingAllOut;
        /// <summary>
        /// Update calls since input began, or since page 1's reset at 320; B/Back is ignored and
        /// Draw keeps easing page 1 while it is 60 or less.
        /// </summary>
        int introCounter;
        /// <summary>
        /// Counts up to delayCounterMax (5) before any controller reading, so input is ignored for
        /// the first five Update calls after construction or ResetVars.
        /// </summary>
        int delayCounter;
        int delayCounterMax;
        /// <summary>
        /// 1 selects the NM textures and positions, 2 the RM ones; any other value matches no
        /// branch, so nothing moves or is drawn and isExiting is never set.
        /// </summary>
        public int whichGameMode = 1;
        /// <summary>
        /// Current page, kept between 1 and introShowStateMax (6); page n is drawn with texture
        /// _0n.
        /// </summary>
        public int introShowState;
        int introShowStateMax;

        ControlReader controllerReaderMain;

        #region Intro Textures
        SpriteBatch introSpriteBatch;
        SpriteFont introFont;
        Texture2D intro_companyLogo;
        Texture2D intro_createdBy;
        Texture2D intro_title;
        Vector2 introFontPOS;
        #endregion

        #region Textures And Positions
        /// <summary>
        /// Position of page 1 (the _01 texture) in both modes; starts 610 pixels down and reaches
        /// zero either through Draw's easing or by being snapped to zero.
        /// </summary>
        Vector2 frameToMoveDownPOS;

        Texture2D howNM_01;
        Texture2D howNM_02;
        Texture2D howNM_03;
        Texture2D howNM_04;
        Texture2D howNM_05;
        Texture2D howNM_06;

        Texture2D howRM_01;
        Texture2D howRM_02;
        Texture2D howRM_03;
        Texture2D howRM_04;
        Texture2D howRM_05;
        Texture2D howRM_06;

        /// <summary>
        /// Pages 2 to 6 start at X 810, off to the right, and keep Y 0 until the slide-down.
        /// </summary>
        Vector2 howNM_02POS;
        Vector2 howNM_03POS;
        Vector2 howNM_04POS;
        Vector2 howNM_05POS;
        Vector2 howNM_06POS;

        Vector2 howRM_02POS;
        Vector2 howRM_03POS;
        Vector2 howRM_04POS;
        Vector2 howRM_05POS;
        Vector2 howRM_06POS;
        #endregion

        /// <summary>
        /// Loads every texture up front so either mode can be drawn without further loading; the
        /// counters and positions set here match those in ResetVars.
        /// </summary>
        public HowToPlay(ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            controllerReaderMain = cRM;

            introFont = cM.Load<SpriteFont>("Arial");
            introSpriteBatch = new SpriteBatch(gD);
            introFontPOS = new Vector2(38, 48);

            isExiting = false;
            slidingAllOut = false;
            delayCounter = 0;
            delayCounterMax = 5;
            introCounter = 0;
            introShowState = 1;
            introShowStateMax = 6;

            frameToMoveDownPOS = new Vector2(0, 610);

            #region LoadingTextures
            intro_companyLogo = cM.Load<Texture2D>("Textures/intro_companyLogo");
            intro_createdBy = cM.Load<Texture2D>("Textures/intro_createdBy");
            intro_title = cM.Load<Texture2D>("Textures/intro_title");

            howNM_01 = cM.Load<Texture2D>("Textures/howTo_NM_01");
            howNM_02 = cM.Load<Texture2D>("Textures/howTo_NM_02");
            howNM_03 = cM.Load<Texture2D>("Textures/howTo_NM_03");
            howNM_04 = cM.Load<Texture2D>("Textures/howTo_NM_04");
            howNM_05 = cM.Load<Texture2D>("Textures/howTo_NM_05");
            howNM_06 = cM.Load<Texture2D>("Textures/howTo_NM_06");

            howRM_01 = cM.Load<Texture2D>("Textures/howTo_RM_01");
            howRM_02 = cM.Load<Texture2D>("Textures/howTo_RM_02");
            howRM_03 = cM.Load<Texture2D>("Textures/howTo_RM_03");
            howRM_04 = cM.Load<Texture2D>("Textures/howTo_RM_04");
            howRM_05 = cM.Load<Texture2D>("Textures/howTo_RM_05");
            howRM_06 = cM.Load<Texture2D>("Textures/howTo_RM_06");

            // Vector2 is a struct, so each field gets its own copy and moving one page does not
            // move the others.
            howNM_02POS = howNM_03POS = howNM_04POS = howNM_05POS = howNM_06POS =
                howRM_02POS = howRM_03POS = howRM_04POS = howRM_05POS = howRM_06POS = new Vector2(810, 0);
            #endregion
        }

        public void Update()
        {
            // During the first delayCounterMax calls only the counter advances; after that, input
            // is read on every call.
            if (delayCounter >= delayCounterMax)
            {
                controllerReaderMain.readFullController();
                controllerReaderMain.readDirectionalsAsButtons();

                if (!slidingAllOut)
                {
                    // Selection changes first so the slide step uses the new page index in the
                    // same frame.
                    changeIntroSelection();
                    updateSlideIn();
                    updateIntroCounter();
                }
                else if (slidingAllOut)
                {
                    updateSlideAllOut();
                }
            }
            else if (delayCounter < delayCounterMax)
            {
                delayCounter++;
            }
            // Checked outside the delay branch, using whatever the controller reader last held;
            // introCounter only grows once input is being read, so B/Back cannot start the
            // slide-down during page 1's first 60 frames.
            if (introCounter > 60)
            {
                if (controllerReaderMain.buttonB == 1 || controllerReaderMain.buttonBack == 1)
                {
                    slidingAllOut = true;
                }
            }
        }

        /// <summary>
        /// Only modes 1 and 2 are handled.
        /// </summary>
        private void updateSlideIn()
        {
            if (whichGameMode == 1) // if normalMode texture is being used
            {
                updateslideNM();
            }
            else if (whichGameMode == 2) // if rhytmhMode texture is being used
            {
                updateslideRM();
            }
        }
        private void updateSlideAllOut()
        {
            if (whichGameMode == 1) // if normalMode texture is being used
            {
                updateSlideOutNM();
            }
            else if (whichGameMode == 2) // if rhytmhMode texture is being used
            {
                updateSlideOutRM();
            }
        }

        /// <summary>
        /// On each call, pages after the current one move right by 22 until X reaches 808 or more,
        /// the current page eases left, and earlier pages snap to zero, so jumping back and forth
        /// leaves no page half-way; from 0 a page needs 37 steps and stops at 814, and from the
        /// starting 810 it does not move.
        /// </summary>
        private void updateslideNM()
        {
            #region Normal Mode
            if (introShowState == 1)
            {
                if (howNM_02POS.X < 808)
                {
                    howNM_02POS.X += 22;
                }
                if (howNM_03POS.X < 808)
                {
                    howNM_03POS.X += 22;
                }
                if (howNM_04POS.X < 808)
                {
                    howNM_04POS.X += 22;
                }
                if (howNM_05POS.X < 808)
                {
                    howNM_05POS.X += 22;
                }
                if (howNM_06POS.X < 808)
                {
                    howNM_06POS.X += 22;
                }
            }
            else if (introShowState == 2)
            {
                // Page 1 is forced into place here in case the player moved on before Draw's rise
                // finished.
                frameToMoveDownPOS = Vector2.Zero;

                if (howNM_02POS.X <= 2)
                {
                    howNM_02POS = Vector2.Zero;
                }
                else if (howNM_02POS.X > 2)
                {
                    // Easing multiplies X by 5/6 each frame: from 810 it goes to 675, 562.5,
                    // 468.75 and so on, and drops to 2 or below after 33 frames, when it is
                    // snapped to exactly zero.
                    howNM_02POS.X -= howNM_02POS.X / 6;
                }
                if (howNM_03POS.X < 808)
                {
                    howNM_03POS.X += 22;
                }
                if (howNM_04POS.X < 808)
                {
                    howNM_04POS.X += 22;
                }
                if (howNM_05POS.X < 808)
                {
                    howNM_05POS.X += 22;
                }
                if (howNM_06POS.X < 808)
                {
                    howNM_06POS.X += 22;
                }
            }
            else if (introShowState == 3)
            {
                // Earlier pages snap to zero rather than ease; Draw paints higher pages later, so
                // the current page covers them.
                howNM_02POS = Vector2.Zero;

                if (howNM_03POS.X <= 2)
                {
                    howNM_03POS = Vector2.Zero;
                }
                else if (howNM_03POS.X > 2)
                {
                    howNM_03POS.X -= howNM_03POS.X / 6;
                }
                if (howNM_04POS.X < 808)
                {
                    howNM_04POS.X += 22;
                }
                if (howNM_05POS.X < 808)
                {
                    howNM_05POS.X += 22;
                }
                if (howNM_06POS.X < 808)
                {
                    howNM_06POS.X += 22;
                }
            }
            else if (introShowState == 4)
            {
                howNM_02POS = Vector2.Zero;
                howNM_03POS = Vector2.Zero;

                if (howNM_04POS.X <= 2)
                {
                    howNM_04POS = Vector2.Zero;
                }
                else if (howNM_04POS.X > 2)
                {
                    howNM_04POS.X -= howNM_04POS.X / 6;
                }
                if (howNM_05POS.X < 808)
                {
                    howNM_05POS.X += 22;
                }
                if (howNM_06POS.X < 808)
                {
                    howNM_06POS.X += 22;
                }
            }
            else if (introShowState == 5)
            {
                howNM_02POS = Vector2.Zero;
                howNM_03POS = Vector2.Zero;
                howNM_04POS = Vector2.Zero;

                if (howNM_05POS.X <= 2)
                {
                    howNM_05POS = Vector2.Zero;
                }
                else if (howNM_05POS.X > 2)
                {
                    howNM_05POS.X -= howNM_05POS.X / 6;
                }
                if (howNM_06POS.X < 808)
                {
                    howNM_06POS.X += 22;
                }
            }
            else if (introShowState == 6)
            {
                howNM_02POS = Vector2.Zero;
                howNM_03POS = Vector2.Zero;
                howNM_04POS = Vector2.Zero;
                howNM_05POS = Vector2.Zero;

                if (howNM_06POS.X <= 2)
                {
                    howNM_06POS = Vector2.Zero;
                }
                else if (howNM_06POS.X > 2)
                {
                    howNM_06POS.X -= howNM_06POS.X / 6;
                }

            }
            #endregion
        }

        /// <summary>
        /// Same steps as updateslideNM applied to the RM positions; the two must be changed
        /// together to keep the modes behaving alike.
        /// </summary>
        private void updateslideRM()
        {
            #region Rhythm Mode
            if (introShowState == 1)
            {
                if (howRM_02POS.X < 808)
                {
                    howRM_02POS.X += 22;
                }
                if (howRM_03POS.X < 808)
                {
                    howRM_03POS.X += 22;
                }
                if (howRM_04POS.X < 808)
                {
                    howRM_04POS.X += 22;
                }
                if (howRM_05POS.X < 808)
                {
                    howRM_05POS.X += 22;
                }
                if (howRM_06POS.X < 808)
                {
                    howRM_06POS.X += 22;
                }
            }
            else if (introShowState == 2)
            {
                frameToMoveDownPOS = Vector2.Zero;

                if (howRM_02POS.X <= 2)
                {
                    howRM_02POS = Vector2.Zero;
                }
                else if (howRM_02POS.X > 2)
                {
                    howRM_02POS.X -= howRM_02POS.X / 6;
                }
                if (howRM_03POS.X < 808)
                {
                    howRM_03POS.X += 22;
                }
                if (howRM_04POS.X < 808)
                {
                    howRM_04POS.X += 22;
                }
                if (howRM_05POS.X < 808)
                {
                    howRM_05POS.X += 22;
                }
                if (howRM_06POS.X < 808)
                {
                    howRM_06POS.X += 22;
                }
            }
            else if (introShowState == 3)
            {
                howRM_02POS = Vector2.Zero;

                if (howRM_03POS.X <= 2)
                {
                    howRM_03POS = Vector2.Zero;
                }
                else if (howRM_03POS.X > 2)
                {
                    howRM_03POS.X -= howRM_03POS.X / 6;
                }
                if (howRM_04POS.X < 808)
                {
                    howRM_04POS.X += 22;
                }
                if (howRM_05POS.X < 808)
                {
                    howRM_05POS.X += 22;
                }
                if (howRM_06POS.X < 808)
                {
                    howRM_06POS.X += 22;
                }
            }
            else if (introShowState == 4)
            {
                howRM_02POS = Vector2.Zero;
                howRM_03POS = Vector2.Zero;

                if (howRM_04POS.X <= 2)
                {
                    howRM_04POS = Vector2.Zero;
                }
                else if (howRM_04POS.X > 2)
                {
                    howRM_04POS.X -= howRM_04POS.X / 6;
                }
                if (howRM_05POS.X < 808)
                {
                    howRM_05POS.X += 22;
                }
                if (howRM_06POS.X < 808)
                {
                    howRM_06POS.X += 22;
                }
            }
            else if (introShowState == 5)
            {
                howRM_02POS = Vector2.Zero;
                howRM_03POS = Vector2.Zero;
                howRM_04POS = Vector2.Zero;

                if (howRM_05POS.X <= 2)
                {
                    howRM_05POS = Vector2.Zero;
                }
                else if (howRM_05POS.X > 2)
                {
                    howRM_05POS.X -= howRM_05POS.X / 6;
                }
                if (howRM_06POS.X < 808)
                {
                    howRM_06POS.X += 22;
                }
            }
            else if (introShowState == 6)
            {
                howRM_02POS = Vector2.Zero;
                howRM_03POS = Vector2.Zero;
                howRM_04POS = Vector2.Zero;
                howRM_05POS = Vector2.Zero;

                if (howRM_06POS.X <= 2)
                {
                    howRM_06POS = Vector2.Zero;
                }
                else if (howRM_06POS.X > 2)
                {
                    howRM_06POS.X -= howRM_06POS.X / 6;
                }
            }
            #endregion
        }

        /// <summary>
        /// Moves page 1 and every NM page down by 22 per frame until page 1 and page 2 both reach Y
        /// 610 or more; from Y 0 that takes 28 frames and ends at 616, and then isExiting is set.
        /// Pages 3 to 6 move along but are not tested.
        /// </summary>
        private void updateSlideOutNM()
        {
            #region Normal Mode
            if (frameToMoveDownPOS.Y < 610 || howNM_02POS.Y < 610)
            {
                frameToMoveDownPOS.Y += 22;
                howNM_02POS.Y += 22;
                howNM_03POS.Y += 22;
                howNM_04POS.Y += 22;
                howNM_05POS.Y += 22;
                howNM_06POS.Y += 22;
            }
            else
            {
                isExiting = true;
            }
            #endregion
        }

        /// <summary>
        /// RM twin of updateSlideOutNM, with the same 610 limit and 22-pixel step.
        /// </summary>
        private void updateSlideOutRM()
        {
            #region Rhythm Mode
            if (frameToMoveDownPOS.Y < 610 || howRM_02POS.Y < 610)
            {
                frameToMoveDownPOS.Y += 22;
                howRM_02POS.Y += 22;
                howRM_03POS.Y += 22;
                howRM_04POS.Y += 22;
                howRM_05POS.Y += 22;
                howRM_06POS.Y += 22;
            }
            else
            {
                isExiting = true;
            }
            #endregion
        }

        /// <summary>
        /// Runs on each input frame while not sliding out; only page 1 ever restarts the count.
        /// </summary>
        void updateIntroCounter()
        {
            introCounter++;

            // After 320 frames on page 1 the count restarts, which blocks B/Back again for 60
            // frames and re-enables Draw's rise step; page 1 is snapped to zero at the same time,
            // so that step has nothing left to move.
            if (introShowState == 1 && introCounter > 320)
            {
                introCounter = 0;
                frameToMoveDownPOS = Vector2.Zero;
            }
        }

        /// <summary>
        /// Puts every counter and position back to the constructor's start values so the screen can
        /// be shown again; isExiting and whichGameMode are left as they are.
        /// </summary>
        public void ResetVars()
        {
            slidingAllOut = false;
            delayCounter = 0;
            introShowState = 1;
            introCounter = 0;
            frameToMoveDownPOS = new Vector2(0, 610);
            howNM_02POS = howNM_03POS = howNM_04POS = howNM_05POS = howNM_06POS =
                    howRM_02POS = howRM_03POS = howRM_04POS = howRM_05POS = howRM_06POS = new Vector2(810, 0);
        }

        /// <summary>
        /// Forward is checked before back and both can fire on the same call, so pressing both
        /// usually leaves the page unchanged.
        /// </summary>
        void changeIntroSelection()
        {
            if (controllerReaderMain.thumbLeftAsButtonRight == 1 || controllerReaderMain.dPadAsButtonRight == 1
                || controllerReaderMain.buttonBumperRight == 1 || controllerReaderMain.buttonA == 1
                || controllerReaderMain.buttonStart == 1)
            {
                // Any page change snaps page 1 into place, ending its rise early.
                frameToMoveDownPOS = Vector2.Zero;
                introShowState++;
                // Pressing forward on the last page keeps the index at 6 and starts the slide-down
                // instead of wrapping around.
                if (introShowState > introShowStateMax)
                {
                    introShowState = introShowStateMax;
                    slidingAllOut = true;
                }
            }
            if (controllerReaderMain.thumbLeftAsButtonLeft == 1 || controllerReaderMain.dPadAsButtonLeft == 1
                || controllerReaderMain.buttonBumperLeft == 1)
            {
                frameToMoveDownPOS = Vector2.Zero;
                introShowState--;
                // Back on page 1 stays on page 1.
                if (introShowState <= 0)
                {
                    introShowState = 1;
                }
            }
        }

        /// <summary>
        /// Page 1 is drawn first and pages 2 to 6 after it, so each higher page is painted over the
        /// lower ones; pages not yet reached sit at X 808 or more.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics)
        {
            float equationSpeed = 6f;

            introSpriteBatch.Begin();
            if (whichGameMode == 1) // normalMode texture is being used
            {
                if (introShowState == 1)
                {
                    if (introCounter <= 60)
                    {
                        // Page 1's rise advances here, once per Draw call, by multiplying Y by
                        // 5/6: from 610 it is about 508.3 after one call and roughly 0.01 after
                        // 60, so its speed follows the draw rate, not the Update count.
                        frameToMoveDownPOS.Y -= frameToMoveDownPOS.Y / equationSpeed;
                        introSpriteBatch.Draw(howNM_01, frameToMoveDownPOS, Color.White);
                    }
                    else if (introCounter > 60)
                    {
                        introSpriteBatch.Draw(howNM_01, frameToMoveDownPOS, Color.White);
                    }
                }
                else
                {
                    introSpriteBatch.Draw(howNM_01, frameToMoveDownPOS, Color.White);
                }
                introSpriteBatch.Draw(howNM_02, howNM_02POS, Color.White);
                introSpriteBatch.Draw(howNM_03, howNM_03POS, Color.White);
                introSpriteBatch.Draw(howNM_04, howNM_04POS, Color.White);
                introSpriteBatch.Draw(howNM_05, howNM_05POS, Color.White);
                introSpriteBatch.Draw(howNM_06, howNM_06POS, Color.White);
            }
            else if (whichGameMode == 2) // rhythmMode texture is being used
            {
                if (introShowState == 1)
                {
                    if (introCounter <= 60)
                    {
                        frameToMoveDownPOS.Y -= frameToMoveDownPOS.Y / equationSpeed;
                        introSpriteBatch.Draw(howRM_01, frameToMoveDownPOS, Color.White);
                    }
                    else if (introCounter > 60)
                    {
                        introSpriteBatch.Draw(howRM_01, frameToMoveDownPOS, Color.White);
                    }
                }
                else
                {
                    introSpriteBatch.Draw(howRM_01, frameToMoveDownPOS, Color.White);
                }
                introSpriteBatch.Draw(howRM_02, howRM_02POS, Color.White);
                introSpriteBatch.Draw(howRM_03, howRM_03POS, Color.White);
                introSpriteBatch.Draw(howRM_04, howRM_04POS, Color.White);
                introSpriteBatch.Draw(howRM_05, howRM_05POS, Color.White);
                introSpriteBatch.Draw(howRM_06, howRM_06POS, Color.White);
            }
            introSpriteBatch.End();
        }
    }
}
