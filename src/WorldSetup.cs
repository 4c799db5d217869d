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
        /// Marks blocked tiles in tileMapClosed. Indices are [row, column]; every footprint must
        /// fit inside the array, or an IndexOutOfRangeException stops setup partway.
        /// </summary>
        private void setupTileNodeBuildingWallsClosed()
        {
            // 3x3 blocks centred on each listed tile, because the offsets run from -1 to 1.
            for (int o = -1; o < 2; o++)
            {
                for (int p = -1; p < 2; p++)
                {
                    tileMapClosed[(int)(539 + o), (int)(388 + p)] = tileMapNode_unwalkable;
                    tileMapClosed[(int)(548 + o), (int)(108 + p)] = tileMapNode_unwalkable;
                    tileMapClosed[(int)(362 + o), (int)(110 + p)] = tileMapNode_unwalkable;
                    tileMapClosed[(int)(362 + o), (int)(320 + p)] = tileMapNode_unwalkable;
                    tileMapClosed[(int)(309 + o), (int)(400 + p)] = tileMapNode_unwalkable;
                    tileMapClosed[(int)(119 + o), (int)(320 + p)] = tileMapNode_unwalkable;
                }
            }
            // 4x4 block starting at (62, 308) and growing toward higher rows and columns.
            for (int q = 0; q < 4; q++)
            {
                for (int r = 0; r < 4; r++)
                {
                    tileMapClosed[(int)(62 + q), (int)(308 + r)] = tileMapNode_unwalkable; // inab
                }
            }
            for (int s = 0; s < 3; s++)
            {
                for (int t = 0; t < 3; t++)
                {
                    tileMapClosed[(int)(308 + s), (int)(404 + t)] = tileMapNode_unwalkable; // underground passage
                }
            }
            for (int u = 0; u < 3; u++)
            {
                for (int v = 0; v < 8; v++)
                {
                    tileMapClosed[(int)(547 + u), (int)(110 + v)] = tileMapNode_unwalkable; // undergorund passage
                }
            }
            // Water areas are rectangles given by a corner and a size; e.g. this one covers rows
            // 500 to 535 and columns 433 to 548.
            for (int w = 0; w < 36; w++)
            {
                for (int x = 0; x < 116; x++)
                {
                    tileMapClosed[(int)(500 + w), (int)(433 + x)] = tileMapNode_unwalkable; // water
                }
            }
            for (int y = 0; y < 56; y++)
            {
                for (int z = 0; z < 14; z++)
                {
                    tileMapClosed[(int)(479 + y), (int)(585 + z)] = tileMapNode_unwalkable; // water
                }
            }
            for (int aa = 0; aa < 44; aa++)
            {
                for (int ab = 0; ab < 59; ab++)
                {
                    tileMapClosed[(int)(372 + aa), (int)(540 + ab)] = tileMapNode_unwalkable; // water
                }
            }
            for (int ac = 0; ac < 42; ac++)
            {
                for (int ad = 0; ad < 25; ad++)
                {
                    tileMapClosed[(int)(258 + ac), (int)(574 + ad)] = tileMapNode_unwalkable; // water
                }
            }
            for (int ae = 0; ae < 23; ae++)
            {
                for (int af = 0; af < 273; af++)
                {
                    tileMapClosed[(int)(0 + ae), (int)(326 + af)] = tileMapNode_unwalkable; // water
                }
            }
            for (int ag = 0; ag < 61; ag++)
            {
                for (int ah = 0; ah < 329; ah++)
                {
                    tileMapClosed[(int)(0 + ag), (int)(0 + ah)] = tileMapNode_unwalkable; // water
                }
            }
            // Columns 0 to 36 across 600 rows, so the array needs at least 600 rows.
            for (int ai = 0; ai < 600; ai++)
            {
                for (int aj = 0; aj < 37; aj++)
                {
                    tileMapClosed[(int)(0 + ai), (int)(0 + aj)] = tileMapNode_unwalkable; // water
                }
            }
            // Building footprints run from a negative offset up to one less than the positive
            // bound around the building's stored row and column, so a footprint is not centred;
            // e.g. rows -52 to 49 give 102 rows.
            for (int ak = -52; ak < 50; ak++)
            {
                for (int al = -27; al < 24; al++)
                {
                    tileMapClosed[(int)(buildingApartmentsRow + ak), (int)(buildingApartmentsCol + al)] = tileMapNode_unwalkable; // building
                }
            }
            for (int am = -25; am < 23; am++)
            {
                for (int an = -25; an < 23; an++)
                {
                    tileMapClosed[(int)(buildingArcadeRow + am), (int)(buildingArcadeCol + an)] = tileMapNode_unwalkable; // building
                }
            }
            for (int ao = -30; ao < 26; ao++)
            {
                for (int ap = -30; ap < 28; ap++)
                {
                    tileMapClosed[(int)(buildingArtSuppliesRow + ao), (int)(buildingArtSuppliesCol + ap)] = tileMapNode_unwalkable; // building
                }
            }
            for (int aq = -21; aq < 18; aq++)
            {
                for (int ar = -22; ar < 19; ar++)
                {
                    tileMapClosed[(int)(buildingBakeryRow + aq), (int)(buildingBakeryCol + ar)] = tileMapNode_unwalkable; // building
                }
            }
            for (int asx = -47; asx < 44; asx++)
            {
                for (int at = -30; at < 27; at++)
                {
                    tileMapClosed[(int)(buildingBookStoreRow + asx), (int)(buildingBookStoreCol + at)] = tileMapNode_unwalkable; // building
                }
            }
            for (int au = -21; au < 18; au++)
            {
                for (int av = -23; av < 19; av++)
                {
                    tileMapClosed[(int)(buildingBurgerPlaceRow + au), (int)(buildingBurgerPlaceCol + av)] = tileMapNode_unwalkable; // building
                }
            }
            for (int aw = -21; aw < 20; aw++)
            {
                for (int ax = -22; ax < 20; ax++)
                {
                    tileMapClosed[(int)(buildingChineseFoodRow + aw), (int)(buildingChineseFoodCol + ax)] = tileMapNode_unwalkable; // building
                }
            }
            for (int ay = -26; ay < 23; ay++)
            {
                for (int az = -25; az < 22; az++)
                {
                    tileMapClosed[(int)(buildingCoffeeShopRow + ay), (int)(buildingCoffeeShopCol + az)] = tileMapNode_unwalkable; // building
                }
            }
            for (int ba = -25; ba < 23; ba++)
            {
                for (int bb = -22; bb < 23; bb++)
                {
                    tileMapClosed[(int)(buildingComicsRow + ba), (int)(buildingComicsCol + bb)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bc = -15; bc < 13; bc++)
            {
                for (int bd = -19; bd < 17; bd++)
                {
                    tileMapClosed[(int)(buildingComputerStoreRow + bc), (int)(buildingComputerStoreCol + bd)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bf = -29; bf < 25; bf++)
            {
                for (int bg = -37; bg < 36; bg++)
                {
                    tileMapClosed[(int)(buildingConstructionRow + bf), (int)(buildingConstructionCol + bg)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bh = -16; bh < 13; bh++)
            {
                for (int bi = -17; bi < 14; bi++)
                {
                    tileMapClosed[(int)(buildingConvenienceStoreRow + bh), (int)(buildingConvenienceStoreCol + bi)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bj = -33; bj < 30; bj++)
            {
                for (int bk = -29; bk < 26; bk++)
                {
                    tileMapClosed[(int)(buildingDollarStoreRow + bj), (int)(buildingDollarStoreCol + bk)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bl = -25; bl < 22; bl++)
            {
                for (int bm = -35; bm < 33; bm++)
                {
                    tileMapClosed[(int)(buildingElectronicComponentsRow + bl), (int)(buildingElectronicComponentsCol + bm)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bn = -26; bn < 23; bn++)
            {
                for (int bo = -25; bo < 22; bo++)
                {
                    tileMapClosed[(int)(buildingFlowerShopRow + bn), (int)(buildingFlowerShopCol + bo)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bp = -15; bp < 11; bp++)
            {
                for (int bq = -18; bq < 15; bq++)
                {
                    tileMapClosed[(int)(buildingGalleryRow + bp), (int)(buildingGalleryCol + bq)] = tileMapNode_unwalkable; // building
                }
            }
            for (int br = -20; br < 16; br++)
            {
                for (int bs = -22; bs < 19; bs++)
                {
                    tileMapClosed[(int)(buildingGlassesStoreRow + br), (int)(buildingGlassesStoreCol + bs)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bt = -24; bt < 23; bt++)
            {
                for (int bu = -23; bu < 20; bu++)
                {
                    tileMapClosed[(int)(buildingGroceryStoreRow + bt), (int)(buildingGroceryStoreCol + bu)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bv = -17; bv < 13; bv++)
            {
                for (int bw = -19; bw < 17; bw++)
                {
                    tileMapClosed[(int)(buildingHatStoreRow + bv), (int)(buildingHatStoreCol + bw)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bx = -16; bx < 14; bx++)
            {
                for (int by = -20; by < 17; by++)
                {
                    tileMapClosed[(int)(buildingHobbyStoreRow + bx), (int)(buildingHobbyStoreCol + by)] = tileMapNode_unwalkable; // building
                }
            }
            for (int bz = -20; bz < 16; bz++)
            {
                for (int ca = -22; ca < 20; ca++)
                {
                    tileMapClosed[(int)(buildingImportToysRow + bz), (int)(buildingImportToysCol + ca)] = tileMapNode_unwalkable; // building
                }
            }
            for (int cb = -16; cb < 14; cb++)
            {
                for (int cc = -16; cc < 13; cc++)
                {
                    tileMapClosed[(int)(buildingOldBookStoreRow + cb), (int)(buildingOldBookStoreCol + cc)] = tileMapNode_unwalkable; // building
                }
            }
            for (int cd = -18; cd < 15; cd++)
            {
                for (int ce = -17; ce < 14; ce++)
                {
                    tileMapClosed[(int)(buildingOldShopRow + cd), (int)(buildingOldShopCol + ce)] = tileMapNode_unwalkable; // building
                }
            }
            for (int cf = -47; cf < 45; cf++)
            {
                for (int cg = -35; cg < 33; cg++)
                {
                    tileMapClosed[(int)(buildingPizzaShopRow + cf), (int)(buildingPizzaShopCol + cg)] = tileMapNode_unwalkable; // building
                }
            }
            for (int ch = -17; ch < 14; ch++)
            {
                for (int ci = -18; ci < 15; ci++)
                {
                    tileMapClosed[(int)(buildingPrintingStoreRow + ch), (int)(buildingPrintingStoreCol + ci)] = tileMapNode_unwalkable; // building
                }
            }
            for (int cj = -20; cj < 18; cj++)
            {
                for (int ck = -21; ck < 18; ck++)
                {
                    tileMapClosed[(int)(buildingRecordStoreRow + cj), (int)(buildingRecordStoreCol + ck)] = tileMapNode_unwalkable; // building
                }
            }
            for (int cl = -16; cl < 14; cl++)
            {
                for (int cm = -17; cm < 14; cm++)
                {
                    tileMapClosed[(int)(buildingRentalStoreRow + cl), (int)(buildingRentalStoreCol + cm)] = tileMapNode_unwalkable; // building
                }
            }
            for (int cn = -15; cn < 13; cn++)
            {
                for (int co = -22; co < 15; co++)
                {
                    tileMapClosed[(int)(buildingSmallOfficeRow + cn), (int)(buildingSmallOfficeCol + co)] = tileMapNode_unwalkable; // building
                }
            }
            for (int cp = -20; cp < 18; cp++)
            {
                for (int cq = -17; cq < 15; cq++)
                {
                    tileMapClosed[(int)(buildingVideoGamesRow + cp), (int)(buildingVideoGamesCol + cq)] = tileMapNode_unwalkable; // building
                }
            }
            for (int cr = -19; cr < 16; cr++)
            {
                for (int cs = -29; cs < 26; cs++)
                {
                    tileMapClosed[(int)(buildingYarnStoreRow + cr), (int)(buildingYarnStoreCol + cs)] = tileMapNode_unwalkable; // building
                }
            }
        }
        /// <summary>
        /// Safe points go into tileMap, not tileMapClosed, and are written after any earlier value
        /// in those cells.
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
        /// Every sewer exit is both added to sewerNodeList and marked in tileMap at the same (row,
        /// column); keep the two in step when adding or moving one.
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
        /// Candidate roadblock positions as (row, column). Four of them repeat sewer exits, but
        /// (323, 129) does not appear here.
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
        /// Both tile layouts are rebuilt before the building flags are cleared; the closed layout
        /// is written after the open one.
        /// </summary>
        public void ResetWorld()
        {
            resetGenericVars();
            setupTileNodeBuildingWallsOpen();
            setupTileNodeBuildingWallsClosed();
            // Indices 0 to 29 match the thirty buildings, so both arrays need at least 30 entries.
            for (int i = 0; i < 30; i++)//init system-relevant lists
            {
                buildingsDestroyed[i] = false;
                buildingVibrationList[i] = false;
            }
            //center buildings
            buildingApartments_beingDetonated = false;
            buildingApartments_removed = false; // remove wall tiles if detonated
            // Each building's animation player restarts its clip so a building destroyed last
            // round shows whole again.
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
        /// Puts every animated object back at its starting point for the intro. sState 1 lets
        /// UpdateSlideIn begin with the ground.
        /// </summary>
        private void resetGenericVars()
        {
            sState = 1;
            delayFrameCount = 0;
            environmentGroundPOS = environmentGroundOutPOS;
            inaBPOS = environmentGroundPOS;
            // The sky dome starts far above and slides down to 0 during state 4.
            skyDomePOS = new Vector3(0, 800000f, 0);
            ableToEnterBuilding = false;
            ableToDetonateBuilding = false;
            controllerIsVibrating = false;
            blinkCallnodeButton = 0;
            blinkCounter = 0;
            // buildings start far below the ground
            float hiddenY = -200000f;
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
        public void Update(Vector3 cPOS, Vector3 cLookAtPOS, Vector2 cnPOS)
        {
            cameraPOS = cPOS;
            cameraLookAtPOS = cLookAtPOS;
            // The call node arrives as (row, column) in tiles; the column maps to world X and the
            // row to world Z, both scaled by unitTileSize.
            callNodePOS = new Vector3(cnPOS.Y * unitTileSize, 0, cnPOS.X * unitTileSize);
            // Sliding waits delayFrameCountMax frames after reset before it begins; the counter
            // then stays at the maximum, so the delay runs only once per reset.
            if (delayFrameCount >= delayFrameCountMax)
            {
                if (isSlidingIn)
                {
                    // States run 1 to 5 when sliding in and 5 down to 1 when sliding out; each
                    // state finishes one stage and moves to the next.
                    if (sState < 5) UpdateSlideIn();
                    // state only gets checked after delay; if should be > 5, then won't run once
                }
                else if (isSlidingOut)
                {
                    // Sliding out starts in state 4 (dome already at 0 from state 5 is not
                    // handled), so sState must be set to 4 before isSlidingOut is set, or states 5
                    // and 4 never match.
                    if (sState > 1) UpdateSlideOut();
                    // state only gets checked after delay; if should be < 1, then won't run once
                }
            }
            else if (delayFrameCount < delayFrameCountMax) delayFrameCount++;
        }
        // take care of the initial intro sliding in
        public void UpdateSlideIn()
        {
            // Order of the intro: ground first, then buildings, then the inaB object, then the sky
            // dome. Draw shows each layer only once its state is reached, so these must stay in
            // step with the checks in Draw.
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
                // The buildings below are not animated; they snap to ground level only once all
                // sliding buildings have arrived, so they appear together with the end of this
                // stage. Exact float comparison is sound because slide assigns exactly 0 on
                // arrival.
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
                if (slide(ref inaBPOS, 0, slideSpeedIntro))
                {
                    sState = 4;
                    soundBank.PlayCue("interface_cancel");
                }
            }
            else if (sState == 4)
            {
                if (slide(ref skyDomePOS, 0, slideSpeedIntro))
                {
                    sState = 5;
                    soundBank.PlayCue("interface_cancel");
                    isSlidingIn = false;
                }
            }
        }
        /// <summary>
        /// Sinks the scene in reverse: buildings and ground in state 4, then inaB in 3, then the
        /// dome in 2; reaching 1 sets isDoneSlidingOut.
        /// </summary>
        public void UpdateSlideOut()
        {
            if (sState == 4)
            {
                // The && chain short-circuits: each building only starts to sink once every
                // building before it in the chain has reported arrival, so they go down one after
                // another and the ground sinks last. Reordering the chain changes the sequence on
                // screen.
                if (slide(ref buildingFlowerShop_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingElectronicComponents_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingRecordStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingArcade_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingApartments_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingArtSupplies_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingBookStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingCoffeeShop_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingGroceryStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingOldBookStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingHobbyStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingYarnStore_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref buildingBakery_POS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f) && slide(ref environmentGroundPOS, environmentGroundOutPOS.Y, slideSpeedIntro / 1.5f))
                {
                    sState = 3;
                }
            }
            else if (sState == 3)
            {
                if (slide(ref inaBPOS, 0, slideSpeedIntro / 2)) sState = 2;
            }
            else if (sState == 2)
            {
                if (slide(ref skyDomePOS, 0, slideSpeedIntro / 2))
                {
                    sState = 1;
                    isSlidingOut = false;
                    isDoneSlidingOut = true;
                }
            }
            // While the dome and the tile object slide out, the buildings not in the chain above
            // are held at ground level, so they stay visible until the scene is hidden.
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
            if (isSlidingIn)
            {
                // The 5-unit band stops the shrinking steps from creeping toward zero forever;
                // once inside it the value snaps to the target and reports arrival.
                if (startPOS.Y < endPOS - 5f)
                {
                    // While sliding in, the step is the current distance from zero times the
                    // increment, so the rise slows as Y nears zero; e.g. Y = -200000 with
                    // increment 0.05 moves 10000 up. A start of exactly 0 would never move, but 0
                    // is already inside the 5-unit snap band.
                    float distance = (float)(Math.Abs(startPOS.Y) * incrementValue);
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
                if (startPOS.Y > endPOS + 5f)
                {
                    // While sliding out, the step uses the target's magnitude, not the current Y,
                    // so the descent is linear. A target of 0 gives a step of 0, so any value
                    // above 5 would never arrive; in practice those calls pass through the snap
                    // branch because their objects already sit at or near 0.
                    float distance = (float)(Math.Abs(endPOS) * incrementValue);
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
                // Outside either slide phase the value jumps straight to the target but still
                // reports false, so callers that wait for true never advance their state from
                // here.
                startPOS.Y = endPOS;
                return false;
            }
        }
        #endregion

        #region [ draw ]
        public void Draw(Vector3 pPOS, float pSlopeL, float pSlopeR, GraphicsDeviceManager graphics)
        {
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // The cast to float keeps the division from being integer division, which would
            // truncate e.g. 1280/720 to 1.
            aspectRatio = graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;
            // Layers are added cumulatively by state: 1 ground, 2 plus buildings, 3 plus the inaB
            // object, 4 and above plus the sky dome.
            if (sState >= 4)
            {
                drawEnvironmentDome();
                drawEnvironmentGround();
                drawEnvironmentInaB();
                drawBuilding_All(pPOS, pSlopeL, pSlopeR);
            }
            else if (sState >= 3)
            {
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
            // When both prompts apply, they take turns each time blinkCounter reaches
            // blinkCounterMax: detonate shows on phase 0 and enter on phase 1. Any other phase
            // value is pushed back to 0.
            if (ableToDetonateBuilding)
            {
            // blinkCounter and blinkCallnodeButton are shared with DrawOverlays, so when both run
            // in a frame the blink advances twice as fast.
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
                drawEnterBuildingNode(pPOS);
            }
        }
        #endregion

        #region [ overlays ]
        /// <summary>
        /// Map overlays draw only while the map is shown: the call node with a blinking button when
        /// a node may be set, otherwise the unable marker.
        /// </summary>
        public void DrawOverlays(Vector3 pPOS, GraphicsDeviceManager graphics)
        {
            if (viewingMap)
            {
                // Depth testing is turned off so the map markers draw over the scene, and turned
                // back on afterward so later draws are depth-tested again.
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
                    // The button graphic shows only on blink phase 0, giving it a flashing look
                    // while the call node itself stays drawn.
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
                graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            }
        }
        #endregion
    }
}
