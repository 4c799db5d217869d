#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;
#endregion

namespace Chalked
{
    partial class World
    {
		/// <summary>
		/// Draws the video game store each frame; while it is being detonated it also plays its
		/// animation, sinks it 20 units per call and, once it reaches the bottom, marks it removed
		/// and opens its ground.
		/// </summary>
		private void drawBuilding_VideoGames() {
			// only draw the building if it isnt being destroyed
			if (buildingVideoGames_beingDetonated == false) {
				// A zero time step keeps the standing building on its current pose while still
				// applying its world transform.
				buildingVideoGames_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(buildingVideoGames_POS));

				Matrix[] bones = buildingVideoGames_ap.GetSkinTransforms();

				Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
				Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
						
				// Render the skinned mesh.
				foreach (ModelMesh mesh in buildingVideoGames.Meshes)
				{
					// Every effect of the mesh gets the same bone palette, view and projection, so
					// all effects must expose "Bones", "View" and "Projection" parameters.
					foreach (Effect effect in mesh.Effects)
					{
						
					effect.Parameters["Bones"].SetValue(bones);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
					}
					mesh.Draw();
				}
			}
			// if the building is being destroyed
			else if (buildingVideoGames_beingDetonated == true) {
				// Advances the animation by a fixed 15 ms per call, so the speed follows the frame
				// rate, not real time.
				buildingVideoGames_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(buildingVideoGames_POS));
				
				Matrix[] bones = buildingVideoGames_ap.GetSkinTransforms();

				Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
				Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
						
