/*
 * Runs a debug options menu that the game updates and draws each frame. Each Update polls the
 * controller, moves the highlighted option with up/down (wrapping, with a sound cue), changes the
 * highlighted value with left/right (wrapping within its range), and rebuilds the menu text with
 * ">" before the selected line. The set of options depends on gameModeSelected: mode 1 offers five
 * NM-prefixed and shared settings, mode 2 offers three RM-prefixed and shared settings, and any
 * other value changes nothing. Start/A set isExiting, and Back/B also set pressedExit. The caller
 * reads these public fields and the tuned values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Chalked
{
    /// <summary>
    /// Holds the tuned values as public fields so other code can read them once the menu closes.
    /// The text shown is whatever updateVars last built.
    /// </summary>
    class DebugMode
    {

        /// <summary>
        /// Recomputed on every Draw from the viewport. Nothing in this class reads it.
        /// </summary>
        public float aspectRatio;

        /// <summary>
        /// Set by any confirm or back press. It is only cleared by the constructor.
        /// </summary>
        public bool isExiting;
        /// <summary>
        /// True only when the menu was left with Back or B, so the caller can tell that exit apart
        /// from a confirm, which sets isExiting alone.
        /// </summary>
        public bool pressedExit;

        /// <summary>
        /// Chooses which option list updateVars handles, 1 or 2. It starts at 1, and nothing in
        /// this class changes it.
        /// </summary>
        public int gameModeSelected;

        /// <summary>
        /// Mode 1 values. updateVars edits only NMamountOfEnemies, NMamtOfFlags,
        /// NMplayerSpeedMultiplier and NMplayerArrowSpeedMultiplier. The other NM fields keep these
        /// defaults here.
        /// </summary>
        public int NMamountOfEnemies = 1;
        public int NMenemyBombSetTime = 12;
        public float NMenemyEvasionRange = 40;
        public float NMenemySpeed = 70;

        public int NMamtOfFlags = 1;
        public int NMhelperWaitAtFlagTime = 12;
        public float NMhelperChaseEnemyRange = 40;
        public float NMhelperSpeed = 70;

        public float NMplayerSpeedMultiplier = 1;
        public float NMplayerArrowSpeedMultiplier = 1;

        /// <summary>
        /// Mode 2 values. updateVars edits only RMplayerSpeedMultiplier and
        /// RMplayerBombSetCountMax. The other RM fields keep these defaults here.
        /// </summary>
        public float RMheroSpeed = 80;
        public float RMheroChaseRangeNormal = 40;
        public float RMheroChaseRangeAlerted = 140;
        public int RMheroWaitSeconds = 8;
        public float RMplayerSpeedMultiplier = 1;
        public int RMplayerBombSetCountMax = 1;
        public int RMdifficultyNum = 3;

        /// <summary>
        /// Shared by both modes. It is stepped by 0.2 and wrapped within about 0.2 to 10.
        /// </summary>
        public float playerSize = 1;

        public bool detectWalls = true;

        /// <summary>
        /// Upper bound for selectedOption. updateVars sets it to 5 in mode 1 or 3 in mode 2, but it
        /// runs after changeSelection, so the first Update still wraps at the constructor's value
        /// of 2.
        /// </summary>
        private int selectableOptionsMax;
        /// <summary>
        /// A 1-based index into the current option list.
        /// </summary>
        public int selectedOption;

        string callToAction;

        private ControlReader controllerReaderMain;

        private SpriteBatch menuSpriteBatch;
        private SpriteFont menuFont;
        private string menuFontText;
        private Vector2 menuFontPOS;

        private SoundBank soundBank;


        /// <summary>
        /// Keeps the sound bank and controller reader it is given and loads the menu font. The text
        /// "Debug Mode. " is what Draw shows until the first Update rebuilds it.
        /// </summary>
        public DebugMode(ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {

            menuFont = cM.Load<SpriteFont>("Arial");
            menuSpriteBatch = new SpriteBatch(gD);
            menuFontPOS = new Vector2(122, 122);

            controllerReaderMain = cRM;

            soundBank = sBank;

            menuFontText = "Debug Mode. ";
            callToAction = "* Use [ UP ] and [ DOWN ] to change selected option and \n[ LEFT ] and [ RIGHT ] to change values.";
            selectableOptionsMax = 2;

            selectedOption = 1;
            gameModeSelected = 1;

            isExiting = false;
            pressedExit = false;
            

        }

        /// <summary>
        /// Polls input before anything reads it, then moves the selection before editing values. A
        /// press that changes the highlighted line in a frame only edits values from the next frame
        /// on. The exit checks come last, so a value change in the same frame is kept.
        /// </summary>
        public void Update(GameTime gameTime)
        {

            controllerReaderMain.readFullController();
            controllerReaderMain.readDirectionalsAsButtons();

            changeSelection();
            updateVars();

            // A value of 1 counts as pressed. Confirm sets only isExiting and leaves pressedExit
            // false.
            if(controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1)
            {
                isExiting = true;
            }

            // If confirm and back are both pressed in one frame, back wins, because it sets both
            // flags.
            if(controllerReaderMain.buttonBack == 1 || controllerReaderMain.buttonB == 1)
            {
                pressedExit = true;
                isExiting = true;
            }

           
        }

        public void resetOptions()
        {
           
        }

        /// <summary>
        /// Applies left/right to the selected option, wraps the value, then rebuilds the whole menu
        /// string. A selectedOption outside the mode's list matches no branch, so the value and
        /// text stay as they were. For example, it could stay at 4 or 5 after switching to mode 2.
        /// </summary>
        private void updateVars()
        {

            if(gameModeSelected == 1)
            {

                selectableOptionsMax = 5;

                // If left and right are both pressed, both steps apply and roughly cancel out. The
                // wrap checks then run on the result.
                if (selectedOption == 1)
                {
                    if (controllerReaderMain.dPadAsButtonRight == 1 || controllerReaderMain.thumbLeftAsButtonRight == 1)
                    {
                        playerSize += 0.2f;
                    }

                    if (controllerReaderMain.dPadAsButtonLeft == 1 || controllerReaderMain.thumbLeftAsButtonLeft == 1)
                    {
                        playerSize -= 0.2f;
                    }

                    // Stepping down past the small end wraps to the large end, and stepping up
                    // past 10 wraps to 0.2. For example, 0.2 - 0.2 gives about 0, which is at most
                    // 0.1, so the size becomes 10.
                    if(playerSize <= 0.1f)
                    {
                        playerSize = 10;
                    }

                    if (playerSize > 10)
                    {
                        playerSize = 0.2f;
                    }

                    menuFontText = "Debug Mode " +
                   "\n\n\n" +
                   ">     Character Size: " + playerSize +
                   "\nSpeed Multiplier: " + NMplayerSpeedMultiplier +
                   "\nSpeed Multiplier (map view): " + NMplayerArrowSpeedMultiplier +
                   "\nAmount of Helpers: " + NMamtOfFlags +
                   "\nAmount of Enemies: " + NMamountOfEnemies +
                   "\n\n\n" +
                   callToAction;

                       
                    
                }

                else if (selectedOption == 2)
                {
                    if (controllerReaderMain.dPadAsButtonRight == 1 || controllerReaderMain.thumbLeftAsButtonRight == 1)
                    {
                        NMplayerSpeedMultiplier += 0.5f;
                    }

                    if (controllerReaderMain.dPadAsButtonLeft == 1 || controllerReaderMain.thumbLeftAsButtonLeft == 1)
                    {
                        NMplayerSpeedMultiplier -= 0.5f;
                    }

                    // Steps are 0.5. From the default 1: 1, 0.5, then 0, which is at most 0.2 and
                    // wraps to 20. Going up from 20 gives 20.5, which wraps to 0.5. The bound 0.2
                    // sits between steps, so 0.5 is the smallest value kept.
                    if (NMplayerSpeedMultiplier <= 0.2f)
                    {
                        NMplayerSpeedMultiplier = 20;
                    }

                    if (NMplayerSpeedMultiplier > 20)
                    {
                        NMplayerSpeedMultiplier = 0.5f;
                    }

                    menuFontText = "Debug Mode " +
                    "\n\n\n" +
                    "Character Size: " + playerSize +
                    "\n>     Speed Multiplier: " + NMplayerSpeedMultiplier +
                    "\nSpeed Multiplier (map view): " + NMplayerArrowSpeedMultiplier +
                    "\nAmount of Helpers: " + NMamtOfFlags +
                    "\nAmount of Enemies: " + NMamountOfEnemies +
                    "\n\n\n" +
                    callToAction;




                }

                else if (selectedOption == 3)
                {
                    if (controllerReaderMain.dPadAsButtonRight == 1 || controllerReaderMain.thumbLeftAsButtonRight == 1)
                    {
                        NMplayerArrowSpeedMultiplier += 0.5f;
                    }

                    if (controllerReaderMain.dPadAsButtonLeft == 1 || controllerReaderMain.thumbLeftAsButtonLeft == 1)
                    {
                        NMplayerArrowSpeedMultiplier -= 0.5f;
                    }

                    // This uses the same 0.5 step and 0.5 to 20 range as the speed multiplier
                    // above.
                    if (NMplayerArrowSpeedMultiplier <= 0.2f)
                    {
                        NMplayerArrowSpeedMultiplier = 20;
                    }

                    if (NMplayerArrowSpeedMultiplier > 20)
                    {
                        NMplayerArrowSpeedMultiplier = 0.5f;
                    }

                    menuFontText = "Debug Mode " +
                    "\n\n\n" +
                     "Character Size: " + playerSize +
                     "\nSpeed Multiplier: " + NMplayerSpeedMultiplier +
                     "\n>     Speed Multiplier (map view): " + NMplayerArrowSpeedMultiplier +
                     "\nAmount of Helpers: " + NMamtOfFlags +
                     "\nAmount of Enemies: " + NMamountOfEnemies +
                     "\n\n\n" +
                     callToAction;




                }

                else if (selectedOption == 4)
                {
                    if (controllerReaderMain.dPadAsButtonRight == 1 || controllerReaderMain.thumbLeftAsButtonRight == 1)
                    {
                        NMamtOfFlags++;
                    }

                    if (controllerReaderMain.dPadAsButtonLeft == 1 || controllerReaderMain.thumbLeftAsButtonLeft == 1)
                    {
                        NMamtOfFlags--;
                    }

                    // The range is 0 to 10 inclusive. Zero is allowed here, unlike the enemy count
                    // below.
                    if (NMamtOfFlags < 0)
                    {
                        NMamtOfFlags = 10;
                    }

                    if (NMamtOfFlags > 10)
                    {
                        NMamtOfFlags = 0;
                    }

                    menuFontText = "Debug Mode " +
                   "\n\n\n" +
                   "Character Size: " + playerSize +
                   "\nSpeed Multiplier: " + NMplayerSpeedMultiplier +
                   "\nSpeed Multiplier (map view): " + NMplayerArrowSpeedMultiplier +
                   "\n>     Amount of Helpers: " + NMamtOfFlags +
                   "\nAmount of Enemies: " + NMamountOfEnemies +
                   "\n\n\n" +
                   callToAction;




                }

                else if (selectedOption == 5)
                {
                    if (controllerReaderMain.dPadAsButtonRight == 1 || controllerReaderMain.thumbLeftAsButtonRight == 1)
                    {
                        NMamountOfEnemies++;
                    }

                    if (controllerReaderMain.dPadAsButtonLeft == 1 || controllerReaderMain.thumbLeftAsButtonLeft == 1)
                    {
                        NMamountOfEnemies--;
                    }

                    // The range is 1 to 7 inclusive. For example, 1 - 1 = 0, which wraps to 7, and
                    // 7 + 1 = 8, which wraps to 1.
                    if (NMamountOfEnemies < 1)
                    {
                        NMamountOfEnemies = 7;
                    }

                    if (NMamountOfEnemies > 7)
                    {
                        NMamountOfEnemies = 1;
                    }

                    menuFontText = "Debug Mode " +
                   "\n\n\n" +
                   "Character Size: " + playerSize +
                    "\nSpeed Multiplier: " + NMplayerSpeedMultiplier +
                    "\nSpeed Multiplier (map view): " + NMplayerArrowSpeedMultiplier +
                    "\nAmount of Helpers: " + NMamtOfFlags +
                   "\n>     Amount of Enemies: " + NMamountOfEnemies +
                   "\n\n\n" +
                   callToAction;




                }

            }

            else if(gameModeSelected == 2)
            {

                // Mode 2 lists three options. Its menu shows the RM speed multiplier instead of
                // the NM one, while character size is the same field in both modes.
                selectableOptionsMax = 3;

                if (selectedOption == 1)
                {
                    if (controllerReaderMain.dPadAsButtonRight == 1 || controllerReaderMain.thumbLeftAsButtonRight == 1)
                    {
                        playerSize += 0.2f;
                    }

                    if (controllerReaderMain.dPadAsButtonLeft == 1 || controllerReaderMain.thumbLeftAsButtonLeft == 1)
                    {
                        playerSize -= 0.2f;
                    }

                    // This is the same playerSize wrap as in mode 1, so the size chosen in one
                    // mode carries into the other.
                    if (playerSize <= 0.1f)
                    {
                        playerSize = 10;
                    }

                    if (playerSize > 10)
                    {
                        playerSize = 0.2f;
                    }

                    menuFontText = "Debug Mode " +
                   "\n\n\n" +
                   ">     Character Size: " + playerSize +
                   "\nSpeed Multiplier: " + RMplayerSpeedMultiplier +
                   "\nBombset Sequences: " + RMplayerBombSetCountMax +
                   "\n\n\n" +
                   callToAction;



                }

                else if(selectedOption == 2)
                {
                    if (controllerReaderMain.dPadAsButtonRight == 1 || controllerReaderMain.thumbLeftAsButtonRight == 1)
                    {
                        RMplayerSpeedMultiplier += 0.5f;
                    }

                    if (controllerReaderMain.dPadAsButtonLeft == 1 || controllerReaderMain.thumbLeftAsButtonLeft == 1)
                    {
                        RMplayerSpeedMultiplier -= 0.5f;
                    }

                    // This uses the same 0.5 to 20 wrap with 0.5 steps as the NM multipliers, but
                    // on the RM field.
                    if (RMplayerSpeedMultiplier <= 0.2f)
                    {
                        RMplayerSpeedMultiplier = 20;
                    }

                    if (RMplayerSpeedMultiplier > 20)
                    {
                        RMplayerSpeedMultiplier = 0.5f;
                    }

                    menuFontText = "Debug Mode " +
                    "\n\n\n" +
                    "Character Size: " + playerSize +
                    "\n>     Speed Multiplier: " + RMplayerSpeedMultiplier +
                    "\nBombset Sequences: " + RMplayerBombSetCountMax +
                    "\n\n\n" +
                    callToAction;



                }

                else if (selectedOption == 3)
                {
                    if (controllerReaderMain.dPadAsButtonRight == 1 || controllerReaderMain.thumbLeftAsButtonRight == 1)
                    {
                        RMplayerBombSetCountMax++;
                    }

                    if (controllerReaderMain.dPadAsButtonLeft == 1 || controllerReaderMain.thumbLeftAsButtonLeft == 1)
                    {
                        RMplayerBombSetCountMax--;
                    }

                    // The range is 1 to 30 inclusive. It wraps around at both ends.
                    if (RMplayerBombSetCountMax < 1)
                    {
                        RMplayerBombSetCountMax = 30;
                    }

                    if (RMplayerBombSetCountMax > 30)
                    {
                        RMplayerBombSetCountMax = 1;
                    }

                    menuFontText = "Debug Mode " +
                   "\n\n\n" +
                   "Character Size: " + playerSize +
                   "\nSpeed Multiplier: " + RMplayerSpeedMultiplier +
                   "\n>     Bombset Sequences: " + RMplayerBombSetCountMax +
                   "\n\n\n" +
                   callToAction;



                }


            }

        }

        /// <summary>
        /// Down, the thumbstick moved down, or the right bumper moves the selection forward. Up,
        /// the thumbstick moved up, or the left bumper moves it back. Both directions wrap between
        /// 1 and selectableOptionsMax.
        /// </summary>
        private void changeSelection()
        {

            if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1)
            {
                // The cue plays on every accepted press, including one that wraps back to 1.
                soundBank.PlayCue("interface_choosing");
                selectedOption++;   
                
                // The bound check follows the increment, so the index never stays past the end.
                // For example, with five options, 5 + 1 = 6 becomes 1.
                if(selectedOption > selectableOptionsMax)
                {
                    selectedOption = 1;
                }
            }

            if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption--;
                // Going up from the first option wraps to the last, using the bound set by the
                // most recent updateVars.
                if (selectedOption < 1)
                {
                    selectedOption = selectableOptionsMax;
                }
            }

        }

        /// <summary>
        /// Draws only the prebuilt string at a fixed position, so a frame that changes nothing
        /// shows the same text.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics)
        {

            //Clear the screen
            graphics.GraphicsDevice.Clear(Color.White);

            // The depth-stencil state is set on the device before the sprite batch begins.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Both sizes are cast to float so the division keeps the fraction. For example, 1280 /
            // 720 gives about 1.78 instead of 1.
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

            // The text is drawn in black on the white clear, starting at pixel (122, 122).
            menuSpriteBatch.Begin();
            menuSpriteBatch.DrawString(menuFont, menuFontText, menuFontPOS, Color.Black);


            menuSpriteBatch.End();

        }




    }
}
