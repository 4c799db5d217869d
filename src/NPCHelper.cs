/*
 * Drives a helper character over a tile grid and renders it as a skinned, animated 3D model. Each
 * Update call converts the world position to a tile, turns the model toward the next path step,
 * advances the AI state machine and then the active animation, so Draw uses the camera and bone
 * data from the most recent Update. Paths are built incrementally, one chosen tile per frame, by a
 * greedy neighbour search. Once the goal is reached the path is shortened over later frames and
 * then walked tile by tile. Boolean flags shared by all these methods decide which stage runs on
 * each frame, and a per-second counter makes the helper pause between stages.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using SkinnedModel;

namespace Chalked
{
    /// <summary>
    /// Holds one helper's grid state, path lists, timers and two animation players. The public
    /// flags and positions let game code steer it from outside.
    /// </summary>
    class NPCHelper
    {
        /// <summary>
        /// The GameTime object passed in at construction is stored, not copied. waiting() reads
        /// TotalGameTime.Seconds from it, so the wait timer advances only as the values in that
        /// object change.
        /// </summary>
        GameTime npcHelperTimer;

        public bool debugMode = true;

        //GAMEOBJECT PROPERTIES BEGIN
        public bool movingToCallInNode, movingToSpawnNode;
        /// <summary>
        /// When isTransportingEnemy is set, waiting() skips the timed pause and sends the helper
        /// straight back to its spawn tile. When isChasingEnemy is set, updateNPCAI() chases
        /// npcEPOS or returns to the flag instead of following the call-in/spawn cycle.
        /// </summary>
        public bool isTransportingEnemy,isChasingEnemy;
        public bool isReturningToFlag;
        /// <summary>
        /// Once this is true, updateNPCAI() returns at once and the helper stops acting, but it is
        /// still animated and drawn.
        /// </summary>
        public bool waitingToBeRemoved;

        public int chasingEnemyNum;
        /// <summary>
        /// Both row and column maxima take the same constructor argument, so the grid is treated as
        /// square.
        /// </summary>
        public int tileMapRowsMax, tileMapColsMax;
        public int unitMapRowsMax, unitMapColsMax;

        /// <summary>
        /// Indexed as [row, column]. Any nonzero cell is walkable and zero is blocked.
        /// </summary>
        public int[,] npcTileMap;

        public float npcSize; //scale

        /// <summary>
        /// X holds the tile row and Y holds the tile column. getTileMapPOS() rebuilds it from
        /// npcPOS at the start of every Update.
        /// </summary>
        public Vector2 npcTileMapPOS;
        Vector2 spawnNodeTilePOS;

        /// <summary>
        /// World Z maps to tile rows and world X maps to tile columns, with (unitMapRowsMax /
        /// tileMapRowsMax) world units per tile.
        /// </summary>
        public Vector3 npcPOS; //pathfinding searches against this
        /// <summary>
        /// Set by the caller. moveToEnemy() steps straight toward its X and Z each frame.
        /// </summary>
        public Vector3 npcEPOS; //the POS of the enemy the npcHelper is chasing

        public Vector3 returnFlagPOS;
        /// <summary>
        /// Row in X and column in Y. It is used as the pathfinding goal when returning to the flag,
        /// but only if checkFlagTilePOS() accepts it.
        /// </summary>
        public Vector2 returnFlagTileMapPOS;
        //GAMEOBJECT PROPERTIES END

        //CHARACTER PROPERTIES BEGIN
        bool unableToOptimize;
        /// <summary>
        /// True while a search is in progress. When it is false, the next findPathTo call resets
        /// all search state before scanning.
        /// </summary>
        bool isHelperSearching;
        bool npcFoundDeadEnd,npcFoundPath,npcReachedGoal;
        /// <summary>
        /// Set when the goal is reached in the search. While it is set, each frame runs
        /// optimizePath() instead of searching.
        /// </summary>
        private bool optimizingPath;
        /// <summary>
        /// pathBoolean picks the tie rule in runNodeCosts. createWaitTimer asks waiting() to
        /// restart its counter, and wait holds the helper in waiting().
        /// </summary>
        bool pathBoolean,createWaitTimer,wait;

        /// <summary>
        /// Cost of the best candidate found in the current 3x3 scan. Zero means no candidate has
        /// been taken yet.
        /// </summary>
        int currentNodeCost;
        /// <summary>
        /// Last tile chosen for the path and the centre of the next scan. A row of 0 is read as "no
        /// tile yet", so the scan then centres on the helper's own tile.
        /// </summary>
        int currentLowCostNodeRow, currentLowCostNodeCol;
        /// <summary>
        /// These two indices are always set and advanced together. They point at the path entry the
        /// helper is walking toward.
        /// </summary>
        int movingToRowStepIdx, movingToColStepIdx;
        /// <summary>
        /// Path length limit. Reaching it restarts the search with the opposite tie rule.
        /// </summary>
        int pathFindingCountMax;
        int previousNodeRow, previousNodeCol;
        int searchAttempts;
        /// <summary>
        /// TotalGameTime.Seconds seen on the previous frame. A change counts as one elapsed second.
        /// </summary>
        int timerHoldSeconds;

        /// <summary>
        /// 0 selects the idle animation. Any other value advances the run animation, but drawNPC()
        /// draws only for 0 or 1.
        /// </summary>
        int whichNPCCycle;

        float aspectRatio;
        float npcROT;

        /// <summary>
        /// Number of second changes counted since the wait started.
        /// </summary>
        public int timerStopwatch;
        /// <summary>
        /// How many counted seconds a wait lasts. The shown code never assigns it, so the caller
        /// must set it.
        /// </summary>
        public int timerEndWaiting;
        /// <summary>
        /// World units moved per axis per Update call, not per second.
        /// </summary>
        public float npcSpeed;

        /// <summary>
        /// pathFindingRowList and pathFindingColList are parallel lists. Entry i of both together
        /// is one path tile, so every add or remove must touch both.
        /// </summary>
        public List<int> pathFindingRowList;
        public List<int> pathFindingColList;

        Vector2 destinationNode;
        Vector3 cameraPOS,
                cameraLookAtPOS;

        Model npcIdle,
              npcRun;
        AnimationClip npcIdle_AC,
                      npcRun_AC;
        AnimationPlayer npcIdle_AP,
                        npcRun_AP;
        SkinningData npcIdle_SD,
                     npcRun_SD;

        SpriteBatch npcSpriteBatch;

        SoundBank soundBank;
        //CHARACTER PROPERTIES END

        public NPCHelper(GameTime gameTime,Vector2 ntPOS,Vector2 dPOS,int tMRM,int uMRM,int[,] tMap,SoundBank sB,ContentManager cM, GraphicsDevice gD)
        {
            npcHelperTimer = new GameTime();
            // Replaces the freshly created GameTime with the caller's instance, so the timer reads
            // the game's clock.
            npcHelperTimer = gameTime;

            npcSize = 1.0f;
            soundBank = sB;

            createWaitTimer = false;
            wait = false;
            timerHoldSeconds = 0;
            timerStopwatch = 0;

            // Both the current tile and the remembered spawn tile start as the constructor's tile,
            // which becomes the target of the return trip.
            npcTileMapPOS = spawnNodeTilePOS =
            new Vector2(ntPOS.X,ntPOS.Y);

            tileMapRowsMax = tileMapColsMax = tMRM;
            unitMapRowsMax = unitMapColsMax = uMRM;

            npcTileMap = tMap;

            npcPOS.Y = 0.0f;
            // Integer division gives whole world units per tile. For example, 1000 units over 10
            // tiles gives 100, so tile (3,4) is placed at Z = 300, X = 400.
            npcPOS.Z = npcTileMapPOS.X * (unitMapRowsMax / tileMapRowsMax);
            npcPOS.X = npcTileMapPOS.Y * (unitMapColsMax / tileMapColsMax);

            npcROT = MathHelper.Pi;

            npcEPOS = Vector3.Zero; //initialized as zero because we don't need it; yet.

            returnFlagPOS = Vector3.Zero;
            returnFlagTileMapPOS = Vector2.Zero;

            chasingEnemyNum = 0; //initialized as zero because we don't need it; yet.

            whichNPCCycle = 0;

            // Call-in tile, stored as (row, column). It is the first goal because
            // movingToCallInNode starts true.
            destinationNode = new Vector2(dPOS.X,dPOS.Y);
            waitingToBeRemoved = false;
            debugMode = true;

            //RENDERING
            aspectRatio = 0;
            cameraPOS = Vector3.Zero;
            cameraLookAtPOS = Vector3.Zero;
            npcSpriteBatch = new SpriteBatch(gD);
            //RENDERING
            
            //PATHFINDING//
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;
            pathFindingRowList = new List<int>();
            pathFindingColList = new List<int>();

            //STATE LOGIC//
            isHelperSearching = false;
            movingToCallInNode = true;   //its default state
            movingToSpawnNode = false;   //turned on when leaving scene
            npcFoundDeadEnd = false;
            npcFoundPath = false;
            npcReachedGoal = false;
            optimizingPath = false;

            pathFindingCountMax = 600;  //amount of nodes acceptable to use on a new path
            pathBoolean = true;
            npcSpeed = 50.0f;
            currentNodeCost = 0;
            searchAttempts = 0;
            currentLowCostNodeRow = 0;
            currentLowCostNodeCol = 0;
            previousNodeRow = 0;
            previousNodeCol = 0;

            // Both models must load before setupFiles() reads their skinning tags.
            loadFiles(cM);  ////////////Load files   LOAD FILES///////////////////////////////////
            setupFiles();   ////////////Setup Bones   SETUP BONES/////////////////////////////////
        }

        void loadFiles(ContentManager cM)
        {
            npcIdle = cM.Load<Model>("Models/heroAnimation_idleCycle");
            npcRun = cM.Load<Model>("Models/heroAnimation_runCycle");
        }

        /// <summary>
        /// Builds an AnimationPlayer for each model and starts its "Take 001" clip. Both players
        /// stay ready, but only the one selected by whichNPCCycle is advanced.
        /// </summary>
        void setupFiles()
        {
            //NPC idle
            npcIdle_SD = npcIdle.Tag as SkinningData;
            // The model's Tag must carry SkinningData. Without it the helper cannot be animated,
            // so construction fails with an exception.
            if (npcIdle_SD == null)
            {
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            }

            // Create an animation player, and start decoding an animation clip.
            npcIdle_AP = new AnimationPlayer(npcIdle_SD);

            // Find the clip
            npcIdle_AC = npcIdle_SD.AnimationClips["Take 001"];

            npcIdle_AP.StartClip(npcIdle_AC);
            ////////////

            //NPC Run
            npcRun_SD = npcRun.Tag as SkinningData;
            if (npcRun_SD == null)
            {
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            }

            // Create an animation player, and start decoding an animation clip.
            npcRun_AP = new AnimationPlayer(npcRun_SD);

            // Find the clip
            npcRun_AC = npcRun_SD.AnimationClips["Take 001"];

            npcRun_AP.StartClip(npcRun_AC);
        }

        public void changeNPCSize(float npcS)
        {
            npcSize = npcS;
        }

        /// <summary>
        /// Call once per frame before Draw. The camera positions saved here are what drawNPC()
        /// builds its view matrix from.
        /// </summary>
        public void Update(Vector3 cPOS, Vector3 cLookAtPOS)
        {
            cameraPOS = cPOS;
            cameraLookAtPOS = cLookAtPOS;

            // The tile position must be refreshed first, because the facing, path stepping and
            // goal checks below all compare against it.
            getTileMapPOS();

            getNPCHelperROT();
            updateNPCAI();
            updateNPCAnimationFrames();
        }

        /// <summary>
        /// Checks run in priority order: removed, then the dialogue wait, then chasing or
        /// returning, then the normal search-and-walk cycle. Each branch does one frame's worth of
        /// work.
        /// </summary>
        void updateNPCAI()
        {
            if (waitingToBeRemoved)
                return;

            if (wait)  //Waits for NPC Dialog; NPCHelper can't move during this time.
            {
                waiting();
                return;
            }
            if (!waitingToBeRemoved)
            { 
                if (!isChasingEnemy)
                {
                    if (!npcFoundPath)
                    {
                        pathFinding();
                    }
                    else if (npcFoundPath)
                    {
                        // Switches to the run animation while walking the finished path.
                        whichNPCCycle = 1;
                        npcMovingToDestination();
                    }
                }
                else if(isChasingEnemy)
                {
                    if (!isReturningToFlag)
                    {
                        moveToEnemy();
                    }
                    else if (isReturningToFlag)
                    {
                        if (!npcFoundPath)
                        {
                            // Searching toward the flag happens only while its tile is inside the
                            // map border. Otherwise nothing happens this frame.
                            if (!optimizingPath)
                            {
                                if (checkFlagTilePOS())
                                    findPathTo((int)returnFlagTileMapPOS.X, (int)returnFlagTileMapPOS.Y);
                            }
                            else if(optimizingPath)
                            {
                                optimizePath();
                            }
                        }
                        else if (npcFoundPath)
                        {
                            whichNPCCycle = 1;
                            npcMovingToDestination();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advances the active clip by a fixed 15 ms per call, whatever the real frame time. The
        /// world transform applies scale, then Y rotation, then translation to npcPOS.
        /// </summary>
        void updateNPCAnimationFrames()
        {
            if (whichNPCCycle == 0)     //to idle cycle
            {
                npcIdle_AP.Update(TimeSpan.FromMilliseconds(15),
                                  true,
                                  Matrix.CreateScale(npcSize)
                                * Matrix.CreateRotationY(npcROT)
                                * Matrix.CreateTranslation(npcPOS)
                                 );
            }
            else if (whichNPCCycle != 0)
            {
                npcRun_AP.Update(TimeSpan.FromMilliseconds(15),
                                  true,
                                  Matrix.CreateScale(npcSize)
                                * Matrix.CreateRotationY(npcROT)
                                * Matrix.CreateTranslation(npcPOS)
                                 );
            }
        }

        /// <summary>
        /// Math.Round on a double uses round-half-to-even by default. With 100 units per tile, Z =
        /// 349 gives row 3, Z = 350 gives row 4 and Z = 250 gives row 2.
        /// </summary>
        void getTileMapPOS()
        {
            npcTileMapPOS.X = (float)Math.Round(npcPOS.Z / (unitMapRowsMax / tileMapRowsMax));
            npcTileMapPOS.Y = (float)Math.Round(npcPOS.X / (unitMapColsMax / tileMapColsMax));
        }

        /// <summary>
        /// Compares the current tile with the path entry being walked toward and picks one of eight
        /// headings in steps of Pi/4. If the two tiles match, no branch applies and the previous
        /// heading is kept.
        /// </summary>
        void getNPCHelperROT()
        {
            //he can turn to 8 different ways.
            if (pathFindingRowList.Count > 0)
            {
                //MOVING RIGHT
                if ( (int)npcTileMapPOS.X < pathFindingRowList[movingToRowStepIdx]
                     && (int)npcTileMapPOS.Y < pathFindingColList[movingToColStepIdx] )
                {
                    // The target has a higher row and a higher column, so this is the diagonal
                    // between the Pi (rows up) and 3Pi/2 (columns up) headings.
                    npcROT = (MathHelper.Pi / 4) * 5;
                }
                else if ( (int)npcTileMapPOS.X < pathFindingRowList[movingToRowStepIdx]      //up
                            && (int)npcTileMapPOS.Y == pathFindingColList[movingToColStepIdx] )
                {
                    npcROT = MathHelper.Pi;
                }
                else if ((int)npcTileMapPOS.X < pathFindingRowList[movingToRowStepIdx]
                          && (int)npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx])
                {
                    npcROT = (MathHelper.Pi / 4) * 3;
                }
                else if ((int)npcTileMapPOS.X == pathFindingRowList[movingToRowStepIdx]
                          && (int)npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx])
                {
                    npcROT = MathHelper.Pi / 2;
                }
                else if ((int)npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx]
                          && (int)npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx])
                {
                    npcROT = MathHelper.Pi / 4;
                }
                else if ((int)npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx]           //down
                          && (int)npcTileMapPOS.Y == pathFindingColList[movingToColStepIdx])
                {
                    npcROT = 0;
                }
                else if ((int)npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx]
                          && (int)npcTileMapPOS.Y < pathFindingColList[movingToColStepIdx])
                {
                    npcROT = (MathHelper.Pi / 4) * 7;
                }
                else if ((int)npcTileMapPOS.X == pathFindingRowList[movingToRowStepIdx]
                          && (int)npcTileMapPOS.Y < pathFindingColList[movingToColStepIdx])
                {
                    npcROT = (MathHelper.Pi / 2) * 3;
                }
            }
        }

        /// <summary>
        /// aspectRatio is recomputed from the current viewport on every draw, so resizing takes
        /// effect on the next frame.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics)
        {
            // Restores default depth testing and depth writing before the 3D meshes are drawn.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;
            drawNPC();
        }

        /// <summary>
        /// Draws the model that matches the animation updated this frame. The mesh effects must
        /// expose "Bones", "View" and "Projection" parameters for the skinned draw.
        /// </summary>
        void drawNPC()
        {
            if (whichNPCCycle == 0)
            {
                // Compute animation position transform.
                Matrix[] skinTransforms = npcIdle_AP.GetSkinTransforms();

                Matrix cVMat = Matrix.CreateLookAt(
                    cameraPOS,
                    cameraLookAtPOS,
                    Vector3.Up);

                // 45-degree vertical field of view, with a near plane at 1 and a far plane at
                // 1,000,000 world units.
                Matrix cPMat = Matrix.CreatePerspectiveFieldOfView(
                    MathHelper.ToRadians(45.0f),
                    aspectRatio,
                    1f,
                    1000000.0f);

                // Render the skinned mesh.
                foreach (ModelMesh mesh in npcIdle.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(skinTransforms);
                        effect.Parameters["View"].SetValue(cVMat);
                        effect.Parameters["Projection"].SetValue(cPMat);
                    }

                    mesh.Draw();
                }
            }
            else if (whichNPCCycle == 1)
            {
                // Compute animation position transform.
                Matrix[] skinTransforms = npcRun_AP.GetSkinTransforms();

                Matrix cVMat = Matrix.CreateLookAt(
                    cameraPOS,
                    cameraLookAtPOS,
                    Vector3.Up);

                Matrix cPMat = Matrix.CreatePerspectiveFieldOfView(
                    MathHelper.ToRadians(45.0f),
                    aspectRatio,
                    1f,
                    1000000.0f);

                // Render the skinned mesh.
                foreach (ModelMesh mesh in npcRun.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(skinTransforms);
                        effect.Parameters["View"].SetValue(cVMat);
                        effect.Parameters["Projection"].SetValue(cPMat);
                    }

                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Accepts the flag tile only when both coordinates lie strictly inside the outer ring of
        /// the map. With 10 rows, only rows 1 to 8 pass. The casts truncate first, so 8.9 counts as
        /// 8.
        /// </summary>
        bool checkFlagTilePOS()
        {
            if ((int)returnFlagTileMapPOS.X > 0 && (int)returnFlagTileMapPOS.X < tileMapRowsMax-1
                && (int)returnFlagTileMapPOS.Y > 0 && (int)returnFlagTileMapPOS.Y < tileMapColsMax-1)
                return true;

            return false;
        }

        #region PathFindingAlgorithm
        /// <summary>
        /// Chooses the goal from the current leg: the call-in tile on the way in, the spawn tile on
        /// the way out. Once the goal has been reached in the search, it shortens the path instead.
        /// </summary>
        void pathFinding()
        {
            if(!optimizingPath)
            {
                if(movingToCallInNode)
                findPathTo((int)destinationNode.X, (int)destinationNode.Y);
                else if(movingToSpawnNode)
                findPathTo((int)spawnNodeTilePOS.X, (int)spawnNodeTilePOS.Y);
           }
           else if (optimizingPath)
           {
               optimizePath();
           }
        }

        /// <summary>
        /// Adds at most one tile to the path per call, so a full search spans many frames. Each
        /// call scans the 3x3 block around the last chosen tile and keeps the cheapest walkable
        /// tile that is not already on the path.
        /// </summary>
        void findPathTo(int goalRow, int goalCol)  ////NPCHELPER
        {
            // On the first call of a search this clears the old path and sets isHelperSearching.
            // The scan below then runs in the same call.
            if (!isHelperSearching)
            { resetPathFindingVars(); }

            if (isHelperSearching)
            {
                int diagCost = 0;
                int nodesChecked = 0;
                int checkingNodeRow = 0;
                int checkingNodeCol = 0;

                npcFoundDeadEnd = false;

                // Row 0 means no tile has been chosen yet, so the scan starts around the helper's
                // own tile. A chosen tile in row 0 would also send the scan back there.
                if (currentLowCostNodeRow == 0)
                {
                    checkingNodeRow = (int)npcTileMapPOS.X;
                    checkingNodeCol = (int)npcTileMapPOS.Y;
                }
                else if (currentLowCostNodeRow != 0)
                {
                    checkingNodeRow = currentLowCostNodeRow;
                    checkingNodeCol = currentLowCostNodeCol;
                }

                // Scans rows and then columns in order. The centre tile is included, but it is
                // skipped when it is already on the path.
                for (int r = checkingNodeRow - 1; r < checkingNodeRow + 2; r++)
                {
                    for (int c = checkingNodeCol - 1; c < checkingNodeCol + 2; c++)
                    {
                        nodesChecked++;
                        // nodesChecked runs from 1 to 9 across the block. Corners and the
                        // centre (counts 1, 3, 5, 7, 9) get diagCost 1, and the four edge
                        // neighbours get 0. A diagonal step therefore costs 2 and a straight step
                        // costs 1.
                        diagCost = nodesChecked % 2;

                        // The goal being anywhere in the block ends the search. It is appended
                        // even if it is not walkable, because the walkability check comes after
                        // this test.
                        if (r == goalRow && c == goalCol)
                        {
                            endPathFinding(r, c);
                            // Leaves the inner loop. The check after it sees optimizingPath, which
                            // endPathFinding has set, and leaves the outer loop.
                            break;
                        }

                        if (!checkIfNodeIsOnList(r, c))
                        {
                            if (checkIfNodeIsWalkable(r, c))
                            {
                                runNodeCosts(r, c, goalRow, goalCol, diagCost);
                            }
                        }
                    }
                    if (npcFoundPath || npcFoundDeadEnd || optimizingPath)
                        break;
                }
                // The block's best tile is added only when the search is still running, so the
                // goal is never followed by an extra step.
                if (!npcFoundPath && !npcFoundDeadEnd && !optimizingPath)
                {
                    okToAddNodeToList();
                }
            }
        }

        /// <summary>
        /// Clears everything tied to one search and marks a search as running. The next scan
        /// therefore starts from the helper's current tile with an empty path.
        /// </summary>
        void resetPathFindingVars()
        {
            previousNodeRow = currentLowCostNodeRow = 0;
            previousNodeCol = currentLowCostNodeCol = 0;
            currentNodeCost = 0;
            searchAttempts = 0;
            npcReachedGoal = false;
            npcFoundPath = false;
            isHelperSearching = true;

            unableToOptimize = false;

            pathFindingRowList.Clear();
            pathFindingColList.Clear();
        }

        /// <summary>
        /// Linear search of the parallel lists. Skipping tiles already listed keeps the greedy walk
        /// from stepping back onto its own path.
        /// </summary>
        bool checkIfNodeIsOnList(int checkingNodeRow, int checkingNodeCol)
        {
            for (int r = 0; r < pathFindingRowList.Count; r++)
            {
                if (pathFindingRowList[r] == checkingNodeRow && pathFindingColList[r] == checkingNodeCol)
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// Records a failed attempt and stops the current search, so the next findPathTo call
        /// starts a fresh one.
        /// </summary>
        void foundDeadEnd()
        {
            searchAttempts++;
            npcFoundPath = false;
            npcFoundDeadEnd = true;
            isHelperSearching = false;

            if (searchAttempts > 5) //find a path at least 5 times
            { noPathAvailable(); }
        }

        void noPathAvailable()
        {
            npcFoundDeadEnd = true;
        }

        /// <summary>
        /// The indices come straight from the 3x3 scan around the current tile, so the caller must
        /// keep that tile away from the map edge to stay inside the array.
        /// </summary>
        bool checkIfNodeIsWalkable(int checkingNodeRow, int checkingNodeCol)
        {
            if (npcTileMap[checkingNodeRow, checkingNodeCol] != 0)
                return true;

            return false;
        }

        /// <summary>
        /// Cost is the step cost plus twice the larger axis distance to the goal. For goal (5,8)
        /// and a diagonal candidate (3,4): max(2*2, 4*2) = 8, plus 2, gives 10.
        /// </summary>
        void runNodeCosts(int checkingNodeRow, int checkingNodeCol, int goalRow, int goalCol, int diagonalCost)
        {
            int distCostAtGoal = Math.Max(Math.Abs(goalRow - checkingNodeRow) * 2, //distance from goal to checkingNode
                                          Math.Abs(goalCol - checkingNodeCol) * 2);

            int distCostAtSearchedNode = 1 + diagonalCost;                          //distance cost from previous node searched
            int tempCost = distCostAtSearchedNode + distCostAtGoal;

            // Zero means this is the first walkable candidate in the scan, so it is taken without
            // comparison.
            if (currentNodeCost == 0)
            {
                currentNodeCost = tempCost;
                currentLowCostNodeRow = checkingNodeRow;
                currentLowCostNodeCol = checkingNodeCol;
            }
            else if (pathBoolean)
            {
                // With <=, a later tile in scan order wins a tie. The branch below uses <, so the
                // earlier tile keeps the tie instead.
                if (tempCost <= currentNodeCost)
                {
                    currentNodeCost = tempCost;
                    currentLowCostNodeRow = checkingNodeRow;
                    currentLowCostNodeCol = checkingNodeCol;
                }
            }
            else if (!pathBoolean)
            {
                if (tempCost < currentNodeCost)
                {
                    currentNodeCost = tempCost;
                    currentLowCostNodeRow = checkingNodeRow;
                    currentLowCostNodeCol = checkingNodeCol;
                }
            }
        }

        /// <summary>
        /// Appends the scan's chosen tile and zeroes the cost for the next scan. If the path has
        /// reached pathFindingCountMax, the search restarts from the helper's tile with the
        /// opposite tie rule, which can lead the greedy walk along a different route.
        /// </summary>
        void okToAddNodeToList()
        {
            if (pathFindingRowList.Count >= pathFindingCountMax)
            {
                resetPathFindingVars();

                if (pathBoolean)
                { pathBoolean = false; }
                else if (!pathBoolean)
                { pathBoolean = true; }
            }
            else
            {
                pathFindingRowList.Add(currentLowCostNodeRow);
                pathFindingColList.Add(currentLowCostNodeCol);
                previousNodeRow = currentLowCostNodeRow;
                previousNodeCol = currentLowCostNodeCol;

                currentNodeCost = 0;
            }
        }

        /// <summary>
        /// The goal becomes the last path entry. Setting optimizingPath hands the following frames
        /// to optimizePath().
        /// </summary>
        void endPathFinding(int lastPathStepRow, int lastPathStepCol)
        {
            pathFindingRowList.Add(lastPathStepRow);
            pathFindingColList.Add(lastPathStepCol);

            optimizingPath = true;
            unableToOptimize = false;
        }

        /// <summary>
        /// Each call removes at most one detour. It looks for the earliest entry r and the latest
        /// entry rEnd, at least three entries later, that lies on or next to r, then drops
        /// everything between them. When no such pair is left, it moves on to slope merging and
        /// ends the optimising stage.
        /// </summary>
        void optimizePath()
        {
            if (!unableToOptimize)
            {
                // Assumed true until a pair is found. Staying true tells the code below that no
                // shortcut exists.
                unableToOptimize = true;

                int firstOptimizedIdx = 0, lastOptimizedIdx = 0;  //this looks for a big path optimization; from first index to last index;
                //if not found, it runs optimizePathSlopes, which optimizes the smaller area;
                for (int r = 0; r < pathFindingRowList.Count - 2; r++)
                {
                    if (unableToOptimize)
                    {
                        for (int rEnd = pathFindingRowList.Count-1; rEnd > r + 2; rEnd--)
                        {
                            for (int ro = -1; ro < 2; ro++)
                            {
                                for (int co = -1; co < 2; co++)
                                {
                                    // ro and co run from -1 to 1, so this matches when entry r is
                                    // the same tile as rEnd or one of its eight neighbours.
                                    if (pathFindingRowList[r] == pathFindingRowList[rEnd] + ro
                                        && pathFindingColList[r] == pathFindingColList[rEnd] + co)
                                    {
                                        firstOptimizedIdx = r + 1;
                                        lastOptimizedIdx = rEnd;
                                        unableToOptimize = false;
                                        break;
                                    }
                                }
                                if (!unableToOptimize)
                                    break;
                            }
                            if (!unableToOptimize)
                                break;
                        }
                        if (!unableToOptimize)
                            break;
                    }
                }
                // optimizingPath stays true after a removal, so the next frame runs optimizePath
                // again on the shorter path.
                if (!unableToOptimize)  //remove extra steps between the two optimizedIndexes
                {
                    // Removal runs from the high index downward so earlier indices stay valid. For
                    // r = 2 and rEnd = 9, firstOptimizedIdx is 3, so indices 8 down to 3 are
                    // removed and index 9 follows index 2.
                    for (int rStep = lastOptimizedIdx - 1; rStep >= firstOptimizedIdx; rStep--)
                    {
                        pathFindingRowList.RemoveAt(rStep);
                        pathFindingColList.RemoveAt(rStep);
                    }
                }
            }
            if (unableToOptimize)       //optimize steps by grouping slopes together
            {
                optimizingPath = false;
                optimizePathSlopes();   //must come after Unable to Optimize is run
            }
        }

        /// <summary>
        /// Walks the path backwards and removes any middle entry whose incoming and outgoing
        /// segments have the same integer slope, so straight runs become single long steps. It then
        /// marks the path as ready and resets the walking indices.
        /// </summary>
        void optimizePathSlopes()
        {
            int slope1 = 0, slope2 = 0;
            bool isVertical1 = false, isVertical2 = false;

            // Starts at Count-2 so rStep+1 is valid, and stops before 1 so rStep-1 never goes
            // below index 1. The first two entries and the last entry are never removed.
            for (int rStep = pathFindingRowList.Count - 2; rStep > 1; rStep--)
            {
                // A segment within one column has no finite slope, so it gets the value 10 and is
                // marked vertical.
                if (pathFindingColList[rStep] - pathFindingColList[rStep + 1] == 0)   //avoids div by zero
                { slope1 = 10; isVertical1 = true; }
                else 
                { isVertical1 = false; }

                if (pathFindingColList[rStep - 1] - pathFindingColList[rStep] == 0)   //avoids div by zero
                { slope2 = 10; isVertical2 = true; }
                else 
                { isVertical2 = false; }

                // Integer division truncates. A step of 1 row over 2 columns gives 0, the same
                // value as a segment within one row.
                if (!isVertical1)
                    slope1 = (pathFindingRowList[rStep] - pathFindingRowList[(rStep + 1)])
                            / (pathFindingColList[rStep] - pathFindingColList[(rStep + 1)]);
                if (!isVertical2)
                    slope2 = (pathFindingRowList[(rStep - 1)] - pathFindingRowList[rStep])
                            / (pathFindingColList[(rStep - 1)] - pathFindingColList[rStep]);

                // Removing at rStep leaves lower indices unchanged, so the next, lower rStep still
                // refers to the right entries. That entry is then compared with the tile that now
                // follows it.
                if (slope1 == slope2)
                {
                    pathFindingRowList.RemoveAt(rStep);
                    pathFindingColList.RemoveAt(rStep);
                }
            }

            npcFoundPath = true;
            isHelperSearching = false;
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;
            // Plays once per finished path, whichever goal it leads to.
            soundBank.PlayCue("speech_readyForActionSir");

        }
        #endregion

        /// <summary>
        /// Steps the world position npcSpeed units toward the target tile on each axis that does
        /// not match yet, so off-axis targets are approached diagonally. The tile comparison uses
        /// the tile computed at the start of this Update, before this move.
        /// </summary>
        void moveNPCTo(int goalRowPOS, int goalColPOS)
        {
            //MOVE ALONG ROWS
            if (npcTileMapPOS.X != goalRowPOS)
            {
                if (npcTileMapPOS.X < goalRowPOS)
                {
                    // With 100 units per tile and the default speed of 50, reaching the next tile
                    // takes about two calls.
                    npcPOS.Z += npcSpeed;      //North
                }
                else if (npcTileMapPOS.X > goalRowPOS)
                {
                    npcPOS.Z -= npcSpeed;      //South
                }
            }
            //MOVE ALONG COLUMNS
            if (npcTileMapPOS.Y != goalColPOS)
            {
                if (npcTileMapPOS.Y < goalColPOS)
                {
                    npcPOS.X += npcSpeed;      //East
                }
                else if (npcTileMapPOS.Y > goalColPOS)
                {
                    npcPOS.X -= npcSpeed;      //West
                }
            }

            if (goalRowPOS == npcTileMapPOS.X && goalColPOS == npcTileMapPOS.Y)
                npcReachedGoal = true;
        }

        /// <summary>
        /// Chases without pathfinding by moving straight toward the enemy position on X and Z. The
        /// move is applied only when the new position lands on a walkable tile inside the map.
        /// </summary>
        void moveToEnemy()
        {
            Vector3 updatePOS = Vector3.Zero;
            updatePOS.X = npcPOS.X;
            updatePOS.Z = npcPOS.Z;

            if (updatePOS.X < npcEPOS.X)
                updatePOS.X += npcSpeed;
            else if (updatePOS.X > npcEPOS.X)
                updatePOS.X -= npcSpeed;

            if (updatePOS.Z < npcEPOS.Z)
                updatePOS.Z += npcSpeed;
            else if (updatePOS.Z > npcEPOS.Z)
                updatePOS.Z -= npcSpeed;

            // Positions at or below zero, or rounding to a tile past the last row or column, are
            // ignored. The helper then stays put for this frame.
            if (updatePOS.Z > 0 && Math.Round(updatePOS.Z / (unitMapRowsMax / tileMapRowsMax)) < tileMapRowsMax &&
                updatePOS.X > 0 && Math.Round(updatePOS.X / (unitMapColsMax / tileMapColsMax)) < tileMapColsMax)
            {
                if (npcTileMap[(int)Math.Round(updatePOS.Z / (unitMapRowsMax / tileMapRowsMax)), (int)Math.Round(updatePOS.X / (unitMapColsMax / tileMapColsMax))] != 0)
                {
                    npcPOS.X = updatePOS.X;
                    npcPOS.Z = updatePOS.Z;
                }
                else if (npcTileMap[(int)Math.Round(updatePOS.Z / (unitMapRowsMax / tileMapRowsMax)), (int)Math.Round(updatePOS.X / (unitMapColsMax / tileMapColsMax))] == 0)
                {
                    // A blocked tile ends the direct chase. The helper pauses, switches to
                    // returning to the flag, clears its path state and shows the idle animation.
                    createWaitTimer = true;
                    wait = true;
                    isReturningToFlag = true;
                    resetProcessVars();
                    whichNPCCycle = 0;
                }
            }
        }

        /// <summary>
        /// Walks the path one entry at a time. When the current entry is reached, it moves on to
        /// the next, or finishes if this was the last entry.
        /// </summary>
        void npcMovingToDestination()
        {
            if (!npcReachedGoal)
            {
                moveNPCTo(pathFindingRowList[movingToRowStepIdx], pathFindingColList[movingToColStepIdx]);
            }
            else if (npcReachedGoal)
            {
                // movingToColStepIdx always matches movingToRowStepIdx, so only the row index is
                // checked.
                if (movingToRowStepIdx >= pathFindingRowList.Count - 1)   //when moving to next step, meaning this is the last step
                {
                    npcIsAtDestination();
                }
                else if (movingToRowStepIdx < pathFindingRowList.Count - 1)
                {
                    npcReachedGoal = false;
                    movingToRowStepIdx++;
                    movingToColStepIdx++;
                }
            }
        }

        /// <summary>
        /// Ends a trip according to its purpose. Arriving at the call-in tile starts the dialogue
        /// wait. Arriving at spawn marks the helper for removal. Finishing a flag return clears the
        /// chase flags.
        /// </summary>
        void npcIsAtDestination()
        {
            whichNPCCycle = 0;

            if (!isChasingEnemy)
            {
                if (movingToCallInNode)
                {
                    createWaitTimer = true;
                    wait = true;
                    soundBank.PlayCue("speech_affirmative");
                }
                else if (movingToSpawnNode)
                {
                    // The flags are put back to the call-in defaults even though
                    // waitingToBeRemoved now stops all further AI.
                    movingToSpawnNode = false;
                    movingToCallInNode = true;
                    waitingToBeRemoved = true;
                    soundBank.PlayCue("speech_out");
                }
            }
            else if (isChasingEnemy)
            {
                isChasingEnemy = false;
                isReturningToFlag = false;
                resetProcessVars();
            }
        }

        /// <summary>
        /// Counts changes of TotalGameTime.Seconds rather than measuring time. With timerEndWaiting
        /// = 3, the wait ends on the third change, so it lasts between two and three real seconds.
        /// </summary>
        void waiting()
        {
            if (!isTransportingEnemy)
            {
                if (createWaitTimer)            //creating a timer to wait (for a delay in the NPCHelper's movement)
                {
                    // Seconds is the 0-59 part of the total time. Only changes are compared, so
                    // the count keeps working across a minute boundary.
                    timerHoldSeconds = npcHelperTimer.TotalGameTime.Seconds;
                    timerStopwatch = 0;
                    createWaitTimer = false;
                }
                if (timerHoldSeconds != npcHelperTimer.TotalGameTime.Seconds)
                {
                    timerStopwatch++; //seconds
                    timerHoldSeconds = npcHelperTimer.TotalGameTime.Seconds;

                    if (timerStopwatch >= timerEndWaiting)
                    {
                        wait = false;
                        if (!isChasingEnemy)
                        {
                            // After the call-in dialogue wait, the next leg heads back to the
                            // spawn tile.
                            movingToCallInNode = false;
                            movingToSpawnNode = true;
                            soundBank.PlayCue("speech_leavingFlag");
                        }
                        else if (isChasingEnemy)
                        {
                            soundBank.PlayCue("speech_sorrySir");
                        }
                        // Clearing isHelperSearching makes the next findPathTo call start a new
                        // search toward the new goal.
                        resetProcessVars();
                    }
                }
            }
            else if (isTransportingEnemy)
            {
                wait = false;
                movingToCallInNode = false;
                movingToSpawnNode = true;
                resetProcessVars();
            }
        }

        /// <summary>
        /// Clears the path and the walking and searching flags. Cost, tie rule, search attempts and
        /// optimizingPath are left unchanged. findPathTo resets those itself because
        /// isHelperSearching is now false.
        /// </summary>
        void resetProcessVars()
        {
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;

            npcFoundPath = false;
            npcFoundDeadEnd = false;
            npcReachedGoal = false;
            isHelperSearching = false;

            unableToOptimize = false;

            pathFindingRowList.Clear();
            pathFindingColList.Clear();
        }

        /// <summary>
        /// Public entry with the same effect as resetProcessVars, letting game code drop the
        /// current path and force a fresh search.
        /// </summary>
        public void resetProcessVarsAfterDetonation()
        {
            movingToRowStepIdx = 0;
            movingToColStepIdx = 0;

            npcFoundPath = false;
            npcFoundDeadEnd = false;
            npcReachedGoal = false;
            isHelperSearching = false;

            unableToOptimize = false;

            pathFindingRowList.Clear();
            pathFindingColList.Clear();
        }
    }
}
