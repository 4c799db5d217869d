/*
 * Runs a pause menu of five 3D items, each paired with a backing shade model, where the player
 * picks one with the controller and the picked item is turned to face forward by rotating it about
 * the X axis. Update works in two modes: while browsing, it reads the controller, moves
 * selectedOption through 1 to 5 with wrap-around, and turns the chosen item toward rotation 0
 * while turning the rest toward π/2. After Start or A, it turns every item back to π/2 and then
 * raises isExiting. Draw renders a ground texture, the five shades and the five items from one
 * fixed camera, reading the rotation fields that Update changes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using SkinnedModel;

namespace Chalked
{
    /// <summary>
    /// Each menu item is held in six parallel fields: item model, shade model, item position, shade
    /// position, rotation and an "is down" flag used only during the closing animation.
    /// </summary>
    class PauseSelector
    {
        #region VARIABLES
        // variables for the game loop
        public float aspectRatio;
        /// <summary>
        /// Set to true only at the end of moveAllOptionsDown, once every item has turned back to
        /// π/2; nothing in this class sets it back to false.
        /// </summary>
        public bool isExiting;

        /// <summary>
        /// Set to 1 in the constructor and not changed anywhere in this class.
        /// </summary>
        public int gameModeSelected;
        /// <summary>
        /// The chosen item, 1 to 5: 1 exitToMenu, 2 op, 3 restartLevel, 4 cancel, 5 howToPlay,
        /// matching the branches of updateOptionSelected. It keeps its value through the closing
        /// animation, so it still names the confirmed item when isExiting becomes true.
        /// </summary>
        public int selectedOption;
        /// <summary>
        /// Switches Update from browsing to the closing animation; while true, controller input is
        /// not read at all.
        /// </summary>
        private bool moveAllDown;
        /// <summary>
        /// Upper bound for selectedOption and the value it wraps to when stepping up from 1.
        /// </summary>
        private int selectableOptionsMax;
        /// <summary>
        /// Radians added or removed per Update call, so one full quarter turn from π/2 to 0 takes
        /// eight calls.
        /// </summary>
        private float rotationSpeed;

        // used to make the objects darker when they are not selected
        private Vector3 objGreyedOut;

        // models used for the selection menu
        Model sItem_exitToMenu;
        /// <summary>
        /// The shade loads the same asset as every other shade, so all five shade fields refer to
        /// whatever single Model the ContentManager returns for that name.
        /// </summary>
        Model sItem_exitToMenuShade;
        /// <summary>
        /// Item and shade share this position; the five items are spaced 540 units apart along Z,
        /// from 20918 for exitToMenu down to 18758 for howToPlay.
        /// </summary>
        Vector3 sItem_exitToMenuPOS;
        Vector3 sItem_exitToMenuShadePOS;
        /// <summary>
        /// Starts at π/2, the turned-away pose; 0 is the pose of the selected item and matches the
        /// fixed pose of the shades.
        /// </summary>
        float sItem_exitToMenuROT;
        /// <summary>
        /// Becomes true in moveAllOptionsDown once this item's rotation reaches π/2, and is cleared
        /// again together with the other four flags.
        /// </summary>
        bool sItem_exitToMenuIsDown;
 
        Model sItem_op;
        Model sItem_opShade;
        Vector3 sItem_opPOS;
        Vector3 sItem_opShadePOS;
        float sItem_opROT;
        bool sItem_opIsDown;
 
        Model sItem_restartLevel;
        Model sItem_restartLevelShade;
        Vector3 sItem_restartLevelPOS;
        Vector3 sItem_restartLevelShadePOS;
        float sItem_restartLevelROT;
        bool sItem_restartLevelIsDown;

        Model sItem_cancel;
        Model sItem_cancelShade;
        Vector3 sItem_cancelPOS;
        Vector3 sItem_cancelShadePOS;
        float sItem_cancelROT;
        bool sItem_cancelIsDown;

        Model sItem_howToPlay;
        Model sItem_howToPlayShade;
        Vector3 sItem_howToPlayPOS;
        Vector3 sItem_howToPlayShadePOS;
        float sItem_howToPlayROT;
        bool sItem_howToPlayIsDown;

        /// <summary>
        /// Supplied by the caller and polled in Update; its button fields are compared with 1 to
        /// detect a press.
        /// </summary>
        ControlReader controllerReaderMain;

        // XNA asset stuff
        SpriteBatch menuSpriteBatch;
        /// <summary>
        /// Loaded in the constructor; no text is drawn with it in this class.
        /// </summary>
        SpriteFont menuFont;
        Texture2D itemSelectionGround;

        /// <summary>
        /// Set in the constructor and not read anywhere in this class.
        /// </summary>
        Vector2 menuFontPOS;
        /// <summary>
        /// The camera position and look-at target are fixed, so every helper builds the same view
        /// matrix each frame.
        /// </summary>
        Vector3 cameraPOS;
        Vector3 cameraLookAtPOS;

        /// <summary>
        /// Cues are played by name: "interface_choosing" on each step of the selection,
        /// "interface_cancel" on confirming.
        /// </summary>
        SoundBank soundBank;
        #endregion

        /// <summary>
        /// Loads all content up front and places every item in the turned-away pose with option 4
        /// selected; the ContentManager and GraphicsDevice are only used here.
        /// </summary>
        public PauseSelector(ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            // assetManager stuff
            menuFont = cM.Load<SpriteFont>("Arial");
            menuSpriteBatch = new SpriteBatch(gD);
            menuFontPOS = new Vector2(38, 48);

            controllerReaderMain = cRM;
            soundBank = sBank;

            gameModeSelected = 1;

            // everything to make the selector do what it does =]
            selectableOptionsMax = 5;
            // 5 - 1 gives 4, which updateOptionSelected maps to the cancel item, so the menu opens
            // with cancel selected.
            selectedOption = selectableOptionsMax - 1;
            moveAllDown = false;
            isExiting = false;
            // A 70% grey colour used by the second light on the item models.
            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);
            rotationSpeed = 0.2f;

            sItem_exitToMenu = cM.Load<Model>("Models/sItem_exitToMenu");
            sItem_exitToMenuShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // Shade and item get identical positions, so each shade sits directly behind its item
            // and the only thing separating them is the item's rotation.
            sItem_exitToMenuShadePOS = new Vector3(91648f, 60f, 20918f);
            sItem_exitToMenuPOS = new Vector3(91648f, 60f, 20918f);
            // π/2 is the same value moveOptionDown stops at, so a fresh menu already looks like
            // the end state of the closing animation.
            sItem_exitToMenuROT = (float)Math.PI / 2;
            sItem_exitToMenuIsDown = false;

            sItem_op = cM.Load<Model>("Models/sItem_op");
            sItem_opShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_opShadePOS = new Vector3(91648f, 60f, 20378f);
            sItem_opPOS = new Vector3(91648f, 60f, 20378f);
            sItem_opROT = (float)Math.PI / 2;
            sItem_opIsDown = false;

            sItem_restartLevel = cM.Load<Model>("Models/sItem_restartLevel");
            sItem_restartLevelShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_restartLevelShadePOS = new Vector3(91648f, 60f, 19838f);
            sItem_restartLevelPOS = new Vector3(91648f, 60f, 19838f);
            sItem_restartLevelROT = (float)Math.PI / 2;
            sItem_restartLevelIsDown = false;

            sItem_cancel = cM.Load<Model>("Models/sItem_cancel");
            sItem_cancelShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_cancelShadePOS = new Vector3(91648f, 60f, 19298f);
            sItem_cancelPOS = new Vector3(91648f, 60f, 19298f);
            sItem_cancelROT = (float)Math.PI / 2;
            sItem_cancelIsDown = false;

            sItem_howToPlay = cM.Load<Model>("Models/sItem_howToPlay");
            sItem_howToPlayShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_howToPlayShadePOS = new Vector3(91648f, 60f, 18758f);
            sItem_howToPlayPOS = new Vector3(91648f, 60f, 18758f);
            sItem_howToPlayROT = (float)Math.PI / 2;
            sItem_howToPlayIsDown = false;

            // The camera looks from high above and to one side of the column of items, across the
            // X and Z offset toward a point just below them.
            cameraPOS = new Vector3(93776.2f, 1440, 17155f);
            cameraLookAtPOS = new Vector3(91339.8f, -120, 21526.6f);

            // Drawn with SpriteBatch at the screen's top-left in Draw, not as a 3D surface.
            itemSelectionGround = cM.Load<Texture2D>("Textures/itemSelectionGround");
        }

        // the controller which reads how the user interacts with the menu
        public void Update()
        {
            // Browsing and the closing animation are mutually exclusive per frame; once
            // moveAllDown is set, input is ignored until moveOptionsDown finishes.
            if (!moveAllDown)
            {
                // The controller is read before changeOption so the button values it compares are
                // from this frame.
                controllerReaderMain.readFullController();
                controllerReaderMain.readDirectionalsAsButtons();

                // The rotation step uses the selection just updated, so a press starts turning the
                // new item on the same frame.
                changeOption();
                updateOptionSelected();
                // Confirming does not alter selectedOption; it only starts the closing animation,
                // which runs on later frames.
                if (controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1)
                {
                    moveAllDown = true;

                    // The cancel cue is played on every confirmation, whichever item is selected.
                    soundBank.PlayCue("interface_cancel");
                }

            }
            else if (moveAllDown)
                moveAllOptionsDown();
        }

        /// <summary>
        /// Puts the menu back to its opening state: cancel selected and all five items turned away.
        /// Only the selection index and the five rotations are touched here.
        /// </summary>
        public void resetOptions()
        {
            // Same value the constructor gives, 5 - 1.
            selectedOption = 4;

            sItem_exitToMenuROT = (float)Math.PI / 2;
            sItem_opROT = (float)Math.PI / 2;
            sItem_restartLevelROT = (float)Math.PI / 2;
            sItem_cancelROT = (float)Math.PI / 2;
            sItem_howToPlayROT = (float)Math.PI / 2;
        }

        /// <summary>
        /// Both directions are checked independently, so pressing down and up in one frame moves
        /// forward then back. Example at 5: down gives 6, wrapped to 1; up gives 0, wrapped to 5,
        /// so the selection ends at 5 and the cue plays twice.
        /// </summary>
        private void changeOption()
        {

            // Left stick down, d-pad down or the right bumper each step forward by one.
            if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption++;
                // Wraps past the last item, for example 5 becomes 6 then 1.
                if (selectedOption > selectableOptionsMax)
                    selectedOption = 1;
            }
            // Left stick up, d-pad up or the left bumper each step back by one.
            if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption--;
                // Wraps below the first item, for example 1 becomes 0 then 5.
                if (selectedOption <= 0)
                    selectedOption = selectableOptionsMax;
            }
        }

        // this "moves" the options up and down the turbine
        // the option selected is facing the user, the others are not
        // the speeds that the options are rotated (rotationSpeed) is determined
        // by moveOptionDown and moveOptionUp in the update
        private void updateOptionSelected()
        {
            // Exactly one item turns toward 0 and the other four toward π/2 each frame. A value
            // outside 1 to 5 matches no branch and leaves all rotations as they are. Since every
            // item moves every frame, switching quickly leaves several items part-way through
            // their turn.
            if (selectedOption == 1)
            {
                moveOptionUp(ref sItem_exitToMenuROT);
                moveOptionDown(ref sItem_opROT);
                moveOptionDown(ref sItem_restartLevelROT);
                moveOptionDown(ref sItem_cancelROT);
                moveOptionDown(ref sItem_howToPlayROT);
            }
            else if (selectedOption == 2)
            {
                moveOptionDown(ref sItem_exitToMenuROT);
                moveOptionUp(ref sItem_opROT);
                moveOptionDown(ref sItem_restartLevelROT);
                moveOptionDown(ref sItem_cancelROT);
                moveOptionDown(ref sItem_howToPlayROT);
            }
            else if (selectedOption == 3)
            {
                moveOptionDown(ref sItem_exitToMenuROT);
                moveOptionDown(ref sItem_opROT);
                moveOptionUp(ref sItem_restartLevelROT);
                moveOptionDown(ref sItem_cancelROT);
                moveOptionDown(ref sItem_howToPlayROT);
            }
            else if (selectedOption == 4)
            {
                moveOptionDown(ref sItem_exitToMenuROT);
                moveOptionDown(ref sItem_opROT);
                moveOptionDown(ref sItem_restartLevelROT);
                moveOptionUp(ref sItem_cancelROT);
                moveOptionDown(ref sItem_howToPlayROT);
            }
            else if (selectedOption == 5)
            {
                moveOptionDown(ref sItem_exitToMenuROT);
                moveOptionDown(ref sItem_opROT);
                moveOptionDown(ref sItem_restartLevelROT);
                moveOptionDown(ref sItem_cancelROT);
                moveOptionUp(ref sItem_howToPlayROT);
            }
        }

        // some control functions to make the above a lot neater
        private void moveOptionUp(ref float nodeUpROT)
        {
            // The check comes before the step, so the rotation stops at the first value not above
            // 0. From π/2 ≈ 1.5708, eight steps of 0.2 give about -0.0292, where it then rests.
            if (nodeUpROT > 0)
                nodeUpROT -= rotationSpeed;
        }
        private void moveOptionDown(ref float nodeDownROT)
        {
            // The check also comes before the step, so the rotation stops at the first value not
            // below π/2 and can end up to 0.2 past it. From about -0.0292, eight steps bring it
            // back to about π/2.
            if (nodeDownROT < (float)Math.PI / 2)
                nodeDownROT += rotationSpeed;
        }

        // the movement of the whole turbine falling during the end
        // sequence - this is the main part of this script (or it should have been!)
        private void moveAllOptionsDown()
        {
            // Every item turns toward π/2 regardless of the selection; items already at π/2 stay
            // where they are.
            moveOptionDown(ref sItem_exitToMenuROT);
            moveOptionDown(ref sItem_opROT);
            moveOptionDown(ref sItem_restartLevelROT);
            moveOptionDown(ref sItem_cancelROT);
            moveOptionDown(ref sItem_howToPlayROT);

            // Uses >= because moveOptionDown can stop slightly beyond π/2; each flag stays true
            // once set, even if later checks would fail.
            if (sItem_exitToMenuROT >= (float)Math.PI / 2)
                sItem_exitToMenuIsDown = true;
            if (sItem_opROT >= (float)Math.PI / 2)
                sItem_opIsDown = true;
            if (sItem_restartLevelROT >= (float)Math.PI / 2)
                sItem_restartLevelIsDown = true;
            if (sItem_cancelROT >= (float)Math.PI / 2)
                sItem_cancelIsDown = true;
            if (sItem_howToPlayROT >= (float)Math.PI / 2)
                sItem_howToPlayIsDown = true;

            // The animation ends only when all five flags are set, so its length depends on the
            // item turned furthest, about eight frames from a fully selected item.
            if (sItem_exitToMenuIsDown && sItem_opIsDown && sItem_restartLevelIsDown && sItem_cancelIsDown && sItem_howToPlayIsDown)
            {
                // Clearing the flags here lets a later closing animation start from the same state
                // as the first.
                sItem_exitToMenuIsDown = false;
                sItem_opIsDown = false;
                sItem_restartLevelIsDown = false;
                sItem_cancelIsDown = false;
                sItem_howToPlayIsDown = false;

                // Returning to browsing and raising isExiting happen in the same call, so the next
                // Update reads the controller again unless the caller reacts to isExiting first.
                moveAllDown = false;
                isExiting = true;
            }

        }

        // the giant pile of code above is above this part...
        // the part where it is actually drawn on the screen

        public void Draw(GraphicsDeviceManager graphics)
        {

            // Clears to white each frame before anything is drawn.
            graphics.GraphicsDevice.Clear(Color.White);
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Integer viewport sizes are cast to float so the division keeps the fraction, for
            // example 1280 / 720 gives about 1.778.
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

            // the ground plane
            menuSpriteBatch.Begin();
            // Drawn at its own pixel size from the top-left corner, with no scaling to the
            // viewport.
            menuSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);
            menuSpriteBatch.End();

            // all the models needed are drawn - the shades are the BG models which make
            // everything look slicker
            drawsItem_exitToMenuShade(graphics);
            // All five shades are drawn before any item model.
            drawsItem_opShade(graphics);
            drawsItem_restartLevelShade(graphics);
            drawsItem_cancelShade(graphics);
            drawsItem_howToPlayShade(graphics);

            // The items are drawn in the same order as their option numbers, 1 to 5.
            drawsItem_exitToMenu(graphics);
            drawsItem_op(graphics);
            drawsItem_restartLevel(graphics);
            drawsItem_cancel(graphics);
            drawsItem_howToPlay(graphics);
        }

        // huge pile of copied code here - each time a new model to be represented
        // like OPTIONS#
        private void drawsItem_exitToMenu(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_exitToMenu.Bones.Count];
            // Absolute transforms fold each bone's parents into its matrix, so a mesh is placed
            // correctly even when its bone sits below others in the model's hierarchy.
            sItem_exitToMenu.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_exitToMenu.Meshes)
            {
                // The foreach casts every effect to BasicEffect, so a mesh using another effect
                // type throws InvalidCastException here.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    // Primary colour
                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    // The first light shines along +Z in full white, while the second shines
                    // straight down in the 0.7 grey of objGreyedOut, on top of a 0.3 ambient
                    // level.
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(sItem_exitToMenuROT) *
                    Matrix.CreateTranslation(sItem_exitToMenuPOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // A 45° field of view with near plane 1 and far plane 500000 covers the large
                    // coordinates used here; the camera sits roughly 4000 units from the items.
                    // The world matrix rotates the mesh about X at its own origin before moving it
                    // to the item position, so the rotation turns the item in place.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);                
                }
                // Draws with the effects just set; all effect state is set again each frame, so
                // nothing relies on values from an earlier call.
                mesh.Draw();
            }
        }
        /// <summary>
        /// Same pipeline as the item helper, but with a fixed rotation of 0 and a different light
        /// pair, so shades never move.
        /// </summary>
        private void drawsItem_exitToMenuShade(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_exitToMenuShade.Bones.Count];
            // Since all shade fields refer to the same loaded Model, the five shade helpers set up
            // one shared set of effects in turn, each one completely, before its own mesh.Draw
            // call.
            sItem_exitToMenuShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_exitToMenuShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    // Key light from the upper front in white, fill light from the opposite
                    // direction at half strength; no objGreyedOut here, so shades are lit the same
                    // whatever the selection.
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(0) * 
                    Matrix.CreateTranslation(sItem_exitToMenuShadePOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // Projection and view match the items exactly, so shade and item line up on
                    // screen.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Same steps as drawsItem_exitToMenu with the op model, sItem_opROT and its position 540
        /// units further down Z.
        /// </summary>
        private void drawsItem_op(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_op.Bones.Count];
            sItem_op.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_op.Meshes)
            {
                // Same BasicEffect cast as the other helpers, so every mesh of this model must use
                // BasicEffect.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    // Primary colour
                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    effect.DirectionalLight1.Enabled = true;
                    // The same 0.7 grey as the other items; lighting alone does not tell the
                    // selected item apart, only its rotation does.
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(sItem_opROT) *
                    Matrix.CreateTranslation(sItem_opPOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Shade for option 2, drawn with the shared shade effects and a fixed rotation of 0.
        /// </summary>
        private void drawsItem_opShade(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_opShade.Bones.Count];
            sItem_opShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_opShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    // Same two lights as the other shades.
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(0) * 
                    Matrix.CreateTranslation(sItem_opShadePOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Option 3; rotation and position come from the restartLevel fields, lighting is identical
        /// to the other items.
        /// </summary>
        private void drawsItem_restartLevel(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_restartLevel.Bones.Count];
            // Copied each frame into a fresh array sized by the model's bone count.
            sItem_restartLevel.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_restartLevel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    // Primary colour
                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(sItem_restartLevelROT) *
                    Matrix.CreateTranslation(sItem_restartLevelPOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Shade for option 3, at the same position as its item.
        /// </summary>
        private void drawsItem_restartLevelShade(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_restartLevelShade.Bones.Count];
            sItem_restartLevelShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_restartLevelShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(0) * 
                    Matrix.CreateTranslation(sItem_restartLevelShadePOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Option 4, the item selected when the menu opens or after resetOptions.
        /// </summary>
        private void drawsItem_cancel(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_cancel.Bones.Count];
            // Same transform copy as the other helpers, into a fresh array each frame.
            sItem_cancel.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_cancel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    // Primary colour
                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(sItem_cancelROT) *
                    Matrix.CreateTranslation(sItem_cancelPOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Shade for option 4, drawn in the shade pass before any item.
        /// </summary>
        private void drawsItem_cancelShade(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_cancelShade.Bones.Count];
            sItem_cancelShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_cancelShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(0) * 
                    Matrix.CreateTranslation(sItem_cancelShadePOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Option 5, the item reached by stepping up from option 1.
        /// </summary>
        private void drawsItem_howToPlay(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_howToPlay.Bones.Count];
            sItem_howToPlay.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_howToPlay.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    // Primary colour
                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] * 
                    Matrix.CreateRotationX(sItem_howToPlayROT) *
                    Matrix.CreateTranslation(sItem_howToPlayPOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Shade for option 5, last of the shade pass; the item pass follows it in Draw.
        /// </summary>
        private void drawsItem_howToPlayShade(GraphicsDeviceManager graphics)
        {
            // This is where the model's bone transforms are copied
            Matrix[] transforms = new Matrix[sItem_howToPlayShade.Bones.Count];
            sItem_howToPlayShade.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model
            foreach (ModelMesh mesh in sItem_howToPlayShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;

                    effect.DiffuseColor = new Vector3(1);

                    effect.SpecularColor = new Vector3(0);
                    effect.SpecularPower = 0;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);



                    // Two distant white lights to simulate "horizon lighting" often
                    // seen in games
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    // Orientation of model
                    effect.World = transforms[mesh.ParentBone.Index] *
                    Matrix.CreateRotationX(0) *
                    Matrix.CreateTranslation(sItem_howToPlayShadePOS);
                    // Camera view
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
                    aspectRatio, 1, 500000);
                }
                // Last draw call of the shade pass; Draw then moves on to the item models.
                mesh.Draw();
            }
        }
    }
}
