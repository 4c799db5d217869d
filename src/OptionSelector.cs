/*
 * Runs an options menu of four 3D items (controls, volume, vibration, credits) that the player
 * steps through with a controller. Each frame, Update reads input, moves selectedOption through 1
 * to 4 with wraparound, and turns the chosen item's angle toward zero and every other angle toward
 * PiOver2, a small step per call. Confirm or back sets moveAllDown, which turns all items back to
 * PiOver2 and then raises isExiting for the caller to read. Draw uses the rotation angles that
 * Update writes and the aspectRatio it computes itself: it paints a background texture, then four
 * shade models, then the four item models, all through BasicEffect.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;


namespace Chalked
{
    /// <summary>
    /// Holds all menu state in fields shared by Update and Draw, so Update must run before Draw in
    /// a frame for the angles shown to match the input just read.
    /// </summary>
    class OptionSelector
    {
        /// <summary>
        /// Recomputed at the start of every Draw from the viewport and then used by each draw
        /// helper's projection matrix, so the helpers depend on Draw having set it first.
        /// </summary>
        public float aspectRatio;
        /// <summary>
        /// Set to true only at the end of the closing animation in moveAllOptionsDown, once all
        /// four items have turned fully back; nothing in this class sets it to false again.
        /// </summary>
        public bool isExiting;
        /// <summary>
        /// True when the menu was left with Back or B rather than confirmed; it is set at the same
        /// moment the closing animation starts, before isExiting becomes true.
        /// </summary>
        public bool pressedExit;

        public int gameModeSelected;

        //the current selected option
        public int selectedOption;
        /// <summary>
        /// Upper bound of selectedOption, with 1 as the lower bound. updateOptionSelected has one
        /// branch for each of the values 1 to 4, so a larger bound would give selections under
        /// which no angle changes.
        /// </summary>
        private int selectableOptionsMax;

        /// <summary>
        /// While true, input is ignored and Update only runs the closing animation;
        /// moveAllOptionsDown clears it once every item is down.
        /// </summary>
        private bool moveAllDown;
        /// <summary>
        /// Grey light colour (0.7 on each channel) used as the second, downward light on every item
        /// model.
        /// </summary>
        private Vector3 objGreyedOut;
        /// <summary>
        /// Radians added or removed per Update call. PiOver2 (about 1.5708) is not a multiple of
        /// 0.2, so an angle stops within one step past either bound, for example near -0.03 instead
        /// of exactly 0.
        /// </summary>
        private float rotationSpeed;

        //object nodes and flags
        private Model sItem_controls;
        private Model sItem_controlsShade;
        private Vector3 sItem_controlsPOS;
        private Vector3 sItem_controlsShadePOS;
        private float sItem_controlsROT;
        /// <summary>
        /// Set once the closing animation has brought this item's angle to at least PiOver2; all
        /// four of these flags are cleared together when the animation ends.
        /// </summary>
        private bool sItem_controlsIsDown;

        private Model sItem_volume;
        private Model sItem_volumeShade;
        private Vector3 sItem_volumePOS;
        private Vector3 sItem_volumeShadePOS;
        private float sItem_volumeROT;
        private bool sItem_volumeIsDown;

        private Model sItem_vibration;
        private Model sItem_vibrationShade;
        private Vector3 sItem_vibrationPOS;
        private Vector3 sItem_vibrationShadePOS;
        private float sItem_vibrationROT;
        private bool sItem_vibrationIsDown;

        private Model sItem_credits;
        private Model sItem_creditsShade;
        private Vector3 sItem_creditsPOS;
        private Vector3 sItem_creditsShadePOS;
        private float sItem_creditsROT;
        private bool sItem_creditsIsDown;

        /// <summary>
        /// Shared controller reader passed in by the caller; Update refreshes it before reading its
        /// button and direction values.
        /// </summary>
        private ControlReader controllerReaderMain;

        //screen objects
        private SpriteBatch menuSpriteBatch;
        private SpriteFont menuFont;
        private Texture2D itemSelectionGround;

        private Vector2 menuFontPOS;
        
        //camera objects
        private Vector3 cameraLookAtPOS;
        private Vector3 cameraPOS;

        //sound banks and flags
        private SoundBank soundBank;
        

        /// <summary>
        /// Loads the font, models and background texture through the given ContentManager and
        /// starts every item at the PiOver2 angle with option 1 selected. The sound bank and
        /// controller reader are stored, not created, so the caller owns them.
        /// </summary>
        public OptionSelector(ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            //load the sprite font
            menuFont = cM.Load<SpriteFont>("Arial");

            //master spritebatch reference
            menuSpriteBatch = new SpriteBatch(gD);

            menuFontPOS = new Vector2(38, 48);

            controllerReaderMain = cRM;

            //set up the soundbank
            soundBank = sBank;

            // Must match the number of branches in updateOptionSelected and the number of item
            // models drawn.
            selectableOptionsMax = 4;
            selectedOption = 1; //default to the default mode
            gameModeSelected = 1;
            moveAllDown = false;
            isExiting = false;
            pressedExit = false;

            // 0.7 on each channel is used as the DiffuseColor of the second light on each item.
            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);
            rotationSpeed = 0.2f;

            //load models and set positions
            sItem_controls = cM.Load<Model>("Models/sItem_controls");
            // Every shade field loads the same asset name; ContentManager caches loads by name, so
            // the four shade fields share one Model whose effects are reset before each draw.
            sItem_controlsShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // Each shade sits at exactly the same position as its item; the items are spaced 540
            // units apart along Z (20918, 20378, 19838, 19298), in the order they are selected.
            sItem_controlsShadePOS = new Vector3(91648, 60, 20918);
            sItem_controlsPOS = new Vector3(91648, 60, 20918);
            // PiOver2 is the resting angle. An item turns up toward 0 when selected and back
            // toward PiOver2 when it is not.
            sItem_controlsROT = MathHelper.PiOver2;
            sItem_controlsIsDown = false;

            sItem_volume = cM.Load<Model>("Models/sItem_volume");
            sItem_volumeShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_volumeShadePOS = new Vector3(91648, 60, 20378);
            sItem_volumePOS = new Vector3(91648, 60, 20378);
            sItem_volumeROT = MathHelper.PiOver2;
            sItem_volumeIsDown = false;

            sItem_vibration = cM.Load<Model>("Models/sItem_vibration");
            sItem_vibrationShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_vibrationShadePOS = new Vector3(91648, 60, 19838);
            sItem_vibrationPOS = new Vector3(91648, 60, 19838);
            sItem_vibrationROT = MathHelper.PiOver2;
            sItem_vibrationIsDown = false;

            sItem_credits = cM.Load<Model>("Models/sItem_credits");
            sItem_creditsShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_creditsShadePOS = new Vector3(91648, 60, 19298);
            sItem_creditsPOS = new Vector3(91648, 60, 19298);
            sItem_creditsROT = MathHelper.PiOver2;
            sItem_creditsIsDown = false;

            // Fixed camera placed above and to the side of the row of items; the view matrix is
            // rebuilt from these two points on every draw.
            cameraPOS = new Vector3(93776.2f, 1440, 17155f);
            cameraLookAtPOS = new Vector3(91339.8f, -120, 21526.6f);

            //also load in the selection ground
            itemSelectionGround = cM.Load<Texture2D>("Textures/itemSelectionGround");
        }



        /// <summary>
        /// Call once per frame before Draw. While the menu is active it reads input and moves the
        /// angles one step each; once a button has started the close, it only advances the closing
        /// animation until isExiting is set.
        /// </summary>
        public void Update()
        {
            if (!moveAllDown)
            {
                // Both reads happen before changeOption so that the direction-as-button values it
                // checks belong to this frame.
                controllerReaderMain.readFullController();
                controllerReaderMain.readDirectionalsAsButtons();

                // Selection changes first and the angles are moved afterwards, so a new selection
                // begins turning on the same frame it is chosen.
                changeOption(); //use thumbstick to change over
                updateOptionSelected(); //activate graphics aspect

                // Confirm starts the same closing animation as Back but leaves pressedExit false,
                // so a caller can tell the two outcomes apart by that flag alone.
                if (controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1)
                {
                    moveAllDown = true;
                    soundBank.PlayCue("interface_cancel");

                    //this will be handled in the GameScreen class.
                }
                // Checked after confirm; if both kinds of button read 1 on one frame, pressedExit
                // ends up true and the cue plays twice.
                if (controllerReaderMain.buttonBack == 1 || controllerReaderMain.buttonB == 1)
                {
                    pressedExit = true;
                    moveAllDown = true;
                    soundBank.PlayCue("interface_cancel");
                    return;
                }
                
            }
            else if (moveAllDown) { moveAllOptionsDown(); }

            
        }


        /// <summary>
        /// Restores the selection to 1 and every angle to PiOver2 without animating. It leaves
        /// isExiting, pressedExit, moveAllDown and the IsDown flags unchanged.
        /// </summary>
        public void resetOptions()
        {
            selectedOption = 1;

            sItem_controlsROT = MathHelper.PiOver2;
            sItem_volumeROT = MathHelper.PiOver2;
            sItem_vibrationROT = MathHelper.PiOver2;
            sItem_creditsROT = MathHelper.PiOver2;

        }


        /// <summary>
        /// Steps selectedOption by one for each direction whose thumbstick, d-pad or bumper value
        /// reads 1. If down and up both read 1 on the same frame, the two steps cancel out and the
        /// choosing cue plays twice.
        /// </summary>
        private void changeOption()
        {

            //use thumbstick to change through the menu
            if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption++;
                // Wraps forward, so down from 4 gives 1.
                if (selectedOption > selectableOptionsMax) { selectedOption = 1; }

            }
            // Up (or the left bumper) moves the selection back by one item.
            if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption--;
                // Wraps backward, so up from 1 gives 4.
                if (selectedOption <= 0) { selectedOption = selectableOptionsMax; }
            }
        }

        /// <summary>
        /// Moves the selected item's angle one step toward 0 and each other item's angle one step
        /// toward PiOver2. Repeated calls over several frames produce the turning animation, and an
        /// item left mid-turn simply reverses on the next call.
        /// </summary>
        private void updateOptionSelected()
        {

            // Branch order matches the item order in Z: 1 is controls, 2 is volume, 3 is
            // vibration, 4 is credits.
            if (selectedOption == 1)
            {
                moveOptionUp(ref sItem_controlsROT);
                moveOptionDown(ref sItem_volumeROT);
                moveOptionDown(ref sItem_vibrationROT);
                moveOptionDown(ref sItem_creditsROT);
            }
            else if (selectedOption == 2)
            {
                moveOptionDown(ref sItem_controlsROT);
                moveOptionUp(ref sItem_volumeROT);
                moveOptionDown(ref sItem_vibrationROT);
                moveOptionDown(ref sItem_creditsROT);
            }
            else if (selectedOption == 3)
            {
                moveOptionDown(ref sItem_controlsROT);
                moveOptionDown(ref sItem_volumeROT);
                moveOptionUp(ref sItem_vibrationROT);
                moveOptionDown(ref sItem_creditsROT);
            }
             else if (selectedOption == 4){
                moveOptionDown(ref sItem_controlsROT);
                moveOptionDown(ref sItem_volumeROT);
                moveOptionDown(ref sItem_vibrationROT);
                moveOptionUp(ref sItem_creditsROT);
            }
        }


        /// <summary>
        /// Turns an angle one step toward 0 and stops once it is no longer positive. From PiOver2
        /// it takes about eight calls, ending slightly below zero, because 0.2 does not divide
        /// PiOver2 exactly.
        /// </summary>
        private void moveOptionUp(ref float nodeUpROT)
        {
            // The test comes before the subtraction, so the value can drop below 0 by less than
            // one step but never further.
            if (nodeUpROT > 0)
            {
                nodeUpROT -= rotationSpeed;
            }
        }

        /// <summary>
        /// Turns an angle one step toward PiOver2 and stops once it reaches or passes that value,
        /// overshooting by less than one step at most.
        /// </summary>
        private void moveOptionDown(ref float nodeDownROT)
        {
            // The ref parameter writes straight back into the item's ROT field, which the matching
            // draw helper reads.
            if (nodeDownROT < MathHelper.PiOver2)
            {
                nodeDownROT += rotationSpeed;
            }
        }

        /// <summary>
        /// Runs once per Update while closing. Each angle keeps rising until it is at least
        /// PiOver2, so the flags below all become true within a bounded number of frames, about
        /// eight from an angle near 0.
        /// </summary>
        private void moveAllOptionsDown()
        {

            // All items are turned together, including one that is already down, which
            // moveOptionDown leaves unchanged.
            moveOptionDown(ref sItem_controlsROT);
            moveOptionDown(ref sItem_volumeROT);
            moveOptionDown(ref sItem_vibrationROT);
            moveOptionDown(ref sItem_creditsROT);

            // These flags only ever become true here, so an item that finishes earlier than the
            // others stays marked until the rest catch up.
            if (sItem_controlsROT >= MathHelper.PiOver2) { sItem_controlsIsDown = true; }
            if (sItem_volumeROT >= MathHelper.PiOver2) { sItem_volumeIsDown = true; }
            if (sItem_vibrationROT >= MathHelper.PiOver2) { sItem_vibrationIsDown = true; }
            if (sItem_creditsROT >= MathHelper.PiOver2) { sItem_creditsIsDown = true; }

            // Only when all four are down are the flags cleared and the close completed, leaving
            // the flags ready for the next time the menu closes.
            if (sItem_controlsIsDown && sItem_volumeIsDown && sItem_vibrationIsDown && sItem_creditsIsDown)
            {
                sItem_controlsIsDown = false;
                sItem_volumeIsDown = false;
                sItem_vibrationIsDown = false;
                sItem_creditsIsDown = false;
                moveAllDown = false;
                // Raised on the same call that clears moveAllDown, so later Update calls return to
                // reading input unless the caller acts on isExiting.
                isExiting = true;
            }
        }

        /// <summary>
        /// Draws in a fixed order: the 2D background first so the models appear over it, then the
        /// four shades, then the four items. Because each item sits at the same position as its
        /// shade, it is drawn after it.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics)
        {
            graphics.GraphicsDevice.Clear(Color.White);

            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Both dimensions are cast to float before dividing; integer division would cut, for
            // example, 1280/720 down to 1 instead of about 1.78.
            aspectRatio = (float) graphics.GraphicsDevice.Viewport.Width / (float) graphics.GraphicsDevice.Viewport.Height;

            //draw the selection ground image
            menuSpriteBatch.Begin();

            // The texture is drawn at its own size from the top-left corner and is not scaled to
            // the viewport.
            menuSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);

            menuSpriteBatch.End();


            //draw the shading nodes
            drawsItem_controlsShade(graphics);
            drawsItem_volumeShade(graphics);
            drawsItem_vibrationShade(graphics);
            drawsItem_creditsShade(graphics);
            

            //draw the meshes
            drawsItem_controls(graphics);
            drawsItem_volume(graphics);
            drawsItem_vibration(graphics);
            drawsItem_credits(graphics);
            


        }




        //update/draw functions for game models
        //---------------------------------------------------
        private void drawsItem_controls(GraphicsDeviceManager graphics)
        {
            // Draws the controls item turned about X by sItem_controlsROT. The other three item
            // helpers repeat this code with their own model, angle and position.
            Matrix[] sItem_controlsTransforms = new Matrix[sItem_controls.Bones.Count];
            // Absolute bone transforms place each mesh relative to the model root before the
            // item's own rotation and translation are applied.
            sItem_controls.CopyAbsoluteBoneTransformsTo(sItem_controlsTransforms);

            foreach (ModelMesh mesh in sItem_controls.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // Every effect setting is assigned again on each draw, so nothing relies on
                    // values left on the effects by the asset or by an earlier frame.
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    
                    effect.DirectionalLight1.Enabled = true;
                    // The second light shines straight down (0, -1, 0) in the grey colour, while
                    // the first points along +Z at full white.
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;
                    // Matrices combine left to right in XNA, so each mesh is turned about the X
                    // axis through the model origin and then moved to the item's position. At
                    // PiOver2 the item is turned a quarter turn from its pose at 0.
                    effect.World = sItem_controlsTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_controlsROT) * Matrix.CreateTranslation(sItem_controlsPOS);
                    // The view is rebuilt from fixed fields on every call, so moving the camera
                    // only needs those two fields changed.
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // A 45 degree field of view with planes at 1 and 500000 covers a scene whose
                    // coordinates lie near 90000 on X and 20000 on Z.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                // mesh.Draw uses the effect values set just above, so the assignments must stay
                // before this call.
                mesh.Draw();
            }
        }
        /// <summary>
        /// Draws the shade under the controls item without rotation. The other three shade helpers
        /// differ only in which position field they use.
        /// </summary>
        private void drawsItem_controlsShade(GraphicsDeviceManager graphics)
        {
            // This Model is shared with the other shade fields, so it is the World set below, just
            // before mesh.Draw, that places each of the four copies.
            Matrix[] shadeTransforms = new Matrix[sItem_controlsShade.Bones.Count];
            sItem_controlsShade.CopyAbsoluteBoneTransformsTo(shadeTransforms);

            foreach (ModelMesh mesh in sItem_controlsShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;
                    

                    
                    // Rotation by 0 is the identity, so the shade keeps its modelled pose and is
                    // only translated to the same point as its item.
                    effect.World = shadeTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_controlsShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }
        }


        /// <summary>
        /// Same steps as drawsItem_controls, using the volume model, sItem_volumeROT and
        /// sItem_volumePOS.
        /// </summary>
        private void drawsItem_volume(GraphicsDeviceManager graphics)
        {
            Matrix[] sItem_volumeTransforms = new Matrix[sItem_volume.Bones.Count];
            sItem_volume.CopyAbsoluteBoneTransformsTo(sItem_volumeTransforms);

            foreach (ModelMesh mesh in sItem_volume.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;
                    effect.World = sItem_volumeTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volumeROT) * Matrix.CreateTranslation(sItem_volumePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Draws the shared shade model at sItem_volumePOS with no rotation, setting its lights and
        /// matrices again first.
        /// </summary>
        private void drawsItem_volumeShade(GraphicsDeviceManager graphics)
        {
            Matrix[] shadeTransforms = new Matrix[sItem_volumeShade.Bones.Count];
            sItem_volumeShade.CopyAbsoluteBoneTransformsTo(shadeTransforms);

            foreach (ModelMesh mesh in sItem_volumeShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;



                    effect.World = shadeTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_volumeShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Same steps as drawsItem_controls for the vibration item, so it tilts according to
        /// sItem_vibrationROT.
        /// </summary>
        private void drawsItem_vibration(GraphicsDeviceManager graphics)
        {
            Matrix[] sItem_vibrationTransforms = new Matrix[sItem_vibration.Bones.Count];
            sItem_vibration.CopyAbsoluteBoneTransformsTo(sItem_vibrationTransforms);

            foreach (ModelMesh mesh in sItem_vibration.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));


                    effect.LightingEnabled = true;
                    effect.World = sItem_vibrationTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_vibrationROT) * Matrix.CreateTranslation(sItem_vibrationPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Places the shared shade model at the vibration item's position; the world matrix is
        /// reassigned before drawing, so the previous shade's placement does not carry over.
        /// </summary>
        private void drawsItem_vibrationShade(GraphicsDeviceManager graphics)
        {
            Matrix[] shadeTransforms = new Matrix[sItem_vibrationShade.Bones.Count];
            sItem_vibrationShade.CopyAbsoluteBoneTransformsTo(shadeTransforms);

            foreach (ModelMesh mesh in sItem_vibrationShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;



                    effect.World = shadeTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_vibrationShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Same steps as drawsItem_controls for the credits item, the fourth option and the last
        /// one in Z.
        /// </summary>
        private void drawsItem_credits(GraphicsDeviceManager graphics)
        {
            Matrix[] sItem_creditsTransforms = new Matrix[sItem_credits.Bones.Count];
            sItem_credits.CopyAbsoluteBoneTransformsTo(sItem_creditsTransforms);

            foreach (ModelMesh mesh in sItem_credits.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));


                    effect.LightingEnabled = true;
                    effect.World = sItem_creditsTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_creditsROT) * Matrix.CreateTranslation(sItem_creditsPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Draws the shared shade model at the credits position, last of the four shades and before
        /// any item model.
        /// </summary>
        private void drawsItem_creditsShade(GraphicsDeviceManager graphics)
        {
            Matrix[] shadeTransforms = new Matrix[sItem_creditsShade.Bones.Count];
            sItem_creditsShade.CopyAbsoluteBoneTransformsTo(shadeTransforms);

            foreach (ModelMesh mesh in sItem_creditsShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1.0f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;



                    effect.World = shadeTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_creditsShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // A near plane given as the integer 1 converts to 1f, so this projection
                    // equals the one used by the other helpers.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f), aspectRatio, 1, 500000f);
                }
                mesh.Draw();
            }
        }


    }
}