				// Render the skinned mesh.
				foreach (ModelMesh mesh in buildingVideoGames.Meshes)
				{
					foreach (Effect effect in mesh.Effects)
					{
						
					effect.Parameters["Bones"].SetValue(bones);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
					}
					mesh.Draw();
				}
				// The sink is counted per call, not per elapsed time: from a height of 0 this
				// takes 347 calls to reach -6940.
				buildingVideoGames_POS.Y-=20;
				// check for the end of the animation, not able to automatically stop because it is repeating many times
		        if (buildingVideoGames_POS.Y <= -6940) {
		        	// stop vibrating the screen
		        	buildingVibrationList[28] = false;
					// the detonation animation finished
					buildingVideoGames_beingDetonated = false;
					// Once removed is set, beingDetonated is false again, so the first branch
					// would draw the building again unless callers check this flag.
					buildingVideoGames_removed = true;
					// adjust the walkable map tiles
					setWalkableTiles_VideoGames();
		        }
			}
		}

		/// <summary>
		/// Opens a 38 by 32 block of tiles around the building's anchor tile, rows -20 to +17 and
		/// columns -17 to +14; the anchor must sit at least that far inside both maps or the
		/// indexing throws.
		/// </summary>
		private void setWalkableTiles_VideoGames() {
			for (int rowMod = -20; rowMod < 18; rowMod++) {
				for (int colMod = -17; colMod < 15; colMod++) {
					// Both the tile map and the closed list are written, so the pathfinding sees
					// the cells as walkable either way.
					tileMap[buildingVideoGamesRow+rowMod, buildingVideoGamesCol+colMod] = tileMapNode_walkable;
					tileMapClosed[buildingVideoGamesRow+rowMod, buildingVideoGamesCol+colMod] = tileMapNode_walkable;
				}
			}
		}


		/// <summary>
		/// Same steps as the video game store, with this building's own depth limit, vibration slot
		/// 29 and tile block.
		/// </summary>
		private void drawBuilding_YarnStore() {
			// only draw the building if it isnt being destroyed
			if (buildingYarnStore_beingDetonated == false) {
				buildingYarnStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(buildingYarnStore_POS));

				Matrix[] bones = buildingYarnStore_ap.GetSkinTransforms();

				Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
				Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
						
				// Render the skinned mesh.
				foreach (ModelMesh mesh in buildingYarnStore.Meshes)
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
			// => the building is being destroyed
			else if (buildingYarnStore_beingDetonated == true) {
				// Fixed 15 ms step per call, as for the video game store.
				buildingYarnStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(buildingYarnStore_POS));
				
				Matrix[] bones = buildingYarnStore_ap.GetSkinTransforms();

				Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
				Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
						
				// Render the skinned mesh.
				foreach (ModelMesh mesh in buildingYarnStore.Meshes)
				{
					foreach (Effect effect in mesh.Effects)
					{
						
					effect.Parameters["Bones"].SetValue(bones);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
					}
					mesh.Draw();
				}
				// From a height of 0 this reaches -5160 after 258 calls.
				buildingYarnStore_POS.Y-=20;
				// check for the end of the animation, not able to automatically stop because it is repeating many times
		        if (buildingYarnStore_POS.Y <= -5160) {
		        	// stop vibrating the screen
		        	buildingVibrationList[29] = false;
					// the detonation animation finished
					buildingYarnStore_beingDetonated = false;
					// Callers must check this flag, because the first branch draws the building
					// whenever it is not being detonated.
					buildingYarnStore_removed = true;
					// adjust the walkable map tiles
					setWalkableTiles_YarnStore();
		        }
			}
		}

		/// <summary>
		/// Opens a 35 by 55 block, rows -19 to +15 and columns -29 to +25 around the anchor tile;
		/// both maps must be large enough for that.
		/// </summary>
		private void setWalkableTiles_YarnStore() {
			for (int rowMod = -19; rowMod < 16; rowMod++) {
				for (int colMod = -29; colMod < 26; colMod++) {
					tileMap[buildingYarnStoreRow+rowMod, buildingYarnStoreCol+colMod] = tileMapNode_walkable;
					tileMapClosed[buildingYarnStoreRow+rowMod, buildingYarnStoreCol+colMod] = tileMapNode_walkable;
				}
			}
		}

		/// <summary>
		/// Starts the sinking of building 0 to 29; the index is shared by buildingsDestroyed,
		/// buildingVibrationList and the switch below, so all three must keep the same order.
		/// </summary>
		public void detonateBuilding(int whichBuilding) {
			// the current building will be destroyed
			if (whichBuilding >=0 && whichBuilding <=29) {
				buildingsDestroyed[whichBuilding] = true;
				// set that this building is vibrating the screen
				buildingVibrationList[whichBuilding] = true;
			}
			// An index outside 0 to 29 falls to the default case and does nothing, and the guard
			// above leaves the arrays untouched for it.
			switch (whichBuilding) {
				case 0:
					detonateBuildingApartments();
					break;
				case 1:
					detonateBuildingArcade();
					break;
				case 2:
					detonateBuildingArtSupplies();
					break;
				case 3:
					detonateBuildingBakery();
					break;
				case 4:
					detonateBuildingBookStore();
					break;
				case 5:
					detonateBuildingBurgerPlace();
					break;
				case 6:
					detonateBuildingChineseFood();
					break;
				case 7:
					detonateBuildingCoffeeShop();
					break;
				case 8:
					detonateBuildingComics();
					break;
				case 9:
					detonateBuildingComputerStore();
					break;
				case 10:
					detonateBuildingConstruction();
					break;
				case 11:
					detonateBuildingConvenienceStore();
					break;
				case 12:
					detonateBuildingDollarStore();
					break;
				case 13:
					detonateBuildingElectronicComponents();
					break;
				case 14:
					detonateBuildingFlowerShop();
					break;
				case 15:
					detonateBuildingGallery();
					break;
				case 16:
					detonateBuildingGlassesStore();
					break;
				case 17:
					detonateBuildingGroceryStore();
					break;
				case 18:
					detonateBuildingHatStore();
					break;
				case 19:
					detonateBuildingHobbyStore();
					break;
				case 20:
					detonateBuildingImportToys();
					break;
				case 21:
					detonateBuildingOldBookStore();
					break;
				case 22:
					detonateBuildingOldShop();
					break;
				case 23:
					detonateBuildingPizzaShop();
					break;
				case 24:
					detonateBuildingPrintingStore();
					break;
				case 25:
					detonateBuildingRecordStore();
					break;
				case 26:
					detonateBuildingRentalStore();
					break;
				case 27:
					detonateBuildingSmallOffice();
					break;
				case 28:
					detonateBuildingVideoGames();
					break;
				case 29:
					detonateBuildingYarnStore();
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// Each detonate method only raises its flag; the draw method for that building does the
        /// sinking and the clean-up.
        /// </summary>
        private void detonateBuildingApartments() {
        	// the detonation animation has started
			buildingApartments_beingDetonated = true;
		}

		private void detonateBuildingArcade() {
			// the detonation animation has started
			buildingArcade_beingDetonated = true;
		}

		private void detonateBuildingArtSupplies() {
			// the detonation animation has started
			buildingArtSupplies_beingDetonated = true;
		}
		
		private void detonateBuildingBakery() {
			// the detonation animation has started
			buildingBakery_beingDetonated = true;
		}
		
		private void detonateBuildingBookStore() {
			// the detonation animation has started
			buildingBookStore_beingDetonated = true;
		}
		
		private void detonateBuildingBurgerPlace() {
			// the detonation animation has started
			buildingBurgerPlace_beingDetonated = true;
		}
		
		private void detonateBuildingChineseFood() {
			// the detonation animation has started
			buildingChineseFood_beingDetonated = true;
		}
		
		private void detonateBuildingCoffeeShop() {
			// the detonation animation has started
			buildingCoffeeShop_beingDetonated = true;
		}
		
		private void detonateBuildingComics() {
			// the detonation animation has started
			buildingComics_beingDetonated = true;
		}
		
		private void detonateBuildingComputerStore() {
			// the detonation animation has started
			buildingComputerStore_beingDetonated = true;
		}
		
		private void detonateBuildingConstruction() {
			// the detonation animation has started
			buildingConstruction_beingDetonated = true;
		}
		
		private void detonateBuildingConvenienceStore() {
			// the detonation animation has started
			buildingConvenienceStore_beingDetonated = true;
		}
		
		private void detonateBuildingDollarStore() {
			// the detonation animation has started
			buildingDollarStore_beingDetonated = true;
		}
		
		private void detonateBuildingElectronicComponents() {
			// the detonation animation has started
			buildingElectronicComponents_beingDetonated = true;
		}
		
		private void detonateBuildingFlowerShop() {
			// the detonation animation has started
			buildingFlowerShop_beingDetonated = true;
		}
		
		private void detonateBuildingGallery() {
			// the detonation animation has started
			buildingGallery_beingDetonated = true;
		}
		
		private void detonateBuildingGlassesStore() {
			// the detonation animation has started
			buildingGlassesStore_beingDetonated = true;
		}
		
		private void detonateBuildingGroceryStore() {
			// the detonation animation has started
			buildingGroceryStore_beingDetonated = true;
		}
		
		private void detonateBuildingHatStore() {
			// the detonation animation has started
			buildingHatStore_beingDetonated = true;
		}
		
		private void detonateBuildingHobbyStore() {
			// the detonation animation has started
			buildingHobbyStore_beingDetonated = true;
		}
		
		private void detonateBuildingImportToys() {
			// the detonation animation has started
			buildingImportToys_beingDetonated = true;
		}
		
		private void detonateBuildingOldBookStore() {
			// the detonation animation has started
			buildingOldBookStore_beingDetonated = true;
		}
		
		private void detonateBuildingOldShop() {
			// the detonation animation has started
			buildingOldShop_beingDetonated = true;
		}
		
		private void detonateBuildingPizzaShop() {
			// the detonation animation has started
			buildingPizzaShop_beingDetonated = true;
		}
		
		private void detonateBuildingPrintingStore() {
			// the detonation animation has started
			buildingPrintingStore_beingDetonated = true;
		}
		
		private void detonateBuildingRecordStore() {
			// the detonation animation has started
			buildingRecordStore_beingDetonated = true;
		}
		
		private void detonateBuildingRentalStore() {
			// the detonation animation has started
			buildingRentalStore_beingDetonated = true;
		}
		
		private void detonateBuildingSmallOffice() {
			// the detonation animation has started
			buildingSmallOffice_beingDetonated = true;
		}

		private void detonateBuildingVideoGames() {
			// the detonation animation has started
			buildingVideoGames_beingDetonated = true;
		}

		private void detonateBuildingYarnStore() {
			// the detonation animation has started
			buildingYarnStore_beingDetonated = true;
		}
    }
}
