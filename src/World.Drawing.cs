/*
 * Draws the world's 3D pieces: the ground, the inaB environment model, the sky dome, call-node and
 * building-node markers, exit arrows and the skinned building models. Each static model is drawn
 * the same way: its absolute bone transforms are copied into a fresh array, and every BasicEffect
 * of every mesh gets World = bone transform × Y rotation × translation to a position field, a view
 * from cameraPOS toward cameraLookAtPOS, and a 45-degree perspective projection. The models,
 * camera fields and aspectRatio are shared state of the partial World class, so they must be
 * loaded and set before any of these methods runs. Buildings go through drawBuilding_All, which
 * skips removed ones. A detonated building sinks a little on each call until it is flagged removed
 * and its tile-map footprint becomes walkable.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;

namespace Chalked
{
    partial class World
    {
        /// <summary>
        /// Draws the ground model at environmentGroundPOS, lit by an ambient term plus a warm key
        /// light and a dim cool fill light.
        /// </summary>
        private void drawEnvironmentGround()
        {
            // Each mesh looks up its model-space transform through ParentBone.Index, so multi-part
            // models keep their parts in place relative to each other.
            Matrix[] transforms2 = new Matrix[e_ground.Bones.Count];
            e_ground.CopyAbsoluteBoneTransformsTo(transforms2);

            foreach (ModelMesh mesh in e_ground.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    // White diffuse with no specular gives a matte surface. Ambient 0.3 keeps
                    // faces turned away from both lights from going black.
                    be.Alpha = 1.0f;
                    be.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    be.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    be.SpecularPower = 0.0f;
                    be.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    // The key light points down and away along (1, -1, -1). Normalizing divides by
                    // √3, so each component becomes about ±0.577.
                    be.DirectionalLight0.Enabled = true;
                    be.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, .95f);
                    be.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    // The fill light points exactly opposite the key light. Its slightly blue tint
                    // and 0.35–0.4 strength lighten the key light's shadowed side.
                    be.DirectionalLight1.Enabled = true;
                    be.DirectionalLight1.DiffuseColor = new Vector3(.35f, .35f, .4f);
                    be.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    be.LightingEnabled = true;
                    // XNA multiplies row vectors, so the bone transform applies first, then the Y
                    // rotation about the model origin, then the move to the world position. The
                    // rotation here is 0 × π, which is the identity.
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                        Matrix.CreateTranslation(environmentGroundPOS);
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // Anything nearer than 1 unit or farther than 500000 units from the camera is
                    // clipped. The wide far/near ratio spreads depth precision thinly at long
                    // range.
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                // Draw renders with the effect values assigned just above, so they must be set
                // before this call.
                mesh.Draw();
            }
        }

        /// <summary>
        /// Uses the same lighting set-up as the ground, but positions the model at inaBPOS. The two
        /// copies are separate, so changing the lighting in one does not change the other.
        /// </summary>
        private void drawEnvironmentInaB()
        {
            Matrix[] transforms2 = new Matrix[e_inaB.Bones.Count];
            e_inaB.CopyAbsoluteBoneTransformsTo(transforms2);

            foreach (ModelMesh mesh in e_inaB.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.Alpha = 1.0f;
                    be.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    be.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    be.SpecularPower = 0.0f;
                    be.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    be.DirectionalLight0.Enabled = true;
                    be.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, .95f);
                    be.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    be.DirectionalLight1.Enabled = true;
                    be.DirectionalLight1.DiffuseColor = new Vector3(.35f, .35f, .4f);
                    be.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    be.LightingEnabled = true;
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                        Matrix.CreateTranslation(inaBPOS);
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the sky dome at skyDomePOS. It turns off both directional lights and raises
        /// ambient to 0.6, so the dome is lit evenly with no shading by direction.
        /// </summary>
        private void drawEnvironmentDome()
        {
            Matrix[] transforms2 = new Matrix[e_dome.Bones.Count];
            e_dome.CopyAbsoluteBoneTransformsTo(transforms2);

            foreach (ModelMesh mesh in e_dome.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.Alpha = 1.0f;
                    be.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    be.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    be.SpecularPower = 0.0f;
                    be.AmbientLightColor = new Vector3(0.6f, 0.6f, 0.6f);

                    be.DirectionalLight0.Enabled = false;
                    be.DirectionalLight1.Enabled = false;
                    be.LightingEnabled = true;
                    // The dome only shows where its surface lies within the 500000-unit far plane
                    // from the camera.
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                        Matrix.CreateTranslation(skyDomePOS);
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws two models at callNodePOS: callNodeCircleShade first, then callNodeCircle. No
        /// material or lighting values are set here. BasicEffect keeps its properties on the
        /// instance, so these meshes use whatever values their effects already hold.
        /// </summary>
        private void drawCallNode()
        {
            Matrix[] transforms2 = new Matrix[callNodeCircleShade.Bones.Count];
            callNodeCircleShade.CopyAbsoluteBoneTransformsTo(transforms2);
            foreach (ModelMesh mesh in callNodeCircleShade.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                        Matrix.CreateTranslation(callNodePOS);
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
            {
                // The second pass runs after the shade pass, so the circle is drawn over the shade
                // wherever depth testing allows it.
                Matrix[] transforms3 = new Matrix[callNodeCircle.Bones.Count];
                callNodeCircle.CopyAbsoluteBoneTransformsTo(transforms3);
                foreach (ModelMesh mesh in callNodeCircle.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.World = transforms3[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                            Matrix.CreateTranslation(callNodePOS);
                        be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                        be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                    }

                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Draws callNodeButton at ground level (Y = 0), 1258 units toward negative Z from the call
        /// node. Its effects keep their existing lighting.
        /// </summary>
        private void drawCallNodeButton()
        {
            Matrix[] transforms2 = new Matrix[callNodeButton.Bones.Count];
            callNodeButton.CopyAbsoluteBoneTransformsTo(transforms2);

            foreach (ModelMesh mesh in callNodeButton.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    // Example: callNodePOS (100, 50, 2000) places the button at (100, 0, 742). The
                    // node's Y value is discarded.
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                        Matrix.CreateTranslation(new Vector3(callNodePOS.X, 0.0f, callNodePOS.Z-1258f));
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Follows the same two-pass order as drawCallNode, but with callNodeXShade and callNodeX
        /// at callNodePOS.
        /// </summary>
        private void drawCallNodeUnable()
        {
            Matrix[] transforms2 = new Matrix[callNodeXShade.Bones.Count];
            callNodeXShade.CopyAbsoluteBoneTransformsTo(transforms2);
            foreach (ModelMesh mesh in callNodeXShade.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                        Matrix.CreateTranslation(callNodePOS);
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
            {
                Matrix[] transforms3 = new Matrix[callNodeX.Bones.Count];
                callNodeX.CopyAbsoluteBoneTransformsTo(transforms3);
                foreach (ModelMesh mesh in callNodeX.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.World = transforms3[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                            Matrix.CreateTranslation(callNodePOS);
                        be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                        be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                    }

                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Draws the enter-building marker at the given position, turned by the shared
        /// enterBuildingNodeROT angle.
        /// </summary>
        private void drawEnterBuildingNode(Vector3 rmPlayerPOS)
        {
            Matrix[] transforms2 = new Matrix[enterBuildingNode.Bones.Count];
            enterBuildingNode.CopyAbsoluteBoneTransformsTo(transforms2);

            foreach (ModelMesh mesh in enterBuildingNode.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.Alpha = 1.0f;
                    be.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    be.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    be.SpecularPower = 0.0f;
                    // Full ambient with both directional lights off renders the marker at full
                    // diffuse brightness, with no shading from surface direction.
                    be.AmbientLightColor = new Vector3(1.0f, 1.0f, 1.0f);

                    be.DirectionalLight0.Enabled = false;
                    be.DirectionalLight1.Enabled = false;
                    be.LightingEnabled = true;
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(enterBuildingNodeROT) *
                        Matrix.CreateTranslation(rmPlayerPOS);
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }


        /// <summary>
        /// Draws the detonate marker with the same lighting as drawEnterBuildingNode. It also reads
        /// enterBuildingNodeROT, so changing that field turns both markers.
        /// </summary>
        private void drawDetonateBuildingNode(Vector3 rmPlayerPOS)
        {
            Matrix[] transforms2 = new Matrix[detonateBuildingNode.Bones.Count];
            detonateBuildingNode.CopyAbsoluteBoneTransformsTo(transforms2);

            foreach (ModelMesh mesh in detonateBuildingNode.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.Alpha = 1.0f;
                    be.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    be.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    be.SpecularPower = 0.0f;
                    be.AmbientLightColor = new Vector3(1.0f, 1.0f, 1.0f);

                    be.DirectionalLight0.Enabled = false;
                    be.DirectionalLight1.Enabled = false;
                    be.LightingEnabled = true;
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(enterBuildingNodeROT) *
                        Matrix.CreateTranslation(rmPlayerPOS);
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws three layers at lPOS in this order: the arrow shade, the arrow and the button. The
        /// shade and arrow turn with arrowDir. The button always draws unrotated.
        /// </summary>
        public void drawExitArrows(int arrowDir, Vector3 lPOS, GraphicsDeviceManager graphics)
        {
            // With depth testing and depth writes off, each layer draws over whatever is already
            // on screen, so the order below sets what shows on top. The state stays on the device
            // after this method returns and also applies to later draws until it is set again.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.None;

            // Any arrowDir other than 1–4 leaves the rotation at 0.
            float rotateArrow = 0.0f;
            if (arrowDir == 1 || arrowDir == 3)
            {
                // Example: arrowDir 1 gives π/2 (90°), and arrowDir 3 gives 3π/2 (270°).
                rotateArrow = MathHelper.PiOver2 * arrowDir;
            }
            else if (arrowDir == 2 || arrowDir == 4)
            {
                // Example: arrowDir 2 gives π + π = 2π, which looks like 0°. arrowDir 4 gives 2π +
                // π = 3π, which looks like 180°.
                rotateArrow = MathHelper.PiOver2 * arrowDir + MathHelper.Pi;
            }
            // The shade draws first and keeps its effects' existing lighting, so the arrow drawn
            // next covers it.
            Matrix[] transforms2 = new Matrix[exitArrowShade.Bones.Count];
            exitArrowShade.CopyAbsoluteBoneTransformsTo(transforms2);
            foreach (ModelMesh mesh in exitArrowShade.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateRotationY(rotateArrow) *
                        Matrix.CreateTranslation(lPOS);
                    be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
            {
                // The arrow gets full ambient with no directional lights, so it draws flat at full
                // brightness over the shade.
                Matrix[] transforms3 = new Matrix[exitArrow.Bones.Count];
                exitArrow.CopyAbsoluteBoneTransformsTo(transforms3);
                foreach (ModelMesh mesh in exitArrow.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.Alpha = 1.0f;
                        be.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                        be.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                        be.SpecularPower = 0.0f;
                        be.AmbientLightColor = new Vector3(1.0f, 1.0f, 1.0f);

                        be.DirectionalLight0.Enabled = false;
                        be.DirectionalLight1.Enabled = false;
                        be.LightingEnabled = true;
                        be.World = transforms3[mesh.ParentBone.Index] * Matrix.CreateRotationY(rotateArrow) *
                            Matrix.CreateTranslation(lPOS);
                        be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                        be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                    }

                    mesh.Draw();
                }
                {
                    // The button is drawn last with the identity rotation, so it sits over the
                    // arrow and does not turn with arrowDir.
                    Matrix[] transforms4 = new Matrix[exitArrowBtn.Bones.Count];
                    exitArrowBtn.CopyAbsoluteBoneTransformsTo(transforms4);

                    foreach (ModelMesh mesh in exitArrowBtn.Meshes)
                    {
                        foreach (BasicEffect be in mesh.Effects)
                        {
                            be.Alpha = 1.0f;
                            be.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                            be.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                            be.SpecularPower = 0.0f;
                            be.AmbientLightColor = new Vector3(1.0f, 1.0f, 1.0f);

                            be.DirectionalLight0.Enabled = false;
                            be.DirectionalLight1.Enabled = false;
                            be.LightingEnabled = true;
                            be.World = transforms4[mesh.ParentBone.Index] * Matrix.CreateRotationY(0f * MathHelper.Pi) *
                                Matrix.CreateTranslation(lPOS);
                            be.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                            be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                        }

                        mesh.Draw();
                    }
                }
            }
        }



        /// <summary>
        /// Draws each building whose _removed flag is still false, in a fixed order. Once a
        /// building's detonation finishes it is marked removed, and this method stops drawing it.
        /// pPOS, pSlopeL and pSlopeR are not read here.
        /// </summary>
        private void drawBuilding_All(Vector3 pPOS, float pSlopeL, float pSlopeR)
        {
            if (!buildingApartments_removed)
            {
                drawBuilding_Apartments();
            }
            if (!buildingArcade_removed)
            {
                drawBuilding_Arcade();
            }
            if (!buildingArtSupplies_removed)
            {
                drawBuilding_ArtSupplies();
            }
            if (!buildingBakery_removed)
            {
                drawBuilding_Bakery();
            }
            if (!buildingBookStore_removed)
            {
                drawBuilding_BookStore();
            }
            if (!buildingBurgerPlace_removed)
            {
                drawBuilding_BurgerPlace();
            }
            if (!buildingChineseFood_removed)
            {
                drawBuilding_ChineseFood();
            }
            if (!buildingCoffeeShop_removed)
            {
                drawBuilding_CoffeeShop();
            }
            if (!buildingComics_removed)
            {
                drawBuilding_Comics();
            }
            if (!buildingComputerStore_removed)
            {
                drawBuilding_ComputerStore();
            }
            if (!buildingConstruction_removed)
            {
                drawBuilding_Construction();
            }
            if (!buildingConvenienceStore_removed)
            {
                drawBuilding_ConvenienceStore();
            }
            if (!buildingDollarStore_removed)
            {
                drawBuilding_DollarStore();
            }
            if (!buildingElectronicComponents_removed)
            {
                drawBuilding_ElectronicComponents();
            }
            if (!buildingFlowerShop_removed)
            {
                drawBuilding_FlowerShop();
            }
            if (!buildingGallery_removed)
            {
                drawBuilding_Gallery();
            }
            if (!buildingGlassesStore_removed)
            {
                drawBuilding_GlassesStore();
            }
            if (!buildingGroceryStore_removed)
            {
                drawBuilding_GroceryStore();
            }
            if (!buildingHatStore_removed)
            {
                drawBuilding_HatStore();
            }
            if (!buildingHobbyStore_removed)
            {
                drawBuilding_HobbyStore();
            }
            if (!buildingImportToys_removed)
            {
                drawBuilding_ImportToys();
            }
            if (!buildingOldBookStore_removed)
            {
                drawBuilding_OldBookStore();
            }
            if (!buildingOldShop_removed)
            {
                drawBuilding_OldShop();
            }
            if (!buildingPizzaShop_removed)
            {
                drawBuilding_PizzaShop();
            }
            if (!buildingPrintingStore_removed)
            {
                drawBuilding_PrintingStore();
            }
            if (!buildingRecordStore_removed)
            {
                drawBuilding_RecordStore();
            }
            if (!buildingRentalStore_removed)
            {
                drawBuilding_RentalStore();
            }
            if (!buildingSmallOffice_removed)
            {
                drawBuilding_SmallOffice();
            }
            if (!buildingVideoGames_removed)
            {
                drawBuilding_VideoGames();
            }
            if (!buildingYarnStore_removed)
            {
                drawBuilding_YarnStore();
            }
        }



        /// <summary>
        /// Draws the skinned apartments model through its animation player. While the building
        /// stands, the pose is held still. While it is being detonated, the animation advances and
        /// the building sinks a step on each call, until it is removed.
        /// </summary>
        private void drawBuilding_Apartments()
        {
            if (!buildingApartments_beingDetonated)
            {
                // A zero time step re-evaluates the pose at the player's current time without
                // advancing it. The root transform only moves the model to buildingApartments_POS.
                buildingApartments_ap.Update(TimeSpan.Zero, true, Matrix.CreateRotationY(0f * MathHelper.Pi) * Matrix.CreateTranslation(buildingApartments_POS));
                // The skin matrices come from the Update just above, so GetSkinTransforms must
                // follow Update to pick up this frame's root transform.
                Matrix[] bones = buildingApartments_ap.GetSkinTransforms();
                Matrix _view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                // This far plane is 1000000, twice the 500000 used by the other draw methods.
                Matrix _proj = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);

                foreach (ModelMesh mesh in buildingApartments.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        // The custom effect must expose parameters named Bones, View and
                        // Projection, because each is looked up by name here.
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(_view);
                        effect.Parameters["Projection"].SetValue(_proj);

                    }
                    mesh.Draw();
                }
            }
            else if (buildingApartments_beingDetonated)
            {
                // Each call advances the animation by a fixed 15 ms, so playback speed depends on
                // how often this method runs. At 60 calls per second, it plays 0.9 seconds of
                // animation per real second.
                buildingApartments_ap.Update(TimeSpan.FromMilliseconds(15d), true, Matrix.CreateRotationY(0f * MathHelper.Pi) * Matrix.CreateTranslation(buildingApartments_POS));
                Matrix[] bones = buildingApartments_ap.GetSkinTransforms();
                Matrix _view = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                Matrix _proj = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);

                foreach (ModelMesh mesh in buildingApartments.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Bones"].SetValue(bones);
                        effect.Parameters["View"].SetValue(_view);
                        effect.Parameters["Projection"].SetValue(_proj);

                    }
                    mesh.Draw();
                }

                // The building sinks 20 units after it is drawn, so each frame shows the position
                // from before this step.
                buildingApartments_POS.Y -= 20f;
                // Example: starting from Y = 0, it takes 948 calls (948 × 20 = 18960) to reach the
                // threshold, about 15.8 s at 60 calls per second.
                if (buildingApartments_POS.Y <= -18960f)
                {
                    // Index 0 of buildingVibrationList is the slot this method clears for the
                    // apartments when the sinking ends.
                    buildingVibrationList[0] = false;
                    buildingApartments_beingDetonated = false;
                    buildingApartments_removed = true;
                    // The flags are cleared before the footprint is opened. With removed now true,
                    // drawBuilding_All skips this building from the next call on.
                    setWalkableTiles_Apartments();
                }
            }    
        }
        /// <summary>
        /// Marks a fixed block of cells around (buildingApartmentsRow, buildingApartmentsCol) as
        /// walkable in both tileMap and tileMapClosed. Rows run from −52 to +49 and columns from
        /// −27 to +23, which makes 102 × 51 = 5202 cells.
        /// </summary>
        private void setWalkableTiles_Apartments()
        {
            for (int h = -52; h < 50; h++)
            {
                for (int w = -27; w < 24; w++)
                {
                    // Both arrays must cover every offset. The anchor row must be at least 52 and
                    // leave 49 rows after it, and the anchor column must be at least 27 and leave
                    // 23 columns after it. Otherwise the indexing throws IndexOutOfRangeException.
                    tileMap[buildingApartmentsRow + h, buildingApartmentsCol + w] = tileMapNode_walkable;
                    tileMapClosed[buildingApartmentsRow + h, buildingApartmentsCol + w] = tileMapNode_walkable;
                }
            }
        }

    }
}
