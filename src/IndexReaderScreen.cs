/*
 * Runs a small 3D prompt screen with two item models, one for an unplugged controller and one for
 * press start, each with a flat shade model at the same spot. Update has the shared ControlReader
 * either find a player index or, once it has one, read confirmation buttons; a Start or A press
 * then starts an animation that turns both items toward PiOver2 one step per call, and when both
 * get there isExiting becomes true for the caller to act on. Draw paints a ground texture and then
 * the models, from rotation angles and positions kept in fields and one fixed camera.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace Chalked
{
    class IndexReaderScreen
    {
        //Public declarations:
        public float aspectRatio;
        /// <summary>
        /// Set true only when moveAllOptionsDown finishes; only the constructor sets it back to
        /// false, and resetOptions leaves it alone.
        /// </summary>
        public bool isExiting;
        public int gameModeSelected;
        /// <summary>
        /// Runs from 1 to selectableOptionsMax and wraps at both ends in changeOption; in
        /// updateOptionSelected, 1 picks the unplugged item and 2 the press start item.
        /// </summary>
        public int selectedOption;
        public int clock_milli;
        public int clock_sec;
        public int clock_min;

        //Private data here:
        private int selectableOptionsMax;
        /// <summary>
        /// Radians added or taken per step; from PiOver2 (about 1.5708), moveOptionUp needs eight
        /// steps and ends near -0.03, because it stops only once the angle is no longer above zero.
        /// </summary>
        private float rotationSpeed;
        /// <summary>
        /// While either flag is true, Update runs only that animation and ignores Start and A; the
        /// animation clears its own flag once both items have finished.
        /// </summary>
        public bool moveAllUp;
        public bool moveAllDown;
        /// <summary>
        /// Grey used as the second light's colour on the two item models, dimming the light from
        /// above to 70 percent.
        /// </summary>
        Vector3 objGreyedOut;

        Model sItem_controllerUnplugged;
        Model sItem_controllerUnpluggedShade;
        Vector3 sItem_controllerUnpluggedPOS;
        Vector3 sItem_controllerUnpluggedShadePOS;
        /// <summary>
        /// X rotation in radians; it only moves by rotationSpeed steps toward 0 or PiOver2, and the
        /// constructor and resetOptions set it to PiOver2.
        /// </summary>
        float sItem_controllerUnpluggedROT;
        /// <summary>
        /// Latches recording that this item reached its end angle during a move-all animation, so
        /// the animation ends only when both items have; they are cleared together at that point.
        /// </summary>
        bool sItem_controllerUnpluggedIsUp;
        bool sItem_controllerUnpluggedIsDown;

        Model sItem_pressStart;
        Model sItem_pressStartShade;
        Vector3 sItem_pressStartPOS;
        Vector3 sItem_pressStartShadePOS;
        float sItem_pressStartROT;
        bool sItem_pressStartIsUp;
        bool sItem_pressStartIsDown;

        ControlReader controllerReaderMain;
        SpriteBatch menuSpriteBatch;
        SpriteFont menuFont;
        Texture2D itemSelectionGround;
        Vector2 menuFontPOS;

        Vector3 cameraLookAtPOS;
        Vector3 cameraPOS;
        SoundBank soundBank;


        /// <summary>
        /// The SoundBank arrives by ref but is only read once into soundBank; the screen starts
        /// with option 1 selected, no animation running and both items at PiOver2.
        /// </summary>
        public IndexReaderScreen(ref SoundBank sBank, ControlReader cRM, ContentManager cM,
                                 GraphicsDevice gD)
        {
            menuFont = cM.Load<SpriteFont>("Arial");
            menuSpriteBatch = new SpriteBatch(gD);
            menuFontPOS = new Vector2(38.0f, 48.0f);
            controllerReaderMain = cRM;
            soundBank = sBank;
            
            //Clock adjustments / changes:
            clock_milli = 0;
            clock_sec = 0;
            clock_min = 0;

            //Menu option editing:
            selectableOptionsMax = 2;
            selectedOption = 1;
            gameModeSelected = 1;

            //Move all movements:
            moveAllUp = false;
            moveAllDown = false;
            isExiting = false;

            //Colors:
            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);

            //Rotation speed coefficient:
            rotationSpeed = 0.2f;

            //Unplugged:
            sItem_controllerUnplugged = cM.Load<Model>("Models/sItem_controllerUnplugged");
            // Both shade fields load the same asset name, and ContentManager returns its cached
            // instance for a repeated name, so the two shades may share one Model; each draw
            // method sets every effect value before drawing.
            sItem_controllerUnpluggedShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_controllerUnpluggedShadePOS = new Vector3(91648.0f, 60.0f, 20378.0f);
            // Item and shade share one position, so the shade sits at the item's pivot; the two
            // items are 1080 units apart along Z.
            sItem_controllerUnpluggedPOS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_controllerUnpluggedROT = MathHelper.PiOver2;
            sItem_controllerUnpluggedIsUp = false;
            sItem_controllerUnpluggedIsDown = false;

            //Press start:
            sItem_pressStart = cM.Load<Model>("Models/sItem_pressStart");
            sItem_pressStartShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_pressStartShadePOS = new Vector3(91648.0f, 60.0f, 19298.0f);
            sItem_pressStartPOS = new Vector3(91648.0f, 60.0f, 19298.0f);
            sItem_pressStartROT = MathHelper.PiOver2;
            sItem_pressStartIsUp = false;
            sItem_pressStartIsDown = false;

            //Cameras:
            cameraPOS = new Vector3(93776.2f, 1440.0f, 17155.0f);
            cameraLookAtPOS = new Vector3(91339.8f, -120.0f, 21526.6f);

            //Textures:
            itemSelectionGround = cM.Load<Texture2D>("Textures/itemSelectionGround");
        }

        public void Update()
        {
            // The reader is asked either to find the player index or, once it has one, to read
            // confirmation buttons, never both in one call.
            if(!controllerReaderMain.foundPlayerIdx)
            {
                controllerReaderMain.getPlayerIdx();
            }
            else if(controllerReaderMain.foundPlayerIdx)
            {
                controllerReaderMain.readConfirmationButtons();
            }
            // A running animation takes the whole call and returns, so the button check below
            // never overlaps it.
            if(moveAllUp)
            {
                moveAllOptionsUp();
                return;
            }
            if (moveAllDown)
            {
                moveAllOptionsDown();
                return;
            }
            if(!moveAllUp && !moveAllDown)
            {
                // Either button starts the move-all-down animation on the next Update; from the
                // starting angles of PiOver2, that first animation call already finishes and sets
                // isExiting.
                if(controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1)
                {
                    moveAllDown = true;
                    soundBank.PlayCue("interface_cancel");
                }
            }
        }

        //Called to reset all of the values when returning to menu:
        public void resetOptions()
        {
            // Puts the selection and both item angles back to their starting values; moveAllUp,
            // moveAllDown and isExiting keep whatever value they had.
            selectedOption = 1;
            sItem_controllerUnpluggedROT = MathHelper.PiOver2;
            sItem_pressStartROT = MathHelper.PiOver2;
        }

        //Change option:
        private void changeOption()
        {
            //Down arrow:
            if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1
                || controllerReaderMain.buttonBumperRight == 1)
            {
                // Down input, from the stick, the d-pad or the right bumper, moves to the next
                // option and wraps past selectableOptionsMax, so with a maximum of 2, pressing
                // down on 2 gives 1.
                soundBank.PlayCue("interface_choosing");
                selectedOption++;
                if (selectedOption > selectableOptionsMax)
                {
                    selectedOption = 1;
                }
            }
            //Up arrow:
            if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1
                || controllerReaderMain.buttonBumperLeft == 1)
            {
                // Up input wraps the other way: from 1 it drops to 0 and becomes 2. Both
                // directions are checked in one call, so holding both plays the cue twice and
                // leaves the option unchanged.
                soundBank.PlayCue("interface_choosing");
                selectedOption--;
                if (selectedOption <= 0)
                {
                    selectedOption = selectableOptionsMax;
                }
            }
        }
        private void updateOptionSelected()
        {
            // The selected item is turned one step toward PiOver2 and the other one step toward 0,
            // so calling this every frame moves the two items in opposite directions until each
            // reaches its end.
            if (selectedOption == 1)
            {
                moveOptionDown(ref sItem_controllerUnpluggedROT);
                moveOptionUp(ref sItem_pressStartROT);
            }
            else if (selectedOption == 2)
            {
                moveOptionUp(ref sItem_controllerUnpluggedROT);
                moveOptionDown(ref sItem_pressStartROT);
            }
        }

        //Move selected option:
        private void moveOptionUp(ref float nodeUpROT)
        {
            // The guard is tested before subtracting, so the last step can pass below zero by up
            // to one rotationSpeed, and the angle is left there.
            if(nodeUpROT > 0)
            {
                nodeUpROT -= rotationSpeed;
            }
        }
        private void moveOptionDown(ref float nodeDownROT)
        {
            // Adds a step only while the angle is below PiOver2, so it can end just past PiOver2
            // by less than one step.
            if (nodeDownROT < MathHelper.PiOver2)
            {
                nodeDownROT += rotationSpeed;
            }
        }

        //Move all options off of screen (specifically, off of the ground):
        private void moveAllOptionsUp()
        {
            moveOptionUp(ref sItem_controllerUnpluggedROT);
            moveOptionUp(ref sItem_pressStartROT);
            // The check uses <= rather than == because the stepped angle passes zero instead of
            // landing on it.
            if(sItem_controllerUnpluggedROT <= 0)
            {
                sItem_controllerUnpluggedIsUp = true;
            }
            if (sItem_pressStartROT <= 0)
            {
                sItem_pressStartIsUp = true;
            }
            // Ends the up animation and clears both latches so the next run starts fresh; unlike
            // the down animation, this does not set isExiting.
            if(sItem_controllerUnpluggedIsUp && sItem_pressStartIsUp)
            {
                sItem_controllerUnpluggedIsUp = false;
                sItem_pressStartIsUp = false;
                moveAllUp = false;
            }
        }
        private void moveAllOptionsDown()
        {
            moveOptionDown(ref sItem_controllerUnpluggedROT);
            moveOptionDown(ref sItem_pressStartROT);
            if (sItem_controllerUnpluggedROT >= MathHelper.PiOver2)
            {
                sItem_controllerUnpluggedIsDown = true;
            }
            if (sItem_pressStartROT >= MathHelper.PiOver2)
            {
                sItem_pressStartIsDown = true;
            }
            if (sItem_controllerUnpluggedIsDown && sItem_pressStartIsDown)
            {
                sItem_controllerUnpluggedIsDown = false;
                sItem_pressStartIsDown = false;
                moveAllDown = false;
                isExiting = true;
            }
        }

        public void Draw(bool ifOnInitialCheck, GraphicsDeviceManager graphics)
        {
            graphics.GraphicsDevice.Clear(Color.White);

            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Recomputed on every draw from the current viewport, for example 1280 by 720 gives
            // about 1.78, and all four model draws read it from this field.
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

            menuSpriteBatch.Begin();
            menuSpriteBatch.Draw(itemSelectionGround, new Vector2(0.0f, 0.0f), Color.White);
            menuSpriteBatch.End();
            // Draw order: press start's shade, then, unless ifOnInitialCheck is true, the
            // unplugged item's shade and model, and last the press start model.
            drawsItem_pressStartShade(graphics);
            if(!ifOnInitialCheck)
            {
                drawsItem_controllerUnpluggedShade(graphics);
                drawsItem_controllerUnplugged(graphics);
            }
            drawsItem_pressStart(graphics);
        }
        private void drawsItem_controllerUnplugged(GraphicsDeviceManager graphics)
        {
            // Absolute bone transforms are copied fresh on each draw, so every mesh is placed by
            // its parent bone before the item's own rotation and position apply.
            Matrix[] transforms = new Matrix[sItem_controllerUnplugged.Bones.Count];
            sItem_controllerUnplugged.CopyAbsoluteBoneTransformsTo(transforms);
            foreach(ModelMesh mesh in sItem_controllerUnplugged.Meshes)
            {
                foreach(BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // Light 0 is full white along +Z and light 1, greyed by objGreyedOut, points
                    // straight down, on top of 0.3 ambient and no specular.
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));

                    effect.LightingEnabled = true;

                    // The matrices apply left to right: the mesh is placed by its bone, then
                    // turned about the X axis by the item's angle around the model origin, then
                    // moved to its position, so the item tips in place rather than orbiting.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_controllerUnpluggedROT) *
                                    Matrix.CreateTranslation(sItem_controllerUnpluggedPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                                                        aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }
        private void drawsItem_controllerUnpluggedShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_controllerUnpluggedShade.Bones.Count];
            sItem_controllerUnpluggedShade.CopyAbsoluteBoneTransformsTo(transforms);
            foreach(ModelMesh mesh in sItem_controllerUnpluggedShade.Meshes)
            {
                foreach(BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // The shade uses two opposite diagonal lights, white and half grey, instead of
                    // the items' light from above.
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    // A rotation of zero leaves the shade unturned, so only the item at its spot
                    // tips.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0.0f) *
                                    Matrix.CreateTranslation(sItem_controllerUnpluggedShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                                                        aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }
        private void drawsItem_pressStart(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_pressStart.Bones.Count];
            sItem_pressStart.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in sItem_pressStart.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_pressStartROT) *
                                    Matrix.CreateTranslation(sItem_pressStartPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                                                        aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }
        private void drawsItem_pressStartShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_pressStartShade.Bones.Count];
            sItem_pressStartShade.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in sItem_pressStartShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.SpecularPower = 0.0f;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0.0f) *
                                    Matrix.CreateTranslation(sItem_pressStartShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f),
                                                        aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }
    }
}
