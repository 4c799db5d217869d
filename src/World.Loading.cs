/*
 * Loads and prepares the world's startup data. loadFiles pulls call-node, environment and thirty
 * animated building models through a ContentManager, and gives each building an AnimationPlayer
 * started on its clip. initializeTileMap fills three grids of the same size with default values.
 * setupBuildingPOS turns each building's grid row and column into a world position, and
 * setupBuildingList appends status flags and adjusted grid coordinates to shared lists. The
 * methods return nothing; they write World fields that callers read afterwards, and the building
 * row and column fields are only read here.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using SkinnedModel;
#endregion

namespace Chalked
{
    partial class World
    {

        #region Helper Methods

        /// <summary>
        /// Basic helper method to load all models in one place.
        /// Makes the overall file a little cleaner and easier to read.
        /// </summary>
        /// <param name="cM">
        /// The ContentManager of the calling class.
        /// </param>
        private void loadFiles(ContentManager cM)
        {
            // Loading Call-Node Art:
            callNodeCircleShade = cM.Load<Model>("Models/callNodeCircleShade");
            // Each asset name is resolved against the ContentManager's root directory, and the
            // manager caches assets by name, so calling this method again with the same manager
            // returns the same Model instances. A missing asset, or one of another type, throws
            // and ends the method. Every field assigned before that point keeps its value, and
            // every field after it stays unassigned.
            callNodeCircle = cM.Load<Model>("Models/callNodeCircle");
            callNodeButton = cM.Load<Model>("Models/bombsetS_A");
            callNodeX = cM.Load<Model>("Models/callNodeX");
            callNodeXShade = cM.Load<Model>("Models/callNodeXShade");
            enterBuildingNode = cM.Load<Model>("Models/callNodeEnterBuilding");
            detonateBuildingNode = cM.Load<Model>("Models/callNodeDetonate");
            // The exit arrow, like the call-node circle and X, comes as a base model, a shade
            // model and a button model. Each is loaded as a separate Model, and how they are
            // combined is left to the drawing code.
            exitArrow = cM.Load<Model>("Models/exitArrow");
            exitArrowShade = cM.Load<Model>("Models/exitArrowShade");
            exitArrowBtn = cM.Load<Model>("Models/exitArrowButton");

            // Loading Ground / Background Art:
            e_dome = cM.Load<Model>("Models/environment_dome");
            // Environment models are plain Models: unlike the buildings below, their Tag is never
            // read and no animation player is built for them.
            e_inaB = cM.Load<Model>("Models/environment_inaB");
            e_ground = cM.Load<Model>("Models/environment_ground");

            // Loading Buildings' Art:
            buildingApartments = cM.Load<Model>("Models/buildingApartments");
            // Tag holds whatever the content pipeline attached to the model. The as-cast gives
            // null instead of throwing when the Tag is missing or of another type, which is why an
            // explicit null check follows.
            buildingApartments_sd = buildingApartments.Tag as SkinningData;
            // This check fails for a building asset that was built without skinning data, and it
            // fails before an AnimationPlayer could be built on a null reference. The exception
            // stops the whole load, so later buildings are left unset.
            if (buildingApartments_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            // The player is tied to this model's own SkinningData, so each building gets its own
            // player and its own animation state instead of sharing one.
            buildingApartments_ap = new AnimationPlayer(buildingApartments_sd);
            // Every building looks up its clip under the same key. If a model's exported take has
            // a different name, this lookup throws rather than returning null, so the clip field
            // is never null after this line.
            buildingApartments_ac = buildingApartments_sd.AnimationClips["Take 001"];
            // StartClip sets the player to the beginning of the clip; nothing in this method
            // advances it, so every building starts at the same frame of its own clip.
            buildingApartments_ap.StartClip(buildingApartments_ac);
            
            // From here on, each building repeats the same five steps on its own group of fields
            // (model, skinning data, player, clip). Since no block reads another block's fields,
            // the order only decides which buildings are already loaded if a later check throws.
            buildingArcade = cM.Load<Model>("Models/buildingArcade");
            buildingArcade_sd = buildingArcade.Tag as SkinningData;
            if (buildingArcade_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingArcade_ap = new AnimationPlayer(buildingArcade_sd);
            buildingArcade_ac = buildingArcade_sd.AnimationClips["Take 001"];
            buildingArcade_ap.StartClip(buildingArcade_ac);

            buildingArtSupplies = cM.Load<Model>("Models/buildingArtSupplies");
            buildingArtSupplies_sd = buildingArtSupplies.Tag as SkinningData;
            if (buildingArtSupplies_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingArtSupplies_ap = new AnimationPlayer(buildingArtSupplies_sd);
            buildingArtSupplies_ac = buildingArtSupplies_sd.AnimationClips["Take 001"];
            buildingArtSupplies_ap.StartClip(buildingArtSupplies_ac);

            buildingBakery = cM.Load<Model>("Models/buildingBakery");
            buildingBakery_sd = buildingBakery.Tag as SkinningData;
            if (buildingBakery_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingBakery_ap = new AnimationPlayer(buildingBakery_sd);
            buildingBakery_ac = buildingBakery_sd.AnimationClips["Take 001"];
            buildingBakery_ap.StartClip(buildingBakery_ac);

            buildingBookStore = cM.Load<Model>("Models/buildingBookStore");
            buildingBookStore_sd = buildingBookStore.Tag as SkinningData;
            if (buildingBookStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingBookStore_ap = new AnimationPlayer(buildingBookStore_sd);
            buildingBookStore_ac = buildingBookStore_sd.AnimationClips["Take 001"];
            buildingBookStore_ap.StartClip(buildingBookStore_ac);

            buildingBurgerPlace = cM.Load<Model>("Models/buildingBurgerPlace");
            buildingBurgerPlace_sd = buildingBurgerPlace.Tag as SkinningData;
            if (buildingBurgerPlace_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingBurgerPlace_ap = new AnimationPlayer(buildingBurgerPlace_sd);
            buildingBurgerPlace_ac = buildingBurgerPlace_sd.AnimationClips["Take 001"];
            buildingBurgerPlace_ap.StartClip(buildingBurgerPlace_ac);

            buildingChineseFood = cM.Load<Model>("Models/buildingChineseFood");
            buildingChineseFood_sd = buildingChineseFood.Tag as SkinningData;
            if (buildingChineseFood_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingChineseFood_ap = new AnimationPlayer(buildingChineseFood_sd);
            buildingChineseFood_ac = buildingChineseFood_sd.AnimationClips["Take 001"];
            buildingChineseFood_ap.StartClip(buildingChineseFood_ac);

            buildingCoffeeShop = cM.Load<Model>("Models/buildingCoffeeShop");
            buildingCoffeeShop_sd = buildingCoffeeShop.Tag as SkinningData;
            if (buildingCoffeeShop_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingCoffeeShop_ap = new AnimationPlayer(buildingCoffeeShop_sd);
            buildingCoffeeShop_ac = buildingCoffeeShop_sd.AnimationClips["Take 001"];
            buildingCoffeeShop_ap.StartClip(buildingCoffeeShop_ac);

            buildingComics = cM.Load<Model>("Models/buildingComics");
            buildingComics_sd = buildingComics.Tag as SkinningData;
            if (buildingComics_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingComics_ap = new AnimationPlayer(buildingComics_sd);
            buildingComics_ac = buildingComics_sd.AnimationClips["Take 001"];
            buildingComics_ap.StartClip(buildingComics_ac);

            buildingComputerStore = cM.Load<Model>("Models/buildingComputerStore");
            buildingComputerStore_sd = buildingComputerStore.Tag as SkinningData;
            if (buildingComputerStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingComputerStore_ap = new AnimationPlayer(buildingComputerStore_sd);
            buildingComputerStore_ac = buildingComputerStore_sd.AnimationClips["Take 001"];
            buildingComputerStore_ap.StartClip(buildingComputerStore_ac);

            // Construction uses exactly the same steps and clip key as the shop buildings; nothing
            // in the loading code treats it differently.
            buildingConstruction = cM.Load<Model>("Models/buildingConstruction");
            buildingConstruction_sd = buildingConstruction.Tag as SkinningData;
            if (buildingConstruction_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingConstruction_ap = new AnimationPlayer(buildingConstruction_sd);
            buildingConstruction_ac = buildingConstruction_sd.AnimationClips["Take 001"];
            buildingConstruction_ap.StartClip(buildingConstruction_ac);

            buildingConvenienceStore = cM.Load<Model>("Models/buildingConvenienceStore");
            buildingConvenienceStore_sd = buildingConvenienceStore.Tag as SkinningData;
            if (buildingConvenienceStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingConvenienceStore_ap = new AnimationPlayer(buildingConvenienceStore_sd);
            buildingConvenienceStore_ac = buildingConvenienceStore_sd.AnimationClips["Take 001"];
            buildingConvenienceStore_ap.StartClip(buildingConvenienceStore_ac);

            buildingDollarStore = cM.Load<Model>("Models/buildingDollarStore");
            buildingDollarStore_sd = buildingDollarStore.Tag as SkinningData;
            if (buildingDollarStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingDollarStore_ap = new AnimationPlayer(buildingDollarStore_sd);
            buildingDollarStore_ac = buildingDollarStore_sd.AnimationClips["Take 001"];
            buildingDollarStore_ap.StartClip(buildingDollarStore_ac);

            buildingElectronicComponents = cM.Load<Model>("Models/buildingElectronicComponents");
            buildingElectronicComponents_sd = buildingElectronicComponents.Tag as SkinningData;
            if (buildingElectronicComponents_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingElectronicComponents_ap = new AnimationPlayer(buildingElectronicComponents_sd);
            buildingElectronicComponents_ac = buildingElectronicComponents_sd.AnimationClips["Take 001"];
            buildingElectronicComponents_ap.StartClip(buildingElectronicComponents_ac);

            buildingFlowerShop = cM.Load<Model>("Models/buildingFlowerShop");
            buildingFlowerShop_sd = buildingFlowerShop.Tag as SkinningData;
            if (buildingFlowerShop_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingFlowerShop_ap = new AnimationPlayer(buildingFlowerShop_sd);
            buildingFlowerShop_ac = buildingFlowerShop_sd.AnimationClips["Take 001"];
            buildingFlowerShop_ap.StartClip(buildingFlowerShop_ac);

            buildingGallery = cM.Load<Model>("Models/buildingGallery");
            buildingGallery_sd = buildingGallery.Tag as SkinningData;
            if (buildingGallery_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingGallery_ap = new AnimationPlayer(buildingGallery_sd);
            buildingGallery_ac = buildingGallery_sd.AnimationClips["Take 001"];
            buildingGallery_ap.StartClip(buildingGallery_ac);

            buildingGlassesStore = cM.Load<Model>("Models/buildingGlassesStore");
            buildingGlassesStore_sd = buildingGlassesStore.Tag as SkinningData;
            if (buildingGlassesStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingGlassesStore_ap = new AnimationPlayer(buildingGlassesStore_sd);
            buildingGlassesStore_ac = buildingGlassesStore_sd.AnimationClips["Take 001"];
            buildingGlassesStore_ap.StartClip(buildingGlassesStore_ac);

            buildingGroceryStore = cM.Load<Model>("Models/buildingGroceryStore");
            buildingGroceryStore_sd = buildingGroceryStore.Tag as SkinningData;
            if (buildingGroceryStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingGroceryStore_ap = new AnimationPlayer(buildingGroceryStore_sd);
            buildingGroceryStore_ac = buildingGroceryStore_sd.AnimationClips["Take 001"];
            buildingGroceryStore_ap.StartClip(buildingGroceryStore_ac);

            buildingHatStore = cM.Load<Model>("Models/buildingHatStore");
            buildingHatStore_sd = buildingHatStore.Tag as SkinningData;
            if (buildingHatStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingHatStore_ap = new AnimationPlayer(buildingHatStore_sd);
            buildingHatStore_ac = buildingHatStore_sd.AnimationClips["Take 001"];
            buildingHatStore_ap.StartClip(buildingHatStore_ac);

            buildingHobbyStore = cM.Load<Model>("Models/buildingHobbyStore");
            buildingHobbyStore_sd = buildingHobbyStore.Tag as SkinningData;
            if (buildingHobbyStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingHobbyStore_ap = new AnimationPlayer(buildingHobbyStore_sd);
            buildingHobbyStore_ac = buildingHobbyStore_sd.AnimationClips["Take 001"];
            buildingHobbyStore_ap.StartClip(buildingHobbyStore_ac);

            buildingImportToys = cM.Load<Model>("Models/buildingImportToys");
            buildingImportToys_sd = buildingImportToys.Tag as SkinningData;
            if (buildingImportToys_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingImportToys_ap = new AnimationPlayer(buildingImportToys_sd);
            buildingImportToys_ac = buildingImportToys_sd.AnimationClips["Take 001"];
            buildingImportToys_ap.StartClip(buildingImportToys_ac);

            buildingOldBookStore = cM.Load<Model>("Models/buildingOldBookStore");
            buildingOldBookStore_sd = buildingOldBookStore.Tag as SkinningData;
            if (buildingOldBookStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingOldBookStore_ap = new AnimationPlayer(buildingOldBookStore_sd);
            buildingOldBookStore_ac = buildingOldBookStore_sd.AnimationClips["Take 001"];
            buildingOldBookStore_ap.StartClip(buildingOldBookStore_ac);

            buildingOldShop = cM.Load<Model>("Models/buildingOldShop");
            buildingOldShop_sd = buildingOldShop.Tag as SkinningData;
            if (buildingOldShop_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingOldShop_ap = new AnimationPlayer(buildingOldShop_sd);
            buildingOldShop_ac = buildingOldShop_sd.AnimationClips["Take 001"];
            buildingOldShop_ap.StartClip(buildingOldShop_ac);

            buildingPizzaShop = cM.Load<Model>("Models/buildingPizzaShop");
            buildingPizzaShop_sd = buildingPizzaShop.Tag as SkinningData;
            if (buildingPizzaShop_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingPizzaShop_ap = new AnimationPlayer(buildingPizzaShop_sd);
            buildingPizzaShop_ac = buildingPizzaShop_sd.AnimationClips["Take 001"];
            buildingPizzaShop_ap.StartClip(buildingPizzaShop_ac);

            buildingPrintingStore = cM.Load<Model>("Models/buildingPrintingStore");
            buildingPrintingStore_sd = buildingPrintingStore.Tag as SkinningData;
            if (buildingPrintingStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingPrintingStore_ap = new AnimationPlayer(buildingPrintingStore_sd);
            buildingPrintingStore_ac = buildingPrintingStore_sd.AnimationClips["Take 001"];
            buildingPrintingStore_ap.StartClip(buildingPrintingStore_ac);

            buildingRecordStore = cM.Load<Model>("Models/buildingRecordStore");
            buildingRecordStore_sd = buildingRecordStore.Tag as SkinningData;
            if (buildingRecordStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingRecordStore_ap = new AnimationPlayer(buildingRecordStore_sd);
            buildingRecordStore_ac = buildingRecordStore_sd.AnimationClips["Take 001"];
            buildingRecordStore_ap.StartClip(buildingRecordStore_ac);

            buildingRentalStore = cM.Load<Model>("Models/buildingRentalStore");
            buildingRentalStore_sd = buildingRentalStore.Tag as SkinningData;
            if (buildingRentalStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingRentalStore_ap = new AnimationPlayer(buildingRentalStore_sd);
            buildingRentalStore_ac = buildingRentalStore_sd.AnimationClips["Take 001"];
            buildingRentalStore_ap.StartClip(buildingRentalStore_ac);

            buildingSmallOffice = cM.Load<Model>("Models/buildingSmallOffice");
            buildingSmallOffice_sd = buildingSmallOffice.Tag as SkinningData;
            if (buildingSmallOffice_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingSmallOffice_ap = new AnimationPlayer(buildingSmallOffice_sd);
            buildingSmallOffice_ac = buildingSmallOffice_sd.AnimationClips["Take 001"];
            buildingSmallOffice_ap.StartClip(buildingSmallOffice_ac);

            buildingVideoGames = cM.Load<Model>("Models/buildingVideoGames");
            buildingVideoGames_sd = buildingVideoGames.Tag as SkinningData;
            if (buildingVideoGames_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingVideoGames_ap = new AnimationPlayer(buildingVideoGames_sd);
            buildingVideoGames_ac = buildingVideoGames_sd.AnimationClips["Take 001"];
            buildingVideoGames_ap.StartClip(buildingVideoGames_ac);

            // This is the thirtieth and last building. When every check passes, each building's
            // four fields are set and each player sits at the start of its clip.
            buildingYarnStore = cM.Load<Model>("Models/buildingYarnStore");
            buildingYarnStore_sd = buildingYarnStore.Tag as SkinningData;
            if (buildingYarnStore_sd == null)
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            buildingYarnStore_ap = new AnimationPlayer(buildingYarnStore_sd);
            buildingYarnStore_ac = buildingYarnStore_sd.AnimationClips["Take 001"];
            buildingYarnStore_ap.StartClip(buildingYarnStore_ac);
	}

        /// <summary>
        /// Builds the three grids from scratch at their full maximum size. Any arrays assigned
        /// before are replaced, not cleared, so every cell goes back to its default value.
        /// </summary>
        private void initializeTileMap()
        {
            // The first index is the row and the second is the column, the same order that
            // setupBuildingList uses when it stores building rows and columns.
            tileMap = new int[tileMapRowsMax, tileMapColsMax];      // This tileMap is overridden/rebuilt on the run
            tileMapClosed = new int[tileMapRowsMax, tileMapColsMax];// This tileMap remains as initialized below
            tileMapSidewalk = new int[tileMapRowsMax,tileMapColsMax];// Triggers differ for sidewalk
            // The loops visit every cell once, so after this method every cell of tileMap and
            // tileMapClosed holds the walkable value and every cell of tileMapSidewalk holds the
            // ground value. With zero rows or columns the loops do nothing and the arrays stay
            // empty.
            for (int i = 0; i < tileMapRowsMax; i++)
            {
                for (int j = 0; j < tileMapColsMax; j++)
                {
                    // Filling tileMap and tileMapClosed with the same value makes the two grids
                    // start identical; they differ only once other code changes tileMap.
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                    // The sidewalk grid uses its own set of values, tileMapSidewalk_ground here,
                    // rather than the walkable constant that the other two grids use.
                    tileMapSidewalk[i, j] = tileMapSidewalk_ground;
                }
            }
        }

        /// <summary>
        /// Converts grid coordinates to world positions by scaling column and row by unitTileSize.
        /// The column goes into X and the row into Z, and Y is filled in afterwards with one value
        /// shared by every building.
        /// </summary>
        private void setupBuildingPOS()
        {
            // For example, with a tile size of 10 and the apartments at row 5, column 3, this
            // gives (30, 0, 50). The Y of 0 is only temporary, because the chained assignment
            // below replaces it.
            buildingApartments_POS = new Vector3(buildingApartmentsCol * unitTileSize, 0, buildingApartmentsRow * unitTileSize);
            buildingArcade_POS = new Vector3(buildingArcadeCol * unitTileSize, 0, buildingArcadeRow * unitTileSize);
            buildingArtSupplies_POS = new Vector3(buildingArtSuppliesCol * unitTileSize, 0, buildingArtSuppliesRow * unitTileSize);
            buildingBakery_POS = new Vector3(buildingBakeryCol * unitTileSize, 0, buildingBakeryRow * unitTileSize);
            buildingBookStore_POS = new Vector3(buildingBookStoreCol * unitTileSize, 0, buildingBookStoreRow * unitTileSize);
            buildingBurgerPlace_POS = new Vector3(buildingBurgerPlaceCol * unitTileSize, 0, buildingBurgerPlaceRow * unitTileSize);
            buildingChineseFood_POS = new Vector3(buildingChineseFoodCol * unitTileSize, 0, buildingChineseFoodRow * unitTileSize);
            buildingCoffeeShop_POS = new Vector3(buildingCoffeeShopCol * unitTileSize, 0, buildingCoffeeShopRow * unitTileSize);
            buildingComics_POS = new Vector3(buildingComicsCol * unitTileSize, 0, buildingComicsRow * unitTileSize);
            buildingComputerStore_POS = new Vector3(buildingComputerStoreCol * unitTileSize, 0, buildingComputerStoreRow * unitTileSize);
            buildingConstruction_POS = new Vector3(buildingConstructionCol * unitTileSize, 0, buildingConstructionRow * unitTileSize);
            buildingConvenienceStore_POS = new Vector3(buildingConvenienceStoreCol * unitTileSize, 0, buildingConvenienceStoreRow * unitTileSize);
            buildingDollarStore_POS = new Vector3(buildingDollarStoreCol * unitTileSize, 0, buildingDollarStoreRow * unitTileSize);
            buildingElectronicComponents_POS = new Vector3(buildingElectronicComponentsCol * unitTileSize, 0, buildingElectronicComponentsRow * unitTileSize);
            buildingFlowerShop_POS = new Vector3(buildingFlowerShopCol * unitTileSize, 0, buildingFlowerShopRow * unitTileSize);
            buildingGallery_POS = new Vector3(buildingGalleryCol * unitTileSize, 0, buildingGalleryRow * unitTileSize);
            buildingGlassesStore_POS = new Vector3(buildingGlassesStoreCol * unitTileSize, 0, buildingGlassesStoreRow * unitTileSize);
            buildingGroceryStore_POS = new Vector3(buildingGroceryStoreCol * unitTileSize, 0, buildingGroceryStoreRow * unitTileSize);
            buildingHatStore_POS = new Vector3(buildingHatStoreCol * unitTileSize, 0, buildingHatStoreRow * unitTileSize);
            buildingHobbyStore_POS = new Vector3(buildingHobbyStoreCol * unitTileSize, 0, buildingHobbyStoreRow * unitTileSize);
            buildingImportToys_POS = new Vector3(buildingImportToysCol * unitTileSize, 0, buildingImportToysRow * unitTileSize);
            buildingOldBookStore_POS = new Vector3(buildingOldBookStoreCol * unitTileSize, 0, buildingOldBookStoreRow * unitTileSize);
            buildingOldShop_POS = new Vector3(buildingOldShopCol * unitTileSize, 0, buildingOldShopRow * unitTileSize);
            buildingPizzaShop_POS = new Vector3(buildingPizzaShopCol * unitTileSize, 0, buildingPizzaShopRow * unitTileSize);
            buildingPrintingStore_POS = new Vector3(buildingPrintingStoreCol * unitTileSize, 0, buildingPrintingStoreRow * unitTileSize);
            buildingRecordStore_POS = new Vector3(buildingRecordStoreCol * unitTileSize, 0, buildingRecordStoreRow * unitTileSize);
            buildingRentalStore_POS = new Vector3(buildingRentalStoreCol * unitTileSize, 0, buildingRentalStoreRow * unitTileSize);
            buildingSmallOffice_POS = new Vector3(buildingSmallOfficeCol * unitTileSize, 0, buildingSmallOfficeRow * unitTileSize);
            buildingVideoGames_POS = new Vector3(buildingVideoGamesCol * unitTileSize, 0, buildingVideoGamesRow * unitTileSize);
            buildingYarnStore_POS = new Vector3(buildingYarnStoreCol * unitTileSize, 0, buildingYarnStoreRow * unitTileSize);
            // The chained assignment gives every one of the thirty positions the same Y. This
            // works because the positions are Vector3 fields, so their Y components can be
            // assigned in place. The apartments example above ends as (30, -200000, 50).
            buildingApartments_POS.Y = buildingArcade_POS.Y = buildingArtSupplies_POS.Y =
                buildingBakery_POS.Y = buildingBookStore_POS.Y = buildingBurgerPlace_POS.Y =
                buildingChineseFood_POS.Y = buildingCoffeeShop_POS.Y = buildingComics_POS.Y =
                buildingComputerStore_POS.Y = buildingConstruction_POS.Y = buildingConvenienceStore_POS.Y =
                buildingDollarStore_POS.Y = buildingElectronicComponents_POS.Y = buildingFlowerShop_POS.Y =
                buildingGallery_POS.Y = buildingGlassesStore_POS.Y = buildingGroceryStore_POS.Y =
                buildingHatStore_POS.Y = buildingHobbyStore_POS.Y = buildingImportToys_POS.Y =
                buildingOldBookStore_POS.Y = buildingOldShop_POS.Y = buildingPizzaShop_POS.Y =
                buildingPrintingStore_POS.Y = buildingRecordStore_POS.Y = buildingRentalStore_POS.Y =
                buildingSmallOffice_POS.Y = buildingVideoGames_POS.Y = buildingYarnStore_POS.Y = -200000;
        }

        /// <summary>
        /// Appends per-building data to lists. Nothing is cleared first, so calling this twice
        /// doubles every list and shifts the indices other code relies on. Entry n of each row and
        /// column list belongs to the nth building in alphabetical order, from the apartments at
        /// index 0 to the yarn store at index 29.
        /// </summary>
        private void setupBuildingList()
        {
            // Filling in destroyed / not destroyed status
            for (int i = 0; i < 30; i++)
            {
                // Every building starts as not destroyed and not vibrating, and both lists grow by
                // one entry per pass of the loop.
                buildingsDestroyed.Add(false);
                buildingVibrationList.Add(false);
            }
            // Filling in lists with location data
            buildingListRows.Add(buildingApartmentsRow-2);
            // The row and column are stored with offsets of 0, 1 or 2 that differ from building to
            // building, so each pair must stay with its own building. With the apartments at row
            // 5, column 3, index 0 holds row 3 and column 1.
            buildingListCols.Add(buildingApartmentsCol-2);

            buildingListRows.Add(buildingArcadeRow-1);
            buildingListCols.Add(buildingArcadeCol-1);

            buildingListRows.Add(buildingArtSuppliesRow-2);
            buildingListCols.Add(buildingArtSuppliesCol-2);

            // The bakery keeps its row unchanged and only its column is offset, so with row 5,
            // column 3 it stores 5 and 1 at index 3.
            buildingListRows.Add(buildingBakeryRow);
            buildingListCols.Add(buildingBakeryCol-2);

            buildingListRows.Add(buildingBookStoreRow -2);
            buildingListCols.Add(buildingBookStoreCol -2);

            buildingListRows.Add(buildingBurgerPlaceRow);
            buildingListCols.Add(buildingBurgerPlaceCol -2);

            buildingListRows.Add(buildingChineseFoodRow);
            buildingListCols.Add(buildingChineseFoodCol -1);

            buildingListRows.Add(buildingCoffeeShopRow -2);
            // The coffee shop is offset only in its row, the reverse of the bakery; it sits at
            // index 7.
            buildingListCols.Add(buildingCoffeeShopCol);

            buildingListRows.Add(buildingComicsRow);
            buildingListCols.Add(buildingComicsCol -1);

            buildingListRows.Add(buildingComputerStoreRow -1);
            buildingListCols.Add(buildingComputerStoreCol);

            buildingListRows.Add(buildingConstructionRow -2);
            buildingListCols.Add(buildingConstructionCol -1);

            buildingListRows.Add(buildingConvenienceStoreRow -2);
            buildingListCols.Add(buildingConvenienceStoreCol);

            buildingListRows.Add(buildingDollarStoreRow -2);
            buildingListCols.Add(buildingDollarStoreCol -1);

            buildingListRows.Add(buildingElectronicComponentsRow);
            buildingListCols.Add(buildingElectronicComponentsCol -1);

            buildingListRows.Add(buildingFlowerShopRow -2);
            buildingListCols.Add(buildingFlowerShopCol -2);

            buildingListRows.Add(buildingGalleryRow -1);
            buildingListCols.Add(buildingGalleryCol);

            buildingListRows.Add(buildingGlassesStoreRow -2);
            buildingListCols.Add(buildingGlassesStoreCol -2);

            buildingListRows.Add(buildingGroceryStoreRow);
            // The grocery store is the first entry stored with no offset on either coordinate, at
            // index 17.
            buildingListCols.Add(buildingGroceryStoreCol);

            buildingListRows.Add(buildingHatStoreRow -2);
            buildingListCols.Add(buildingHatStoreCol);

            buildingListRows.Add(buildingHobbyStoreRow -1);
            buildingListCols.Add(buildingHobbyStoreCol);

            buildingListRows.Add(buildingImportToysRow -2);
            buildingListCols.Add(buildingImportToysCol);

            buildingListRows.Add(buildingOldBookStoreRow -1);
            buildingListCols.Add(buildingOldBookStoreCol);

            buildingListRows.Add(buildingOldShopRow);
            buildingListCols.Add(buildingOldShopCol -1);

            buildingListRows.Add(buildingPizzaShopRow -1);
            buildingListCols.Add(buildingPizzaShopCol -1);

            buildingListRows.Add(buildingPrintingStoreRow);
            buildingListCols.Add(buildingPrintingStoreCol -2);

            // For each building the row and column adds must stay next to each other, because if a
            // row were added without its column, every later index in one list would fall out of
            // step with the other.
            buildingListRows.Add(buildingRecordStoreRow);
            buildingListCols.Add(buildingRecordStoreCol -1);

            buildingListRows.Add(buildingRentalStoreRow -1);
            buildingListCols.Add(buildingRentalStoreCol);

            buildingListRows.Add(buildingSmallOfficeRow -1);
            buildingListCols.Add(buildingSmallOfficeCol);

            buildingListRows.Add(buildingVideoGamesRow);
            buildingListCols.Add(buildingVideoGamesCol -1);

            buildingListRows.Add(buildingYarnStoreRow);
            // The yarn store is the last entry, at index 29, with both coordinates unchanged,
            // which brings each list to thirty entries from a single call.
            buildingListCols.Add(buildingYarnStoreCol);
        }

        #endregion
    }
}
