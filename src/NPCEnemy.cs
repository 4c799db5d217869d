using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;

namespace Chalked
{
    class NPCEnemy
    {
        #region NPCENEMY: Variables

        public bool debugMode;
        public bool hasSetBomb;
        public bool isCaught;
        public bool isEvading;
        public bool manuallyReleaseNodes;
        public bool movingToBuilding = true;
        public bool movingToSafePoint;
        public bool nodeIsAvailable;
        public bool releasingSafePoint;
        public bool removeSelf;
        public bool safeNodeIsAvailable;
        public bool waitingForNodeAvailability;
        public bool waitingForSafeNodeAvailability;
        public bool waitForNodeRemoval;
        public bool waitForSelfRemoval;

        public int quadrant;
        public int tagged;
        public int tileMapRowsMax;
        public int tileMapColsMax;
        public int unitMapRowsMax;
        public int unitMapColsMax;
        public int usingNPCSharedListIdx;
        public int usingSafePointIdx;
        public int usingRemovalNodeIdx;

        public int[,] npcTileMap;
        public float distToPlayer;
        public float npcSize;
        public List<int> listOfBuildingRows;
        public List<int> listOfBuildingCols;
        public List<bool> listOfBuildingAvailibility;
        public List<int> listOfSafePointRows;
        public List<int> listOfSafePointCols;
        public List<bool> listOfSafePointAvailibility;
        public List<int> listOfRemovalNodeRows;
        public List<int> listOfRemovalNodeCols;
        public List<Vector2> listOfRangePOS;
        public Vector2 npcTileMapPOS;
        public Vector3 npcPOS;

        bool unableToOptimize;

        bool hasChosenNode;
        bool isEnemySearching;
        bool npcFoundDeadEnd;
        public bool npcFoundPath;
        bool npcReachedGoal;
        bool optimizingPath;
        bool pathBoolean = true;
        bool stopAndPickNewPath;
        bool createBomb;
        public bool setBomb;

        int currentNodeCost;
        int currentLowCostNodeRow;
        int currentLowCostNodeCol;
        int movingToRowStepIdx;
        int movingToColStepIdx;
        int pathFindingCountMax;
        int previousNodeRow;
        int previousNodeCol;
        int searchAttempts;
        int shortestNodeDist;
        int timerHoldSeconds;
        public int timerStopwatch;
        public int timerEndBombSetting;

        float rangeToPickNewPath;
        float rangeToAvoid;
        public List<int> pathFindingRowList;
        public List<int> pathFindingColList;

        public int whichNPCCycle;

        float aspectRatio;
        float npcROT;
        float npcRemoveROT;
        public float npcSpeed;

        GameTime npcTimer;
        Vector3 cameraPOS;
        Vector3 cameraLookAtPOS;

        Model npcIdle;
        AnimationClip npcIdle_AC;
        AnimationPlayer npcIdle_AP;
        SkinningData npcIdle_SD;
        Model npcWalk;
        AnimationClip npcWalk_AC;
        AnimationPlayer npcWalk_AP;
        SkinningData npcWalk_SD;
        Model npcRun;
        AnimationClip npcRun_AC;
        AnimationPlayer npcRun_AP;
        SkinningData npcRun_SD;

        SpriteBatch npcSpriteBatch;

        #endregion
        #region NPCENEMY: Initialization - Loading and Setting Files

        //Constructor.
        public NPCEnemy(GameTime gameTime, Vector2 ntPOS, int tMRM, int uMRM, int[,] tMap,
                        List<int> npcSRList, List<int> npcSCList, List<bool> availibilityList,
                        List<int> npcSafePointRow, List<int> npcSafePointCol, List<bool> availibilitySafePointList,
                        List<int> rNRowList, List<int> rNColList,
                        ContentManager cM, GraphicsDevice gD)
        {
            //Builds the NPCEnemy.
            //Declare and set default bool values.
            isCaught = false;
            isEvading = false;

            //Set default size.
            npcSize = 1.0f;

            //Declare npcTimer and set it to gameTime.
            npcTimer = new GameTime();
            // Only the reference is stored, and settingBomb reads TotalGameTime from it later. The
            // new GameTime created above is discarded.
            npcTimer = gameTime;

            debugMode = true;
            movingToBuilding = true;
            movingToSafePoint = false;
            nodeIsAvailable = false;
            releasingSafePoint = false;
            removeSelf = false;
            safeNodeIsAvailable = false;
            createBomb = false;
            setBomb = false;
            hasSetBomb = false;
            timerHoldSeconds = 0;
            timerStopwatch = 0;
            waitingForNodeAvailability = false;
            waitingForSafeNodeAvailability = false;
            waitForNodeRemoval = false;
            waitForSelfRemoval = false;

            //Set default usingSomethingIdx's to zero.
            usingNPCSharedListIdx = 0;
            usingSafePointIdx = 0;
            usingRemovalNodeIdx = 0;

            //Declare and set npcTileMaapPOS, tileMapRowsMax, tileMapColsMax, unitMapRowsMax, unitMapColsMax, and npcTileMap.
            npcTileMapPOS = ntPOS;
            tileMapRowsMax = tileMapColsMax = tMRM;
            unitMapRowsMax = unitMapColsMax = uMRM;
            npcTileMap = tMap;

            //Declare and set the npcPOS.
            npcPOS = Vector3.Zero;
            // Integer division: with unitMapRowsMax 1000 and tileMapRowsMax 20 the factor is 50,
            // so tile row 3 lands at Z 150. If the unit size is not a whole multiple of the tile
            // count, the remainder is dropped before the multiply.
            npcPOS.Z = (float)Math.Round((decimal)(npcTileMapPOS.X * (unitMapRowsMax / tileMapRowsMax)));
            // Tile X is the row and maps to world Z, while tile Y is the column and maps to world
            // X. This swap is kept in getTileMapPOS and moveNPCTo as well.
            npcPOS.X = (float)Math.Round((decimal)(npcTileMapPOS.Y * (unitMapColsMax / tileMapColsMax)));

            //Declare and set the npcROT and other rotation value.
            npcROT = MathHelper.ToRadians(180);
            npcRemoveROT = MathHelper.ToRadians(0);

            //Declare and set whichNPCCycle to 0 (which cycle the npc is currently in).
            whichNPCCycle = 0;

            //Declare debugMode and set to true.
            debugMode = true;

            //Declare and set aspectRatio.
            aspectRatio = 0;

            //Declare camera vars and set default positions.
            cameraPOS = Vector3.Zero;
            cameraLookAtPOS = Vector3.Zero;

            //Declare SpriteBatch.
            npcSpriteBatch = new SpriteBatch(gD);
            
            //Declare TileMap and Unit steps for moving to goalRow and goalCol.
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;

            //Declare pathFindingRowList and pathFindingColList
            pathFindingRowList = new List<int>();
            pathFindingColList = new List<int>();

            //Declare listOfBuildingRows, listOfBuildingCols, and listOfBuildingAvailibility.
            listOfBuildingRows = new List<int>();
            listOfBuildingCols = new List<int>();
            listOfBuildingAvailibility = new List<bool>();
            listOfSafePointRows = new List<int>();
            listOfSafePointCols = new List<int>();
            listOfSafePointAvailibility = new List<bool>();
            listOfRemovalNodeRows = new List<int>();
            listOfRemovalNodeCols = new List<int>();

            //Set listOfBuildingRows, listOfBuildingCols, and listOfBuildingAvailibility to npcSRList, npcSCList, and availibilityList.
            listOfBuildingRows = new List<int>(npcSRList);
            listOfBuildingCols = new List<int>(npcSCList);
            listOfBuildingAvailibility = new List<bool>(availibilityList);
            listOfSafePointRows = new List<int>(npcSafePointRow);
            listOfSafePointCols = new List<int>(npcSafePointCol);
            listOfSafePointAvailibility = new List<bool>(availibilitySafePointList);
            listOfRemovalNodeRows = new List<int>(rNRowList);
            listOfRemovalNodeCols = new List<int>(rNColList);

            //Declare listOfRangePOS.
            listOfRangePOS = new List<Vector2>();

            //Declare and set file vars.
            //Variables
            hasChosenNode = false;
            isEnemySearching = false;
            npcFoundDeadEnd = false;
            npcFoundPath = false;
            npcReachedGoal = false;
            optimizingPath = false;
            stopAndPickNewPath = false;
            pathFindingCountMax = 600;
            pathBoolean = true;
            npcSpeed = 70.0f;
            currentNodeCost = 0;
            searchAttempts = 0;
            currentLowCostNodeRow = 0;
            currentLowCostNodeCol = 0;
            previousNodeRow = 0;
            previousNodeCol = 0;
            shortestNodeDist = 0;
            rangeToPickNewPath = 25;
            rangeToAvoid = 50;

            //Load necessary files.
            loadFiles(cM);
            setupFiles();
        }

