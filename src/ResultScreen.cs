/*
 * Runs the end-of-level result screen, which has three views: a 3D scene, an end card that slides
 * in, and a full-screen image that slides in. The 3D scene shows the time played and the
 * buildingsLeftStanding count as digit models, plus two option models that tilt to show which one
 * is chosen. Update splits the play time and building count into one-character strings and reads
 * input to move the selection. After a Start or A press, Update tilts both options to a right
 * angle and then raises isExiting. Draw picks a view from showBuyNowScreen and showingEndCard, and
 * it also counts the end card's frames, which is what clears showingEndCard and lets Update read
 * input again. There is one model per digit, and its position field is rewritten just before each
 * draw, so the same model can appear at several places in one frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace Chalked
{
    /// <summary>
    /// Holds every model, texture and piece of state for the result screen. The owner sets the
    /// public fields (playerWon, gameModeSelected, buildingsLeftStanding, showingEndCard,
    /// showBuyNowScreen), calls Update and Draw once per frame, and watches isExiting and
    /// selectedOption to learn what the player chose.
    /// </summary>
    class ResultScreen
    {
        /// <summary>
        /// Width divided by height of the viewport, recomputed in Draw's 3D branch on each call and
        /// used by every model projection. It stays 0 until that branch has run once.
        /// </summary>
        public float aspectRatio;
        /// <summary>
        /// isExiting becomes true only in moveAllOptionsDown and nothing in this class sets it back
        /// to false. playerWon picks which end-card texture is shown. showingEndCard is switched
        /// off by Draw after delayEndCardCountMax frames.
        /// </summary>
        public bool isExiting, playerWon, showingEndCard;
        /// <summary>
        /// True from the confirm press until both option models have tilted to PiOver2. While it is
        /// true, Update animates instead of reading input.
        /// </summary>
        private bool moveAllDown;
        /// <summary>
        /// selectedOption runs from 1 to selectableOptionsMax. Value 1 tilts the exit-to-menu model
        /// and value 2 tilts the restart-level model. gameModeSelected 1 or 2 chooses the end-card
        /// textures; any other value draws no card.
        /// </summary>
        public int buildingsLeftStanding, gameModeSelected, selectedOption;
        /// <summary>
        /// delayEndCardCount counts Draw calls, not elapsed time. With the maximum of 200, the end
        /// card stays up for 200 frames no matter how long each frame lasts.
        /// </summary>
        private int selectableOptionsMax, delayEndCardCount, delayEndCardCountMax;
        public int clock_milli, clock_sec, clock_min;
        /// <summary>
        /// slideDownInc is the divisor for the easing slide: each frame moves the card by 1/6 of
        /// its remaining offset. rotationSpeed is the radians added or removed per call when an
        /// option model tilts.
        /// </summary>
        private float slideDownInc = 6f, rotationSpeed;
        /// <summary>
        /// Top-left pixel position of whichever 2D card is sliding. Only Y changes. The buy-now
        /// view and the end-card view share this field, so resetting it affects both.
        /// </summary>
        Vector2 frameToMoveDownPOS;
        /// <summary>
        /// A 0.7 grey used as the colour of the second directional light on the digit, label and
        /// option models.
        /// </summary>
        Vector3 objGreyedOut;
        public bool showBuyNowScreen, showMarketplaceOffer_yes, showMarketplaceOffer_no;
        private Texture2D buyNowScreen, result_playerCaught, result_allCaught, result_allDestroyed;

        /// <summary>
        /// Anchor positions for the building-count digits. Both sit at Y 60 and Z 20918, and they
        /// are 360 units apart on X.
        /// </summary>
        Vector3 bL_digit01POS, bL_digit02POS;
        /// <summary>
        /// Anchor positions for the time digits (hours, two minute digits, two second digits) on
        /// the Y 480 row. Neighbouring digits in a pair are 360 units apart on X.
        /// </summary>
        Vector3 time_digitHPOS, time_digitM01POS, time_digitM02POS, time_digitS01POS, time_digitS02POS;

        /// <summary>
        /// Each digit model has a position slot, which the draw routines overwrite just before
        /// drawing, and a rotation that stays 0 in this class. So one model can show the same digit
        /// at several anchors in one frame.
        /// </summary>
        Model sItem_num_000; Vector3 sItem_num_000POS; float sItem_num_000ROT;
        Model sItem_num_001; Vector3 sItem_num_001POS; float sItem_num_001ROT;
        Model sItem_num_002; Vector3 sItem_num_002POS; float sItem_num_002ROT;
        Model sItem_num_003; Vector3 sItem_num_003POS; float sItem_num_003ROT;
        Model sItem_num_004; Vector3 sItem_num_004POS; float sItem_num_004ROT;
        Model sItem_num_005; Vector3 sItem_num_005POS; float sItem_num_005ROT;
        Model sItem_num_006; Vector3 sItem_num_006POS; float sItem_num_006ROT;
        Model sItem_num_007; Vector3 sItem_num_007POS; float sItem_num_007ROT;
        Model sItem_num_008; Vector3 sItem_num_008POS; float sItem_num_008ROT;
        Model sItem_num_009; Vector3 sItem_num_009POS; float sItem_num_009ROT;
        /// <summary>
        /// The two colon models come from the same asset and are placed between the hour and minute
        /// digits and between the minute and second digits.
        /// </summary>
        Model sItem_tColon01; Vector3 sItem_tColon01POS; float sItem_tColon01ROT;
        Model sItem_tColon02; Vector3 sItem_tColon02POS; float sItem_tColon02ROT;
        /// <summary>
        /// Each label and option has a shade model drawn behind it. All four shades load the same
        /// asset.
        /// </summary>
        Model sItem_bLeft; Model sItem_bLeftShade;
        Vector3 sItem_bLeftShadePOS, sItem_bLeftPOS;
        float sItem_bLeftROT;
        Model sItem_time; Model sItem_timeShade;
        Vector3 sItem_timeShadePOS, sItem_timePOS;
        float sItem_timeROT;
        Model sItem_exitToMenu; Model sItem_exitToMenuShade;
        Vector3 sItem_exitToMenuShadePOS, sItem_exitToMenuPOS;
        float sItem_exitToMenuROT;
        /// <summary>
        /// Set once the model's rotation reaches PiOver2 while the options are being tilted away.
        /// The exit is triggered only when both flags are set.
        /// </summary>
        bool sItem_exitToMenuIsDown;
        Model sItem_restartLevel; Model sItem_restartLevelShade;
        Vector3 sItem_restartLevelShadePOS, sItem_restartLevelPOS;
        float sItem_restartLevelROT;
        bool sItem_restartLevelIsDown;
        /// <summary>
        /// Shared input reader. It is polled only while the option list is interactive.
        /// </summary>
        ControlReader controllerReaderMain;
        SpriteBatch menuSpriteBatch;
        SpriteFont menuFont;
        string menuFontText;
        Texture2D itemSelectionGround;
        Vector2 menuFontPOS;
        Vector3 cameraLookAtPOS, cameraPOS;
        /// <summary>
        /// bLeft_d1 and bLeft_d2 stay null until the first Update. A switch on null matches no
        /// case, so no building digits are drawn before then.
        /// </summary>
        String bLeft_d1, bLeft_d2;
        /// <summary>
        /// The time strings start as empty strings, which match no case in drawTimeDigits, so no
        /// time digits are drawn before the first Update.
        /// </summary>
        String time_seconds_d1 = "", time_seconds_d2 = "";
        String time_minutes_d1 = "", time_minutes_d2 = "";
        String time_hours_d1 = "";
        SoundBank soundBank;

        /// <summary>
        /// Loads all content up front and stores the sound bank and controller reader for later
        /// use. Positions and the camera are fixed here, and nothing in the class moves them later
        /// except the digit slots and the card Y.
        /// </summary>
        public ResultScreen(ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            menuFont = cM.Load<SpriteFont>("Arial"); menuSpriteBatch = new SpriteBatch(gD);
            menuFontPOS = new Vector2(38f, 48f);
            controllerReaderMain = cRM; soundBank = sBank;
            // The end card waits 200 Draw calls before showingEndCard is cleared.
            this.clock_milli = 0; this.clock_sec = 0; this.clock_min = 0; delayEndCardCountMax = 200; buildingsLeftStanding = 0;
            menuFontText = "Result Screen : Select an option. ";
            // The list has two options, and the first one (exit to menu) starts selected.
            selectableOptionsMax = 2; selectedOption = 1; gameModeSelected = 1;
            moveAllDown = false;
            playerWon = false;
            isExiting = false;
            // Y 610 places the card's top edge below the area it slides into. The slide moves it
            // up from here toward 0.
            frameToMoveDownPOS = new Vector2(0f, 610f);

            showBuyNowScreen = false;
            showMarketplaceOffer_yes = false;
            showMarketplaceOffer_no = false;

            buyNowScreen = cM.Load<Texture2D>("Textures/result_playerCaught");
            result_playerCaught = cM.Load<Texture2D>("Textures/result_playerCaught");
            result_allCaught = cM.Load<Texture2D>("Textures/result_allCaught");
            result_allDestroyed = cM.Load<Texture2D>("Textures/result_allDestroyed");

            // Second-light colour for the lit models: 70 % grey, so light from that direction is
            // dimmer than the white first light.
            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);
            // At 0.2 radians per call, a tilt from 0 to PiOver2 (about 1.5708) takes eight calls
            // and stops at about 1.6, since the check happens before each step.
            rotationSpeed = 0.2f;

            // The first building digit is at X 90528 and the second at X 90168. A two-digit
            // count's leading digit goes at the larger X.
            bL_digit01POS = new Vector3(90528f, 60f, 20918f);
            bL_digit02POS = new Vector3(90168f, 60f, 20918f);

            // Time anchors on the Y 480 row: hours at 91698, minutes at 91308 and 90948, seconds
            // at 90528 and 90168. The seconds share X values with the building digits on the row
            // below.
            time_digitHPOS = new Vector3(91698f, 480f, 20918f);
            time_digitM01POS = new Vector3(91308f, 480f, 20918f);
            time_digitM02POS = new Vector3(90948f, 480f, 20918f);
            time_digitS01POS = new Vector3(90528f, 480f, 20918f);
            time_digitS02POS = new Vector3(90168f, 480f, 20918f);

            // The ten digit models all start at the same spot. Their positions matter only after
            // drawTimeDigits or drawBLeftDigits writes an anchor into them.
            sItem_num_000 = cM.Load<Model>("Models/sItem_rNum_000");
            sItem_num_000POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_000ROT = 0f;

            sItem_num_001 = cM.Load<Model>("Models/sItem_rNum_001");
            sItem_num_001POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_001ROT = 0f;

            sItem_num_002 = cM.Load<Model>("Models/sItem_rNum_002");
            sItem_num_002POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_002ROT = 0f;

            sItem_num_003 = cM.Load<Model>("Models/sItem_rNum_003");
            sItem_num_003POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_003ROT = 0f;

            sItem_num_004 = cM.Load<Model>("Models/sItem_rNum_004");
            sItem_num_004POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_004ROT = 0f;

            sItem_num_005 = cM.Load<Model>("Models/sItem_rNum_005");
            sItem_num_005POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_005ROT = 0f;

            sItem_num_006 = cM.Load<Model>("Models/sItem_rNum_006");
            sItem_num_006POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_006ROT = 0f;

            sItem_num_007 = cM.Load<Model>("Models/sItem_rNum_007");
            sItem_num_007POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_007ROT = 0f;

            sItem_num_008 = cM.Load<Model>("Models/sItem_rNum_008");
            sItem_num_008POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_008ROT = 0f;

            sItem_num_009 = cM.Load<Model>("Models/sItem_rNum_009");
            sItem_num_009POS = new Vector3(91648f, 60f, 20918f);
            sItem_num_009ROT = 0f;

            // ContentManager returns one cached object for a repeated asset name, so both colon
            // fields refer to the same Model. This works because each draw sets the effect's World
            // just before drawing its meshes.
            sItem_tColon01 = cM.Load<Model>("Models/sItem_rTimeColon");
            // X 91503 is the midpoint of the hour digit (91698) and the first minute digit
            // (91308).
            sItem_tColon01POS = new Vector3(91503f, 480f, 20918f);
            sItem_tColon01ROT = 0f;

            sItem_tColon02 = cM.Load<Model>("Models/sItem_rTimeColon");
            // X 90738 is the midpoint of the second minute digit (90948) and the first second
            // digit (90528).
            sItem_tColon02POS = new Vector3(90738f, 480f, 20918f);
            sItem_tColon02ROT = 0f;

            sItem_bLeft = cM.Load<Model>("Models/sItem_rBLeft");
            // The four shade fields load the same asset name and so share one cached Model. Each
            // shade draw sets its own World before drawing, so the shared effects are always set
            // for the shade being drawn.
            sItem_bLeftShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_bLeftShadePOS = new Vector3(91648f, 60f, 20918f);
            sItem_bLeftPOS = new Vector3(91648f, 60f, 20918f);
            sItem_bLeftROT = 0f;

            sItem_time = cM.Load<Model>("Models/sItem_rTime");
            sItem_timeShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // The time shade uses the Y 60 row but is pushed 460 along Z to 21378, while the time
            // label itself sits on the Y 480 row.
            sItem_timeShadePOS = new Vector3(91648f, 60f, (20918f+460f));
            sItem_timePOS = new Vector3(91648f, 480f, 20918f);
            sItem_timeROT = 0f;

            sItem_exitToMenu = cM.Load<Model>("Models/sItem_exitToMenu");
            sItem_exitToMenuShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // The option models are placed 540 apart on Z (19838 and 19298), and each shade uses
            // the same position as its option.
            sItem_exitToMenuShadePOS = new Vector3(91648f, 60f, (19838f));
            sItem_exitToMenuPOS = new Vector3(91648f, 60f, (19838f));
            // Both option models start at PiOver2, the same angle they return to during the exit
            // tilt and in resetOptions.
            sItem_exitToMenuROT = MathHelper.PiOver2;
            sItem_exitToMenuIsDown = false;

            sItem_restartLevel = cM.Load<Model>("Models/sItem_restartLevel");
            sItem_restartLevelShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_restartLevelShadePOS = new Vector3(91648f, 60f, (19298f));
            sItem_restartLevelPOS = new Vector3(91648f, 60f, (19298f));
            sItem_restartLevelROT = MathHelper.PiOver2;
            sItem_restartLevelIsDown = false;

            // Fixed camera used by every model draw. It sits high and off to the side and looks
            // down toward the scene near X 91340, Z 21527.
            cameraPOS = new Vector3(93776.2f, 1440f, 17155f);
            cameraLookAtPOS = new Vector3(91339.8f, -120f, 21526.6f);

            // Full-screen background drawn at the origin behind the 3D models.
            itemSelectionGround = cM.Load<Texture2D>("Textures/itemSelectionGround");
        }//ResultScreen()################################################################################################

        /// <summary>
        /// Runs once per frame. playTime is the duration shown as H:MM:SS. The option list accepts
        /// input only when the end card is not showing and no exit tilt is running.
        /// </summary>
        public void Update(TimeSpan playTime)
        {
            // The digit strings are refreshed on every call, even while the end card is up, so
            // they are current when the 3D scene returns.
            getTimePlayed_inDigits(playTime);
            getBLeft_inDigits();
            // menuFontText is set here but is never drawn.
            menuFontText = "Time: " + playTime.ToString();

            // Input waits while the end card is up. Draw is what clears showingEndCard, so Update
            // depends on Draw being called to get out of this state.
            if (!showingEndCard)
            {
                if (!moveAllDown)
                {
                    // readFullController runs before readDirectionalsAsButtons and before
                    // changeOption, which reads the stick and d-pad values they set.
                    controllerReaderMain.readFullController();
                    controllerReaderMain.readDirectionalsAsButtons();
                    // The selection is moved first, then updateOptionSelected steps the tilt
                    // toward the new choice, all in this same call.
                    changeOption();
                    updateOptionSelected();
                    // A value of 1 in buttonStart or buttonA confirms the current selection. From
                    // then on Update stops reading input until moveAllOptionsDown finishes.
                    if ((controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1))
                    {
                        moveAllDown = true;
                        soundBank.PlayCue("interface_cancel");
                    }
                }
                else if (moveAllDown)
                {
                    // Each call steps both option models toward PiOver2. selectedOption is left as
                    // it was, so it still holds the choice once isExiting becomes true.
                    moveAllOptionsDown();
                }
            }
        }//Update(TimeSpan)=====================================================================================

        /// <summary>
        /// Splits playTime's Seconds and Minutes components (each 0 to 59) into two character
        /// strings each, padding single digits with a leading "0". These are components, not
        /// totals: 75 seconds gives minutes "0","1" and seconds "1","5".
        /// </summary>
        public void getTimePlayed_inDigits(TimeSpan playTime)
        {
            // Two-character seconds are split into tens and units: 35 gives d1 "3" and d2 "5".
            if (playTime.Seconds.ToString().Length > 1)
            {
                time_seconds_d1 = playTime.Seconds.ToString()[0].ToString();
                time_seconds_d2 = playTime.Seconds.ToString()[1].ToString();
            }
            else
            {
                // One-character seconds get a leading zero: 7 gives d1 "0" and d2 "7".
                time_seconds_d1 = "0";
                time_seconds_d2 = playTime.Seconds.ToString()[0].ToString();
            }

            // Same tens and units split for the minutes component: 12 gives "1","2", and 4 gives
            // "0","4".
            if (playTime.Minutes.ToString().Length > 1)
            {
                time_minutes_d1 = playTime.Minutes.ToString()[0].ToString();
                time_minutes_d2 = playTime.Minutes.ToString()[1].ToString();
            }
            else
            {
                time_minutes_d1 = "0";
                time_minutes_d2 = playTime.Minutes.ToString()[0].ToString();
            }

            // Only one hour digit is shown. For a single-digit hours component it is that digit,
            // so 1:05:09 gives "1".
            if (playTime.Hours.ToString().Length > 1)
            {
                time_hours_d1 = playTime.Hours.ToString()[1].ToString();
            }
            else
            {
                time_hours_d1 = playTime.Hours.ToString()[0].ToString();
            }
        }//getTimePlayed_inDigits()===============================================================================

        /// <summary>
        /// Splits buildingsLeftStanding into character strings, and bLeft_d2 is empty when the
        /// count is a single character. For example, 7 gives d1 "7" and d2 "", while 12 gives d1
        /// "1" and d2 "2".
        /// </summary>
        void getBLeft_inDigits()
        {
            if (buildingsLeftStanding.ToString().Length > 1)
            {
                bLeft_d2 = buildingsLeftStanding.ToString()[1].ToString();
            }
            else
            {
                bLeft_d2 = "";
            }
            // The first character is taken in both cases, so a count of 0 shows a single "0" at
            // the first anchor.
            bLeft_d1 = buildingsLeftStanding.ToString()[0].ToString();
        }//getBLeft_inDigits() ========================================================================================

        /// <summary>
        /// Returns to the first option and puts both option models back at PiOver2. It does not
        /// change moveAllDown, isExiting or the IsDown flags.
        /// </summary>
        public void resetOptions()
        {
            selectedOption = 1;
            sItem_exitToMenuROT = MathHelper.PiOver2;
            sItem_restartLevelROT = MathHelper.PiOver2;
        }//resetOptions()==========================================================

        /// <summary>
        /// Moves the card back to Y 610 and restarts the frame counter. Without this, a second end
        /// card would appear already in place and might be dismissed early. The buy-now view uses
        /// the same position field, so this also restarts its slide.
        /// </summary>
        public void ResetEndCard()
        {
            frameToMoveDownPOS = new Vector2(0f, 610f);
            delayEndCardCount = 0;
        }//ResetEndCard()=========================================================

        /// <summary>
        /// Steps selectedOption with wraparound in the range 1 to selectableOptionsMax. Stick down,
        /// d-pad down or the right bumper moves forward. Stick up, d-pad up or the left bumper
        /// moves back.
        /// </summary>
        void changeOption()
        {
            if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1)
            {
                soundBank.PlayCue("interface_choosing");
                // Moving past the last option wraps to the first: with two options, 2 + 1 = 3
                // becomes 1.
                selectedOption += 1;
                if (selectedOption > selectableOptionsMax)
                {
                    selectedOption = 1;
                }
            }
            // This check runs even if the forward check fired, so pressing both directions in one
            // frame plays the cue twice and leaves the selection where it was.
            if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption -= 1;
                // Moving back from the first option wraps to the last: 1 - 1 = 0 becomes 2.
                if (selectedOption <= 0)
                {
                    selectedOption = selectableOptionsMax;
                }
            }
        }//changeOption()===================================================================================================

        /// <summary>
        /// Steps the selected option model toward PiOver2 and the other toward 0, by one
        /// rotationSpeed per call. Repeated calls finish the animation over several frames. Values
        /// other than 1 or 2 leave both models where they are.
        /// </summary>
        void updateOptionSelected()
        {
            if (selectedOption == 1)
            {
                moveOptionDown(ref sItem_exitToMenuROT);
                moveOptionUp(ref sItem_restartLevelROT);
            }
            else if (selectedOption == 2)
            {
                moveOptionUp(ref sItem_exitToMenuROT);
                moveOptionDown(ref sItem_restartLevelROT);
            }
        }//updateOptionSelected()===========================================================================================

        /// <summary>
        /// Lowers the angle by rotationSpeed while it is above 0. Because the check comes before
        /// the step, it can end slightly below zero: from PiOver2 the steps go 1.37, 1.17 and on
        /// down to 0.17, then stop at about -0.03.
        /// </summary>
        void moveOptionUp(ref float nodeUpROT)
        {
            if (nodeUpROT > 0f)
            {
                nodeUpROT -= rotationSpeed;
            }
        }//moveOptionUp()===================================================================================================

        /// <summary>
        /// Raises the angle by rotationSpeed while it is below PiOver2. From about -0.03 it ends
        /// near PiOver2, and from 0 it ends at about 1.6. The angle passes through ref so the same
        /// routine drives either option's field.
        /// </summary>
        void moveOptionDown(ref float nodeDownROT)
        {
            if (nodeDownROT < MathHelper.PiOver2)
            {
                nodeDownROT += rotationSpeed;
            }
        }//moveOptionDown()==================================================================================================

        /// <summary>
        /// Exit animation called from Update once per frame after a confirm. Both options tilt
        /// toward PiOver2; the one already there latches at once and the other takes up to about
        /// eight calls.
        /// </summary>
        void moveAllOptionsDown()
        {
            moveOptionDown(ref sItem_exitToMenuROT);
            moveOptionDown(ref sItem_restartLevelROT);
            // The comparison is greater-or-equal because the last step can overshoot PiOver2, as
            // in the 0 to 1.6 case.
            if (sItem_exitToMenuROT >= MathHelper.PiOver2)
            {
                sItem_exitToMenuIsDown = true;
            }
            if (sItem_restartLevelROT >= MathHelper.PiOver2)
            {
                sItem_restartLevelIsDown = true;
            }

            // The latches and moveAllDown are cleared before isExiting is raised, so the list is
            // ready for input the next time Update reads it after isExiting is handled elsewhere.
            if (sItem_exitToMenuIsDown && sItem_restartLevelIsDown)
            {
                sItem_exitToMenuIsDown = false;
                sItem_restartLevelIsDown = false;
                moveAllDown = false;
                isExiting = true;
            }
        }//moveAllOptionsDown()==========================================================================================

        /// <summary>
        /// Draws one of three views, checked in this order: the buy-now image if showBuyNowScreen
        /// is set, otherwise the 3D result scene, otherwise the end card. Only the end-card branch
        /// changes showingEndCard.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics)
        {
            if (showBuyNowScreen)
            {
                // Once the offset is 2 pixels or less, it snaps to exactly 0. Without the snap,
                // dividing by 6 would only shrink the offset toward 0 and never reach it.
                if (frameToMoveDownPOS.Y <= 2f)
                {
                    frameToMoveDownPOS.Y = 0f;
                }
                else
                {
                    // Easing slide: each frame keeps 5/6 of the offset. From 610 it goes 508.3,
                    // 423.6, 353.0 and so on, and after 32 frames it drops below 2 and snaps to 0.
                    // The end-card frame counter does not advance in this branch.
                    frameToMoveDownPOS.Y -= (frameToMoveDownPOS.Y / slideDownInc);
                }
                menuSpriteBatch.Begin();
                menuSpriteBatch.Draw(buyNowScreen, frameToMoveDownPOS, Color.White);
                menuSpriteBatch.End();
            }
            else if (!showingEndCard)
            {
                // The depth-stencil state is set to Default before the background sprite and
                // models are drawn.
                graphics.GraphicsDevice.Clear(Color.White);
                graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                // Recomputed every frame so the projection in each model draw follows the current
                // viewport: 1280 by 720 gives about 1.78.
                aspectRatio = graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

                // The background sprite is drawn first, before any model, so the models appear
                // over it.
                menuSpriteBatch.Begin();
                menuSpriteBatch.Draw(itemSelectionGround, new Vector2(0f, 0f), Color.White);
                menuSpriteBatch.End();

                // The four shades are drawn first, then the two labels, the digits and colons, and
                // finally the two option models.
                drawsItem_exitToMenuShade(graphics);
                drawsItem_restartLevelShade(graphics);
                drawsItem_bLeftShade(graphics);
                drawsItem_timeShade(graphics);

                drawsItem_bLeft(graphics);
                drawsItem_time(graphics);

                // drawTimeDigits and drawBLeftDigits move the shared digit models, so each digit
                // has to be placed and drawn before the next one moves it.
                drawTimeDigits(graphics);
                drawTimeColons(graphics);
                drawBLeftDigits(graphics);

                drawsItem_exitToMenu(graphics);
                drawsItem_restartLevel(graphics);
            }
            else if (showingEndCard)
            {
                // Counted per Draw call. On the 200th call the counter returns to 0 and
                // showingEndCard becomes false. The card is still drawn on this call, and the 3D
                // scene follows from the next call on.
                delayEndCardCount += 1;
                if (delayEndCardCount >= delayEndCardCountMax)
                {
                    delayEndCardCount = 0;
                    showingEndCard = false;
                }

                // Same easing as the buy-now branch. From 610 the card settles at Y 0 in 32
                // frames, well within the 200-frame display.
                if (frameToMoveDownPOS.Y <= 2f)
                {
                    frameToMoveDownPOS.Y = 0f;
                }
                else
                {
                    frameToMoveDownPOS.Y -= (frameToMoveDownPOS.Y / slideDownInc);
                }
                menuSpriteBatch.Begin();
                // Texture choice: mode 1 shows result_allCaught on a win and result_allDestroyed
                // on a loss. Mode 2 shows result_allDestroyed on a win and result_playerCaught on
                // a loss. Any other mode leaves the sprite batch empty.
                if (gameModeSelected == 1)
                {
                    if (playerWon)
                    {
                        menuSpriteBatch.Draw(result_allCaught, frameToMoveDownPOS, Color.White);
                    }
                    else if (!playerWon)
                    {
                        menuSpriteBatch.Draw(result_allDestroyed, frameToMoveDownPOS, Color.White);
                    }
                }
                else if (gameModeSelected == 2)
                {
                    if (playerWon)
                    {
                        menuSpriteBatch.Draw(result_allDestroyed, frameToMoveDownPOS, Color.White);
                    }
                    else if (!playerWon)
                    {
                        menuSpriteBatch.Draw(result_playerCaught, frameToMoveDownPOS, Color.White);
                    }
                }
                menuSpriteBatch.End();
            }
        }//Draw()=====================================================================================

        /// <summary>
        /// Slides the end card downward and draws it. The caller decides when to call it. It does
        /// not touch delayEndCardCount or showingEndCard.
        /// </summary>
        public void DrawEndCardMovingDown(GraphicsDeviceManager graphics)
        {
            // Moves 28 pixels per call until Y reaches 598 or more, then sets 600. From 0, the
            // 22nd call reaches 616, since 588 passes the check and gets another step, and the
            // 23rd call settles it at 600.
            if (frameToMoveDownPOS.Y >= 598f)
            {
                frameToMoveDownPOS.Y = 600f;
            }
            else
            {
                frameToMoveDownPOS.Y += 28f;
            }
            menuSpriteBatch.Begin();
            // Uses the same texture choice by game mode and playerWon as Draw's end-card branch,
            // so the card that slid in is the one that slides out.
            if(gameModeSelected == 1)
            {
                if (playerWon)
                {
                    menuSpriteBatch.Draw(result_allCaught, frameToMoveDownPOS, Color.White);
                }
                else if (!playerWon)
                {
                    menuSpriteBatch.Draw(result_allDestroyed, frameToMoveDownPOS, Color.White);
                }
            }
            else if (gameModeSelected == 2)
            {
                if (playerWon)
                {
                    menuSpriteBatch.Draw(result_allDestroyed, frameToMoveDownPOS, Color.White);
                }
                else if (!playerWon)
                {
                    menuSpriteBatch.Draw(result_playerCaught, frameToMoveDownPOS, Color.White);
                }
            }
            menuSpriteBatch.End();
        }//DrawEndCardMovingDown()============================================================================

        /// <summary>
        /// Draws the time as up to five digit models. For each character it moves the matching
        /// digit model to that character's anchor and draws it at once. Example: 0:07:35 draws
        /// model 0 at the hour anchor, 0 and 7 at the minute anchors, and 3 and 5 at the second
        /// anchors. Model 0 is drawn twice, each time at a different anchor.
        /// </summary>
        void drawTimeDigits(GraphicsDeviceManager graphics)
        {
            // A string matching no case, such as the initial empty value, draws nothing at that
            // anchor.
            switch (time_hours_d1)
            {
                case "0":
                    sItem_num_000POS = time_digitHPOS; drawsItem_num_000(graphics);
                    break;
                case "1":
                    sItem_num_001POS = time_digitHPOS; drawsItem_num_001(graphics);
                    break;
                case "2":
                    sItem_num_002POS = time_digitHPOS; drawsItem_num_002(graphics);
                    break;
                case "3":
                    sItem_num_003POS = time_digitHPOS; drawsItem_num_003(graphics);
                    break;
                case "4":
                    sItem_num_004POS = time_digitHPOS; drawsItem_num_004(graphics);
                    break;
                case "5":
                    sItem_num_005POS = time_digitHPOS; drawsItem_num_005(graphics);
                    break;
                case "6":
                    sItem_num_006POS = time_digitHPOS; drawsItem_num_006(graphics);
                    break;
                case "7":
                    sItem_num_007POS = time_digitHPOS; drawsItem_num_007(graphics);
                    break;
                case "8":
                    sItem_num_008POS = time_digitHPOS; drawsItem_num_008(graphics);
                    break;
                case "9":
                    sItem_num_009POS = time_digitHPOS; drawsItem_num_009(graphics);
                    break;
            }

            // Tens digit of the minutes at time_digitM01POS.
            switch (time_minutes_d1)
            {
                case "0":
                    sItem_num_000POS = time_digitM01POS; drawsItem_num_000(graphics);
                    break;
                case "1":
                    sItem_num_001POS = time_digitM01POS; drawsItem_num_001(graphics);
                    break;
                case "2":
                    sItem_num_002POS = time_digitM01POS; drawsItem_num_002(graphics);
                    break;
                case "3":
                    sItem_num_003POS = time_digitM01POS; drawsItem_num_003(graphics);
                    break;
                case "4":
                    sItem_num_004POS = time_digitM01POS; drawsItem_num_004(graphics);
                    break;
                case "5":
                    sItem_num_005POS = time_digitM01POS; drawsItem_num_005(graphics);
                    break;
                case "6":
                    sItem_num_006POS = time_digitM01POS; drawsItem_num_006(graphics);
                    break;
                case "7":
                    sItem_num_007POS = time_digitM01POS; drawsItem_num_007(graphics);
                    break;
                case "8":
                    sItem_num_008POS = time_digitM01POS; drawsItem_num_008(graphics);
                    break;
                case "9":
                    sItem_num_009POS = time_digitM01POS; drawsItem_num_009(graphics);
                    break;
            }

            // Units digit of the minutes at time_digitM02POS.
            switch (time_minutes_d2)
            {
                case "0":
                    sItem_num_000POS = time_digitM02POS; drawsItem_num_000(graphics);
                    break;
                case "1":
                    sItem_num_001POS = time_digitM02POS; drawsItem_num_001(graphics);
                    break;
                case "2":
                    sItem_num_002POS = time_digitM02POS; drawsItem_num_002(graphics);
                    break;
                case "3":
                    sItem_num_003POS = time_digitM02POS; drawsItem_num_003(graphics);
                    break;
                case "4":
                    sItem_num_004POS = time_digitM02POS; drawsItem_num_004(graphics);
                    break;
                case "5":
                    sItem_num_005POS = time_digitM02POS; drawsItem_num_005(graphics);
                    break;
                case "6":
                    sItem_num_006POS = time_digitM02POS; drawsItem_num_006(graphics);
                    break;
                case "7":
                    sItem_num_007POS = time_digitM02POS; drawsItem_num_007(graphics);
                    break;
                case "8":
                    sItem_num_008POS = time_digitM02POS; drawsItem_num_008(graphics);
                    break;
                case "9":
                    sItem_num_009POS = time_digitM02POS; drawsItem_num_009(graphics);
                    break;
            }

            // Tens digit of the seconds at time_digitS01POS.
            switch (time_seconds_d1)
            {
                case "0":
                    sItem_num_000POS = time_digitS01POS; drawsItem_num_000(graphics);
                    break;
                case "1":
                    sItem_num_001POS = time_digitS01POS; drawsItem_num_001(graphics);
                    break;
                case "2":
                    sItem_num_002POS = time_digitS01POS; drawsItem_num_002(graphics);
                    break;
                case "3":
                    sItem_num_003POS = time_digitS01POS; drawsItem_num_003(graphics);
                    break;
                case "4":
                    sItem_num_004POS = time_digitS01POS; drawsItem_num_004(graphics);
                    break;
                case "5":
                    sItem_num_005POS = time_digitS01POS; drawsItem_num_005(graphics);
                    break;
                case "6":
                    sItem_num_006POS = time_digitS01POS; drawsItem_num_006(graphics);
                    break;
                case "7":
                    sItem_num_007POS = time_digitS01POS; drawsItem_num_007(graphics);
                    break;
                case "8":
                    sItem_num_008POS = time_digitS01POS; drawsItem_num_008(graphics);
                    break;
                case "9":
                    sItem_num_009POS = time_digitS01POS; drawsItem_num_009(graphics);
                    break;
            }

            // Units digit of the seconds at time_digitS02POS. This is the last time digit drawn
            // this frame, so it leaves its model at this anchor until the next move.
            switch (time_seconds_d2)
            {
                case "0":
                    sItem_num_000POS = time_digitS02POS; drawsItem_num_000(graphics);
                    break;
                case "1":
                    sItem_num_001POS = time_digitS02POS; drawsItem_num_001(graphics);
                    break;
                case "2":
                    sItem_num_002POS = time_digitS02POS; drawsItem_num_002(graphics);
                    break;
                case "3":
                    sItem_num_003POS = time_digitS02POS; drawsItem_num_003(graphics);
                    break;
                case "4":
                    sItem_num_004POS = time_digitS02POS; drawsItem_num_004(graphics);
                    break;
                case "5":
                    sItem_num_005POS = time_digitS02POS; drawsItem_num_005(graphics);
                    break;
                case "6":
                    sItem_num_006POS = time_digitS02POS; drawsItem_num_006(graphics);
                    break;
                case "7":
                    sItem_num_007POS = time_digitS02POS; drawsItem_num_007(graphics);
                    break;
                case "8":
                    sItem_num_008POS = time_digitS02POS; drawsItem_num_008(graphics);
                    break;
                case "9":
                    sItem_num_009POS = time_digitS02POS; drawsItem_num_009(graphics);
                    break;
            }
        }//drawTimeDigits()======================================================================

        /// <summary>
        /// The colons have fixed positions between the hour/minute and minute/second digits, so
        /// they are drawn without any digit logic.
        /// </summary>
        void drawTimeColons(GraphicsDeviceManager graphics)
        {
            drawsItem_tColon01(graphics);
            drawsItem_tColon02(graphics);
        }//drawTimeColons()==========================================================================

        /// <summary>
        /// Draws the building count with the shared digit models. An empty bLeft_d2 means one
        /// digit, drawn at bL_digit01POS. Otherwise bLeft_d1 goes at bL_digit01POS and bLeft_d2 at
        /// bL_digit02POS.
        /// </summary>
        void drawBLeftDigits(GraphicsDeviceManager graphics)
        {
            // A null bLeft_d2 (before the first Update) is not equal to "", so it takes the else
            // branch, where both switches match nothing.
            if (bLeft_d2 == "")
            {
                switch (bLeft_d1)
                {
                    case "0":
                        sItem_num_000POS = bL_digit01POS; drawsItem_num_000(graphics);
                        break;
                    case "1":
                        sItem_num_001POS = bL_digit01POS; drawsItem_num_001(graphics);
                        break;
                    case "2":
                        sItem_num_002POS = bL_digit01POS; drawsItem_num_002(graphics);
                        break;
                    case "3":
                        sItem_num_003POS = bL_digit01POS; drawsItem_num_003(graphics);
                        break;
                    case "4":
                        sItem_num_004POS = bL_digit01POS; drawsItem_num_004(graphics);
                        break;
                    case "5":
                        sItem_num_005POS = bL_digit01POS; drawsItem_num_005(graphics);
                        break;
                    case "6":
                        sItem_num_006POS = bL_digit01POS; drawsItem_num_006(graphics);
                        break;
                    case "7":
                        sItem_num_007POS = bL_digit01POS; drawsItem_num_007(graphics);
                        break;
                    case "8":
                        sItem_num_008POS = bL_digit01POS; drawsItem_num_008(graphics);
                        break;
                    case "9":
                        sItem_num_009POS = bL_digit01POS; drawsItem_num_009(graphics);
                        break;
                }
            }
            else
            {
                // Same first-digit placement as the single-digit branch. For a count of 12, model
                // 1 is placed at X 90528.
                switch (bLeft_d1)
                {
                    case "0":
                        sItem_num_000POS = bL_digit01POS; drawsItem_num_000(graphics);
                        break;
                    case "1":
                        sItem_num_001POS = bL_digit01POS; drawsItem_num_001(graphics);
                        break;
                    case "2":
                        sItem_num_002POS = bL_digit01POS; drawsItem_num_002(graphics);
                        break;
                    case "3":
                        sItem_num_003POS = bL_digit01POS; drawsItem_num_003(graphics);
                        break;
                    case "4":
                        sItem_num_004POS = bL_digit01POS; drawsItem_num_004(graphics);
                        break;
                    case "5":
                        sItem_num_005POS = bL_digit01POS; drawsItem_num_005(graphics);
                        break;
                    case "6":
                        sItem_num_006POS = bL_digit01POS; drawsItem_num_006(graphics);
                        break;
                    case "7":
                        sItem_num_007POS = bL_digit01POS; drawsItem_num_007(graphics);
                        break;
                    case "8":
                        sItem_num_008POS = bL_digit01POS; drawsItem_num_008(graphics);
                        break;
                    case "9":
                        sItem_num_009POS = bL_digit01POS; drawsItem_num_009(graphics);
                        break;
                }

                // Second digit at bL_digit02POS: for a count of 12, model 2 is placed at X 90168.
                switch (bLeft_d2)
                {
                    case "0":
                        sItem_num_000POS = bL_digit02POS; drawsItem_num_000(graphics);
                        break;
                    case "1":
                        sItem_num_001POS = bL_digit02POS; drawsItem_num_001(graphics);
                        break;
                    case "2":
                        sItem_num_002POS = bL_digit02POS; drawsItem_num_002(graphics);
                        break;
                    case "3":
                        sItem_num_003POS = bL_digit02POS; drawsItem_num_003(graphics);
                        break;
                    case "4":
                        sItem_num_004POS = bL_digit02POS; drawsItem_num_004(graphics);
                        break;
                    case "5":
                        sItem_num_005POS = bL_digit02POS; drawsItem_num_005(graphics);
                        break;
                    case "6":
                        sItem_num_006POS = bL_digit02POS; drawsItem_num_006(graphics);
                        break;
                    case "7":
                        sItem_num_007POS = bL_digit02POS; drawsItem_num_007(graphics);
                        break;
                    case "8":
                        sItem_num_008POS = bL_digit02POS; drawsItem_num_008(graphics);
                        break;
                    case "9":
                        sItem_num_009POS = bL_digit02POS; drawsItem_num_009(graphics);
                        break;
                }
            }
        }//drawBLeftDigits()================================================================

        /// <summary>
        /// Renders the digit-0 model at its current slot. It reads the model's absolute bone
        /// transforms and sets each mesh effect's lighting and matrices before drawing that mesh,
        /// so the shared effects match this placement. The other digit, label and option draws
        /// follow the same steps.
        /// </summary>
        void drawsItem_num_000(GraphicsDeviceManager graphics)
        {
            // The array size comes from the model's bone count, and each mesh looks up its parent
            // bone's absolute transform here.
            Matrix[] mArray1 = new Matrix[sItem_num_000.Bones.Count];
            sItem_num_000.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_000.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    // The cast assumes each mesh effect is a BasicEffect. Any other effect type
                    // would leave bEffect null and make the next line throw.
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    // A 0.3 ambient plus a white light along +Z and a 0.7 grey light along -Y (set
                    // below) light the front and top of the model. Specular is switched off by the
                    // zero colour and power.
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    // The bone transform comes first, then a tilt about X by the slot's rotation,
                    // then the move to the slot's position. The order matters: translating before
                    // rotating would swing the model around the world origin.
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_000ROT) * Matrix.CreateTranslation(sItem_num_000POS);
                    // Every model draw uses the fixed camera and a 45-degree field of view. The
                    // far plane of 500000 leaves room for scene coordinates near 90000, which are
                    // far from the origin.
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                // Drawing happens inside the mesh loop, after all of that mesh's effects are set.
                // This is why a shared digit model can be repositioned and drawn again later in
                // the same frame.
                mM.Draw();
            }
        }//drawsItem_num_000()===================================================
        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-1 model and its slot.
        /// </summary>
        void drawsItem_num_001(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_001.Bones.Count];
            sItem_num_001.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_001.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_001ROT) * Matrix.CreateTranslation(sItem_num_001POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_001()========================================================================
        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-2 model and its slot.
        /// </summary>
        void drawsItem_num_002(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_002.Bones.Count];
            sItem_num_002.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_002.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_002ROT) * Matrix.CreateTranslation(sItem_num_002POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_002()========================================================================
        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-3 model and its slot.
        /// </summary>
        void drawsItem_num_003(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_003.Bones.Count];
            sItem_num_003.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_003.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_003ROT) * Matrix.CreateTranslation(sItem_num_003POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_003()========================================================================
        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-4 model and its slot.
        /// </summary>
        void drawsItem_num_004(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_004.Bones.Count];
            sItem_num_004.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_004.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_004ROT) * Matrix.CreateTranslation(sItem_num_004POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_004()========================================================================
        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-5 model and its slot.
        /// </summary>
        void drawsItem_num_005(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_005.Bones.Count];
            sItem_num_005.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_005.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_005ROT) * Matrix.CreateTranslation(sItem_num_005POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_005()========================================================================
        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-6 model and its slot.
        /// </summary>
        void drawsItem_num_006(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_006.Bones.Count];
            sItem_num_006.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_006.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_006ROT) * Matrix.CreateTranslation(sItem_num_006POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_006()========================================================================

        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-7 model and its slot.
        /// </summary>
        void drawsItem_num_007(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_007.Bones.Count];
            sItem_num_007.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_007.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_007ROT) * Matrix.CreateTranslation(sItem_num_007POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_007()========================================================================

        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-8 model and its slot.
        /// </summary>
        void drawsItem_num_008(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_008.Bones.Count];
            sItem_num_008.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_008.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_008ROT) * Matrix.CreateTranslation(sItem_num_008POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_008()========================================================================

        /// <summary>
        /// Same rendering as drawsItem_num_000, applied to the digit-9 model and its slot.
        /// </summary>
        void drawsItem_num_009(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_num_009.Bones.Count];
            sItem_num_009.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_num_009.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_num_009ROT) * Matrix.CreateTranslation(sItem_num_009POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_num_009()========================================================================

        /// <summary>
        /// Draws the first colon. The lighting set-up differs from the digits: a white light along
        /// (1,-1,-1) and a 0.5 grey light along the opposite direction (-1,1,1), both normalized.
        /// This set-up is shared with the shade models.
        /// </summary>
        void drawsItem_tColon01(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_tColon01.Bones.Count];
            sItem_tColon01.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_tColon01.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    // Normalize turns (1,-1,-1) into a unit vector of about (0.577,-0.577,-0.577),
                    // as the lighting needs unit directions.
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_tColon01ROT) * Matrix.CreateTranslation(sItem_tColon01POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_tColon01()=========================================================================

        /// <summary>
        /// Draws the second colon. It shares the Model object with the first colon, so its World
        /// has to be set here even though the effects were just set for the first.
        /// </summary>
        void drawsItem_tColon02(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_tColon02.Bones.Count];
            sItem_tColon02.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_tColon02.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_tColon02ROT) * Matrix.CreateTranslation(sItem_tColon02POS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_tColon02()==========================================================================

        /// <summary>
        /// Draws the label for the building count at its fixed position on the Y 60 row, with the
        /// same lighting as the digits.
        /// </summary>
        void drawsItem_bLeft(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_bLeft.Bones.Count];
            sItem_bLeft.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_bLeft.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_bLeftROT) * Matrix.CreateTranslation(sItem_bLeftPOS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_bLeft()==============================================================

        /// <summary>
        /// Draws the shade behind the building-count label. CreateRotationX(0f) is the identity, so
        /// the shade never tilts. Because the four shades share one Model, this World has to be set
        /// on every call.
        /// </summary>
        void drawsItem_bLeftShade(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_bLeftShade.Bones.Count];
            sItem_bLeftShade.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_bLeftShade.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(0f) * Matrix.CreateTranslation(sItem_bLeftShadePOS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_bLeftShade()======================================================

        /// <summary>
        /// Draws the time label on the Y 480 row, lit like the digits.
        /// </summary>
        void drawsItem_time(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_time.Bones.Count];
            sItem_time.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_time.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_timeROT) * Matrix.CreateTranslation(sItem_timePOS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_time()================================================================

        /// <summary>
        /// Draws the shade for the time label, at Z 21378 on the Y 60 row. It is lit like the
        /// colons and never tilted.
        /// </summary>
        void drawsItem_timeShade(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_timeShade.Bones.Count];
            sItem_timeShade.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_timeShade.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(0f) * Matrix.CreateTranslation(sItem_timeShadePOS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_timeShade()===============================================================

        /// <summary>
        /// Draws the exit-to-menu option. Its X tilt follows sItem_exitToMenuROT, which
        /// updateOptionSelected and moveAllOptionsDown step between about 0 and PiOver2, so the
        /// tilt animates from frame to frame.
        /// </summary>
        void drawsItem_exitToMenu(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_exitToMenu.Bones.Count];
            sItem_exitToMenu.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_exitToMenu.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    // The tilt is applied before the translation, so the model turns about its own
                    // X axis at the option position, not around the world origin.
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_exitToMenuROT) * Matrix.CreateTranslation(sItem_exitToMenuPOS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_exitToMenu()=============================================================

        /// <summary>
        /// Draws the fixed shade under the exit-to-menu option, at the same position with no tilt,
        /// so the option's tilt shows against it.
        /// </summary>
        void drawsItem_exitToMenuShade(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_exitToMenuShade.Bones.Count];
            sItem_exitToMenuShade.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_exitToMenuShade.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(0f) * Matrix.CreateTranslation(sItem_exitToMenuShadePOS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_exitToMenuShade()=========================================================

        /// <summary>
        /// Draws the restart-level option, tilted by sItem_restartLevelROT. This is the model that
        /// moves toward PiOver2 when selectedOption is 2.
        /// </summary>
        void drawsItem_restartLevel(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_restartLevel.Bones.Count];
            sItem_restartLevel.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_restartLevel.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(sItem_restartLevelROT) * Matrix.CreateTranslation(sItem_restartLevelPOS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_restartLevel()==============================================

        /// <summary>
        /// Draws the fixed shade under the restart-level option, 540 units along Z from the exit
        /// shade. It is the last of the four draws that share the shade model.
        /// </summary>
        void drawsItem_restartLevelShade(GraphicsDeviceManager graphics)
        {
            Matrix[] mArray1 = new Matrix[sItem_restartLevelShade.Bones.Count];
            sItem_restartLevelShade.CopyAbsoluteBoneTransformsTo(mArray1);
            foreach (ModelMesh mM in sItem_restartLevelShade.Meshes)
            {
                foreach (Effect e in mM.Effects)
                {
                    BasicEffect bEffect;
                    bEffect = e as BasicEffect;
                    bEffect.Alpha = 1f;
                    bEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.SpecularColor = new Vector3(0f, 0f, 0f);
                    bEffect.SpecularPower = 0f;
                    bEffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    bEffect.DirectionalLight0.Enabled = true;
                    bEffect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    bEffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    bEffect.DirectionalLight1.Enabled = true;
                    bEffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    bEffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    bEffect.LightingEnabled = true;
                    bEffect.World = mArray1[mM.ParentBone.Index] * Matrix.CreateRotationX(0f) * Matrix.CreateTranslation(sItem_restartLevelShadePOS);
                    bEffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    bEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mM.Draw();
            }
        }//drawsItem_restartLevelShade()========================================================
    }//ResultScreen{}
}//namespace
