/*
 * Drives one hero NPC on a tile map: it walks a fixed patrol loop, can chase the player, and can
 * plan and walk a route back to a return flag, while animating and drawing a skinned model. Update
 * runs each frame in a fixed order: it derives the tile position from the world position, turns
 * the model toward its current target, advances whichever AI state is active, then advances the
 * idle or run animation. Route planning is spread over frames: findPathTo adds one greedy step per
 * call to a pair of parallel row and column lists, optimizePath cuts loops out of them one
 * shortcut per call, and optimizePathSlopes drops points on straight runs before the walk begins.
 * The wait flag blocks every other state until a seconds-based stopwatch runs out, after which the
 * route state is cleared. Draw must follow Update, since it uses the camera and animation pose
 * that Update stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

using SkinnedModel;

namespace Chalked
{
    /// <summary>
    /// World and tile positions are tied by the integer quotient unitMapRowsMax / tileMapRowsMax: a
    /// tile row becomes world Z and a tile column becomes world X, and each frame the tile position
    /// is recomputed by rounding the world position back down by that factor.
    /// </summary>
    class NPCHero
    {
        //TESTING
        public bool debugMode = true;

        /// <summary>
        /// Read by waiting(); the constructor replaces this fresh instance with the GameTime it is
        /// given.
        /// </summary>
        GameTime npcHeroTimer = new GameTime();

        public int tileMapRowsMax, tileMapColsMax; // SHOULD BE THE SAME NUMBER
        /// <summary>
        /// World-unit extents; only their integer quotient with the tile extents is used, as world
        /// units per tile.
        /// </summary>
        public int unitMapRowsMax, unitMapColsMax;

        public bool movingToCallInNode, movingToSpawnNode, waitingToBeRemoved;
        /// <summary>
        /// While true, updateNPCAI runs only the wait stopwatch and no movement.
        /// </summary>
        public bool wait;
        /// <summary>
        /// Set together with wait so that the next waiting() call first records the current second
        /// and zeroes the stopwatch.
        /// </summary>
        bool createWaitTimer;
        public bool alertedToDestruction;

        /// <summary>
        /// Tile coordinates as (row, column): X is the row, tied to world Z, and Y is the column,
        /// tied to world X.
        /// </summary>
        public Vector2 npcTileMapPOS;
        /// <summary>
        /// World position; Y is never changed in this class, so the model stays at height 0.
        /// </summary>
        public Vector3 npcPOS;
        /// <summary>
        /// Player world position, read by the chase and turning code.
        /// </summary>
        public Vector3 pPOS;
        public float npcSize;
        public float npcHeroSpeed;
        /// <summary>
        /// Y-axis rotation in radians; PI faces the direction of rising rows and 0 the direction of
        /// falling rows, as getNPCHeroROT sets it.
        /// </summary>
        float npcROT;

        Vector3 cameraPOS, cameraLookAtPOS;
        float aspectRatio;
        /// <summary>
        /// 0 selects the idle model and player, any other value the run pair for the animation
        /// update; drawing handles only 0 and 1.
        /// </summary>
        public int whichNPCCycle;

        /// <summary>
        /// Walkability grid indexed [row, column]; a tile of 0 blocks, any other value is walkable.
        /// </summary>
        public int[,] npcTileMap;
        bool isHeroSearching;
        public bool isPatrolling, isChasingPlayer, isReturningToFlag;
        /// <summary>
        /// timerHoldSeconds holds the last seen seconds component, timerStopwatch counts changes of
        /// it, and a wait ends at timerEndWaiting counts.
        /// </summary>
        int timerHoldSeconds;
        public int timerStopwatch, timerEndWaiting;

        public bool isSettingReturnFlag;
        public Vector3 returnFlagPOS;
        public Vector2 returnFlagTileMapPOS;

        /// <summary>
        /// npcFoundPath marks a finished, optimized route; optimizingPath means shortcut removal is
        /// under way; unableToOptimize means the last shortcut pass found nothing to cut.
        /// </summary>
        bool npcFoundPath, npcFoundDeadEnd, npcReachedGoal, optimizingPath, unableToOptimize;
        /// <summary>
        /// movingToPatrolNode indexes patrolArea; the row and column step indices into the route
        /// lists always advance together; pathFindingCountMax caps the route length before the
        /// search restarts.
        /// </summary>
        int movingToPatrolNode, movingToRowStepIdx, movingToColStepIdx, pathFindingCountMax;
        /// <summary>
        /// True lets a tile of equal cost replace the chosen one in runNodeCosts; false needs a
        /// strictly lower cost. It flips on each capped restart.
        /// </summary>
        bool pathBoolean;
        /// <summary>
        /// A currentNodeCost of 0 means no tile has been costed yet in the current 3x3 scan.
        /// </summary>
        int currentNodeCost, currentLowCostNodeRow, currentLowCostNodeCol, previousNodeRow, previousNodeCol;
        public float distToPlayer;
        

        /// <summary>
        /// Parallel route lists: entry i is the tile at row pathFindingRowList[i], column
        /// pathFindingColList[i]; every add and remove touches both lists at the same index.
        /// </summary>
        public List<int> pathFindingRowList, pathFindingColList;
        /// <summary>
        /// Patrol waypoints as (row, column) tile pairs, visited in order and then again from the
        /// first.
        /// </summary>
        public List<Vector2> patrolArea;
        int searchAttempts;

        /// <summary>
        /// Two models, each with its own skinning data, clip and player; only the pair picked by
        /// whichNPCCycle is advanced and drawn.
        /// </summary>
        Model npcIdle, npcRun;
        AnimationClip npcIdle_AC, npcRun_AC;
        AnimationPlayer npcIdle_AP, npcRun_AP;
        SkinningData npcIdle_SD, npcRun_SD;

        SpriteBatch npcSpriteBatch; // HEALTH BARS

        SoundBank soundBank;

        /// <summary>
        /// patrolIdx must be 0 to 10: any other value leaves patrolArea empty, and the read of
        /// patrolArea[0] below throws. tMRM and uMRM each set both the row and column extents, so
        /// the map is taken as square.
        /// </summary>
        public NPCHero(GameTime gameTime, int patrolIdx, Vector2 sPOS, int tMRM, int uMRM, int[,] tMap, SoundBank sB, ContentManager cM, GraphicsDevice gD)
        {
            npcHeroTimer = gameTime;

            npcSize = 1.0f;

            soundBank = sB;

            createWaitTimer = false; wait = false;
            // With timerEndWaiting at 10, a wait ends after ten changes of the game clock's
            // seconds component.
            timerHoldSeconds = 0; timerStopwatch = 0; timerEndWaiting = 10;
            waitingToBeRemoved = false;

            //TESTING
            debugMode = true;

            aspectRatio = 0; cameraPOS = Vector3.Zero; cameraLookAtPOS = Vector3.Zero; pPOS = Vector3.Zero;
            returnFlagPOS = Vector3.Zero; returnFlagTileMapPOS = Vector2.Zero;

            //HEALTH BARS
            npcSpriteBatch = new SpriteBatch(gD);

            isHeroSearching = false; isPatrolling = true; isChasingPlayer = false; isReturningToFlag = false; isSettingReturnFlag = false;
            alertedToDestruction = false;

            movingToPatrolNode = 0; movingToRowStepIdx = 0; movingToColStepIdx = 0;
            pathFindingRowList = new List<int>(); pathFindingColList = new List<int>();
            patrolArea = new List<Vector2>();

            movingToCallInNode = true; movingToSpawnNode = false;

            npcFoundDeadEnd = false; npcFoundPath = false; npcReachedGoal = false; optimizingPath = false;
            // The search restarts after 600 route entries; equal-cost ties start out allowed.
            pathFindingCountMax = 600; pathBoolean = true;

            distToPlayer = 100.0f;

            // World units added per axis on each moving update, not scaled by frame time.
            npcHeroSpeed = 50.0f;

            //AI SEARCH
            currentNodeCost = 0;
            searchAttempts = 0;
            currentLowCostNodeRow = 0; currentLowCostNodeCol = 0;
            previousNodeRow = 0; previousNodeCol = 0;

            // loadFiles must come before setupFiles, which reads the loaded models' Tag data.
            loadFiles(cM);
            setupFiles();

            if (patrolIdx == 0)
            {
                setupPatrolPath_01();
            }
            else if (patrolIdx == 1)
            {
                setupPatrolPath_02();
            }
            else if (patrolIdx == 2)
            {
                setupPatrolPath_03();
            }
            else if (patrolIdx == 3)
            {
                setupPatrolPath_04();
            }
            else if (patrolIdx == 4)
            {
                setupPatrolPath_05();
            }
            else if (patrolIdx == 5)
            {
                setupPatrolPath_06();
            }
            else if (patrolIdx == 6)
            {
                setupPatrolPath_07();
            }
            else if (patrolIdx == 7)
            {
                setupPatrolPath_08();
            }
            else if (patrolIdx == 8)
            {
                setupPatrolPath_09();
            }
            else if (patrolIdx == 9)
            {
                setupPatrolPath_10();
            }
            else if (patrolIdx == 10)
            {
                setupPatrolPath_11();
            }
            

            // The hero starts on the first waypoint, so the first patrol update finds it already
            // on node 0 and moves its target on to node 1.
            npcTileMapPOS = new Vector2(patrolArea[0].X, patrolArea[0].Y);

            tileMapRowsMax = tileMapColsMax = tMRM;
            unitMapRowsMax = unitMapColsMax = uMRM;
            npcTileMap = tMap;

            npcPOS = Vector3.Zero;
            // Tile to world: with 10 world units per tile, a start tile of (124, 106) gives Z =
            // 1240 and X = 1060.
            npcPOS.Z = (float)Math.Round(npcTileMapPOS.X * (unitMapRowsMax / tileMapRowsMax));
            npcPOS.X = (float)Math.Round(npcTileMapPOS.Y * (unitMapColsMax / tileMapColsMax));

            // Starts facing PI, the direction of rising rows.
            npcROT = (float)Math.PI;

            whichNPCCycle = 1;
        }

        /// <summary>
        /// Loads the idle and run cycle models through the content pipeline.
        /// </summary>
        private void loadFiles(ContentManager cM)
        {
            npcIdle = cM.Load<Model>("Models/heroAnimation_idleCycle");
            npcRun = cM.Load<Model>("Models/heroAnimation_runCycle");
        }

        private void setupFiles()
        {
            // Each model's Tag must carry SkinningData; a model without it stops construction with
            // InvalidOperationException.
            npcIdle_SD = npcIdle.Tag as SkinningData;
            if (npcIdle_SD == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");

            npcIdle_AP = new AnimationPlayer(npcIdle_SD);
            // Both models must hold a clip named "Take 001"; it starts at once so each player has
            // a pose before the first Update.
            npcIdle_AC = npcIdle_SD.AnimationClips["Take 001"];
            npcIdle_AP.StartClip(npcIdle_AC);

            npcRun_SD = npcRun.Tag as SkinningData;
            if (npcRun_SD == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");

            npcRun_AP = new AnimationPlayer(npcRun_SD);
            npcRun_AC = npcRun_SD.AnimationClips["Take 001"];
            npcRun_AP.StartClip(npcRun_AC);
        }

        /// <summary>
        /// Four rectangle corners as (row, column) tiles, walked in order and closed by wrapping
        /// back to the first.
        /// </summary>
        private void setupPatrolPath_01()
        {
            patrolArea.Add(new Vector2(124, 104 + 2));
            patrolArea.Add(new Vector2(124, 329));

            patrolArea.Add(new Vector2(181 + 123, 329));
            patrolArea.Add(new Vector2(181 + 123, 104 + 2));
        }

        private void setupPatrolPath_02()
        {
            patrolArea.Add(new Vector2(370, 329));
            patrolArea.Add(new Vector2(370, 105 + 2));

            patrolArea.Add(new Vector2(548, 105 + 2));
            patrolArea.Add(new Vector2(548, 329));
        }

        /// <summary>
        /// With two points the hero runs back and forth along column 40 between rows 62 and 592.
        /// </summary>
        private void setupPatrolPath_03()
        {
            patrolArea.Add(new Vector2(62, 40));
            patrolArea.Add(new Vector2(305 + 287, 40));
        }

        /// <summary>
        /// The fourth point repeats the second, so the hero runs along column 392 from row 305 to
        /// row 62, goes out along row 62 to column 40 and back, then returns to the start.
        /// </summary>
        private void setupPatrolPath_04()
        {
            patrolArea.Add(new Vector2(305, 392));
            patrolArea.Add(new Vector2(62, 392));

            patrolArea.Add(new Vector2(62, 40));
            patrolArea.Add(new Vector2(62, 392));
        }

        private void setupPatrolPath_05()
        {
            patrolArea.Add(new Vector2(305, 392));
            patrolArea.Add(new Vector2(305, 596));

            patrolArea.Add(new Vector2(370, 596));
            patrolArea.Add(new Vector2(370, 392));
        }

        /// <summary>
        /// The fourth point repeats the second, so the route has a spur from (548, 392) out to
        /// column 591 and back before returning to the start.
        /// </summary>
        private void setupPatrolPath_06()
        {
            patrolArea.Add(new Vector2(370, 392));
            patrolArea.Add(new Vector2(548, 392));

            patrolArea.Add(new Vector2(548, 591));
            patrolArea.Add(new Vector2(548, 392));
        }

        private void setupPatrolPath_07()
        {
            patrolArea.Add(new Vector2(592, 40));
            patrolArea.Add(new Vector2(592, 591));
        }

        /// <summary>
        /// Two loops sharing the tile (106, 193): the hero runs the first, passes back through the
        /// shared tile, then runs the second. Between (213, 343) and (106, 336) both row and column
        /// change, so that leg starts diagonally.
        /// </summary>
        private void setupPatrolPath_08()
        {
            patrolArea.Add(new Vector2(213, 193));
            patrolArea.Add(new Vector2(213, 356 - 13));

            patrolArea.Add(new Vector2(106, 336));
            patrolArea.Add(new Vector2(106, 193));

            patrolArea.Add(new Vector2(234, 193));
            patrolArea.Add(new Vector2(234, 88));

            patrolArea.Add(new Vector2(106, 88));
            patrolArea.Add(new Vector2(106, 193));
        }

        /// <summary>
        /// The last four points retrace the middle of the route in reverse, so the hero walks out
        /// to (241, 560) and back toward the first point.
        /// </summary>
        private void setupPatrolPath_09()
        {
            patrolArea.Add(new Vector2(568, 594 - 25));
            patrolArea.Add(new Vector2(457, 594 - 25));

            patrolArea.Add(new Vector2(457, 460));
            patrolArea.Add(new Vector2(338, 460));

            patrolArea.Add(new Vector2(338, 594 - 34));
            patrolArea.Add(new Vector2(241, 594 - 34));

            patrolArea.Add(new Vector2(338, 594 - 34));
            patrolArea.Add(new Vector2(338, 460));

            patrolArea.Add(new Vector2(457, 460));
            patrolArea.Add(new Vector2(457, 594 - 25));
        }

        private void setupPatrolPath_10()
        {
            patrolArea.Add(new Vector2(242, 606 - 140));
            patrolArea.Add(new Vector2(242, 360));

            patrolArea.Add(new Vector2(47, 360));
            patrolArea.Add(new Vector2(47, 606 - 140));
        }

        /// <summary>
        /// The route runs up column 473, then out along row 448 to column 90 and back the same way.
        /// </summary>
        private void setupPatrolPath_11()
        {
            patrolArea.Add(new Vector2(473, 237+116));
            patrolArea.Add(new Vector2(473, 237));

            patrolArea.Add(new Vector2(448, 237));
            patrolArea.Add(new Vector2(448, 90 ));

            patrolArea.Add(new Vector2(448, 237));
            patrolArea.Add(new Vector2(473, 237));
        }

        /// <summary>
        /// The new scale reaches the model through the world matrix on the next animation update.
        /// </summary>
        public void changeNPCSize(float npcS)
        {
            npcSize = npcS;
        }

        /// <summary>
        /// Call once per frame before Draw; the camera values are kept only for drawing. The tile
        /// position is refreshed first so turning and moving compare against where the hero is now,
        /// and the animation update comes last so the pose uses the position the AI just set.
        /// </summary>
        public void Update(Vector3 cPOS, Vector3 cLookAtPOS)
        {
            cameraPOS = cPOS;
            cameraLookAtPOS = cLookAtPOS;

            getTileMapPOS();
            getNPCHeroROT();
            updateNPCAI();
            updateNPCAnimationFrames();
        }

        /// <summary>
        /// State priority: a wait blocks all movement; otherwise returning to the flag wins over
        /// patrolling, which wins over chasing. While returning, pathFinding runs each frame until
        /// npcFoundPath is set, and only then does the walk begin.
        /// </summary>
        private void updateNPCAI()
        {
            if (wait) //WAITING TIMER
            {
                waiting();
            }
            else
            {
                if (isReturningToFlag)
                {
                    if (!npcFoundPath)
                    {
                        pathFinding();
                    }
                    else if (npcFoundPath)
                    {
                        whichNPCCycle = 1;

                        npcMovingToDestination();
                    }
                }
                else if (isPatrolling)
                {
                    whichNPCCycle = 1;

                    moveOnPatrol();
                }
                else if (isChasingPlayer)
                {
                    moveToPlayer();
                }
            }
        }

        /// <summary>
        /// Each call advances the active clip by a fixed 15 ms whatever the real frame time; the
        /// root transform scales, then turns about Y, then moves to npcPOS.
        /// </summary>
        private void updateNPCAnimationFrames()
        {
            if (whichNPCCycle == 0)
            {
                npcIdle_AP.Update(TimeSpan.FromMilliseconds(15.0), true, Matrix.CreateScale(npcSize) * Matrix.CreateRotationY(npcROT) * Matrix.CreateTranslation(npcPOS));
            }
            else
            {
                npcRun_AP.Update(TimeSpan.FromMilliseconds(15.0), true, Matrix.CreateScale(npcSize) * Matrix.CreateRotationY(npcROT) * Matrix.CreateTranslation(npcPOS));
            }
        }

        /// <summary>
        /// World to tile: with 10 world units per tile, Z = 1247 gives 124.7, which rounds to row
        /// 125. Because of the rounding, a tile counts as reached once the hero is within half a
        /// tile of it.
        /// </summary>
        private void getTileMapPOS()
        {
            npcTileMapPOS.X = (float)Math.Round(npcPOS.Z / (unitMapRowsMax / tileMapRowsMax));
            npcTileMapPOS.Y = (float)Math.Round(npcPOS.X / (unitMapColsMax / tileMapColsMax));
        }

        /// <summary>
        /// Picks one of eight headings in 45-degree steps from the signs of the row and column
        /// differences to the target. Rising rows face PI and falling rows 0; rising columns face
        /// 3PI/2 and falling columns PI/2; mixed cases take the angle between. When the hero is on
        /// the target tile no branch matches and the heading stays.
        /// </summary>
        private void getNPCHeroROT()
        {
            if (!isChasingPlayer)
            {
                // A non-empty route list wins over the patrol waypoint, so during the search and
                // the walk the hero turns toward the route entry at the current step indices.
                if (pathFindingRowList.Count > 0)
                {
                    if (npcTileMapPOS.X < pathFindingRowList[movingToRowStepIdx] && npcTileMapPOS.Y < pathFindingColList[movingToColStepIdx])
                    {
                        npcROT = 5 * (float)Math.PI / 4;
                    }
                    else if (npcTileMapPOS.X < pathFindingRowList[movingToRowStepIdx] && npcTileMapPOS.Y == pathFindingColList[movingToColStepIdx])
                    {
                        npcROT = (float)Math.PI;
                    }
                    else if (npcTileMapPOS.X < pathFindingRowList[movingToRowStepIdx] && npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx])
                    {
                        npcROT = 3 * (float)Math.PI / 4;
                    }
                    else if (npcTileMapPOS.X == pathFindingRowList[movingToRowStepIdx] && npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx])
                    {
                        npcROT = (float)Math.PI / 2;
                    }
                    else if (npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx] && npcTileMapPOS.Y > pathFindingColList[movingToColStepIdx])
                    {
                        npcROT = (float)Math.PI / 4;
                    }
                    else if (npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx] && npcTileMapPOS.Y == pathFindingColList[movingToColStepIdx])
                    {
                        npcROT = 0;
                    }
                    else if (npcTileMapPOS.X > pathFindingRowList[movingToRowStepIdx] && npcTileMapPOS.Y < pathFindingColList[movingToColStepIdx])
                    {
                        npcROT = 7 * (float)Math.PI / 4; //2*pi - pi/4;
                    }
                    else if (npcTileMapPOS.X == pathFindingRowList[movingToRowStepIdx] && npcTileMapPOS.Y < pathFindingColList[movingToColStepIdx])
                    {
                        npcROT = 3 * (float)Math.PI / 2;
                    }
                }
                else if (pathFindingRowList.Count == 0)
                {
                    if (npcTileMapPOS.X < patrolArea[movingToPatrolNode].X && npcTileMapPOS.Y < patrolArea[movingToPatrolNode].Y)
                    {
                        npcROT = 5 * (float)Math.PI / 4;
                    }
                    else if (npcTileMapPOS.X < patrolArea[movingToPatrolNode].X && npcTileMapPOS.Y == patrolArea[movingToPatrolNode].Y)
                    {
                        npcROT = (float)Math.PI;
                    }
                    else if (npcTileMapPOS.X < patrolArea[movingToPatrolNode].X && npcTileMapPOS.Y > patrolArea[movingToPatrolNode].Y)
                    {
                        npcROT = 3 * (float)Math.PI / 4;
                    }
                    else if (npcTileMapPOS.X == patrolArea[movingToPatrolNode].X && npcTileMapPOS.Y > patrolArea[movingToPatrolNode].Y)
                    {
                        npcROT = (float)Math.PI / 2;
                    }
                    else if (npcTileMapPOS.X > patrolArea[movingToPatrolNode].X && npcTileMapPOS.Y > patrolArea[movingToPatrolNode].Y)
                    {
                        npcROT = (float)Math.PI / 4;
                    }
                    else if (npcTileMapPOS.X > patrolArea[movingToPatrolNode].X && npcTileMapPOS.Y == patrolArea[movingToPatrolNode].Y)
                    {
                        npcROT = 0;
                    }
                    else if (npcTileMapPOS.X > patrolArea[movingToPatrolNode].X && npcTileMapPOS.Y < patrolArea[movingToPatrolNode].Y)
                    {
                        npcROT = 7 * (float)Math.PI / 4; //2*pi - pi/4;
                    }
                    else if (npcTileMapPOS.X == patrolArea[movingToPatrolNode].X && npcTileMapPOS.Y < patrolArea[movingToPatrolNode].Y)
                    {
                        npcROT = 3 * (float)Math.PI / 2;
                    }
                }
            }
            else if (isChasingPlayer)
            {
                // The player's world position is turned into a tile with the same rounding used
                // for the hero.
                Vector2 tempPlayerPOS = Vector2.Zero;

                tempPlayerPOS.X = (float)Math.Round(pPOS.Z / (unitMapRowsMax / tileMapRowsMax));
                tempPlayerPOS.Y = (float)Math.Round(pPOS.X / (unitMapColsMax / tileMapColsMax));

                if (npcTileMapPOS.X < tempPlayerPOS.X && npcTileMapPOS.Y < tempPlayerPOS.Y)
                {
                    npcROT = 5 * (float)Math.PI / 4;
                }
                else if (npcTileMapPOS.X < tempPlayerPOS.X && npcTileMapPOS.Y == tempPlayerPOS.Y)
                {
                    npcROT = (float)Math.PI;
                }
                else if (npcTileMapPOS.X < tempPlayerPOS.X && npcTileMapPOS.Y > tempPlayerPOS.Y)
                {
                    npcROT = 3 * (float)Math.PI / 4;
                }
                else if (npcTileMapPOS.X == tempPlayerPOS.X && npcTileMapPOS.Y > tempPlayerPOS.Y)
                {
                    npcROT = (float)Math.PI / 2;
                }
                else if (npcTileMapPOS.X > tempPlayerPOS.X && npcTileMapPOS.Y > tempPlayerPOS.Y)
                {
                    npcROT = (float)Math.PI / 4;
                }
                else if (npcTileMapPOS.X > tempPlayerPOS.X && npcTileMapPOS.Y == tempPlayerPOS.Y)
                {
                    npcROT = 0;
                }
                else if (npcTileMapPOS.X > tempPlayerPOS.X && npcTileMapPOS.Y < tempPlayerPOS.Y)
                {
                    npcROT = 7 * (float)Math.PI / 4; //2*pi - pi/4;
                }
                else if (npcTileMapPOS.X == tempPlayerPOS.X && npcTileMapPOS.Y < tempPlayerPOS.Y)
                {
                    npcROT = 3 * (float)Math.PI / 2;
                }
            }
        }

        /// <summary>
        /// The aspect ratio is taken from the current viewport on each draw, and depth testing is
        /// set to Default so the model is depth-tested whatever state earlier drawing left.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics)
        {
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            aspectRatio = (float)(graphics.GraphicsDevice.Viewport.Width) / (float)(graphics.GraphicsDevice.Viewport.Height);

            drawNPC();
        }

        /// <summary>
        /// Draws the active cycle with the pose from its player. The view uses the camera stored by
        /// Update; the projection uses a 45-degree field of view with near and far planes at 1 and
        /// 1,000,000. The world placement is already inside the bone transforms from the animation
        /// update, so no World matrix is passed. Each effect must expose Bones, View and Projection
        /// parameters.
        /// </summary>
        private void drawNPC()
        {
            if (whichNPCCycle == 0)
            {
                Matrix[] bones = npcIdle_AP.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in npcIdle.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }
            }
            else if (whichNPCCycle == 1)
            {
                Matrix[] bones = npcRun_AP.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in npcRun.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// True only for a flag tile strictly inside the map: rows 1 to tileMapRowsMax - 2 and the
        /// same for columns. The (int) casts truncate, so a flag at row 0.9 counts as row 0 and is
        /// refused.
        /// </summary>
        private bool checkFlagTilePOS()
        {
            if ((int)returnFlagTileMapPOS.X > 0 && (int)returnFlagTileMapPOS.X < tileMapRowsMax - 1 && (int)returnFlagTileMapPOS.Y > 0 && (int)returnFlagTileMapPOS.Y < tileMapColsMax - 1)
            {
                return true; //ARE TILE FLAG COORDS INSIDE TILEMAP BOUNDS?
            }

            return false;
        }

        /// <summary>
        /// When the flag fails the bounds test nothing is done, so the hero stays in the return
        /// state without a route and stands still each frame until its state is changed.
        /// </summary>
        private void pathFinding()
        {
            if (!optimizingPath)
            {
                if (checkFlagTilePOS())
                {
                    findPathTo((int)returnFlagTileMapPOS.X, (int)returnFlagTileMapPOS.Y);
                }
                //OTHERWISE THE FLAG IS NOT PLACED IN A SAFE PATH AREA
            }
            else if (optimizingPath)
            {
                optimizePath();
            }
        }

        /// <summary>
        /// Greedy search, one step per call: it scans the 3x3 block around the last chosen tile,
        /// costs each walkable tile not already on the route, and appends the cheapest. Finding the
        /// goal inside the block ends the search at once. The first call of a search clears the
        /// route and sets isHeroSearching, then carries on in the same call.
        /// </summary>
        private void findPathTo(int goalRow, int goalCol)
        {
            if (!isHeroSearching)
            {
                resetPathFindingVars();
            }
            
            if (isHeroSearching)
            {
                int diagonalCost = 0;
                int nodesChecked = 0;

                int lookRow = 0, lookCol = 0;

                npcFoundDeadEnd = false;

                // A chosen row of 0 means no step has been picked yet, so the scan centres on the
                // hero's own tile. The centre cell is costed too unless it is already on the
                // route.
                if (currentLowCostNodeRow == 0)
                {
                    lookRow = (int)npcTileMapPOS.X;
                    lookCol = (int)npcTileMapPOS.Y;
                }
                else if (currentLowCostNodeRow != 0)
                {
                    lookRow = currentLowCostNodeRow;
                    lookCol = currentLowCostNodeCol;
                }

                for (int row = lookRow - 1; row < lookRow + 2; row++)
                {
                    //CYCLE THROUGH ALL NODES BEING LOOKED AT IN A 3x3 SET IN A GRID

                    for (int col = lookCol - 1; col < lookCol + 2; col++)
                    {
                        nodesChecked++;
                        // nodesChecked runs 1 to 9 across the block. Odd counts, which are the
                        // four corners and the centre, get diagonalCost 1; even counts, the edge
                        // cells, get 0.
                        diagonalCost = nodesChecked % 2;

                        if (row == goalRow && col == goalCol) //HAVE FOUND GOAL
                        {
                            endPathFinding(row, col);

                            // Return at once, so no further node is added after the goal.
                            return;
                        }
                        else
                        {
                            if (!checkIfNodeIsOnList(row, col))
                            {
                                if (checkIfNodeIsWalkable(row, col)) //FIND NEXT MOST OPTIMUM NODE
                                {
                                    //UPDATE THE PATHFINDING VARS
                                    //PUT THIS NODE ON LOW COST CHECK LIST

                                    runNodeCosts(row, col, goalRow, goalCol, diagonalCost);
                                }
                            }
                        }
                    }

                    if (npcFoundPath || npcFoundDeadEnd)
                    {
                        break;
                    }
                }

                // A completed scan always appends the chosen tile; when no tile qualified, the
                // choice is unchanged and the same tile is appended again.
                if (!npcFoundPath && !npcFoundDeadEnd)
                {
                    okToAddNodeToList();
                }
            }
        }

        /// <summary>
        /// Starts a fresh search by clearing the route, the chosen tile and the cost, and sets
        /// isHeroSearching so findPathTo goes on. pathBoolean and the walk step indices are left as
        /// they are.
        /// </summary>
        private void resetPathFindingVars()
        {
            previousNodeRow = currentLowCostNodeRow = 0;
            previousNodeCol = currentLowCostNodeCol = 0;

            currentNodeCost = 0;
            searchAttempts = 0;
            npcReachedGoal = false;
            npcFoundPath = false;
            isHeroSearching = true;
            unableToOptimize = false;

            pathFindingRowList.Clear();
            pathFindingColList.Clear();
        }

        /// <summary>
        /// Linear scan of the route, so each lookup costs up to the route length, at most 600
        /// comparisons under the cap.
        /// </summary>
        private bool checkIfNodeIsOnList(int checkingNodeRow, int checkingNodeCol)
        {
            for (int i = 0; i < pathFindingRowList.Count; i++)
            {
                if (pathFindingRowList[i] == checkingNodeRow && pathFindingColList[i] == checkingNodeCol)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts a failed attempt and stops the current search; once the count passes 5,
        /// noPathAvailable also sets the dead-end flag.
        /// </summary>
        private void foundDeadEnd()
        {
            searchAttempts++;

            npcFoundPath = false;
            npcFoundDeadEnd = true;
            isHeroSearching = false;

            if (searchAttempts > 5)
            {
                noPathAvailable();
            }
        }

        private void noPathAvailable()
        {
            npcFoundDeadEnd = true;
        }

        /// <summary>
        /// Reads npcTileMap without a range test, so the row and column must lie inside the map.
        /// </summary>
        private bool checkIfNodeIsWalkable(int checkingNodeRow, int checkingNodeCol)
        {
            if (npcTileMap[checkingNodeRow, checkingNodeCol] != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Cost = travel + 2 x the larger of the row and column distances to the goal. For a tile
        /// at (10, 12) with the goal at (14, 20): max(8, 16) = 16; an edge cell adds travel 1 for
        /// 17, a corner or the centre adds 2 for 18. So among equally distant tiles, edge cells
        /// win.
        /// </summary>
        private void runNodeCosts(int checkingNodeRow, int checkingNodeCol,
                                  int goalRow, int goalCol, int diagonalCost)
        {
            int distanceBetween = Math.Max(Math.Abs(goalRow - checkingNodeRow) * 2, Math.Abs(goalCol - checkingNodeCol) * 2);
            int travelCost = 1 + diagonalCost;

            int totalCost = travelCost + distanceBetween;

            // The first qualifying tile in a scan is taken outright; later tiles must match or
            // beat it.
            if (currentNodeCost == 0)
            {
                //FIRST TIME AROUND - LOCALLY SET CURRENT NODE COST
                currentNodeCost = totalCost;
                currentLowCostNodeRow = checkingNodeRow;
                currentLowCostNodeCol = checkingNodeCol;
            }
            else if (pathBoolean) //ALLOW EQUAL COST NODES ON PATH
            {
                // With <= the last of several equal-cost tiles in scan order wins; with < the
                // first one does. Flipping the rule on each restart lets a new search take a
                // different way through ties.
                if (totalCost <= currentNodeCost)
                {
                    currentNodeCost = totalCost;
                    currentLowCostNodeRow = checkingNodeRow;
                    currentLowCostNodeCol = checkingNodeCol;
                }
            }
            else if (!pathBoolean) //DENY ALLOWING EQUAL COSTED NODES
            {
                if (totalCost < currentNodeCost)
                {
                    currentNodeCost = totalCost;
                    currentLowCostNodeRow = checkingNodeRow;
                    currentLowCostNodeCol = checkingNodeCol;
                }
            }
        }

        /// <summary>
        /// At the cap the search is reset and the tie rule flipped, so the next frames plot a new
        /// route; otherwise the chosen tile is appended and the cost is cleared so the next scan
        /// starts a fresh comparison.
        /// </summary>
        private void okToAddNodeToList()
        {
            if (pathFindingRowList.Count >= pathFindingCountMax) //CASUES THE SEARCHER TO RESTART PLOTTING
            {
                resetPathFindingVars();

                if (pathBoolean)
                {
                    pathBoolean = false;
                }
                else if (!pathBoolean)
                {
                    pathBoolean = true;
                }
            }
            else //pathFindingRowList.Count < pathFindingCountMax
            {
                pathFindingRowList.Add(currentLowCostNodeRow);
                pathFindingColList.Add(currentLowCostNodeCol);

                previousNodeRow = currentLowCostNodeRow;
                previousNodeCol = currentLowCostNodeCol;

                currentNodeCost = 0;
            }
        }

        /// <summary>
        /// Appends the goal as the last route entry and hands the route to optimizePath on the
        /// following frames.
        /// </summary>
        private void endPathFinding(int lastPathStepRow, int lastPathStepCol)
        {
            pathFindingRowList.Add(lastPathStepRow);
            pathFindingColList.Add(lastPathStepCol);

            optimizingPath = true;
            unableToOptimize = false;
        }

        /// <summary>
        /// Runs once per frame while optimizingPath is set. Each run looks for the first entry i
        /// that lies on or next to (in any of eight directions) a later entry j at least three
        /// places on, scanning j from the route's end downward so the largest loop is cut. When a
        /// run finds no such pair, unableToOptimize stays true and the slope pass runs in the same
        /// call.
        /// </summary>
        private void optimizePath()
        {
            //REMOVE NODES THAT ARE NOT UTILIZED IN PATH (i.e. 0 and max index)
            if (!unableToOptimize)
            {
                // Assumed to fail until a pair is found; the flag also serves as the exit signal
                // for the nested loops.
                unableToOptimize = true;

                int idx0 = 0; int idx1 = 0;

                for (int i = 0; i < pathFindingRowList.Count - 2; i++)
                {
                    if (unableToOptimize)
                    {
                        for (int j = (pathFindingRowList.Count - 1); j > (i + 2); j--)
                        {
                            for (int rowOffset = -1; rowOffset < 2; rowOffset++)
                            {
                                for (int colOffset = -1; colOffset < 2; colOffset++)
                                {
                                    if (pathFindingRowList[i] == pathFindingRowList[j] + rowOffset && pathFindingColList[i] == pathFindingColList[j] + colOffset)
                                    {
                                        // Entries idx0 + 2 through idx1 are removed, walking
                                        // downward so that earlier indices do not shift. For i = 2
                                        // and j = 9: idx0 = 1, entries 8 down to 3 go, and the old
                                        // entry 9 follows entry 2.
                                        idx0 = i - 1; idx1 = j - 1;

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

                if (!unableToOptimize)
                {
                    //REMOVE ALL IN-BETWEEN ERRONEOUS NODE INDICES
                    for (int i = idx1; i > (idx0 + 1); i--)
                    {
                        pathFindingRowList.RemoveAt(i);
                        pathFindingColList.RemoveAt(i);
                    }
                }
            }
            
            if (unableToOptimize)
            {
                optimizingPath = false;

                optimizePathSlopes();
            }
        }

        /// <summary>
        /// Drops middle points on straight runs. From the second-to-last entry down to index 2, it
        /// compares the integer slope (row change over column change) of the segment after entry i
        /// with the one before it and removes i when they match. Walking downward keeps the indices
        /// still to be visited from shifting, and entries 0, 1 and the last one are never removed.
        /// </summary>
        private void optimizePathSlopes()
        {
            int slope0 = 0, slope1 = 0;

            bool dbzBool0 = false, dbzBool1 = false;

            for (int i = (pathFindingRowList.Count - 2); i > 1; i--)
            {
                //DIVIDE BY ZERO CHECK

                if (pathFindingColList[i] - pathFindingColList[i + 1] == 0)
                {
                    slope0 = 10; dbzBool0 = true;
                }
                else
                {
                    dbzBool0 = false;
                }

                if (pathFindingColList[i - 1] - pathFindingColList[i] == 0)
                {
                    slope1 = 10; dbzBool1 = true;
                }
                else
                {
                    dbzBool1 = false;
                }

                if (!dbzBool0)
                {
                    // For entries (5, 2), (6, 3), (7, 4) both slopes are 1, so the middle entry is
                    // removed.
                    slope0 = (pathFindingRowList[i] - pathFindingRowList[i + 1]) / (pathFindingColList[i] - pathFindingColList[i + 1]);
                }

                if (!dbzBool1)
                {
                    slope1 = (pathFindingRowList[i - 1] - pathFindingRowList[i]) / (pathFindingColList[i - 1] - pathFindingColList[i]);
                }

                if (slope0 == slope1)
                {
                    pathFindingRowList.RemoveAt(i);
                    pathFindingColList.RemoveAt(i);
                }
            }

            // The route is now final: the walk starts from step 0 and the hero plays a spoken cue
            // through the sound bank.
            npcFoundPath = true;
            isHeroSearching = false;

            movingToRowStepIdx = 0; movingToColStepIdx = 0;

            soundBank.PlayCue("speech_readyForActionSir");
        }

        /// <summary>
        /// Moves npcHeroSpeed world units on each axis that still differs, so unequal row and
        /// column gaps give a diagonal leg and then a straight one. It compares against the tile
        /// position computed at the start of this frame, so npcReachedGoal is set on an update in
        /// which that tile already matched.
        /// </summary>
        private void moveNPCTo(int goalRowPOS, int goalColPOS)
        {
            if (npcTileMapPOS.X != goalRowPOS)
            {
                if (npcTileMapPOS.X < goalRowPOS)
                {
                    npcPOS.Z += npcHeroSpeed;
                }
                else if (npcTileMapPOS.X > goalRowPOS)
                {
                    npcPOS.Z -= npcHeroSpeed;
                }
            }

            if (npcTileMapPOS.Y != goalColPOS)
            {
                if (npcTileMapPOS.Y < goalColPOS)
                {
                    npcPOS.X += npcHeroSpeed;
                }
                else if (npcTileMapPOS.Y > goalColPOS)
                {
                    npcPOS.X -= npcHeroSpeed;
                }
            }

            if (goalRowPOS == npcTileMapPOS.X && goalColPOS == npcTileMapPOS.Y)
            {
                npcReachedGoal = true;
            }
        }

        /// <summary>
        /// Same per-axis stepping toward the current waypoint; on arrival the target moves to the
        /// next waypoint, wrapping from the last to index 0. Exact float comparison works here
        /// because both sides hold whole numbers, from rounding and from integer waypoint values.
        /// </summary>
        private void moveOnPatrol()
        {
            //Z MOVEMENT
            if (patrolArea[movingToPatrolNode].X > npcTileMapPOS.X)
            {
                npcPOS.Z += npcHeroSpeed;
            }
            else if (patrolArea[movingToPatrolNode].X < npcTileMapPOS.X)
            {
                npcPOS.Z -= npcHeroSpeed;
            }

            //X MOVEMENT
            if (patrolArea[movingToPatrolNode].Y > npcTileMapPOS.Y)
            {
                npcPOS.X += npcHeroSpeed;
            }
            else if (patrolArea[movingToPatrolNode].Y < npcTileMapPOS.Y)
            {
                npcPOS.X -= npcHeroSpeed;
            }

            //CHECK IF AT POS
            if (patrolArea[movingToPatrolNode].X == npcTileMapPOS.X && patrolArea[movingToPatrolNode].Y == npcTileMapPOS.Y)
            {
                movingToPatrolNode++;

                if (movingToPatrolNode >= patrolArea.Count)
                {
                    movingToPatrolNode = 0;
                }
            }
        }

        /// <summary>
        /// Steps one speed unit per axis toward the player's tile, on a copy of the position first.
        /// The step is kept only if it lands inside the map and on a walkable tile. A blocked tile
        /// ends the chase: the hero turns idle and starts a wait, after which waiting() picks the
        /// next state. A step off the map is simply not taken.
        /// </summary>
        private void moveToPlayer()
        {
            npcTileMapPOS.X = (float)Math.Round(npcPOS.Z / (unitMapRowsMax / tileMapRowsMax));
            npcTileMapPOS.Y = (float)Math.Round(npcPOS.X / (unitMapColsMax / tileMapColsMax));

            Vector2 tempNPCPOS = Vector2.Zero;
            tempNPCPOS.X = npcTileMapPOS.X; tempNPCPOS.Y = npcTileMapPOS.Y;

            Vector3 tempNPCUnitPOS = Vector3.Zero;
            tempNPCUnitPOS.X = npcPOS.X; tempNPCUnitPOS.Z = npcPOS.Z;

            Vector2 tempPlayerTilePOS = Vector2.Zero;
            tempPlayerTilePOS.X = (float)Math.Round(pPOS.Z / (unitMapRowsMax / tileMapRowsMax));
            tempPlayerTilePOS.Y = (float)Math.Round(pPOS.X / (unitMapColsMax / tileMapColsMax));

            //Z MOVEMENT
            if (tempNPCPOS.X < tempPlayerTilePOS.X)
            {
                tempNPCUnitPOS.Z += npcHeroSpeed;
            }
            else if (tempNPCPOS.X > tempPlayerTilePOS.X)
            {
                tempNPCUnitPOS.Z -= npcHeroSpeed;
            }

            //X MOVEMENT
            if (tempNPCPOS.Y < tempPlayerTilePOS.Y)
            {
                tempNPCUnitPOS.X += npcHeroSpeed;
            }
            else if (tempNPCPOS.Y > tempPlayerTilePOS.Y)
            {
                tempNPCUnitPOS.X -= npcHeroSpeed;
            }

            // The extent test comes before the map read, so the index stays within the map; with
            // 10 units per tile, a step to Z = 1254 gives 125.4 and reads row 125.
            if (tempNPCUnitPOS.Z > 0 && Math.Round(tempNPCUnitPOS.Z / (unitMapRowsMax / tileMapRowsMax)) < tileMapRowsMax &&
                tempNPCUnitPOS.X > 0 && Math.Round(tempNPCUnitPOS.X / (unitMapColsMax / tileMapColsMax)) < tileMapColsMax)
            {
                if (npcTileMap[(int)Math.Round(tempNPCUnitPOS.Z / (unitMapRowsMax / tileMapRowsMax)), (int)Math.Round(tempNPCUnitPOS.X / (unitMapColsMax / tileMapColsMax))] != 0)
                {
                    npcPOS.X = tempNPCUnitPOS.X;
                    npcPOS.Z = tempNPCUnitPOS.Z;
                }
                else if (npcTileMap[(int)Math.Round(tempNPCUnitPOS.Z / (unitMapRowsMax / tileMapRowsMax)), (int)Math.Round(tempNPCUnitPOS.X / (unitMapColsMax / tileMapColsMax))] == 0)
                {
                    // createWaitTimer makes the next waiting() call start a fresh count, and
                    // whichNPCCycle 0 shows the idle model during the wait.
                    createWaitTimer = true;
                    wait = true;

                    isChasingPlayer = false;

                    whichNPCCycle = 0;
                }
            }
        }

        /// <summary>
        /// Walks the route one entry at a time: while the current entry is not reached it keeps
        /// stepping, and once it is, both step indices advance together. Arrival is declared when
        /// the new index reaches Count - 1.
        /// </summary>
        private void npcMovingToDestination()
        {
            if (!npcReachedGoal) //CONTINUE MOVEMENT TOWARD DESTINATION
            {
                moveNPCTo(pathFindingRowList[movingToRowStepIdx], pathFindingColList[movingToColStepIdx]);
            }
            else if (npcReachedGoal)
            {
                movingToRowStepIdx++;
                movingToColStepIdx++;

                if (movingToRowStepIdx < pathFindingRowList.Count - 1)
                {
                    npcReachedGoal = false; //CONTINUE ON TO NEXT STEP OF PATH
                }
                else if (movingToRowStepIdx >= pathFindingRowList.Count - 1)
                {
                    npcIsAtDestination();
                }
            }
        }

        /// <summary>
        /// Ends the return trip and puts the hero back on patrol toward whatever waypoint
        /// movingToPatrolNode still holds, with the run cycle selected.
        /// </summary>
        private void npcIsAtDestination()
        {
            whichNPCCycle = 1;

            pathFindingRowList.Clear();
            pathFindingColList.Clear();

            wait = false;
            isReturningToFlag = false;
            isPatrolling = true;
            isChasingPlayer = false;

            soundBank.PlayCue("speech_ok");
        }

        /// <summary>
        /// Counts ticks by watching TotalGameTime.Seconds, the 0 to 59 seconds component, for any
        /// change; each change counts once, so a gap of several seconds between calls still adds
        /// only one. After timerEndWaiting ticks the wait ends, the route state is cleared and the
        /// next state is chosen.
        /// </summary>
        private void waiting()
        {
            if (createWaitTimer)
            {
                // The first call of a wait only records the current second, so counting starts at
                // the next change.
                timerHoldSeconds = npcHeroTimer.TotalGameTime.Seconds;

                timerStopwatch = 0;

                createWaitTimer = false;
            }

            if (timerHoldSeconds != npcHeroTimer.TotalGameTime.Seconds)
            {
                timerStopwatch++;
                timerHoldSeconds = npcHeroTimer.TotalGameTime.Seconds;

                if (timerStopwatch >= timerEndWaiting)
                {
                    wait = false;

                    soundBank.PlayCue("speech_sorrySir");

                    resetProcessVars();
                    
                    // An alert uses itself up here. A hero that was patrolling or chasing goes on
                    // doing so; only one that a blocked tile stopped goes back to the flag.
                    if (!alertedToDestruction)
                    {
                        isReturningToFlag = true;
                    }
                    else if (alertedToDestruction)
                    {
                        alertedToDestruction = false;
                        isReturningToFlag = !isPatrolling && !isChasingPlayer;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the route and search flags so the next return plans from scratch; the patrol
        /// waypoint, the tie rule and the state flags are left as they are.
        /// </summary>
        public void resetProcessVars()
        {
            movingToRowStepIdx = 0; movingToColStepIdx = 0;
            npcFoundPath = false; npcFoundDeadEnd = false; npcReachedGoal = false; isHeroSearching = false; unableToOptimize = false;
            pathFindingRowList.Clear(); pathFindingColList.Clear();
        }

        /// <summary>
        /// Clears exactly the same route and search state as resetProcessVars.
        /// </summary>
        public void resetProcessVarsAfterDetonation()
        {
            movingToRowStepIdx = 0; movingToColStepIdx = 0;
            npcFoundPath = false; npcFoundDeadEnd = false; npcReachedGoal = false; isHeroSearching = false; unableToOptimize = false;
            pathFindingRowList.Clear(); pathFindingColList.Clear();
        }
    }
}
