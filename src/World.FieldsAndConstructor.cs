/*
 * Holds the fixed layout of the city grid and builds the World's starting state. The fields set
 * the sizes of two grids and the integer codes for tile nodes. For each named building they give a
 * private centre row and column, public top, bottom, right and left outline edges, and two or
 * three doorway row and column pairs. Every doorway lies on one of its own outline edges, as
 * Apartments door1Row 372 matches buildingApartments_top 372. The constructor configures one
 * BasicEffect, resets lists, flags and counters, loads content, then runs the tile-map setup
 * passes in a fixed order.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;

namespace Chalked
{
    partial class World
    {
       #region FIELDS

        public int genericSwitch = 1;                // General Switch Point.

        // Setup tileMap to Rows and Columns.
        public int tileMapRowsMax = 600;
        /// <summary>
        /// The tile grid is 600 by 600 cells, and every building row and column below falls inside
        /// it; the largest is 542, the Printing Store's right edge.
        /// </summary>
        public int tileMapColsMax = 600;
        // Setup unitMap to Rows and Columns.
        public int unitMapRowsMax = 100020;
        /// <summary>
        /// The unit grid is much finer than the tile grid, and the constructor divides these sizes
        /// to get how many units one tile spans.
        /// </summary>
        public int unitMapColsMax = 100020;

        // tileMap Node Codes.
        public int tileMapNode_building = 3;
        /// <summary>
        /// Each node code is a distinct integer written into tile cells by the setup passes. 3
        /// marks buildings, 2 safe points, 1 walkable ground and 8 removals, so a cell holds one of
        /// these codes at a time.
        /// </summary>
        public int tileMapNode_safePoint = 2;
        /// <summary>
        /// Walkable is 1, which also equals tileMapSidewalk_raised below. A check that compares
        /// only the value cannot tell the two apart, whichever grid it reads.
        /// </summary>
        public int tileMapNode_walkable = 1;
        /// <summary>
        /// Removal uses 8 rather than the next free value, 4, so it stays clear of the 1 to 3 range
        /// of the other node codes.
        /// </summary>
        public int tileMapNode_removal = 8;
        /// <summary>
        /// Holds the same value, 1, as tileMapNode_walkable.
        /// </summary>
        public int tileMapSidewalk_raised = 1;

        // Specific Building Locations...
        // Apartments...
        int buildingApartmentsRow = 424,               
            buildingApartmentsCol = 422;

        // Outlines...
        public int buildingApartments_top = 372,
                   buildingApartments_bottom = 473,
                   buildingApartments_right = 445,
                   buildingApartments_left = 395;

        // DoorWays...
        public int buildingApartments_door1Row = 372,
                   buildingApartments_door1Col = 420,
                   buildingApartments_door2Row = 422,
                   buildingApartments_door2Col = 445,
                   buildingApartments_door3Row = 422,
                   buildingApartments_door3Col = 395;

        //Arcade...
        int buildingArcadeRow = 274,
            buildingArcadeCol = 135;

        // Outlines...
        public int buildingArcade_top = 249,
                   buildingArcade_bottom = 296,
                   buildingArcade_right = 156,
                   buildingArcade_left = 110;

        // DoorWays...
        public int buildingArcade_door1Row = 249,
                   buildingArcade_door1Col = 147,
                   buildingArcade_door2Row = 296,
                   buildingArcade_door2Col = 135,
                   buildingArcade_door3Row = 273,
                   buildingArcade_door3Col = 110;

        //Art Supplies...
        int buildingArtSuppliesRow = 271,
            buildingArtSuppliesCol = 297;

        // Outlines...
        public int buildingArtSupplies_top = 241,
                   buildingArtSupplies_bottom = 297,
                   buildingArtSupplies_right = 324,
                   buildingArtSupplies_left = 267;

        // DoorWays...
        public int buildingArtSupplies_door1Row = 269,
                   buildingArtSupplies_door1Col = 324,
                   buildingArtSupplies_door2Row = 297,
                   buildingArtSupplies_door2Col = 296,
                   buildingArtSupplies_door3Row = 256,
                   buildingArtSupplies_door3Col = 267;

        // Bakery...
        int buildingBakeryRow = 281,
            buildingBakeryCol = 517;

        // Outlines...
        public int buildingBakery_top = 260,
                   buildingBakery_bottom = 298,
                   buildingBakery_right = 535,
                   buildingBakery_left = 495;

        // DoorWays...
        public int buildingBakery_door1Row = 260,
                   buildingBakery_door1Col = 515,
                   buildingBakery_door2Row = 298,
                   buildingBakery_door2Col = 515;

        // Book Store...
        int buildingBookStoreRow = 419,
            buildingBookStoreCol = 297;

        // Outlines...
        public int buildingBookStore_top = 372,
                   buildingBookStore_bottom = 462,
                   buildingBookStore_right = 323,
                   buildingBookStore_left = 267;

        // DoorWays...
        public int buildingBookStore_door1Row = 372,
                   buildingBookStore_door1Col = 295,
                   buildingBookStore_door2Row = 417,
                   buildingBookStore_door2Col = 323,
                   buildingBookStore_door3Row = 447,
                   buildingBookStore_door3Col = 267;

        // Burger Place...
        int buildingBurgerPlaceRow = 393,
            buildingBurgerPlaceCol = 492;

        // Outlines...
        public int buildingBurgerPlace_top = 372,
                   buildingBurgerPlace_bottom = 410,
                   buildingBurgerPlace_right = 510,
                   buildingBurgerPlace_left = 470;

        // DoorWays...
        public int buildingBurgerPlace_door1Row = 372,
                   buildingBurgerPlace_door1Col = 490,
                   buildingBurgerPlace_door2Row = 410,
                   buildingBurgerPlace_door2Col = 490;

        // Chinese Food...
        int buildingChineseFoodRow = 277,
            buildingChineseFoodCol = 238;

        // Outlines...
        public int buildingChineseFood_top = 256,
                   buildingChineseFood_bottom = 296,
                   buildingChineseFood_right = 256,
                   buildingChineseFood_left = 216;

        // DoorWays...
        public int buildingChineseFood_door1Row = 256,
                   buildingChineseFood_door1Col = 237,
                   buildingChineseFood_door2Row = 296,
                   buildingChineseFood_door2Col = 237;

        // Coffee Shop...
        int buildingCoffeeShopRow = 504,
            buildingCoffeeShopCol = 302; 

        // Outlines...
        public int buildingCoffeeShop_top = 479,
                   buildingCoffeeShop_bottom = 525,
                   buildingCoffeeShop_right = 323,
                   buildingCoffeeShop_left = 277;

        // DoorWays...
        public int buildingCoffeeShop_door1Row = 502,
                   buildingCoffeeShop_door1Col = 323,
                   buildingCoffeeShop_door2Row = 502,
                   buildingCoffeeShop_door2Col = 277;

        // Comics...
        int buildingComicsRow = 153,
            buildingComicsCol = 230;

        // Outlines...
        public int buildingComics_top = 128,
                   buildingComics_bottom = 175,
                   buildingComics_right = 252,
                   buildingComics_left = 208;

        // DoorWays...
        public int buildingComics_door1Row = 128,
                   buildingComics_door1Col = 229,
                   buildingComics_door2Row = 175,
                   buildingComics_door2Col = 229;

        // Computer Store...
        int buildingComputerStoreRow = 84,
            buildingComputerStoreCol = 414;

        // Outlines...
        public int buildingComputerStore_top = 69,
                   buildingComputerStore_bottom = 95,
                   buildingComputerStore_right = 430,
                   buildingComputerStore_left = 395;

        // DoorWays...
        public int buildingComputerStore_door1Row = 84,
                   buildingComputerStore_door1Col = 430,
                   buildingComputerStore_door2Row = 84,
                   buildingComputerStore_door2Col = 395;

        // Construction...
        int buildingConstructionRow = 157,
            buildingConstructionCol = 289;

        // Outlines...
        public int buildingConstruction_top = 128,
                   buildingConstruction_bottom = 181,
                   buildingConstruction_right = 324,
                   buildingConstruction_left = 252;

        // DoorWays...
        public int buildingConstruction_door1Row = 128,
                   buildingConstruction_door1Col = 288,
                   buildingConstruction_door2Row = 155,
                   buildingConstruction_door2Col = 324,
                   buildingConstruction_door3Row = 181,
                   buildingConstruction_door3Col = 270;

        // Convenience Store...
        int buildingConvenienceStoreRow = 489,
            buildingConvenienceStoreCol = 412;

        // Outlines...
        public int buildingConvenienceStore_top = 473,
                   buildingConvenienceStore_bottom = 501,
                   buildingConvenienceStore_right = 425,
                   buildingConvenienceStore_left = 395;

        // DoorWays...
        public int buildingConvenienceStore_door1Row = 487,
                   buildingConvenienceStore_door1Col = 425,
                   buildingConvenienceStore_door2Row = 487,
                   buildingConvenienceStore_door2Col = 395;

        // Dollar Store...
        int buildingDollarStoreRow = 405,
            buildingDollarStoreCol = 138;

        // Outlines...
        public int buildingDollarStore_top = 372,
                   buildingDollarStore_bottom = 434,
                   buildingDollarStore_right = 162,
                   buildingDollarStore_left = 109;
         
        // DoorWays...
        public int buildingDollarStore_door1Row = 372,
                   buildingDollarStore_door1Col = 137,
                   buildingDollarStore_door2Row = 434,
                   buildingDollarStore_door2Col = 151,
                   buildingDollarStore_door3Row = 403,
                   buildingDollarStore_door3Col = 109;

        // Electronic Components...
        int buildingElectronicComponentsRow = 397,
            buildingElectronicComponentsCol = 197;

        // Outlines...
        public int buildingElectronicComponents_top = 372,
                   buildingElectronicComponents_bottom = 418,
                   buildingElectronicComponents_right = 229,
                   buildingElectronicComponents_left = 162;

        // DoorWays...
        public int buildingElectronicComponents_door1Row = 372,
                   buildingElectronicComponents_door1Col = 196,
                   buildingElectronicComponents_door2Row = 418,
                   buildingElectronicComponents_door2Col = 196;

        // Flower Shop...
        int buildingFlowerShopRow = 276,
            buildingFlowerShopCol = 420;

        // Outlines...
        public int buildingFlowerShop_top = 250,
                   buildingFlowerShop_bottom = 298,
                   buildingFlowerShop_right = 441,
                   buildingFlowerShop_left = 395;

        // DoorWays...
        public int buildingFlowerShop_door1Row = 250,
                   buildingFlowerShop_door1Col = 426,
                   buildingFlowerShop_door2Row = 298,
                   buildingFlowerShop_door2Col = 426,
                   buildingFlowerShop_door3Row = 266,
                   buildingFlowerShop_door3Col = 395;


        // Gallery...
        int buildingGalleryRow = 231,
            buildingGalleryCol = 310;

        // Outlines...
        public int buildingGallery_top = 216,
                   buildingGallery_bottom = 241,
                   buildingGallery_right = 324,
                   buildingGallery_left = 292;

        // DoorWays...
        public int buildingGallery_door1Row = 230,
                   buildingGallery_door1Col = 324,
                   buildingGallery_door2Row = 230,
                   buildingGallery_door2Col = 292;

        // GLasses Store...
        int buildingGlassesStoreRow = 520,
            buildingGlassesStoreCol = 417;

        // Ouitlines...
        public int buildingGlassesStore_top = 501,
                   buildingGlassesStore_bottom = 535,
                   buildingGlassesStore_right = 435,
                   buildingGlassesStore_left = 395;
    
        // Dooways...
        public int buildingGlassesStore_door1Row = 535,
                   buildingGlassesStore_door1Col = 415,
                   buildingGlassesStore_door2Row = 518,
                   buildingGlassesStore_door2Col = 395;

        // Grocery Store...
        int buildingGroceryStoreRow = 147,
            buildingGroceryStoreCol = 418;

        // Outlines...
        public int buildingGroceryStore_top = 123,
                   buildingGroceryStore_bottom = 168,
                   buildingGroceryStore_right = 437,
                   buildingGroceryStore_left = 395;

        // DoorWays...
        public int buildingGroceryStore_door1Row = 147,
                   buildingGroceryStore_door1Col = 437,
                   buildingGroceryStore_door2Row = 147,
                   buildingGroceryStore_door2Col = 395;

        // Hat Store...
        int buildingHatStoreRow = 472,
            buildingHatStoreCol = 128;

        // Outlines...
        public int buildingHatStore_top = 456,
                   buildingHatStore_bottom = 484,
                   buildingHatStore_right = 144,
                   buildingHatStore_left = 109;

        // DoorWays...
        public int buildingHatStore_door1Row = 470,
                   buildingHatStore_door1Col = 144,
                   buildingHatStore_door2Row = 470,
                   buildingHatStore_door2Col = 109;  

        // Hobby Store...
        int buildingHobbyStoreRow = 212,
            buildingHobbyStoreCol = 415;

        // Outlines...
        public int buildingHobbyStore_top = 196,
                   buildingHobbyStore_bottom = 224,
                   buildingHobbyStore_right = 431,
                   buildingHobbyStore_left = 395;

        // Doorways...
        public int buildingHobbyStore_door1Row = 211,
                   buildingHobbyStore_door1Col = 431,
                   buildingHobbyStore_door2Row = 211,
                   buildingHobbyStore_door2Col = 395;

        // Import Toys...
        int buildingImportToysRow = 503,
            buildingImportToysCol = 131;

        // Ouitlines...
        public int buildingImportToys_top = 484,
                   buildingImportToys_bottom = 518,
                   buildingImportToys_right = 150,
                   buildingImportToys_left = 109;

        // DoorWays...
        public int buildingImportToys_door1Row = 501,
                   buildingImportToys_door1Col = 150,
                   buildingImportToys_door2Row = 501,
                   buildingImportToys_door2Col = 109;

        // Old Book Store...
        int buildingOldBookStoreRow = 184,
            buildingOldBookStoreCol = 411;

        // Ourlines...
        public int buildingOldBookStore_top = 168,
                   buildingOldBookStore_bottom = 196,
                   buildingOldBookStore_right = 423,
                   buildingOldBookStore_left = 395;

        // DoorWays...
        public int buildingOldBookStore_door1Row = 183,
                   buildingOldBookStore_door1Col = 423,
                   buildingOldBookStore_door2Row = 183,
                   buildingOldBookStore_door2Col = 395;

        // Old Shop...
        int buildingOldShopRow = 282,
            buildingOldShopCol = 203;

        // Outlines...
        public int buildingOldShop_top = 264,
                   buildingOldShop_bottom = 296,
                   buildingOldShop_right = 216,
                   buildingOldShop_left = 186;

        // DoorWays...
        public int buildingOldShop_door1Row = 264,
                   buildingOldShop_door1Col = 202,
                   buildingOldShop_door2Row = 296,
                   buildingOldShop_door2Col = 202;

        // Pizza Shop...
        int buildingPizzaShopRow = 175,
            buildingPizzaShopCol = 145; 

        // Outlines...
        public int buildingPizzaShop_top = 128,
                   buildingPizzaShop_bottom = 218,
                   buildingPizzaShop_right = 177,
                   buildingPizzaShop_left = 110;

        // DoorWays...
        public int buildingPizzaShop_door1Row = 128,
                   buildingPizzaShop_door1Col = 144,
                   buildingPizzaShop_door2Row = 199,
                   buildingPizzaShop_door2Col = 177,
                   buildingPizzaShop_door3Row = 174,
                   buildingPizzaShop_door3Col = 110;

        // Printing Store...
        int buildingPrintingStoreRow = 389,
            buildingPrintingStoreCol = 528;

        // Outlines...
        public int buildingPrintingStore_top = 372,
                   buildingPrintingStore_bottom = 402,
                   buildingPrintingStore_right = 542,
                   buildingPrintingStore_left = 510;

        // DoorWays...
        public int buildingPrintingStore_door1Row = 372,
                   buildingPrintingStore_door1Col = 526,
                   buildingPrintingStore_door2Row = 402,
                   buildingPrintingStore_door2Col = 526;

        // Record Store...
        int buildingRecordStoreRow = 392,
            buildingRecordStoreCol = 250;

        // Outlines...
        public int buildingRecordStore_top = 372,
                   buildingRecordStore_bottom = 409,
                   buildingRecordStore_right = 267,
                   buildingRecordStore_left = 229;

        // DoorWays...
        public int buildingRecordStore_door1Row = 372,
                   buildingRecordStore_door1Col = 249,
                   buildingRecordStore_door2Row = 409,
                   buildingRecordStore_door2Col = 249;

        // Rental Store...
        int buildingRentalStoreRow = 111,
            buildingRentalStoreCol = 412;

        //Outlines...
        public int buildingRentalStore_top = 95,
                   buildingRentalStore_bottom = 123,
                   buildingRentalStore_right = 425,
                   buildingRentalStore_left = 395;

        // DoorWays...
        public int buildingRentalStore_door1Row = 111,
                   buildingRentalStore_door1Col = 425,
                   buildingRentalStore_door2Row = 111,
                   buildingRentalStore_door2Col = 395;

        // Small Office...
        int buildingSmallOfficeRow = 195,
            buildingSmallOfficeCol = 310;

        // Outlines...
        public int buildingSmallOffice_top = 180,
                   buildingSmallOffice_bottom = 206,
                   buildingSmallOffice_right = 324,
                   buildingSmallOffice_left = 288;

        // DoorWays...
        public int buildingSmallOffice_door1Row = 194,
                   buildingSmallOffice_door1Col = 324,
                   buildingSmallOffice_door2Row = 194,
                   buildingSmallOffice_door2Col = 288;

        // Video Games Store...
        int buildingVideoGamesRow = 279,
            buildingVideoGamesCol = 173;

        // Outlines...
        public int buildingVideoGames_top = 259,
                   buildingVideoGames_bottom = 296,
                   buildingVideoGames_right = 186,
                   buildingVideoGames_left = 156;

        // DoorWays...
        public int buildingVideoGames_door1Row = 259,
                   buildingVideoGames_door1Col = 172,
                   buildingVideoGames_door2Row = 296,
                   buildingVideoGames_door2Col = 172;

        // Yarn Store...
        int buildingYarnStoreRow = 283,
            buildingYarnStoreCol = 470;

        // Outlines...
        public int buildingYarnStore_top = 264,
                   buildingYarnStore_bottom = 298,
                   buildingYarnStore_right = 495,
                   buildingYarnStore_left = 441;

        // DoorWays...
        public int buildingYarnStore_door1Row = 264,
                   buildingYarnStore_door1Col = 468,
                   buildingYarnStore_door2Row = 298,
                   buildingYarnStore_door2Col = 486;

        #endregion
        #region CONSTRUCTOR

        /// <summary>
        /// Builds the World from a sound bank, a content manager and a graphics device. The
        /// graphics device is used only to create the effect. The content manager is passed on to
        /// loadFiles. The sound bank is stored for later use.
        /// </summary>
        public World(SoundBank sB, ContentManager cM, GraphicsDevice gD)
        {
            // A single BasicEffect is created here and configured in place. Every lighting and
            // matrix setting below goes onto this one object.
            effect = new BasicEffect(gD);

            // Alpha 1.0 draws with full opacity.
            effect.Alpha = 1.0f;
            // Mid-grey diffuse (0.5 on each channel) scales the light the surfaces return. A
            // full-strength light therefore shows them at about half brightness before the second
            // light adds to it.
            effect.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
            // Black specular colour with power 0 switches off highlights, so surfaces read as
            // matte.
            effect.SpecularColor = new Vector3(0f, 0f, 0f);
            effect.SpecularPower = 0;
            // Ambient is black, so faces lit by neither directional light render dark rather than
            // flat grey.
            effect.AmbientLightColor = new Vector3(0f, 0f, 0f);

            // Light 0 is the main light: near-white with a slight warm tint, since blue is 0.95
            // against 1 for red and green.
            effect.DirectionalLight0.Enabled = true;
            effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 0.95f);
            // Normalizing (1, -1, -1) gives about (0.577, -0.577, -0.577). The direction is unit
            // length and points down, so upward-facing surfaces receive this light.
            effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1f, -1f, -1f));
            effect.DirectionalLight0.SpecularColor = new Vector3(0f, 0f, 0f);

            // Light 1 is a weaker, slightly blue fill light (0.35, 0.35, 0.4). It brightens the
            // sides the main light misses.
            effect.DirectionalLight1.Enabled = true;
            effect.DirectionalLight1.DiffuseColor = new Vector3(0.35f, 0.35f, 0.4f);
            // (-1, -1, 1) is the main light's direction mirrored in X and Z. Both lights point
            // down, but they come from opposite horizontal sides, so no vertical face is left
            // unlit by both.
            effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, -1f, 1f));
            effect.DirectionalLight1.SpecularColor = new Vector3(0f, 0f, 0f);
            

            // Without this flag, BasicEffect ignores the light settings above and draws with unlit
            // colour.
            effect.LightingEnabled = true;

            // The world, view and projection matrices all start as identity. With an identity
            // projection, vertex positions pass straight through as clip-space coordinates until
            // other values are assigned.
            effect.World = new Matrix(
                1, 0, 0, 0,
                0, 1, 0, 0,
                0, 0, 1, 0,
                0, 0, 0, 1
                );

            effect.View = new Matrix(
                1, 0, 0, 0,
                0, 1, 0, 0,
                0, 0, 1, 0,
                0, 0, 0, 1
                );

            effect.Projection = new Matrix(
                1, 0, 0, 0,
                0, 1, 0, 0,
                0, 0, 1, 0,
                0, 0, 0, 1
                );



            // Specify Sound Bank...
            soundBank = sB;
            
            // Destroyed and vibration flags for buildings start as empty lists here. They hold no
            // entries until other code adds them.
            buildingsDestroyed = new List<bool>();
            buildingVibrationList = new List<bool>();
            
            // The building row and column lists start empty. setupBuildingList, called below, runs
            // before setupBuildingPOS, so any entries it adds exist before the position pass reads
            // them.
            buildingListRows = new List<int>();
            buildingListCols = new List<int>();

            // Sewer nodes are stored as Vector2 points. This list starts empty and the constructor
            // adds nothing to it.
            sewerNodeList = new List<Vector2>();

            // Road-block nodes start empty and are the target list for setupRoadBlockSpawnNodes,
            // the last setup pass below.
            roadBlockNodeList = new List<Vector2>();

            // The field initializers have already run, so this is integer division 100020 / 600.
            // That is 166.7, truncated to 166 units per tile. Then 166 × 600 = 99600, which is 420
            // units short of unitMapRowsMax.
            unitTileSize = unitMapRowsMax / tileMapRowsMax;

            // Specify default bool values...
            viewingMap = false;
            // Interaction flags start false. The player can neither enter nor detonate a building
            // until other code sets them.
            controllerIsVibrating = false;
            ableToEnterBuilding = false;
            ableToDetonateBuilding = false;
            // Unlike the other flags, call-in node placement starts allowed.
            okToSetCallInNode = true;
            // Rotation for the enter-building node starts at zero.
            enterBuildingNodeROT = 0;

            // Specify default switch values...
            sState = 1;

            // Specify default counter values...
            delayFrameCount = 0;
            // The delay counter starts at 0 with a ceiling of 5 frames.
            delayFrameCountMax = 5;
            
            // The slide state starts in its first phase: sliding in is true, while sliding out and
            // done sliding out are both false.
            isSlidingIn = true;           // Begin Animation by sliding into position...
            isSlidingOut = false;
            isDoneSlidingOut = false;
            // Slide speed starts at 0.3 per step.
            slideSpeedIntro = 0.3f;       // Set swing speed...

            // Holder POS...
            inaBPOS = environmentGroundPOS = environmentGroundOutPOS = new Vector3(0, -800000, 0);
            // Vector3 is a struct, so the chained assignment above gives each of the three
            // positions its own copy of (0, -800000, 0). The sky dome is placed the same distance
            // in the opposite direction, at +800000.
            skyDomePOS = new Vector3(0, 800000, 0);

            // Specify default  text variables...
            blinkCallnodeButton = 0;

            // The blink counter starts at 0 with a ceiling of 65.
            blinkCounter = 0;
            blinkCounterMax = 65;

            // Content is loaded before any tile setup, so the setup passes run after the content
            // manager has been used.
            loadFiles(cM);

            // The tile map is initialized first, so every later pass writes into a map that
            // already exists.
            initializeTileMap();
            // The building list is filled before setupBuildingPOS reads buildings.
            setupBuildingList();
            setupBuildingPOS();            
            // The node passes run in this fixed order: sidewalk, unwalkables, open walls, closed
            // walls, buildings, safe points, removals. If two passes write the same cell, the code
            // from the later pass is what stays.
            setupTileNodeSidewalk();
            setupTileNodeUnwalkables();
            setupTileNodeBuildingWallsOpen();
            setupTileNodeBuildingWallsClosed();
            setupTileNodeBuildings();            
            setupTileNodeSafePoints();
            setupTileNodeRemovals();
            // Road-block spawn nodes are set up last, after every tile-node pass has finished.
            setupRoadBlockSpawnNodes();

            // Prepare Camera...
            cameraPOS = Vector3.Zero;
            // Both the camera position and its look-at point start at the origin.
            cameraLookAtPOS = Vector3.Zero;
        }
        #endregion
    }
}