        //Loading files.
        void loadFiles(ContentManager cM) //ContentManager cM
        {
            npcIdle = cM.Load<Model>("Models/enemyAnimation_idleCycle");
            npcWalk = cM.Load<Model>("Models/enemyAnimation_walkCycle");
            npcRun = cM.Load<Model>("Models/enemyAnimation_runCycle");
        }

        //Setting animation files.
        void setupFiles()
        {
            //Declare and set npcIdle_SD = npcIdle.Tag as SkinningData.
            npcIdle_SD = npcIdle.Tag as SkinningData;
            if (npcIdle_SD == null)
            {
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            }
            //Declare and set npcIdle_AP = new AnimationPlayer(npcIdle_SD).
            npcIdle_AP = new AnimationPlayer(npcIdle_SD);
            //Declare and set npcIdle_AC = npcIdle_SD.AnimationClips["Take 001"].
            npcIdle_AC = npcIdle_SD.AnimationClips["Take 001"];
            //npcIdle_AP.StartClip(npcIdle_SD.AnimationClips["Take 001"]).
            npcIdle_AP.StartClip(npcIdle_AC);

            //Declare and set npcWalk_SD = npcWalk.Tag as SkinningData.
            npcWalk_SD = npcWalk.Tag as SkinningData;
            if (npcWalk_SD == null)
            {
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            }
            //Declare and set npcWalk_AP = new AnimationPlayer(npcWalk_SD).
            npcWalk_AP = new AnimationPlayer(npcWalk_SD);
            //Declare and set npcWalk_AC = npcWalk_SD.AnimationClips["Take 001"].
            npcWalk_AC = npcWalk_SD.AnimationClips["Take 001"];
            //npcWalk_AP.StartClip(npcWalk_SD.AnimationClips["Take 001"]).
            npcWalk_AP.StartClip(npcWalk_AC);

            //Declare and set npcRun_SD = npcRun.Tag as SkinningData.
            npcRun_SD = npcRun.Tag as SkinningData;
            if (npcRun_SD == null)
            {
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            }
            //Declare and set npcRun_AP = new AnimationPlayer(npcRun_SD).
            npcRun_AP = new AnimationPlayer(npcRun_SD);
            //Declare and set npcRun_AC = npcRun_SD.AnimationClips["Take 001"].
            npcRun_AC = npcRun_SD.AnimationClips["Take 001"];
            //npcRun_AP.StartClip(npcRun_SD.AnimationClips["Take 001"]).
            npcRun_AP.StartClip(npcRun_AC);
        }

        //Change NPC's Size
        public void changeNPCSize(float npcS)
        {
            //npcSize is set to npcS.
            npcSize = npcS;
        }

        #endregion
        #region NPCENEMY: Updates - AI, Animations, Player Connection, and Game State

        //Update methods.
        public void Update(Vector3 cPOS, Vector3 cLookAtPOS)
        {
            //Declare and set cameraPOS to cPOS and cameraLookAtPOS to cLookAtPOS.
            cameraPOS = cPOS;
            cameraLookAtPOS = cLookAtPOS;

            //Get npcTileMapPOS.
            getTileMapPOS();

            //Get npcROT.
            getNPCEnemyROT();

            // tagged is set only from outside this class. While it is nonzero, the AI is frozen
            // and only the fall-over rotation advances.
            if (tagged == 0)
            {
                //Update NPC AI.
                updateNPCAI();
            }
            else if (tagged > 0)
            {
                // Once tagged, the NPC tips forward by 0.05 radians per update until it reaches 90
                // degrees, which takes about 32 updates. It is then flagged caught and ready for
                // removal, and the AI no longer runs.
                if (npcRemoveROT >= MathHelper.ToRadians(90))
                {
                    isCaught = true;
                    removeSelf = true;
                    waitForSelfRemoval = true;
                }
                else
                {
                    npcRemoveROT += 0.05f;
                }
            }

            //Update animation frames.
            updateNPCAnimationFrames();
        }

        //NPC AI
        void updateNPCAI()
        {
            //If npc is not evading...
            if (!isEvading)
            {
                //...If NPC is not waiting for a node availability OR safezone, then...
                if ((!waitingForNodeAvailability) && (!waitingForSafeNodeAvailability))
                {
                    //...If NPC is waiting to remove itself...
                    if (waitForSelfRemoval)
                    {
                        //return.
                        return;
                    }

                    //...If NPC has a bomb ready to be set...
                    if (setBomb)
                    {
                        //Continue setting the bomb.
                        settingBomb();
                        //return.
                        return;
                    }

                    //If NPC is not waiting for a node availability OR safezone, then...
                    if ((!waitingForNodeAvailability) && (!waitingForSafeNodeAvailability))
                    {
                        //...If NPC is waiting for a path removal...
                        if (waitForNodeRemoval)
                        {
                            //return.
                            return;
                        }

                        //If NPC is not waiting and has no path...
                        if (!waitForNodeRemoval)
                        {
                            //...If NPC has no path...
                            if (!npcFoundPath)
                            {
                                //Npc will do pathFinding.
                                pathFinding();
                            }
                            //...If NPC has a path...
                            else if (npcFoundPath)
                            {
                                //...If node is available...
                                if (nodeIsAvailable)
                                {
                                    //...set whichCycle to running...
                                    whichNPCCycle = 2;

                                    //...Moving NPC to Destination...
                                    npcMovingToDestination();
                                }
                                //...else if node is NOT available...
                                else if (!nodeIsAvailable)
                                {
                                    //...return setting hasChosenNode and npcFoundPath to false...
                                    hasChosenNode = false;
                                    npcFoundPath = false;
                                    //...Chose another node of available.
                                    choseNode();
                                }
                            }
                        }
                    }
                }
            }
            //...else...
            else if (isEvading)
            {
                updateNPCEvasionAI();
            }
        }

