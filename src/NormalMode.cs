/*
 * Runs the main play mode. Each Update reads the controller to move either the player or a map
 * arrow, refreshes player, enemy and helper tile positions, and resolves catches, evasion and
 * building sieges; it then advances the world, player, enemies and helpers, and Draw renders them
 * in a fixed order. StartNormalMode must run before the first Update, because it resets the pose
 * and fills the shared building, safe-point and exit lists that the enemy logic indexes into.
 * Enemies ask for buildings and safe points by raising waiting flags; updateNPCWaitingList grants
 * or denies each request against the shared availability lists, and sendUpdatedNPCSharedList hands
 * the changed lists back. Positions are kept both in world units and in tiles, where the tile row
 * comes from Z and the column from X at 166.7 units per tile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Chalked
{
	/// <summary>
	/// Construct once, then call StartNormalMode at the start of each round. The constructor and
	/// ResetAll both leave the shared lists empty and spawn no enemies, so calling Update without
	/// StartNormalMode runs a round with nothing to chase and an immediate level end.
	/// </summary>
	class NormalMode
	{
		public bool isExiting;
		public bool levelEnd;
		public bool playerWon;
		public bool hasUnlockedDebugMode;
		/// <summary>
		/// Tuning values set from outside. amountOfEnemies is read only by StartNormalMode.
		/// createNPCEnemy and createNPCHelper copy enemyBombSetTime, enemySpeed,
		/// helperWaitAtFlagTime, helperSpeed and characterSize into each NPC when it is made, so a
		/// later change reaches only NPCs created afterwards.
		/// </summary>
		public int amountOfEnemies;
		public int enemyBombSetTime;
		/// <summary>
		/// Compared against Chebyshev tile distances in checkHeroToNPCE and checkHelperToNPCE. An
		/// enemy within this range of the player or a helper, and not already evading, is told to
		/// start evading.
		/// </summary>
		public float enemyEvasionRange;
		public float enemySpeed;
		/// <summary>
		/// Caps how many helpers can be alive at once. A flag can only be placed while
		/// npcHelperGroup.Count is below this value, and drawFlagCounter draws one slot per flag.
		/// </summary>
		public int amtOfFlags;
		public int helperWaitAtFlagTime;
		public float helperChaseEnemyRange;
		public float helperSpeed;
		/// <summary>
		/// Multiplies the 0/10/30 gait speed from getHeroCycle. The per-frame step is 2 × stick
		/// deflection × gait × this value. For example, a full forward stick at run speed 30 with a
		/// multiplier of 1.5 moves 90 world units per Update.
		/// </summary>
		public float playerSpeedMultiplier;
		/// <summary>
		/// The arrow moves in tile units, so a full stick with a value of 2 moves the arrow 2 tiles
		/// per Update.
		/// </summary>
		public float playerArrowSpeedMultiplier;
		
		/// <summary>
		/// Recounted from zero on every checkLevelEnd (and debugReadout), so it always reflects the
		/// buildings still standing in the first 30 entries.
		/// </summary>
		public int buildingsLeft = 0;
		/// <summary>
		/// Upper bound for both rumble motors. checkDistBuildingToPlayer scales it down with
		/// distance to the destroyed building and clamps the result to the range 0 to this value.
		/// </summary>
		public float vibrationMax = 0.4f;
		/// <summary>
		/// Copied to the player and to each NPC at creation. controls also multiplies the camera's
		/// behind, front and height offsets by it, so a value of 2.0 doubles the camera distance
		/// and height.
		/// </summary>
		public float characterSize = 1.0f;

		public int gState;
		/// <summary>
		/// Intro stage from 0 to 5 derived in updateShowState. Draw hides the enemies until it
		/// reaches 5.
		/// </summary>
		public int showState;
		public int showState_counter;

		/// <summary>
		/// controls() calls readFullController once per Update. The stick and button values that
		/// getHeroCycle, getplayerROT and checkForDebugCode read later in the same Update come from
		/// that read.
		/// </summary>
		public ControlReader controllerReaderMain;
		ContentManager nmCM;
		GraphicsDevice nmGD;
		GameTime nmGameTime;

		/// <summary>
		/// Parallel lists in which index i of the row, column and availability lists describes the
		/// same building, in the order of world.buildingListRows. An enemy refers to a building by
		/// this index (usingNPCSharedListIdx), and the same index goes to world.detonateBuilding
		/// and checkDistBuildingToPlayer, so the order has to stay aligned with world's building
		/// lists. An availability of true means no enemy has claimed the building.
		/// </summary>
		private List<int> npcSharedRowList;
		private List<int> npcSharedColList;
		private List<bool> npcSharedListAvailability;
		
		/// <summary>
		/// Safe-point tiles, those valued 2 in world.tileMap, kept as parallel lists in row-major
		/// scan order. Enemies refer to a safe point by usingSafePointIdx. An availability of true
		/// means the safe point is unclaimed.
		/// </summary>
		private List<int> npcSharedSafePointRowList;
		private List<int> npcSharedSafePointColList;
		private List<bool> npcSharedSafePointListAvailability;

		/// <summary>
		/// Exit tiles (value 8) found by setupNPCSharedList. createNPCEnemy passes these lists to
		/// every enemy as the same instances, not copies.
		/// </summary>
		private List<int> npcSharedRemovalNodeRowList;
		private List<int> npcSharedRemovalNodeColList;
		
		Model vNode;
		
		Model callinNodeFlag;
		Model flagCounter_empty;
		Model flagCounter_usable;
		Model mapMarkerHelper;
		Model mapMarkerPlayer;

		SpriteBatch normalModeSpriteBatch;
		SpriteFont normalModeFont;
		String normalModeFontText;

		/// <summary>
		/// True while the player is choosing a flag spot on the map. In this mode controls moves
		/// the arrow instead of the player, and Draw replaces the player and helpers with map
		/// markers.
		/// </summary>
		bool isSettingCallInNode;
		/// <summary>
		/// Both values are tile coordinates (X is the row, Y the column). Next holds the position
		/// proposed by stick input, and Tile holds the last accepted position. When an axis is
		/// refused, Next snaps back to Tile so the proposal cannot drift past a limit while the
		/// stick is held.
		/// </summary>
		Vector2 callInArrowNextPOS;
		Vector2 callInArrowTilePOS;
		Vector2 normalModeFontPOS;
		/// <summary>
		/// Row = floor(playerPOS.Z / 166.7), column = floor(playerPOS.X / 166.7). For example, Z =
		/// 20418.7 gives 122.49, so the row is 122.
		/// </summary>
		Vector2 playerTileMapPOS;

		/// <summary>
		/// The forward direction times 8, set in controls. The camera offsets multiply it, so the
		/// camera sits 8 × 600 = 4800 units behind the player and looks 8 × 200 = 1600 units ahead
		/// (at characterSize 1).
		/// </summary>
		private Vector3 cameraCentered;
		Vector3 cameraDistanceTemp;
		Vector3 cameraHeight;
		Vector3 cameraLookAtHeight;
		Vector3 cameraLookAtPOS;
		Vector3 cameraPOS;
		int cameraDistBehind;
		int cameraDistFront;

		/// <summary>
		/// Written by checkDistBuildingToPlayer when a building is destroyed. controlVibration
		/// reapplies it every Update until no building is vibrating.
		/// </summary>
		float currentVibration;
		/// <summary>
		/// Radius in tiles, by Chebyshev distance, within which the player or a helper counts as
		/// covering a door.
		/// </summary>
		float doorIsSurroundedRange;
		float playerPOSToDoor1;
		float playerPOSToDoor2;
		float playerPOSToDoor3;
		float npcHelperToDoor1;
		float npcHelperToDoor2;
		float npcHelperToDoor3;
		/// <summary>
		/// Scratch values for one building at a time. A quadrant check fills them and
		/// getAndCheckCharsPositionToDoors reads them at once, so no value carries meaning from one
		/// enemy to the next.
		/// </summary>
		int numOfDoorsToTheBuilding;
		bool door1isSurrounded;
		bool door2isSurrounded;
		bool door3isSurrounded;
		int door1Row;
		int door1Col;
		int door2Row;
		int door2Col;
		int door3Row;
		int door3Col;
		Vector3 playerPOS;
		Vector3 playerNextPOS;
		Vector3 playerPosition_temp;
		Vector3 playerVel;
		Vector3 playerVelL;
		float playerROT;
		float playerControlROT;
		/// <summary>
		/// 0 when idle, 10 when walking, 30 when running, set by getHeroCycle.
		/// </summary>
		int heroSpeedMultiplier;
		Vector3 playerVectorL;
		Vector3 playerVectorR;
		float playerVectorSlopeL;
		float playerVectorSlopeR;
		Vector3 playerSideVectorVel;
		Vector3 PlayerPOSRev;
		/// <summary>
		/// Gait index passed to player.Update: 0 is idle, 1 is walk, 2 is run.
		/// </summary>
		private int whichHeroCycle;
		Vector3 modelVelAdd;
		Vector3 modelVelAdd_Y;
		Vector3 modelVelPerpAdd;
		/// <summary>
		/// Positions in this list shift when an enemy is removed. Helpers store an enemy's position
		/// here as chasingEnemyNum, so the index they hold is only a position at the time the chase
		/// started.
		/// </summary>
		private List<NPCEnemy> npcEnemyGroup;
		private List<NPCHelper> npcHelperGroup;
		/// <summary>
		/// Entry i is the flag of helper i. A flag is added immediately before createNPCHelper
		/// appends its helper, and updateHelperRemovalLine removes both at the same index, which
		/// keeps the two lists paired.
		/// </summary>
		private List<Vector3> listOfCallinNodesPOS;
		/// <summary>
		/// Catch radius in tiles by Chebyshev distance, used for both the player and the helpers.
		/// </summary>
		float rangeNPCEnemyCaught = 5.0f;
		float slopeLNum;
		float slopeLDem;
		float slopeRNum;
		float slopeRDem;
		/// <summary>
		/// Set whenever a shared availability entry is written, so that Update calls
		/// sendUpdatedNPCSharedList. That method uses the four more specific flags below to decide
		/// which lists to hand out, then clears all of them.
		/// </summary>
		bool npcSharedListHasChanged;
		bool npcSharedListChangeToAvailibility;
		bool npcSharedListChangeToSafePointAvailibility;
		bool npcSharedListChangeToReleaseSafePoint;
		bool npcSharedListChangeToCount;

		Player player;
		public World world;
		private SoundBank soundBank;

		/// <summary>
		/// Loads the font and six models and creates the world and player. The pose and shared
		/// lists set here are placeholders until StartNormalMode, because ResetAll overwrites the
		/// pose and the lists stay empty until setupNPCSharedList fills them.
		/// </summary>
		public NormalMode(ref int gameState, ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD, GameTime gameTime)
		{
			nmCM = cM;
			nmGD = gD;
			nmGameTime = gameTime;
			gState = gameState;
			levelEnd = false;
			playerWon = false;
			buildingsLeft = 0;
			currentVibration = 0;
			
			soundBank = sBank;

			normalModeSpriteBatch = new SpriteBatch(gD);

			normalModeFontPOS = new Vector2(38, 48);
			controllerReaderMain = cRM;
			world = new World(soundBank, cM, gD);
			player = new Player(true, soundBank, cM, gD);

			normalModeFont = cM.Load<SpriteFont>("Arial");
			normalModeFontText = "Normal Mode [default text]";
			
			isExiting = false;

			npcHelperGroup = new List<NPCHelper>();
			npcHelperGroup.Clear();
			listOfCallinNodesPOS = new List<Vector3>();
			listOfCallinNodesPOS.Clear();
			
			npcEnemyGroup = new List<NPCEnemy>();
			npcEnemyGroup.Clear();

			npcSharedRowList = new List<int>();
			npcSharedColList = new List<int>();
			npcSharedListAvailability = new List<bool>();

			npcSharedSafePointRowList = new List<int>();
			npcSharedSafePointColList = new List<int>();
			npcSharedSafePointListAvailability = new List<bool>();

			npcSharedRemovalNodeRowList = new List<int>();
			npcSharedRemovalNodeColList = new List<int>();
			
			npcSharedListHasChanged = false;
			npcSharedListChangeToAvailibility = false;
			npcSharedListChangeToSafePointAvailibility = false;
			npcSharedListChangeToReleaseSafePoint = false;
			npcSharedListChangeToCount = false;

			isSettingCallInNode = false;
			callInArrowNextPOS = Vector2.Zero;
			callInArrowTilePOS = Vector2.Zero;
			
			door1Row = 0;
			door1Col = 0;
			door2Row = 0;
			door2Col = 0;
			door3Row = 0;
			door3Col = 0;
			door1isSurrounded = false;
			door2isSurrounded = false;
			door3isSurrounded = false;
			doorIsSurroundedRange = 4;
			playerPOSToDoor1 = 0;
			playerPOSToDoor2 = 0;
			playerPOSToDoor3 = 0;
			npcHelperToDoor1 = 0;
			npcHelperToDoor2 = 0;
			npcHelperToDoor3 = 0;
			numOfDoorsToTheBuilding = 0;

			rangeNPCEnemyCaught = 5.0f;

			slopeLNum = 0;
			slopeLDem = 0;
			slopeRNum = 0;
			slopeRDem = 0;
			
			playerControlROT = 0;
			playerVectorSlopeL = 0;
			playerVectorSlopeR = 0;
			// ResetAll replaces this position, the rotations and the tile position before play
			// starts.
			playerPOS = new Vector3(50010, 0, 50010);
			playerSideVectorVel = Vector3.Zero;
			PlayerPOSRev = Vector3.Zero;
			playerVectorL = Vector3.Zero;
			playerVectorR = Vector3.Zero;
			playerNextPOS = Vector3.Zero;
			playerPosition_temp = Vector3.Zero;
			playerTileMapPOS = Vector2.Zero;
			playerROT = 0;
			heroSpeedMultiplier = 0;
			playerVel = Vector3.Zero;
			playerVelL = Vector3.Zero;
			modelVelAdd = Vector3.Zero;
			modelVelAdd_Y = Vector3.Zero;
			modelVelPerpAdd = Vector3.Zero;
			whichHeroCycle = 0;

			showState = 0;
			showState_counter = 0;

			cameraCentered = Vector3.Zero;
			// Default play camera: 600 behind and 200 in front (both multiplied by
			// cameraCentered), eye 1400 up and look-at 1600 up. Buttons A and B restore these same
			// values when leaving map mode.
			cameraDistBehind = 600;
			cameraDistFront = 200;
			cameraDistanceTemp = Vector3.Zero;
			cameraLookAtPOS = Vector3.Zero;
			cameraPOS = Vector3.Zero;
			cameraHeight = new Vector3(0, 1400, 0);
			cameraLookAtHeight = new Vector3(0, 1600, 0);
			// Each model is loaded once here and reused by every draw call for it.
			vNode = cM.Load<Model>("Models/callNodeCircle");
			callinNodeFlag = cM.Load<Model>("Models/callinNodeFlag");
			flagCounter_empty = cM.Load<Model>("Models/flagCounter_empty");
			flagCounter_usable = cM.Load<Model>("Models/flagCounter_green");
			mapMarkerHelper = cM.Load<Model>("Models/mapMarkerHelper");
			mapMarkerPlayer = cM.Load<Model>("Models/mapMarkerPlayer");
		}

		/// <summary>
		/// The order matters. ResetAll clears the shared lists; setupNPCSharedList refills them by
		/// appending; createNPCEnemy then copies the filled lists into the enemies. If the copy ran
		/// before the setup, enemies would get empty lists.
		/// </summary>
		public void StartNormalMode()
		{
			ResetAll();
			setupNPCSharedList();
			player.playerSize = characterSize;
			createNPCEnemy(amountOfEnemies);
		}

		/// <summary>
		/// Returns the round state to its start values and calls world.ResetWorld. It does not
		/// refill the shared lists or spawn enemies; StartNormalMode does that afterwards.
		/// </summary>
		public void ResetAll()
		{
			isExiting = false;

			levelEnd = false;
			playerWon = false;
			isSettingCallInNode = false;
			// The round starts with the map closed and the world sliding in. Draw clears to white
			// while isSlidingIn is true.
			world.viewingMap = false;
			world.isSlidingIn = true;
			world.isSlidingOut = false;
			world.ResetWorld();

			npcHelperGroup.Clear();
			listOfCallinNodesPOS.Clear();
			
			npcEnemyGroup.Clear();
			

			npcSharedRowList.Clear();
			npcSharedColList.Clear();
			npcSharedListAvailability.Clear();

			npcSharedSafePointRowList.Clear();
			npcSharedSafePointColList.Clear();
			npcSharedSafePointListAvailability.Clear();

			npcSharedRemovalNodeRowList.Clear();
			npcSharedRemovalNodeColList.Clear();
			
			npcSharedListHasChanged = false;
			npcSharedListChangeToAvailibility = false;
			npcSharedListChangeToSafePointAvailibility = false;
			npcSharedListChangeToReleaseSafePoint = false;
			npcSharedListChangeToCount = false;
			
			isSettingCallInNode = false;
			callInArrowNextPOS = Vector2.Zero;
			callInArrowTilePOS = Vector2.Zero;

			showState = 0;
			showState_counter = 0;
			
			door1Row = 0;
			door1Col = 0;
			door2Row = 0;
			door2Col = 0;
			door3Row = 0;
			door3Col = 0;
			door1isSurrounded = false;
			door2isSurrounded = false;
			door3isSurrounded = false;
			doorIsSurroundedRange = 4;
			playerPOSToDoor1 = 0;
			playerPOSToDoor2 = 0;
			playerPOSToDoor3 = 0;
			npcHelperToDoor1 = 0;
			npcHelperToDoor2 = 0;
			npcHelperToDoor3 = 0;
			numOfDoorsToTheBuilding = 0;

			rangeNPCEnemyCaught = 5.0f;

			// Start pose, with rotations in radians. The tile position is set directly rather than
			// derived from playerPOS, and createNPCEnemy runs before any Update, so the spawn
			// filter and the first range entry of each enemy use this stored tile.
			playerControlROT = 2.2f;
			playerPOS = new Vector3(92988.9f, 60, 20418.7f);
			playerNextPOS = Vector3.Zero;
			playerPosition_temp = Vector3.Zero;
			playerTileMapPOS = new Vector2(123, 560);
			playerROT = 8.5f;
			heroSpeedMultiplier = 0;
			playerVel = Vector3.Zero;
			playerVelL = Vector3.Zero;
			modelVelAdd = Vector3.Zero;
			modelVelAdd_Y = Vector3.Zero;
			modelVelPerpAdd = Vector3.Zero;
			whichHeroCycle = 0;

			cameraCentered = Vector3.Zero;
			cameraDistBehind = 600;
			cameraDistFront = 200;
			cameraDistanceTemp = Vector3.Zero;
			cameraLookAtPOS = Vector3.Zero;
			cameraPOS = Vector3.Zero;
			cameraHeight = new Vector3(0, 1400, 0);
			cameraLookAtHeight = new Vector3(0, 1600, 0);
		}

		/// <summary>
		/// Sets both motors to zero on the controller's player index. It is called at level end and
		/// when controlVibration finds no building still vibrating.
		/// </summary>
		public void stopVibratingController()
		{
			GamePad.SetVibration(controllerReaderMain.playerIndex, 0, 0);
		}

		private void setupNPCSharedList()
		{
			// The List copy constructor gives NormalMode its own lists, so later edits to
			// npcSharedRowList and npcSharedColList do not touch world's building lists. The
			// availability list is appended to, which relies on ResetAll having emptied it.
			npcSharedRowList = new List<int>(world.buildingListRows);
			npcSharedColList = new List<int>(world.buildingListCols);
			
			//turn all buildings on, and true is building is empty, false if there is a bomb
			for (int idx = 0; idx < npcSharedRowList.Count; idx++)
			{
				npcSharedListAvailability.Add(true);
			}
			
			// Row-major scan: row 0 across every column, then row 1, and so on. This scan order
			// becomes the safe-point index order that enemies use.
			for (int iRow = 0; iRow < world.tileMapRowsMax; iRow++)
			{
				for (int iCol = 0; iCol < world.tileMapColsMax; iCol++)
				{
					if (world.tileMap[iRow, iCol] == 2) //2 = safePoint
					{
						npcSharedSafePointRowList.Add(iRow);
						npcSharedSafePointColList.Add(iCol);
						npcSharedSafePointListAvailability.Add(true);
					}
					else if (world.tileMap[iRow, iCol] == 8) //8 = exitPoint
					{
						npcSharedRemovalNodeRowList.Add(iRow);
						npcSharedRemovalNodeColList.Add(iCol);
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when numOfEnemies is below 1. The spawn step reads world.sewerNodeList, so
		/// at least one node must remain after the distance filter.
		/// </summary>
		private void createNPCEnemy(int numOfEnemies)
		{
			if (numOfEnemies >= 1)
			{
				// One set of copies is shared by every enemy made in this call. Enemies see this
				// snapshot until sendUpdatedNPCSharedList first assigns the master lists to them.
				List<int> npcSharedRowList_temp = new List<int>(npcSharedRowList);
				List<int> npcSharedColList_temp = new List<int>(npcSharedColList);
				List<bool> npcSharedListAvailability_temp = new List<bool>(npcSharedListAvailability);

				List<int> npcSharedSafePointRowList_temp = new List<int>(npcSharedSafePointRowList);
				List<int> npcSharedSafePointColList_temp = new List<int>(npcSharedSafePointColList);
				List<bool> npcSharedSafePointListAvailability_temp = new List<bool>(npcSharedSafePointListAvailability);

				Vector2 spawnNode = Vector2.Zero;

				float distNodeToPOS = 0;
				float distSafeSpawnNode = 200;
				int randNum = 0;

				Random random = new Random();

				// go through all sewerNodes and remove all that are too close to spawn
				for (int idx = world.sewerNodeList.Count - 1; idx > 0; idx--)
				{
					//based on biggerstep mode [chebyshev_distance]:
					//   x and y are analyzed separately, larger value is stored, 'as-is'
					//   the larger value is the 'distance from home node'
					distNodeToPOS = Math.Max(Math.Abs(playerTileMapPOS.X - world.sewerNodeList[idx].X), Math.Abs(playerTileMapPOS.Y - world.sewerNodeList[idx].Y));

					// Example: player tile (123, 560) and node (300, 500) give max(177, 60) = 177,
					// which is at most 200, so the node is dropped. A node at (400, 100) gives 460
					// and stays. The scan walks backward so RemoveAt only shifts entries already
					// checked. This edits world.sewerNodeList itself.
					if (distNodeToPOS <= distSafeSpawnNode)
					{
						world.sewerNodeList.RemoveAt(idx);
					}
				}

				//create all npc enemies
				for (int idx = 0; idx < numOfEnemies; idx++)
				{
					// NextDouble is below 1, so the product floors to an index from 0 to Count −
					// 1. For example, with 7 nodes and 0.99, 6.93 floors to 6. Several enemies can
					// draw the same node.
					randNum = (int)Math.Floor(random.NextDouble() * world.sewerNodeList.Count);

					//take precaution if randNum reaches the list count
					if (randNum >= world.sewerNodeList.Count)
					{
						randNum = 0;
					}

					spawnNode = world.sewerNodeList[randNum];

					// Enemies are given world.tileMap for path finding, while helpers get
					// world.tileMapClosed. The exit-node lists are passed as the master instances.
					npcEnemyGroup.Add(new NPCEnemy(this.nmGameTime, spawnNode, world.tileMapRowsMax, world.unitMapRowsMax, world.tileMap, npcSharedRowList_temp, npcSharedColList_temp, npcSharedListAvailability_temp, npcSharedSafePointRowList_temp, npcSharedSafePointColList_temp, npcSharedSafePointListAvailability_temp, npcSharedRemovalNodeRowList, npcSharedRemovalNodeColList, this.nmCM, this.nmGD));
					npcEnemyGroup[npcEnemyGroup.Count - 1].timerEndBombSetting = enemyBombSetTime;
					npcEnemyGroup[npcEnemyGroup.Count - 1].npcSpeed = enemySpeed;
					// The first entry of listOfRangePOS is the player's tile. Helper tiles are
					// appended after it by createNPCHelper.
					npcEnemyGroup[npcEnemyGroup.Count - 1].listOfRangePOS.Add(playerTileMapPOS);
					npcEnemyGroup[npcEnemyGroup.Count - 1].npcSize = characterSize;
				}
			}
		}
		
		/// <summary>
		/// The helper walks from the roadblock node nearest the arrow tile to the arrow tile. Both
		/// axis distances are doubled, which scales every candidate equally and so does not change
		/// which node is nearest.
		/// </summary>
		private void createNPCHelper(bool isTransportingE)
		{
			//spawn from the nearest roadblock to the callInArrowTilePOS
			Vector2 helperDestinationPOS = new Vector2(callInArrowTilePOS.X, callInArrowTilePOS.Y);

			Vector2 spawnNode = Vector2.Zero;

			//units = chebyshev_distance
			float helperToSpawnNodeDist = 0;
			float chebyshevDistTemp = 0;

			for (int i = 0; i < world.roadBlockNodeList.Count; i++)
			{
				// Example: for destination (200, 300), node (50, 300) scores max(300, 0) = 300 and
				// node (210, 100) scores max(20, 400) = 400, so the first node is chosen.
				helperToSpawnNodeDist = Math.Max(
					Math.Abs(helperDestinationPOS.X - world.roadBlockNodeList[i].X) * 2,
					Math.Abs(helperDestinationPOS.Y - world.roadBlockNodeList[i].Y) * 2);

				// A zero best score marks "nothing chosen yet". Because the comparison is strict,
				// a later node with the same score does not replace an earlier one.
				if (chebyshevDistTemp == 0)
				{
					chebyshevDistTemp = helperToSpawnNodeDist;
					spawnNode = world.roadBlockNodeList[i];
				}
				else if (helperToSpawnNodeDist < chebyshevDistTemp)
				{
					chebyshevDistTemp = helperToSpawnNodeDist;
					spawnNode = world.roadBlockNodeList[i];
				}
			}
			
			// Uses the first roadblock when no node was chosen. This needs at least one roadblock
			// node, since index 0 is read.
			if (spawnNode == Vector2.Zero)
			{
				spawnNode = world.roadBlockNodeList[0];
			}
			
			//create npc and spawn it
			npcHelperGroup.Add(new NPCHelper(this.nmGameTime, spawnNode, helperDestinationPOS, world.tileMapRowsMax, world.unitMapRowsMax, world.tileMapClosed, this.soundBank, this.nmCM, this.nmGD));
			npcHelperGroup[npcHelperGroup.Count - 1].timerEndWaiting = helperWaitAtFlagTime;
			npcHelperGroup[npcHelperGroup.Count - 1].npcSpeed = helperSpeed;
			npcHelperGroup[npcHelperGroup.Count - 1].isTransportingEnemy = isTransportingE;
			npcHelperGroup[npcHelperGroup.Count - 1].npcSize = characterSize;

			// Each existing enemy receives the new helper's spawn tile here. updateNPCPositions
			// refreshes that entry on every Update.
			for (int i = 0; i < npcEnemyGroup.Count; i++)
			{
				npcEnemyGroup[i].listOfRangePOS.Add(npcHelperGroup[npcHelperGroup.Count - 1].npcTileMapPOS);
			}
		}

		/// <summary>
		/// checkLevelEnd runs first, so it sees the enemy count left by the previous Update's
		/// removals. controls runs before getHeroCycle, so each movement step uses the speed
		/// multiplier chosen from the previous Update's stick reading. Range and door checks come
		/// after the tile positions are refreshed.
		/// </summary>
		public void Update()
		{
			// check for winning/losing
			checkLevelEnd();
			
			// player & camera controls
			controls();
			
			// Once unlocked, the check is skipped for the rest of the session; ResetAll does not
			// clear hasUnlockedDebugMode.
			if (!hasUnlockedDebugMode)
			{
				//code to access debugMode
				checkForDebugCode();
			}
			
			//give npcHelper this enemy's position it's chasing
			giveEPOSToNPCHelper();
			
			// These steps must finish before checkRangeToEnemy, which compares the tile positions
			// they update.
			getHeroCycle();
			getplayerROT();
			getTileMapPOS();
			getSidewalkElevation();
			
			// get NPCEnemy range to hero and NPCHelper
			checkRangeToEnemy();

			//update their positions
			updateNPCPositions();

			// check doorSurrounde
			checkBuildingDoors();
			
			updateShowState();
			
			//update all objects
			world.Update(cameraPOS, cameraLookAtPOS, callInArrowTilePOS);
			player.Update(cameraPOS, cameraLookAtPOS, playerPOS, playerROT, whichHeroCycle);

			// Claims are granted or denied, and lists handed out, before each enemy's Update, so
			// enemies act on this Update's decisions.
			if (npcEnemyGroup.Count > 0)
			{
				updateNPCWaitingList();

				if (npcSharedListHasChanged)
				{
					sendUpdatedNPCSharedList();
				}

				for (int i = 0; i < npcEnemyGroup.Count; i++)
				{
					npcEnemyGroup[i].Update(cameraPOS, cameraLookAtPOS);
				}
			}
			
			if (npcHelperGroup.Count > 0)
			{
				// Finished helpers are removed, together with their flags, before the rest are
				// updated.
				updateHelperRemovalLine();

				for (int i = 0; i < npcHelperGroup.Count; i++)
				{
					npcHelperGroup[i].Update(cameraPOS, cameraLookAtPOS);
				}
			}
		}

		/// <summary>
		/// Unlocks debug mode when the player stands inside the axis-aligned box given by these X
		/// and Z limits (1000 units on a side) and button X reads 1.
		/// </summary>
		private void checkForDebugCode()
		{
			if (playerPOS.X > 91018.6f && playerPOS.X < 92018.6f && playerPOS.Z > 87187.4f && playerPOS.Z < 88187.4f)
			{
				if (controllerReaderMain.buttonX == 1)
				{
					hasUnlockedDebugMode = true;
					soundBank.PlayCue("speech_ok");
				}
			}
		}
		
		/// <summary>
		/// Copies only X and Z of the chased enemy's position; npcEPOS.Y is left as it was. The
		/// range check keeps the lookup inside the list after enemies have been removed.
		/// </summary>
		private void giveEPOSToNPCHelper()
		{
			for (int i = 0; i < npcHelperGroup.Count; i++)
			{
				if (npcHelperGroup[i].isChasingEnemy && npcHelperGroup[i].chasingEnemyNum <= npcEnemyGroup.Count - 1)
				{
					npcHelperGroup[i].npcEPOS.X = npcEnemyGroup[npcHelperGroup[i].chasingEnemyNum].npcPOS.X;
					npcHelperGroup[i].npcEPOS.Z = npcEnemyGroup[npcHelperGroup[i].chasingEnemyNum].npcPOS.Z;
				}
			}
		}

		private void checkLevelEnd()
		{
			//all enemies are gone, so level should end, let's check if player won or not
			bool levelIsOver = true;
			buildingsLeft = 0;

			// Scans only the first 30 entries of buildingsDestroyed, so the win/lose test assumes
			// the map has 30 buildings; levelIsOver stays true only when every one of them is
			// destroyed. The standing ones are counted for the result screen.
			for (int iIdx = 0; iIdx < 30; iIdx++)
			{
				if (!world.buildingsDestroyed[iIdx])
				{
					levelIsOver = false;
					buildingsLeft++;
				}
			}

			// Example: no enemies left and 3 of the 30 buildings standing gives buildingsLeft = 3,
			// levelIsOver false, and the block below sets playerWon true. With all 30 destroyed,
			// the player loses. While any enemy remains, levelEnd is left as it was.
			if (npcEnemyGroup.Count <= 0)
			{
				//if all buildings are destroyed, then it's the end, if not... you won!
				if (levelIsOver)
				{
					stopVibratingController();
					world.controllerIsVibrating = false;

					levelEnd = true;
					playerWon = false;
				}
			}

			if (npcEnemyGroup.Count <= 0 && !levelIsOver)
			{
				stopVibratingController();
				world.controllerIsVibrating = false;

				levelEnd = true;
				playerWon = true;
			}
		}
		
		/// <summary>
		/// bAddress is a shared-list index, which is also an index into world.buildingListRows and
		/// world.buildingListCols.
		/// </summary>
		private void checkDistBuildingToPlayer(int bAddress)
		{
			float chebyshevDist = 0;
			
			//get 'chebyshev_distance' to the building to determine current vibration
			chebyshevDist = Math.Max(
				Math.Abs(playerTileMapPOS.X - world.buildingListRows[bAddress]),
				Math.Abs(playerTileMapPOS.Y - world.buildingListCols[bAddress]));
			
			// Vibration falls off linearly with tile distance across the map height. For example,
			// if tileMapRowsMax were 600, a building 150 tiles away would give 0.4 × (1 − 0.25) =
			// 0.3.
			currentVibration = vibrationMax * (1.0f - (chebyshevDist / world.tileMapRowsMax));

			// Only a distance of 0, with the player on the building's own tile, reaches the
			// maximum.
			if (currentVibration >= vibrationMax)
			{
				currentVibration = vibrationMax;
				return;
			}

			if (currentVibration <= 0)
			{
				currentVibration = 0;
			}
		}
		
		/// <summary>
		/// The counter stops once it passes 402. showState is counter / 80 using integer division,
		/// so it reaches 5 at counter 400 and stays at 5 (403 / 80 = 5).
		/// </summary>
		private void updateShowState()
		{
			if (showState_counter <= 402)
			{
				showState_counter++;
				showState = showState_counter / (5 * 16);
			}
		}

		/// <summary>
		/// Returning after a removal means the remaining enemies are not processed until the next
		/// Update, so at most one enemy leaves per Update.
		/// </summary>
		private void updateNPCWaitingList()
		{
			for (int i = 0; i < npcEnemyGroup.Count; i++)
			{
				if (updateNPCEnemyRemovalLine(i))
				{
					return;
				}
				
				if (!updateNPCEnemyRemovalLine(i))
				{
					// The building grant comes before the safe-point release so that an enemy
					// moving to a building gets its releasingSafePoint flag set and cleared in the
					// same pass.
					updateBuildingAvailabilityLine(i);

					updateSafePointAvailabilityLine(i);

					updateBuildingRemovingLine(i);

					updateReleasingSafePointLine(i);
				}
				
			}
		}
		
		/// <summary>
		/// Acts as a claim handshake. The enemy sets waitingForNodeAvailability and
		/// usingNPCSharedListIdx, and this method answers once. Because the entry is flipped to
		/// false as soon as one enemy is granted, an enemy earlier in npcEnemyGroup wins when two
		/// ask for the same building in the same Update.
		/// </summary>
		private void updateBuildingAvailabilityLine(int npcIdx)
		{
			if (npcEnemyGroup[npcIdx].waitingForNodeAvailability)
			{
				if (npcSharedListAvailability[npcEnemyGroup[npcIdx].usingNPCSharedListIdx]) //progress when true
				{
					//npcIdx has an opening, set node available for npcEnemy
					npcEnemyGroup[npcIdx].nodeIsAvailable = true;
					npcEnemyGroup[npcIdx].waitingForNodeAvailability = false;

					//npcIdx is claiming this node, so set it to false
					npcSharedListAvailability[npcEnemyGroup[npcIdx].usingNPCSharedListIdx] = false;
					npcSharedListHasChanged = true;
					npcSharedListChangeToAvailibility = true;

					// An enemy heading to a building leaves its safe point.
					// updateReleasingSafePointLine frees that safe point later in this same pass.
					if (npcEnemyGroup[npcIdx].movingToBuilding)
					{
						npcEnemyGroup[npcIdx].releasingSafePoint = true;
					}
					
				}
				else if (!npcSharedListAvailability[npcEnemyGroup[npcIdx].usingNPCSharedListIdx]) //remain waiting
				{
					//nothing has changed, stay the same, but set availability from last round, to this round
					npcEnemyGroup[npcIdx].nodeIsAvailable = false;
					// A denial ends the request. nodeIsAvailable false reports the failed claim,
					// and this method only reconsiders after waitingForNodeAvailability is set
					// true again.
					npcEnemyGroup[npcIdx].waitingForNodeAvailability = false;
				}
			}
		}

		/// <summary>
		/// The same handshake as the building claim, applied to safe points and usingSafePointIdx.
		/// </summary>
		private void updateSafePointAvailabilityLine(int npcIdx)
		{
			if (npcEnemyGroup[npcIdx].waitingForSafeNodeAvailability)
			{
				if (npcSharedSafePointListAvailability[npcEnemyGroup[npcIdx].usingSafePointIdx]) //progress when true
				{
					//node/safePoint is available
					npcEnemyGroup[npcIdx].nodeIsAvailable = true;
					npcEnemyGroup[npcIdx].waitingForSafeNodeAvailability = false;

					//set it to false so not other npcs can claim it
					npcSharedSafePointListAvailability[npcEnemyGroup[npcIdx].usingSafePointIdx] = false;
					npcSharedListHasChanged = true;
					npcSharedListChangeToSafePointAvailibility = true;
				}
				else if (!npcSharedSafePointListAvailability[npcEnemyGroup[npcIdx].usingSafePointIdx]) //remain waiting
				{
					//nothing has changed, stay the same, but set availability from last round, to this round
					npcEnemyGroup[npcIdx].nodeIsAvailable = false;
					npcEnemyGroup[npcIdx].waitingForSafeNodeAvailability = false;
				}
			}
		}

		/// <summary>
		/// The vibration strength is computed from the building's index before detonation, then
		/// both motors are set to it, and world.controllerIsVibrating lets controlVibration keep
		/// them running.
		/// </summary>
		private void updateBuildingRemovingLine(int npcIdx)
		{
			if (npcEnemyGroup[npcIdx].waitForNodeRemoval)
			{
				checkDistBuildingToPlayer(npcEnemyGroup[npcIdx].usingNPCSharedListIdx);
				world.detonateBuilding(npcEnemyGroup[npcIdx].usingNPCSharedListIdx);
				soundBank.PlayCue("destruction");

				//need to only do once
				GamePad.SetVibration(controllerReaderMain.playerIndex, currentVibration, currentVibration);
				world.controllerIsVibrating = true;

				//NormalMode has added the bomb and returned it back to npc, so set hasSetBomb to false
				npcEnemyGroup[npcIdx].hasSetBomb = false;

				npcEnemyGroup[npcIdx].resetProcessVarsAfterDetonation();
			}
		}

		/// <summary>
		/// Called from controls on every Update. Vibration stops only when the scan reaches index
		/// 29 with no true entry before it, so stopping depends on the list holding at least 30
		/// entries.
		/// </summary>
		private void controlVibration()
		{
			//vibrate when buildings are destroyed

			if (world.controllerIsVibrating)
			{
				// if any array item is true, continue vibration, else stop vibration
				for (int i = 0; i < world.buildingVibrationList.Count; i++)
				{
					if (world.buildingVibrationList[i])
					{
						GamePad.SetVibration(controllerReaderMain.playerIndex, currentVibration, currentVibration);
						break;
					}

					if (i == 29)
					{
						stopVibratingController();
						world.controllerIsVibrating = false;
					}
				}
			}
		}

		/// <summary>
		/// Marks the enemy's safe point as free again and clears the request flag, so each request
		/// frees the point once.
		/// </summary>
		private void updateReleasingSafePointLine(int npcIdx)
		{
			if (npcEnemyGroup[npcIdx].releasingSafePoint)
			{
				npcSharedSafePointListAvailability[npcEnemyGroup[npcIdx].usingSafePointIdx] = true;
				npcSharedListHasChanged = true;
				npcSharedListChangeToReleaseSafePoint = true;
				npcEnemyGroup[npcIdx].releasingSafePoint = false;
			}
		}

		/// <summary>
		/// npcEnemyCaught and npcEnemyCaughtByHero call this before they clear movingToBuilding,
		/// movingToSafePoint and setBomb, because this method reads those flags to decide what to
		/// free.
		/// </summary>
		private void updateReleasingAllNodesHeld(int npcIdx)
		{
			//when they're chased and caught at a node, they must release the node(s) they are at/on
			//so that other npcs can use that node

			if (npcEnemyGroup[npcIdx].npcFoundPath && npcEnemyGroup[npcIdx].nodeIsAvailable)
			{
				//release all nodes that they are moving to, and have moved, somewhat
				if (npcEnemyGroup[npcIdx].movingToBuilding)
				{
					//release building
					npcSharedListAvailability[npcEnemyGroup[npcIdx].usingNPCSharedListIdx] = true;
					npcSharedListHasChanged = true;
					npcSharedListChangeToAvailibility = true;
				}

				if (npcEnemyGroup[npcIdx].movingToSafePoint)
				{
					//IF THE BELOW IS TRUE, THAT MEANS THAT WE CANNOT RELEASE USINGNPCSHAREDLISTIDX YET
					//     IF WE *DID* RELEASE IT, THE FOLLOWING COULD OCCUR, AND BE A PROBLEM:
					//          HYPOTHETICAL: CAUGHT AT SAFE POINT, OK, RELEASE SAFEPOINT AND BUILDING, BUT ANOTHER
					//                        NPC IS ON THAT SAME SAFEPOINT, A TWO-SAFEPOINT BUILDING CAN BE
					//                        JAMMED UP BY 2 NPC'S TOO EASILY

					//do not release if hasSetBomb; we don't want
					//   an npc to move to middle of buildingNode, then
					//   get caught back to safe point, it will get stuck
					//   bc it will not find usingNPCSharedListIdx, and then
					//   try and place a bomb anyways
					//   This is the primary source of JAM
					if (npcEnemyGroup[npcIdx].hasSetBomb)
					{
						npcSharedListAvailability[npcEnemyGroup[npcIdx].usingNPCSharedListIdx] = true;
					}

					//release safe_point
					npcSharedSafePointListAvailability[npcEnemyGroup[npcIdx].usingSafePointIdx] = true;

					npcSharedListHasChanged = true;
					npcSharedListChangeToReleaseSafePoint = true;
				}
			}
			else if (npcEnemyGroup[npcIdx].setBomb)
			{
				//release all nodes that they are moving to, and have moved, somewhat

				//release final-dest building, not shared-safe-point
				npcSharedListAvailability[npcEnemyGroup[npcIdx].usingNPCSharedListIdx] = true;
				// This branch runs when the enemy has no granted path and node but is setting a
				// bomb. The building index it holds is freed so another enemy can claim it.
				npcSharedListHasChanged = true;
				npcSharedListChangeToAvailibility = true;
			}
		}
		
		/// <summary>
		/// Returns true right after RemoveAt, so the caller stops walking a list whose later
		/// positions have just shifted.
		/// </summary>
		private bool updateNPCEnemyRemovalLine(int npcIdx)
		{
			if (npcEnemyGroup[npcIdx].waitForSelfRemoval)
			{
				npcEnemyGroup.RemoveAt(npcIdx);
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// Removes the helper and its flag at the same index, which keeps listOfCallinNodesPOS
		/// paired with npcHelperGroup.
		/// </summary>
		private void updateHelperRemovalLine()
		{
			for (int i = 0; i < npcHelperGroup.Count; i++)
			{
				if (npcHelperGroup[i].waitingToBeRemoved)
				{
					npcHelperGroup.RemoveAt(i);
					listOfCallinNodesPOS.RemoveAt(i);
				}
			}
		}

		private void updateNPCPositions()
		{
			//npcEnemy's already have their own lists of rows and cols,no nothing for those
			
			//we need to know their positions for pathFinding (range)
			for (int i = 0; i < npcEnemyGroup.Count; i++)
			{
				// Slot 0 holds the player's tile, since createNPCEnemy adds it before any helper
				// tile.
				npcEnemyGroup[i].listOfRangePOS[0] = playerTileMapPOS;
				// Helper j goes into slot j + 1. That entry only exists when the enemy was created
				// before that helper was appended.
				for (int j = 0; j < npcHelperGroup.Count; j++)
				{
					npcEnemyGroup[i].listOfRangePOS[j + 1] = npcHelperGroup[j].npcTileMapPOS;
				}
			}
		}

		/// <summary>
		/// Frees only the claimed building, not the safe point, and only when the enemy has a path
		/// and a granted node.
		/// </summary>
		private void manuallyReleaseNodesHeld(int npcIdx)
		{
			//need to only do this when caught from eBlocking, not from x or caught
			//   this is bc of npcEnemy's eSensing, which is not using normalMode's
			//   own code to call high-level status of waiting for building or safepoint
			//   which would typically handle this by itself, but eSensing
			//   will be outside and take npcEnemy off progress of waiting for building or safepoint

			//at this point, we know that they will remain in the movingToBuilding room
			//   but we need to just release the availability of usingNPCSharedListIdx

			if (npcEnemyGroup[npcIdx].movingToBuilding && npcEnemyGroup[npcIdx].npcFoundPath && npcEnemyGroup[npcIdx].nodeIsAvailable)
			{
				//release building
				npcSharedListAvailability[npcEnemyGroup[npcIdx].usingNPCSharedListIdx] = true;
				npcSharedListHasChanged = true;
				npcSharedListChangeToAvailibility = true;
			}
		}

		/// <summary>
		/// Helper checks run only when both enemies and helpers exist.
		/// </summary>
		private void checkRangeToEnemy()
		{
			//check hero to npcEnemy
			//check helper to npcEnemy
			if (npcEnemyGroup.Count > 0)
			{
				checkHeroToNPCE();

				if (npcHelperGroup.Count > 0)
				{
					checkHelperToNPCE();
				}
			}
		}

		/// <summary>
		/// Updates every uncaught enemy's distToPlayer, then tests for a catch first and evasion
		/// second, so an enemy inside the catch radius is caught rather than told to evade.
		/// </summary>
		private void checkHeroToNPCE()
		{
			float rangeToNPCE = 0;
			
			for (int npcEnemyIdx = 0; npcEnemyIdx < npcEnemyGroup.Count; npcEnemyIdx++)
			{
				if (!npcEnemyGroup[npcEnemyIdx].isCaught)
				{
					//update NPCEnemy's distToPlayer, so npcEnemy maintains two range values: distForEvasion & distForCaughtByHero
					//   use chebyshev distance, units match
					rangeToNPCE = npcEnemyGroup[npcEnemyIdx].distToPlayer = Math.Max(Math.Abs((npcEnemyGroup[npcEnemyIdx].npcTileMapPOS.X) - (playerTileMapPOS.X)),
											   Math.Abs((npcEnemyGroup[npcEnemyIdx].npcTileMapPOS.Y) - (playerTileMapPOS.Y)));
					
					// Example: enemy tile (130, 560) and player tile (126, 562) give max(4, 2) =
					// 4, which is at most 5. If tagged is 0, the enemy is caught.
					if (rangeToNPCE <= rangeNPCEnemyCaught && npcEnemyGroup[npcEnemyIdx].tagged == 0)
					{						
						// The hero's catch does not set isCaught, so the enemy keeps being
						// range-checked. Because tagged is now 1, this branch cannot fire again
						// for it.
						npcEnemyCaughtByHero(npcEnemyIdx);
						soundBank.PlayCue("speech_weGotEmSir");
					}
					else if (rangeToNPCE <= enemyEvasionRange && !npcEnemyGroup[npcEnemyIdx].isEvading && !npcEnemyGroup[npcEnemyIdx].setBomb)
					{
						//need to release block if they are trying to move to network
						//   for other critical locations
						if (npcEnemyGroup[npcEnemyIdx].npcFoundPath && !npcEnemyGroup[npcEnemyIdx].waitingForNodeAvailability && !npcEnemyGroup[npcEnemyIdx].manuallyReleaseNodes)
						{
							// Setting the flag before the release keeps a later Update from
							// releasing the same building again while the flag stays set.
							npcEnemyGroup[npcEnemyIdx].manuallyReleaseNodes = true;
							manuallyReleaseNodesHeld(npcEnemyIdx);
						}
						
						// Evasion starts even when no nodes were released, for example while the
						// enemy is still waiting for a claim answer.
						npcEnemyGroup[npcEnemyIdx].startEvading();
					}
				}
			}
		}

		/// <summary>
		/// For each uncaught enemy, every helper is tested for a catch, then evasion, then starting
		/// a chase. A catch breaks out of the helper loop, so the later helpers get no evasion or
		/// chase test against that enemy in this Update.
		/// </summary>
		private void checkHelperToNPCE()
		{
			float rangeNPCEToNPCH = 0;

			for (int npcEnemyIdx = 0; npcEnemyIdx < npcEnemyGroup.Count; npcEnemyIdx++)
			{
				//if not already caught, check
				if (!npcEnemyGroup[npcEnemyIdx].isCaught)
				{
					for (int npcHelperIdx = 0; npcHelperIdx < npcHelperGroup.Count; npcHelperIdx++)
					{
						rangeNPCEToNPCH = Math.Max(Math.Abs((npcEnemyGroup[npcEnemyIdx].npcTileMapPOS.X) - (npcHelperGroup[npcHelperIdx].npcTileMapPOS.X)),
										  Math.Abs((npcEnemyGroup[npcEnemyIdx].npcTileMapPOS.Y) - (npcHelperGroup[npcHelperIdx].npcTileMapPOS.Y)));

						if (rangeNPCEToNPCH <= rangeNPCEnemyCaught && npcEnemyGroup[npcEnemyIdx].tagged == 0)
						{
							npcEnemyCaught(npcEnemyIdx);
							soundBank.PlayCue("speech_weGotEmSir");

							// A helper that was chasing heads back to the spot saved in
							// returnFlagPOS when the chase began.
							if (npcHelperGroup[npcHelperIdx].isChasingEnemy)
							{
								npcHelperGroup[npcHelperIdx].isReturningToFlag = true;
							}
							break;
						}
						
						// Unlike the hero check, this one gates evasion on timerStopwatch being 0
						// rather than on setBomb.
						if (rangeNPCEToNPCH <= enemyEvasionRange && !npcEnemyGroup[npcEnemyIdx].isEvading && npcEnemyGroup[npcEnemyIdx].timerStopwatch == 0)
						{
							//need to release block if they are trying to move to network
							//   for other critical locations
							if (npcEnemyGroup[npcEnemyIdx].npcFoundPath && !npcEnemyGroup[npcEnemyIdx].waitingForNodeAvailability && !npcEnemyGroup[npcEnemyIdx].manuallyReleaseNodes)
							{
								npcEnemyGroup[npcEnemyIdx].manuallyReleaseNodes = true;
								manuallyReleaseNodesHeld(npcEnemyIdx);
							}
							
							npcEnemyGroup[npcEnemyIdx].startEvading();
						}

						if (rangeNPCEToNPCH <= helperChaseEnemyRange && !npcHelperGroup[npcHelperIdx].isChasingEnemy)
						{
							// A helper chases the first enemy, in list order, that comes within
							// helperChaseEnemyRange; it is not reassigned while isChasingEnemy
							// stays true.
							npcHelperGroup[npcHelperIdx].chasingEnemyNum = npcEnemyIdx;
							npcHelperGroup[npcHelperIdx].npcEPOS.X = npcEnemyGroup[npcEnemyIdx].npcPOS.X;
							npcHelperGroup[npcHelperIdx].npcEPOS.Z = npcEnemyGroup[npcEnemyIdx].npcPOS.Z;
							
							//setup incase helper is interrupted and needs to return
							npcHelperGroup[npcHelperIdx].returnFlagPOS.X = npcHelperGroup[npcHelperIdx].npcPOS.X;
							npcHelperGroup[npcHelperIdx].returnFlagPOS.Z = npcHelperGroup[npcHelperIdx].npcPOS.Z;
							// Uses the same world-to-tile conversion as the player: row from Z,
							// column from X, at 166.7 units per tile.
							npcHelperGroup[npcHelperIdx].returnFlagTileMapPOS.X = (int)Math.Floor(npcHelperGroup[npcHelperIdx].returnFlagPOS.Z / 166.7f);
							npcHelperGroup[npcHelperIdx].returnFlagTileMapPOS.Y = (int)Math.Floor(npcHelperGroup[npcHelperIdx].returnFlagPOS.X / 166.7f);


							npcHelperGroup[npcHelperIdx].isChasingEnemy = true;
							soundBank.PlayCue("speech_wereGonnaGetEmSir");
						}
						
					}
				}
			}
		}
		/// <summary>
		/// Caught enemies are skipped, so an enemy cannot be caught twice by the door siege.
		/// </summary>
		private void checkBuildingDoors()
		{
			//general quadrant will be checked to determine
			//   the building in which the door is checked
			//   this becomes extremely useful when determining
			//   if a building is 'surrounded' by good guys

			//  Q1 Q2
			//  Q3 Q4
			for (int idx = 0; idx < npcEnemyGroup.Count; idx++)
			{
				if (!npcEnemyGroup[idx].isCaught)
				{
					checkBuildingsQuadrantAll(idx);
				}
			}
		}

		private void checkBuildingsQuadrantAll(int cNPCEIdx)
		{
			// Quadrants split at the centre roads, row 335 and column 360, as the buildings'
			// lists below do. The tests use <= and >=, so a position exactly on a split line
			// falls into the lower-numbered quadrant. Buildings are only searched when at least
			// one helper exists, because surrounding needs a helper or the player at each door.
			if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= 335 && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= 360)
			{
				npcEnemyGroup[cNPCEIdx].quadrant = 1;
				if (npcHelperGroup.Count > 0)
				{
					checkBuildingsQuadrantOne(cNPCEIdx);
				}
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= 335 && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= 360)
			{
				npcEnemyGroup[cNPCEIdx].quadrant = 2;
				if (npcHelperGroup.Count > 0)
				{
					checkBuildingsQuadrantTwo(cNPCEIdx);
				}
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= 335 && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= 360)
			{
				npcEnemyGroup[cNPCEIdx].quadrant = 3;
				if (npcHelperGroup.Count > 0)
				{
					checkBuildingsQuadrantThree(cNPCEIdx);
				}
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= 335 && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= 360)
			{
				npcEnemyGroup[cNPCEIdx].quadrant = 4;
				if (npcHelperGroup.Count > 0)
				{
					checkBuildingsQuadrantFour(cNPCEIdx);
				}
			}
			else
			{
				// Every ordinary position passes one of the four tests above, so quadrant 0 is
				// left only when a tile coordinate is not a number.
				npcEnemyGroup[cNPCEIdx].quadrant = 0;
			}
		}

		/// <summary>
		/// Ten buildings, tested in order; the first rectangle containing the enemy's tile wins.
		/// Rows (tile X) are compared with top and bottom, and columns (tile Y) with left and
		/// right, all inclusive. The four quadrant methods cover 10 + 8 + 7 + 5 = 30 buildings,
		/// matching the 30 entries that checkLevelEnd scans.
		/// </summary>
		private void checkBuildingsQuadrantOne(int cNPCEIdx)
		{
			//quadrant 1

			//check rows to see if npcEnemyGroup[cnpce].row is between the first and last row for this building
			if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingArtSupplies_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingArtSupplies_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingArtSupplies_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingArtSupplies_left)
			{
				//building MUST have greater than 1 door

				//ART & supplies --- 4x4x3
				numOfDoorsToTheBuilding = 3;

				//gather door addresses of the built
				door1Row = world.buildingArtSupplies_door1Row;
				door1Col = world.buildingArtSupplies_door1Col;
				door2Row = world.buildingArtSupplies_door2Row;
				door2Col = world.buildingArtSupplies_door2Col;
				door3Row = world.buildingArtSupplies_door3Row;
				door3Col = world.buildingArtSupplies_door3Col;

				// The door flags are rebuilt for this building first, and the verdict is read from
				// them right after, so no flag from another building can leak in.
				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingGallery_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingGallery_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingGallery_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingGallery_left)
			{
				//Gallery
				numOfDoorsToTheBuilding = 2;
				
				//gather door addresses of the built 
				door1Row = world.buildingGallery_door1Row;
				door1Col = world.buildingGallery_door1Col;
				door2Row = world.buildingGallery_door2Row;
				door2Col = world.buildingGallery_door2Col;

				// For a two-door building, door3Row and door3Col keep values from an earlier
				// building. They are not read, because the door count passed on is 2.
				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingSmallOffice_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingSmallOffice_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingSmallOffice_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingSmallOffice_left)
			{
				//Small Office
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingSmallOffice_door1Row;
				door1Col = world.buildingSmallOffice_door1Col;
				door2Row = world.buildingSmallOffice_door2Row;
				door2Col = world.buildingSmallOffice_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingConstruction_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingConstruction_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingConstruction_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingConstruction_left)
			{
				//Construction 3x2
				numOfDoorsToTheBuilding = 3;

				//gather door addresses of the built 
				door1Row = world.buildingConstruction_door1Row;
				door1Col = world.buildingConstruction_door1Col;
				door2Row = world.buildingConstruction_door2Row;
				door2Col = world.buildingConstruction_door2Col;
				door3Row = world.buildingConstruction_door3Row;
				door3Col = world.buildingConstruction_door3Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingComics_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingComics_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingComics_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingComics_left)
			{
				//Comics 2x2
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingComics_door1Row;
				door1Col = world.buildingComics_door1Col;
				door2Row = world.buildingComics_door2Row;
				door2Col = world.buildingComics_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingPizzaShop_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingPizzaShop_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingPizzaShop_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingPizzaShop_left)
			{
				//Pizza Shop
				numOfDoorsToTheBuilding = 3;

				//gather door addresses of the built 
				door1Row = world.buildingPizzaShop_door1Row;
				door1Col = world.buildingPizzaShop_door1Col;
				door2Row = world.buildingPizzaShop_door2Row;
				door2Col = world.buildingPizzaShop_door2Col;
				door3Row = world.buildingPizzaShop_door3Row;
				door3Col = world.buildingPizzaShop_door3Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingArcade_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingArcade_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingArcade_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingArcade_left)
			{
				//Arcade
				numOfDoorsToTheBuilding = 3;

				//gather door addresses of the built 
				door1Row = world.buildingArcade_door1Row;
				door1Col = world.buildingArcade_door1Col;
				door2Row = world.buildingArcade_door2Row;
				door2Col = world.buildingArcade_door2Col;
				door3Row = world.buildingArcade_door3Row;
				door3Col = world.buildingArcade_door3Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingVideoGames_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingVideoGames_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingVideoGames_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingVideoGames_left)
			{
				//Video Games
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingVideoGames_door1Row;
				door1Col = world.buildingVideoGames_door1Col;
				door2Row = world.buildingVideoGames_door2Row;
				door2Col = world.buildingVideoGames_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingOldShop_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingOldShop_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingOldShop_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingOldShop_left)
			{
				//Old Shop
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingOldShop_door1Row;
				door1Col = world.buildingOldShop_door1Col;
				door2Row = world.buildingOldShop_door2Row;
				door2Col = world.buildingOldShop_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingChineseFood_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingChineseFood_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingChineseFood_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingChineseFood_left)
			{
				//Chinese Food
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingChineseFood_door1Row;
				door1Col = world.buildingChineseFood_door1Col;
				door2Row = world.buildingChineseFood_door2Row;
				door2Col = world.buildingChineseFood_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
		}

		/// <summary>
		/// Eight buildings; only the Flower Shop has three doors.
		/// </summary>
		private void checkBuildingsQuadrantTwo(int cNPCEIdx)
		{
			//BUILINGS
			//quadrant 2

			//check rows to see if npcEnemyGroup[cnpce].row is between the first and last row for this building
			if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingBakery_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingBakery_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingBakery_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingBakery_left)
			{
				//Bakery 2x1.5
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingBakery_door1Row;
				door1Col = world.buildingBakery_door1Col;
				door2Row = world.buildingBakery_door2Row;
				door2Col = world.buildingBakery_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingYarnStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingYarnStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingYarnStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingYarnStore_left)
			{
				//Yarn Store
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingYarnStore_door1Row;
				door1Col = world.buildingYarnStore_door1Col;
				door2Row = world.buildingYarnStore_door2Row;
				door2Col = world.buildingYarnStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingFlowerShop_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingFlowerShop_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingFlowerShop_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingFlowerShop_left)
			{
				//Flower Shop 3 X 3 X 1.5
				numOfDoorsToTheBuilding = 3;

				//gather door addresses of the built 
				door1Row = world.buildingFlowerShop_door1Row;
				door1Col = world.buildingFlowerShop_door1Col;
				door2Row = world.buildingFlowerShop_door2Row;
				door2Col = world.buildingFlowerShop_door2Col;
				door3Row = world.buildingFlowerShop_door3Row;
				door3Col = world.buildingFlowerShop_door3Col;

				// The Flower Shop is the only three-door building in this quadrant, so it is the
				// only one here that fills door3.
				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingHobbyStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingHobbyStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingHobbyStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingHobbyStore_left)
			{
				//Hobby Store
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingHobbyStore_door1Row;
				door1Col = world.buildingHobbyStore_door1Col;
				door2Row = world.buildingHobbyStore_door2Row;
				door2Col = world.buildingHobbyStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingOldBookStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingOldBookStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingOldBookStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingOldBookStore_left)
			{
				//Old Book Store
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingOldBookStore_door1Row;
				door1Col = world.buildingOldBookStore_door1Col;
				door2Row = world.buildingOldBookStore_door2Row;
				door2Col = world.buildingOldBookStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingGroceryStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingGroceryStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingGroceryStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingGroceryStore_left)
			{
				//Grocery Store
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingGroceryStore_door1Row;
				door1Col = world.buildingGroceryStore_door1Col;
				door2Row = world.buildingGroceryStore_door2Row;
				door2Col = world.buildingGroceryStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingRentalStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingRentalStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingRentalStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingRentalStore_left)
			{
				//Rental Movies
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingRentalStore_door1Row;
				door1Col = world.buildingRentalStore_door1Col;
				door2Row = world.buildingRentalStore_door2Row;
				door2Col = world.buildingRentalStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingComputerStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingComputerStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingComputerStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingComputerStore_left)
			{
				//Computer Store
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingComputerStore_door1Row;
				door1Col = world.buildingComputerStore_door1Col;
				door2Row = world.buildingComputerStore_door2Row;
				door2Col = world.buildingComputerStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
		}

		/// <summary>
		/// Seven buildings; the Book Store and the Dollar Store have three doors.
		/// </summary>
		private void checkBuildingsQuadrantThree(int cNPCEIdx)
		{
			//quadrant 3
			//check rows to see if npcEnemyGroup[cnpce].row is between the first and last row for this building
			if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingCoffeeShop_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingCoffeeShop_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingCoffeeShop_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingCoffeeShop_left)
			{
				//Coffee Shop
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingCoffeeShop_door1Row;
				door1Col = world.buildingCoffeeShop_door1Col;
				door2Row = world.buildingCoffeeShop_door2Row;
				door2Col = world.buildingCoffeeShop_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingBookStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingBookStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingBookStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingBookStore_left)
			{
				//Book Store 3x2 --- 3x3x3
				numOfDoorsToTheBuilding = 3;

				//gather door addresses of the built 
				door1Row = world.buildingBookStore_door1Row;
				door1Col = world.buildingBookStore_door1Col;
				door2Row = world.buildingBookStore_door2Row;
				door2Col = world.buildingBookStore_door2Col;
				door3Row = world.buildingBookStore_door3Row;
				door3Col = world.buildingBookStore_door3Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingRecordStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingRecordStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingRecordStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingRecordStore_left)
			{
				//Record Store
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingRecordStore_door1Row;
				door1Col = world.buildingRecordStore_door1Col;
				door2Row = world.buildingRecordStore_door2Row;
				door2Col = world.buildingRecordStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingElectronicComponents_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingElectronicComponents_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingElectronicComponents_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingElectronicComponents_left)
			{
				//Electronic Components
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingElectronicComponents_door1Row;
				door1Col = world.buildingElectronicComponents_door1Col;
				door2Row = world.buildingElectronicComponents_door2Row;
				door2Col = world.buildingElectronicComponents_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingDollarStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingDollarStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingDollarStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingDollarStore_left)
			{
				//Dollar Store
				numOfDoorsToTheBuilding = 3;

				//gather door addresses of the built 
				door1Row = world.buildingDollarStore_door1Row;
				door1Col = world.buildingDollarStore_door1Col;
				door2Row = world.buildingDollarStore_door2Row;
				door2Col = world.buildingDollarStore_door2Col;
				door3Row = world.buildingDollarStore_door3Row;
				door3Col = world.buildingDollarStore_door3Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingHatStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingHatStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingHatStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingHatStore_left)
			{
				//Hat Store
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingHatStore_door1Row;
				door1Col = world.buildingHatStore_door1Col;
				door2Row = world.buildingHatStore_door2Row;
				door2Col = world.buildingHatStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingImportToys_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingImportToys_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingImportToys_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingImportToys_left)
			{
				//Import Toys
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingImportToys_door1Row;
				door1Col = world.buildingImportToys_door1Col;
				door2Row = world.buildingImportToys_door2Row;
				door2Col = world.buildingImportToys_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
		}

		/// <summary>
		/// Five buildings; only the Apartments have three doors.
		/// </summary>
		private void checkBuildingsQuadrantFour(int cNPCEIdx)
		{
			//quadrant 4
			//check rows to see if npcEnemyGroup[cnpce].row is between the first and last row for this building

			if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingGlassesStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingGlassesStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingGlassesStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingGlassesStore_left)
			{
				//GlassesStore
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingGlassesStore_door1Row;
				door1Col = world.buildingGlassesStore_door1Col;
				door2Row = world.buildingGlassesStore_door2Row;
				door2Col = world.buildingGlassesStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingConvenienceStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingConvenienceStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingConvenienceStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingConvenienceStore_left)
			{
				//Convenience Store 1x1.5
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingConvenienceStore_door1Row;
				door1Col = world.buildingConvenienceStore_door1Col;
				door2Row = world.buildingConvenienceStore_door2Row;
				door2Col = world.buildingConvenienceStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingApartments_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingApartments_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingApartments_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingApartments_left)
			{
				//Apartments 5x4
				numOfDoorsToTheBuilding = 3;

				//gather door addresses of the built 
				door1Row = world.buildingApartments_door1Row;
				door1Col = world.buildingApartments_door1Col;
				door2Row = world.buildingApartments_door2Row;
				door2Col = world.buildingApartments_door2Col;
				door3Row = world.buildingApartments_door3Row;
				door3Col = world.buildingApartments_door3Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingBurgerPlace_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingBurgerPlace_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingBurgerPlace_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingBurgerPlace_left)
			{
				//Burger Place
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingBurgerPlace_door1Row;
				door1Col = world.buildingBurgerPlace_door1Col;
				door2Row = world.buildingBurgerPlace_door2Row;
				door2Col = world.buildingBurgerPlace_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
			else if (npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X >= world.buildingPrintingStore_top && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.X <= world.buildingPrintingStore_bottom &&
				npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y <= world.buildingPrintingStore_right && npcEnemyGroup[cNPCEIdx].npcTileMapPOS.Y >= world.buildingPrintingStore_left)
			{
				//Printing Store
				numOfDoorsToTheBuilding = 2;

				//gather door addresses of the built 
				door1Row = world.buildingPrintingStore_door1Row;
				door1Col = world.buildingPrintingStore_door1Col;
				door2Row = world.buildingPrintingStore_door2Row;
				door2Col = world.buildingPrintingStore_door2Col;

				getAndCheckCharsPositionToDoors(numOfDoorsToTheBuilding);

				tellIfBuildingIsSurrounded(cNPCEIdx, numOfDoorsToTheBuilding);
			}
		}

		/// <summary>
		/// A door is covered when the player or any helper is within doorIsSurroundedRange tiles of
		/// it. The flags are reset first, then each helper is tested against each door up to
		/// numOfDoors, and once a flag turns true it stays true for the rest of the loop. The
		/// player's distances do not depend on the helper but are recomputed for each one.
		/// </summary>
		private void getAndCheckCharsPositionToDoors(int numOfDoors)
		{
			door1isSurrounded = false;
			door2isSurrounded = false;
			door3isSurrounded = false;

			for (int helperIdx = 0; helperIdx < npcHelperGroup.Count; helperIdx++)
			{
				if (numOfDoors >= 1)
				{
					// Example: door1 at (100, 200) and player at (102, 199) give max(2, 1) = 2,
					// which is at most 4, so door1 is covered. A helper at (97, 212) against door2
					// at (100, 210) gives max(3, 2) = 3, which covers door2 as well.
					playerPOSToDoor1 = Math.Max(Math.Abs(door1Row - (playerTileMapPOS.X)),
												Math.Abs(door1Col - (playerTileMapPOS.Y)));

					npcHelperToDoor1 = Math.Max(Math.Abs(door1Row - (npcHelperGroup[helperIdx].npcTileMapPOS.X)),
												Math.Abs(door1Col - (npcHelperGroup[helperIdx].npcTileMapPOS.Y)));

					checkDoor1();
				}

				if (numOfDoors >= 2)
				{
					playerPOSToDoor2 = Math.Max(Math.Abs(door2Row - (playerTileMapPOS.X)),
												Math.Abs(door2Col - (playerTileMapPOS.Y)));

					npcHelperToDoor2 = Math.Max(Math.Abs(door2Row - (npcHelperGroup[helperIdx].npcTileMapPOS.X)),
												Math.Abs(door2Col - (npcHelperGroup[helperIdx].npcTileMapPOS.Y)));

					checkDoor2();
				}

				if (numOfDoors >= 3)
				{
					playerPOSToDoor3 = Math.Max(Math.Abs(door3Row - (playerTileMapPOS.X)),
												Math.Abs(door3Col - (playerTileMapPOS.Y)));

					npcHelperToDoor3 = Math.Max(Math.Abs(door3Row - (npcHelperGroup[helperIdx].npcTileMapPOS.X)),
												Math.Abs(door3Col - (npcHelperGroup[helperIdx].npcTileMapPOS.Y)));

					checkDoor3();
				}
			}
		}

		/// <summary>
		/// Sets the flag but never clears it, so one close character in any helper iteration is
		/// enough.
		/// </summary>
		private void checkDoor1()
		{
			if (playerPOSToDoor1 <= doorIsSurroundedRange || npcHelperToDoor1 <= doorIsSurroundedRange)
			{
				door1isSurrounded = true;
			}
		}
		private void checkDoor2()
		{
			if (playerPOSToDoor2 <= doorIsSurroundedRange || npcHelperToDoor2 <= doorIsSurroundedRange)
			{
				door2isSurrounded = true;
			}
		}
		private void checkDoor3()
		{
			if (playerPOSToDoor3 <= doorIsSurroundedRange || npcHelperToDoor3 <= doorIsSurroundedRange)
			{
				door3isSurrounded = true;
			}
		}

		/// <summary>
		/// Catches the enemy only when every door of its building is covered. A door count other
		/// than 2 or 3 does nothing.
		/// </summary>
		private void tellIfBuildingIsSurrounded(int cNPCEIdx, int numOfDoorsForFinalCheck)
		{
			if (numOfDoorsForFinalCheck == 2)
			{
				if (door1isSurrounded && door2isSurrounded)
				{
					npcEnemyCaught(cNPCEIdx);
					soundBank.PlayCue("speech_weGotEmSir");
				}
			}
			else if (numOfDoorsForFinalCheck == 3)
			{
				if (door1isSurrounded && door2isSurrounded && door3isSurrounded)
				{
					npcEnemyCaught(cNPCEIdx);
					soundBank.PlayCue("speech_weGotEmSir");
				}
			}
		}

		/// <summary>
		/// The held nodes are released first, because updateReleasingAllNodesHeld reads the
		/// movement flags cleared below; clearing them first would leave the building or safe point
		/// claimed.
		/// </summary>
		private void npcEnemyCaught(int cNPCEIdx)
		{
			//releasing safepoint list availability, not repeat SAFEPOINT info
			updateReleasingAllNodesHeld(cNPCEIdx);

			npcEnemyGroup[cNPCEIdx].isCaught = true;
			npcEnemyGroup[cNPCEIdx].waitingForNodeAvailability = false;
			npcEnemyGroup[cNPCEIdx].waitingForSafeNodeAvailability = false;
			npcEnemyGroup[cNPCEIdx].movingToBuilding = false;
			npcEnemyGroup[cNPCEIdx].movingToSafePoint = false;
			npcEnemyGroup[cNPCEIdx].setBomb = false;
			npcEnemyGroup[cNPCEIdx].resetProcessVars();

			// tagged goes from 0 to 1 only once. Both catch checks require tagged == 0, so a
			// tagged enemy cannot be caught by range again.
			if (npcEnemyGroup[cNPCEIdx].tagged == 0)
			{
				//first tag
				npcEnemyGroup[cNPCEIdx].tagged++;
			}
		}

		/// <summary>
		/// Matches npcEnemyCaught except that isCaught is left unchanged, so the enemy stays in the
		/// range and door checks.
		/// </summary>
		private void npcEnemyCaughtByHero(int cNPCEIdx)
		{
			//releasing safepoint list availability, not repeat SAFEPOINT info
			updateReleasingAllNodesHeld(cNPCEIdx);

			npcEnemyGroup[cNPCEIdx].waitingForNodeAvailability = false;
			npcEnemyGroup[cNPCEIdx].waitingForSafeNodeAvailability = false;
			npcEnemyGroup[cNPCEIdx].movingToBuilding = false;
			npcEnemyGroup[cNPCEIdx].movingToSafePoint = false;
			npcEnemyGroup[cNPCEIdx].setBomb = false;
			npcEnemyGroup[cNPCEIdx].resetProcessVars();

			if (npcEnemyGroup[cNPCEIdx].tagged == 0)
			{
				//first tag
				npcEnemyGroup[cNPCEIdx].tagged++;
			}
		}
		
		/// <summary>
		/// Assigning a List copies the reference. After the first send, every enemy and NormalMode
		/// share the same master list objects, and later writes to them are visible to the enemies
		/// even before the next send.
		/// </summary>
		private void sendUpdatedNPCSharedList()
		{
			if (npcSharedListChangeToAvailibility)
			{
				for (int i = 0; i < npcEnemyGroup.Count; i++)
				{
					npcEnemyGroup[i].listOfBuildingAvailibility = npcSharedListAvailability;
				}

				npcSharedListChangeToAvailibility = false;
			}
			if (npcSharedListChangeToSafePointAvailibility)
			{
				for (int i = 0; i < npcEnemyGroup.Count; i++)
				{
					npcEnemyGroup[i].listOfSafePointAvailibility = npcSharedSafePointListAvailability;
				}

				npcSharedListChangeToSafePointAvailibility = false;
			}
			if (npcSharedListChangeToCount)
			{
				for (int i = 0; i < npcEnemyGroup.Count; i++)
				{
					npcEnemyGroup[i].listOfBuildingRows = npcSharedRowList;
					npcEnemyGroup[i].listOfBuildingCols = npcSharedColList;
					npcEnemyGroup[i].listOfBuildingAvailibility = npcSharedListAvailability;
				}

				npcSharedListChangeToCount = false;
			}
			if (npcSharedListChangeToReleaseSafePoint)
			{
				for (int i = 0; i < npcEnemyGroup.Count; i++)
				{
					npcEnemyGroup[i].listOfSafePointAvailibility = npcSharedSafePointListAvailability;
				}

				npcSharedListChangeToReleaseSafePoint = false;
			}

			// The general flag is cleared last, after every specific change has been handed out.
			npcSharedListHasChanged = false;
		}

		/// <summary>
		/// Removes the same index from all three lists so they stay aligned. Every later index
		/// shifts down by one.
		/// </summary>
		private void removeNodeFromList(int nodeToRemove)
		{
			npcSharedRowList.RemoveAt(nodeToRemove);
			npcSharedColList.RemoveAt(nodeToRemove);
			npcSharedListAvailability.RemoveAt(nodeToRemove);
		}

		/// <summary>
		/// Builds a multi-line status text in normalModeFontText from the current player, enemy,
		/// helper and shared-list state. The building line shows the standing buildings out of the
		/// total shared-list count.
		/// </summary>
		private void debugReadout()
		{
			buildingsLeft = 0;
			
			for (int iIdx = 0; iIdx < 30; iIdx++)
			{
				if (!world.buildingsDestroyed[iIdx])
				{
					buildingsLeft++;
				}
			}
			
			this.normalModeFontText = "*******************************************************\n" +
						"*******************************************************\n" +
						"Normal Mode : \n" +
						"playerPOS: " + playerTileMapPOS + " : " + playerPOS + "\n"+
						"CallInNode: " + callInArrowTilePOS + "\n" +
						"buildings: " + buildingsLeft + " / " + npcSharedRowList.Count + "\n" +
						"safePoints: " + npcSharedSafePointListAvailability.Count + "\n" +
						"exitPoints: " + npcSharedRemovalNodeColList.Count + "\n" +
						"NPC(s): " + npcEnemyGroup.Count + "\n" +
						"*******************************************************\n" +
						"*******************************************************";

			// One block per enemy, followed by one block per helper and then every building and
			// safe-point availability in index order.
			String enemyText = "";
			
			if (npcEnemyGroup.Count > 0)
			{
				for (int i = 0; i < npcEnemyGroup.Count; i++)
				{
					enemyText +=
						"\nNPC[ " + i + " ] :" + npcEnemyGroup[i].npcTileMapPOS +
						"\nlocation : quadrant [" + npcEnemyGroup[i].quadrant + "] + building [n/a] " +
						"\ndistToPlayer: " + npcEnemyGroup[i].distToPlayer +
						"\n...: pathSteps: " + npcEnemyGroup[i].pathFindingRowList.Count +
						"\n...: building: " + npcEnemyGroup[i].usingNPCSharedListIdx +
						"\n...: safePoint: " + npcEnemyGroup[i].usingSafePointIdx +
						"\n...: stopwatch: " + npcEnemyGroup[i].timerStopwatch +
						"\n.................: Exiting: " + npcEnemyGroup[i].removeSelf +
						"\n................: isCaught: " + npcEnemyGroup[i].isCaught +
						"\n";
				}
			}
			enemyText += "\n*******************************************************";

			String helperText = "";
			
			if (npcHelperGroup.Count > 0)
			{
				for (int i = 0; i < npcHelperGroup.Count; i++)
				{
					helperText +=
						"\nNPC[ " + i + " ] :" + npcHelperGroup[i].npcTileMapPOS +
						"\n...: pathSteps: " + npcHelperGroup[i].pathFindingRowList.Count +
						"\n...: stopwatch: " + npcHelperGroup[i].timerStopwatch +
						"\n.................: Exiting: " + npcHelperGroup[i].movingToSpawnNode +
						"\n";
				}
			}

			String building = "\n*******************************************************\n" +
							 "*******************************************************";
			for (int i = 0; i < npcSharedListAvailability.Count; i++)
			{
				building += "\nBuilding[" + i + "]: " + npcSharedListAvailability[i];
			}

			building += "\n ----------";
			
			for (int i = 0; i < npcSharedSafePointListAvailability.Count; i++)
			{
				building += "\nSafePoint[" + i + "]: " + npcSharedSafePointListAvailability[i];
			}

			building += "\n*******************************************************\n" +
						"*******************************************************";
			normalModeFontText += enemyText;
			normalModeFontText += helperText;
			normalModeFontText += building;
			
			return;
		}

		/// <summary>
		/// Reads the controller and refreshes vibration, then either moves the player and the
		/// follow camera or, in map mode, moves the arrow and a top-down camera. After that it
		/// handles the buttons in the order A, B, Y, X. Because A is checked before Y, a flag
		/// cannot be confirmed in the same Update that opens the map.
		/// </summary>
		private void controls()
		{
			controllerReaderMain.readFullController();
			controlVibration();

			// PlayerControlROT
			//   we will change the direction by which we can move X & Z
			//   Just in this case though, the direction / rotation is being controlled by thumbRightX
			if (!isSettingCallInNode)
			{
				// A full right stick (1.0) turns the control rotation by −0.1 radians per Update.
				playerControlROT -= (controllerReaderMain.thumbRightX * .1f);

				// Velocity (mPOS)
				playerVel.X = (float)(-(Math.Sin(playerControlROT)));
				// At rotation 0, forward is (0, 0, −1) and the side vector at +π/2 is (−1, 0, 0).
				// Both are unit length before scaling.
				playerVel.Z = (float)(-(Math.Cos(playerControlROT)));

				playerVelL.X = (float)(-(Math.Sin(playerControlROT + MathHelper.PiOver2)));
				playerVelL.Z = (float)(-(Math.Cos(playerControlROT + MathHelper.PiOver2)));

				//calculate this distance earlier for performance
				playerSideVectorVel.X = (float)(-(Math.Sin(playerControlROT + MathHelper.PiOver2)));
				playerSideVectorVel.Z = (float)(-(Math.Cos(playerControlROT + MathHelper.PiOver2)));

				//OPPOSITE COLUMN mPOS:: swapped on purpose
				PlayerPOSRev.X = playerVel.Z * 8f;
				PlayerPOSRev.Z = playerVel.X * 8f;

				//calculate this distance earlier for performance
				cameraCentered = playerVel * 8f;
				
				// Example: stick Y 1.0, run speed 30 and multiplier 1 give a forward velocity of
				// 30; the side axis is negated so a right stick moves the player right.
				playerVel *= (controllerReaderMain.thumbLeftY * heroSpeedMultiplier * playerSpeedMultiplier);
				playerVelL *= (-controllerReaderMain.thumbLeftX * heroSpeedMultiplier * playerSpeedMultiplier);

				//Vector represent location of line created by dots
				playerSideVectorVel *= -50;
				
				// The proposed position is tested before it is committed, so the player never
				// steps onto a closed tile.
				playerNextPOS = playerPOS + (playerVel + playerVelL) * 2;

				//give npc enough room from outer limits of world for pathFinding
				if (playerNextPOS.X < 99320f && playerNextPOS.Z < 99320f && playerNextPOS.X > 2 && playerNextPOS.Z > 2)
				{
					// tileMapClosed is indexed [row, column] with the row from Z, and a non-zero
					// value means the tile can be walked on.
					if (world.tileMapClosed[(int)Math.Floor(playerNextPOS.Z / 166.7f), (int)Math.Floor(playerNextPOS.X / 166.7f)] != 0)
					{
						playerPOS += (playerVel + playerVelL) * 2;
					}
					else
					{
						//shimmer on all closed tiles
						if (world.tileMapClosed[(int)Math.Floor(playerNextPOS.Z / 166.7f), (int)Math.Floor(playerPOS.X / 166.7f)] != 0)
						{
							playerPOS.Z = playerNextPOS.Z;
						}

						if (world.tileMapClosed[(int)Math.Floor(playerPOS.Z / 166.7f), (int)Math.Floor(playerNextPOS.X / 166.7f)] != 0)
						{
							playerPOS.X = playerNextPOS.X;
						}
					}
				}
				else
				{
					//shimmer only if not in restricting bounds -> in world bounds
					if (playerNextPOS.Z < 99320f && playerNextPOS.Z > 2)
					{
						if (world.tileMapClosed[(int)Math.Floor(playerNextPOS.Z / 166.7f), (int)Math.Floor(playerPOS.X / 166.7f)] != 0)
						{
							playerPOS.Z = playerNextPOS.Z;
						}
					}

					if (playerNextPOS.X < 99320f && playerNextPOS.X > 2)
					{
						if (world.tileMapClosed[(int)Math.Floor(playerPOS.Z / 166.7f), (int)Math.Floor(playerNextPOS.X / 166.7f)] != 0)
						{
							playerPOS.X = playerNextPOS.X;
						}
					}
				}

				//Player position In TileMap
				playerTileMapPOS.X = (int)Math.Floor(playerPOS.Z / 166.7f);
				playerTileMapPOS.Y = (int)Math.Floor(playerPOS.X / 166.7f);

				// Calculate center point for the model in the scene
				Vector3 cameraCenterOfWorld = Vector3.Zero;
				cameraCenterOfWorld.X = playerPOS.X;
				cameraCenterOfWorld.Z = playerPOS.Z;

				cameraDistBehind = 600;
				
				cameraPOS.Y = cameraHeight.Y;

				// At characterSize 1 the eye sits 4800 units behind the player and 1400 up, and
				// the look-at point is 1600 ahead and 1600 up.
				cameraPOS = cameraCenterOfWorld - cameraCentered * cameraDistBehind * characterSize + cameraHeight * characterSize;
				cameraLookAtPOS = cameraCenterOfWorld + cameraCentered * cameraDistFront * characterSize + cameraLookAtHeight * characterSize;
				
				// playerSideVectorVel is the side unit vector times −50, so these points lie 5000
				// units to each side and 6400 units ahead (8 × 200 × 4). getRenderSlopes turns
				// them into slopes for world.Draw.
				playerVectorL = (playerPOS - playerSideVectorVel * 100 + cameraCentered * cameraDistFront * 4);
				playerVectorR = (playerPOS + playerSideVectorVel * 100 + cameraCentered * cameraDistFront * 4);

				getRenderSlopes();
			}
			else if (isSettingCallInNode)
			{
				// Stick Y moves the arrow along rows and stick X along columns, with the row axis
				// inverted so pushing up lowers the row index.
				callInArrowNextPOS.X -= controllerReaderMain.thumbLeftY * playerArrowSpeedMultiplier;
				callInArrowNextPOS.Y += controllerReaderMain.thumbLeftX * playerArrowSpeedMultiplier;

				//   first limit it so arrow doesn't go out of bounds
				//   then limit it with the bounds vars for the 4 paths
				//   then limit it so it doesn't go beyond the paths

				if (callInArrowNextPOS.X < 598f && callInArrowNextPOS.Y > 37f && callInArrowNextPOS.Y < 598f &&
					((callInArrowNextPOS.Y <= 328f && callInArrowNextPOS.X > 60f) || (callInArrowNextPOS.Y > 328f && callInArrowNextPOS.X > 22f)))
				{
					// The arrow position is accepted whole when the row is below 598 and the
					// column is between 37 and 598, with a lower row limit of 60 for columns up to
					// 328 and 22 beyond.
					callInArrowTilePOS.X = callInArrowNextPOS.X;
					callInArrowTilePOS.Y = callInArrowNextPOS.Y;
				}
				else
				{
					// Otherwise each axis is tested on its own. Example: arrow at (100, 300)
					// pushed to row 50 fails the limit of 60 for column 300, so Next.X snaps back
					// to 100; the unchanged column 300 passes and is kept.
					if ((callInArrowTilePOS.Y > 328f && callInArrowNextPOS.X > 22f) || (callInArrowTilePOS.Y <= 328f && callInArrowNextPOS.X > 60f))
					{
						if (callInArrowNextPOS.X < 598f)
						{
							callInArrowTilePOS.X = callInArrowNextPOS.X;
						}
						else
						{
							callInArrowNextPOS.X = callInArrowTilePOS.X;
						}
					}
					else
					{

						callInArrowNextPOS.X = callInArrowTilePOS.X;
					}

					if (callInArrowNextPOS.Y > 37f && callInArrowNextPOS.Y <= 328f && callInArrowTilePOS.X > 60f || callInArrowNextPOS.Y > 328f && callInArrowNextPOS.Y < 598f && callInArrowTilePOS.X > 22f)
					{
						callInArrowTilePOS.Y = callInArrowNextPOS.Y;
					}
					else
					{
						callInArrowNextPOS.Y = callInArrowTilePOS.Y;
					}
				}

				// A flag may be placed only on a tile valued 1 in tileMapClosed, and only while
				// fewer helpers exist than amtOfFlags.
				if (world.tileMapClosed[(int)callInArrowTilePOS.X, (int)callInArrowTilePOS.Y] == 1 && npcHelperGroup.Count < amtOfFlags)
				{
					//valid pos
					world.okToSetCallInNode = true;
				}
				else
				{
					//neutral pos
					world.okToSetCallInNode = false;
				}
				
				//center the camera over callInArrowTilePOS
				Vector3 temporaryCameraCenter = new Vector3(callInArrowTilePOS.Y * world.unitTileSize, 0, callInArrowTilePOS.X * world.unitTileSize);

				// The camera is centered over the arrow, with the column mapped to X and the row
				// to Z at unitTileSize, the reverse order of the tile index.
				cameraPOS = temporaryCameraCenter + cameraHeight;
				cameraLookAtPOS = temporaryCameraCenter + cameraLookAtHeight;
			}

			// Button A finish how and where you want the helper to launch
			if (controllerReaderMain.buttonA == 1)
			{
				// Confirming restores the follow camera, records the flag's world position, and
				// then spawns the helper. The add comes first so the flag and helper share an
				// index.
				if (world.okToSetCallInNode && isSettingCallInNode && npcHelperGroup.Count < amtOfFlags)
				{
					isSettingCallInNode = false;
					world.viewingMap = false;

					cameraHeight = new Vector3(0, 1400, 0);
					cameraLookAtHeight = new Vector3(0, 1600, 0);
					cameraDistBehind = 600;
					cameraDistFront = 200;

					listOfCallinNodesPOS.Add(new Vector3(callInArrowTilePOS.Y * world.unitTileSize, 0, callInArrowTilePOS.X * world.unitTileSize));
					soundBank.PlayCue("speech_ok");

					//a helper appears at the nearest roadblock of that position
					createNPCHelper(false);
				}
			}

			// Button B Cancel
			if (controllerReaderMain.buttonB == 1)
			{
				if (isSettingCallInNode)
				{
					// Cancel leaves the map without placing a flag and restores the same
					// follow-camera values that confirming does.
					isSettingCallInNode = false;
					world.viewingMap = false;

					cameraHeight = new Vector3(0, 1400, 0);
					cameraLookAtHeight = new Vector3(0, 1600, 0);
					cameraDistBehind = 600;
					cameraDistFront = 200;

					soundBank.PlayCue("interface_cancel");
				}
			}

			// Y button shows the map for placing a flag
			if (controllerReaderMain.buttonY == 1)
			{
				if (!isSettingCallInNode)
				{
					// The arrow starts on the player's tile. In map mode the arrow branch above
					// sets the camera directly, so the distances set here are not used until they
					// are restored.
					isSettingCallInNode = true;
					world.viewingMap = true;
					soundBank.PlayCue("interface_choosing");

					//start arrow at hero
					callInArrowTilePOS.X = callInArrowNextPOS.X = playerTileMapPOS.X;
					callInArrowTilePOS.Y = callInArrowNextPOS.Y = playerTileMapPOS.Y;

					// The small −0.5 Z offset on the look-at point keeps the view direction from
					// being exactly parallel to Vector3.Up, where Matrix.CreateLookAt has no
					// defined orientation.
					cameraHeight = new Vector3(0, 30000, 0);
					cameraLookAtHeight = new Vector3(0, 1500, -.5f);
					cameraDistBehind = 1;
					cameraDistFront = 1;
				}
			}

			// X to move arrow back to hero position
			if (controllerReaderMain.buttonX == 1)
			{
				// Snaps the arrow back to the player's tile without leaving map mode.
				if (isSettingCallInNode)
				{
					//place arrow back to hero
					callInArrowTilePOS.X = callInArrowNextPOS.X = playerTileMapPOS.X;
					callInArrowTilePOS.Y = callInArrowNextPOS.Y = playerTileMapPOS.Y;
				}
			}
		}

		/// <summary>
		/// Picks the gait from the left stick's magnitude: up to 0.1 is idle (0), up to 0.9 walks
		/// (10), up to 1.5 runs (30). Example: (0.6, 0.6) has magnitude 0.85 and walks; (0.7, 0.7)
		/// has 0.99 and runs. A magnitude above 1.5 leaves the previous gait.
		/// </summary>
		private void getHeroCycle()
		{
			if (Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) >= 0
				&& Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) <= .1)
			{
				whichHeroCycle = 0;
				heroSpeedMultiplier = 0;
			}
			else if (Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) > .1 && Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) <= .9)
			{
				whichHeroCycle = 1;
				heroSpeedMultiplier = 10;
			}
			else if (Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) > .9 && Math.Sqrt(Math.Pow(controllerReaderMain.thumbLeftX, 2) + Math.Pow(controllerReaderMain.thumbLeftY, 2)) <= 1.5)
			{
				whichHeroCycle = 2;
				heroSpeedMultiplier = 30;
			}
		}
		
		/// <summary>
		/// Faces the model along the stick relative to the camera rotation, and keeps the last
		/// facing while idle. Example: stick (1, 0) gives 0 − π/2, so the facing is control − π/2;
		/// stick (−1, 0) gives control + π/2; stick (0, 1) gives π/4 − π/2 + π/4, which equals the
		/// control rotation.
		/// </summary>
		private void getplayerROT()
		{
			if (whichHeroCycle != 0)
			{
				if (controllerReaderMain.thumbLeftX < 0)
				{
					playerROT = (float)(Math.Atan(controllerReaderMain.thumbLeftY / controllerReaderMain.thumbLeftX) + (Math.PI / 2) + playerControlROT);
				}
				else if (controllerReaderMain.thumbLeftX > 0)
				{
					playerROT = (float)(Math.Atan(controllerReaderMain.thumbLeftY / controllerReaderMain.thumbLeftX) - (Math.PI / 2) + playerControlROT);
				}
				else if (controllerReaderMain.thumbLeftX == 0)
				{
					if (controllerReaderMain.thumbLeftY > 0)
					{
						playerROT = (float)(Math.Atan(1) - (Math.PI / 2) + playerControlROT + (Math.PI / 4));
					}
					else if (controllerReaderMain.thumbLeftY < 0)
					{
						playerROT = (float)(Math.Atan(-1) - (Math.PI) + playerControlROT + (Math.PI / 4));
					}
				}
			}
		}

		/// <summary>
		/// Recomputes the player's tile from the position after this Update's move. Outside map
		/// mode it keeps the arrow on that tile, which is why pressing Y starts the arrow at the
		/// player.
		/// </summary>
		private void getTileMapPOS()
		{
			playerTileMapPOS.X = (int)Math.Floor(playerPOS.Z / 166.7f);
			playerTileMapPOS.Y = (int)Math.Floor(playerPOS.X / 166.7f);

			if (!isSettingCallInNode)
			{
				//keep arrow at hero
				callInArrowTilePOS.X = callInArrowNextPOS.X = playerTileMapPOS.X;
				callInArrowTilePOS.Y = callInArrowNextPOS.Y = playerTileMapPOS.Y;
			}
		}
		
		/// <summary>
		/// Sets the height to 0 on ground tiles and 60 on raised sidewalk tiles. Any other tile
		/// value leaves the height unchanged. Enemies and helpers are given heights from their own
		/// tiles the same way.
		/// </summary>
		private void getSidewalkElevation()
		{
			// establish sidewalk elevation
			if (world.tileMapSidewalk[(int)playerTileMapPOS.X, (int)playerTileMapPOS.Y] == world.tileMapSidewalk_ground)
			{
				playerPOS.Y = 0;
			}
			else if (world.tileMapSidewalk[(int)playerTileMapPOS.X, (int)playerTileMapPOS.Y] == world.tileMapSidewalk_raised)
			{
				playerPOS.Y = 60;
			}

			if (npcEnemyGroup.Count > 0)
			{
				for (int i = 0; i < npcEnemyGroup.Count; i++)
				{
					if (world.tileMapSidewalk[(int)npcEnemyGroup[i].npcTileMapPOS.X, (int)npcEnemyGroup[i].npcTileMapPOS.Y] == world.tileMapSidewalk_ground)
					{
						npcEnemyGroup[i].npcPOS.Y = 0;
					}
					else if (world.tileMapSidewalk[(int)npcEnemyGroup[i].npcTileMapPOS.X, (int)npcEnemyGroup[i].npcTileMapPOS.Y] == world.tileMapSidewalk_raised)
					{
						npcEnemyGroup[i].npcPOS.Y = 60;
					}
				}
			}
			
			if (npcHelperGroup.Count > 0)
			{
				for (int i = 0; i < npcHelperGroup.Count; i++)
				{
					if (world.tileMapSidewalk[(int)npcHelperGroup[i].npcTileMapPOS.X, (int)npcHelperGroup[i].npcTileMapPOS.Y] == world.tileMapSidewalk_ground)
					{
						npcHelperGroup[i].npcPOS.Y = 0;
					}
					else if (world.tileMapSidewalk[(int)npcHelperGroup[i].npcTileMapPOS.X, (int)npcHelperGroup[i].npcTileMapPOS.Y] == world.tileMapSidewalk_raised)
					{
						npcHelperGroup[i].npcPOS.Y = 60;
					}
				}
			}
		}

		/// <summary>
		/// Each slope is the X change over the Z change from the player to a side point. When the Z
		/// change is 0, the previous slope is kept instead of dividing by zero.
		/// </summary>
		private void getRenderSlopes()
		{
			slopeLNum = playerPOS.X - playerVectorL.X;
			slopeLDem = playerPOS.Z - playerVectorL.Z;
			slopeRNum = playerPOS.X - playerVectorR.X;
			slopeRDem = playerPOS.Z - playerVectorR.Z;

			if (slopeLDem != 0)
			{
				playerVectorSlopeL = slopeLNum / slopeLDem;
			}
			if (slopeRDem != 0)
			{
				playerVectorSlopeR = slopeRNum / slopeRDem;
			}
		}

		/// <summary>
		/// Draws in this order: world, enemies, flags, helpers or their markers, the player or the
		/// player marker with the flag counter, then world overlays. Overlays come last so they sit
		/// over everything else.
		/// </summary>
		public void Draw(GraphicsDeviceManager graphics)
		{
			// The screen is cleared to black only when the world reports sState 5 and is not
			// sliding in or out.
			if (world.sState == 5 && !world.isSlidingIn && !world.isSlidingOut)
			{
				graphics.GraphicsDevice.Clear(Color.Black);
			}
			else
			{
				graphics.GraphicsDevice.Clear(Color.White);
			}

			// The map-marker and flag-counter draws switch depth testing off, so depth is reset
			// here at the start of each frame before the world is drawn.
			graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
			
			world.Draw(playerPOS, playerVectorSlopeL, playerVectorSlopeR, graphics);
			
			// Enemies are hidden in map mode and until the intro stage reaches 5.
			if (npcEnemyGroup.Count > 0 && !isSettingCallInNode && showState >= 5 )
			{
				for (int i = 0; i < npcEnemyGroup.Count; i++)
				{
					npcEnemyGroup[i].Draw(graphics);
				}
			}
			
			if (listOfCallinNodesPOS.Count >= 1)
			{
				for (int i = 0; i < listOfCallinNodesPOS.Count; i++)
				{
					drawCallinNodeFlag(listOfCallinNodesPOS[i], graphics);
				}
			}

			if (npcHelperGroup.Count > 0)
			{
				for (int i = 0; i < npcHelperGroup.Count; i++)
				{
					// In map mode a helper is drawn as a marker at its world position instead of
					// its model.
					if (!isSettingCallInNode)
					{
						npcHelperGroup[i].Draw(graphics);
					}
					else if (isSettingCallInNode)
					{
						drawMapMarker_helper(npcHelperGroup[i].npcPOS, graphics);
					}
				}
			}
			
			if (!isSettingCallInNode)
			{
				player.Draw(graphics);
			}
			else if (isSettingCallInNode)
			{
				drawMapMarker_player(graphics);
				drawFlagCounter(graphics);
			}
			
			world.DrawOverlays(playerPOS, graphics);
		}

		/// <summary>
		/// Draws one flag model at a world position, setting up each BasicEffect with flat white
		/// diffuse, no specular, 0.3 ambient and two directional lights. It keeps whatever depth
		/// state is current.
		/// </summary>
		void drawCallinNodeFlag(Vector3 callInNodeFlagPOS, GraphicsDeviceManager graphics)
		{
			// Copy any parent transforms. CallinNodeFlag
			float aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / ((float)graphics.GraphicsDevice.Viewport.Height);
			Matrix[] transforms_callinNodeFlag = new Matrix[callinNodeFlag.Bones.Count];
			callinNodeFlag.CopyAbsoluteBoneTransformsTo(transforms_callinNodeFlag);

			foreach (ModelMesh mesh in callinNodeFlag.Meshes)
			{
				foreach (BasicEffect effect in mesh.Effects)
				{
					effect.Alpha = 1.0f;

					// use diffuse color
					effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
					effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
					effect.SpecularPower = (0.0f);
					effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);

					effect.DirectionalLight0.Enabled = true;                        //Use the directional light model
					effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);   //Color of the diffuse light
					effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));  //Direction of the light

					//Add more light sources
					effect.DirectionalLight1.Enabled = true;
					effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
					effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

					effect.LightingEnabled = true;																	//Use the light model
					// The bone transform is applied first, then a Y rotation of 0, which changes
					// nothing, then the move to the flag position.
					effect.World = transforms_callinNodeFlag[mesh.ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(callInNodeFlagPOS);
					effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);						//Determine what part of the scene to show
					// A 45° field of view with near and far planes at 1 and 500000, wide enough to
					// cover the 30000-unit map camera height.
					effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
				}
				mesh.Draw();
			}
		}

		void drawMapMarker_helper(Vector3 mapMarkerHelperPOS, GraphicsDeviceManager graphics)
		{
			// Depth testing is off, so the marker shows over buildings when seen from the map
			// camera.
			graphics.GraphicsDevice.DepthStencilState = DepthStencilState.None;

			// Copy any parent transforms.
			float aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / ((float)graphics.GraphicsDevice.Viewport.Height);
			Matrix[] transforms_mapMarkerHelper = new Matrix[mapMarkerHelper.Bones.Count];
			mapMarkerHelper.CopyAbsoluteBoneTransformsTo(transforms_mapMarkerHelper);

			foreach (ModelMesh mesh in mapMarkerHelper.Meshes)
			{
				foreach (BasicEffect effect in mesh.Effects)
				{
					effect.Alpha = 1.0f;

					// use diffuse color
					effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
					effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
					effect.SpecularPower = (0.0f);
					effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);

					effect.DirectionalLight0.Enabled = true;                        //Use the directional light model
					effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);   //Color of the diffuse light
					effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));  //Direction of the light

					//Add more light sources
					effect.DirectionalLight1.Enabled = true;
					effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
					effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

					effect.LightingEnabled = true;																	//Use the light model
					effect.World = transforms_mapMarkerHelper[mesh.ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(mapMarkerHelperPOS);
					effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);						//Determine what part of the scene to show
					effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
				}
				mesh.Draw();
			}
		}

		void drawMapMarker_player(GraphicsDeviceManager graphics)
		{
			graphics.GraphicsDevice.DepthStencilState = DepthStencilState.None;

			// Copy any parent transforms.
			float aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / ((float)graphics.GraphicsDevice.Viewport.Height);
			Matrix[] transforms_mapMarkerPlayer = new Matrix[mapMarkerPlayer.Bones.Count];
			mapMarkerPlayer.CopyAbsoluteBoneTransformsTo(transforms_mapMarkerPlayer);

			foreach (ModelMesh mesh in mapMarkerPlayer.Meshes)
			{
				foreach (BasicEffect effect in mesh.Effects)
				{
					effect.Alpha = 1.0f;

					// use diffuse color
					effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
					effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
					effect.SpecularPower = (0.0f);
					// A full white ambient light lights the marker evenly from every side.
					effect.AmbientLightColor = new Vector3(1f, 1f, 1f);
					effect.LightingEnabled = true;
					effect.World = transforms_mapMarkerPlayer[mesh.ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(playerPOS);
					effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);						//Determine what part of the scene to show
					effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
				}
				mesh.Draw();
			}
		}

		/// <summary>
		/// Draws amtOfFlags slots in a row, centered on the arrow's column, 5000 units along Z from
		/// the arrow's row. Example with 3 flags: width 3 × 2000 + 2 × 400 = 6800, base = center −
		/// 3400, and the slot centers fall at center − 2400, center and center + 2400.
		/// </summary>
		void drawFlagCounter(GraphicsDeviceManager graphics)
		{
			graphics.GraphicsDevice.DepthStencilState = DepthStencilState.None;

			// Copy any parent transforms.
			float aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / ((float)graphics.GraphicsDevice.Viewport.Height);

			float flagCounterSize = 2000f;
			float flagSpaces = 400f;
			float flagXFrontBase = callInArrowTilePOS.Y * world.unitTileSize - ((flagCounterSize * amtOfFlags) + (flagSpaces * (amtOfFlags - 1))) / 2;
			Vector3 flagCounterPOS = Vector3.Zero;
			flagCounterPOS.Z = callInArrowTilePOS.X * world.unitTileSize + 5000;

			for (int i = 0; i < amtOfFlags; i++)
			{
				flagCounterPOS.X = flagXFrontBase + flagCounterSize / 2 + (flagCounterSize + flagSpaces) * i;

				Matrix[] transforms_flagCounter_empty = new Matrix[flagCounter_empty.Bones.Count];
				flagCounter_empty.CopyAbsoluteBoneTransformsTo(transforms_flagCounter_empty);

				foreach (ModelMesh mesh in flagCounter_empty.Meshes)
				{
					foreach (BasicEffect effect in mesh.Effects)
					{
						effect.Alpha = 1.0f;

						// use diffuse color
						effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
						effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
						effect.SpecularPower = (0.0f);
						effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);

						effect.DirectionalLight0.Enabled = true;                        //Use the directional light model
						effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);   //Color of the diffuse light
						effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));  //Direction of the light

						//Add more light sources
						effect.DirectionalLight1.Enabled = true;
						effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
						effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

						effect.LightingEnabled = true;																	//Use the light model
						effect.World = transforms_flagCounter_empty[mesh.ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(flagCounterPOS);
						effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);						//Determine what part of the scene to show
						effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
					}
					mesh.Draw();
				}

				// Slots from the current helper count onward get a green overlay, so green slots
				// show the flags still available. For example, 3 flags with 1 helper gives green
				// at slots 1 and 2.
				if (i >= npcHelperGroup.Count)
				{
					Matrix[] transforms_flagCounter_usable = new Matrix[flagCounter_usable.Bones.Count];
					flagCounter_usable.CopyAbsoluteBoneTransformsTo(transforms_flagCounter_usable);

					foreach (ModelMesh mesh in flagCounter_usable.Meshes)
					{
						foreach (BasicEffect effect in mesh.Effects)
						{
							effect.Alpha = 1.0f;

							// use diffuse color
							effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
							effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
							effect.SpecularPower = (0.0f);
							effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);

							effect.DirectionalLight0.Enabled = true;                        //Use the directional light model
							effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);   //Color of the diffuse light
							effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));  //Direction of the light

							//Add more light sources
							effect.DirectionalLight1.Enabled = true;
							effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
							effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

							effect.LightingEnabled = true;																	//Use the light model
							effect.World = transforms_flagCounter_usable[mesh.ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(flagCounterPOS);
							effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);						//Determine what part of the scene to show
							effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
						}
						mesh.Draw();
					}
				}
			}
		}

		/// <summary>
		/// Draws the vNode model at the two side points from controls (playerVectorL and
		/// playerVectorR), the same points getRenderSlopes uses, with depth testing off.
		/// </summary>
		void drawVectorNodes(GraphicsDeviceManager graphics)
		{
			graphics.GraphicsDevice.DepthStencilState = DepthStencilState.None;

			// Copy any parent transforms.
			float aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / ((float)graphics.GraphicsDevice.Viewport.Height);
			Matrix[] transforms_vNode_L = new Matrix[vNode.Bones.Count];
			vNode.CopyAbsoluteBoneTransformsTo(transforms_vNode_L);

			foreach (ModelMesh mesh in vNode.Meshes)
			{
				foreach (BasicEffect effect in mesh.Effects)
				{
					effect.Alpha = 1.0f;

					// use diffuse color
					effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
					effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
					effect.SpecularPower = (0.0f);
					effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);

					effect.DirectionalLight0.Enabled = true;                        //Use the directional light model
					effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);   //Color of the diffuse light
					effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));  //Direction of the light

					//Add more light sources
					effect.DirectionalLight1.Enabled = true;
					effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
					effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

					effect.LightingEnabled = true;																	//Use the light model
					effect.World = transforms_vNode_L[mesh.ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(playerVectorL);
					effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);						//Determine what part of the scene to show
					effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
				}
				mesh.Draw();
			}

			Matrix[] transforms_vNode_R = new Matrix[vNode.Bones.Count];
			vNode.CopyAbsoluteBoneTransformsTo(transforms_vNode_R);

			foreach (ModelMesh mesh in vNode.Meshes)
			{
				foreach (BasicEffect effect in mesh.Effects)
				{
					effect.Alpha = 1.0f;

					// use diffuse color
					effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
					effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
					effect.SpecularPower = (0.0f);
					effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);

					effect.DirectionalLight0.Enabled = true;                        //Use the directional light model
					effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);   //Color of the diffuse light
					effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));  //Direction of the light

					//Add more light sources
					effect.DirectionalLight1.Enabled = true;
					effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
					effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

					effect.LightingEnabled = true;																	//Use the light model
					effect.World = transforms_vNode_R[mesh.ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(playerVectorR);
					effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);						//Determine what part of the scene to show
					effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
				}
				mesh.Draw();
			}
		}
	}
}
