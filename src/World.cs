/*
 * Declares the state that the World partial class keeps, as fields only. It holds three integer
 * tile grids with their walk and ground codes, and public flags for map viewing, building entry,
 * detonation and controller vibration. It also holds lists of building grid rows and columns and
 * of sewer and road-block nodes. There are intro slide flags, frame and blink counters, camera and
 * call-node positions, and Model fields for the call-node markers, the exit arrows, the dome, the
 * ground and e_inaB. Thirty buildings each get the same seven fields: a model, an AnimationPlayer,
 * a clip, SkinningData, a position, and being-detonated and removed flags.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;

namespace Chalked
{
    partial class World
    {  // The aspect ratio determines how to scale 3d to 2d projection.
        private float aspectRatio;

        /// <summary>
        /// Public and null until assigned. In XNA a BasicEffect also carries the World, View and
        /// Projection matrices, so every draw that shares this one sees whichever matrices were set
        /// last.
        /// </summary>
        public BasicEffect effect; //contains scene wide settings like lighting

        /// <summary>
        /// All five public flags start false, the C# default for bool fields, and stay so until
        /// something assigns them.
        /// </summary>
        public bool okToSetCallInNode;
        public bool controllerIsVibrating;
        public bool viewingMap;
        public bool ableToEnterBuilding;
        public bool ableToDetonateBuilding;

        /// <summary>
        /// C# fills a new int[,] with 0, which is the unwalkable code, so a tile stays blocked
        /// unless a walkable value is written into it after the array is created.
        /// </summary>
        public int[,] tileMap; // default unwalkable 0. Habitable tile = 10;
        /// <summary>
        /// Also zero-filled on creation, so a freshly made grid has no closed cells until 1s are
        /// written into it.
        /// </summary>
        public int[,] tileMapClosed; // "1" determines what is closed (unwalkable) for generating nodes.
        /// <summary>
        /// The ground code 8 named here is also held as a plain value in tileMapSidewalk_ground
        /// below. Nothing links the two, so they must be kept equal by hand.
        /// </summary>
        public int[,] tileMapSidewalk; // default to 0. Tile that is ground sidewalk = 11. Ground = 8.

        public float unitTileSize;

        /// <summary>
        /// All four lists are null until created. buildingsDestroyed and buildingVibrationList are
        /// not tied to the private per-building _beingDetonated and _removed flags below, so an
        /// entry here and a building's own flag agree only if both are updated together.
        /// </summary>
        public List<bool> buildingsDestroyed;
        public List<bool> buildingVibrationList;
        /// <summary>
        /// Rows and columns sit in two separate lists. Any pairing of a row with a column depends
        /// on keeping both lists the same length and adding and removing at matching indices.
        /// </summary>
        public List<int> buildingListRows;
        public List<int> buildingListCols;

        /// <summary>
        /// Both node lists are null until created. Vector2 stores floats, so a value taken from
        /// here has to be cast back to int before it can index the int[,] tile maps.
        /// </summary>
        public List<Vector2> sewerNodeList;
        public List<Vector2> roadBlockNodeList;

        /// <summary>
        /// Must match the blocked code that every reader of tileMap and tileMapClosed tests for (0);
        /// any other value makes walls, water and buildings walkable.
        /// </summary>
        public int tileMapNode_unwalkable = 0;
        /// <summary>
        /// A public field rather than a const, so a write at run time changes which code counts as
        /// ground for every reader that compares against it.
        /// </summary>
        public int tileMapSidewalk_ground = 8; // 11 for sidewalk
        /// <summary>
        /// isSlidingIn, isSlidingOut and isDoneSlidingOut start false and sState starts at 0, so no
        /// slide is marked as running until they are set.
        /// </summary>
        public bool isSlidingIn;
        public bool isSlidingOut;
        public bool isDoneSlidingOut;
        public int sState;
        /// <summary>
        /// Private, so only World code can change the 0.3f step, and no unit is attached to it
        /// here.
        /// </summary>
        private float slideSpeedIntro = 0.3f; // how fast models move in and out in intro
        public float enterBuildingNodeROT; // remember models rotation for toggling back and forth

        /// <summary>
        /// The frame and blink counters and their limits all start at 0, so each limit holds no
        /// meaningful bound until it is assigned.
        /// </summary>
        private int delayFrameCount;
        private int delayFrameCountMax;
        private int blinkCallnodeButton;
        private int blinkCounter;
        private int blinkCounterMax;

        /// <summary>
        /// Set at declaration. skyDomePOS is given (0,0,0), the same value an unset Vector3 field
        /// gets, so its initializer changes nothing.
        /// </summary>
        private Vector3 inaBPOS = new Vector3(341, -342, -235);
        private Vector3 skyDomePOS = new Vector3(0, 0, 0);
        /// <summary>
        /// No initializer, so it starts at (0,0,0). It then differs from environmentGroundOutPOS by
        /// 3700 along Y only, with X and Z both 0.
        /// </summary>
        private Vector3 environmentGroundPOS;
        private Vector3 environmentGroundOutPOS = new Vector3(0, -3700, 0);

        /// <summary>
        /// XNA Model references for the call-node and exit-arrow markers, each null until loaded.
        /// Unlike the buildings below, they have no animation fields of their own.
        /// </summary>
        private Model callNodeCircle;
        private Model callNodeCircleShade;
        private Model callNodeButton;
        private Model callNodeX;
        private Model callNodeXShade;
        private Model enterBuildingNode;
        private Model detonateBuildingNode;
        private Model exitArrowShade;
        private Model exitArrow;
        private Model exitArrowBtn;

        /// <summary>
        /// Environment models, null until loaded. Their positions are kept in the separate vector
        /// fields above, not alongside the models.
        /// </summary>
        private Model e_dome;
        private Model e_inaB;
        private Model e_ground;

        /// <summary>
        /// All three start at (0,0,0). Matrix.CreateLookAt gives no usable view when the camera and
        /// look-at points are equal, so both need distinct values before a view matrix is built
        /// from them.
        /// </summary>
        private Vector3 callNodePOS;
        private Vector3 cameraPOS;
        private Vector3 cameraLookAtPOS;

        /// <summary>
        /// An XACT sound bank from XNA Audio, which plays cues by name. It stays null until
        /// assigned, so it must be set before any cue is requested.
        /// </summary>
        private SoundBank soundBank;

        // BUILDINGS //
        // Apartment
        private Model buildingApartments;
        /// <summary>
        /// Each building's AnimationPlayer, clip and SkinningData work together in the SkinnedModel
        /// library: the player is built from the skinning data and then plays a clip, producing the
        /// bone transforms for skinned drawing.
        /// </summary>
        private AnimationPlayer buildingApartments_ap;
        private AnimationClip buildingApartments_ac;
        /// <summary>
        /// Holds the skeleton and clips read from the model. The player and clip above are null
        /// until they are created from it.
        /// </summary>
        private SkinningData buildingApartments_sd;
        /// <summary>
        /// An unset position is (0,0,0), so an unplaced building would sit at the origin.
        /// </summary>
        private Vector3 buildingApartments_POS;
        /// <summary>
        /// The two flags start false, so each building begins neither detonating nor removed. They
        /// are separate from the public buildingsDestroyed list.
        /// </summary>
        private bool buildingApartments_beingDetonated;
        private bool buildingApartments_removed;

        // Arcade
        private Model buildingArcade;
        private AnimationPlayer buildingArcade_ap;
        private AnimationClip buildingArcade_ac;
        private SkinningData buildingArcade_sd;
        private Vector3 buildingArcade_POS;
        private bool buildingArcade_beingDetonated;
        private bool buildingArcade_removed;

        // Art Supplies
        private Model buildingArtSupplies;
        private AnimationPlayer buildingArtSupplies_ap;
        private AnimationClip buildingArtSupplies_ac;
        private SkinningData buildingArtSupplies_sd;
        private Vector3 buildingArtSupplies_POS;
        private bool buildingArtSupplies_beingDetonated;
        private bool buildingArtSupplies_removed;

        // Bakery
        private Model buildingBakery;
        private AnimationPlayer buildingBakery_ap;
        private AnimationClip buildingBakery_ac;
        private SkinningData buildingBakery_sd;
        private Vector3 buildingBakery_POS;
        private bool buildingBakery_beingDetonated;
        private bool buildingBakery_removed;

        // Book Store
        private Model buildingBookStore;
        private AnimationPlayer buildingBookStore_ap;
        private AnimationClip buildingBookStore_ac;
        private SkinningData buildingBookStore_sd;
        private Vector3 buildingBookStore_POS;
        private bool buildingBookStore_beingDetonated;
        private bool buildingBookStore_removed;

        // Burger Place
        private Model buildingBurgerPlace;
        private AnimationPlayer buildingBurgerPlace_ap;
        private AnimationClip buildingBurgerPlace_ac;
        private SkinningData buildingBurgerPlace_sd;
        private Vector3 buildingBurgerPlace_POS;
        private bool buildingBurgerPlace_beingDetonated;
        private bool buildingBurgerPlace_removed;

        // Chinese Food
        private Model buildingChineseFood;
        private AnimationPlayer buildingChineseFood_ap;
        private AnimationClip buildingChineseFood_ac;
        private SkinningData buildingChineseFood_sd;
        private Vector3 buildingChineseFood_POS;
        private bool buildingChineseFood_beingDetonated;
        private bool buildingChineseFood_removed;

        // Coffeeshop
        private Model buildingCoffeeShop;
        private AnimationPlayer buildingCoffeeShop_ap;
        private AnimationClip buildingCoffeeShop_ac;
        private SkinningData buildingCoffeeShop_sd;
        private Vector3 buildingCoffeeShop_POS;
        private bool buildingCoffeeShop_beingDetonated;
        private bool buildingCoffeeShop_removed;

        // Comics
        private Model buildingComics;
        private AnimationPlayer buildingComics_ap;
        private AnimationClip buildingComics_ac;
        private SkinningData buildingComics_sd;
        private Vector3 buildingComics_POS;
        private bool buildingComics_beingDetonated;
        private bool buildingComics_removed;

        // Computer Store
        private Model buildingComputerStore;
        private AnimationPlayer buildingComputerStore_ap;
        private AnimationClip buildingComputerStore_ac;
        private SkinningData buildingComputerStore_sd;
        private Vector3 buildingComputerStore_POS;
        private bool buildingComputerStore_beingDetonated;
        private bool buildingComputerStore_removed;

        // Construction
        private Model buildingConstruction;
        private AnimationPlayer buildingConstruction_ap;
        private AnimationClip buildingConstruction_ac;
        private SkinningData buildingConstruction_sd;
        private Vector3 buildingConstruction_POS;
        private bool buildingConstruction_beingDetonated;
        private bool buildingConstruction_removed;

        // Convenience Store
        private Model buildingConvenienceStore;
        private AnimationPlayer buildingConvenienceStore_ap;
        private AnimationClip buildingConvenienceStore_ac;
        private SkinningData buildingConvenienceStore_sd;
        private Vector3 buildingConvenienceStore_POS;
        private bool buildingConvenienceStore_beingDetonated;
        private bool buildingConvenienceStore_removed;

        // Dollar Store
        private Model buildingDollarStore;
        private AnimationPlayer buildingDollarStore_ap;
        private AnimationClip buildingDollarStore_ac;
        private SkinningData buildingDollarStore_sd;
        private Vector3 buildingDollarStore_POS;
        private bool buildingDollarStore_beingDetonated;
        private bool buildingDollarStore_removed;

        // Electronic Components
        private Model buildingElectronicComponents;
        /// <summary>
        /// Same seven-field pattern as every other building. Misspelling one field of a group
        /// splits that building's state across two names without any error from the compiler.
        /// </summary>
        private AnimationPlayer buildingElectronicComponents_ap;
        private AnimationClip buildingElectronicComponents_ac;
        private SkinningData buildingElectronicComponents_sd;
        private Vector3 buildingElectronicComponents_POS;
        private bool buildingElectronicComponents_beingDetonated;
        private bool buildingElectronicComponents_removed;

        // Flower Shop
        private Model buildingFlowerShop;
        private AnimationPlayer buildingFlowerShop_ap;
        private AnimationClip buildingFlowerShop_ac;
        private SkinningData buildingFlowerShop_sd;
        private Vector3 buildingFlowerShop_POS;
        private bool buildingFlowerShop_beingDetonated;
        private bool buildingFlowerShop_removed;

        // Gallery
        private Model buildingGallery;
        private AnimationPlayer buildingGallery_ap;
        private AnimationClip buildingGallery_ac;
        private SkinningData buildingGallery_sd;
        private Vector3 buildingGallery_POS;
        private bool buildingGallery_beingDetonated;
        private bool buildingGallery_removed;

        // Glasses Store
        private Model buildingGlassesStore;
        private AnimationPlayer buildingGlassesStore_ap;
        private AnimationClip buildingGlassesStore_ac;
        private SkinningData buildingGlassesStore_sd;
        private Vector3 buildingGlassesStore_POS;
        private bool buildingGlassesStore_beingDetonated;
        private bool buildingGlassesStore_removed;

        // Grocery Store
        private Model buildingGroceryStore;
        private AnimationPlayer buildingGroceryStore_ap;
        private AnimationClip buildingGroceryStore_ac;
        private SkinningData buildingGroceryStore_sd;
        private Vector3 buildingGroceryStore_POS;
        private bool buildingGroceryStore_beingDetonated;
        private bool buildingGroceryStore_removed;

        // Hat Store
        private Model buildingHatStore;
        private AnimationPlayer buildingHatStore_ap;
        private AnimationClip buildingHatStore_ac;
        private SkinningData buildingHatStore_sd;
        private Vector3 buildingHatStore_POS;
        private bool buildingHatStore_beingDetonated;
        private bool buildingHatStore_removed;

        // Hobby Store
        private Model buildingHobbyStore;
        private AnimationPlayer buildingHobbyStore_ap;
        private AnimationClip buildingHobbyStore_ac;
        private SkinningData buildingHobbyStore_sd;
        private Vector3 buildingHobbyStore_POS;
        private bool buildingHobbyStore_beingDetonated;
        private bool buildingHobbyStore_removed;

        // Import Toys
        private Model buildingImportToys;
        private AnimationPlayer buildingImportToys_ap;
        private AnimationClip buildingImportToys_ac;
        private SkinningData buildingImportToys_sd;
        private Vector3 buildingImportToys_POS;
        private bool buildingImportToys_beingDetonated;
        private bool buildingImportToys_removed;

        // Old Book Store
        private Model buildingOldBookStore;
        private AnimationPlayer buildingOldBookStore_ap;
        private AnimationClip buildingOldBookStore_ac;
        private SkinningData buildingOldBookStore_sd;
        private Vector3 buildingOldBookStore_POS;
        private bool buildingOldBookStore_beingDetonated;
        private bool buildingOldBookStore_removed;

        // Old Shop
        private Model buildingOldShop;
        private AnimationPlayer buildingOldShop_ap;
        private AnimationClip buildingOldShop_ac;
        private SkinningData buildingOldShop_sd;
        private Vector3 buildingOldShop_POS;
        private bool buildingOldShop_beingDetonated;
        private bool buildingOldShop_removed;

        // Pizza Shop
        private Model buildingPizzaShop;
        private AnimationPlayer buildingPizzaShop_ap;
        private AnimationClip buildingPizzaShop_ac;
        private SkinningData buildingPizzaShop_sd;
        private Vector3 buildingPizzaShop_POS;
        private bool buildingPizzaShop_beingDetonated;
        private bool buildingPizzaShop_removed;

        // Printing Store
        private Model buildingPrintingStore;
        /// <summary>
        /// Fields are grouped by building, not by kind, so handling every building's player or flag
        /// means naming each group's field one by one.
        /// </summary>
        private AnimationPlayer buildingPrintingStore_ap;
        private AnimationClip buildingPrintingStore_ac;
        private SkinningData buildingPrintingStore_sd;
        private Vector3 buildingPrintingStore_POS;
        private bool buildingPrintingStore_beingDetonated;
        private bool buildingPrintingStore_removed;

        // Record Store
        private Model buildingRecordStore;
        private AnimationPlayer buildingRecordStore_ap;
        private AnimationClip buildingRecordStore_ac;
        private SkinningData buildingRecordStore_sd;
        private Vector3 buildingRecordStore_POS;
        private bool buildingRecordStore_beingDetonated;
        private bool buildingRecordStore_removed;

        // Rental Store
        private Model buildingRentalStore;
        private AnimationPlayer buildingRentalStore_ap;
        private AnimationClip buildingRentalStore_ac;
        private SkinningData buildingRentalStore_sd;
        private Vector3 buildingRentalStore_POS;
        private bool buildingRentalStore_beingDetonated;
        private bool buildingRentalStore_removed;

        // Small Office
        private Model buildingSmallOffice;
        private AnimationPlayer buildingSmallOffice_ap;
        private AnimationClip buildingSmallOffice_ac;
        private SkinningData buildingSmallOffice_sd;
        private Vector3 buildingSmallOffice_POS;
        private bool buildingSmallOffice_beingDetonated;
        private bool buildingSmallOffice_removed;

        // Video Games
        private Model buildingVideoGames;
        private AnimationPlayer buildingVideoGames_ap;
        private AnimationClip buildingVideoGames_ac;
        private SkinningData buildingVideoGames_sd;
        private Vector3 buildingVideoGames_POS;
        private bool buildingVideoGames_beingDetonated;
        private bool buildingVideoGames_removed;

        // Yarn Store
        private Model buildingYarnStore;
        /// <summary>
        /// Yarn Store is the last of the 30 groups. Adding a building means adding all seven
        /// fields, because no collection gathers them.
        /// </summary>
        private AnimationPlayer buildingYarnStore_ap;
        private AnimationClip buildingYarnStore_ac;
        private SkinningData buildingYarnStore_sd;
        private Vector3 buildingYarnStore_POS;
        private bool buildingYarnStore_beingDetonated;
        private bool buildingYarnStore_removed;
    }
}
