using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Chalked {

internal partial class World { //class for high-level gameworld/state handling

	/// <summary>
	/// Draws the construction company each frame. While it is detonated, it plays the demolition
	/// animation and sinks 20 units per call; at the threshold it stops shaking, is marked removed
	/// and opens its tiles. This method does not check the _removed flag, so it still draws the
	/// model whenever it is called.
	/// </summary>
	private void drawBuilding_Construction() { //Construction Company

		// The two branches differ only in the animation time step and in the sinking that follows
		// the draw.
		if (!buildingConstruction_beingDetonated) { //building not being detonated - remains in normal state
			// A zero time step leaves the animation pose unchanged and only refreshes the world
			// transform. If the position moves, the model follows without the animation playing.
			buildingConstruction_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingConstruction_POS)); //creates rotation & translation matrix given an object's world coordinates

			// The bone transforms have to be read after Update, or they show the previous frame's
			// pose.
			Matrix[] modelTransforms = buildingConstruction_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			// The 1 to 1000000 depth range must reach the camera distance used by the game, or the
			// buildings are clipped.
			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingConstruction.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					// "Bones", "View" and "Projection" must match the parameter names in the
					// skinned effect. A missing name makes the Parameters indexer return null.
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				// Draw comes after every effect on the mesh has its parameters set, since the mesh
				// draws with all of its effects.
				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingConstruction_beingDetonated) { //detonate building

			// Each call advances the animation by a fixed 15 ms rather than by real elapsed time.
			// Playback speed therefore follows the draw rate; at 60 draws per second it runs at
			// about 0.9 times real time.
			buildingConstruction_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingConstruction_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingConstruction_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingConstruction.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				// The building is drawn before it is lowered, so the frame that triggers removal
				// still shows it just above the threshold.
				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingConstruction_POS.Y = buildingConstruction_POS.Y - 20;

			// Removal fires on the first frame the building reaches -17260 (-7260 - 10000) or
			// lower. Because the test is "<=" and not equality, the 20-unit steps do not need to
			// land exactly on that value.
			if (buildingConstruction_POS.Y <= -7260 - 10000) {
				// Slot 10 of buildingVibrationList belongs to this building. Each building below
				// uses its own slot (11 to 18), so a wrong index would stop another building's
				// shaking.
				buildingVibrationList[10] = false;
				// Clearing this flag first means later calls take the normal branch and never
				// subtract 20 again. The block therefore runs only once per detonation.
				buildingConstruction_beingDetonated = false;
				buildingConstruction_removed = true;
				// The tiles open only after the building has sunk fully, so the ground is not
				// walkable while the model still stands on it.
				setWalkableTiles_Construction();
			}
		} //-detonate building
	} //-drawBuilding_Construction()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_Construction() {
		// Clears a block of 54 rows (-29 to 24) by 73 columns (-37 to 35) around the building's
		// anchor tile. The upper bounds are exclusive, so "24 + 1" includes row 24. Every index
		// must fall inside tileMap and tileMapClosed, or the write throws
		// IndexOutOfRangeException.
		for (int rowProperty = -29; rowProperty < 24 + 1; rowProperty++) {
			for (int colProperty = -37; colProperty < 36 - 0; colProperty++) {
				// Both grids get the same value, so the cleared block reads as walkable in each of
				// them.
				tileMap[buildingConstructionRow + rowProperty, buildingConstructionCol + colProperty] = tileMapNode_walkable;
				tileMapClosed[buildingConstructionRow + rowProperty, buildingConstructionCol + colProperty] = tileMapNode_walkable;
			}
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------

	private void drawBuilding_ConvenienceStore() { //Convenience Store

		// Same pattern as the construction company; only the threshold, vibration slot and tile
		// block differ.
		if (!buildingConvenienceStore_beingDetonated) { //building not being detonated - remains in normal state
			// A zero time step holds the current pose and only places the model at its position.
			buildingConvenienceStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingConvenienceStore_POS)); //creates rotation & translation matrix given an object's world coordinates

			Matrix[] modelTransforms = buildingConvenienceStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingConvenienceStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingConvenienceStore_beingDetonated) { //detonate building

			// The animation advances by a fixed 15 ms per call, so its speed depends on the draw
			// rate.
			buildingConvenienceStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingConvenienceStore_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingConvenienceStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingConvenienceStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingConvenienceStore_POS.Y = buildingConvenienceStore_POS.Y - 20;

			// The threshold is 5600 - 10000 = -4400, reached in steps of 20 units per call.
			if (buildingConvenienceStore_POS.Y <= 5600 - 10000) {
				// Slot 11 belongs to the convenience store.
				buildingVibrationList[11] = false;
				buildingConvenienceStore_beingDetonated = false;
				buildingConvenienceStore_removed = true;
				// The tiles open only once the sinking is finished.
				setWalkableTiles_ConvenienceStore();
			}
		} //-detonate building
	} //-drawBuilding_ConvenienceStore()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_ConvenienceStore() {
		// Clears rows -16 to 12 (29 rows) and columns -17 to 13 (31 columns) around the anchor,
		// because "13 + 1" is exclusive. All indices must stay inside both grids.
		for (int rowProperty = -16; rowProperty < 13 - 0; rowProperty++) {
			for (int colProperty = -17; colProperty < 13 + 1; colProperty++) {
				tileMap[buildingConvenienceStoreRow + rowProperty, buildingConvenienceStoreCol + colProperty] = tileMapNode_walkable;
				tileMapClosed[buildingConvenienceStoreRow + rowProperty, buildingConvenienceStoreCol + colProperty] = tileMapNode_walkable;
			}
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void drawBuilding_DollarStore() { //Dollar Store

		// Same pattern as the construction company, using vibration slot 12.
		if (!buildingDollarStore_beingDetonated) { //building not being detonated - remains in normal state
			buildingDollarStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingDollarStore_POS)); //creates rotation & translation matrix given an object's world coordinates

			Matrix[] modelTransforms = buildingDollarStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingDollarStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingDollarStore_beingDetonated) { //detonate building

			// The animation advances by a fixed 15 ms per call, tied to the draw rate.
			buildingDollarStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingDollarStore_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingDollarStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingDollarStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingDollarStore_POS.Y = buildingDollarStore_POS.Y - 20;

			// The threshold is 4520 - 10000 = -5480.
			if (buildingDollarStore_POS.Y <= 4520 - 10000) {
				// Slot 12 belongs to the dollar store.
				buildingVibrationList[12] = false;
				buildingDollarStore_beingDetonated = false;
				buildingDollarStore_removed = true;
				setWalkableTiles_DollarStore();
			}
		} //-detonate building
	} //-drawBuilding_DollarStore()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_DollarStore() {
		// Clears rows -33 to 29 (63 rows) and columns -29 to 25 (55 columns). This is the largest
		// block here, so its edges are the most likely to leave the grid.
		for (int rowProperty = -33; rowProperty < 30 - 0; rowProperty++) {
			for (int colProperty = -29; colProperty < 26 - 0; colProperty++) {
				tileMap[buildingDollarStoreRow + rowProperty, buildingDollarStoreCol + colProperty] = tileMapNode_walkable;
				tileMapClosed[buildingDollarStoreRow + rowProperty, buildingDollarStoreCol + colProperty] = tileMapNode_walkable;
			}
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void drawBuilding_ElectronicComponents() { //Electronic Components

		// Same pattern as the construction company, using vibration slot 13.
		if (!buildingElectronicComponents_beingDetonated) { //building not being detonated - remains in normal state
			buildingElectronicComponents_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingElectronicComponents_POS)); //creates rotation & translation matrix given an object's world coordinates

			Matrix[] modelTransforms = buildingElectronicComponents_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingElectronicComponents.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingElectronicComponents_beingDetonated) { //detonate building

			// The animation advances by a fixed 15 ms per call, tied to the draw rate.
			buildingElectronicComponents_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingElectronicComponents_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingElectronicComponents_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingElectronicComponents.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingElectronicComponents_POS.Y = buildingElectronicComponents_POS.Y - 20;

			// The threshold is 5400 - 10000 = -4600.
			if (buildingElectronicComponents_POS.Y <= 5400 - 10000) {
				// Slot 13 belongs to the electronic components building.
				buildingVibrationList[13] = false;
				buildingElectronicComponents_beingDetonated = false;
				buildingElectronicComponents_removed = true;
				setWalkableTiles_ElectronicComponents();
			}
		} //-detonate building
	} //-drawBuilding_ElectronicComponents()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_ElectronicComponents() {
		// Clears rows -25 to 21 (47 rows) and columns -35 to 32 (68 columns) around the anchor.
		for (int rowProperty = -25; rowProperty < 22 - 0; rowProperty++) {
			for (int colProperty = -35; colProperty < 33 - 0; colProperty++) {
				tileMap[buildingElectronicComponentsRow + rowProperty, buildingElectronicComponentsCol + colProperty] = tileMapNode_walkable;
				tileMapClosed[buildingElectronicComponentsRow + rowProperty, buildingElectronicComponentsCol + colProperty] = tileMapNode_walkable;
			}
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void drawBuilding_FlowerShop() { //Flower Shop

		// Same pattern as the construction company, using vibration slot 14.
		if (!buildingFlowerShop_beingDetonated) { //building not being detonated - remains in normal state
			buildingFlowerShop_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingFlowerShop_POS)); //creates rotation & translation matrix given an object's world coordinates

			Matrix[] modelTransforms = buildingFlowerShop_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingFlowerShop.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingFlowerShop_beingDetonated) { //detonate building

			// The animation advances by a fixed 15 ms per call, tied to the draw rate.
			buildingFlowerShop_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingFlowerShop_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingFlowerShop_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingFlowerShop.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingFlowerShop_POS.Y = buildingFlowerShop_POS.Y - 20;

			// The threshold is 6040 - 10000 = -3960.
			if (buildingFlowerShop_POS.Y <= 6040 - 10000) {
				// Slot 14 belongs to the flower shop.
				buildingVibrationList[14] = false;
				buildingFlowerShop_beingDetonated = false;
				buildingFlowerShop_removed = true;
				setWalkableTiles_FlowerShop();
			}
		} //-detonate building
	} //-drawBuilding_FlowerShop()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_FlowerShop() {
		// Clears rows -26 to 22 (49 rows) and columns -25 to 21 (47 columns) around the anchor.
		for (int rowProperty = -26; rowProperty < 23 - 0; rowProperty++) {
			for (int colProperty = -25; colProperty < 22 - 0; colProperty++) {
				tileMap[buildingFlowerShopRow + rowProperty, buildingFlowerShopCol + colProperty] = tileMapNode_walkable;
				tileMapClosed[buildingFlowerShopRow + rowProperty, buildingFlowerShopCol + colProperty] = tileMapNode_walkable;
			}
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void drawBuilding_Gallery() { //Gallery

		// Same pattern as the construction company, using vibration slot 15.
		if (!buildingGallery_beingDetonated) { //building not being detonated - remains in normal state
			buildingGallery_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingGallery_POS)); //creates rotation & translation matrix given an object's world coordinates

			Matrix[] modelTransforms = buildingGallery_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingGallery.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingGallery_beingDetonated) { //detonate building

			// The animation advances by a fixed 15 ms per call, tied to the draw rate.
			buildingGallery_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingGallery_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingGallery_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingGallery.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingGallery_POS.Y = buildingGallery_POS.Y - 20;

			// The threshold is 4460 - 10000 = -5540.
			if (buildingGallery_POS.Y <= 4460 - 10000) {
				// Slot 15 belongs to the gallery.
				buildingVibrationList[15] = false;
				buildingGallery_beingDetonated = false;
				buildingGallery_removed = true;
				setWalkableTiles_Gallery();
			}
		} //-detonate building
	} //-drawBuilding_Gallery()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_Gallery() {
		// Clears rows -15 to 10 (26 rows) and columns -18 to 14 (33 columns), because "14 + 1" is
		// exclusive.
		for (int rowProperty = -15; rowProperty < 11 - 0; rowProperty++) {
			for (int colProperty = -18; colProperty < 14 + 1; colProperty++) {
				tileMap[buildingGalleryRow + rowProperty, buildingGalleryCol + colProperty] = tileMapNode_walkable;
				tileMapClosed[buildingGalleryRow + rowProperty, buildingGalleryCol + colProperty] = tileMapNode_walkable;
			}
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void drawBuilding_GlassesStore() { //Glasses Store

		// Same pattern as the construction company, using vibration slot 16.
		if (!buildingGlassesStore_beingDetonated) { //building not being detonated - remains in normal state
			buildingGlassesStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingGlassesStore_POS)); //creates rotation & translation matrix given an object's world coordinates

			Matrix[] modelTransforms = buildingGlassesStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingGlassesStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingGlassesStore_beingDetonated) { //detonate building

			// The animation advances by a fixed 15 ms per call, tied to the draw rate.
			buildingGlassesStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingGlassesStore_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingGlassesStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingGlassesStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingGlassesStore_POS.Y = buildingGlassesStore_POS.Y - 20;

			// The threshold is 3460 - 10000 = -6540.
			if (buildingGlassesStore_POS.Y <= 3460 - 10000) {
				// Slot 16 belongs to the glasses store.
				buildingVibrationList[16] = false;
				buildingGlassesStore_beingDetonated = false;
				buildingGlassesStore_removed = true;
				setWalkableTiles_GlassesStore();
			}
		} //-detonate building
	} //-drawBuilding_GlassesStore()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_GlassesStore() {
		// Clears rows -20 to 15 (36 rows) and columns -22 to 18 (41 columns) around the anchor.
		for (int rowProperty = -20; rowProperty < 16 - 0; rowProperty++) {
			for (int colProperty = -22; colProperty < 19 - 0; colProperty++) {
				tileMap[buildingGlassesStoreRow + rowProperty, buildingGlassesStoreCol + colProperty] = tileMapNode_walkable;
				tileMapClosed[buildingGlassesStoreRow + rowProperty, buildingGlassesStoreCol + colProperty] = tileMapNode_walkable;
			}
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void drawBuilding_GroceryStore() { //Grocery Store

		// Same pattern as the construction company, using vibration slot 17.
		if (!buildingGroceryStore_beingDetonated) { //building not being detonated - remains in normal state
			buildingGroceryStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingGroceryStore_POS)); //creates rotation & translation matrix given an object's world coordinates

			Matrix[] modelTransforms = buildingGroceryStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingGroceryStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingGroceryStore_beingDetonated) { //detonate building

			// The animation advances by a fixed 15 ms per call, tied to the draw rate.
			buildingGroceryStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingGroceryStore_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingGroceryStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingGroceryStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingGroceryStore_POS.Y = buildingGroceryStore_POS.Y - 20;

			// The threshold is 3320 - 10000 = -6680.
			if (buildingGroceryStore_POS.Y <= 3320 - 10000) {
				// Slot 17 belongs to the grocery store.
				buildingVibrationList[17] = false;
				buildingGroceryStore_beingDetonated = false;
				buildingGroceryStore_removed = true;
				setWalkableTiles_GroceryStore();
			}
		} //-detonate building
	} //-drawBuilding_GroceryStore()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_GroceryStore() {
		// Clears rows -24 to 22 (47 rows) and columns -23 to 19 (43 columns) around the anchor.
		for (int rowProperty = -24; rowProperty < 23 - 0; rowProperty++) {
			for (int colProperty = -23; colProperty < 20 - 0; colProperty++) {
				tileMap[buildingGroceryStoreRow + rowProperty, buildingGroceryStoreCol + colProperty] = tileMapNode_walkable;
				tileMapClosed[buildingGroceryStoreRow + rowProperty, buildingGroceryStoreCol + colProperty] = tileMapNode_walkable;
			}
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void drawBuilding_HatStore() { //Hat Store

		// Same pattern as the construction company, using vibration slot 18.
		if (!buildingHatStore_beingDetonated) { //building not being detonated - remains in normal state
			buildingHatStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingHatStore_POS)); //creates rotation & translation matrix given an object's world coordinates

			Matrix[] modelTransforms = buildingHatStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingHatStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes
		} //-building not being detonated
		else if (buildingHatStore_beingDetonated) { //detonate building

			// The animation advances by a fixed 15 ms per call, tied to the draw rate.
			buildingHatStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingHatStore_POS)); //play the bomb detonation animation for the building

			Matrix[] modelTransforms = buildingHatStore_ap.GetSkinTransforms(); //gets skinned transform of building model from Animation Player

			Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up); //CreateLookAt - create a new view matrix from the given eye-, target-, and up-vectors

			Matrix projection =
				Matrix.CreatePerspectiveFieldOfView( //CreatePerspectiveFieldOfView - dictates how 3D objects are mapped to a 2D viewport
					MathHelper.ToRadians(45.0f), //a flat camera perspective
					aspectRatio,
					1.0f,
					1000000.0f);

			foreach (ModelMesh mesh in buildingHatStore.Meshes) { //loop through model meshes of building

				foreach (Effect effect in mesh.Effects) { //loop through mesh effects; bind skinned transform, view, and projection to effect parameters - draw model mesh
					effect.Parameters["Bones"].SetValue(modelTransforms);
					effect.Parameters["View"].SetValue(view);
					effect.Parameters["Projection"].SetValue(projection);
				}

				mesh.Draw();
			} //-loop through model meshes

			//begin smaller building detonation process
			buildingHatStore_POS.Y = buildingHatStore_POS.Y - 20;

			// The threshold is -140 - 10000 = -10140.
			if (buildingHatStore_POS.Y <= -140 - 10000) {
				// Slot 18 belongs to the hat store.
				buildingVibrationList[18] = false;
				buildingHatStore_beingDetonated = false;
				buildingHatStore_removed = true;
				setWalkableTiles_HatStore();
			}
		} //-detonate building
	} //-drawBuilding_HatStore()

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	private void setWalkableTiles_HatStore() {
		// Clears rows -17 to 12 (30 rows) and columns -19 to 16 (36 columns), because "16 + 1" is
		// exclusive.
		for (int rowProperty = -17; rowProperty < 13 - 0; rowProperty++) {
			for (int ColProperty = -19; ColProperty < 16 + 1; ColProperty++) {
				tileMap[buildingHatStoreRow + rowProperty, buildingHatStoreCol + ColProperty] = tileMapNode_walkable;
				tileMapClosed[buildingHatStoreRow + rowProperty, buildingHatStoreCol + ColProperty] = tileMapNode_walkable;
			}
		}
	}

} //-class World

}