        void updateNPCEvasionAI()
        {
            //...If NPC is not waiting for a node availability AND safezone, then...
            if (!waitingForSafeNodeAvailability)
            {
                //...If NPC has no path...
                if (!npcFoundPath)
                {
                    //Npc will do pathFinding.
                    pathFinding();

                    //...set whichCycle to walking...
                    whichNPCCycle = 1;

                    //...Moving NPC to Destination...
                    npcMovingToDestination();
                }
                //...else if NPC has a path...
                else if (npcFoundPath)
                {
                    //...If node is available...
                    if (nodeIsAvailable)
                    {
                        //...set whichCycle to running...
                        whichNPCCycle = 2;

                        //...Moving NPC to Destination...
                        npcMovingToDestination();
                    }
                    //...else if node is NOT available...
                    else if (!nodeIsAvailable)
                    {
                        //...return setting hasChosenNode and npcFoundPath to false...
                        hasChosenNode = false;
                        npcFoundPath = false;
                        //...Chose another node of available.
                        choseNode();
                    }
                }
            }
        }

        //NPC Animations
        void updateNPCAnimationFrames()
        {
            //If NPC isn't being tagged...
            if (whichNPCCycle == 0)
            {
                // Each update advances the animation by a fixed 15 ms rather than by real elapsed
                // time, so playback speed follows the update rate. Only the clip matching
                // whichNPCCycle is advanced.
                npcIdle_AP.Update(TimeSpan.FromMilliseconds(15.0f), true, Matrix.CreateScale(npcSize) * Matrix.CreateRotationY(npcROT) * Matrix.CreateTranslation(npcPOS));
            }
            else if (whichNPCCycle == 1)
            {
                npcWalk_AP.Update(TimeSpan.FromMilliseconds(15.0f), true, Matrix.CreateScale(npcSize) * Matrix.CreateRotationY(npcROT) * Matrix.CreateTranslation(npcPOS));
            }
            else if (whichNPCCycle == 2)
            {
                npcRun_AP.Update(TimeSpan.FromMilliseconds(15.0f), true, Matrix.CreateScale(npcSize) * Matrix.CreateRotationY(npcROT) * Matrix.CreateTranslation(npcPOS));
            }

            //If NPC is being tagged...
            if (tagged > 0)
            {
                if (whichNPCCycle == 0)
                {
                    npcIdle_AP.Update(TimeSpan.FromMilliseconds(15.0f), true, Matrix.CreateScale(npcSize) * Matrix.CreateRotationX(npcRemoveROT) * Matrix.CreateTranslation(npcPOS));
                }
                else if (whichNPCCycle != 0)
                {
                    npcRun_AP.Update(TimeSpan.FromMilliseconds(15.0f), true, Matrix.CreateScale(npcSize) * Matrix.CreateRotationX(npcRemoveROT) * Matrix.CreateTranslation(npcPOS));
                }
            }
        }
        #endregion
        #region NPCENEMY: Player-NPCenemy Connections - Checkers and Setters

        /// <summary>
        /// This is called from outside when the player chases the NPC. It drops the current route
        /// and target, and sends the NPC to a safe point. Any bomb in progress (setBomb) is left as
        /// it is.
        /// </summary>
        public void startEvading()
        {
            //isEvading is set to true.
            isEvading = true;

            //Set default pathing vars.
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;
            movingToSafePoint = true;
            movingToBuilding = false;
            hasChosenNode = false;
            npcFoundPath = false;
            npcFoundDeadEnd = false;
            npcReachedGoal = false;
            nodeIsAvailable = false;
            isEnemySearching = false;
            optimizingPath = false;
            whichNPCCycle = 0;
            waitingForNodeAvailability = false;
            waitingForSafeNodeAvailability = false;
            unableToOptimize = false;
            pathFindingRowList.Clear();
            pathFindingColList.Clear();
        }

        #endregion
        #region NPCENEMY: Player Locations - TileMap Pos, NPC Rot, Animations, and Direction

        //Player Locations - TileMap Pos
        void getTileMapPOS()
        {
            //Declare npcTileMapPOS.X = npcPOS.z / (unitMapRowsMax / tileMapRowsMax).
            npcTileMapPOS.X = (float)Math.Round(npcPOS.Z / (unitMapRowsMax / tileMapRowsMax));
            //Declare npcTileMapPOS.Y = npcPOS.x / (unitMapColsMax / tileMapColsMax).
            npcTileMapPOS.Y = (float)Math.Round(npcPOS.X / (unitMapColsMax / tileMapColsMax));
        }

