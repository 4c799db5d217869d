/*
 * Draws nine buildings each frame and runs the demolition of each one, using fields shared across
 * the World partial class. Each draw method checks the building's detonation flag. When the flag
 * is clear, it poses the model with a zero time step and draws it where it stands. When the flag
 * is set, it advances the model by 15 ms, draws it, and then lowers its position by 20 units. Once
 * the position reaches that building's own depth limit, the method turns off the building's slot
 * in buildingVibrationList, clears the detonation flag, sets the removed flag and calls the
 * matching setWalkableTiles method, which writes the walkable value into a rectangle of tileMap
 * and tileMapClosed around the building's stored row and column.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Chalked
{
    //
    // This part of the World class handles the drawing and demolition of the buildings.
    //
    partial class World
    {
        
        /// <summary>
        /// Draws the hobby store once per call. The view and projection are rebuilt on every call
        /// from cameraPOS, cameraLookAtPOS and aspectRatio, so camera moves and aspect changes show
        /// up on the next draw. While the building is detonating, each call also lowers it by a
        /// fixed step. The fall speed therefore depends on how often this method runs, not on real
        /// elapsed time.
        /// </summary>
        private void drawBuilding_HobbyStore()
        {
            // The branch is chosen only by buildingHobbyStore_beingDetonated; the removed flag is
            // not read here.
            if (!buildingHobbyStore_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // A zero time span refreshes the pose without moving animation time forward. A Y
                // rotation of zero radians is the identity matrix, so the world matrix amounts to
                // a translation to buildingHobbyStore_POS.
                buildingHobbyStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingHobbyStore_POS));
                // One skin transform array serves every mesh of the model, so it is fetched once
                // before the mesh loop.
                Matrix[] hobbyStoreBones = buildingHobbyStore_ap.GetSkinTransforms();
                // Vector3.Up is the up direction, so the camera must not look straight along the Y
                // axis, where a look-at matrix has no defined sideways direction.
                Matrix hobbyStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                // Uses a 45-degree vertical field of view, with near and far planes at 1 and
                // 1,000,000 units. Every building in this code uses the same values, so changing
                // them for one building alone would make it disagree with the others.
                Matrix hobbyStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingHobbyStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        // Each effect on each mesh must expose parameters named Bones, View and
                        // Projection. They are set before m.Draw so that this draw uses the
                        // current frame's matrices.
                        e.Parameters["Bones"].SetValue(hobbyStoreBones);
                        e.Parameters["View"].SetValue(hobbyStoreView);
                        e.Parameters["Projection"].SetValue(hobbyStoreProjection);
                    }
                    // A mesh with several effects gets the same three values on each one before it
                    // is drawn.
                    m.Draw();
                }
            }
            else if (buildingHobbyStore_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // Passes 15 ms of animation time per call, while the translation uses the current
                // Y. Y already includes every earlier 20-unit drop, so the animation and the
                // sinking advance together, one step per call.
                buildingHobbyStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingHobbyStore_POS));
                Matrix[] hobbyStoreBones = buildingHobbyStore_ap.GetSkinTransforms();
                Matrix hobbyStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix hobbyStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingHobbyStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(hobbyStoreBones);
                        e.Parameters["View"].SetValue(hobbyStoreView);
                        e.Parameters["Projection"].SetValue(hobbyStoreProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingHobbyStore_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingHobbyStore_POS.Y <= -5800)
                {
                    // The building is drawn first and lowered afterwards. Starting from Y = 0, the
                    // drawn frames show Y = 0, -20, and so on down to -5780. The 290th drop
                    // reaches -5800 and enters this block, after 290 calls or 4.35 s of animation
                    // time at 15 ms each. A start that is not a multiple of 20 above the limit
                    // passes it, because the test is <=. Slot 19 of buildingVibrationList belongs
                    // to this building.
                    buildingVibrationList[19] = false;           // this shuts the vibration effect off.
                    buildingHobbyStore_beingDetonated = false;   // this shuts off the drawing function.
                    buildingHobbyStore_removed = true;           // this stops the program from trying to reprocess this function.
                    // Tiles are opened only once, when the fall ends. Until then, the tile maps
                    // keep whatever values they held for the footprint.
                    setWalkableTiles_HobbyStore();
                }
            }
        }

        /// <summary>
        /// Marks a 30-row by 37-column block as walkable: rows buildingHobbyStoreRow-16 through +13
        /// and columns buildingHobbyStoreCol-20 through +16, 1110 tiles in all, since the upper
        /// bounds are exclusive. The block reaches further toward lower indices than higher ones,
        /// so it is not centred on the stored row and column. Every index must fall inside both
        /// arrays, or the access throws IndexOutOfRangeException.
        /// </summary>
        private void setWalkableTiles_HobbyStore()
        {
            for (int i = buildingHobbyStoreRow - 16; i < buildingHobbyStoreRow + 14; i++)
            {
                for (int j = buildingHobbyStoreCol - 20; j < buildingHobbyStoreCol + 17; j++)
                {
                    // Both grids get the same walkable value, so they agree over the footprint.
                    // Plain assignment makes repeated calls give the same result.
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Follows the hobby store's flow with its own fields: a fixed position and a zero time
        /// step while idle, and 15 ms steps with a 20-unit drop per call once detonated. This
        /// building stops at -5660 and uses vibration slot 20.
        /// </summary>
        private void drawBuilding_ImportToys()
        {
            if (!buildingImportToys_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // The zero-radian rotation leaves the world matrix as a pure translation to
                // buildingImportToys_POS.
                buildingImportToys_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingImportToys_POS));
                Matrix[] importToysBones = buildingImportToys_ap.GetSkinTransforms();
                Matrix importToysView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix importToysProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingImportToys.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(importToysBones);
                        e.Parameters["View"].SetValue(importToysView);
                        e.Parameters["Projection"].SetValue(importToysProjection);
                    }
                    m.Draw();
                }
            }
            else if (buildingImportToys_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // Y here already includes every earlier drop, so each call draws the building 20
                // units lower than the call before.
                buildingImportToys_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingImportToys_POS));
                Matrix[] importToysBones = buildingImportToys_ap.GetSkinTransforms();
                Matrix importToysView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix importToysProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingImportToys.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(importToysBones);
                        e.Parameters["View"].SetValue(importToysView);
                        e.Parameters["Projection"].SetValue(importToysProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingImportToys_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingImportToys_POS.Y <= -5660)
                {
                    // Starting from Y = 0, the fall takes 283 calls. After 282 calls Y is -5640,
                    // and the 283rd drop lands exactly on -5660, which meets the <= test.
                    buildingVibrationList[20] = false;           // this shuts the vibration effect off.
                    buildingImportToys_beingDetonated = false;   // this shuts off the drawing function.
                    buildingImportToys_removed = true;           // this stops the program from trying to reprocess this function.
                    // Called after the flags change, so the next call takes the idle branch. Only
                    // the removed flag then marks the building as gone.
                    setWalkableTiles_ImportToys();
                }
            }
        }

        /// <summary>
        /// Opens rows buildingImportToysRow-20 through +15 and columns buildingImportToysCol-22
        /// through +19, a block of 36 by 42 tiles (1512 in all). The stored row must be at least 20
        /// and the column at least 22 for the lowest indices to stay in range.
        /// </summary>
        private void setWalkableTiles_ImportToys()
        {
            for (int i = buildingImportToysRow - 20; i < buildingImportToysRow + 16; i++)
            {
                for (int j = buildingImportToysCol - 22; j < buildingImportToysCol + 20; j++)
                {
                    // Overwrites each tile regardless of its previous value in either grid.
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Uses the same draw-and-sink flow, with the deepest limit among the stores before the
        /// rental store. The old book store stops at -7460 and uses vibration slot 21.
        /// </summary>
        private void drawBuilding_OldBookStore()
        {
            if (!buildingOldBookStore_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // Idle pose: zero elapsed time, translated to buildingOldBookStore_POS.
                buildingOldBookStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingOldBookStore_POS));
                Matrix[] oldBookStoreBones = buildingOldBookStore_ap.GetSkinTransforms();
                Matrix oldBookStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix oldBookStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingOldBookStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(oldBookStoreBones);
                        e.Parameters["View"].SetValue(oldBookStoreView);
                        e.Parameters["Projection"].SetValue(oldBookStoreProjection);
                    }
                    m.Draw();
                }
            }
            else if (buildingOldBookStore_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // During detonation, 15 ms is added per call. A full fall from Y = 0 takes 373
                // calls, which is about 5.6 s of animation time.
                buildingOldBookStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingOldBookStore_POS));
                Matrix[] oldBookStoreBones = buildingOldBookStore_ap.GetSkinTransforms();
                Matrix oldBookStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix oldBookStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingOldBookStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(oldBookStoreBones);
                        e.Parameters["View"].SetValue(oldBookStoreView);
                        e.Parameters["Projection"].SetValue(oldBookStoreProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingOldBookStore_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingOldBookStore_POS.Y <= -7460)
                {
                    // The block is reached when Y first drops to -7460 or lower. From Y = 0 that
                    // is exactly after the 373rd drop, since 373 × 20 = 7460.
                    buildingVibrationList[21] = false;           // this shuts the vibration effect off.
                    buildingOldBookStore_beingDetonated = false;   // this shuts off the drawing function.
                    buildingOldBookStore_removed = true;           // this stops the program from trying to reprocess this function.
                    setWalkableTiles_OldBookStore();
                }
            }
        }

        /// <summary>
        /// Covers 30 rows (buildingOldBookStoreRow-16 through +13) by 29 columns
        /// (buildingOldBookStoreCol-16 through +12), 870 tiles. This is the narrowest footprint in
        /// this code.
        /// </summary>
        private void setWalkableTiles_OldBookStore()
        {
            for (int i = buildingOldBookStoreRow - 16; i < buildingOldBookStoreRow + 14; i++)
            {
                for (int j = buildingOldBookStoreCol - 16; j < buildingOldBookStoreCol + 13; j++)
                {
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow as the other buildings. The old shop shares the -5660 depth limit with the
        /// import toys building, but it uses vibration slot 22.
        /// </summary>
        private void drawBuilding_OldShop()
        {
            if (!buildingOldShop_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // Position only. The rotation term is the identity, so the model keeps its
                // authored orientation.
                buildingOldShop_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingOldShop_POS));
                Matrix[] oldShopBones = buildingOldShop_ap.GetSkinTransforms();
                Matrix oldShopView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix oldShopProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingOldShop.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(oldShopBones);
                        e.Parameters["View"].SetValue(oldShopView);
                        e.Parameters["Projection"].SetValue(oldShopProjection);
                    }
                    m.Draw();
                }
            }
            else if (buildingOldShop_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // The draw and the drop share one call, so lowering the step size or the call rate
                // both slow the fall.
                buildingOldShop_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingOldShop_POS));
                Matrix[] oldShopBones = buildingOldShop_ap.GetSkinTransforms();
                Matrix oldShopView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix oldShopProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingOldShop.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(oldShopBones);
                        e.Parameters["View"].SetValue(oldShopView);
                        e.Parameters["Projection"].SetValue(oldShopProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingOldShop_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingOldShop_POS.Y <= -5660)
                {
                    // From Y = 0, the 283rd drop lands exactly on -5660 and ends the fall.
                    buildingVibrationList[22] = false;           // this shuts the vibration effect off.
                    buildingOldShop_beingDetonated = false;   // this shuts off the drawing function.
                    buildingOldShop_removed = true;           // this stops the program from trying to reprocess this function.
                    setWalkableTiles_OldShop();
                }
            }
        }

        /// <summary>
        /// Opens rows buildingOldShopRow-18 through +14 and columns buildingOldShopCol-17 through
        /// +13. That is 33 by 31, or 1023 tiles.
        /// </summary>
        private void setWalkableTiles_OldShop()
        {
            for (int i = buildingOldShopRow - 18; i < buildingOldShopRow + 15; i++)
            {
                for (int j = buildingOldShopCol - 17; j < buildingOldShopCol + 14; j++)
                {
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Draws and demolishes the pizza shop, which has the largest walkable footprint here. It
        /// stops at -6220 and uses vibration slot 23.
        /// </summary>
        private void drawBuilding_PizzaShop()
        {
            if (!buildingPizzaShop_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // Idle pose: a zero time step at buildingPizzaShop_POS.
                buildingPizzaShop_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingPizzaShop_POS));
                Matrix[] pizzaShopBones = buildingPizzaShop_ap.GetSkinTransforms();
                Matrix pizzaShopView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix pizzaShopProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingPizzaShop.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(pizzaShopBones);
                        e.Parameters["View"].SetValue(pizzaShopView);
                        e.Parameters["Projection"].SetValue(pizzaShopProjection);
                    }
                    m.Draw();
                }
            }
            else if (buildingPizzaShop_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // Each detonation call advances the animation by 15 ms before the skin transforms
                // are read.
                buildingPizzaShop_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingPizzaShop_POS));
                Matrix[] pizzaShopBones = buildingPizzaShop_ap.GetSkinTransforms();
                Matrix pizzaShopView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix pizzaShopProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingPizzaShop.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(pizzaShopBones);
                        e.Parameters["View"].SetValue(pizzaShopView);
                        e.Parameters["Projection"].SetValue(pizzaShopProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingPizzaShop_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingPizzaShop_POS.Y <= -6220)
                {
                    // From Y = 0, the fall ends after 311 calls, since 311 × 20 = 6220, or about
                    // 4.7 s of animation time.
                    buildingVibrationList[23] = false;           // this shuts the vibration effect off.
                    buildingPizzaShop_beingDetonated = false;   // this shuts off the drawing function.
                    buildingPizzaShop_removed = true;           // this stops the program from trying to reprocess this function.
                    setWalkableTiles_PizzaShop();
                }
            }
        }

        /// <summary>
        /// Opens rows buildingPizzaShopRow-47 through +44 and columns buildingPizzaShopCol-35
        /// through +32. That is 92 by 68, or 6256 tiles. The stored row must be at least 47 and the
        /// column at least 35, and row+44 and col+32 must stay below the array sizes.
        /// </summary>
        private void setWalkableTiles_PizzaShop()
        {
            for (int i = buildingPizzaShopRow - 47; i < buildingPizzaShopRow + 45; i++)
            {
                for (int j = buildingPizzaShopCol - 35; j < buildingPizzaShopCol + 33; j++)
                {
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the printing store. It stops at -4940 and uses vibration slot 24.
        /// </summary>
        private void drawBuilding_PrintingStore()
        {
            if (!buildingPrintingStore_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // The zero time span keeps animation time fixed while the building stands.
                buildingPrintingStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingPrintingStore_POS));
                Matrix[] printingStoreBones = buildingPrintingStore_ap.GetSkinTransforms();
                Matrix printingStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix printingStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingPrintingStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(printingStoreBones);
                        e.Parameters["View"].SetValue(printingStoreView);
                        e.Parameters["Projection"].SetValue(printingStoreProjection);
                    }
                    m.Draw();
                }
            }
            else if (buildingPrintingStore_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // Advances 15 ms per call while the building sinks 20 units per call.
                buildingPrintingStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingPrintingStore_POS));
                Matrix[] printingStoreBones = buildingPrintingStore_ap.GetSkinTransforms();
                Matrix printingStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix printingStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingPrintingStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(printingStoreBones);
                        e.Parameters["View"].SetValue(printingStoreView);
                        e.Parameters["Projection"].SetValue(printingStoreProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingPrintingStore_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingPrintingStore_POS.Y <= -4940)
                {
                    // From Y = 0, the fall ends after 247 calls, since 247 × 20 = 4940.
                    buildingVibrationList[24] = false;           // this shuts the vibration effect off.
                    buildingPrintingStore_beingDetonated = false;   // this shuts off the drawing function.
                    buildingPrintingStore_removed = true;           // this stops the program from trying to reprocess this function.
                    setWalkableTiles_PrintingStore();
                }
            }
        }

        /// <summary>
        /// Opens rows buildingPrintingStoreRow-17 through +13 and columns
        /// buildingPrintingStoreCol-18 through +14. That is 31 by 33, or 1023 tiles, the same count
        /// as the old shop but with the sides swapped.
        /// </summary>
        private void setWalkableTiles_PrintingStore()
        {
            for (int i = buildingPrintingStoreRow - 17; i < buildingPrintingStoreRow + 14; i++)
            {
                for (int j = buildingPrintingStoreCol - 18; j < buildingPrintingStoreCol + 15; j++)
                {
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the record store, which has the shallowest limit in this code at -4680. It
        /// uses vibration slot 25.
        /// </summary>
        private void drawBuilding_RecordStore()
        {
            if (!buildingRecordStore_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // Idle pose at buildingRecordStore_POS with no time advance.
                buildingRecordStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingRecordStore_POS));
                Matrix[] recordStoreBones = buildingRecordStore_ap.GetSkinTransforms();
                Matrix recordStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix recordStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingRecordStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(recordStoreBones);
                        e.Parameters["View"].SetValue(recordStoreView);
                        e.Parameters["Projection"].SetValue(recordStoreProjection);
                    }
                    m.Draw();
                }
            }
            else if (buildingRecordStore_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // A 15 ms step per call ties the animation to the same call count that drives the
                // sinking.
                buildingRecordStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingRecordStore_POS));
                Matrix[] recordStoreBones = buildingRecordStore_ap.GetSkinTransforms();
                Matrix recordStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix recordStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingRecordStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(recordStoreBones);
                        e.Parameters["View"].SetValue(recordStoreView);
                        e.Parameters["Projection"].SetValue(recordStoreProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingRecordStore_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingRecordStore_POS.Y <= -4680)
                {
                    // From Y = 0, the fall ends after 234 calls, the fewest of these buildings.
                    buildingVibrationList[25] = false;           // this shuts the vibration effect off.
                    buildingRecordStore_beingDetonated = false;   // this shuts off the drawing function.
                    buildingRecordStore_removed = true;           // this stops the program from trying to reprocess this function.
                    setWalkableTiles_RecordStore();
                }
            }
        }

        /// <summary>
        /// Opens rows buildingRecordStoreRow-20 through +17 and columns buildingRecordStoreCol-21
        /// through +17. That is 38 by 39, or 1482 tiles.
        /// </summary>
        private void setWalkableTiles_RecordStore()
        {
            for (int i = buildingRecordStoreRow - 20; i < buildingRecordStoreRow + 18; i++)
            {
                for (int j = buildingRecordStoreCol - 21; j < buildingRecordStoreCol + 18; j++)
                {
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the rental store, which has the deepest limit here at -8740. It uses
        /// vibration slot 26.
        /// </summary>
        private void drawBuilding_RentalStore()
        {
            if (!buildingRentalStore_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // Zero elapsed time while standing, translated to buildingRentalStore_POS.
                buildingRentalStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingRentalStore_POS));
                Matrix[] rentalStoreBones = buildingRentalStore_ap.GetSkinTransforms();
                Matrix rentalStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix rentalStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingRentalStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(rentalStoreBones);
                        e.Parameters["View"].SetValue(rentalStoreView);
                        e.Parameters["Projection"].SetValue(rentalStoreProjection);
                    }
                    m.Draw();
                }
            }
            else if (buildingRentalStore_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // From Y = 0, this branch runs 437 times before the fall ends, about 6.6 s of
                // animation time at 15 ms each.
                buildingRentalStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingRentalStore_POS));
                Matrix[] rentalStoreBones = buildingRentalStore_ap.GetSkinTransforms();
                Matrix rentalStoreView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix rentalStoreProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingRentalStore.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(rentalStoreBones);
                        e.Parameters["View"].SetValue(rentalStoreView);
                        e.Parameters["Projection"].SetValue(rentalStoreProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingRentalStore_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingRentalStore_POS.Y <= -8740)
                {
                    // Reached when Y first reaches -8740 or lower. From Y = 0 that is exactly
                    // after the 437th drop.
                    buildingVibrationList[26] = false;           // this shuts the vibration effect off.
                    buildingRentalStore_beingDetonated = false;   // this shuts off the drawing function.
                    buildingRentalStore_removed = true;           // this stops the program from trying to reprocess this function.
                    setWalkableTiles_RentalStore();
                }
            }
        }

        /// <summary>
        /// Opens rows buildingRentalStoreRow-16 through +13 and columns buildingRentalStoreCol-17
        /// through +13. That is 30 by 31, or 930 tiles.
        /// </summary>
        private void setWalkableTiles_RentalStore()
        {
            for (int i = buildingRentalStoreRow - 16; i < buildingRentalStoreRow + 14; i++)
            {
                for (int j = buildingRentalStoreCol - 17; j < buildingRentalStoreCol + 14; j++)
                {
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the small office. It stops at -5060 and uses vibration slot 27, the last
        /// slot used in this code.
        /// </summary>
        private void drawBuilding_SmallOffice()
        {
            if (!buildingSmallOffice_beingDetonated)
            {   // This draws the building if it is NOT currently exploding.
                // The idle pose uses a zero time step at buildingSmallOffice_POS.
                buildingSmallOffice_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingSmallOffice_POS));
                Matrix[] smallOfficeBones = buildingSmallOffice_ap.GetSkinTransforms();
                Matrix smallOfficeView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix smallOfficeProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingSmallOffice.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(smallOfficeBones);
                        e.Parameters["View"].SetValue(smallOfficeView);
                        e.Parameters["Projection"].SetValue(smallOfficeProjection);
                    }
                    m.Draw();
                }
            }
            else if (buildingSmallOffice_beingDetonated)
            {   // This draws the building if it is currently exploding.
                // Adds 15 ms per call while detonating. The translation uses the lowered Y from
                // the previous call.
                buildingSmallOffice_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0) * Matrix.CreateTranslation(buildingSmallOffice_POS));
                Matrix[] smallOfficeBones = buildingSmallOffice_ap.GetSkinTransforms();
                Matrix smallOfficeView = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix smallOfficeProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);
                foreach (ModelMesh m in buildingSmallOffice.Meshes)
                {
                    foreach (Effect e in m.Effects)
                    {
                        e.Parameters["Bones"].SetValue(smallOfficeBones);
                        e.Parameters["View"].SetValue(smallOfficeView);
                        e.Parameters["Projection"].SetValue(smallOfficeProjection);
                    }
                    m.Draw();
                }

                // Decrement this building's "falling" desired Y coord.
                buildingSmallOffice_POS.Y -= 20;

                // check the "falling" building to see if it is done falling.
                if (buildingSmallOffice_POS.Y <= -5060)
                {
                    // From Y = 0, the fall ends after 253 calls, since 253 × 20 = 5060.
                    buildingVibrationList[27] = false;           // this shuts the vibration effect off.
                    buildingSmallOffice_beingDetonated = false;   // this shuts off the drawing function.
                    buildingSmallOffice_removed = true;           // this stops the program from trying to reprocess this function.
                    setWalkableTiles_SmallOffice();
                }
            }
        }

        /// <summary>
        /// Opens rows buildingSmallOfficeRow-15 through +12 and columns buildingSmallOfficeCol-22
        /// through +14. That is 28 by 37, or 1036 tiles. The column must be at least 22 for the
        /// lowest index to stay in range.
        /// </summary>
        private void setWalkableTiles_SmallOffice()
        {
            for (int i = buildingSmallOfficeRow - 15; i < buildingSmallOfficeRow + 13; i++)
            {
                for (int j = buildingSmallOfficeCol - 22; j < buildingSmallOfficeCol + 15; j++)
                {
                    // Both grids get the walkable value, matching every other building in this
                    // code.
                    tileMap[i, j] = tileMapNode_walkable;
                    tileMapClosed[i, j] = tileMapNode_walkable;
                }
            }
        }
        
    }
}
