/*
 * Draws nine skinned building models, from Arcade through ComputerStore, and sinks any building
 * flagged as being detonated into the ground one step per call. Each drawBuilding_ method poses
 * its model through its animation player at the stored position vector, builds view and projection
 * matrices from the shared camera fields, and pushes bones, view and projection into every effect
 * before drawing each mesh. While a building is detonating, its position drops 20 units per call
 * until it passes a depth set for that building. At that point the code clears the building's
 * buildingVibrationList entry, swaps its detonation flag for its removed flag, and opens its
 * footprint in both tile grids. The detonation flags are set elsewhere in World; this code only
 * reads and clears them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using SkinnedModel;

namespace Chalked
{
    internal partial class World
    {
        /// <summary>
        /// Draws the Arcade model in one of two modes: held still, or sinking while
        /// buildingArcade_beingDetonated is set. In the sinking mode each call lowers the model by
        /// 20 units. Once Y reaches -6120 or below, the call ends the detonation and frees the
        /// building's tiles.
        /// </summary>
        private void drawBuilding_Arcade()
        {
            if (!buildingArcade_beingDetonated)
            {
                // Advancing by TimeSpan.Zero with relative time leaves the clip where it is, so
                // the pose holds while the root transform places the model at buildingArcade_POS.
                // A Y rotation of 0 is the identity matrix, so only the translation has any
                // effect.
                buildingArcade_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingArcade_POS));
                // Bones are read after Update so the array includes the root transform just
                // applied.
                Matrix[] bones = buildingArcade_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                // Uses a 45-degree field of view, near plane 1 and far plane 1000000. Both
                // matrices are rebuilt on every call, so changes to aspectRatio or the camera
                // fields show up on the next draw.
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingArcade.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        // Every effect of every mesh gets the same three values, so the model's
                        // shaders must expose parameters named Bones, View and Projection.
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    // Each mesh is drawn right after its own effects are set, because a mesh draws
                    // with whatever values its effects hold at that moment.
                    mesh.Draw();
                }
            }
            else if (buildingArcade_beingDetonated)
            {
                // Advances the clip by a fixed 15 ms per call rather than by real elapsed time, so
                // the animation's speed follows the draw rate.
                buildingArcade_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingArcade_POS));
                Matrix[] bones = buildingArcade_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingArcade.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // The drop happens after drawing, so each frame shows the position from before
                // this step. The step is a fixed 20 units per call and is not scaled by frame
                // time.
                buildingArcade_POS.Y -= 20;

                // Uses <= rather than == so the sink still ends when the starting Y is not a
                // multiple of 20. For example, from Y = 0 it takes 306 calls, since 306 × 20 =
                // 6120.
                if (buildingArcade_POS.Y <= -6120)
                {
                    // Clearing beingDetonated sends the next call back to the static branch, with
                    // the model left at its final, sunken Y.
                    buildingVibrationList[1] = false;
                    buildingArcade_beingDetonated = false;
                    buildingArcade_removed = true;
                    // Tiles reopen only after the model has fully sunk, so the footprint stays
                    // blocked for the whole descent.
                    setWalkableTiles_Arcade();
                }
            }
        }

        /// <summary>
        /// Marks a 48 by 48 block as walkable in both tileMap and tileMapClosed. Row and column
        /// offsets run from -25 through 22 around (buildingArcadeRow, buildingArcadeCol), and the
        /// exclusive upper bound shifts the block one tile toward the negative side. The anchor
        /// needs at least 25 tiles of room below and 23 above in each dimension, or the array
        /// access throws IndexOutOfRangeException.
        /// </summary>
        private void setWalkableTiles_Arcade()
        {
            for (int i = -25; i < 23; i++)
            {
                for (int j = -25; j < 23; j++)
                {
                    // Writing the same value to both grids keeps them in step for this region. 48
                    // × 48 gives 2304 cells per grid.
                    tileMap[buildingArcadeRow + i, buildingArcadeCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingArcadeRow + i, buildingArcadeCol + j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Follows the same two modes as drawBuilding_Arcade for the ArtSupplies model. It sinks
        /// until Y &lt;= -8220 and then clears entry 2 of buildingVibrationList.
        /// </summary>
        private void drawBuilding_ArtSupplies()
        {
            if (!buildingArtSupplies_beingDetonated)
            {
                // The zero time step freezes the clip, as in the Arcade branch, while the position
                // vector places the model.
                buildingArtSupplies_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingArtSupplies_POS));
                Matrix[] bones = buildingArtSupplies_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingArtSupplies.Meshes)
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
            else if (buildingArtSupplies_beingDetonated)
            {
                // The 15 ms step per call drives the clip only while the building is detonating.
                buildingArtSupplies_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingArtSupplies_POS));
                Matrix[] bones = buildingArtSupplies_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingArtSupplies.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // At 20 units per call, a start of Y = 0 needs 411 calls to reach -8220.
                buildingArtSupplies_POS.Y -= 20;

                if (buildingArtSupplies_POS.Y <= -8220)
                {
                    buildingVibrationList[2] = false;
                    buildingArtSupplies_beingDetonated = false;
                    buildingArtSupplies_removed = true;
                    // The removed flag is set before the tiles change, matching the order used for
                    // the Arcade.
                    setWalkableTiles_ArtSupplies();
                }
            }
        }

        /// <summary>
        /// Opens 56 rows (offsets -30 through 25) by 58 columns (offsets -30 through 27), which is
        /// 3248 cells per grid. The anchor needs 30 tiles of room on the low side of each array.
        /// </summary>
        private void setWalkableTiles_ArtSupplies()
        {
            for (int i = -30; i < 26; i++)
            {
                for (int j = -30; j < 28; j++)
                {
                    tileMap[buildingArtSuppliesRow + i, buildingArtSuppliesCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingArtSuppliesRow + i, buildingArtSuppliesCol + j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the Bakery model, sinking to Y &lt;= -11240 and clearing entry 3 of
        /// buildingVibrationList.
        /// </summary>
        private void drawBuilding_Bakery()
        {
            if (!buildingBakery_beingDetonated)
            {
                buildingBakery_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingBakery_POS));
                Matrix[] bones = buildingBakery_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingBakery.Meshes)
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
            else if (buildingBakery_beingDetonated)
            {
                // Each detonating call both advances the clip and moves the root transform, so the
                // animation and the sink run together.
                buildingBakery_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingBakery_POS));
                Matrix[] bones = buildingBakery_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingBakery.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // From Y = 0 this takes 562 calls before the -11240 test passes.
                buildingBakery_POS.Y -= 20;

                if (buildingBakery_POS.Y <= -11240)
                {
                    buildingVibrationList[3] = false;
                    buildingBakery_beingDetonated = false;
                    buildingBakery_removed = true;
                    setWalkableTiles_Bakery();
                }
            }
        }

        /// <summary>
        /// Opens 39 rows (offsets -21 through 17) by 41 columns (offsets -22 through 18), which is
        /// 1599 cells per grid.
        /// </summary>
        private void setWalkableTiles_Bakery()
        {
            for (int i = -21; i < 18; i++)
            {
                for (int j = -22; j < 19; j++)
                {
                    tileMap[buildingBakeryRow + i, buildingBakeryCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingBakeryRow + i, buildingBakeryCol + j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the BookStore model, sinking to Y &lt;= -9640 and clearing entry 4 of
        /// buildingVibrationList.
        /// </summary>
        private void drawBuilding_BookStore()
        {
            if (!buildingBookStore_beingDetonated)
            {
                buildingBookStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingBookStore_POS));
                Matrix[] bones = buildingBookStore_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingBookStore.Meshes)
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
            else if (buildingBookStore_beingDetonated)
            {
                // The world position enters only through the root transform. The view and
                // projection matrices do not depend on the building.
                buildingBookStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingBookStore_POS));
                Matrix[] bones = buildingBookStore_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingBookStore.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // From Y = 0 this takes 482 calls to reach -9640.
                buildingBookStore_POS.Y -= 20;

                if (buildingBookStore_POS.Y <= -9640)
                {
                    buildingVibrationList[4] = false;
                    buildingBookStore_beingDetonated = false;
                    buildingBookStore_removed = true;
                    setWalkableTiles_BookStore();
                }
            }
        }

        /// <summary>
        /// The largest footprint in this group: 91 rows (offsets -47 through 43) by 57 columns
        /// (offsets -30 through 26), which is 5187 cells per grid. The anchor row needs 47 rows of
        /// room below it.
        /// </summary>
        private void setWalkableTiles_BookStore()
        {
            for (int i = -47; i < 44; i++)
            {
                for (int j = -30; j < 27; j++)
                {
                    tileMap[buildingBookStoreRow + i, buildingBookStoreCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingBookStoreRow + i, buildingBookStoreCol + j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the BurgerPlace model, sinking to Y &lt;= -6060 and clearing entry 5 of
        /// buildingVibrationList.
        /// </summary>
        private void drawBuilding_BurgerPlace()
        {
            if (!buildingBurgerPlace_beingDetonated)
            {
                buildingBurgerPlace_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingBurgerPlace_POS));
                Matrix[] bones = buildingBurgerPlace_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingBurgerPlace.Meshes)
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
            else if (buildingBurgerPlace_beingDetonated)
            {
                // Same fixed 15 ms step as the other buildings, so every detonation animates at
                // the same rate per call.
                buildingBurgerPlace_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingBurgerPlace_POS));
                Matrix[] bones = buildingBurgerPlace_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingBurgerPlace.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // From Y = 0 this takes 303 calls, since 303 × 20 = 6060.
                buildingBurgerPlace_POS.Y -= 20;

                if (buildingBurgerPlace_POS.Y <= -6060)
                {
                    buildingVibrationList[5] = false;
                    buildingBurgerPlace_beingDetonated = false;
                    buildingBurgerPlace_removed = true;
                    setWalkableTiles_BurgerPlace();
                }
            }
        }

        /// <summary>
        /// Opens 39 rows (offsets -21 through 17) by 42 columns (offsets -23 through 18), which is
        /// 1638 cells per grid.
        /// </summary>
        private void setWalkableTiles_BurgerPlace()
        {
            for (int i = -21; i < 18; i++)
            {
                for (int j = -23; j < 19; j++)
                {
                    tileMap[buildingBurgerPlaceRow + i, buildingBurgerPlaceCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingBurgerPlaceRow + i, buildingBurgerPlaceCol + j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the ChineseFood model, sinking to Y &lt;= -11920 and clearing entry 6 of
        /// buildingVibrationList.
        /// </summary>
        private void drawBuilding_ChineseFood()
        {
            if (!buildingChineseFood_beingDetonated)
            {
                buildingChineseFood_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingChineseFood_POS));
                Matrix[] bones = buildingChineseFood_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingChineseFood.Meshes)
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
            else if (buildingChineseFood_beingDetonated)
            {
                // The root transform uses the current buildingChineseFood_POS, which the previous
                // call has already lowered.
                buildingChineseFood_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingChineseFood_POS));
                Matrix[] bones = buildingChineseFood_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingChineseFood.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // From Y = 0 this takes 596 calls to reach -11920.
                buildingChineseFood_POS.Y -= 20;

                if (buildingChineseFood_POS.Y <= -11920)
                {
                    buildingVibrationList[6] = false;
                    buildingChineseFood_beingDetonated = false;
                    buildingChineseFood_removed = true;
                    setWalkableTiles_ChineseFood();
                }
            }
        }

        /// <summary>
        /// Opens 41 rows (offsets -21 through 19) by 42 columns (offsets -22 through 19), which is
        /// 1722 cells per grid.
        /// </summary>
        private void setWalkableTiles_ChineseFood()
        {
            for (int i = -21; i < 20; i++)
            {
                for (int j = -22; j < 20; j++)
                {
                    tileMap[buildingChineseFoodRow + i, buildingChineseFoodCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingChineseFoodRow + i, buildingChineseFoodCol + j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the CoffeeShop model. It has the deepest end point here, Y &lt;= -12940,
        /// and it clears entry 7 of buildingVibrationList.
        /// </summary>
        private void drawBuilding_CoffeeShop()
        {
            if (!buildingCoffeeShop_beingDetonated)
            {
                buildingCoffeeShop_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingCoffeeShop_POS));
                Matrix[] bones = buildingCoffeeShop_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingCoffeeShop.Meshes)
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
            else if (buildingCoffeeShop_beingDetonated)
            {
                // The zero-versus-15 ms time step is the only difference in how the two branches
                // pose the model.
                buildingCoffeeShop_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingCoffeeShop_POS));
                Matrix[] bones = buildingCoffeeShop_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingCoffeeShop.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // From Y = 0 this takes 647 calls, the longest sink in this group.
                buildingCoffeeShop_POS.Y -= 20;

                if (buildingCoffeeShop_POS.Y <= -12940)
                {
                    buildingVibrationList[7] = false;
                    buildingCoffeeShop_beingDetonated = false;
                    buildingCoffeeShop_removed = true;
                    setWalkableTiles_CoffeeShop();
                }
            }
        }

        /// <summary>
        /// Opens 49 rows (offsets -26 through 22) by 47 columns (offsets -25 through 21), which is
        /// 2303 cells per grid.
        /// </summary>
        private void setWalkableTiles_CoffeeShop()
        {
            for (int i = -26; i < 23; i++)
            {
                for (int j = -25; j < 22; j++)
                {
                    tileMap[buildingCoffeeShopRow + i, buildingCoffeeShopCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingCoffeeShopRow + i, buildingCoffeeShopCol + j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the Comics model, sinking to Y &lt;= -5840 and clearing entry 8 of
        /// buildingVibrationList.
        /// </summary>
        private void drawBuilding_Comics()
        {
            if (!buildingComics_beingDetonated)
            {
                buildingComics_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingComics_POS));
                Matrix[] bones = buildingComics_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingComics.Meshes)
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
            else if (buildingComics_beingDetonated)
            {
                // The detonating branch repeats the static draw steps, adding the animation step
                // beforehand and the position change afterward.
                buildingComics_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingComics_POS));
                Matrix[] bones = buildingComics_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingComics.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // From Y = 0 this takes 292 calls to reach -5840.
                buildingComics_POS.Y -= 20;

                if (buildingComics_POS.Y <= -5840)
                {
                    buildingVibrationList[8] = false;
                    buildingComics_beingDetonated = false;
                    buildingComics_removed = true;
                    setWalkableTiles_Comics();
                }
            }
        }

        /// <summary>
        /// Opens 48 rows (offsets -25 through 22) by 45 columns (offsets -22 through 22), which is
        /// 2160 cells per grid.
        /// </summary>
        private void setWalkableTiles_Comics()
        {
            for (int i = -25; i < 23; i++)
            {
                for (int j = -22; j < 23; j++)
                {
                    tileMap[buildingComicsRow + i, buildingComicsCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingComicsRow + i, buildingComicsCol + j] = tileMapNode_walkable;
                }
            }
        }

        /// <summary>
        /// Same flow for the ComputerStore model. It has the shallowest end point here, Y &lt;=
        /// -5720, and it clears entry 9 of buildingVibrationList.
        /// </summary>
        private void drawBuilding_ComputerStore()
        {
            if (!buildingComputerStore_beingDetonated)
            {
                buildingComputerStore_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingComputerStore_POS));
                Matrix[] bones = buildingComputerStore_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingComputerStore.Meshes)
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
            else if (buildingComputerStore_beingDetonated)
            {
                // As with the other buildings, the clip advance is tied to draw calls rather than
                // to elapsed game time.
                buildingComputerStore_ap.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateRotationY(0.0f) * Matrix.CreateTranslation(buildingComputerStore_POS));
                Matrix[] bones = buildingComputerStore_ap.GetSkinTransforms();
                Matrix view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1, 1000000);

                foreach (ModelMesh mesh in buildingComputerStore.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }

                // From Y = 0 this takes 286 calls, the shortest sink in this group.
                buildingComputerStore_POS.Y -= 20;

                if (buildingComputerStore_POS.Y <= -5720)
                {
                    buildingVibrationList[9] = false;
                    buildingComputerStore_beingDetonated = false;
                    buildingComputerStore_removed = true;
                    // Called only once, on the call where the depth test first passes, because
                    // clearing the detonation flag keeps later calls out of this branch.
                    setWalkableTiles_ComputerStore();
                }
            }
        }

        /// <summary>
        /// The smallest footprint here: 28 rows (offsets -15 through 12) by 36 columns (offsets -19
        /// through 16), which is 1008 cells per grid. The anchor needs 15 rows and 19 columns of
        /// room on the low side.
        /// </summary>
        private void setWalkableTiles_ComputerStore()
        {
            for (int i = -15; i < 13; i++)
            {
                for (int j = -19; j < 17; j++)
                {
                    // Both grids get the same walkable value so they agree over the freed area.
                    tileMap[buildingComputerStoreRow + i, buildingComputerStoreCol + j] = tileMapNode_walkable;
                    tileMapClosed[buildingComputerStoreRow + i, buildingComputerStoreCol + j] = tileMapNode_walkable;
                }
            }
        }
    }
}
