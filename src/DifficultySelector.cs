/*
 * Runs a menu screen of 3D panels, one per row: difficulty rows in the full game, or a trial row
 * and an exit row in trial mode. A panel rotates up when highlighted and down otherwise. The owner
 * builds it once, then calls Update and Draw every frame. Update reads the controller, moves
 * difficultyLevel with wrap-around, steps the panel angles and, in the full game, writes the NM or
 * RM tuning fields of the highlighted row. Confirming or backing out lowers every panel; after a
 * confirm, a five-frame blank pause follows before isExiting is raised. resetOptions prepares the
 * row count, starting row and angles for another visit.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace Chalked
{
    /// <summary>
    /// All menu state lives in fields shared by Update, the angle helpers and Draw. The public
    /// fields serve as outputs (chosen tuning values, exit and debug flags) and as the
    /// whichGameMode input.
    /// </summary>
    class DifficultySelector
    {
        /// <summary>
        /// Replaced by the constructor argument. It decides whether two rows (trial, exit) or the
        /// full list is used, and which panels Update steps and Draw renders.
        /// </summary>
        public bool isInTrialMode = true;
        /// <summary>
        /// When true outside trial mode, resetOptions allows a fifth row, the debug panel, and Draw
        /// and moveAllOptionsDown include that panel.
        /// </summary>
        public bool hasUnlockedDebugMode;
        /// <summary>
        /// While debug is unlocked in the full game, updateDifficultySelected rewrites this every
        /// input frame from whether row 5 is highlighted, so after a confirm it reflects the row
        /// that was chosen.
        /// </summary>
        public bool hasSelectedDebugMode;
        /// <summary>
        /// Raised when the screen is finished: at once by confirming the exit row, or after the
        /// lowering animation and, for a confirm, the pause. Nothing in this class sets it back to
        /// false after construction.
        /// </summary>
        public bool isExiting;
        /// <summary>
        /// Marks that Back or B started the lowering animation, so moveAllOptionsDown ends with
        /// isExiting instead of starting the delayFlip pause. Only the constructor clears it.
        /// </summary>
        public bool pressedExit;
        /// <summary>
        /// True while every panel is being lowered after a choice; Update then skips input and
        /// calls moveAllOptionsDown each frame.
        /// </summary>
        bool moveAllDown;
        /// <summary>
        /// Recomputed from the viewport at the start of every Draw and used by each draw helper's
        /// projection; it is zero until the first Draw runs.
        /// </summary>
        public float aspectRatio;
        /// <summary>
        /// Set by the owner. In full-game mode, 1 makes rows 1 to 3 write the NM values and 2 makes
        /// them write the RM values; any other value leaves angles and tuning values untouched.
        /// </summary>
        public int whichGameMode;

        /// <summary>
        /// Set by moveAllOptionsDown once all panels are down after a confirm. While true, Update
        /// only counts frames and Draw shows nothing but the white clear.
        /// </summary>
        public bool delayFlip;
        /// <summary>
        /// Counts Updates during the pause; on the fifth the pause ends, isExiting is raised and
        /// the counter returns to 0.
        /// </summary>
        int delayFlipCounter;

        /// <summary>
        /// Highest selectable row: 2 in trial mode, 4 in the full game, 5 once resetOptions sees
        /// debug unlocked. changeDifficulty keeps difficultyLevel between 1 and this value.
        /// </summary>
        int selectableOptionsMax;
        /// <summary>
        /// Highlighted row, counted from 1. In the full game 1 to 3 are difficulties, 4 is the exit
        /// row and 5 is debug; in trial mode 1 is the trial row and 2 the exit row.
        /// </summary>
        public int difficultyLevel;

        // How fast the option goes up or down
        float rotationSpeed;

        // Colours
        Vector3 objGreyedOut;

        // Trial Mode
        private Model sItem_trialMode;
        /// <summary>
        /// Every panel pairs with a shade model drawn at its shade position with no rotation, while
        /// the panel itself turns about the X axis by its ROT angle.
        /// </summary>
        private Model sItem_trialModeShade;
        private Vector3 sItem_trialModePOS;
        private Vector3 sItem_trialModeShadePOS;
        /// <summary>
        /// Angle in radians: pi/2 counts as down, 0 or below as up. moveOptionUp and moveOptionDown
        /// step it by rotationSpeed once per frame.
        /// </summary>
        private float sItem_trialModeROT;
        /// <summary>
        /// Latched true by moveAllOptionsDown once the angle reaches pi/2. It is cleared as soon as
        /// every panel of the current set is down, so the finish runs once.
        /// </summary>
        private bool sItem_trialModeIsDown;

        // Debug Mode
        private Model sItem_debugMode;
        private Model sItem_debugModeShade;
        private Vector3 sItem_debugModePOS;
        private Vector3 sItem_debugModeShadePOS;
        private float sItem_debugModeROT;
        private bool sItem_debugModeIsDown;

        // Green Light [=Easy]
        private Model sItem_easy;
        private Model sItem_easyShade;
        private Vector3 sItem_easyPOS;
        private Vector3 sItem_easyShadePOS;
        private float sItem_easyROT;
        private bool sItem_easyIsDown;

        // Yellow Light [=Normal]
        private Model sItem_normal;
        private Model sItem_normalShade;
        private Vector3 sItem_normalPOS;
        private Vector3 sItem_normalShadePOS;
        private float sItem_normalROT;
        private bool sItem_normalIsDown;

        // Red Light [=Hard]
        private Model sItem_hard;
        private Model sItem_hardShade;
        private Vector3 sItem_hardPOS;
        private Vector3 sItem_hardShadePOS;
        private float sItem_hardROT;
        private bool sItem_hardIsDown;

        // Exit
        private Model sItem_howToPlay;
        private Model sItem_howToPlayShade;
        private Vector3 sItem_howToPlayPOS;
        private Vector3 sItem_howToPlayShadePOS;
        private float sItem_howToPlayROT;
        private bool sItem_howToPlayIsDown;

        // Camera
        private Vector3 cameraLookAtPOS;
        /// <summary>
        /// Used with cameraLookAtPOS by every draw helper to build the view matrix; neither changes
        /// after the constructor.
        /// </summary>
        private Vector3 cameraPOS;

        // Normal Mode
        public int NMamountOfEnemies = 5;
        /// <summary>
        /// These NM defaults stand until an Update with whichGameMode 1 highlights one of rows 1 to
        /// 3; each such frame overwrites all ten fields with that row's values.
        /// </summary>
        public int NMenemyBombSetTime = 12;
        public float NMenemyEvasionRange = 40.0f;
        public float NMenemySpeed = 70.0f;
        public int NMamtOfFlags = 7;
        public int NMhelperWaitAtFlagTime = 12;
        public float NMhelperChaseEnemyRange = 40.0f;
        public float NMhelperSpeed = 70.0f;
        public float NMplayerSpeedMultiplier = 1.0f;
        public float NMplayerArrowSpeedMultiplier = 1.0f;

        // Reverse Mode
        public float RMheroSpeed = 80.0f;
        /// <summary>
        /// Likewise, these RM defaults stand until an Update with whichGameMode 2 highlights one of
        /// rows 1 to 3, which overwrites all seven fields.
        /// </summary>
        public float RMheroChaseRangeNormal = 40.0f;
        public float RMheroChaseRangeAlerted = 140.0f;
        public int RMheroWaitSeconds = 8;
        public float RMplayerSpeedMultiplier = 1.0f;
        public int RMplayerBombSetCountMax = 8;
        /// <summary>
        /// Set to 1, 2 or 3 to match the highlighted row in updateDifficulty_forReverse.
        /// </summary>
        public int RMdifficultyNum = 2;

        // Controller
        ControlReader controllerReaderMain;

        // Looks
        SpriteBatch difficultySSpriteBatch;
        SpriteFont difficultySFont;
        Texture2D itemSelectionGround;

        Vector2 difficultySFontPOS;

        /// <summary>
        /// Kept from the constructor; Update and changeDifficulty play cues from it by name.
        /// </summary>
        SoundBank soundBank;

        // ---
        // Constructor
        ///

        public DifficultySelector(ref bool istm, ref bool hudm, ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            // Engine Linking
            isInTrialMode = istm;
            controllerReaderMain = cRM;
            // The ref parameters are only read. The bool values are copied into the fields, so
            // later changes to the caller's variables are not seen here; the SoundBank reference
            // is kept.
            hasUnlockedDebugMode = hudm;

            // Text Data
            difficultySFont = cM.Load<SpriteFont>("Arial");
            // A SpriteBatch owned by this screen; Draw uses it only to paint the ground texture.
            difficultySSpriteBatch = new SpriteBatch(gD);
            difficultySFontPOS = new Vector2(38, 48);

            // Options Settings
            difficultyLevel = 1;
            moveAllDown = false;
            isExiting = false;
            pressedExit = false;

            // Sounds
            soundBank = sBank;

            // Starts on row 1 in trial mode and row 2 (normal) in the full game; the debug row is
            // only added by resetOptions.
            if (isInTrialMode)
            {
                selectableOptionsMax = 2;
                difficultyLevel = 1;
            }
            else if (!isInTrialMode)
            {
                selectableOptionsMax = 4;
                difficultyLevel = 2;
            }
            
            delayFlip = false;
            delayFlipCounter = 0;

            // Grey used for the second light on each panel: 0.7 per channel.
            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);
            // Radians per frame. From pi/2, about 1.5708, a panel needs eight steps to pass 0, and
            // about as many to return.
            rotationSpeed = 0.2f;

            // Load Models && Positioning
            sItem_trialMode = cM.Load<Model>("Models/sItem_trialMode");
            // All six shade fields load the same asset name. ContentManager returns its cached
            // instance for a repeated name, so they refer to one Model and its effects.
            sItem_trialModeShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // Rows sit 540 apart along Z at the same X and Y: debug 20918, easy 20378, normal
            // 19838, hard 19298, exit 18758. The trial panel shares the normal row's spot; only
            // one of the two is drawn in a given mode.
            sItem_trialModeShadePOS = new Vector3(91648, 60, 19838);
            sItem_trialModePOS = new Vector3(91648, 60, 19838);
            // Every panel starts down at pi/2.
            sItem_trialModeROT = (float)Math.PI / 2.0f;
            sItem_trialModeIsDown = false;

            sItem_debugMode = cM.Load<Model>("Models/sItem_debugMode");
            sItem_debugModeShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_debugModeShadePOS = new Vector3(91648, 60, 20918);
            sItem_debugModePOS = new Vector3(91648, 60, 20918);
            sItem_debugModeROT = (float)Math.PI / 2.0f;
            sItem_debugModeIsDown = false;

            sItem_easy = cM.Load<Model>("Models/sItem_easy");
            sItem_easyShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_easyShadePOS = new Vector3(91648, 60, 20378);
            sItem_easyPOS = new Vector3(91648, 60, 20378);
            sItem_easyROT = (float)Math.PI / 2.0f;
            sItem_easyIsDown = false;

            sItem_normal = cM.Load<Model>("Models/sItem_normal");
            sItem_normalShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_normalShadePOS = new Vector3(91648, 60, 19838);
            sItem_normalPOS = new Vector3(91648, 60, 19838);
            sItem_normalROT = (float)Math.PI / 2.0f;
            sItem_normalIsDown = false;

            sItem_hard = cM.Load<Model>("Models/sItem_hard");
            sItem_hardShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_hardShadePOS = new Vector3(91648, 60, 19298);
            sItem_hardPOS = new Vector3(91648, 60, 19298);
            sItem_hardROT = (float)Math.PI / 2.0f;
            sItem_hardIsDown = false;

            sItem_howToPlay = cM.Load<Model>("Models/sItem_howToPlay");
            sItem_howToPlayShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // The exit row starts at the full-game spot; resetOptions moves it to 19298 for trial
            // mode.
            sItem_howToPlayShadePOS = new Vector3(91648, 60, 18758);
            sItem_howToPlayPOS = new Vector3(91648, 60, 18758);
            sItem_howToPlayROT = (float)Math.PI / 2.0f;
            sItem_howToPlayIsDown = false;

            // The camera sits above the panels (Y 1440 versus 60) and looks down across them
            // toward +Z and -X. About 3692 units separate it from the row at Z 19838.
            cameraPOS = new Vector3(93776.2f, 1440, 17155);
            cameraLookAtPOS = new Vector3(91339.8f, -120, 21526.6f);

            // Drawn as a full sprite at the top-left corner before the models.
            itemSelectionGround = cM.Load<Texture2D>("Textures/itemSelectionGround");
        }

        // ---
        // Logic
        ///

        public void Update()
        {
            if (delayFlip)  // If this is true, we have just previously declared a selection was made.  We want to play out the little shuffle animation.
            {
                // The pause lasts five Updates: the counter reaches 1 to 4 with no other effect,
                // and on the fifth the screen is finished.
                delayFlipCounter++;

                if (delayFlipCounter >= 5)    // After a few frames have passed, declare a flip has occurred (aka set back to 0).
                {
                    delayFlip = false;
                    delayFlipCounter = 0;

                    moveAllDown = false;   // Quit the subroutine for selecting a difficulty.
                    // Clearing moveAllDown lets the next Update read input again, and the return
                    // ends this frame's work.
                    isExiting = true;
                    return;
                }
            }
            else
            {
                // Input reading from the player
                if (!moveAllDown)
                {
                    // Both reads come before changeDifficulty, so this frame's stick and d-pad
                    // directions are available as button values.
                    controllerReaderMain.readFullController();
                    controllerReaderMain.readDirectionalsAsButtons();

                    // Order matters: the row moves first, then updateDifficultySelected steps the
                    // angles and writes tuning values for the new row in the same frame.
                    changeDifficulty();
                    updateDifficultySelected();

                    // On the exit row (2 in trial mode, 4 in the full game) confirming ends the
                    // screen at once, with no animation or sound. Any other row, including debug
                    // row 5, starts the lowering animation.
                    if (controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1)
                    {
                        if (isInTrialMode)
                        {
                            if (difficultyLevel == 2)  // [Exit Game]
                            {
                                isExiting = true;
                            }
                            else
                            {
                                moveAllDown = true;
                                soundBank.PlayCue("interface_cancel");
                            }
                        }
                        else if (!isInTrialMode)
                        {
                            if (difficultyLevel == 4)  // [Exit Game]
                            {
                                isExiting = true;  // Exit to main menu
                            }
                            else
                            {
                                moveAllDown = true;
                                soundBank.PlayCue("interface_cancel");
                            }
                        }
                    }

                    // Back or B marks pressedExit, so when the panels finish lowering the screen
                    // exits without the pause. It plays the same cue name as confirming.
                    if (controllerReaderMain.buttonBack == 1 || controllerReaderMain.buttonB == 1)
                    {
                        pressedExit = true;
                        moveAllDown = true;
                        soundBank.PlayCue("interface_cancel");
                    }
                }
                else if (moveAllDown)
                {
                    // While lowering, input is ignored; moveAllOptionsDown ends the animation by
                    // setting delayFlip or isExiting.
                    moveAllOptionsDown();
                }
            }
        }

        /// <summary>
        /// Works from isInTrialMode and hasUnlockedDebugMode: it sets the row count and starting
        /// row, places the exit panel, and puts every angle back to pi/2. isExiting, pressedExit
        /// and the IsDown latches are left as they are.
        /// </summary>
        public void resetOptions()
        {
            if (isInTrialMode)
            {
                selectableOptionsMax = 2;
                difficultyLevel = 1;

                // Trial mode draws only two rows, so the exit panel moves to Z 19298. That is 540
                // from the trial panel at 19838, the same gap as between other rows.
                sItem_howToPlayShadePOS = new Vector3(91648, 60, 19298);
                sItem_howToPlayPOS = new Vector3(91648, 60, 19298);
            }
            else if (!isInTrialMode)
            {
                if (!hasUnlockedDebugMode)
                {
                    selectableOptionsMax = 4;
                    difficultyLevel = 2;
                }
                else if (hasUnlockedDebugMode)
                {
                    // With debug unlocked, the fifth row is debug; both full-game branches start
                    // on row 2.
                    selectableOptionsMax = 5;
                    difficultyLevel = 2;
                }

                // Back to the full-game spot below the hard row.
                sItem_howToPlayShadePOS = new Vector3(91648, 60, 18758);
                sItem_howToPlayPOS = new Vector3(91648, 60, 18758); 
            }

            // All six angles reset, including panels not drawn in the current mode, so switching
            // modes starts every panel down.
            sItem_trialModeROT = (float)Math.PI / 2.0f;
            sItem_debugModeROT = (float)Math.PI / 2.0f; 
            sItem_easyROT = (float)Math.PI / 2.0f;
            sItem_normalROT = (float)Math.PI / 2.0f;
            sItem_hardROT = (float)Math.PI / 2.0f;
            sItem_howToPlayROT = (float)Math.PI / 2.0f;
        }

        /// <summary>
        /// Moves the highlight one row per press and wraps at both ends of 1 to
        /// selectableOptionsMax.
        /// </summary>
        private void changeDifficulty()
        {
            // Stick down, d-pad down or right bumper goes to the next row. With
            // selectableOptionsMax 4, row 4 becomes 5 and wraps to 1.
            if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1)
            {
                soundBank.PlayCue("interface_choosing");

                difficultyLevel++;
                if (difficultyLevel > selectableOptionsMax)
                {
                    difficultyLevel = 1;
                }
            }

            // Stick up, d-pad up or left bumper goes back; row 1 becomes 0 and wraps to
            // selectableOptionsMax. If both directions read 1 in one frame, the row ends where it
            // started with the cue played twice.
            if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1)
            {
                soundBank.PlayCue("interface_choosing");
                difficultyLevel--;
                if (difficultyLevel < 1)
                {
                    difficultyLevel = selectableOptionsMax;
                }
            }
        }

        /// <summary>
        /// Requires the controller to report buttonY as 2 and buttonX as 1 while debug is still
        /// locked. It then unlocks debug, lets resetOptions recompute the row count (5 in the full
        /// game) and angles, and finally highlights row 4.
        /// </summary>
        private void checkForCodeSequence()
        {
            if (controllerReaderMain.buttonY == 2 && !hasUnlockedDebugMode && controllerReaderMain.buttonX == 1)
            {
                hasUnlockedDebugMode = true;
                selectableOptionsMax = 4;
                resetOptions();

                difficultyLevel = 4;
            }
        }

        /// <summary>
        /// Called each input frame after changeDifficulty. It raises the highlighted panel one step
        /// and lowers the others one step, and in the full game writes the matching tuning values
        /// through the per-mode helpers.
        /// </summary>
        private void updateDifficultySelected()
        {
            if (!isInTrialMode)  // Normal Mode
            {
                if (!hasUnlockedDebugMode)
                {
                    // whichGameMode picks which tuning set the rows write; with debug locked,
                    // hasSelectedDebugMode is not touched here.
                    if (whichGameMode == 1)
                    {
                        updateDifficulty_forNormal();
                    }
                    else if (whichGameMode == 2)
                    {
                        updateDifficulty_forReverse();
                    }
                }
                else if (hasUnlockedDebugMode)
                {
                    // Debug Mode
                    if (difficultyLevel == 5)
                    {
                        // Row 5 raises the debug panel and lowers the four others. The return
                        // skips the per-mode helper, so no tuning values change while debug is
                        // highlighted.
                        hasSelectedDebugMode = true;

                        // Deal Food
                        moveOptionUp(ref sItem_debugModeROT);

                        // Take Food
                        moveOptionDown(ref sItem_easyROT);
                        moveOptionDown(ref sItem_normalROT);
                        moveOptionDown(ref sItem_hardROT);
                        moveOptionDown(ref sItem_howToPlayROT);

                        return;
                    }
                    else if (difficultyLevel != 5)
                    {
                        // Leaving row 5 lowers the debug panel; the per-mode helper then handles
                        // rows 1 to 4 as it does with debug locked.
                        hasSelectedDebugMode = false;

                        // Take Food
                        moveOptionDown(ref sItem_debugModeROT);

                        if (whichGameMode == 1)
                        {
                            updateDifficulty_forNormal();
                        }
                        else if (whichGameMode == 2)
                        {
                            updateDifficulty_forReverse();
                        }
                    }
                }
            }
            else if (isInTrialMode)  // Trial Mode
            {
                // Trial mode writes no tuning values; only the two panels move.
                if (difficultyLevel == 1)
                {
                    // Deal Food
                    moveOptionUp(ref sItem_trialModeROT);

                    // Take Food
                    moveOptionDown(ref sItem_howToPlayROT);
                }
                else if (difficultyLevel == 2)
                {
                    // Take food
                    moveOptionDown(ref sItem_trialModeROT);

                    // Deal food
                    moveOptionUp(ref sItem_howToPlayROT);
                }
            }
        }

        /// <summary>
        /// Because this runs every frame the row stays highlighted, the NM fields always hold the
        /// current row's values when the player confirms rows 1 to 3.
        /// </summary>
        private void updateDifficulty_forNormal()
        {
            if (difficultyLevel == 1)
            {
                // Take Food
                moveOptionDown(ref sItem_trialModeROT);
                moveOptionUp(ref sItem_easyROT);
                moveOptionDown(ref sItem_normalROT);
                moveOptionDown(ref sItem_hardROT);
                moveOptionDown(ref sItem_howToPlayROT);

                // Rows 1 to 3 differ in enemy count, bomb time, evasion range, enemy speed, flag
                // count, helper wait, helper chase range and helper speed. Both player multipliers
                // stay 1.0 in every row.
                NMamountOfEnemies = 2;
                NMenemyBombSetTime = 45;
                NMenemyEvasionRange = 30.0f;
                NMenemySpeed = 54.0f;
                NMamtOfFlags = 7;
                NMhelperWaitAtFlagTime = 30;
                NMhelperChaseEnemyRange = 40.0f;
                NMhelperSpeed = 74.0f;
                NMplayerSpeedMultiplier = 1.0f;
                NMplayerArrowSpeedMultiplier = 1.0f;
            }
            else if (difficultyLevel == 2)
            {
                // Take Food
                moveOptionDown(ref sItem_trialModeROT);
                moveOptionDown(ref sItem_easyROT);
                moveOptionUp(ref sItem_normalROT);
                moveOptionDown(ref sItem_hardROT);
                moveOptionDown(ref sItem_howToPlayROT);

                NMamountOfEnemies = 3;
                NMenemyBombSetTime = 30;
                NMenemyEvasionRange = 40.0f;
                NMenemySpeed = 70.0f;
                NMamtOfFlags = 5;
                NMhelperWaitAtFlagTime = 22;
                NMhelperChaseEnemyRange = 35.0f;
                NMhelperSpeed = 70.0f;
                NMplayerSpeedMultiplier = 1.0f;
                NMplayerArrowSpeedMultiplier = 1.0f;
            }
            else if (difficultyLevel == 3)
            {
                // Take Food
                 moveOptionDown(ref sItem_trialModeROT);
                 moveOptionDown(ref sItem_easyROT);
                 moveOptionDown(ref sItem_normalROT);
                 moveOptionUp(ref sItem_hardROT);
                 moveOptionDown(ref sItem_howToPlayROT);

                 NMamountOfEnemies = 5;
                 NMenemyBombSetTime = 15;
                 NMenemyEvasionRange = 48.0f;
                 NMenemySpeed = 78.0f;
                 NMamtOfFlags = 3;
                 NMhelperWaitAtFlagTime = 22;
                 NMhelperChaseEnemyRange = 28.0f;
                 NMhelperSpeed = 70.0f;
                 NMplayerSpeedMultiplier = 1.0f;
                 NMplayerArrowSpeedMultiplier = 1.0f;
            }
            else if (difficultyLevel == 4)
            {
                // Take Food
                moveOptionDown(ref sItem_trialModeROT);
                // Row 4 is the exit row: it raises the exit panel and leaves every NM field as it
                // was last written.
                moveOptionDown(ref sItem_easyROT);
                moveOptionDown(ref sItem_normalROT);
                moveOptionDown(ref sItem_hardROT);

                // Deal Food
                moveOptionUp(ref sItem_howToPlayROT);
            }
        }

        /// <summary>
        /// Same pattern for reverse mode, writing the RM fields; row 4 again changes only angles.
        /// </summary>
        private void updateDifficulty_forReverse()
        {
            if (difficultyLevel == 1)
            {
                // Take Food
                moveOptionDown(ref sItem_trialModeROT);
                moveOptionUp(ref sItem_easyROT);
                moveOptionDown(ref sItem_normalROT);
                moveOptionDown(ref sItem_hardROT);
                moveOptionDown(ref sItem_howToPlayROT);

                // Set Diff
                RMheroSpeed = 65.0f;
                // Across rows 1 to 3 the hero speed rises (65, 70, 78), both chase ranges widen,
                // the wait value shrinks (15, 9, 4) and the bomb count limit rises (3, 5, 10).
                RMheroChaseRangeNormal = 30.0f;
                RMheroChaseRangeAlerted = 100.0f;
                RMheroWaitSeconds = 15;
                RMplayerSpeedMultiplier = 1.0f;
                RMplayerBombSetCountMax = 3;
                RMdifficultyNum = 1;

            }
            else if (difficultyLevel == 2)
            {
                // Take Food
                moveOptionDown(ref sItem_trialModeROT);
                moveOptionDown(ref sItem_easyROT);
                moveOptionUp(ref sItem_normalROT);
                moveOptionDown(ref sItem_hardROT);
                moveOptionDown(ref sItem_howToPlayROT);

                // Set Diff
                RMheroSpeed = 70.0f;
                RMheroChaseRangeNormal = 40.0f;
                RMheroChaseRangeAlerted = 120.0f;
                RMheroWaitSeconds = 9;
                RMplayerSpeedMultiplier = 1.0f;
                RMplayerBombSetCountMax = 5;
                RMdifficultyNum = 2;
            }
            else if (difficultyLevel == 3)
            {
                // Take Food
                moveOptionDown(ref sItem_trialModeROT);
                moveOptionDown(ref sItem_easyROT);
                moveOptionDown(ref sItem_normalROT);
                moveOptionUp(ref sItem_hardROT);
                moveOptionDown(ref sItem_howToPlayROT);

                // Set Diff
                RMheroSpeed = 78.0f;
                RMheroChaseRangeNormal = 50.0f;
                RMheroChaseRangeAlerted = 150.0f;
                RMheroWaitSeconds = 4;
                RMplayerSpeedMultiplier = 1.0f;
                RMplayerBombSetCountMax = 10;
                RMdifficultyNum = 3;
            }
            else if (difficultyLevel == 4)
            {
                // Take Food
                moveOptionDown(ref sItem_trialModeROT);
                moveOptionDown(ref sItem_easyROT);
                moveOptionDown(ref sItem_normalROT);
                moveOptionDown(ref sItem_hardROT);

                // Deal Food
                moveOptionUp(ref sItem_howToPlayROT);
            }
        }

        /// <summary>
        /// Steps the angle toward 0 (upright) and stops once it is at or below 0. The last step may
        /// leave it slightly negative, about -0.029 after eight 0.2 steps from pi/2.
        /// </summary>
        private void moveOptionUp(ref float nodeUpROT)
        {
            if (nodeUpROT > 0)
            {
                // Subtracts only while the angle is above 0, so an upright panel stays where it
                // stopped.
                nodeUpROT -= rotationSpeed;
            }
        }

        /// <summary>
        /// Steps the angle toward pi/2 by rotationSpeed while it is below pi/2, so it stops at pi/2
        /// or up to just under 0.2 past it; callers therefore test for down with &gt;=.
        /// </summary>
        private void moveOptionDown(ref float nodeDownROT)
        {
            if (nodeDownROT < (float)Math.PI / 2.0f)
            {
                nodeDownROT += rotationSpeed;
            }
        }

        /// <summary>
        /// Runs each frame while moveAllDown is set. It lowers every panel drawn in the current
        /// mode and latches each panel's IsDown once its angle reaches pi/2. When all latches are
        /// set, it clears them and either starts the delayFlip pause after a confirm or raises
        /// isExiting after Back or B.
        /// </summary>
        private void moveAllOptionsDown()
        {
            // The same steps appear three times, once per panel set that Draw shows: four
            // full-game panels, five with debug, two in trial mode.
            if (!isInTrialMode)  // Game Mode
            {
                if (!hasUnlockedDebugMode)
                {
                    // Take Food
                    moveOptionDown(ref sItem_easyROT);
                    moveOptionDown(ref sItem_normalROT);
                    moveOptionDown(ref sItem_hardROT);
                    moveOptionDown(ref sItem_howToPlayROT);

                    // A panel already at pi/2 latches on the first frame; one raised to about
                    // -0.029 takes about eight frames.
                    if (sItem_easyROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_easyIsDown = true;
                    }

                    if (sItem_normalROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_normalIsDown = true;
                    }

                    if (sItem_hardROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_hardIsDown = true;
                    }

                    if (sItem_howToPlayROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_howToPlayIsDown = true;
                    }

                    if (sItem_easyIsDown && sItem_normalIsDown && sItem_hardIsDown && sItem_howToPlayIsDown)
                    {
                        // Disallow below statements to run after first success run to avoid calls twice in a row.
                        sItem_easyIsDown = false;
                        sItem_normalIsDown = false;
                        sItem_hardIsDown = false;
                        sItem_howToPlayIsDown = false;

                        // pressedExit chooses the ending. Without it the pause starts and
                        // moveAllDown stays true until Update ends the pause; with it the screen
                        // ends now.
                        if (!pressedExit)
                        {
                            delayFlip = true; // Start the animation for shuffling the gears
                        }
                        else if (pressedExit)
                        {
                            moveAllDown = false;   // Quit the subroutine for selecting a difficulty.
                            isExiting = true;
                        }
                    }
                }
                else if (hasUnlockedDebugMode)
                {
                    // Take Food
                    moveOptionDown(ref sItem_debugModeROT);
                    moveOptionDown(ref sItem_easyROT);
                    moveOptionDown(ref sItem_normalROT);
                    moveOptionDown(ref sItem_hardROT);
                    moveOptionDown(ref sItem_howToPlayROT);

                    if (sItem_debugModeROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_debugModeIsDown = true;
                    }

                    if (sItem_easyROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_easyIsDown = true;
                    }

                    if (sItem_normalROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_normalIsDown = true;
                    }

                    if (sItem_hardROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_hardIsDown = true;
                    }

                    if (sItem_howToPlayROT >= (float)Math.PI / 2.0f)
                    {
                        sItem_howToPlayIsDown = true;
                    }

                    // The debug set also waits for the debug panel, so even a choice of row 5
                    // finishes only once that panel is down.
                    if (sItem_debugModeIsDown && sItem_easyIsDown && sItem_normalIsDown && sItem_hardIsDown && sItem_howToPlayIsDown)
                    {
                        // Disallow below statements to run after first success run to avoid calls twice in a row.
                        sItem_debugModeIsDown = false;
                        sItem_easyIsDown = false;
                        sItem_normalIsDown = false;
                        sItem_hardIsDown = false;
                        sItem_howToPlayIsDown = false;

                        if (!pressedExit)
                        {
                            delayFlip = true; // Start the animation for shuffling the gears
                        }
                        else if (pressedExit)
                        {
                            moveAllDown = false;   // Quit the subroutine for selecting a difficulty.
                            isExiting = true;
                        }
                    }
                }
            }
            else if (isInTrialMode)  // Trial Mode
            {
                // Take Food
                moveOptionDown(ref sItem_trialModeROT);
                // In trial mode only the trial and exit panels are lowered.
                moveOptionDown(ref sItem_howToPlayROT);

                if (sItem_trialModeROT >= (float)Math.PI / 2.0f)
                {
                    sItem_trialModeIsDown = true;
                }

                if (sItem_howToPlayROT >= (float)Math.PI / 2.0f)
                {
                    sItem_howToPlayIsDown = true;
                }

                if (sItem_trialModeIsDown && sItem_howToPlayIsDown)
                {
                    // Disallow below statements to run after first success run to avoid calls twice in a row.
                    sItem_trialModeIsDown = false;
                    sItem_howToPlayIsDown = false;

                    if (!pressedExit)
                    {
                        delayFlip = true; // Start the animation for shuffling the gears
                    }
                    else if (pressedExit)
                    {
                        moveAllDown = false;   // Quit the subroutine for selecting a difficulty.
                        isExiting = true;
                    }
                }
            }
        }
        // ---
        // Draw's
        ///
        public void Draw(GraphicsDeviceManager graphics)
        {
            // Clears to white every frame; while delayFlip is set nothing else is drawn, so the
            // pause shows a blank screen.
            graphics.GraphicsDevice.Clear(Color.White);

            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Aspect Ratio
            aspectRatio = graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

            // During the course of this boolean being active, it prevents it from Drawing (while it closes) so you can actually see it.
            if (!delayFlip)
            {
                // The ground texture is drawn first, in its own SpriteBatch pass at the top-left
                // corner, and the models are drawn after it.
                difficultySSpriteBatch.Begin();
                difficultySSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);
                difficultySSpriteBatch.End();

                // The panel sets drawn here match those moveAllOptionsDown lowers.
                if (!isInTrialMode)  // Normal Mode
                {
                    if (!hasUnlockedDebugMode)
                    {
                        // All shade models are drawn before any panel. Each helper sets all of its
                        // effect values itself, so no state carries from one call to the next.
                        drawsItem_easyShade(graphics);
                        drawsItem_normalShade(graphics);
                        drawsItem_hardShade(graphics);
                        drawsItem_howToPlayShade(graphics);

                        drawsItem_easy(graphics);
                        drawsItem_normal(graphics);
                        drawsItem_hard(graphics);
                        drawsItem_howToPlay(graphics);
                    }
                    else if (hasUnlockedDebugMode)
                    {
                        drawsItem_debugModeShade(graphics);
                        drawsItem_easyShade(graphics);
                        drawsItem_normalShade(graphics);
                        drawsItem_hardShade(graphics);
                        drawsItem_howToPlayShade(graphics);

                        drawsItem_debugMode(graphics);
                        drawsItem_easy(graphics);
                        drawsItem_normal(graphics);
                        drawsItem_hard(graphics);
                        drawsItem_howToPlay(graphics);
                    }
                }
                else if (isInTrialMode)  // Trial Mode
                {
                    // Trial mode draws only the trial and exit panels with their shades.
                    drawsItem_trialModeShade(graphics);
                    drawsItem_howToPlayShade(graphics);

                    drawsItem_trialMode(graphics);
                    drawsItem_howToPlay(graphics);
                }
            }
        }

        // ---
        // Draw Body
        ///

        private void drawsItem_trialMode(GraphicsDeviceManager graphics)
        {
            // Absolute bone transforms place each mesh relative to the model root; the array is
            // sized from the bone count and rebuilt on every call.
            Matrix[] transforms = new Matrix[sItem_trialMode.Bones.Count];
            sItem_trialMode.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_trialMode.Meshes)
            {
                // The foreach casts each effect to BasicEffect, so every effect on this model must
                // be a BasicEffect or the cast throws.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    // Lighting: ambient 0.3 with specular off, plus a white light along +Z and a
                    // grey objGreyedOut light pointing straight down.
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    // With row vectors the bone transform applies first, then the X rotation about
                    // the model's origin, then the move to its row, so the panel turns in place.
                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(sItem_trialModeROT) *
                        Matrix.CreateTranslation(sItem_trialModePOS);

                    // View and projection are rebuilt per effect from the shared camera fields and
                    // the aspectRatio that Draw computed this frame.
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // Uses a 45 degree field of view with near 1 and far 500000. The camera is
                    // about 3700 units from the panels, well inside that range.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                // Draws the mesh with the effect values just set.
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the shade under the trial panel. It follows the same steps as the panel helper,
        /// but with no rotation and different lights.
        /// </summary>
        private void drawsItem_trialModeShade(GraphicsDeviceManager graphics)
        {
            // Generate Model's Information
            Matrix[] transforms = new Matrix[sItem_trialModeShade.Bones.Count];
            sItem_trialModeShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_trialModeShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // Shade lights: white along (1,-1,-1) and half grey along the opposite
                    // direction, both normalized.
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    effect.LightingEnabled = true;

                    // CreateRotationX(0) is the identity, so the shade keeps its modelled
                    // orientation whatever the panel's angle.
                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(0) *
                        Matrix.CreateTranslation(sItem_trialModeShadePOS);

                    // Every shade helper sets all effect values before each mesh.Draw. That
                    // matters because the six shade fields share one loaded Model and its effects.
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the exit panel at its current row position, which resetOptions may have moved,
        /// turned by its ROT angle.
        /// </summary>
        private void drawsItem_howToPlay(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_howToPlay.Bones.Count];
            sItem_howToPlay.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_howToPlay.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(sItem_howToPlayROT) *
                        Matrix.CreateTranslation(sItem_howToPlayPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Shade for the exit panel; it uses sItem_howToPlayShadePOS, which resetOptions moves
        /// together with the panel.
        /// </summary>
        private void drawsItem_howToPlayShade(GraphicsDeviceManager graphics)
        {
            // Generate Model's Information
            Matrix[] transforms = new Matrix[sItem_howToPlayShade.Bones.Count];
            sItem_howToPlayShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_howToPlayShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(0) *
                        Matrix.CreateTranslation(sItem_howToPlayShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the debug panel; Draw calls this only when debug is unlocked outside trial mode.
        /// </summary>
        private void drawsItem_debugMode(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_debugMode.Bones.Count];
            sItem_debugMode.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_debugMode.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(sItem_debugModeROT) *
                        Matrix.CreateTranslation(sItem_debugModePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Shade for the debug row at Z 20918.
        /// </summary>
        private void drawsItem_debugModeShade(GraphicsDeviceManager graphics)
        {
            // Generate Model's Information
            Matrix[] transforms = new Matrix[sItem_debugModeShade.Bones.Count];
            sItem_debugModeShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_debugModeShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(0) *
                        Matrix.CreateTranslation(sItem_debugModeShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the easy panel at Z 20378, with the same lighting as the other panels.
        /// </summary>
        private void drawsItem_easy(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_easy.Bones.Count];
            sItem_easy.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_easy.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(sItem_easyROT) *
                        Matrix.CreateTranslation(sItem_easyPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Shade for the easy row, drawn before any panel.
        /// </summary>
        private void drawsItem_easyShade(GraphicsDeviceManager graphics)
        {
            // Generate Model's Information
            Matrix[] transforms = new Matrix[sItem_easyShade.Bones.Count];
            sItem_easyShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_easyShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(0) *
                        Matrix.CreateTranslation(sItem_easyShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the normal panel. It shares its Z 19838 spot with the trial panel, which is not
        /// drawn in full-game mode.
        /// </summary>
        private void drawsItem_normal(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_normal.Bones.Count];
            sItem_normal.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_normal.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(sItem_normalROT) *
                        Matrix.CreateTranslation(sItem_normalPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Shade for the normal row at Z 19838.
        /// </summary>
        private void drawsItem_normalShade(GraphicsDeviceManager graphics)
        {
            // Generate Model's Information
            Matrix[] transforms = new Matrix[sItem_normalShade.Bones.Count];
            sItem_normalShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_normalShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(0) *
                        Matrix.CreateTranslation(sItem_normalShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the hard panel at Z 19298.
        /// </summary>
        private void drawsItem_hard(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_hard.Bones.Count];
            sItem_hard.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_hard.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(sItem_hardROT) *
                        Matrix.CreateTranslation(sItem_hardPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Shade for the hard row; like the others, Draw draws it before any panel.
        /// </summary>
        private void drawsItem_hardShade(GraphicsDeviceManager graphics)
        {
            // Generate Model's Information
            Matrix[] transforms = new Matrix[sItem_hardShade.Bones.Count];
            sItem_hardShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Start drawing....
            foreach (ModelMesh mesh in sItem_hardShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] *
                        Matrix.CreateRotationX(0) *
                        Matrix.CreateTranslation(sItem_hardShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }
    }
}