        //NPCEnemy Player Rot
        void getNPCEnemyROT()
        {
            // The guard keeps the step index inside the path. Row and column indices always move
            // together, so checking only the row list is enough.
            if ((pathFindingRowList.Count > 0) && (movingToRowStepIdx <= pathFindingRowList.Count - 1))
            {
                if (((int)npcTileMapPOS.X) < (pathFindingRowList[movingToRowStepIdx]) && ((int)npcTileMapPOS.Y) < (pathFindingColList[movingToColStepIdx]))
                {
                    //If the npc is facing up-right...
                    npcROT = MathHelper.ToRadians(405);
                }
                else if (((int)npcTileMapPOS.X < pathFindingRowList[movingToRowStepIdx]) && ((int)npcTileMapPOS.Y == pathFindingColList[movingToColStepIdx]))
                {
                    //If the npc is facing up...
                    npcROT = MathHelper.ToRadians(0);
                }
                else if (((int)npcTileMapPOS.X < pathFindingRowList[movingToRowStepIdx]) && ((int)npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx]))
                {
                    //If the npc is facing up-left...
                    npcROT = MathHelper.ToRadians(315);
                }
                else if (((int)npcTileMapPOS.X == pathFindingRowList[movingToRowStepIdx]) && ((int)npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx]))
                {
                    //If the npc is facing left...
                    npcROT = MathHelper.ToRadians(270);
                }
                else if (((int)npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx]) && ((int)npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx]))
                {
                    //If the npc is facing down-left...
                    npcROT = MathHelper.ToRadians(225);
                }
                else if (((int)npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx]) && ((int)npcTileMapPOS.Y == pathFindingColList[movingToColStepIdx]))
                {
                    //If the npc is facing down...
                    npcROT = MathHelper.ToRadians(180);
                }
                else if (((int)npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx]) && ((int)npcTileMapPOS.Y < pathFindingColList[movingToColStepIdx]))
                {
                    //If the npc is facing down-right...
                    npcROT = MathHelper.ToRadians(495);
                }
                else if (((int)npcTileMapPOS.X == pathFindingRowList[movingToRowStepIdx]) && ((int)npcTileMapPOS.Y < pathFindingColList[movingToColStepIdx]))
                {
                    //If the npc is facing right...
                    npcROT = MathHelper.ToRadians(450);
                }
                else if ((int)npcTileMapPOS.X == pathFindingRowList[movingToRowStepIdx])
                {
                    if ((int)npcTileMapPOS.Y == pathFindingColList[movingToColStepIdx])
                    {
                        //If the npc is facing forward...
                        return;
                    }
                }
            }
        }
        #endregion
        #region NPCENEMY: Draws - NPC

        //Draw methods.
        public void Draw(GraphicsDeviceManager graphics)
        {
            //Turn on depth writing for the device and enable depth testing.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            //Set graphics.
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

            //Draw the NPC.
            drawNPC();
        }

        //Drawing NPCEnemy.
        void drawNPC()
        {
            //If the NPC isn't being tagged...
            if (whichNPCCycle == 0)
            {
                //Declare and set npcIdleMT = npcIdle_AP.GetSkinTransforms().
                Matrix[] npcIdleMT = npcIdle_AP.GetSkinTransforms();

                //Declare and set view to cameraPOS and projection to MathHelper's defaults.
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                // The projection is rebuilt on every draw from aspectRatio, which Draw must set
                // first. Before the first Draw it is 0.
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);


                //Render idle model.
                foreach (ModelMesh mesh in npcIdle.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(npcIdleMT);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }
            }
            else if (whichNPCCycle == 1)
            {
                //Declare and set npcWalkMT = npcWalk_AP.GetSkinTransforms().
                Matrix[] npcWalkMT = npcWalk_AP.GetSkinTransforms();

                //Declare and set view to cameraPOS and projection to MathHelper's defaults.
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);

                //Render walk model.
                foreach (ModelMesh mesh in npcWalk.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(npcWalkMT);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

            }
            else if (whichNPCCycle == 2)
            {
                //Declare and set npcRunMT = npcRun_AP.GetSkinTransforms().
                Matrix[] npcRunMT = npcRun_AP.GetSkinTransforms();

                //Declare and set view to cameraPOS and projection to MathHelper's defaults.
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);

                //Render run model.
                foreach (ModelMesh mesh in npcRun.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(npcRunMT);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }
            }
        }

        #endregion
        #region NPCENEMY: Pathfinding

        void pathFinding()
        {
            //...Find path to target.

            //If NPC has chosen a node to go to...
            if (hasChosenNode)
            {
                //If NPC isn't optimizing path...
                if (!optimizingPath)
                {
                    //If NPC is moving to a building...
                    if (movingToBuilding)
                    {
                        //FindPathTo(npcShared building row, npcShared building col).
                        findPathTo(listOfBuildingRows[usingNPCSharedListIdx], listOfBuildingCols[usingNPCSharedListIdx]);
                    }
                    //...If NPC is moving to a safe point...
                    else if (movingToSafePoint)
                    {
                        //FindPathTo(npcSharedSafePoint row, npcSharedSafePoint col).
                        findPathTo(listOfSafePointRows[usingSafePointIdx], listOfSafePointCols[usingSafePointIdx]);
                    }
                    else if (removeSelf)
                    {
                        //FindPathTo(npcRemovalNode row, npcRemovalNode col).
                        findPathTo(listOfRemovalNodeRows[usingRemovalNodeIdx], listOfRemovalNodeCols[usingRemovalNodeIdx]);
                    }
                }
                //...If NPC is optimizing path...
                else if (optimizingPath)
                {
                    //Optimize the path.
                    optimizePath();
                }
            }
            //else if NPC isn't sure where it's going...
            else if (!hasChosenNode)
            {
                //Figure out which building to go to...
                choseNode();
            }
        }

        void findPathTo(int goalRow, int goalCol)
        {
            //If NPC isn't doing anything...
            if ((!isEnemySearching) || (stopAndPickNewPath))
            {
                resetPathFindingVars();
            }

            //...If NPC is searching...
            if (isEnemySearching)
            {
                //Declare testingNode cost, how many nodes were checked, the current row & col being tested, and if diagonal.
                int diagonalCost = 0;
                int nodesChecked = 0;
                int checkingNodeRow = 0;
                int checkingNodeCol = 0;

                //Set npcFoundDeadEnd to false.
                npcFoundDeadEnd = false;

                //If on the first node, set to NPC's current POS on the TileMap.
                if (currentLowCostNodeRow == 0)
                {
                    //Set row and col to NPC's current POS on the Tilemap.
                    checkingNodeRow = ((int)npcTileMapPOS.X);
                    checkingNodeCol = ((int)npcTileMapPOS.Y);
                }
                //Otherwise, make the current node the last node.
                else if (currentLowCostNodeRow != 0)
                {
                    //Set row and col to their respective values.
                    checkingNodeRow = currentLowCostNodeRow;
                    checkingNodeCol = currentLowCostNodeCol;
                }

                //Scan possible rows.
                for (int rowScan = checkingNodeRow - 1; rowScan < checkingNodeRow + 2; rowScan++)
                {
                    //Scan possible cols.
                    for (int colScan = checkingNodeCol - 1; colScan < checkingNodeCol + 2; colScan++)
                    {
                        //Increment nodesChecked.
                        nodesChecked += 1;

                        //Set diagonalCost.
                        diagonalCost = nodesChecked % 2;

                        //If the node searching for is the goal node, end pathfinding.
                        if (rowScan == goalRow && colScan == goalCol)
                        {
                            //End pathfinding.
                            endPathFinding(rowScan, colScan);
                            // Return at once, so no further node is added after the goal. The
                            // optimizing state then takes over on the next call.
                            return;
                        }
                        else
                        {
                            //If the next node is not on the list...
                            if (!checkIfNodeIsOnList(rowScan, colScan))
                            {
                                //If the node is walkable, get cost.
                                if (checkIfNodeIsWalkable(rowScan, colScan))
                                {
                                    //Get that node's cost and add to the possible list.
                                    runNodeCosts(rowScan, colScan, goalRow, goalCol, diagonalCost);
                                }
                                //If npc should pick a new path...
                                if (stopAndPickNewPath)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    //If any of the conditionals are true, break.
                    if (npcFoundPath || npcFoundDeadEnd || stopAndPickNewPath)
                    {
                        break;
                    }
                }
                //If no path and no dead end was found...
                if (!npcFoundPath && !npcFoundDeadEnd)
                {
                    //Add node to list.
                    okToAddNodeToList();
                }
            }
        }

        //Reset pathfinding vars.
        void resetPathFindingVars()
        {
            //Set currentNodeVars to zero.
            previousNodeRow = currentLowCostNodeRow = 0;
            previousNodeCol = currentLowCostNodeCol = 0;

            //Set movingToStepRowIdx & movingToStepColIdx to 0.
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;

            //Set currentNodeCost to zero.
            currentNodeCost = 0;

            //Set searchAttempts to zero.
            searchAttempts = 0;

            //Set npcReachedGoal, npcFoundPath, and isEnemySearching.
            npcReachedGoal = false;
            npcFoundPath = false;
            isEnemySearching = true;
            stopAndPickNewPath = false;

            //Set unableToOptimize to false.
            unableToOptimize = false;

            //Clear the pathfinding lists.
            pathFindingRowList.Clear();
            pathFindingColList.Clear();
        }

        //If node is on list...
        bool checkIfNodeIsOnList(int checkingNodeRow, int checkingNodeCol)
        {
            //Checks to see if the current node is on the path.
            for (int nodesOnList = 0; nodesOnList < pathFindingRowList.Count; nodesOnList++)
            {
                //If the node is on the list...
                if (pathFindingRowList[nodesOnList] == checkingNodeRow && pathFindingColList[nodesOnList] == checkingNodeCol)
                {
                    return true;
                }
            }
            return false;
        }

        //Node Costs
        void choseNode()
        {
            shortestNodeDist = 0;

            //Check to see which goal the NPC is moving towards.
            //If NPC is moving to a building...
            if (movingToBuilding)
            {
                choseBuilding();
            }
            //If NPC is moving to a safepoint...
            else if (movingToSafePoint)
            {
                choseSafePoint();
            }
            else if (removeSelf)
            {
                choseRemovalNode();
            }
        }

        void choseBuilding()
        {
            //Declare and set noneAreAvailable to false.
            bool noneAreAvailable = false;

            //Check if prescence is available...
            for (int i = 0; i < listOfBuildingAvailibility.Count; i++)
            {
                if (listOfBuildingAvailibility[i])
                {
                    break;
                }

                if (i == listOfBuildingAvailibility.Count - 1)
                {
                    if (!listOfBuildingAvailibility[i])
                    {
                        noneAreAvailable = true;
                    }
                }
            }

            //...as long as addy's aren't all not available...
            if (!noneAreAvailable)
            {
                //Reset usingNPCSharedListIdx.
                usingNPCSharedListIdx = 0;

                //Chose the closest available building.
                for (int pCR = 0; pCR < listOfBuildingRows.Count; pCR++)
                {
                    //Check if current building is available...
                    if (listOfBuildingAvailibility[pCR])
                    {
                        // This is a Chebyshev distance doubled and cut to an integer. For a
                        // building 3 rows and 5 columns away, the distance is max(6, 10) = 10.
                        float currentNodeDist = (int)Math.Max(Math.Abs(listOfBuildingRows[pCR] - npcTileMapPOS.X) * 2, Math.Abs(listOfBuildingCols[pCR] - npcTileMapPOS.Y) * 2);

                        //If shortestNodeDist is zero.
                        if (shortestNodeDist == 0)
                        {
                            //Set usingNPCSharedListIdx to pCR.
                            usingNPCSharedListIdx = pCR;

                            //Declare and set shortestNodeDist to the difference between the four.
                            shortestNodeDist = (int)Math.Round(currentNodeDist);

                            //Set hasChosenNode to true.
                            hasChosenNode = true;
                        }
                        //else if the difference between the four is less than the current value...
                        else if (currentNodeDist < shortestNodeDist)
                        {
                            //Set usingNPCSharedListIdx to pCR.
                            usingNPCSharedListIdx = pCR;

                            //Declare and set shortestNodeDist to the difference between the four.
                            shortestNodeDist = (int)Math.Round(currentNodeDist);

                            //Set hasChosenNode to true.
                            hasChosenNode = true;
                        }
                    }
                }
            }
            //...if all addy are not available...
            else if (noneAreAvailable)
            {
                //Set movingToBuilding to false.
                movingToBuilding = false;
                movingToSafePoint = false;
                removeSelf = true;
            }
        }

        void choseSafePoint()
        {
            //Reset usingSafePointIdx.
            usingSafePointIdx = 0;

            for (int sf = 0; sf < listOfSafePointRows.Count; sf++)
            {
                //Check if current safe point node is available...
                if (listOfSafePointAvailibility[sf])
                {
                    //Get pathing distance to current safe point.
                    float curSafePointDist = (int)Math.Max(Math.Abs(listOfSafePointRows[sf] - npcTileMapPOS.X) * 2, Math.Abs(listOfSafePointCols[sf] - npcTileMapPOS.Y) * 2);

                    //If safepoint node distance is not less than 2...
                    if (!(curSafePointDist < 2))
                    {
                        //Check if current safe point node is close to player.
                        float pairNodeCost = 0;
                        float curSafePointCost = 0;

                        //Check against listOfRangePOS.
                        for (int lORP = 0; lORP < listOfRangePOS.Count; lORP++)
                        {
                            //Get pathing distance to current safe point.
                            curSafePointCost = (int)Math.Max(Math.Abs(listOfSafePointRows[sf] - listOfRangePOS[lORP].X) * 2, Math.Abs(listOfSafePointCols[sf] - listOfRangePOS[lORP].Y) * 2);

                            // pairNodeCost holds the doubled distance from the nearest danger
                            // point to this safe point. With no danger points it stays 0, and no
                            // safe point can pass the check below.
                            if (pairNodeCost == 0)
                            {
                                pairNodeCost = curSafePointCost;
                            }
                            else if (curSafePointCost < pairNodeCost)
                            {
                                pairNodeCost = curSafePointCost;
                            }
                        }

                        //If distance to safe point < pairNodeCost...
                        if (curSafePointDist < pairNodeCost)
                        {
                            //If shortestNodeDist is zero.
                            if (shortestNodeDist == 0)
                            {
                                //Set usingSafePointIdx to sf.
                                usingSafePointIdx = sf;

                                //Declare and set shortestNodeDist to the difference between the four.
                                shortestNodeDist = (int)Math.Round(curSafePointDist);

                                //Set hasChosenNode to true.
                                hasChosenNode = true;
                            }
                            //else if the difference between the four is less than the current value...
                            else if (curSafePointDist < shortestNodeDist)
                            {
                                //Set usingSafePointIdx to sf.
                                usingSafePointIdx = sf;

                                //Declare and set shortestNodeDist to the difference between the four.
                                shortestNodeDist = (int)Math.Round(curSafePointDist);

                                //Set hasChosenNode to true.
                                hasChosenNode = true;
                            }
                        }
                    }
                }
            }
        }

        void choseRemovalNode()
        {
            //Reset usingRemovalNodeIdx.
            usingRemovalNodeIdx = 0;

            // This works like choseSafePoint, but it has no availability flag and no
            // minimum-distance skip.
            for (int rN = 0; rN < listOfRemovalNodeRows.Count; rN++)
            {

                //Get pathing distance to current removal node.
                float currentRemovalNodeDist = (int)Math.Max(Math.Abs(listOfRemovalNodeRows[rN] - npcTileMapPOS.X) * 2, Math.Abs(listOfRemovalNodeCols[rN] - npcTileMapPOS.Y) * 2);

                //Check if current removal node is close to player.
                float pairNodeCost = 0;
                float curRemovalNodeCost = 0;

                //Check against listOfRangePOS.
                for (int lORP = 0; lORP < listOfRangePOS.Count; lORP++)
                {
                    //Get pathing distance to current removal point.
                    curRemovalNodeCost = (int)Math.Max(Math.Abs(listOfRemovalNodeRows[rN] - listOfRangePOS[lORP].X) * 2, Math.Abs(listOfRemovalNodeCols[rN] - listOfRangePOS[lORP].Y) * 2);

                    if (pairNodeCost == 0)
                    {
                        pairNodeCost = curRemovalNodeCost;
                    }
                    else if (curRemovalNodeCost < pairNodeCost)
                    {
                        pairNodeCost = curRemovalNodeCost;
                    }
                }

                //If distance to removal point < pairNodeCost...
                if (currentRemovalNodeDist < pairNodeCost)
                {
                    //If shortestNodeDist is zero.
                    if (shortestNodeDist == 0)
                    {
                        //Set usingRemovalNodeIdx to rN.
                        usingRemovalNodeIdx = rN;

                        //Declare and set shortestNodeDist to the difference between the four.
                        shortestNodeDist = (int)Math.Round(currentRemovalNodeDist);

                        //Set hasChosenNode to true.
                        hasChosenNode = true;
                    }
                    //else if the difference between the four is less than the current value...
                    else if (currentRemovalNodeDist < shortestNodeDist)
                    {
                        //Set usingRemovalNodeIdx to rN.
                        usingRemovalNodeIdx = rN;

                        //Declare and set shortestNodeDist to the difference between the four.
                        shortestNodeDist = (int)Math.Round(currentRemovalNodeDist);

                        //Set hasChosenNode to true.
                        hasChosenNode = true;
                    }
                }
            }
        }

        void foundDeadEnd()
        {
            //Increment searchAttempts.
            searchAttempts += 1;

            //Set npcFoundPath to false.
            npcFoundPath = false;

            //Set npcFoundDeadEnd to true.
            npcFoundDeadEnd = true;

            //Set isEnemySearching to false.
            isEnemySearching = false;

            //If searchAttempts is greater than 5...
            if (searchAttempts > 5)
            {
                noPathAvailable();
            }
        }

        void noPathAvailable()
        {
            npcFoundDeadEnd = true;
        }

        bool checkIfNodeIsWalkable(int checkingNodeRow, int checkingNodeCol)
        {
            //If tileMap at Row and Col is not equal to zero...
            if (npcTileMap[checkingNodeRow, checkingNodeCol] != 0)
            {
                //Return true and set isWalkable to true.
                return true;
            }
            //else the tile map isn't walkable...
            else
            {
                return false;
            }
        }

        //Get the costs of the node.
        void runNodeCosts(int checkingNodeRow, int checkingNodeCol, int goalRow, int goalCol, int diagonalCost)
        {
            //Declare and set the next node goal cost.
            int goalNodeCost = Math.Max(Math.Abs(goalRow - checkingNodeRow) * 2, Math.Abs(goalCol - checkingNodeCol) * 2);

            //Declare and set the next node step cost and TileDangerCost.
            int stepNodeCost = 1 + diagonalCost + getTileDangerCost(checkingNodeRow, checkingNodeCol);

            //Declare and set lastNodeCost, the next node cost.
            int lastNodeCost = stepNodeCost + goalNodeCost;

            //If currentNodeCost is zero...
            if (currentNodeCost == 0)
            {
                //Set currentNodeCost to lastNodeCost.
                currentNodeCost = lastNodeCost;

                //Set currentLowCostNodeRow & currentLowCostNodeCol to checkingNode.
                currentLowCostNodeRow = checkingNodeRow;
                currentLowCostNodeCol = checkingNodeCol;
            }
            //else if currentNodeCost is not zero...
            else
            {
                //Choosing turn is true...
                if (pathBoolean)
                {
                    //...lastNodeCost <= currentNodeCost...
                    if (lastNodeCost <= currentNodeCost)
                    {
                        //Set currentNodeCost to lastNodeCost.
                        currentNodeCost = lastNodeCost;

                        //Set currentLowCostNodeRow & currentLowCostNodeCol to checkingNode.
                        currentLowCostNodeRow = checkingNodeRow;
                        currentLowCostNodeCol = checkingNodeCol;
                    }
                }
                //Choosing turn is false...
                else
                {
                    //if lastNodeCost is < currentNodeCost...
                    if (lastNodeCost < currentNodeCost)
                    {
                        //Set currentNodeCost to lastNodeCost.
                        currentNodeCost = lastNodeCost;

                        //Set currentLowCostNodeRow & currentLowCostNodeCol to checkingNode.
                        currentLowCostNodeRow = checkingNodeRow;
                        currentLowCostNodeCol = checkingNodeCol;
                    }
                }
            }
        }

        //Get the cost of tile danger first.
        int getTileDangerCost(int cNodeRow, int cNodeCol)
        {
            //Declare and set tileDangerCost and dangerDist.
            int tileDangerCost = 0;
            float dangerDist = 0.0f;

            //Check against listOfRangePOS.
            for (int lORP = 0; lORP < listOfRangePOS.Count; lORP ++)
            {
                //Set dangerDist.
                dangerDist = Math.Max(Math.Abs(listOfRangePOS[lORP].X - cNodeRow) * 2,
                    Math.Abs(listOfRangePOS[lORP].Y - cNodeCol) * 2);
                
                //If within danger distance...
                if (dangerDist <= rangeToPickNewPath)
                {
                    //If NPC isn't evading...
                    if (!isEvading)
                    {
                        //Pick a new path.
                        stopAndPickNewPath = true;
                        break;
                    }
                    //...else if the NPC is evading...
                    else if (isEvading)
                    {
                        //Add cost based on distance.
                        tileDangerCost += (int)Math.Round(20.0f * (rangeToAvoid - dangerDist));
                    }
                }
                else if (dangerDist <= rangeToAvoid)
                {
                    //Add cost based on distance.
                    tileDangerCost += (int)Math.Round(10.0f * (rangeToAvoid - dangerDist));
                }
            }

            //Returns calculated danger cost...
            return tileDangerCost;
        }

        //Add node to list...
        void okToAddNodeToList()
        {
            //If current path is exceeded, find a new path...
            if (pathFindingRowList.Count >= pathFindingCountMax)
            {
                //Reset pathfinding vars to try again.
                resetPathFindingVars();

                //Switch chosen path and try again.
                if (pathBoolean)
                {
                    pathBoolean = false;
                }
                else if (!pathBoolean)
                {
                    pathBoolean = true;
                }
            }
            else
            {
                //NPCSharedAI rowList.Add(currentLowCostNodeRow)
                pathFindingRowList.Add(currentLowCostNodeRow);
                //NPCSharedAI colList.Add(currentLowCostNodeCol).
                pathFindingColList.Add(currentLowCostNodeCol);

                //Set previousNode to currentNode.
                previousNodeRow = currentLowCostNodeRow;
                previousNodeCol = currentLowCostNodeCol;

                //Reset travel costs.
                currentNodeCost = 0;
            }
        }

        //End Pathfinding and Start Optimizing
        void endPathFinding(int lastPathStepRow, int lastPathStepCol)
        {
            pathFindingRowList.Add(lastPathStepRow);
            pathFindingColList.Add(lastPathStepCol);

            //Mark pathfinding as completed and start path optimizition.
            optimizingPath = true;

            //Unable to optimize.
            unableToOptimize = false;
        }

        //Optimize Path
        void optimizePath()
        {
            //Check if the path can be optimized.
            if (!unableToOptimize)
            {
                // Each pass removes at most one loop, then keeps the optimizing state, so the next
                // update tries again. The slope pass runs only after a pass that finds nothing.
                unableToOptimize = true;

                //Create steps variables to record from and to the two steps that appear...
                int fromStep = 0;
                int toStep = 0;

                //Scan the node lists from the start.
                for (int startStep = 0; startStep < pathFindingRowList.Count - 2; startStep++)
                {
                    if (unableToOptimize)
                    {
                        //Scan backwards from the end of the pathFindingRowList. (npcSharedAI rowlist.count -1.
                        for (int endStep = pathFindingRowList.Count - 1; endStep > startStep + 2; endStep--)
                        {
                            //Check the steps one ahead and behind, to see if there is an alternate route that takes fewer steps.
                            for (int xDiagonal = -1; xDiagonal < 2; xDiagonal++)
                            {
                                for (int yDiagonal = -1; yDiagonal < 2; yDiagonal++)
                                {
                                    // This finds a later node next to, or on the same cell as, an
                                    // earlier node. The nodes in between are a detour.
                                    if (pathFindingRowList[startStep] == pathFindingRowList[endStep] + xDiagonal &&
                                        pathFindingColList[startStep] == pathFindingColList[endStep] + yDiagonal)
                                    {
                                        fromStep = startStep + 1;
                                        toStep = endStep;
                                        unableToOptimize = false;
                                        break;
                                    }
                                }

                                if (!unableToOptimize)
                                {
                                    break;
                                }
                            }

                            if (!unableToOptimize)
                            {
                                break;
                            }
                        }

                        if (!unableToOptimize)
                        {
                            break;
                        }
                    }
                }

                //Remove the unneeded nodes in between the from and to nodes.
                if (!unableToOptimize)
                {
                    //Remove nodes from the list.
                    for (int removeNode = toStep - 1; removeNode >= fromStep; removeNode--)
                    {
                        pathFindingRowList.RemoveAt(removeNode);
                        pathFindingColList.RemoveAt(removeNode);
                    }
                }
            }

            //optimizingPath = false and begin slope based optimization.  Unable to optimize further...
            if (unableToOptimize)
            {
                optimizingPath = false;
                optimizePathSlopes();
            }
        }

        void optimizePathSlopes()
        {
            //Declare and set currentStepRow and currentStepCol...
            int currentStepRow = 0;
            int currentStepCol = 0;
            //the first and second slopes to zero...
            int firstSlope = 0;
            int secondSlope = 0;
            //the caseOne and caseTwo to false....
            bool caseOne = false;
            bool caseTwo = false;

            //if npcSharedAI rowlist count is greater than movingToRowStepIdx...
            if (movingToRowStepIdx <= pathFindingRowList.Count - 1)
            {
                //Declare movingToRowStepIdx and movingToColStepIdx up top.
                currentStepRow = pathFindingRowList[movingToRowStepIdx];
                currentStepCol = pathFindingColList[movingToColStepIdx];
            }

            //Scan backwards from NPC steps for a straight line.
            for (int node = pathFindingRowList.Count -2; node > 1; node--)
            {
                //if not evading...
                if (!isEvading)
                {
                    //If col at next node is = to col at current node...
                    if (pathFindingColList[node] - pathFindingColList[node + 1] == 0)
                    {
                        //Set firstSlope to 10...
                        firstSlope = 10;
                        //...and caseOne to true.
                        caseOne = true;
                    }
                    //...else slope caseOne is false.
                    else
                    {
                        caseOne = false;
                    }

                    //If col at previous node is = to col at current node...
                    if (pathFindingColList[node - 1] - pathFindingColList[node] == 0)
                    {
                        //Set secondSlope to 10...
                        secondSlope = 10;
                        //...and caseTwo to true.
                        caseTwo = true;
                    }
                    //...else slope caseTwo is false.
                    else
                    {
                        caseTwo = false;
                    }

                    //If neither caseOne or caseTwo...
                    if (!caseOne)
                    {
                        //...calculate firstSlope...
                        firstSlope =
                            ((pathFindingRowList[node] - pathFindingRowList[node + 1]) /
                            (pathFindingColList[node] - pathFindingColList[node + 1]));
                    }

                    if (!caseTwo)
                    {
                        //...and secondSlope.
                        secondSlope =
                            ((pathFindingRowList[node - 1] - pathFindingRowList[node]) /
                             (pathFindingColList[node - 1] - pathFindingColList[node]));
                    }

                    //If both the first and second slopes are equal...
                    if (firstSlope == secondSlope)
                    {
                        //...remove the unneeded step from the Final Path.
                        pathFindingRowList.RemoveAt(node);
                        pathFindingColList.RemoveAt(node);
                    }
                }
                //else if evading...
                else if (isEvading)
                {
                    //If current npc location equals index's path position...
                    if (movingToRowStepIdx <= pathFindingRowList.Count - 1 && currentStepRow == pathFindingRowList[node] && currentStepCol == pathFindingColList[node])
                    {
                        //...Remove previous steps...
                        pathFindingRowList.RemoveRange(0, node + 1);
                        pathFindingColList.RemoveRange(0, node + 1);
                        break;
                    }
                    else
                    {
                        //If col at next node is = to col at current node...
                        if (pathFindingColList[node] - pathFindingColList[node + 1] == 0)
                        {
                            //Set firstSlope to 10...
                            firstSlope = 10;
                            //...and caseOne to true.
                            caseOne = true;
                        }
                        //...else slope caseOne is false.
                        else
                        {
                            caseOne = false;
                        }

                        //If col at previous node is = to col at current node...
                        if (pathFindingColList[node - 1] - pathFindingColList[node] == 0)
                        {
                            //Set secondSlope to 10...
                            secondSlope = 10;
                            //...and caseTwo to true.
                            caseTwo = true;
                        }
                        //...else slope caseTwo is false.
                        else
                        {
                            caseTwo = false;
                        }

                        //If neither caseOne or caseTwo...
                        if (!caseOne)
                        {
                            //...calculate firstSlope...
                            firstSlope =
                                ((pathFindingRowList[node] - pathFindingRowList[node + 1]) /
                                (pathFindingColList[node] - pathFindingColList[node + 1]));
                        }

                        if (!caseTwo)
                        {
                            //...and secondSlope.
                            secondSlope =
                                ((pathFindingRowList[node - 1] - pathFindingRowList[node]) /
                                 (pathFindingColList[node - 1] - pathFindingColList[node]));
                        }

                        //If both the first and second slopes are equal...
                        if (firstSlope == secondSlope)
                        {
                            //...remove the unneeded step from the Final Path.
                            pathFindingRowList.RemoveAt(node);
                            pathFindingColList.RemoveAt(node);
                        }
                    }
                }
            }

            //Set npcFoundPath to true and isEnemySearching to false.
            npcFoundPath = true;
            isEnemySearching = false;

            //Set movingToRowStepIdx and movingToColStepIdx to 0.
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;

            //Determine what the goal will do after finding a path...
            //If NPC is moving to a building...
            if (movingToBuilding)
            {
                //Set waitingForNodeAvailability to true.
                waitingForNodeAvailability = true;
            }
            //If NPC is moving to a safe point...
            else if (movingToSafePoint)
            {
                //Set waitingForSafeNodeAvailability to true.
                waitingForSafeNodeAvailability = true;
            }
            //If NPC is removing itself...
            else if (removeSelf)
            {
                //Set nodeIsAvailable to true.
                nodeIsAvailable = true;
            }
        }

        #endregion
        #region NPCENEMY: NPC Movement

        //Moving NPC to Destination...
        void moveNPCTo(int goalRowPOS, int goalColPOS)
        {
            if (npcTileMapPOS.X != goalRowPOS)
            {
                if (npcTileMapPOS.X < goalRowPOS)
                {
                    // The NPC moves a fixed npcSpeed world units per call, whatever the frame
                    // time. A tile is 166 units, so a step of less than 83 cannot pass over a tile
                    // and the rounded tile in getTileMapPOS always lands on the step.
                    npcPOS.Z += npcSpeed;
                }
                else if (npcTileMapPOS.X > goalRowPOS)
                {
                    npcPOS.Z -= npcSpeed;
                }
            }

            if (npcTileMapPOS.Y != goalColPOS)
            {
                if (npcTileMapPOS.Y < goalColPOS)
                {
                    npcPOS.X += npcSpeed;
                }
                else if (npcTileMapPOS.Y > goalColPOS)
                {
                    npcPOS.X -= npcSpeed;
                }
            }

            // npcReachedGoal is set only once both the rounded row and the rounded column match
            // the step. The caller then advances to the next step on a later call.
            if (goalRowPOS == npcTileMapPOS.X && goalColPOS == npcTileMapPOS.Y)
            {
                //Declare and set npcReachedGoal to true.
                npcReachedGoal = true;
            }
        }

        //Moving towards goalTarget.
        void npcMovingToDestination()
        {
            //If NPC hasn't reached the goal...
            if (!npcReachedGoal)
            {
                //If NPC hasn't reached destination (npcReachedGoal is false) and steps less than NPC path count (row equals col, so one check is enough)...
                if (movingToRowStepIdx <= pathFindingRowList.Count - 1)
                {
                    //If npc rowPOS isn't equal to step row and npc colPOS isn't equal to step col...
                    moveNPCTo(pathFindingRowList[movingToRowStepIdx], pathFindingColList[movingToColStepIdx]);
                }
            }
            //If NPC reached the goal...
            else if (npcReachedGoal)
            {
                //If movingToStep is greater than or equal to the last steps of din rat list...
                if (movingToRowStepIdx >= pathFindingRowList.Count - 1)
                {
                    npcIsAtDestination();
                }
                //else if movingToStep is less than the last steps of din rat list...
                else if (movingToRowStepIdx < pathFindingRowList.Count - 1)
                {
                    //Adding to movingToStep
                    npcReachedGoal = false;
                    movingToRowStepIdx += 1;
                    movingToColStepIdx += 1;
                }
            }
        }

        //NPC has reached goal...
        void npcIsAtDestination()
        {
            //Set whichNPCCycle to idle.
            whichNPCCycle = 0;

            //If NPC has reached the movingToBuilding's goal...
            if (movingToBuilding)
            {
                //createBomb = true and setBomb = true.
                createBomb = true;
                setBomb = true;
            }
            //If NPC has reached the movingToSafePoint's goal...
            else if (movingToSafePoint)
            {
                //If NPC isn't evading...
                if (!isEvading)
                {
                    //Set npcMovingToSafePoint to false and npcMovingToBuilding to true.
                    movingToSafePoint = false;
                    movingToBuilding = true;

                    //If NPC has set a bomb...
                    if (hasSetBomb)
                    {
                        waitForNodeRemoval = true;
                    }
                }
                //else if NPC is evading...
                else if (isEvading)
                {
                    //Set isEvading to false.
                    isEvading = false;
                    
                    //If NPC should manually release nodes...
                    if (manuallyReleaseNodes)
                    {
                        manuallyReleaseNodes = false;
                    }
                    //reset job vars and set movingToSafePoint to false and movingToBuilding to true...
                    resetProcessVars();
                    movingToSafePoint = false;
                    movingToBuilding = true;
                }
            }
            //Else if the NPC is removing itself...
            else if (removeSelf)
            {
                waitForSelfRemoval = true;
            }
        }
        #endregion
        #region NPCENEMY: Special Actions

        //Setting Bomb...
        void settingBomb()
        {
            //If createBomb is true...
            if (createBomb)
            {
                //Set initial time.
                timerHoldSeconds = npcTimer.TotalGameTime.Seconds;
                //Set timerStopwatch to zero.
                timerStopwatch = 0;
                //Set createBomb to false.
                createBomb = false;
            }

            //If seconds are not equal...
            if (timerHoldSeconds != npcTimer.TotalGameTime.Seconds)
            {
                //Increment timerStopWatch.
                timerStopwatch += 1;

                //Set timerHoldSeconds to current second.
                timerHoldSeconds = npcTimer.TotalGameTime.Seconds;

                //If timerStopwatch is greater than or equal to timerEndBombSetting...
                if (timerStopwatch >= timerEndBombSetting)
                {
                    //Set setBomb to false.
                    setBomb = false;

                    //Set hasSetBomb to true.
                    hasSetBomb = true;

                    //movingToBuilidng to false.
                    movingToBuilding = false;

                    //Set movingToSafePoint to true.
                    movingToSafePoint = true;

                    //Reset all process variables.
                    resetProcessVars();
                }
            }
        }

        #endregion
        #region NPCENEMY: Resets When Targeted - Path Removal

        //Reset Process Vars...
        public void resetProcessVars()
        {
            //Set movingToStep back to 0.
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;
            hasChosenNode = false;
            npcFoundPath = false;
            npcFoundDeadEnd = false;
            npcReachedGoal = false;
            nodeIsAvailable = false;
            isEnemySearching = false;
            unableToOptimize = false;

            //Clear the pathfinding lists.
            pathFindingRowList.Clear();
            pathFindingColList.Clear();
        }

        //Reset Process Vars After Detonation...
        public void resetProcessVarsAfterDetonation()
        {
            //Set movingToStep back to 0.
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;
            hasChosenNode = false;
            npcFoundPath = false;
            npcFoundDeadEnd = false;
            npcReachedGoal = false;
            nodeIsAvailable = false;
            isEnemySearching = false;
            unableToOptimize = false;

            //Clear the pathfinding lists.
            pathFindingRowList.Clear();
            pathFindingColList.Clear();

            //Set waitForNodeRemoval to false.
            waitForNodeRemoval = false;
        }
        #endregion
    }
}
