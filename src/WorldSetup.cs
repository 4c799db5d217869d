/*
 * Builds the walkable-tile maps, resets and animates a city of thirty building models, and draws
 * the scene. The setup methods stamp blocked rectangles into tileMapClosed and mark single cells
 * in tileMap, the sewer list and the road-block list. ResetWorld puts every building back into its
 * undetonated state, sinks the models, and rebuilds the walls. Update is called each frame with
 * camera and call-node positions; after a frame delay it drives the shared stage counter sState up
 * from 1 to 5 (slide-in) or down from 4 to 1 (slide-out) through slide. Draw and DrawOverlays read
 * sState and the enter, detonate and map flags to choose what to render, and both share one blink
 * counter.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System;
using SkinnedModel;

namespace Chalked
{
    internal partial class World
    {
        #region [ setup tilemaps ]
        /// <summary>
        /// Blocks cells by writing tileMapNode_unwalkable over rectangles, each given as a base
        /// [row, col] plus loop offsets. Every write stores the same value, so overlapping
        /// rectangles do no harm and the blocks can be reordered. Every index must lie inside
        /// tileMapClosed, or the write throws IndexOutOfRangeException and no later block is
        /// stamped. ResetWorld calls this right after setupTileNodeBuildingWallsOpen, so any cell
        /// both methods write ends with the value set here.
        /// </summary>
        private void setupTileNodeBuildingWallsClosed()
        {
            // Offsets -1 to 1 in both directions make a 3x3 block centred on each listed cell. For
            // the first one that is rows 538-540 and columns 387-389.
            for (int row = -1; row < 2; row++)
            {
                for (int col = -1; col < 2; col++)
                {
                    tileMapClosed[539 + row, 388 + col] = tileMapNode_unwalkable;
                    tileMapClosed[548 + row, 108 + col] = tileMapNode_unwalkable;
                    tileMapClosed[362 + row, 110 + col] = tileMapNode_unwalkable;
                    tileMapClosed[362 + row, 320 + col] = tileMapNode_unwalkable;
                    tileMapClosed[309 + row, 400 + col] = tileMapNode_unwalkable;
                    tileMapClosed[119 + row, 320 + col] = tileMapNode_unwalkable;
                }
            }
            // These offsets start at 0, so the listed cell is the top-left corner rather than the
            // centre: rows 62-65, columns 308-311.
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    tileMapClosed[62 + row, 308 + col] = tileMapNode_unwalkable; // inab
                }
            }
            // A corner-based 3x3 block covering rows 308-310 and columns 404-406.
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    tileMapClosed[308 + row, 404 + col] = tileMapNode_unwalkable; // underground passage
                }
            }
            // Three rows by eight columns: rows 547-549, columns 110-117. This lies right next to
            // the 3x3 block centred on [548, 108], whose columns end at 109.
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    tileMapClosed[547 + row, 110 + col] = tileMapNode_unwalkable; // undergorund passage
                }
            }
            // Rows 500-535 and columns 433-548, which is 36 by 116, or 4176 cells.
            for (int row = 0; row < 36; row++)
            {
                for (int col = 0; col < 116; col++)
                {
                    tileMapClosed[500 + row, 433 + col] = tileMapNode_unwalkable; // water
                }
            }
            // Rows 479-534 and columns 585-598. Like the other eastern water strips here, it ends
            // at column 598.
            for (int row = 0; row < 56; row++)
            {
                for (int col = 0; col < 14; col++)
                {
                    tileMapClosed[479 + row, 585 + col] = tileMapNode_unwalkable; // water
                }
            }
            // Rows 372-415 and columns 540-598.
            for (int row = 0; row < 44; row++)
            {
                for (int col = 0; col < 59; col++)
                {
                    tileMapClosed[372 + row, 540 + col] = tileMapNode_unwalkable; // water
                }
            }
            // Rows 258-299 and columns 574-598.
            for (int row = 0; row < 42; row++)
            {
                for (int col = 0; col < 25; col++)
                {
                    tileMapClosed[258 + row, 574 + col] = tileMapNode_unwalkable; // water
                }
            }
            // There is no row base, so this strip starts at row 0: rows 0-22, columns 326-598.
            for (int row = 0; row < 23; row++)
            {
                for (int col = 0; col < 273; col++)
                {
                    tileMapClosed[row, 326 + col] = tileMapNode_unwalkable; // water
                }
            }
            // Rows 0-60 and columns 0-328. Together with the strip above, the top 23 rows are
            // blocked from column 0 through 598, and columns 326-328 are written twice.
            for (int row = 0; row < 61; row++)
            {
                for (int col = 0; col < 329; col++)
                {
                    tileMapClosed[row, col] = tileMapNode_unwalkable; // water
                }
            }
            // A full-height western strip: every row below tileMapRowsMax, in columns 0-36.
            // tileMapClosed must have at least tileMapRowsMax rows.
            for (int row = 0; row < tileMapRowsMax; row++)
            {
                for (int col = 0; col < 37; col++)
                {
                    tileMapClosed[row, col] = tileMapNode_unwalkable; // water
                }
            }
            // Building footprints are placed around each building's stored row and column, with
            // uneven reaches on each side. Changing buildingApartmentsRow or buildingApartmentsCol
            // moves this whole block. Here the rows run from Row-52 to Row+49 and the columns from
            // Col-27 to Col+23, which is 102 by 51, or 5202 cells. Every base must sit far enough
            // from the array edges for its negative offsets.
            for (int row = -52; row < 50; row++)
            {
                for (int col = -27; col < 24; col++)
                {
                    tileMapClosed[buildingApartmentsRow + row, buildingApartmentsCol + col] = tileMapNode_unwalkable; // building
                }
            }
            // The bounds are -25 to 22 on both axes, a 48 by 48 square that sits one cell up-left
            // of the building's stored position.
            for (int row = -25; row < 23; row++)
            {
                for (int col = -25; col < 23; col++)
                {
                    tileMapClosed[buildingArcadeRow + row, buildingArcadeCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -30; row < 26; row++)
            {
                for (int col = -30; col < 28; col++)
                {
                    tileMapClosed[buildingArtSuppliesRow + row, buildingArtSuppliesCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -21; row < 18; row++)
            {
                for (int col = -22; col < 19; col++)
                {
                    tileMapClosed[buildingBakeryRow + row, buildingBakeryCol + col] = tileMapNode_unwalkable; // building
                }
            }
            // 91 rows by 57 columns, from Row-47 to Row+43 and Col-30 to Col+26.
            for (int row = -47; row < 44; row++)
            {
                for (int col = -30; col < 27; col++)
                {
                    tileMapClosed[buildingBookStoreRow + row, buildingBookStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -21; row < 18; row++)
            {
                for (int col = -23; col < 19; col++)
                {
                    tileMapClosed[buildingBurgerPlaceRow + row, buildingBurgerPlaceCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -21; row < 20; row++)
            {
                for (int col = -22; col < 20; col++)
                {
                    tileMapClosed[buildingChineseFoodRow + row, buildingChineseFoodCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -26; row < 23; row++)
            {
                for (int col = -25; col < 22; col++)
                {
                    tileMapClosed[buildingCoffeeShopRow + row, buildingCoffeeShopCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -25; row < 23; row++)
            {
                for (int col = -22; col < 23; col++)
                {
                    tileMapClosed[buildingComicsRow + row, buildingComicsCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -15; row < 13; row++)
            {
                for (int col = -19; col < 17; col++)
                {
                    tileMapClosed[buildingComputerStoreRow + row, buildingComputerStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            // One of the widest footprints: 54 rows by 73 columns, from Col-37 to Col+35.
            for (int row = -29; row < 25; row++)
            {
                for (int col = -37; col < 36; col++)
                {
                    tileMapClosed[buildingConstructionRow + row, buildingConstructionCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -16; row < 13; row++)
            {
                for (int col = -17; col < 14; col++)
                {
                    tileMapClosed[buildingConvenienceStoreRow + row, buildingConvenienceStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -33; row < 30; row++)
            {
                for (int col = -29; col < 26; col++)
                {
                    tileMapClosed[buildingDollarStoreRow + row, buildingDollarStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -25; row < 22; row++)
            {
                for (int col = -35; col < 33; col++)
                {
                    tileMapClosed[buildingElectronicComponentsRow + row, buildingElectronicComponentsCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -26; row < 23; row++)
            {
                for (int col = -25; col < 22; col++)
                {
                    tileMapClosed[buildingFlowerShopRow + row, buildingFlowerShopCol + col] = tileMapNode_unwalkable; // building
                }
            }
            // 26 rows by 33 columns, from Row-15 to Row+10 and Col-18 to Col+14.
            for (int row = -15; row < 11; row++)
            {
                for (int col = -18; col < 15; col++)
                {
                    tileMapClosed[buildingGalleryRow + row, buildingGalleryCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -20; row < 16; row++)
            {
                for (int col = -22; col < 19; col++)
                {
                    tileMapClosed[buildingGlassesStoreRow + row, buildingGlassesStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -24; row < 23; row++)
            {
                for (int col = -23; col < 20; col++)
                {
                    tileMapClosed[buildingGroceryStoreRow + row, buildingGroceryStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -17; row < 13; row++)
            {
                for (int col = -19; col < 17; col++)
                {
                    tileMapClosed[buildingHatStoreRow + row, buildingHatStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -16; row < 14; row++)
            {
                for (int col = -20; col < 17; col++)
                {
                    tileMapClosed[buildingHobbyStoreRow + row, buildingHobbyStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -20; row < 16; row++)
            {
                for (int col = -22; col < 20; col++)
                {
                    tileMapClosed[buildingImportToysRow + row, buildingImportToysCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -16; row < 14; row++)
            {
                for (int col = -16; col < 13; col++)
                {
                    tileMapClosed[buildingOldBookStoreRow + row, buildingOldBookStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -18; row < 15; row++)
            {
                for (int col = -17; col < 14; col++)
                {
                    tileMapClosed[buildingOldShopRow + row, buildingOldShopCol + col] = tileMapNode_unwalkable; // building
                }
            }
            // 92 rows by 68 columns, or 6256 cells, from Row-47 to Row+44 and Col-35 to Col+32.
            for (int row = -47; row < 45; row++)
            {
                for (int col = -35; col < 33; col++)
                {
                    tileMapClosed[buildingPizzaShopRow + row, buildingPizzaShopCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -17; row < 14; row++)
            {
                for (int col = -18; col < 15; col++)
                {
                    tileMapClosed[buildingPrintingStoreRow + row, buildingPrintingStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -20; row < 18; row++)
            {
                for (int col = -21; col < 18; col++)
                {
                    tileMapClosed[buildingRecordStoreRow + row, buildingRecordStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -16; row < 14; row++)
            {
                for (int col = -17; col < 14; col++)
                {
                    tileMapClosed[buildingRentalStoreRow + row, buildingRentalStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -15; row < 13; row++)
            {
                for (int col = -22; col < 15; col++)
                {
                    tileMapClosed[buildingSmallOfficeRow + row, buildingSmallOfficeCol + col] = tileMapNode_unwalkable; // building
                }
            }
            for (int row = -20; row < 18; row++)
            {
                for (int col = -17; col < 15; col++)
                {
                    tileMapClosed[buildingVideoGamesRow + row, buildingVideoGamesCol + col] = tileMapNode_unwalkable; // building
                }
            }
            // The last footprint: 35 rows by 55 columns, from Row-19 to Row+15 and Col-29 to
            // Col+25.
            for (int row = -19; row < 16; row++)
            {
                for (int col = -29; col < 26; col++)
                {
                    tileMapClosed[buildingYarnStoreRow + row, buildingYarnStoreCol + col] = tileMapNode_unwalkable; // building
                }
            }
        }
        /// <summary>
        /// Marks thirteen single cells, not blocks, in tileMap rather than tileMapClosed. Indices
        /// are [row, col], and each write replaces whatever the cell held before.
        /// </summary>
        private void setupTileNodeSafePoints()
        {
            tileMap[78, 163] = tileMapNode_safePoint; // inab
            tileMap[69, 353] = tileMapNode_safePoint;
            tileMap[213, 87] = tileMapNode_safePoint;
            tileMap[221, 224] = tileMapNode_safePoint; // police station
            tileMap[258, 331] = tileMapNode_safePoint; // hospital
            tileMap[212, 468] = tileMapNode_safePoint;
            tileMap[365, 172] = tileMapNode_safePoint;
            tileMap[378, 354] = tileMapNode_safePoint;
            tileMap[347, 522] = tileMapNode_safePoint;
            tileMap[478, 89] = tileMapNode_safePoint;
            tileMap[538, 203] = tileMapNode_safePoint; // underground passage
            tileMap[537, 340] = tileMapNode_safePoint;
            tileMap[514, 477] = tileMapNode_safePoint;
        }
        /// <summary>
        /// Records each sewer cell in two places: as Vector2(row, col) in sewerNodeList, and as
        /// tileMapNode_removal in tileMap at the same indices, so the list and the map point to the
        /// same cells. Each call appends to the list again, so a second call leaves duplicate
        /// entries, while the map writes give the same result every time.
        /// </summary>
        private void setupTileNodeRemovals()
        {
            // sewers
            sewerNodeList.Add(new Vector2(353, 352));
            tileMap[353, 352] = tileMapNode_removal;
            sewerNodeList.Add(new Vector2(54, 355));
            tileMap[54, 355] = tileMapNode_removal;
            sewerNodeList.Add(new Vector2(323, 129));
            tileMap[323, 129] = tileMapNode_removal;
            sewerNodeList.Add(new Vector2(563, 259));
            tileMap[563, 259] = tileMapNode_removal;
            sewerNodeList.Add(new Vector2(578, 535));
            tileMap[578, 535] = tileMapNode_removal;
        }
        /// <summary>
        /// Appends twenty positions in the same (row, col) order used by the tile maps. Four of the
        /// five sewer cells from setupTileNodeRemovals appear here again; (323, 129) does not. Like
        /// the sewer list, this only appends, so calling it again duplicates every entry.
        /// </summary>
        private void setupRoadBlockSpawnNodes()
        {
            // extended land
            roadBlockNodeList.Add(new Vector2(339, 583));
            roadBlockNodeList.Add(new Vector2(570, 584));
            roadBlockNodeList.Add(new Vector2(584, 71));
            roadBlockNodeList.Add(new Vector2(94, 44));
            roadBlockNodeList.Add(new Vector2(466, 463));
            // buildings
            roadBlockNodeList.Add(new Vector2(346, 208));
            roadBlockNodeList.Add(new Vector2(337, 49));
            roadBlockNodeList.Add(new Vector2(474, 196));
            roadBlockNodeList.Add(new Vector2(444, 243));
            roadBlockNodeList.Add(new Vector2(590, 377));
            roadBlockNodeList.Add(new Vector2(564, 459));
            roadBlockNodeList.Add(new Vector2(445, 71));
                // sewers
            roadBlockNodeList.Add(new Vector2(353, 352));
            roadBlockNodeList.Add(new Vector2(54, 355));
            roadBlockNodeList.Add(new Vector2(563, 259));
            roadBlockNodeList.Add(new Vector2(578, 535));
            // random
            roadBlockNodeList.Add(new Vector2(155, 528));
            roadBlockNodeList.Add(new Vector2(220, 212));
            roadBlockNodeList.Add(new Vector2(456, 574));
            roadBlockNodeList.Add(new Vector2(39, 414));
        }
        #endregion

        #region [ reset world ]
        /// <summary>
        /// Returns the world to its starting state. resetGenericVars runs first, so sState, the
        /// frame delay and every model position are reset before the walls are rebuilt. The
        /// open-wall setup runs before the closed-wall setup, which then blocks every building
        /// footprint again, including those of buildings that were detonated. The per-building
        /// flags are cleared last.
        /// </summary>
        public void ResetWorld()
        {
            resetGenericVars();
            setupTileNodeBuildingWallsOpen();
            setupTileNodeBuildingWallsClosed();
            // Thirty slots, one per building reset below. Both arrays must hold at least thirty
            // entries or this loop throws.
            for (int i = 0; i < 30; i++)//init system-relevant lists
            {
                buildingsDestroyed[i] = false;
                buildingVibrationList[i] = false;
            }
            //center buildings
            buildingApartments_beingDetonated = false;
            buildingApartments_removed = false; // remove wall tiles if detonated
            buildingApartments_ap.StartClip(buildingApartments_ac);
            buildingArcade_beingDetonated = false;
            buildingArcade_removed = false; // remove wall tiles if detonated
            buildingArcade_ap.StartClip(buildingArcade_ac);
            buildingArtSupplies_beingDetonated = false;
            buildingArtSupplies_removed = false; // remove wall tiles if detonated
            buildingArtSupplies_ap.StartClip(buildingArtSupplies_ac);
            buildingBakery_beingDetonated = false;
            buildingBakery_removed = false; // remove wall tiles if detonated
            buildingBakery_ap.StartClip(buildingBakery_ac);
            buildingBookStore_beingDetonated = false;
            buildingBookStore_removed = false; // remove wall tiles if detonated
            buildingBookStore_ap.StartClip(buildingBookStore_ac);
            buildingBurgerPlace_beingDetonated = false;
            buildingBurgerPlace_removed = false; // remove wall tiles if detonated
            buildingBurgerPlace_ap.StartClip(buildingBurgerPlace_ac);
            buildingChineseFood_beingDetonated = false;
            buildingChineseFood_removed = false; // remove wall tiles if detonated
            buildingChineseFood_ap.StartClip(buildingChineseFood_ac);
            buildingCoffeeShop_beingDetonated = false;
            buildingCoffeeShop_removed = false; // remove wall tiles if detonated
            buildingCoffeeShop_ap.StartClip(buildingCoffeeShop_ac);
            buildingComics_beingDetonated = false;
            buildingComics_removed = false; // remove wall tiles if detonated
            buildingComics_ap.StartClip(buildingComics_ac);
            buildingComputerStore_beingDetonated = false;
            buildingComputerStore_removed = false; // remove wall tiles if detonated
            buildingComputerStore_ap.StartClip(buildingComputerStore_ac);
            buildingConstruction_beingDetonated = false;
            buildingConstruction_removed = false; // remove wall tiles if detonated
            buildingConstruction_ap.StartClip(buildingConstruction_ac);
            buildingConvenienceStore_beingDetonated = false;
            buildingConvenienceStore_removed = false; // remove wall tiles if detonated
            buildingConvenienceStore_ap.StartClip(buildingConvenienceStore_ac);
            buildingDollarStore_beingDetonated = false;
            buildingDollarStore_removed = false; // remove wall tiles if detonated
            buildingDollarStore_ap.StartClip(buildingDollarStore_ac);
            buildingElectronicComponents_beingDetonated = false;
            buildingElectronicComponents_removed = false; // remove wall tiles if detonated
            buildingElectronicComponents_ap.StartClip(buildingElectronicComponents_ac);
            buildingFlowerShop_beingDetonated = false;
            buildingFlowerShop_removed = false; // remove wall tiles if detonated
            buildingFlowerShop_ap.StartClip(buildingFlowerShop_ac);
            buildingGallery_beingDetonated = false;
            buildingGallery_removed = false; // remove wall tiles if detonated
            buildingGallery_ap.StartClip(buildingGallery_ac);
            buildingGlassesStore_beingDetonated = false;
            buildingGlassesStore_removed = false; // remove wall tiles if detonated
            buildingGlassesStore_ap.StartClip(buildingGlassesStore_ac);
            buildingGroceryStore_beingDetonated = false;
            buildingGroceryStore_removed = false; // remove wall tiles if detonated
            buildingGroceryStore_ap.StartClip(buildingGroceryStore_ac);
            buildingHatStore_beingDetonated = false;
            buildingHatStore_removed = false; // remove wall tiles if detonated
            buildingHatStore_ap.StartClip(buildingHatStore_ac);
            buildingHobbyStore_beingDetonated = false;
            buildingHobbyStore_removed = false; // remove wall tiles if detonated
            buildingHobbyStore_ap.StartClip(buildingHobbyStore_ac);
            buildingImportToys_beingDetonated = false;
            buildingImportToys_removed = false; // remove wall tiles if detonated
            buildingImportToys_ap.StartClip(buildingImportToys_ac);
            buildingOldBookStore_beingDetonated = false;
            buildingOldBookStore_removed = false; // remove wall tiles if detonated
            buildingOldBookStore_ap.StartClip(buildingOldBookStore_ac);
            buildingOldShop_beingDetonated = false;
            buildingOldShop_removed = false; // remove wall tiles if detonated
            buildingOldShop_ap.StartClip(buildingOldShop_ac);
            buildingPizzaShop_beingDetonated = false;
            buildingPizzaShop_removed = false; // remove wall tiles if detonated
            buildingPizzaShop_ap.StartClip(buildingPizzaShop_ac);
            buildingPrintingStore_beingDetonated = false;
            buildingPrintingStore_removed = false; // remove wall tiles if detonated
            buildingPrintingStore_ap.StartClip(buildingPrintingStore_ac);
            buildingRecordStore_beingDetonated = false;
            buildingRecordStore_removed = false; // remove wall tiles if detonated
            buildingRecordStore_ap.StartClip(buildingRecordStore_ac);
            buildingRentalStore_beingDetonated = false;
            buildingRentalStore_removed = false; // remove wall tiles if detonated
            buildingRentalStore_ap.StartClip(buildingRentalStore_ac);
            buildingSmallOffice_beingDetonated = false;
            buildingSmallOffice_removed = false; // remove wall tiles if detonated
            buildingSmallOffice_ap.StartClip(buildingSmallOffice_ac);
            buildingVideoGames_beingDetonated = false;
            buildingVideoGames_removed = false; // remove wall tiles if detonated
            buildingVideoGames_ap.StartClip(buildingVideoGames_ac);
            buildingYarnStore_beingDetonated = false;
            buildingYarnStore_removed = false; // remove wall tiles if detonated
            buildingYarnStore_ap.StartClip(buildingYarnStore_ac);
        }
        /// <summary>
        /// Sets stage 1 and zeroes delayFrameCount, so Update waits delayFrameCountMax frames again
        /// before any sliding. The ground goes back to its out position. inaBPOS gets a copy of it,
        /// because Vector3 is a struct, so later slides of one do not move the other. The blink
        /// state and the enter and detonate flags start off.
        /// </summary>
        private void resetGenericVars()
        {
            sState = 1;
            delayFrameCount = 0;
            environmentGroundPOS = environmentGroundOutPOS;
            inaBPOS = environmentGroundPOS;
            // The sky dome is placed above its target of 0. Slide-in only moves values that are
            // below the target, so slide snaps the dome straight to 0 on its first stage-4 call.
            skyDomePOS = new Vector3(0, 800000f, 0);
            ableToEnterBuilding = false;
            ableToDetonateBuilding = false;
            controllerIsVibrating = false;
            blinkCallnodeButton = 0;
            blinkCounter = 0;
            // buildings start far below the ground
            float hiddenY = -200000f;
            // Every building gets the same depth. Slide-in scales each step by the current height,
            // so buildings that start equal and use the same speed move in lockstep and arrive on
            // the same call.
            buildingYarnStore_POS.Y = hiddenY;
            buildingVideoGames_POS.Y = hiddenY;
            buildingSmallOffice_POS.Y = hiddenY;
            buildingRentalStore_POS.Y = hiddenY;
            buildingRecordStore_POS.Y = hiddenY;
            buildingPrintingStore_POS.Y = hiddenY;
            buildingPizzaShop_POS.Y = hiddenY;
            buildingOldShop_POS.Y = hiddenY;
            buildingOldBookStore_POS.Y = hiddenY;
            buildingImportToys_POS.Y = hiddenY;
            buildingHobbyStore_POS.Y = hiddenY;
            buildingHatStore_POS.Y = hiddenY;
            buildingGroceryStore_POS.Y = hiddenY;
            buildingGlassesStore_POS.Y = hiddenY;
            buildingGallery_POS.Y = hiddenY;
            buildingFlowerShop_POS.Y = hiddenY;
            buildingElectronicComponents_POS.Y = hiddenY;
            buildingDollarStore_POS.Y = hiddenY;
            buildingConvenienceStore_POS.Y = hiddenY;
            buildingConstruction_POS.Y = hiddenY;
            buildingComputerStore_POS.Y = hiddenY;
            buildingComics_POS.Y = hiddenY;
            buildingCoffeeShop_POS.Y = hiddenY;
            buildingChineseFood_POS.Y = hiddenY;
            buildingBurgerPlace_POS.Y = hiddenY;
            buildingBookStore_POS.Y = hiddenY;
            buildingBakery_POS.Y = hiddenY;
            buildingArtSupplies_POS.Y = hiddenY;
            buildingArcade_POS.Y = hiddenY;
            buildingApartments_POS.Y = hiddenY;
        }
        #endregion

        #region [ update ]
        /// <summary>
        /// Runs once per frame. It stores the camera and converts the call node from tile to world
        /// space: cnPOS.Y becomes X and cnPOS.X becomes Z, each multiplied by unitTileSize, at
        /// height 0. For example, cnPOS (10, 20) with a tile size of 4 gives (80, 0, 40). It then
        /// either counts down the delay or advances one slide stage.
        /// </summary>
        public void Update(Vector3 cPOS, Vector3 cLookAtPOS, Vector2 cnPOS)
        {
            cameraPOS = cPOS;
            cameraLookAtPOS = cLookAtPOS;
            callNodePOS = new Vector3(cnPOS.Y * unitTileSize, 0, cnPOS.X * unitTileSize);
            // While the count is below the maximum, the frame only increments it. The frame that
            // reaches the maximum still does not slide, so with a maximum of 3, frames 1-3 count
            // and frame 4 is the first to slide. If both sliding flags are set, slide-in wins.
            if (delayFrameCount >= delayFrameCountMax)
            {
                if (isSlidingIn)
                {
                    if (sState < 5) UpdateSlideIn();
                    // state only gets checked after delay; if should be > 5, then won't run once
                }
                else if (isSlidingOut)
                {
                    if (sState > 1) UpdateSlideOut();
                    // state only gets checked after delay; if should be < 1, then won't run once
                }
            }
            else if (delayFrameCount < delayFrameCountMax) delayFrameCount++;
        }
        // take care of the initial intro sliding in
        public void UpdateSlideIn()
        {
            // Advances the slide-in one stage per call: stage 1 raises the ground, 2 the
            // buildings, 3 inaB and 4 the sky dome. A stage moves on only when slide reports
            // arrival, and each move plays the "interface_cancel" cue. The last stage clears
            // isSlidingIn, so Update stops calling this method.
            if (sState == 1)
            {
                if (slide(ref environmentGroundPOS, 0, slideSpeedIntro))
                {
                    sState = 2;
                    soundBank.PlayCue("interface_cancel");
                }
            }
            else if (sState == 2)
            {
                // Only these buildings rise. They all start at the same depth and use the same
                // speed, so they reach 0 together.
                slide(ref buildingApartments_POS, 0, slideSpeedIntro);
                slide(ref buildingArtSupplies_POS, 0, slideSpeedIntro);
                slide(ref buildingBakery_POS, 0, slideSpeedIntro);
                slide(ref buildingBookStore_POS, 0, slideSpeedIntro);
                slide(ref buildingBurgerPlace_POS, 0, slideSpeedIntro);
                slide(ref buildingChineseFood_POS, 0, slideSpeedIntro);
                slide(ref buildingCoffeeShop_POS, 0, slideSpeedIntro);
                slide(ref buildingComputerStore_POS, 0, slideSpeedIntro);
                slide(ref buildingConstruction_POS, 0, slideSpeedIntro);
                slide(ref buildingFlowerShop_POS, 0, slideSpeedIntro);
                slide(ref buildingGroceryStore_POS, 0, slideSpeedIntro);
                slide(ref buildingHatStore_POS, 0, slideSpeedIntro);
                slide(ref buildingHobbyStore_POS, 0, slideSpeedIntro);
                slide(ref buildingImportToys_POS, 0, slideSpeedIntro);
                slide(ref buildingOldBookStore_POS, 0, slideSpeedIntro);
                slide(ref buildingRentalStore_POS, 0, slideSpeedIntro);
                slide(ref buildingYarnStore_POS, 0, slideSpeedIntro);
                // The exact float comparison works because slide assigns the target exactly on
                // arrival. Once the checked buildings are at 0, the thirteen buildings that were
                // not slid are set straight to 0, so they appear at once instead of rising.
                if (buildingApartments_POS.Y == 0f && buildingArtSupplies_POS.Y == 0f && buildingBakery_POS.Y == 0f && buildingBookStore_POS.Y == 0f && buildingBurgerPlace_POS.Y == 0f && buildingChineseFood_POS.Y == 0f && buildingCoffeeShop_POS.Y == 0f && buildingComputerStore_POS.Y == 0f && buildingFlowerShop_POS.Y == 0f && buildingGroceryStore_POS.Y == 0f && buildingHatStore_POS.Y == 0f && buildingHobbyStore_POS.Y == 0f && buildingImportToys_POS.Y == 0f && buildingOldBookStore_POS.Y == 0f && buildingRentalStore_POS.Y == 0f && buildingYarnStore_POS.Y == 0f)
                {
                    buildingSmallOffice_POS.Y = 0f;
                    buildingVideoGames_POS.Y = 0f;
                    buildingOldShop_POS.Y = 0f;
                    buildingPizzaShop_POS.Y = 0f;
                    buildingPrintingStore_POS.Y = 0f;
                    buildingRecordStore_POS.Y = 0f;
                    buildingGallery_POS.Y = 0f;
                    buildingGlassesStore_POS.Y = 0f;
                    buildingConvenienceStore_POS.Y = 0f;
                    buildingDollarStore_POS.Y = 0f;
                    buildingElectronicComponents_POS.Y = 0f;
                    buildingComics_POS.Y = 0f;
                    buildingArcade_POS.Y = 0f;
                    sState = 3;
                    soundBank.PlayCue("interface_cancel");
                }
            }
            else if (sState == 3)
            {
                // inaB starts at the ground's out position and eases up to 0 before the dome stage
                // begins.
                if (slide(ref inaBPOS, 0, slideSpeedIntro))
                {
                    sState = 4;
                    soundBank.PlayCue("interface_cancel");
                }
            }
            else if (sState == 4)
            {
                // The dome is above its target, so slide snaps it on the first call; the stage
                // ends at 5 and slide-in is switched off.
                if (slide(ref skyDomePOS, 0, slideSpeedIntro))
                {
                    sState = 5;
                    soundBank.PlayCue("interface_cancel");
                    isSlidingIn = false;
                }
            }
        }
        /// <summary>
        /// Reverses the intro one stage per call, going down from 4. Stage 4 lowers thirteen
        /// buildings and the ground to environmentGroundOutPOS.Y, stage 3 handles inaB, and stage 2
        /// handles the dome. Reaching stage 1 clears isSlidingOut and sets isDoneSlidingOut. Update
        /// only calls this while sState is above 1.
        /// </summary>
        public void UpdateSlideOut()
        {
            if (sState == 4)
            {
                // The && chain short-circuits, so only the first slide that has not arrived runs
                // on each call. The buildings therefore sink one after another in the listed
                // order, and the ground goes last. The stage moves on only when the ground has
                // arrived too. These slides use two-thirds of the intro speed.
                if (slide(ref buildingFlowerShop_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingElectronicComponents_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingRecordStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingArcade_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingApartments_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingArtSupplies_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingBookStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingCoffeeShop_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingGroceryStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingOldBookStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingHobbyStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingYarnStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingBakery_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref environmentGroundPOS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f))
                {
                    sState = 3;
                }
            }
            else if (sState == 3)
            {
                // With a target of 0, the slide-out step is |0| times the speed, which is zero.
                // This returns true only once inaB is already within 5 above 0; the intro leaves
                // it at exactly 0.
                if (slide(ref inaBPOS, 0, slideSpeedIntro / 2)) sState = 2;
            }
            else if (sState == 2)
            {
                // Same zero-step case as above, for the dome, which the intro also leaves at 0.
                // Finishing here ends the slide-out.
                if (slide(ref skyDomePOS, 0, slideSpeedIntro / 2))
                {
                    sState = 1;
                    isSlidingOut = false;
                    isDoneSlidingOut = true;
                }
            }
            // This runs after the stage switch above, in the same call, so it already applies on
            // the call that drops sState from 4 to 3. These seventeen buildings and the thirteen
            // in the chain make up all thirty buildings.
            if (sState > 1 && sState < 4)
            {
                slide(ref buildingBurgerPlace_POS, 0, slideSpeedIntro);
                slide(ref buildingChineseFood_POS, 0, slideSpeedIntro);
                slide(ref buildingComics_POS, 0, slideSpeedIntro);
                slide(ref buildingComputerStore_POS, 0, slideSpeedIntro);
                slide(ref buildingConstruction_POS, 0, slideSpeedIntro);
                slide(ref buildingConvenienceStore_POS, 0, slideSpeedIntro);
                slide(ref buildingDollarStore_POS, 0, slideSpeedIntro);
                slide(ref buildingGallery_POS, 0, slideSpeedIntro);
                slide(ref buildingGlassesStore_POS, 0, slideSpeedIntro);
                slide(ref buildingHatStore_POS, 0, slideSpeedIntro);
                slide(ref buildingImportToys_POS, 0, slideSpeedIntro);
                slide(ref buildingOldShop_POS, 0, slideSpeedIntro);
                slide(ref buildingPizzaShop_POS, 0, slideSpeedIntro);
                slide(ref buildingPrintingStore_POS, 0, slideSpeedIntro);
                slide(ref buildingRentalStore_POS, 0, slideSpeedIntro);
                slide(ref buildingSmallOffice_POS, 0, slideSpeedIntro);
                slide(ref buildingVideoGames_POS, 0, slideSpeedIntro);
            }
        }
        // function to handle movement of intro sliding
        private bool slide(ref Vector3 startPOS, float endPOS, float incrementValue)
        {
            // Moves only Y toward endPOS and returns true once it has arrived. Sliding in, the
            // step is |Y| times the increment, and with the 0 target every slide-in call uses,
            // that is the remaining distance, so the motion eases in. For example, Y -200000 with
            // an increment of 0.1 becomes -180000, then -162000, and snaps to 0 once it is at or
            // above -5. The increment must be positive for the value to move, and a value already
            // at or above endPOS-5 snaps at once.
            if (isSlidingIn)
            {
                if (startPOS.Y < endPOS - 5f)
                {
                    float distance = Math.Abs(startPOS.Y) * incrementValue;
                    startPOS.Y += distance;
                    return false;
                }
                else
                {
                    startPOS.Y = endPOS;
                    return true;
                }
            }
            else if (isSlidingOut)
            {
                // Sliding out, the step is a constant |endPOS| times the increment, not a fraction
                // of the remaining distance. For example, a target of -30000 with an increment of
                // 0.04 drops 1200 per call until Y is within 5 above the target.
                if (startPOS.Y > endPOS + 5f)
                {
                    float distance = Math.Abs(endPOS) * incrementValue;
                    startPOS.Y -= distance;
                    return false;
                }
                else
                {
                    startPOS.Y = endPOS;
                    return true;
                }
            }
            else
            {
                // With neither flag set, the value jumps to the target but reports false, so no
                // stage machine advances.
                startPOS.Y = endPOS;
                return false;
            }
        }
        #endregion

        #region [ draw ]
        /// <summary>
        /// Sets depth testing back to Default, because DrawOverlays turns it off. The float cast
        /// avoids integer division: a 1280 by 720 viewport gives about 1.778. Layers are added as
        /// the stages go up: ground at 1, buildings from 2, inaB from 3 and the dome from 4. This
        /// matches the order in which the slide-in brings each one into place.
        /// </summary>
        public void Draw(Vector3 pPOS, float pSlopeL, float pSlopeR, GraphicsDeviceManager graphics)
        {
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            aspectRatio = graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;
            if (sState >= 4)
            {
                drawEnvironmentDome();
                drawEnvironmentGround();
                drawEnvironmentInaB();
                drawBuilding_All(pPOS, pSlopeL, pSlopeR);
            }
            else if (sState >= 3)
            {
                // Stage 3 draws everything except the dome, which is not yet in place.
                drawEnvironmentGround();
                drawEnvironmentInaB();
                drawBuilding_All(pPOS, pSlopeL, pSlopeR);
            }
            else if (sState >= 2)
            {
                drawEnvironmentGround();
                drawBuilding_All(pPOS, pSlopeL, pSlopeR);
            }
            else if (sState >= 1)
            {
                drawEnvironmentGround();
            }
            // Every blinkCounterMax Draw calls, blinkCallnodeButton flips between 0 and 1, and any
            // other value resets it to 0. DrawOverlays advances the same counter, so if both run
            // in a frame with their conditions met, the flip comes twice as fast.
            if (ableToDetonateBuilding)
            {
            blinkCounter++;
            if (blinkCounter >= blinkCounterMax)
            {
                blinkCounter = 0;
                if (blinkCallnodeButton == 1)
                {
                    blinkCallnodeButton = 0;
                }
                else if (blinkCallnodeButton == 0)
                {
                    blinkCallnodeButton = 1;
                }
                else
                {
                    blinkCallnodeButton = 0;
                }
            }
                // On phase 0 the detonate marker is drawn. On phase 1 the enter marker is drawn
                // only when entering is also allowed, so the two markers take turns. With
                // detonation alone, phase 1 draws nothing and the detonate marker blinks.
                if (blinkCallnodeButton == 0)
                {
                    drawDetonateBuildingNode(pPOS);
                }
                else
                {
                    if (ableToEnterBuilding)
                    {
                        if (blinkCallnodeButton == 1)
                        {
                            drawEnterBuildingNode(pPOS);
                        }
                    }
                }
            }
            else if (!ableToDetonateBuilding && ableToEnterBuilding)
            {
                // When only entering is possible, its marker is drawn on every frame without
                // blinking.
                drawEnterBuildingNode(pPOS);
            }
        }
        #endregion

        #region [ overlays ]
        /// <summary>
        /// Draws the map overlays only while viewingMap is true, with depth testing off so they
        /// draw over the scene. When a call node can be set, the node is drawn on every frame and
        /// its button blinks on the shared counter; otherwise the "unable" marker is drawn instead.
        /// </summary>
        public void DrawOverlays(Vector3 pPOS, GraphicsDeviceManager graphics)
        {
            if (viewingMap)
            {
                graphics.GraphicsDevice.DepthStencilState = DepthStencilState.None;
                if (okToSetCallInNode)
                {
                    drawCallNode();
                    blinkCounter++;
                    if (blinkCounter >= blinkCounterMax)
                    {
                        blinkCounter = 0;
                        if (blinkCallnodeButton == 1)
                        {
                            blinkCallnodeButton = 0;
                        }
                        else if (blinkCallnodeButton == 0)
                        {
                            blinkCallnodeButton = 1;
                        }
                        else
                        {
                            blinkCallnodeButton = 0;
                        }
                    }
                    // The button shows only on phase 0, so it is visible for half of every blink
                    // cycle.
                    if (blinkCallnodeButton == 0)
                    {
                        drawCallNodeButton();
                    }
                }
                else
                {
                    if (!okToSetCallInNode)
                    {
                        drawCallNodeUnable();
                    }
                }
                // Turns depth testing back on for anything drawn after the overlays.
                graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            }
        }
        #endregion
    }
}
