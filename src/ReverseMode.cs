/*
 * Runs a city game mode. The player walks a tile grid, enters buildings at their doors, and arms a
 * bomb inside by pressing the prompted A, X or Y buttons. The bomb is then set off from outside
 * while NPC heroes chase the player. Each Update, controls reads the controller and moves the
 * player and camera; then tile position, sidewalk height, hero ranges and the nearest building's
 * doors are worked out before the world, player and heroes update. A world position becomes a tile
 * by dividing by 166.7: world Z gives the tile row (X) and world X gives the tile column (Y).
 * StartReverseMode must run before play, and Draw renders the scene plus the bomb prompts inside a
 * building.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Chalked
{
    /// <summary>
    /// Holds all state for one run of the mode. The public settings below are read by
    /// StartReverseMode and by movement, so set them before calling it.
    /// </summary>
    class ReverseMode
    {
        /// <summary>
        /// Upper limit for the vibration strength worked out in checkDistBuildingToPlayer; a
        /// detonation at distance zero vibrates at exactly this value.
        /// </summary>
        public float vibrationMax = 0.4f;
        /// <summary>
        /// Scale passed to the player and to every hero, and multiplied into the overworld camera's
        /// back distance, front distance and both heights, so a value of 2 doubles the chase
        /// camera's offsets.
        /// </summary>
        public float characterSize = 1.0f;
        /// <summary>
        /// Read only by StartReverseMode: 1, 2 and 3 create 7, 9 and 11 heroes; any other value
        /// creates none.
        /// </summary>
        public int difficultyNum = 1;

        /// <summary>
        /// Cleared in the constructor and in ResetAll; no code here sets it to true.
        /// </summary>
        public bool isExiting;

        /// <summary>
        /// levelEnd goes true either when every building is destroyed (playerWon true) or when a
        /// hero gets within rangePlayerCaught tiles (playerWon false); only ResetAll clears them.
        /// </summary>
        public bool levelEnd;
        public bool playerWon;
        /// <summary>
        /// Once true, Update stops calling checkForDebugCode; ResetAll does not clear it, so it
        /// lasts across restarts of the mode.
        /// </summary>
        public bool hasUnlockedDebugMode;

        /// <summary>
        /// Starts at 30 and drops by one per detonation; buildingCountDown moves in step with it
        /// and is the one printed by debugReadout.
        /// </summary>
        public int buildingsLeft;


        /// <summary>
        /// Viewport width over height, refreshed at the top of every Draw and used by the prompt
        /// models' projections.
        /// </summary>
        public float aspectRatio;

        /// <summary>
        /// Exit arrow passed to world.drawExitArrows, using the 1 up, 2 right, 3 down, 4 left code
        /// listed in pushExitDoorsIntoArray.
        /// </summary>
        private int arrowDirection;
        /// <summary>
        /// Count of correct prompt presses in a row inside a building; a wrong press, entering,
        /// leaving, arming and detonating all set it back to zero.
        /// </summary>
        private int bombSettingCount;
        /// <summary>
        /// Index 0 to 29 of the building whose door the player was last within range of, or -1
        /// before any. Walking away does not reset it, so enterBuilding relies on okToEnterBuilding
        /// being set by the same check that set this.
        /// </summary>
        private int buildingAddress;
        /// <summary>
        /// Copy of buildingAddress taken when a bomb sequence completes, so the detonation hits the
        /// armed building even if the player later comes near another door.
        /// </summary>
        private int buildingAddressToBomb;
        private int buildingCountDown;
        /// <summary>
        /// Camera offsets in units of cameraCentered, which has length 8. The overworld uses 600
        /// behind and 200 in front, giving 4800 and 1600 world units at characterSize 1.
        /// </summary>
        private int cameraDistBehind;
        private int cameraDistFront;
        /// <summary>
        /// Door count (2 or 3) of the last building matched by a quadrant check; checkIfNearDoor
        /// uses it to decide how many door tiles to test.
        /// </summary>
        private int numOfDoorsToTheBuilding;
        /// <summary>
        /// Tiles added to some sides of a building's box in the quadrant checks, so the zone
        /// reaches out past the wall to where the doors are approached.
        /// </summary>
        private int distNearWall;
        /// <summary>
        /// Tile row and column of up to three doors of the matched building. Two-door buildings
        /// leave door3 holding an earlier building's values, which are read only when three doors
        /// or three exit directions exist.
        /// </summary>
        private int door1Row;
        private int door1Col;
        private int door2Row;
        private int door2Col;
        private int door3Row;
        private int door3Col;
        /// <summary>
        /// Speed step from getPlayerCycle: 0 when idle, 10 for a partial stick push, 36 for a full
        /// one.
        /// </summary>
        private int pSpeedM;
        /// <summary>
        /// Expected prompt button: 1 is A, 2 is X, 3 is Y, matching the model Draw shows and the
        /// checks in setBomb.
        /// </summary>
        private int randBombsetNum;
        /// <summary>
        /// Draw calls elapsed in the wrong-press flash; at showingIncorrectCounterMax (150) Draw
        /// ends the flash and setBomb accepts input again.
        /// </summary>
        private int showingIncorrectCounter;
        private int showingIncorrectCounterMax;
        /// <summary>
        /// Animation cycle for the player model: 0 idle, 1 and 2 the two moving bands from
        /// getPlayerCycle.
        /// </summary>
        private int whichPlayerCycle;

        /// <summary>
        /// Vibration strength from the last detonation's distance, applied again by
        /// controlVibration while the world reports vibration.
        /// </summary>
        private float currentVibration;
        /// <summary>
        /// Facing of the player model from the left stick; Update passes it to the player with π
        /// added.
        /// </summary>
        private float playerROT;
        /// <summary>
        /// Heading in radians, turned by the right stick. Forward is (-sin, 0, -cos) of it, so 0
        /// faces -Z and π/2 faces -X.
        /// </summary>
        private float playerControlROT;
        /// <summary>
        /// World units that an exit point is placed outside its door; 200 is about 1.2 tiles of
        /// 166.7.
        /// </summary>
        private float pushAwayFromDoorDist;
        /// <summary>
        /// Chebyshev tile distance within which a door can be entered. The constructor sets 10, but
        /// ResetAll sets 5, and StartReverseMode always runs ResetAll.
        /// </summary>
        private float rangeToEnterDoor;
        /// <summary>
        /// Chebyshev tile distance at which a hero catches the player and ends the level.
        /// </summary>
        private float rangePlayerCaught;
        /// <summary>
        /// Chebyshev tile distance at which heroes start chasing. It is one value shared by all
        /// heroes, switched between heroChaseRangeNormal and heroChaseRangeAlerted.
        /// </summary>
        private float rangePlayerChase;
        /// <summary>
        /// Heroes within this many tiles of a detonated building are alerted.
        /// </summary>
        private float rangeToDestroyedBuilding;

        /// <summary>
        /// isInsideBuilding switches controls, camera and Draw between the overworld and
        /// bomb-setting views. okToEnterBuilding is cleared at the start of each building check and
        /// set by checkIfNearDoor.
        /// </summary>
        private bool isInsideBuilding;
        private bool okToEnterBuilding;
        /// <summary>
        /// readyToDetonateBomb is set when a sequence completes and stays set after leaving until A
        /// sets off the bomb. showingIncorrect blocks setBomb while Draw plays the wrong-press
        /// flash.
        /// </summary>
        private bool readyToDetonateBomb;
        private bool showingIncorrect;

        /// <summary>
        /// Exit directions of the entered building in ascending code order; entry k pairs with door
        /// k+1's tiles in getFirstDoorPOS and getDirectionToLeave.
        /// </summary>
        private List<int> doorDirections;

        /// <summary>
        /// Chooses each next prompt button; it is created once without a seed, so prompt order
        /// differs between runs.
        /// </summary>
        private Random randomNum;
        private SpriteBatch reverseModeSpriteBatch;
        private SpriteFont reverseModeFont;


        /// <summary>
        /// Set to "checking... " whenever checkIfNearDoor ran this frame and cleared by
        /// checkBuildingsQuadrantAll; shown in the debug readout.
        /// </summary>
        private string ifChecking;
        /// <summary>
        /// Quadrant label plus a building or outside label, rebuilt every frame by
        /// checkBuildingsQuadrantAll.
        /// </summary>
        private string playerMapLocation;
        private string reverseModeFontText;

        /// <summary>
        /// Player tile: X is the row, floor(world Z / 166.7), and Y is the column, floor(world X /
        /// 166.7). For example, world (1000, 0, 500) gives row 2, column 5.
        /// </summary>
        private Vector2 playerTileMapPOS;
        private Vector2 reverseModeFontPOS;

        /// <summary>
        /// cameraCentered is the forward vector scaled to length 8; the height vectors are added on
        /// top of the player's ground point for the eye and the target.
        /// </summary>
        private Vector3 cameraCentered;
        private Vector3 cameraDistanceTemp;
        private Vector3 cameraHeight;
        private Vector3 cameraLookAtHeight;
        private Vector3 cameraLookAtPOS;
        private Vector3 cameraPOS;
        private Vector3 cameraShakePOS;

        /// <summary>
        /// World X and Z where leaveBuilding places the player, chosen from the exit door the stick
        /// points at.
        /// </summary>
        private Vector3 leavingPOS;
        /// <summary>
        /// playerNextPOS holds the full step being tested against the walkable map before playerPOS
        /// takes all or part of it.
        /// </summary>
        private Vector3 playerPOS;
        private Vector3 playerNextPOS;
        private Vector3 playerPosition_temp;
        /// <summary>
        /// Forward and sideways parts of this frame's step, scaled by the stick and speed in
        /// controlMovement.
        /// </summary>
        private Vector3 playerVel;
        private Vector3 playerVelL;

        private Vector3 modelVelAdd;
        private Vector3 modelVelAdd_Y;
        private Vector3 modelVelPerpAdd;

        /// <summary>
        /// Heroes for the current run, rebuilt by StartReverseMode; list position matches the index
        /// passed to each NPCHero.
        /// </summary>
        private List<NPCHero> npcHeroGroup;
        private Player player;
        /// <summary>
        /// Supplies the tile maps, building bounds and doors, destroyed flags and vibration list
        /// that this mode reads every frame.
        /// </summary>
        public World world;

        //models


        Model bombsetS_A;
        /// <summary>
        /// Prompt models loaded once. A, X and Y show the expected button, Shade is drawn under
        /// them, IS and Incorrect form the wrong-press sign, and Complete with CompleteShade show
        /// an armed bomb.
        /// </summary>
        Model bombsetS_X;
        Model bombsetS_Y;
        Model bombsetS_Shade;
        Model bombsetS_Incorrect;
        Model bombsetS_IS;
        Model bombsetS_Complete;
        Model bombsetS_CompleteShade;

        //bools
        
        bool showBombsetCompletion;


        /// <summary>
        /// Shared sound bank used for every cue. The content manager, device and game time are kept
        /// so heroes can be built later.
        /// </summary>
        private SoundBank soundBank;
        private ContentManager rmCM;
        private GraphicsDevice rmGD;
        private GameTime rmGameTime;
        /// <summary>
        /// Supplies button and stick state; readFullController is called at the start of controls
        /// each frame, before any field is read.
        /// </summary>
        public ControlReader controllerReaderMain;

        //vars that carry to next mode
        public float heroSpeed;
        /// <summary>
        /// Carried settings read when heroes are built and ranges are reset. The constructor copies
        /// heroChaseRangeNormal while it is still 0, so ResetAll copies it again.
        /// </summary>
        public float heroChaseRangeNormal;
        public float heroChaseRangeAlerted;
        /// <summary>
        /// Copied into each hero's timerEndWaiting when heroes are created.
        /// </summary>
        public int heroWaitSeconds;
        /// <summary>
        /// Multiplies pSpeedM in controlMovement; left at its default of 0, the player cannot move.
        /// </summary>
        public float playerSpeedMultiplier;
        /// <summary>
        /// Correct presses needed to arm a bomb; with 0 or less, the first setBomb call arms it at
        /// once.
        /// </summary>
        public int playerBombSetCountMax;


        /// <summary>
        /// Builds the world and player, loads the font and prompt models through the given content
        /// manager, and gives every field a start value. Positions, ranges and camera values set
        /// here are replaced by ResetAll when StartReverseMode runs, so play uses those instead.
        /// </summary>
        public ReverseMode(ref int gameState, ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD, GameTime gameTime)
        {
            rmCM = cM;
            rmGD = gD;
            rmGameTime = gameTime;


            levelEnd = false;
            playerWon = false;
            aspectRatio = 0.0f;
            currentVibration = 0f;

            soundBank = sBank;



            // Sprite batch and font position for text; reverseModeFontText starts as a placeholder
            // until debugReadout fills it.
            reverseModeSpriteBatch = new SpriteBatch(gD);
            reverseModeFontPOS = new Vector2(38, 48);
            controllerReaderMain = cRM;

            // World and player share this mode's sound bank, content manager and device.
            world = new World(soundBank, cM, gD);
            player = new Player(false, soundBank, cM, gD);
            reverseModeFont = cM.Load<SpriteFont>("Arial");
            reverseModeFontText = "Reverse Mode [default text]";
            playerMapLocation = "";
            ifChecking = "";
            isExiting = false;
            randBombsetNum = 0;

            randomNum = new Random();
            showingIncorrect = false;
            showingIncorrectCounter = 0;
            // The wrong-press flash lasts 150 Draw calls; Draw splits it into fifths of 30 to
            // blink the sign.
            showingIncorrectCounterMax = 150;

            showBombsetCompletion = false;
      
            npcHeroGroup = new List<NPCHero>();
            npcHeroGroup.Clear();

            //variables
            arrowDirection = 0;
            buildingAddress = -1;
            buildingAddressToBomb = -1;
            // 30 is the number of buildings, matching the loop bound in checkLevelEnd and the
            // indices 0 to 29 used by the quadrant checks.
            buildingCountDown = 30;
            buildingsLeft = 30;
            distNearWall = 8;
            door1Row = 0;
            door1Col = 0;
            door2Row = 0;
            door2Col = 0;
            door3Row = 0;
            door3Col = 0;

            doorDirections = new List<int>();
            doorDirections.Clear();

            isInsideBuilding = false;
            okToEnterBuilding = false;
            numOfDoorsToTheBuilding = 0;
            rangeToEnterDoor = 10.0f;
            readyToDetonateBomb = false;
            bombSettingCount = 0;

            leavingPOS = Vector3.Zero;
            rangePlayerCaught = 5.0f;
            // heroChaseRangeNormal is still 0 here; ResetAll copies it again once the owner has
            // set it.
            rangePlayerChase = heroChaseRangeNormal;
            rangeToDestroyedBuilding = 200.0f;

            pushAwayFromDoorDist = 200.0f;
            playerControlROT = 0.0f;
            // Replaced by the park start in ResetAll.
            playerPOS = new Vector3(50010f, 0, 50010f); //start player over the highway
            playerNextPOS = Vector3.Zero;
            playerPosition_temp = Vector3.Zero;
            playerTileMapPOS = Vector2.Zero;
            playerROT = 0.0f;
            pSpeedM = 0;
            playerVel = Vector3.Zero;
            playerVelL = Vector3.Zero;
            modelVelAdd = Vector3.Zero;
            modelVelAdd_Y = Vector3.Zero;
            modelVelPerpAdd = Vector3.Zero;
            whichPlayerCycle = 0;


            cameraCentered = Vector3.Zero;
            cameraDistBehind = 600;
            cameraDistFront = 200;
            cameraDistanceTemp = Vector3.Zero;
            cameraLookAtPOS = Vector3.Zero;
            cameraPOS = Vector3.Zero;
            cameraShakePOS = Vector3.Zero;
            // Overworld eye height and target height in world units, before characterSize.
            // enterBuilding swaps in the overhead values and leaveBuilding restores these.
            cameraHeight = new Vector3(0, 1400f, 0); //reverse mode camera height
            cameraLookAtHeight = new Vector3(0, 1600f, 0);

            // Each asset is loaded once here and reused by the drawBombsetSequence methods every
            // frame.
            bombsetS_A = cM.Load<Model>("Models/bombsetS_A");
            bombsetS_X = cM.Load<Model>("Models/bombsetS_X");
            bombsetS_Y = cM.Load<Model>("Models/bombsetS_Y");
            bombsetS_Shade = cM.Load<Model>("Models/bombsetS_Shade");
            bombsetS_IS = cM.Load<Model>("Models/callNodeXShade");
            bombsetS_Incorrect = cM.Load<Model>("Models/callNodeX");
            bombsetS_Complete = cM.Load<Model>("Models/flagCounter_green");
            bombsetS_CompleteShade = cM.Load<Model>("Models/flagCounter_empty");
        }

        //creates npchero's
        void createNPCHero(int numOfHeroes)
        {
            // Heroes get indices 0 to numOfHeroes - 1 and all start on tile (124, 106). Indexing
            // npcHeroGroup[y] right after Add assumes the list was empty on entry, which
            // StartReverseMode ensures through ResetAll.
            Vector2 heroStart = new Vector2(124, 106); //this is where all hero's start

            //creates npc heroes based on what difficulty you're playing
            for (int y = 0; y < numOfHeroes; y++)
            {
                // Each hero receives the tile map sizes and the closed map, so it paths on the
                // same grid the player moves on.
                npcHeroGroup.Add(new NPCHero(rmGameTime, y, heroStart, world.tileMapRowsMax, world.unitMapRowsMax, world.tileMapClosed, soundBank, rmCM, rmGD));
                npcHeroGroup[y].timerEndWaiting = heroWaitSeconds;
                npcHeroGroup[y].npcHeroSpeed = heroSpeed;
                npcHeroGroup[y].npcSize = characterSize;
            }  
        }

        /// <summary>
        /// Runs once per frame after StartReverseMode. checkLevelEnd runs first, so a catch found
        /// later by checkRangeToHeroes in the same frame overwrites playerWon with false.
        /// getPlayerCycle runs after controls, so movement uses the previous frame's speed step.
        /// Likewise, controls reads okToEnterBuilding from the previous frame's building check,
        /// which runs later in this method.
        /// </summary>
        public void Update()
        {




            checkLevelEnd();
            controls();
            if (!hasUnlockedDebugMode)
            {
                // Tested only until unlocked.
                checkForDebugCode();
            }
            getPlayerCycle();
            getPlayerROT();
            getTileMapPOS();

            // Uses the tile just recomputed, so player and hero heights match this frame's tiles.
            getSidewalkElevation();

            givePPOSToNPCHero();

            // Heroes cannot catch the player or start chasing while the player is inside.
            if (!isInsideBuilding)
            {
                checkRangeToHeroes();
            }

            // Also decides okToEnterBuilding and buildingAddress for the next frame's controls.
            checkBuildingsQuadrantAll(); //checking what building you're in, or what you're closest to
            
            // The world updates after this frame's movement and building check, with the camera
            // just computed.
            world.Update(cameraPOS, cameraLookAtPOS, Vector2.Zero);


            // The player model receives its facing turned by π.
            player.Update(cameraPOS, cameraLookAtPOS, playerPOS, (float)(playerROT + Math.PI), whichPlayerCycle);

            // rangePlayerChase is one value for all heroes. If any hero is not alerted it returns
            // to normal, so the alerted range set on detonation lasts only while every hero stays
            // alerted.
            if (npcHeroGroup.Count > 0)
            {
                for (int i = 0; i < npcHeroGroup.Count; i++)
                {
                    // Each hero updates after the player, using the player position handed over by
                    // givePPOSToNPCHero earlier this frame.
                    npcHeroGroup[i].Update(cameraPOS, cameraLookAtPOS);

                    if (npcHeroGroup[i].alertedToDestruction == false)
                    {
                        rangePlayerChase = heroChaseRangeNormal;
                    }
                }
            }
        }

        void checkForDebugCode()
        {
            // Unlocks when X is pressed while the player stands in a 1000 by 1000 world-unit
            // square. The confirmation cue plays once, since the flag then stops further checks.
            if ((playerPOS.X > 91018.6f && playerPOS.X < 92018.6f) && (playerPOS.Z > 87187.4f && playerPOS.Z < 88187.4f) && controllerReaderMain.buttonX == 1)
            {
                hasUnlockedDebugMode = true;
                soundBank.PlayCue("speech_ok");

            }
        }

        public void StartReverseMode()
        {
            // ResetAll must come first: it clears the hero list that createNPCHero indexes into
            // and copies the current carried chase range.
            ResetAll();
            // characterSize reaches the player here and the heroes as they are created; later
            // changes reach only the camera.
            player.playerSize = characterSize;


            //calls npc heroes based on what difficulty you're on 
            if (difficultyNum == 1)
            {
                createNPCHero(7);
            }else if(difficultyNum == 2)
            {
                createNPCHero(9);
            }else if(difficultyNum == 3)
            {
                createNPCHero(11);
            }
        }

        public void ResetAll()
        {  
            world.viewingMap = false;
            world.isSlidingIn = true;
            world.isSlidingOut = false;


            

            world.ResetWorld();

            ifChecking = "";
            isExiting = false;
            levelEnd = false;
            playerWon = false;

            // Heroes are dropped here and rebuilt by StartReverseMode after this returns.
            npcHeroGroup.Clear();

            showBombsetCompletion = false;

            //variables
            arrowDirection = 0;
            buildingAddress = -1;
            buildingAddressToBomb = -1;
            // Both counters start at the full 30 buildings.
            buildingCountDown = 30;
            buildingsLeft = 30;

            bombSettingCount = 0;

            showingIncorrect = false;
            showingIncorrectCounter = 0;

            door1Row = 0;
            door1Col = 0;
            door2Row = 0;
            door2Col = 0;
            door3Row = 0;
            door3Col = 0;



            doorDirections = new List<int>();
            doorDirections.Clear();

            isInsideBuilding = false;
            okToEnterBuilding = false;
            numOfDoorsToTheBuilding = 0;
            // Door range is 5 tiles for play, narrower than the constructor's 10.
            rangeToEnterDoor = 5.0f;
            // Copies the carried normal chase range, which the owner sets after construction.
            rangePlayerChase = heroChaseRangeNormal;
            readyToDetonateBomb = false;

            leavingPOS = Vector3.Zero;
            pushAwayFromDoorDist = 200.0f;
            // Initial heading of 2.2 rad; forward is (-sin 2.2, 0, -cos 2.2), about (-0.81, 0,
            // 0.59).
            playerControlROT = 2.200f;
            playerPOS = new Vector3(92988.9f, 60, 20418.7f); //park start
            playerNextPOS = Vector3.Zero;
            playerPosition_temp = Vector3.Zero;
            // controlMovement and getTileMapPOS recompute the tile from playerPOS on the first
            // Update, so this value is used only until then.
            playerTileMapPOS = new Vector2(123, 560); //park start 
            // Replaced by getPlayerROT as soon as the left stick moves.
            playerROT = 8.5f;
            pSpeedM = 0;
            playerVel = Vector3.Zero;
            playerVelL = Vector3.Zero;
            modelVelAdd = Vector3.Zero;
            modelVelAdd_Y = Vector3.Zero;
            modelVelPerpAdd = Vector3.Zero;
            whichPlayerCycle = 0;
      

            
            cameraCentered = Vector3.Zero;
            cameraDistBehind = 600;
            cameraDistFront = 200;
            cameraDistanceTemp = Vector3.Zero;
            cameraLookAtPOS = Vector3.Zero;
            cameraPOS = Vector3.Zero;
            cameraHeight = new Vector3(0, 1400f, 0); //reverse mode camera height
            cameraLookAtHeight = new Vector3(0, 1600f, 0);
        }

        //player gives alert to stop vibrating
        public void stopVibratingController()
        {
            // Sets both motors to zero for the controller's player index; callers clear the
            // world's vibrating flag separately.
            GamePad.SetVibration(controllerReaderMain.playerIndex, 0f,0f);
        }

        //npc's player's position
        void givePPOSToNPCHero()
        {
            // Heroes get only the player's X and Z; their height comes from getSidewalkElevation.
            for (int i = 0; i < npcHeroGroup.Count; i++)
            {
                npcHeroGroup[i].pPOS.X = playerPOS.X;
                npcHeroGroup[i].pPOS.Z = playerPOS.Z;
            }
        }

        void checkLevelEnd()
        {
            // Assumes all are destroyed; the first intact building among indices 0 to 29 disproves
            // it.
            bool tempCheck = true;

            //runs through all 30 building in reverse mode
            for (int i = 0; i < 30; i++)
            {
                if (!world.buildingsDestroyed[i])
                {
                    tempCheck = false;
                    break;
                }
            }

            // While all are destroyed, this repeats every frame, stopping vibration and keeping
            // playerWon true.
            if (tempCheck)
            {
                stopVibratingController();

                world.controllerIsVibrating = false;

                levelEnd = true;
                playerWon = true;
            }
        }

        //checks if the npc is in range to player to capture
        void checkRangeToHeroes()
        {
            // Distance is Chebyshev in tiles, the larger of the row and column gaps, and is also
            // stored on the hero. For example, hero tile (100, 200) and player tile (103, 196)
            // give max(3, 4) = 4, within the catch range of 5.
            float tempRange = 0;

            for (int i = 0; i < npcHeroGroup.Count; i++)
            {
                tempRange = npcHeroGroup[i].distToPlayer = Math.Max(Math.Abs(npcHeroGroup[i].npcTileMapPOS.X - playerTileMapPOS.X), Math.Abs(npcHeroGroup[i].npcTileMapPOS.Y - playerTileMapPOS.Y));

                // A catch does not stop the loop, so later heroes are still examined in the same
                // frame.
                if (tempRange <= rangePlayerCaught)
                {
                    stopVibratingController();

                    world.controllerIsVibrating = false;

                    soundBank.PlayCue("speech_weGotEmSir"); //the crook's have caught you
                    levelEnd = true;
                    playerWon = false;
                }else if(tempRange <= rangePlayerChase)
                {
                    // A patrolling hero records where it was spotted, in world and tile terms,
                    // before switching to chase. For example, an npcPOS Z of 1000 gives return row
                    // floor(1000 / 166.7) = 5.
                    if (npcHeroGroup[i].isPatrolling)
                    {
                        npcHeroGroup[i].returnFlagPOS.X = npcHeroGroup[i].npcPOS.X;
                        npcHeroGroup[i].returnFlagPOS.Z = npcHeroGroup[i].npcPOS.Z;

                        npcHeroGroup[i].returnFlagTileMapPOS.X = (int)Math.Floor(npcHeroGroup[i].returnFlagPOS.Z / 166.7f);
                        npcHeroGroup[i].returnFlagTileMapPOS.Y = (int)Math.Floor(npcHeroGroup[i].returnFlagPOS.X / 166.7f);//x is y, yad know

                        npcHeroGroup[i].isPatrolling = false;
                        soundBank.PlayCue("speech_wereGonnaGetEmSir");
                    }

                    // Chasing overrides an alert, so this hero no longer counts as alerted for the
                    // shared chase range.
                    if (npcHeroGroup[i].alertedToDestruction)
                    {
                        npcHeroGroup[i].alertedToDestruction = false;
                    }

                    // These run on every frame the hero stays in range, so its path state is reset
                    // each frame while it chases.
                    npcHeroGroup[i].isChasingPlayer = true;
                    npcHeroGroup[i].isReturningToFlag = false;
                    npcHeroGroup[i].resetProcessVars(); //resets it so it can recieve a new path
                    npcHeroGroup[i].wait = false;
                    npcHeroGroup[i].whichNPCCycle = 1;
                }
            }
        }

        void checkBuildingsQuadrantAll()
        {
            // okToEnterBuilding starts false each frame, and only a successful door check inside
            // the matching building sets it.
            ifChecking = "";
            okToEnterBuilding = false;
            // Splits the tile grid at row 335 and column 360. A tile on a split line goes to the
            // first branch that matches; for example, row 335, column 100 is Quadrant 1. Any real
            // coordinates match one of the four branches.
            float tempSplit = 335.0f;
            float tempSplitY = 360.0f;

            if (playerTileMapPOS.X <= tempSplit && playerTileMapPOS.Y <= tempSplitY)
            {
                playerMapLocation = "Quadrant 1 : ";
                checkBuildingsQuadrantOne();
            }
            else if (playerTileMapPOS.X <= tempSplit && playerTileMapPOS.Y >= tempSplitY)
            {
                playerMapLocation = "Quadrant 2 : ";
                checkBuildingsQuadrantTwo();
            }
            else if (playerTileMapPOS.X >= tempSplit && playerTileMapPOS.Y <= tempSplitY)
            {
                playerMapLocation = "Quadrant 3 : ";
                checkBuildingsQuadrantThree();
            }
            else if (playerTileMapPOS.X >= tempSplit && playerTileMapPOS.Y >= tempSplitY)
            {
                playerMapLocation = "Quadrant 4 : ";
                checkBuildingsQuadrantFour();
            } else
            {
                playerMapLocation = "Error : Player is off the map. : ";
            }
        }

        /// <summary>
        /// Tests Quadrant 1's buildings in a fixed order and acts on the first intact one whose box
        /// holds the player's tile; destroyed buildings are skipped, so their area reads as
        /// outside. Each box compares tile row X with top and bottom and tile column Y with left
        /// and right, widening chosen sides by distNearWall. A match loads that building's door
        /// count and door tiles, then sets buildingAddress only if checkIfNearDoor succeeds.
        /// </summary>
        void checkBuildingsQuadrantOne()
        {
            #region ***Quadrant One (1 / 4 Cases)***
            // Art Supplies: rows top to bottom + 8, columns left - 8 to right + 8, with
            // distNearWall at 8. For example, with a top row of 100, a tile on row 99 falls
            // outside this box.
            if ((!world.buildingsDestroyed[2]) && ((playerTileMapPOS.X >= world.buildingArtSupplies_top && playerTileMapPOS.X <= world.buildingArtSupplies_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingArtSupplies_right + distNearWall && playerTileMapPOS.Y >= world.buildingArtSupplies_left - distNearWall)))
            {
                playerMapLocation += "Building - Art Supplies";
                numOfDoorsToTheBuilding = 3;
                door1Row = world.buildingArtSupplies_door1Row;
                door1Col = world.buildingArtSupplies_door1Col;
                door2Row = world.buildingArtSupplies_door2Row;
                door2Col = world.buildingArtSupplies_door2Col;
                door3Row = world.buildingArtSupplies_door3Row;
                door3Col = world.buildingArtSupplies_door3Col;
                if (checkIfNearDoor())
                {
                    // Building indices 0 to 29 follow the alphabetical order of these labels, from
                    // 0 Apartments to 29 Yarn Store. The same index is used for
                    // buildingsDestroyed, buildingListRows and buildingListCols, and in
                    // pushExitDoorsIntoArray.
                    buildingAddress = 2;
                }
            }
            else if ((!world.buildingsDestroyed[15]) && ((playerTileMapPOS.X >= world.buildingGallery_top && playerTileMapPOS.X <= world.buildingGallery_bottom) && (playerTileMapPOS.Y <= world.buildingGallery_right + distNearWall && playerTileMapPOS.Y >= world.buildingGallery_left - distNearWall)))
            {
                // Gallery's rows get no margin, only its columns, so the player must be level with
                // it row-wise to match.
                playerMapLocation += "Building - Gallery";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingGallery_door1Row;
                door1Col = world.buildingGallery_door1Col;
                door2Row = world.buildingGallery_door2Row;
                door2Col = world.buildingGallery_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 15;
                }
            }
            else if ((!world.buildingsDestroyed[27]) && ((playerTileMapPOS.X >= world.buildingSmallOffice_top && playerTileMapPOS.X <= world.buildingSmallOffice_bottom) && (playerTileMapPOS.Y <= world.buildingSmallOffice_right + distNearWall && playerTileMapPOS.Y >= world.buildingSmallOffice_left - distNearWall)))
            {
                playerMapLocation += "Building - Small Office";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingSmallOffice_door1Row;
                door1Col = world.buildingSmallOffice_door1Col;
                door2Row = world.buildingSmallOffice_door2Row;
                door2Col = world.buildingSmallOffice_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 27;
                }
            }
            else if ((!world.buildingsDestroyed[10]) && ((playerTileMapPOS.X >= world.buildingConstruction_top - distNearWall && playerTileMapPOS.X <= world.buildingConstruction_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingConstruction_right + distNearWall && playerTileMapPOS.Y >= world.buildingConstruction_left)))
            {
                // Construction Area widens its rows on both sides but its columns only to the
                // right.
                playerMapLocation += "Building - Construction Area";
                numOfDoorsToTheBuilding = 3;
                door1Row = world.buildingConstruction_door1Row;
                door1Col = world.buildingConstruction_door1Col;
                door2Row = world.buildingConstruction_door2Row;
                door2Col = world.buildingConstruction_door2Col;
                door3Row = world.buildingConstruction_door3Row;
                door3Col = world.buildingConstruction_door3Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 10;
                }
            }
            else if ((!world.buildingsDestroyed[8]) && ((playerTileMapPOS.X >= world.buildingComics_top - distNearWall && playerTileMapPOS.X <= world.buildingComics_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingComics_right && playerTileMapPOS.Y >= world.buildingComics_left)))
            {
                playerMapLocation += "Building - Comics";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingComics_door1Row;
                door1Col = world.buildingComics_door1Col;
                door2Row = world.buildingComics_door2Row;
                door2Col = world.buildingComics_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 8;
                }
            }
            else if ((!world.buildingsDestroyed[23]) && ((playerTileMapPOS.X >= world.buildingPizzaShop_top - distNearWall && playerTileMapPOS.X <= world.buildingPizzaShop_bottom) && (playerTileMapPOS.Y <= world.buildingPizzaShop_right + distNearWall && playerTileMapPOS.Y >= world.buildingPizzaShop_left - distNearWall)))
            {
                playerMapLocation += "Building - Pizza Shop";
                numOfDoorsToTheBuilding = 3;
                door1Row = world.buildingPizzaShop_door1Row;
                door1Col = world.buildingPizzaShop_door1Col;
                door2Row = world.buildingPizzaShop_door2Row;
                door2Col = world.buildingPizzaShop_door2Col;
                door3Row = world.buildingPizzaShop_door3Row;
                door3Col = world.buildingPizzaShop_door3Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 23;
                }
            }
            else if ((!world.buildingsDestroyed[1]) && ((playerTileMapPOS.X >= world.buildingArcade_top - distNearWall && playerTileMapPOS.X <= world.buildingArcade_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingArcade_right && playerTileMapPOS.Y >= world.buildingArcade_left - distNearWall)))
            {
                playerMapLocation += "Building - Arcade";
                numOfDoorsToTheBuilding = 3;
                door1Row = world.buildingArcade_door1Row;
                door1Col = world.buildingArcade_door1Col;
                door2Row = world.buildingArcade_door2Row;
                door2Col = world.buildingArcade_door2Col;
                door3Row = world.buildingArcade_door3Row;
                door3Col = world.buildingArcade_door3Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 1;
                }
            }
            else if ((!world.buildingsDestroyed[28]) && ((playerTileMapPOS.X >= world.buildingVideoGames_top - distNearWall && playerTileMapPOS.X <= world.buildingVideoGames_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingVideoGames_right && playerTileMapPOS.Y >= world.buildingVideoGames_left)))
            {
                playerMapLocation += "Building - Video Games";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingVideoGames_door1Row;
                door1Col = world.buildingVideoGames_door1Col;
                door2Row = world.buildingVideoGames_door2Row;
                door2Col = world.buildingVideoGames_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 28;
                }
            }
            else if ((!world.buildingsDestroyed[22]) && ((playerTileMapPOS.X >= world.buildingOldShop_top - distNearWall && playerTileMapPOS.X <= world.buildingOldShop_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingOldShop_right && playerTileMapPOS.Y >= world.buildingOldShop_left)))
            {
                playerMapLocation += "Building - Old Shop";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingOldShop_door1Row;
                door1Col = world.buildingOldShop_door1Col;
                door2Row = world.buildingOldShop_door2Row;
                door2Col = world.buildingOldShop_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 22;
                }
            }
            else if ((!world.buildingsDestroyed[6]) && ((playerTileMapPOS.X >= world.buildingChineseFood_top - distNearWall && playerTileMapPOS.X <= world.buildingChineseFood_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingChineseFood_right && playerTileMapPOS.Y >= world.buildingChineseFood_left)))
            {
                playerMapLocation += "Building - Chinese Food";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingChineseFood_door1Row;
                door1Col = world.buildingChineseFood_door1Col;
                door2Row = world.buildingChineseFood_door2Row;
                door2Col = world.buildingChineseFood_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 6;
                }
            }
            else
            {
                // Reached when no intact building's box holds the tile; door fields and
                // buildingAddress keep their last values.
                playerMapLocation += "Outside - Not In Building";
            }
            #endregion
        }

        /// <summary>
        /// Same matching rule as Quadrant 1 for the Quadrant 2 buildings. The first intact box that
        /// holds the tile wins, so where boxes widened by distNearWall overlap, the building
        /// earlier in this chain is chosen.
        /// </summary>
        void checkBuildingsQuadrantTwo()
        {
            #region ***Quadrant Two (2 / 4 Cases)***
            if ((!world.buildingsDestroyed[3]) && ((playerTileMapPOS.X >= world.buildingBakery_top - distNearWall && playerTileMapPOS.X <= world.buildingBakery_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingBakery_right && playerTileMapPOS.Y >= world.buildingBakery_left)))
            {
                playerMapLocation += "Building - Bakery";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingBakery_door1Row;
                door1Col = world.buildingBakery_door1Col;
                door2Row = world.buildingBakery_door2Row;
                door2Col = world.buildingBakery_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 3;
                }
            }
            else if ((!world.buildingsDestroyed[29]) && ((playerTileMapPOS.X >= world.buildingYarnStore_top - distNearWall && playerTileMapPOS.X <= world.buildingYarnStore_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingYarnStore_right && playerTileMapPOS.Y >= world.buildingYarnStore_left)))
            {
                playerMapLocation += "Building - Yarn Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingYarnStore_door1Row;
                door1Col = world.buildingYarnStore_door1Col;
                door2Row = world.buildingYarnStore_door2Row;
                door2Col = world.buildingYarnStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 29;
                }
            }
            else if ((!world.buildingsDestroyed[14]) && ((playerTileMapPOS.X >= world.buildingFlowerShop_top - distNearWall && playerTileMapPOS.X <= world.buildingFlowerShop_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingFlowerShop_right && playerTileMapPOS.Y >= world.buildingFlowerShop_left - distNearWall)))
            {
                playerMapLocation += "Building - Flower Shop";
                numOfDoorsToTheBuilding = 3;
                door1Row = world.buildingFlowerShop_door1Row;
                door1Col = world.buildingFlowerShop_door1Col;
                door2Row = world.buildingFlowerShop_door2Row;
                door2Col = world.buildingFlowerShop_door2Col;
                door3Row = world.buildingFlowerShop_door3Row;
                door3Col = world.buildingFlowerShop_door3Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 14;
                }
            }
            else if ((!world.buildingsDestroyed[19]) && ((playerTileMapPOS.X >= world.buildingHobbyStore_top && playerTileMapPOS.X <= world.buildingHobbyStore_bottom) && (playerTileMapPOS.Y <= world.buildingHobbyStore_right + distNearWall && playerTileMapPOS.Y >= world.buildingHobbyStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Hobby Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingHobbyStore_door1Row;
                door1Col = world.buildingHobbyStore_door1Col;
                door2Row = world.buildingHobbyStore_door2Row;
                door2Col = world.buildingHobbyStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 19;
                }
            }
            else if ((!world.buildingsDestroyed[21]) && ((playerTileMapPOS.X >= world.buildingOldBookStore_top && playerTileMapPOS.X <= world.buildingOldBookStore_bottom) && (playerTileMapPOS.Y <= world.buildingOldBookStore_right + distNearWall && playerTileMapPOS.Y >= world.buildingOldBookStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Old Book Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingOldBookStore_door1Row;
                door1Col = world.buildingOldBookStore_door1Col;
                door2Row = world.buildingOldBookStore_door2Row;
                door2Col = world.buildingOldBookStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 21;
                }
            }
            else if ((!world.buildingsDestroyed[17]) && ((playerTileMapPOS.X >= world.buildingGroceryStore_top && playerTileMapPOS.X <= world.buildingGroceryStore_bottom) && (playerTileMapPOS.Y <= world.buildingGroceryStore_right + distNearWall && playerTileMapPOS.Y >= world.buildingGroceryStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Grocery Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingGroceryStore_door1Row;
                door1Col = world.buildingGroceryStore_door1Col;
                door2Row = world.buildingGroceryStore_door2Row;
                door2Col = world.buildingGroceryStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 17;
                }
            }
            else if ((!world.buildingsDestroyed[26]) && ((playerTileMapPOS.X >= world.buildingRentalStore_top && playerTileMapPOS.X <= world.buildingRentalStore_bottom) && (playerTileMapPOS.Y <= world.buildingRentalStore_right + distNearWall && playerTileMapPOS.Y >= world.buildingRentalStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Rental Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingRentalStore_door1Row;
                door1Col = world.buildingRentalStore_door1Col;
                door2Row = world.buildingRentalStore_door2Row;
                door2Col = world.buildingRentalStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 26;
                }
            }
            else if ((!world.buildingsDestroyed[9]) && ((playerTileMapPOS.X >= world.buildingComputerStore_top && playerTileMapPOS.X <= world.buildingComputerStore_bottom) && (playerTileMapPOS.Y <= world.buildingComputerStore_right + distNearWall && playerTileMapPOS.Y >= world.buildingComputerStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Computer Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingComputerStore_door1Row;
                door1Col = world.buildingComputerStore_door1Col;
                door2Row = world.buildingComputerStore_door2Row;
                door2Col = world.buildingComputerStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 9;
                }
            }
            else
            {
                playerMapLocation += "Outside - Not In Building";
            }
            #endregion
        }

        /// <summary>
        /// Same rule for Quadrant 3; Book Store widens its top edge and both column edges, but not
        /// its bottom edge.
        /// </summary>
        void checkBuildingsQuadrantThree()
        {
            #region ***Quadrant Three (3 / 4 Cases)***
            if ((!world.buildingsDestroyed[7]) && ((playerTileMapPOS.X >= world.buildingCoffeeShop_top && playerTileMapPOS.X <= world.buildingCoffeeShop_bottom) && (playerTileMapPOS.Y <= world.buildingCoffeeShop_right + distNearWall && playerTileMapPOS.Y >= world.buildingCoffeeShop_left - distNearWall)))
            {
                playerMapLocation += "Building - Coffee Shop";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingCoffeeShop_door1Row;
                door1Col = world.buildingCoffeeShop_door1Col;
                door2Row = world.buildingCoffeeShop_door2Row;
                door2Col = world.buildingCoffeeShop_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 7;
                }
            }
            else if ((!world.buildingsDestroyed[4]) && ((playerTileMapPOS.X >= world.buildingBookStore_top - distNearWall && playerTileMapPOS.X <= world.buildingBookStore_bottom) && (playerTileMapPOS.Y <= world.buildingBookStore_right + distNearWall && playerTileMapPOS.Y >= world.buildingBookStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Book Store";
                numOfDoorsToTheBuilding = 3;
                door1Row = world.buildingBookStore_door1Row;
                door1Col = world.buildingBookStore_door1Col;
                door2Row = world.buildingBookStore_door2Row;
                door2Col = world.buildingBookStore_door2Col;
                door3Row = world.buildingBookStore_door3Row;
                door3Col = world.buildingBookStore_door3Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 4;
                }
            }
             else if ((!world.buildingsDestroyed[25]) && ((playerTileMapPOS.X >= world.buildingRecordStore_top - distNearWall && playerTileMapPOS.X <= world.buildingRecordStore_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingRecordStore_right && playerTileMapPOS.Y >= world.buildingRecordStore_left)))
            {
                playerMapLocation += "Building - Record Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingRecordStore_door1Row;
                door1Col = world.buildingRecordStore_door1Col;
                door2Row = world.buildingRecordStore_door2Row;
                door2Col = world.buildingRecordStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 25;
                }
            }
            else if ((!world.buildingsDestroyed[13]) && ((playerTileMapPOS.X >= world.buildingElectronicComponents_top - distNearWall && playerTileMapPOS.X <= world.buildingElectronicComponents_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingElectronicComponents_right && playerTileMapPOS.Y >= world.buildingElectronicComponents_left)))
            {
                playerMapLocation += "Building - Electronics Components";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingElectronicComponents_door1Row;
                door1Col = world.buildingElectronicComponents_door1Col;
                door2Row = world.buildingElectronicComponents_door2Row;
                door2Col = world.buildingElectronicComponents_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 13;
                }
            }
            else if ((!world.buildingsDestroyed[12]) && ((playerTileMapPOS.X >= world.buildingDollarStore_top - distNearWall && playerTileMapPOS.X <= world.buildingDollarStore_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingDollarStore_right && playerTileMapPOS.Y >= world.buildingDollarStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Dollar Store";
                numOfDoorsToTheBuilding = 3;
                door1Row = world.buildingDollarStore_door1Row;
                door1Col = world.buildingDollarStore_door1Col;
                door2Row = world.buildingDollarStore_door2Row;
                door2Col = world.buildingDollarStore_door2Col;
                door3Row = world.buildingDollarStore_door3Row;
                door3Col = world.buildingDollarStore_door3Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 12;
                }
            }
            else if ((!world.buildingsDestroyed[18]) && ((playerTileMapPOS.X >= world.buildingHatStore_top && playerTileMapPOS.X <= world.buildingHatStore_bottom) && (playerTileMapPOS.Y <= world.buildingHatStore_right + distNearWall && playerTileMapPOS.Y >= world.buildingHatStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Hat Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingHatStore_door1Row;
                door1Col = world.buildingHatStore_door1Col;
                door2Row = world.buildingHatStore_door2Row;
                door2Col = world.buildingHatStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 18;
                }
            }
            else if ((!world.buildingsDestroyed[20]) && ((playerTileMapPOS.X >= world.buildingImportToys_top && playerTileMapPOS.X <= world.buildingImportToys_bottom) && (playerTileMapPOS.Y <= world.buildingImportToys_right + distNearWall && playerTileMapPOS.Y >= world.buildingImportToys_left - distNearWall)))
            {
                playerMapLocation += "Building - Import Toys";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingImportToys_door1Row;
                door1Col = world.buildingImportToys_door1Col;
                door2Row = world.buildingImportToys_door2Row;
                door2Col = world.buildingImportToys_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 20;
                }
            }
            else
            {
                playerMapLocation += "Outside - Not In Building";
            }
            #endregion
        }

        /// <summary>
        /// Same rule for Quadrant 4; of these five buildings, only Apartments has three doors.
        /// </summary>
        void checkBuildingsQuadrantFour()
        {
            #region ***Quadrant Four (4 / 4 Cases)***
            if ((!world.buildingsDestroyed[16]) && ((playerTileMapPOS.X >= world.buildingGlassesStore_top && playerTileMapPOS.X <= world.buildingGlassesStore_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingGlassesStore_right && playerTileMapPOS.Y >= world.buildingGlassesStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Glasses Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingGlassesStore_door1Row;
                door1Col = world.buildingGlassesStore_door1Col;
                door2Row = world.buildingGlassesStore_door2Row;
                door2Col = world.buildingGlassesStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 16;
                }
            }
            else if ((!world.buildingsDestroyed[11]) && ((playerTileMapPOS.X >= world.buildingConvenienceStore_top && playerTileMapPOS.X <= world.buildingConvenienceStore_bottom) && (playerTileMapPOS.Y <= world.buildingConvenienceStore_right + distNearWall && playerTileMapPOS.Y >= world.buildingConvenienceStore_left - distNearWall)))
            {
                playerMapLocation += "Building - Convenience Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingConvenienceStore_door1Row;
                door1Col = world.buildingConvenienceStore_door1Col;
                door2Row = world.buildingConvenienceStore_door2Row;
                door2Col = world.buildingConvenienceStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 11;
                }
            }
            else if ((!world.buildingsDestroyed[0]) && ((playerTileMapPOS.X >= world.buildingApartments_top - distNearWall && playerTileMapPOS.X <= world.buildingApartments_bottom) && (playerTileMapPOS.Y <= world.buildingApartments_right + distNearWall && playerTileMapPOS.Y >= world.buildingApartments_left - distNearWall)))
            {
                playerMapLocation += "Building - Apartments";
                numOfDoorsToTheBuilding = 3;
                door1Row = world.buildingApartments_door1Row;
                door1Col = world.buildingApartments_door1Col;
                door2Row = world.buildingApartments_door2Row;
                door2Col = world.buildingApartments_door2Col;
                door3Row = world.buildingApartments_door3Row;
                door3Col = world.buildingApartments_door3Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 0;
                }
            }
            else if ((!world.buildingsDestroyed[5]) && ((playerTileMapPOS.X >= world.buildingBurgerPlace_top - distNearWall && playerTileMapPOS.X <= world.buildingBurgerPlace_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingBurgerPlace_right && playerTileMapPOS.Y >= world.buildingBurgerPlace_left)))
            {
                playerMapLocation += "Building - Burger Place";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingBurgerPlace_door1Row;
                door1Col = world.buildingBurgerPlace_door1Col;
                door2Row = world.buildingBurgerPlace_door2Row;
                door2Col = world.buildingBurgerPlace_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 5;
                }
            }
            else if ((!world.buildingsDestroyed[24]) && ((playerTileMapPOS.X >= world.buildingPrintingStore_top - distNearWall && playerTileMapPOS.X <= world.buildingPrintingStore_bottom + distNearWall) && (playerTileMapPOS.Y <= world.buildingPrintingStore_right && playerTileMapPOS.Y >= world.buildingPrintingStore_left)))
            {
                playerMapLocation += "Building - Printing Store";
                numOfDoorsToTheBuilding = 2;
                door1Row = world.buildingPrintingStore_door1Row;
                door1Col = world.buildingPrintingStore_door1Col;
                door2Row = world.buildingPrintingStore_door2Row;
                door2Col = world.buildingPrintingStore_door2Col;
                if (checkIfNearDoor())
                {
                    buildingAddress = 24;
                }
            }
            else
            {
                playerMapLocation += "Outside - Not In Building";
            }
            #endregion
        }


        //checking if player can enter a door, if they push 'A'
        bool checkIfNearDoor()
        {
            
            // Doors are tested in order by Chebyshev tile distance, and the first within
            // rangeToEnterDoor (5 after ResetAll) wins. For example, tile (200, 300) and door1
            // (203, 298) give max(3, 2) = 3, close enough. The result is mirrored into
            // world.ableToEnterBuilding.
            float tempRange = 0.0f;
            ifChecking = "checking... ";

            if (numOfDoorsToTheBuilding == 2)
            {
                tempRange = Math.Max(Math.Abs(playerTileMapPOS.X - door1Row), Math.Abs(playerTileMapPOS.Y - door1Col));

                okToEnterBuilding = tempRange <= rangeToEnterDoor ? true : false;

                if (!okToEnterBuilding)
                {
                    tempRange = Math.Max(Math.Abs(playerTileMapPOS.X - door2Row), Math.Abs(playerTileMapPOS.Y - door2Col));

                    okToEnterBuilding = tempRange <= rangeToEnterDoor ? true : false;
                }
            }else if (numOfDoorsToTheBuilding == 3)
            {
                tempRange = Math.Max(Math.Abs(playerTileMapPOS.X - door1Row), Math.Abs(playerTileMapPOS.Y - door1Col));

                okToEnterBuilding = tempRange <= rangeToEnterDoor ? true : false;

                if (!okToEnterBuilding)
                {
                    tempRange = Math.Max(Math.Abs(playerTileMapPOS.X - door2Row), Math.Abs(playerTileMapPOS.Y - door2Col));

                    okToEnterBuilding = tempRange <= rangeToEnterDoor ? true : false;
                }

                if (!okToEnterBuilding)
                {
                    tempRange = Math.Max(Math.Abs(playerTileMapPOS.X - door3Row), Math.Abs(playerTileMapPOS.Y - door3Col));

                    okToEnterBuilding = tempRange <= rangeToEnterDoor ? true : false;
                }
            } else if (numOfDoorsToTheBuilding == 1)
            {
                tempRange = Math.Max(Math.Abs(playerTileMapPOS.X - door1Row), Math.Abs(playerTileMapPOS.Y - door1Col));
            }
            else
            {
                // Any door count other than 1, 2 or 3 returns at once and leaves
                // world.ableToEnterBuilding unchanged.
                return false;
            }

            if (okToEnterBuilding)
            {
                world.ableToEnterBuilding = true;
                return true;
            }
            else
            {
                world.ableToEnterBuilding = false;
                return false;
            }
        }

        void debugReadout()
        {
            // Builds a multi-line status text from the tile and world position, buildings left
            // over the world's building count, the location label, the door-check state and
            // whether a bomb is armed.
            reverseModeFontText = "*******************************************************\n" +
                "*******************************************************\n\n" +
                "Reverse Mode : \n" +
                "playerPOS: " + playerTileMapPOS + " : " + playerPOS + "\n" +
                "Buildings left: " + buildingCountDown + " / " + world.buildingListRows.Count + "\n" +
                "Map Location : " + playerMapLocation + "\n" +
                "okToEnter : " + ifChecking + okToEnterBuilding + "\n\n" +
                "bomb is set: " + readyToDetonateBomb + "\n" +
                "*******************************************************\n" +
                "*******************************************************";
        }

        void controls()
        {

            // Must run first so every button and stick field read below reflects this frame.
            controllerReaderMain.readFullController();
            // Movement and camera come before the building actions, so an enter or leave this
            // frame shows in the camera only on the next frame.
            controlMovement();
            controlVibration();


            if (isInsideBuilding)
            {
              // Inside, the stick picks an exit door and the face buttons feed the bomb sequence;
              // B returns to the overworld at the chosen exit.
              getDirectionToLeave();
              setBomb();
              

                //press 'B' to leave house
                if (controllerReaderMain.buttonB == 1)
                {
                    // Leaving moves the player to the exit chosen by the stick, which defaults to
                    // the first door's exit set on entry.
                    leaveBuilding();
                    bombSettingCount = 0;
                    soundBank.PlayCue("interface_cancel");
                }
            }else if (readyToDetonateBomb && ! isInsideBuilding)
            {
                // A bomb armed earlier goes off on A anywhere outside; there is no distance check
                // to the armed building.
                if (controllerReaderMain.buttonA == 1)
                {
                    detonateBuilding();
                }

            }

            // okToEnterBuilding comes from the previous frame's building check; Y here enters the
            // building that check recorded in buildingAddress.
            if (okToEnterBuilding)
            {
                if (controllerReaderMain.buttonY == 1)
                {
                    // The bomb count restarts on every entry, so progress never carries between
                    // visits.
                    enterBuilding();
                    bombSettingCount = 0;
                    soundBank.PlayCue("interface_choosing");
                }
            }
        }


        //control movement for player
        void controlMovement()
        {
            // Only in the overworld do the sticks move the player: the right stick turns the
            // heading, and the left stick moves relative to it.
            if (!isInsideBuilding)
            {

                // Full right-stick deflection turns 0.1 rad per frame, about 63 frames for a full
                // turn.
                playerControlROT -= controllerReaderMain.thumbRightX * 0.1f;  //this is what controls your character's rotation
                playerVel.X = -(float)Math.Sin(playerControlROT);
                playerVel.Z = -(float)Math.Cos(playerControlROT);
                // The side vector is the heading turned by π/2, so at heading 0 forward is (0, 0,
                // -1) and this is (-1, 0, 0).
                playerVelL.X = -(float)Math.Sin(playerControlROT + MathHelper.PiOver2);
                playerVelL.Z = -(float)Math.Cos(playerControlROT + MathHelper.PiOver2);
                // Taken before speed scaling, so the camera offset keeps length 8 whatever the
                // stick does.
                cameraCentered = playerVel * 8.0f;

                // Step length is stick × pSpeedM × playerSpeedMultiplier × 2; full forward with
                // pSpeedM 36 and a multiplier of 1 moves 72 world units, about 0.43 tile, per
                // frame. The side term is negated so stick right moves toward +X at heading 0,
                // which is screen right for the camera behind.
                playerVel *= (controllerReaderMain.thumbLeftY * (pSpeedM * playerSpeedMultiplier));
                playerVelL *= -(controllerReaderMain.thumbLeftX * (pSpeedM * playerSpeedMultiplier));
                playerNextPOS = playerPOS + (playerVel + playerVelL) * 2.0f;



                #region legacy code
                // Inside the world bounds of 2 to 99320 on X and Z, a non-zero tileMapClosed cell
                // counts as walkable. The whole step is taken if its target cell is walkable;
                // otherwise Z and X are tried alone, letting the player slide along a wall. The X
                // test runs after Z may have moved, so it uses the new row.
                if ((playerNextPOS.X < 99320f) && (playerNextPOS.Z < 99320f) &&
                    (playerNextPOS.X > 2f) && (playerNextPOS.Z > 2f))
                {
                    // The map is indexed [row, column] = [floor(Z / 166.7), floor(X / 166.7)].
                    if (world.tileMapClosed[(int)Math.Floor(playerNextPOS.Z / 166.7f),
                        (int)Math.Floor(playerNextPOS.X / 166.7f)] != 0)
                    {
                        playerPOS += (playerVel + playerVelL) * 2.0f;
                    }
                    else
                    {
                        if (world.tileMapClosed[(int)Math.Floor(playerNextPOS.Z / 166.7f),
                            (int)Math.Floor(playerPOS.X / 166.7f)] != 0)
                        {
                            playerPOS.Z = playerNextPOS.Z;
                        }
                        if (world.tileMapClosed[(int)Math.Floor(playerPOS.Z / 166.7f),
                            (int)Math.Floor(playerNextPOS.X / 166.7f)] != 0)
                        {
                            playerPOS.X = playerNextPOS.X;
                        }
                    }
                }
                else
                {
                    // When the step leaves the bounds, each axis still moves if its own new value
                    // stays inside and its cell is walkable, so the player can slide along the
                    // world edge.
                    if (((playerNextPOS.Z < 99320f) && (playerNextPOS.Z > 2f)) &&
                        (world.tileMapClosed[(int)Math.Floor(playerNextPOS.Z / 166.7f),
                        (int)Math.Floor(playerPOS.X / 166.7f)] != 0))
                    {
                        playerPOS.Z = playerNextPOS.Z;
                    }
                    if (((playerNextPOS.X < 99320f) && (playerNextPOS.X > 2)) &&
                        (world.tileMapClosed[(int)Math.Floor(playerPOS.Z / 166.7f),
                        (int)Math.Floor(playerNextPOS.X / 166.7f)] != 0))
                    {
                        playerPOS.X = playerNextPOS.X;
                    }
                }
                #endregion

                // Tile recomputed right after moving, so the camera code and this frame's checks
                // use the new tile.
                playerTileMapPOS.X = (int)Math.Floor(playerPOS.Z / 166.7f);
                playerTileMapPOS.Y = (int)Math.Floor(playerPOS.X / 166.7f);

               
               

                Vector3 tempCamera = Vector3.Zero;  //***CAMERA***
                tempCamera.X = playerPOS.X;
                tempCamera.Z = playerPOS.Z;


                // Set every frame, so the overworld distance holds even after the inside value of
                // 1.
                cameraDistBehind = 600;

                // The eye sits 4800 × characterSize units behind the player along the heading and
                // 1400 × characterSize up. The target is 1600 ahead and 1600 up, 200 higher than
                // the eye over 6400 horizontal units, so the view tilts slightly upward.
                cameraPOS = tempCamera - cameraCentered * (cameraDistBehind * characterSize) + cameraHeight * characterSize;
                cameraLookAtPOS = tempCamera + cameraCentered * (cameraDistFront * characterSize) + cameraLookAtHeight * characterSize;

                // Sets the world's node yaw from the camera-to-target direction in the X-Z plane.
                // With no X difference it is π; otherwise it is -atan(dz / dx) ± π/2 by the sign
                // of dx. For example, a target straight along +X (dz 0, dx > 0) gives π/2, and
                // along -X gives -π/2.
                if (cameraLookAtPOS.X - cameraPOS.X == 0)
                {
                    world.enterBuildingNodeROT = 3.1415927f;
                }
                else
                {
                    if (cameraLookAtPOS.X < cameraPOS.X)
                    {
                        world.enterBuildingNodeROT = (float)(Math.Atan((cameraLookAtPOS.Z - cameraPOS.Z) / (cameraLookAtPOS.X - cameraPOS.X)) * -1.0 - MathHelper.PiOver2);
                    }
                    else if (cameraLookAtPOS.X > cameraPOS.X)
                    {
                        world.enterBuildingNodeROT = (float)(Math.Atan((cameraLookAtPOS.Z - cameraPOS.Z) / (cameraLookAtPOS.X - cameraPOS.X)) * -1.0 + MathHelper.PiOver2);
                    }
                }
                

            }

            //if in house, different perspective - closer to building
            if (isInsideBuilding)
            {
                //transplant player pos(tileMap) onto building pos

                Vector3 tempCamera = new Vector3(playerTileMapPOS.Y * 166.7f, 0f, playerTileMapPOS.X * 166.7f);  //***CAMERA***

                // Inside, the camera hangs 30000 units above the building tile and looks at a
                // point 1500 up and 0.5 toward -Z. That small offset keeps the view direction from
                // being exactly parallel to Vector3.Up, from which CreateLookAt cannot build a
                // view.
                cameraPOS = tempCamera + cameraHeight;
                cameraLookAtPOS = tempCamera + cameraLookAtHeight;
      
            }
        }

        //control vibration of controller
        void controlVibration()
        {
            // While the world reports vibration, the controller vibrates at currentVibration if
            // any building's entry in buildingVibrationList is set. If the scan reaches index 29
            // with none set, vibration stops; a list shorter than 30 with no entry set does
            // neither.
            if (world.controllerIsVibrating)
            {
                for (int i = 0; i < world.buildingVibrationList.Count; i++)
                {
                    if (world.buildingVibrationList[i])
                    {
                        GamePad.SetVibration(controllerReaderMain.playerIndex, currentVibration, currentVibration);
                        break;
                    }
                    else if(i == 29)
                    {
                        stopVibratingController();

                        world.controllerIsVibrating = false;
                    }
                }
            }
        }

        //set your bombs in overworld
        void setBomb()
        {
           // Input is ignored once the bomb is armed or while the wrong-press flash runs. A, X and
           // Y are tested in turn, so several buttons pressed in one frame are judged one after
           // another against the prompt as it changes.
           if (!readyToDetonateBomb && !showingIncorrect)
           {
               if (randBombsetNum < 1 && randBombsetNum > 3)
               {
                   randBombsetNum = 1; //weird bug fix
               }

               // A is correct only when the prompt is 1. Any A press then draws 1 to 3 (Next's
               // upper bound is exclusive) and turns a 1 into 3, so the next prompt is X with
               // chance 1/3 or Y with 2/3, never A again.
               if (controllerReaderMain.buttonA == 1)
               {
                   if (randBombsetNum == 1)
                   {
                       bombSettingCount++;
                       soundBank.PlayCue("bombset_press");
                   }
                   else
                   {
                       // A wrong press restarts the count and starts the flash, which also blocks
                       // input until Draw ends it.
                       bombSettingCount = 0;
                       showingIncorrectCounter = 0;
                       showingIncorrect = true;
                       soundBank.PlayCue("bombset_incorrect");
                   }

                   randBombsetNum = randomNum.Next(1,4);
                   if (randBombsetNum == 1)
                   {
                       randBombsetNum = 3;
                   }
               }

               // Same for X: after any X press, a drawn 2 becomes 1, so the next prompt is A (2/3)
               // or Y (1/3).
               if (controllerReaderMain.buttonX == 1)
               {
                   if (randBombsetNum == 2)
                   {
                       bombSettingCount++;
                       soundBank.PlayCue("bombset_press");
                   }
                   else
                   {
                       bombSettingCount = 0;
                       showingIncorrectCounter = 0;
                       showingIncorrect = true;
                       soundBank.PlayCue("bombset_incorrect");
                   }

                   randBombsetNum = randomNum.Next(1, 4);
                   if (randBombsetNum == 2)
                   {
                       randBombsetNum = 1;
                   }
               }

               // Same for Y: a drawn 3 becomes 2, so the next prompt is A (1/3) or X (2/3).
               if (controllerReaderMain.buttonY == 1)
               {
                   if (randBombsetNum == 3)
                   {
                       bombSettingCount++;
                       soundBank.PlayCue("bombset_press");
                   } else
                   {
                       bombSettingCount = 0;
                       showingIncorrectCounter = 0;
                       showingIncorrect = true;
                       soundBank.PlayCue("bombset_incorrect");
                   }

                   randBombsetNum = randomNum.Next(1, 4);
                   if (randBombsetNum == 3)
                   {
                       randBombsetNum = 2;
                   }
               }

               // Arming takes a snapshot of the current building so the detonation targets it
               // later, and tells the world a detonation is possible.
               if (bombSettingCount >= playerBombSetCountMax)
               {
                   bombSettingCount = 0;
                   world.ableToDetonateBuilding = true;
                   readyToDetonateBomb = true;
                   showBombsetCompletion = true;
                   buildingAddressToBomb = buildingAddress;
                   soundBank.PlayCue("bombset_complete");
               }
           }
        }

        //player enters a house
        void enterBuilding()
        {
            // Order matters: the door list must exist before getFirstDoorPOS reads its first
            // entry, and both use the door tiles from the building check that set buildingAddress.
            // Indexing by buildingAddress is in range because entry is offered only after a
            // successful door check has set it.
            pushExitDoorsIntoArray();
            isInsideBuilding = true;
            // A fresh random prompt from 1 to 3, so a new visit does not continue the old prompt.
            randBombsetNum = randomNum.Next(1, 4);

            getFirstDoorPOS();
            arrowDirection = doorDirections[0];

            // The player is moved to the building's listed tile, so Draw places the prompt models
            // there and the overhead camera centers on it.
            playerTileMapPOS.X = world.buildingListRows[buildingAddress];
            playerTileMapPOS.Y = world.buildingListCols[buildingAddress];
            playerPOS.Z = playerTileMapPOS.X * 166.7f;
            playerPOS.X = playerTileMapPOS.Y * 166.7f;

            // Overhead values used by controlMovement's inside branch; leaveBuilding restores the
            // overworld ones.
            cameraHeight = new Vector3(0, 30000f, 0);
            cameraLookAtHeight = new Vector3(0, 1500, -0.5f);

            cameraDistBehind = 1;
            cameraDistFront = 1;
        }

        void pushExitDoorsIntoArray()
        {

            // Cleared first so a new visit never keeps the previous building's exits. For every
            // index 0 to 29 the entry count equals the door count the quadrant checks set, so door
            // k+1 always has entry k. Codes are listed in ascending order: 4 is never first and 1
            // is never after first, which getFirstDoorPOS and getDirectionToLeave rely on.
            doorDirections.Clear();


            //arrow directions, 1 = up, 2 = right, 3 = down, 4 = left - from birdpov

            if (buildingAddress <= 14)
            {
                // The nested ranges only split the lookup; any address outside 0 to 29, such as
                // -1, leaves the list empty.
                if (buildingAddress <= 6)
                {
                    if (buildingAddress == 0)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 1)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 2)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(3);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 3)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                    else if (buildingAddress == 4)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 5)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                    else if (buildingAddress == 6)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                }
                else if (buildingAddress > 6)
                {
                    if (buildingAddress == 7)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 8)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                    else if (buildingAddress == 9)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 10)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(2);
                        doorDirections.Add(3);
                    }
                    else if (buildingAddress == 11)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 12)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 13)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                    else if (buildingAddress == 14)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                        doorDirections.Add(4);
                    }
                }
            }
            else if (buildingAddress > 14)
            {
                if (buildingAddress <= 22)
                {
                    if (buildingAddress == 15)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 16)
                    {
                        doorDirections.Add(3);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 17)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 18)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 19)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 20)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 21)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 22)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                }
                else if (buildingAddress > 22)
                {
                    if (buildingAddress == 23)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 24)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                    else if (buildingAddress == 25)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                    else if (buildingAddress == 26)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 27)
                    {
                        doorDirections.Add(2);
                        doorDirections.Add(4);
                    }
                    else if (buildingAddress == 28)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                    else if (buildingAddress == 29)
                    {
                        doorDirections.Add(1);
                        doorDirections.Add(3);
                    }
                }
            }
        }

        void leaveBuilding()
        {
            
            // Only X and Z come from the exit point; getSidewalkElevation sets the height later in
            // the same Update.
            playerPOS.Z = leavingPOS.Z;
            playerPOS.X = leavingPOS.X;

            // These tiles are not floored here; getTileMapPOS floors them later in the same
            // Update, before any check uses them.
            playerTileMapPOS.X = playerPOS.Z / 166.7f;
            playerTileMapPOS.Y = playerPOS.X / 166.7f;

            cameraHeight = new Vector3(0, 1400f, 0);
            cameraLookAtHeight = new Vector3(0, 1600f, 0);
            cameraDistBehind = 600;
            cameraDistFront = 200;

            // readyToDetonateBomb stays set, so an armed bomb can be set off once outside; only
            // the completion sign is cleared.
            if (showBombsetCompletion)
            {
                showBombsetCompletion = false;
            }

            isInsideBuilding = false;
        }

        void detonateBuilding()
        {
            // Steps run in this order so the vibration strength is computed from the player's
            // distance before the motors are set, and heroes are alerted after the world has been
            // told which building goes.
            bombSettingCount = 0;
            readyToDetonateBomb = false;
            soundBank.PlayCue("destruction");
            checkDistBuildingToPlayer(buildingAddressToBomb);
            GamePad.SetVibration(controllerReaderMain.playerIndex, currentVibration, currentVibration);
            world.controllerIsVibrating = true;

            // Entry is withdrawn in the world until the next door check sets it again.
            if (world.ableToEnterBuilding == true)
            {
                world.ableToEnterBuilding = false;
            }
            world.ableToDetonateBuilding = false;
            world.detonateBuilding(buildingAddressToBomb);

            checkDistBuildingToNPCHero(buildingAddressToBomb);
            // Both counters count down together from 30.
            buildingsLeft--;
            buildingCountDown--;
        }

        //notify npc's to go to site
        void checkDistBuildingToNPCHero(int bAddress)
        {
            // Each hero within rangeToDestroyedBuilding (200) tiles, Chebyshev, of the destroyed
            // building's tile is marked alerted and made to wait with the idle cycle, and the
            // shared chase range widens to heroChaseRangeAlerted. For example, a hero 150 rows and
            // 40 columns away has distance 150 and is alerted.
            float tempRange = 0.0f;

            for (int i = 0; i < npcHeroGroup.Count; i++)
            {
                tempRange = Math.Max(Math.Abs(npcHeroGroup[i].npcTileMapPOS.X - world.buildingListRows[bAddress]), Math.Abs(npcHeroGroup[i].npcTileMapPOS.Y - world.buildingListCols[bAddress]));

                if (tempRange <= rangeToDestroyedBuilding)
                {
                    if (!npcHeroGroup[i].alertedToDestruction)
                    {
                        npcHeroGroup[i].alertedToDestruction = true;

                    }
                        // This runs for every hero in range, whether it was alerted before or not.
                        rangePlayerChase = heroChaseRangeAlerted;
                        npcHeroGroup[i].wait = true;
                        npcHeroGroup[i].whichNPCCycle = 0;
                    

                }
            }
        }

        //controller vibration in overworld
        void checkDistBuildingToPlayer(int bAddress)
        {
            // Vibration falls linearly from vibrationMax at distance 0 to 0 at
            // world.tileMapRowsMax tiles, then is clamped to that range. For example, with
            // vibrationMax 0.4, a 600-row map and a distance of 150 tiles: 0.4 × (1 - 150 / 600) =
            // 0.3.
            float tempRange = 0.0f;
            tempRange = Math.Max(Math.Abs(playerTileMapPOS.X - world.buildingListRows[bAddress]), Math.Abs(playerTileMapPOS.Y - world.buildingListCols[bAddress]));

            currentVibration = vibrationMax * (1.0f - (tempRange / world.tileMapRowsMax));

            if (currentVibration >= vibrationMax)
                currentVibration = vibrationMax;
            else if (currentVibration <= 0f)
                currentVibration = 0f;

        }

        void getFirstDoorPOS()
        {
            // Default exit through the first door: direction 1 places the exit 200 units toward
            // -Z, 2 toward +X and 3 toward +Z. The heading set with it faces back toward the
            // building: at about π forward is +Z, at π/2 it is -X, and at 0 it is -Z. A first
            // entry of 4 matches no branch, and no building lists 4 first.
            if (doorDirections[0] == 1)
            {
                leavingPOS.Z = (door1Row * 166.7f) - pushAwayFromDoorDist;
                leavingPOS.X = door1Col * 166.7f;
                arrowDirection = 1;
                playerControlROT = 3.1615927f; //Thursday March 29
            }
            else if (doorDirections[0] == 2)
            {

                leavingPOS.Z = door1Row * 166.7f;
                leavingPOS.X = (door1Col * 166.7f) + pushAwayFromDoorDist;
                arrowDirection = 2;
                playerControlROT = 1.5707964f; //Thursday March 29
            }
            else if (doorDirections[0] == 3)
            {

                leavingPOS.Z = (door1Row * 166.7f) + pushAwayFromDoorDist;
                leavingPOS.X = (door1Col * 166.7f);
                arrowDirection = 3;
                playerControlROT = 0f; //Thursday March 29
            }
        }

        //get the directions to leave the house
        void getDirectionToLeave()
        {
            // A stick push of at least 0.8 picks the exit door lying that way, testing up, right,
            // down and left in that order, so a diagonal counts as up or right first. Entry k of
            // doorDirections pairs with door k+1; reading entry 1 is always in range, since every
            // building has at least two exits. Pushing toward a side with no door keeps the
            // current choice.
            if (controllerReaderMain.thumbLeftY >= 0.8f)
            {


                if (doorDirections[0] == 1)
                {
                    leavingPOS.Z = (door1Row * 166.7f) - pushAwayFromDoorDist;
                    leavingPOS.X = door1Col * 166.7f;
                    arrowDirection = 1;
                    playerControlROT = 3.1615927f; //Thursday March 29
                }

            }else if (controllerReaderMain.thumbLeftX >= 0.8f)
            {
                if (doorDirections[0] == 2)
                {
                    
                    leavingPOS.Z = door1Row * 166.7f;
                    leavingPOS.X = (door1Col * 166.7f) + pushAwayFromDoorDist;
                    arrowDirection = 2;
                    playerControlROT = 1.5707964f; //Thursday March 29
                } else if (doorDirections[1] == 2)
                {
                    
                    leavingPOS.Z = door2Row * 166.7f;
                    leavingPOS.X = (door2Col * 166.7f) + pushAwayFromDoorDist;
                    arrowDirection = 2;
                    playerControlROT = 1.5707964f; //Thursday March 29
                }
  
            } else if (controllerReaderMain.thumbLeftY <= -0.8f)
            {
                if (doorDirections[0] == 3)
                {
                    
                    leavingPOS.Z = (door1Row * 166.7f) + pushAwayFromDoorDist;
                    leavingPOS.X = (door1Col * 166.7f);
                    arrowDirection = 3;
                    playerControlROT = 0f; //Thursday March 29
                }else if (doorDirections[1] == 3)
                {
                    
                    leavingPOS.Z = (door2Row * 166.7f) + pushAwayFromDoorDist;
                    leavingPOS.X = (door2Col * 166.7f);
                    arrowDirection = 3;
                    playerControlROT = 0f; //Thursday March 29
                }else if (doorDirections.Count >= 3)
                {
                    if (doorDirections[2] == 3)
                    {
                        
                        leavingPOS.Z = (door3Row * 166.7f) + pushAwayFromDoorDist;
                        leavingPOS.X = (door3Col * 166.7f);
                        arrowDirection = 3;
                        playerControlROT = 0f; //Thursday March 29
                    }
                }
            }else if (controllerReaderMain.thumbLeftX <= -0.8f)
            {
                // Left starts at entry 1 because no building lists 4 first.
                if (doorDirections[1] == 4)
                {                    
                    leavingPOS.Z = door2Row * 166.7f;
                    leavingPOS.X = (door2Col * 166.7f) - pushAwayFromDoorDist;
                    arrowDirection = 4;
                    playerControlROT = -1.5707964f; //Thursday March 29
                }else if (doorDirections.Count >= 3)
                {
                    if (doorDirections[2] == 4)
                    {
                        
                        leavingPOS.Z = door3Row * 166.7f;
                        leavingPOS.X = (door3Col * 166.7f) - pushAwayFromDoorDist;
                        arrowDirection = 4;
                        playerControlROT = -1.5707964f; //Thursday March 29
                    }
                }

            }
        }


        //get the player cycle for their run animation
        void getPlayerCycle()
        {
            // Bands on the left stick's magnitude: up to 0.1 is idle with speed 0, up to 0.9 is
            // cycle 1 with speed 10, and up to 1.5 is cycle 2 with speed 36. For example, (0.5,
            // 0.5) has magnitude 0.71, giving cycle 1; a full corner (1, 1) is 1.41, still cycle
            // 2. Above 1.5, nothing changes.
            if ((Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) >= 0.0) && (Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2))) <= 0.1)
            {
                whichPlayerCycle = 0;
                pSpeedM = 0;
            }
            else if ((Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) > 0.1) && (Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2))) <= 0.9)
            {
                whichPlayerCycle = 1;
                pSpeedM = 10;
            }
            else if ((Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) > 0.9) && (Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2))) <= 1.5)
            {
                whichPlayerCycle = 2;
                pSpeedM = 36;
            }
        }

        //get the player direction
        void getPlayerROT()
        {
           
                // Keeps the last facing while idle. Otherwise the facing is the stick angle
                // relative to the heading: stick up (0, 1) gives the heading itself, right (1, 0)
                // gives heading - π/2, left (-1, 0) gives heading + π/2, and down (0, -1) gives
                // heading - π.
                if (whichPlayerCycle != 0)
                {
                    if (controllerReaderMain.thumbLeftX < 0.0f)
                    {
                        playerROT = (float)(Math.Atan(controllerReaderMain.thumbLeftY / controllerReaderMain.thumbLeftX) + MathHelper.PiOver2 + playerControlROT);
                    }
                    else if (controllerReaderMain.thumbLeftX > 0.0f)
                    {
                        playerROT = (float)(Math.Atan(controllerReaderMain.thumbLeftY / controllerReaderMain.thumbLeftX) - MathHelper.PiOver2 + playerControlROT);
                    }
                    else if (controllerReaderMain.thumbLeftX == 0.0f)
                    {
                        if (controllerReaderMain.thumbLeftY > 0.0f)
                        {
                            playerROT = (float)(Math.Atan(1.0f) - MathHelper.PiOver2 + playerControlROT + (MathHelper.PiOver4));
                        }
                        else if (controllerReaderMain.thumbLeftY < 0.0f)
                        {
                            playerROT = (float)(Math.Atan(-1.0f) - MathHelper.Pi + playerControlROT + (MathHelper.PiOver4));
                        }
                        else if (controllerReaderMain.thumbLeftY == 0.0f)
                        {
                            //NOTHING
                        }
                    }

                }

            
        }

        void getTileMapPOS()
        {
            // Floors the world position to tiles every frame, which also turns the fractional
            // tiles left by leaveBuilding into whole ones.
            playerTileMapPOS.X = (int)Math.Floor(playerPOS.Z / 166.7f);
            playerTileMapPOS.Y = (int)Math.Floor(playerPOS.X / 166.7f);
        }

        void getSidewalkElevation()
        {
            // Raised sidewalk tiles lift the player to 60 units and ground tiles put it at 0; any
            // other tile value keeps the previous height. The tile is used directly as an index,
            // so it must lie inside tileMapSidewalk.
            if (world.tileMapSidewalk[(int)playerTileMapPOS.X, (int)playerTileMapPOS.Y] == world.tileMapSidewalk_ground)
                playerPOS.Y = 0;
            else if (world.tileMapSidewalk[(int)playerTileMapPOS.X, (int)playerTileMapPOS.Y] == world.tileMapSidewalk_raised)
                playerPOS.Y = 60.0f;

            //for NPC heroes
            if (npcHeroGroup.Count > 0)
            {
                for (int i = 0; i < npcHeroGroup.Count; i++)
                {

                    // Heroes get the same two heights from their own tiles.
                    if (world.tileMapSidewalk[(int)npcHeroGroup[i].npcTileMapPOS.X, (int)npcHeroGroup[i].npcTileMapPOS.Y] == world.tileMapSidewalk_raised)
                    {
                        npcHeroGroup[i].npcPOS.Y = 60.0f;
                    }
                    else if (world.tileMapSidewalk[(int)npcHeroGroup[i].npcTileMapPOS.X, (int)npcHeroGroup[i].npcTileMapPOS.Y] == world.tileMapSidewalk_ground)
                    {
                        npcHeroGroup[i].npcPOS.Y = 0;
                    }
                }
            }
        }

        /******BEGIN Draw()***************************************************/
        public void Draw(GraphicsDeviceManager graphics)
        {
            // Recomputed every frame so the prompt projections follow viewport changes.
            aspectRatio = graphics.GraphicsDevice.Viewport.Width /
                (float)graphics.GraphicsDevice.Viewport.Height;

            // Black background only when the world's sState is 5 and neither slide is running;
            // white otherwise.
            if (world.sState == 5
                && !world.isSlidingIn
                && !world.isSlidingOut)
            {
                graphics.GraphicsDevice.Clear(Color.Black);
            }
            else
            {
                graphics.GraphicsDevice.Clear(Color.White);
            }

            // Set every frame, which also undoes the depth-test switch-off left by
            // drawBombsetSequence_Complete.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            //this line needed for texture
            float worldTranslationX = 0.0f;
            float worldTranslationZ = 0.0f;

           
            // World, player and heroes draw first, then the prompt models.
            world.Draw(playerPOS, worldTranslationX, worldTranslationZ, graphics);
            player.Draw(graphics);

            if (npcHeroGroup.Count > 0)
            {
                for (int i = 0; i < npcHeroGroup.Count; i++)
                {
                    npcHeroGroup[i].Draw(graphics);
                }
            }

            if (isInsideBuilding)
            {
                // Inside, exit arrows are drawn from arrowDirection and the chosen exit point.
                world.drawExitArrows(arrowDirection, leavingPOS, graphics);

                if (!readyToDetonateBomb)
                {
                    if (!showingIncorrect)
                    {

                    // The shaded backing is drawn before the button model that matches the prompt.
                    drawBombsetSequence_Shade();

                   




                    if (randBombsetNum == 1)
                    {
                        drawBombsetSequence_A();
                    }
                    else if (randBombsetNum == 2)
                    {
                        drawBombsetSequence_X();
                    }
                    else if (randBombsetNum == 3)
                    {
                        drawBombsetSequence_Y();
                    }
                    }
                    else if (showingIncorrect)
                    {
                        // The flash is timed in Draw calls. With a maximum of 150, the sign shows
                        // for counts up to 30, from 60 to 90 and from 120 to 149, and is hidden
                        // between, giving three blinks; at 150 the flash ends and setBomb accepts
                        // input again.
                        showingIncorrectCounter++;

                        if (showingIncorrectCounter < showingIncorrectCounterMax)
                        {
                            if (showingIncorrectCounter <= (showingIncorrectCounterMax / 5) ||
                                (showingIncorrectCounter >= ((showingIncorrectCounterMax / 5) * 2) &&
                                showingIncorrectCounter <= ((showingIncorrectCounterMax / 5) * 3)) ||
                                showingIncorrectCounter >= ((showingIncorrectCounterMax / 5) * 4))
                            {
                                drawBombsetSequence_Incorrect();
                            }
                        }
                        else if (showingIncorrectCounter >= showingIncorrectCounterMax)
                        {
                            showingIncorrect = false;
                        }
                    }
                }
                else if (readyToDetonateBomb && showBombsetCompletion)
                {
                    // Shown from arming until leaving clears showBombsetCompletion.
                    drawBombsetSequence_Complete(graphics);
                }
            }
        }
        /******END Draw()*****************************************************/

        #region bombset_drawing

        /******BEGIN drawBombsetSequence_A()**********************************/
        void drawBombsetSequence_A()
        {

            // Bone transforms are copied into a new array on each call, so every mesh is placed by
            // its bone's absolute transform.
            Matrix[] bombsetS_Transforms = new Matrix[bombsetS_A.Bones.Count];
            bombsetS_A.CopyAbsoluteBoneTransformsTo(bombsetS_Transforms);

            foreach (ModelMesh mesh in bombsetS_A.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // Full white ambient light with both directional lights off renders the model
                    // flat and unshaded.
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Enabled = false;
                    effect.DirectionalLight1.Enabled = false;
                    effect.LightingEnabled = true;

                    

                    // Placed at playerPOS, which inside a building is the building's tile center
                    // under the overhead camera; the Y rotation of 0 is the identity.
                    effect.World = bombsetS_Transforms[mesh.ParentBone.Index]
                       * Matrix.CreateRotationY(0f)
                        * Matrix.CreateTranslation(playerPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // 45-degree field of view with near and far planes of 1 and 500000, so the
                    // model stays in view from the camera 30000 units up.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                        aspectRatio,
                        1.0f,
                        500000.0f);

                }
                mesh.Draw();
            }
        }
        /******END drawBombsetSequence_A()************************************/

        /******BEGIN drawBombsetSequence_X()**********************************/
        void drawBombsetSequence_X()
        {

            // Same setup as drawBombsetSequence_A, for the X prompt model.
            Matrix[] bombsetS_Transforms = new Matrix[bombsetS_X.Bones.Count];
            bombsetS_X.CopyAbsoluteBoneTransformsTo(bombsetS_Transforms);

            foreach (ModelMesh mesh in bombsetS_X.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Enabled = false;
                    effect.DirectionalLight1.Enabled = false;
                    effect.LightingEnabled = true;

                    effect.World = bombsetS_Transforms[mesh.ParentBone.Index]
                       * Matrix.CreateRotationY(0f)
                        * Matrix.CreateTranslation(playerPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                        aspectRatio,
                        1.0f,
                        500000.0f);

                }
                mesh.Draw();
            }
        }
        /******END drawBombsetSequence_X()************************************/

        /******BEGIN drawBombsetSequence_Y()**********************************/
        void drawBombsetSequence_Y()
        {

            // Same setup as drawBombsetSequence_A, for the Y prompt model.
            Matrix[] bombsetS_Transforms = new Matrix[bombsetS_Y.Bones.Count];
            bombsetS_Y.CopyAbsoluteBoneTransformsTo(bombsetS_Transforms);

            foreach (ModelMesh mesh in bombsetS_Y.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Enabled = false;
                    effect.DirectionalLight1.Enabled = false;
                    effect.LightingEnabled = true;

                    effect.World = bombsetS_Transforms[mesh.ParentBone.Index]
                       * Matrix.CreateRotationY(0f)
                        * Matrix.CreateTranslation(playerPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                        aspectRatio,
                        1.0f,
                        500000.0f);

                }
                mesh.Draw();
            }
        }
        /******END drawBombsetSequence_Y()************************************/

        /******BEGIN drawBombsetSequence_Shade()******************************/
        void drawBombsetSequence_Shade()
        {

            // Unlike the prompt models, this one is lit: 0.3 ambient plus a warm key light from
            // (1, -1, -1) and a dim fill from the opposite direction, both normalized.
            Matrix[] bombsetS_Transforms = new Matrix[bombsetS_Shade.Bones.Count];
            bombsetS_Shade.CopyAbsoluteBoneTransformsTo(bombsetS_Transforms);

            foreach (ModelMesh mesh in bombsetS_Shade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;



                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 0.95f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1,-1,-1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(.35f, .35f, .40f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));
                    effect.LightingEnabled = true;

                    effect.World = bombsetS_Transforms[mesh.ParentBone.Index]
                       * Matrix.CreateRotationY(0f)
                        * Matrix.CreateTranslation(playerPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                        aspectRatio,
                        1.0f,
                        500000.0f);

                }
                mesh.Draw();
            }
        }
        /******END drawBombsetSequence_Shade()*******************************/

        /******BEGIN drawBombsetSequence_Incorrect()**************************/
        void drawBombsetSequence_Incorrect()
        {
            // Draws the shade model and then the sign model at the same spot. Neither sets
            // lighting, so their effects keep whatever settings they already hold.
            Matrix[] bombsetS_Transforms_Sh = new Matrix[bombsetS_IS.Bones.Count];
            bombsetS_IS.CopyAbsoluteBoneTransformsTo(bombsetS_Transforms_Sh);

            foreach (ModelMesh mesh in bombsetS_IS.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    


                    effect.World = bombsetS_Transforms_Sh[mesh.ParentBone.Index]
                       * Matrix.CreateRotationY(0f)
                        * Matrix.CreateTranslation(playerPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                        aspectRatio,
                        1.0f,
                        500000.0f);

                }
                mesh.Draw();
            }


            // Drawn second, so it lies over the shade model where depth allows.
            Matrix[] bombsetS_Transforms = new Matrix[bombsetS_Incorrect.Bones.Count];
            bombsetS_Incorrect.CopyAbsoluteBoneTransformsTo(bombsetS_Transforms);

            foreach (ModelMesh mesh in bombsetS_Incorrect.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    


                    effect.World = bombsetS_Transforms[mesh.ParentBone.Index]
                       * Matrix.CreateRotationY(0f)
                        * Matrix.CreateTranslation(playerPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                        aspectRatio,
                        1.0f,
                        500000.0f);

                }
                mesh.Draw();
            }
        }
        /******END drawBombsetSequence_Incorrect()****************************/

        /******BEGIN drawBombsetSequence_Complete()***************************/
        void drawBombsetSequence_Complete(GraphicsDeviceManager graphics)
        {
            // Depth testing is switched off so both models draw over the scene in call order,
            // shade first; it stays off until the next Draw resets it.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.None;



            // The same width-over-height ratio as aspectRatio, computed again from the device.
            float worldAspectRatio =
                graphics.GraphicsDevice.Viewport.Width /
                (float)graphics.GraphicsDevice.Viewport.Height;

            //completion shade model
            Matrix[] bombsetS_Transforms_Sh = new Matrix[bombsetS_CompleteShade.Bones.Count];
            bombsetS_CompleteShade.CopyAbsoluteBoneTransformsTo(bombsetS_Transforms_Sh);

            foreach (ModelMesh mesh in bombsetS_CompleteShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;



                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    // White key light and a grey fill, both brighter than the lights on the prompt
                    // shade model.
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));
                    effect.LightingEnabled = true;

                    effect.World = bombsetS_Transforms_Sh[mesh.ParentBone.Index]
                       * Matrix.CreateRotationY(0f)
                        * Matrix.CreateTranslation(playerPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                        worldAspectRatio,
                        1.0f,
                        500000.0f);

                }
                mesh.Draw();
            }

            // Drawn after the shade with depth testing off, so it always lies on top.
            Matrix[] bombsetS_Transforms = new Matrix[bombsetS_Complete.Bones.Count];
            bombsetS_Complete.CopyAbsoluteBoneTransformsTo(bombsetS_Transforms);

            foreach (ModelMesh mesh in bombsetS_Complete.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;



                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));
                    effect.LightingEnabled = true;

                    effect.World = bombsetS_Transforms[mesh.ParentBone.Index]
                       * Matrix.CreateRotationY(0f)
                        * Matrix.CreateTranslation(playerPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                        worldAspectRatio,
                        1.0f,
                        500000.0f);

                }
                mesh.Draw();
            }
        }
        /******END drawBombsetSequence_Complete()*****************************/




        #endregion bombset_drawing
    }
}
