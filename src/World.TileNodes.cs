/*
 * Builds the fixed layout of the world's tile grids by writing node values into hard-coded
 * rectangles and one-tile-wide lines. The sidewalk method marks raised areas in tileMapSidewalk.
 * The unwalkables method walls off the outer border of tileMap and tileMapClosed. The buildings
 * method puts one building node near each shop's anchor row and column, and the walls method
 * stamps fixed obstacle rectangles plus, for each shop, a block of unwalkable tiles crossed by
 * walkable lanes. Every method only assigns values, so cells none of them touch keep their earlier
 * values, and where two writes hit the same cell the later call decides what stays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Chalked
{
	partial class World
	{
		/// <summary>
		/// Marks seven fixed rectangles of tileMapSidewalk as raised; cells outside them are not
		/// written here. Loop bounds are exclusive, and the literal limits (up to row 584 and
		/// column 387) assume the map has at least that many rows and columns, or indexing throws
		/// IndexOutOfRangeException. The rectangles may overlap, and an overlapping cell simply
		/// gets the same value twice.
		/// </summary>
		private void setupTileNodeSidewalk()
		{
			// Top-left strip: rows 0 to 66 and columns 0 to 337, so 67 × 338 = 22,646 cells.
			for(int row = 0; row < 67; row++)
			{
				for(int col = 0; col < 338; col++)
				{
					tileMapSidewalk[row, col] = tileMapSidewalk_raised;
				}
			}

			// Right-hand strip from row 0 to 310, running from column 387 to the last column, so
			// its width follows tileMapColsMax.
			for(int row = 0; row < 311; row++)
			{
				for(int col = 387; col < tileMapColsMax; col++)
				{
					tileMapSidewalk[row, col] = tileMapSidewalk_raised;
				}
			}

			// Left-hand strip from row 118 to the bottom edge, covering columns 0 to 46.
			for(int row = 118; row < tileMapRowsMax; row++)
			{
				for(int col = 0; col < 47; col++)
				{
					tileMapSidewalk[row, col] = tileMapSidewalk_raised;
				}
			}

			for(int row = 117; row < 311; row++)
			{
				for(int col = 97; col < 334; col++)
				{
					tileMapSidewalk[row, col] = tileMapSidewalk_raised;
				}
			}

			// The next two rectangles cover rows 361 to 550 on each side of the gap between
			// columns 333 and 386.
			for(int row = 361; row < 551; row++)
			{
				for(int col = 97; col < 333; col++)
				{
					tileMapSidewalk[row, col] = tileMapSidewalk_raised;
				}
			}

			for(int row = 360; row < 551; row++)
			{
				for(int col = 387; col < tileMapColsMax; col++)
				{
					tileMapSidewalk[row, col] = tileMapSidewalk_raised;
				}
			}

			// Bottom strip from row 584 to the last row, spanning column 97 to the right edge.
			for(int row = 584; row < tileMapRowsMax; row++)
			{
				for(int col = 97; col < tileMapColsMax; col++)
				{
					tileMapSidewalk[row, col] = tileMapSidewalk_raised;
				}
			}
		}

		/// <summary>
		/// Sets every cell on the outer ring of tileMap and tileMapClosed to unwalkable and leaves
		/// all interior cells untouched. For an R × C map that is 2R + 2C − 4 cells; a 10 × 10 map
		/// gives 36.
		/// </summary>
		private void setupTileNodeUnwalkables()
		{
			// The two conditions below are exact opposites, so the flag is reassigned on every
			// cell and no value carries over from the previous cell.
			bool tileSetWall = false;

			for(int row = 0; row < tileMapRowsMax; row++)
			{
				for(int col = 0; col < tileMapColsMax; col++)
				{
					// Interior cell: not in the first or last row and not in the first or last
					// column.
					if(row != 0 && 
						col != 0 && 
						row != tileMapRowsMax - 1 && 
						col != tileMapColsMax - 1)
					{
						tileSetWall = false;
					}
					else if(row == 0 || 
						row == tileMapRowsMax - 1 || 
						col == 0 || 
						col == tileMapColsMax - 1)
					{
						tileSetWall = true;
					}

					if(tileSetWall)
					{
						// Only border cells reach this point, and both grids get the same value so
						// they agree on the edge.
						tileMap[row, col] = tileMapNode_unwalkable;
						tileMapClosed[row, col] = tileMapNode_unwalkable;	
					}
				}
			}
		}

		/// <summary>
		/// Puts a single building node in tileMap for each shop, offset 0, 1 or 2 tiles up and left
		/// from that shop's anchor row and column; the offset varies per shop. Each of these cells
		/// also lies inside that shop's block in setupTileNodeBuildingWallsOpen, which writes every
		/// cell of its block. Which of the two methods runs later therefore decides what these
		/// cells end up holding.
		/// </summary>
		private void setupTileNodeBuildings()
		{
			// Example: with the apartments anchor at (300, 200), the building node goes to (298,
			// 198).
			tileMap[buildingApartmentsRow - 2, buildingApartmentsCol - 2]                    	= tileMapNode_building;
			tileMap[buildingArcadeRow - 1, buildingArcadeCol - 1]                            	= tileMapNode_building;
			tileMap[buildingArtSuppliesRow - 2, buildingArtSuppliesCol - 2]                 	= tileMapNode_building;
			tileMap[buildingBakeryRow, buildingBakeryCol - 2]                                	= tileMapNode_building;
			tileMap[buildingBookStoreRow - 2, buildingBookStoreCol - 2]                    		= tileMapNode_building;
			tileMap[buildingBurgerPlaceRow, buildingBurgerPlaceCol - 2]                    		= tileMapNode_building;
			tileMap[buildingChineseFoodRow, buildingChineseFoodCol - 1]                    		= tileMapNode_building;
			tileMap[buildingCoffeeShopRow - 2, buildingCoffeeShopCol]                    		= tileMapNode_building;
			tileMap[buildingComicsRow, buildingComicsCol - 1]                                	= tileMapNode_building;
			tileMap[buildingComputerStoreRow - 1, buildingComputerStoreCol]                    	= tileMapNode_building;
			tileMap[buildingConstructionRow - 2, buildingConstructionCol - 1]                 	= tileMapNode_building;
			tileMap[buildingConvenienceStoreRow - 2, buildingConvenienceStoreCol]             	= tileMapNode_building;
			tileMap[buildingDollarStoreRow - 2, buildingDollarStoreCol - 1]                   	= tileMapNode_building;
			tileMap[buildingElectronicComponentsRow, buildingElectronicComponentsCol - 1]      	= tileMapNode_building;
			tileMap[buildingFlowerShopRow - 2, buildingFlowerShopCol - 2]                    	= tileMapNode_building;
			tileMap[buildingGalleryRow - 1, buildingGalleryCol]                           		= tileMapNode_building;
			tileMap[buildingGlassesStoreRow - 2, buildingGlassesStoreCol - 2]                   = tileMapNode_building;
			tileMap[buildingGroceryStoreRow, buildingGroceryStoreCol]                      		= tileMapNode_building;
			tileMap[buildingHatStoreRow - 2, buildingHatStoreCol]                            	= tileMapNode_building;
			tileMap[buildingHobbyStoreRow - 1, buildingHobbyStoreCol]                      		= tileMapNode_building;
			tileMap[buildingImportToysRow - 2, buildingImportToysCol]                      		= tileMapNode_building;
			tileMap[buildingOldBookStoreRow - 1, buildingOldBookStoreCol]                    	= tileMapNode_building;
			tileMap[buildingOldShopRow, buildingOldShopCol - 1]                            		= tileMapNode_building;
			tileMap[buildingPizzaShopRow - 1, buildingPizzaShopCol - 1]                       	= tileMapNode_building;
			tileMap[buildingPrintingStoreRow, buildingPrintingStoreCol - 2]                  	= tileMapNode_building;
			tileMap[buildingRecordStoreRow, buildingRecordStoreCol - 1]                      	= tileMapNode_building;
			tileMap[buildingRentalStoreRow - 1, buildingRentalStoreCol]                        	= tileMapNode_building;
			tileMap[buildingSmallOfficeRow - 1, buildingSmallOfficeCol]                       	= tileMapNode_building;
			tileMap[buildingVideoGamesRow, buildingVideoGamesCol - 1]                        	= tileMapNode_building;
			tileMap[buildingYarnStoreRow, buildingYarnStoreCol]                             	= tileMapNode_building;
		}

		/// <summary>
		/// Writes obstacles into tileMap only; tileMapClosed and tileMapSidewalk are not changed
		/// here. The steps run in a fixed order: small blocks around fixed points, then large fixed
		/// rectangles, then one block per shop. A later write replaces an earlier one, so a shop
		/// block's walkable lane overrides any earlier unwalkable value on the same cell. Each shop
		/// block uses negative offsets from its anchor, so the anchor must lie far enough inside
		/// the map for the whole block to stay in bounds.
		/// </summary>
		private void setupTileNodeBuildingWallsOpen()
		{
			// Offsets from −1 to 1 make a 3 × 3 square centred on each listed point, so (539, 388)
			// covers rows 538 to 540 and columns 387 to 389.
			for(int row = -1; row < 2; row++)
			{
				for(int col = -1; col < 2; col++)
				{
					tileMap[539 + row, 388 + col] = tileMapNode_unwalkable;
					tileMap[549 + row, 108 + col] = tileMapNode_unwalkable;
					tileMap[362 + row, 109 + col] = tileMapNode_unwalkable;
					tileMap[362 + row, 320 + col] = tileMapNode_unwalkable;
					tileMap[309 + row, 400 + col] = tileMapNode_unwalkable;
					tileMap[118 + row, 320 + col] = tileMapNode_unwalkable;
				}
			}

			// Here the offsets start at 0, so each listed point is the top-left corner of its 3 ×
			// 3 square rather than its centre.
			for(int row = 0; row < 3; row++)
			{
				for(int col = 0; col < 3; col++)
				{
					tileMap[61 + row, 308 + col] = tileMapNode_unwalkable;
					tileMap[308 + row, 404 + col] = tileMapNode_unwalkable;
				}
			}

			// Three rows by seven columns starting at (547, 110), covering columns 110 to 116.
			for(int row = 0; row < 3; row++)
			{
				for(int col = 0; col < 7; col++)
				{
					tileMap[547 + row, 110 + col] = tileMapNode_unwalkable;
				}
			}

			// Large solid rectangles follow, each given by a top-left corner and a size; this one
			// covers rows 500 to 535 and columns 433 to 548.
			for(int row = 0; row < 36; row++)
			{
				for(int col = 0; col < 116; col++)
				{
					tileMap[500 + row, 433 + col] = tileMapNode_unwalkable;
				}
			}

			for(int row = 0; row < 56; row++)
			{
				for(int col = 0; col < 14; col++)
				{
					tileMap[479 + row, 585 + col] = tileMapNode_unwalkable;
				}
			}

			for(int row = 0; row < 44; row++)
			{
				for(int col = 0; col < 59; col++)
				{
					tileMap[372 + row, 540 + col] = tileMapNode_unwalkable;
				}
			}

			for(int row = 0; row < 42; row++)
			{
				for(int col = 0; col < 25; col++)
				{
					tileMap[258 + row, 574 + col] = tileMapNode_unwalkable;
				}
			}

			// Top band of rows 0 to 20; this one spans columns 397 to 482, and the next spans
			// columns 326 to 598.
			for(int row = 0; row < 21; row++)
			{
				for(int col = 0; col < 86; col++)
				{
					tileMap[row, 397 + col] = tileMapNode_unwalkable;
				}
			}

			for(int row = 0; row < 21; row++)
			{
				for(int col = 0; col < 273; col++)
				{
					tileMap[row, 326 + col] = tileMapNode_unwalkable;
				}
			}

			// Top-left region, rows 0 to 58 and columns 0 to 326.
			for(int row = 0; row < 59; row++)
			{
				for(int col = 0; col < 327; col++)
				{
					tileMap[row, col] = tileMapNode_unwalkable;
				}
			}

			// The whole left margin, columns 0 to 36, from the top row to the last row.
			for(int row = 0; row < tileMapRowsMax; row++)
			{
				for(int col = 0; col < 37; col++)
				{
					tileMap[row, col] = tileMapNode_unwalkable;
				}
			}

			// Each shop block below loops over a rectangle of offsets around the shop's anchor.
			// Cells on the block's lane lines become walkable and every other cell becomes
			// unwalkable. The first matching branch wins. For the apartments block, rows run from
			// −52 to 49 and columns from −27 to 23.
			for(int row = -52; row < 50; row++)
			{
				for(int col = -27; col < 24; col++)
				{
					// Column −2 from the top of the block down to row −2, plus all of row −2 (next
					// branch), forms a T: a vertical lane meeting a full-width horizontal lane.
					if(row <= -2 && 
						col == -2)
					{
						tileMap[buildingApartmentsRow + row, buildingApartmentsCol + col] = tileMapNode_walkable;
					}
					else if(row == -2)
					{
						tileMap[buildingApartmentsRow + row, buildingApartmentsCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingApartmentsRow + row, buildingApartmentsCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Arcade lanes: row −1 from the left edge to column 11, column 11 from the top down to
			// row −1, and column −1 from row −1 down to the bottom. This joins into a path from
			// the top, along row −1, and down the left side.
			for(int row = -25; row < 23; row++)
			{
				for(int col = -25; col < 23; col++)
				{

					if(row == -1 && 
						col <= 11)
					{
						tileMap[buildingArcadeRow + row, buildingArcadeCol + col] = tileMapNode_walkable;
					}
					else if(row <= -1 && 
						col == 11)
					{
						tileMap[buildingArcadeRow + row, buildingArcadeCol + col] = tileMapNode_walkable;
					}
					else if(row >= -1 && 
						col == -1)
					{
						// Cells at row −1 and column −1 already matched the first branch, so this
						// branch only adds rows below −1.
						tileMap[buildingArcadeRow + row, buildingArcadeCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingArcadeRow + row, buildingArcadeCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Art supplies lanes join into one path: along row −16 from the left edge to column
			// −2, down column −2 to the bottom, and along row −2 from column −2 to the right edge.
			for(int row = -30; row < 26; row++)
			{
				for(int col = -30; col < 28; col++)
				{
					if(row == -2 && 
						col >= -2)
					{
						tileMap[buildingArtSuppliesRow + row, buildingArtSuppliesCol + col] = tileMapNode_walkable;
					}
					else if(row >= -2 && 
						col == -2)
					{
						tileMap[buildingArtSuppliesRow + row, buildingArtSuppliesCol + col] = tileMapNode_walkable;
					}
					else if(row >= -16 && 
					        row <= -2 && 
					        col == -2)
					{
						// The cell at row −2, column −2 is taken by the branches above, so this
						// branch fills column −2 for rows −16 to −3.
						tileMap[buildingArtSuppliesRow + row, buildingArtSuppliesCol + col] = tileMapNode_walkable;
					}
					else if(row == -16 && 
						col <= -2)
					{
						tileMap[buildingArtSuppliesRow + row, buildingArtSuppliesCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingArtSuppliesRow + row, buildingArtSuppliesCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Single-lane blocks, like this one, keep just one full column (here −2) walkable and
			// fill the rest of the block as unwalkable.
			for(int row = -21; row < 18; row++)
			{
				for(int col = -22; col < 19; col++)
				{
					if(col == -2)
					{
						tileMap[buildingBakeryRow + row, buildingBakeryCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingBakeryRow + row, buildingBakeryCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Book store lanes: column −2 from the top down to row 28, row −2 from column −2 to
			// the right edge, and row 28 from the left edge to column −2.
			for(int row = -47; row < 44; row++)
			{
				for(int col = -30; col < 27; col++)
				{
					if(row <= 28 && 
						col == -2)
					{
						tileMap[buildingBookStoreRow + row, buildingBookStoreCol + col] = tileMapNode_walkable;
					}
					else if(row == -2 && 
						col >= -2)
					{
						tileMap[buildingBookStoreRow + row, buildingBookStoreCol + col] = tileMapNode_walkable;
					}
					else if(row == 28 && 
						col <= -2)
					{
						tileMap[buildingBookStoreRow + row, buildingBookStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingBookStoreRow + row, buildingBookStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -21; row < 18; row++)
			{
				for(int col = -23; col < 19; col++)
				{
					if(col == -2)
					{
						tileMap[buildingBurgerPlaceRow + row, buildingBurgerPlaceCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingBurgerPlaceRow + row, buildingBurgerPlaceCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -21; row < 20; row++)
			{
				for(int col = -22; col < 20; col++)
				{
					if(col == -1)
					{
						tileMap[buildingChineseFoodRow + row, buildingChineseFoodCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingChineseFoodRow + row, buildingChineseFoodCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Single walkable row at offset −2 across the full block width; every other row is
			// unwalkable.
			for(int row = -26; row < 23; row++)
			{
				for(int col = -25; col < 22; col++)
				{
					if(row == -2)
					{
						tileMap[buildingCoffeeShopRow + row, buildingCoffeeShopCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingCoffeeShopRow + row, buildingCoffeeShopCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -25; row < 23; row++)
			{
				for(int col = -22; col < 23; col++)
				{
					if(col == -1)
					{
						tileMap[buildingComicsRow + row, buildingComicsCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingComicsRow + row, buildingComicsCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Here the walkable row is the anchor row itself (offset 0), not a row above it.
			for(int row = -15; row < 13; row++)
			{
				for(int col = -19; col < 17; col++)
				{
					if(row == 0)
					{
						tileMap[buildingComputerStoreRow + row, buildingComputerStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingComputerStoreRow + row, buildingComputerStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Construction lanes: column −1 from the top down to row −2, row −2 from column −21 to
			// the right edge, and column −21 from row −2 down to the bottom.
			for(int row = -29; row < 25; row++)
			{
				for(int col = -37; col < 36; col++)
				{
					if(row == -2 &&
						col >= -21)
					{
						tileMap[buildingConstructionRow + row, buildingConstructionCol + col] = tileMapNode_walkable;
					}
					else if(row <= -2 &&
						col == -1)
					{
						tileMap[buildingConstructionRow + row, buildingConstructionCol + col] = tileMapNode_walkable;
					}
					else if(row >= -2 &&
						col == -21)
					{
						tileMap[buildingConstructionRow + row, buildingConstructionCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingConstructionRow + row, buildingConstructionCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -16; row < 13; row++)
			{
				for(int col = -17; col < 14; col++)
				{
					if(row == -2)
					{
						tileMap[buildingConvenienceStoreRow + row, buildingConvenienceStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingConvenienceStoreRow + row, buildingConvenienceStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Dollar store lanes: column −1 from the top down to row −2, row −2 from the left edge
			// to column 13, and column 13 from row −2 down to the bottom.
			for(int row = -33; row < 30; row++)
			{
				for(int col = -29; col < 26; col++)
				{
					if(row == -2 && 
						col <= 13)
					{
						tileMap[buildingDollarStoreRow + row, buildingDollarStoreCol + col] = tileMapNode_walkable;
					}
					else if(row <= -2 && 
						col == -1)
					{
						tileMap[buildingDollarStoreRow + row, buildingDollarStoreCol + col] = tileMapNode_walkable;
					}
					else if(row >= -2 && 
						col == 13)
					{
						tileMap[buildingDollarStoreRow + row, buildingDollarStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingDollarStoreRow + row, buildingDollarStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -25; row < 22; row++)
			{
				for(int col = -35; col < 33; col++)
				{
					if(col == -1)
					{
						tileMap[buildingElectronicComponentsRow + row, buildingElectronicComponentsCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingElectronicComponentsRow + row, buildingElectronicComponentsCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Flower shop lanes: column 6 runs the full height of the block, row −10 runs from the
			// left edge to column −2, column −2 joins rows −10 and −2, and row −2 runs from column
			// −2 to column 6, closing the path to column 6.
			for(int row = -26; row < 23; row++)
			{
				for(int col = -25; col < 22; col++)
				{
					if(col == 6)
					{
						tileMap[buildingFlowerShopRow + row, buildingFlowerShopCol + col] = tileMapNode_walkable;
					}
					else if(row == -10 &&
						col <= -2)
					{
						tileMap[buildingFlowerShopRow + row, buildingFlowerShopCol + col] = tileMapNode_walkable;
					}
					else if(row <= -2 &&
						row >= -10 &&
						col == -2)
					{
						tileMap[buildingFlowerShopRow + row, buildingFlowerShopCol + col] = tileMapNode_walkable;
					}
					else if(row == -2 && 
						col >= -2 && 
						col <= 6)
					{
						tileMap[buildingFlowerShopRow + row, buildingFlowerShopCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingFlowerShopRow + row, buildingFlowerShopCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -15; row < 11; row++)
			{
				for(int col = -18; col < 15; col++)
				{
					if(row == -1)
					{
						tileMap[buildingGalleryRow + row, buildingGalleryCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingGalleryRow + row, buildingGalleryCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Glasses store lanes: row −2 from the left edge to column −2, then column −2 from row
			// −2 down to the bottom, forming an L.
			for(int row = -20; row < 16; row++)
			{
				for(int col = -22; col < 19; col++)
				{
					if(row == -2 &&
						col <= -2)
					{
						tileMap[buildingGlassesStoreRow + row, buildingGlassesStoreCol + col] = tileMapNode_walkable;
					}
					else if(row >= -2 &&
						col == -2)
					{
						tileMap[buildingGlassesStoreRow + row, buildingGlassesStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingGlassesStoreRow + row, buildingGlassesStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -24; row < 23; row++)
			{
				for(int col = -23; col < 20; col++)
				{
					if(row == 0)
					{
						tileMap[buildingGroceryStoreRow + row, buildingGroceryStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingGroceryStoreRow + row, buildingGroceryStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -17; row < 13; row++)
			{
				for(int col = -19; col < 17; col++)
				{
					if(row == -2)
					{
						tileMap[buildingHatStoreRow + row, buildingHatStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingHatStoreRow + row, buildingHatStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -16; row < 14; row++)
			{
				for(int col = -20; col < 17; col++)
				{
					if(row == -1)
					{
						tileMap[buildingHobbyStoreRow + row, buildingHobbyStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingHobbyStoreRow + row, buildingHobbyStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -20; row < 16; row++)
			{
				for(int col = -22; col < 20; col++)
				{
					if(row == -2)
					{
						tileMap[buildingImportToysRow + row, buildingImportToysCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingImportToysRow + row, buildingImportToysCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -16; row < 14; row++)
			{
				for(int col = -16; col < 13; col++)
				{
					if(row == -1)
					{
						tileMap[buildingOldBookStoreRow + row, buildingOldBookStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingOldBookStoreRow + row, buildingOldBookStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -18; row < 15; row++)
			{
				for(int col = -17; col < 14; col++)
				{
					if(col == -1)
					{
						tileMap[buildingOldShopRow + row, buildingOldShopCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingOldShopRow + row, buildingOldShopCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Pizza shop lanes: column −1 from the top down to row 24, row −1 from the left edge
			// to column −1, and row 24 from column −1 to the right edge.
			for(int row = -47; row < 45; row++)
			{
				for(int col = -35; col < 33; col++)
				{
					if(row <= 24 && 
						col == -1)
					{
						tileMap[buildingPizzaShopRow + row, buildingPizzaShopCol + col] = tileMapNode_walkable;
					}
					else if(row == -1 && 
						col <= -1)
					{
						tileMap[buildingPizzaShopRow + row, buildingPizzaShopCol + col] = tileMapNode_walkable;
					}
					else if(row == 24 && 
						col >= -1)
					{
						tileMap[buildingPizzaShopRow + row, buildingPizzaShopCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingPizzaShopRow + row, buildingPizzaShopCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -17; row < 14; row++)
			{
				for(int col = -18; col < 15; col++)
				{
					if(col == -2)
					{
						tileMap[buildingPrintingStoreRow + row, buildingPrintingStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingPrintingStoreRow + row, buildingPrintingStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -20; row < 18; row++)
			{
				for(int col = -21; col < 18; col++)
				{
					if(col == -1)
					{
						tileMap[buildingRecordStoreRow + row, buildingRecordStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingRecordStoreRow + row, buildingRecordStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -16; row < 14; row++)
			{
				for(int col = -17; col < 14; col++)
				{
					if(row == -1)
					{
						tileMap[buildingRentalStoreRow + row, buildingRentalStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingRentalStoreRow + row, buildingRentalStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -15; row < 13; row++)
			{
				for(int col = -22; col < 15; col++)
				{
					if(row == -1)
					{
						tileMap[buildingSmallOfficeRow + row, buildingSmallOfficeCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingSmallOfficeRow + row, buildingSmallOfficeCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			for(int row = -20; row < 18; row++)
			{
				for(int col = -17; col < 15; col++)
				{
					if(col == -1)
					{
						tileMap[buildingVideoGamesRow + row, buildingVideoGamesCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingVideoGamesRow + row, buildingVideoGamesCol + col] = tileMapNode_unwalkable;
					}
				}
			}

			// Yarn store lanes: column −2 from the top down to row 0, row 0 from column −2 to
			// column 16, and column 16 from row 0 down to the bottom. The three lanes join into
			// one continuous path through the block.
			for(int row = -19; row < 16; row++)
			{
				for(int col = -29; col < 26; col++)
				{
					if(row <= 0 && 
						col == -2)
					{
						tileMap[buildingYarnStoreRow + row, buildingYarnStoreCol + col] = tileMapNode_walkable;
					}
					else if(row == 0 && 
						col >= -2 && 
						col <= 16)
					{
						tileMap[buildingYarnStoreRow + row, buildingYarnStoreCol + col] = tileMapNode_walkable;
					}
					else if(row >= 0 && 
						col == 16)
					{
						tileMap[buildingYarnStoreRow + row, buildingYarnStoreCol + col] = tileMapNode_walkable;
					}
					else
					{
						tileMap[buildingYarnStoreRow + row, buildingYarnStoreCol + col] = tileMapNode_unwalkable;
					}
				}
			}
		}
	}
}
