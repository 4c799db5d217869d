/*
 * Runs a confirm-exit menu made of 3D tiles: a header tile plus yes, no and, in trial mode,
 * buy-now tiles, each flipped about its X axis by its own angle. Update reads the controller,
 * moves the selection, and turns the selected tile toward angle 0 and the others toward π/2.
 * Confirming yes or no, or backing out, sets moveAllDown; later Update calls then flip every tile
 * back to π/2 and only afterwards raise isExiting. Confirming the third option raises isExiting at
 * once, with no animation. Draw clears the screen, lays the background texture, then draws every
 * shade model before the tiles, all through one fixed camera.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;

namespace Chalked
{
    /// <summary>
    /// Keeps all menu state in fields shared by Update and Draw; the per-tile angles written by
    /// Update, together with aspectRatio set by Draw itself, are the only values the draw helpers
    /// read that change between frames.
    /// </summary>
    class ExitAreYouSure
    {
        #region vars

        /// <summary>
        /// Viewport width over height, recomputed at the start of every Draw and used by each
        /// helper's projection; for example, 1280x720 gives about 1.778.
        /// </summary>
        public float aspectRatio;
        /// <summary>
        /// Raised when the menu finishes: after the closing animation, or at once when option 3 is
        /// confirmed. Only the constructor sets it false.
        /// </summary>
        public bool isExiting;
        /// <summary>
        /// Set only by Back or B, so a finished menu with this true was dismissed rather than
        /// confirmed; resetOptions does not clear it.
        /// </summary>
        public bool pressedExit;
        /// <summary>
        /// Read on every Update and Draw; when true, a third, buy-now option exists. It starts
        /// true, and because it is public it can change between frames, with the option count
        /// following on the next Update.
        /// </summary>
        public Boolean isInTrialMode = true;

        //selections
        public int gameModeSelected;
        /// <summary>
        /// 1-based index of the highlighted tile, as updateOptionSelected maps it: 1 yes, 2 no, 3
        /// buy now.
        /// </summary>
        public int selectedOption;

        /// <summary>
        /// True while the closing animation runs; while it is set, Update reads no input and only
        /// calls moveAllOptionsDown.
        /// </summary>
        bool moveAllDown;
        /// <summary>
        /// Highest selectable index: 3 in trial mode and 2 otherwise, refreshed at the top of each
        /// Update.
        /// </summary>
        int selectableOptionsMax;
        /// <summary>
        /// Radians added or removed per call by the move helpers; at 0.2, a flip from π/2 to about
        /// 0 takes 8 calls.
        /// </summary>
        float rotationSpeed;

        /// <summary>
        /// Grey at 0.7 for the second light on each tile, dimmer than the white front light.
        /// </summary>
        Vector3 objGreyedOut;

        //load models
        Model sItem_exitAreYouSure;
        /// <summary>
        /// All four shade fields load the same asset name, and ContentManager caches loads by name,
        /// so they hold one Model whose effects are set again before every draw.
        /// </summary>
        Model sItem_exitAreYouSureShade;
        /// <summary>
        /// Each tile and its shade share a position, so the shade stays under the tile's pivot
        /// while only the tile turns.
        /// </summary>
        Vector3 sItem_exitAreYouSurePOS;
        Vector3 sItem_exitAreYouSureShadePOS;
        /// <summary>
        /// Flip angle about X in radians. π/2 is both the starting value and the point where
        /// moveOptionDown stops; moveOptionUp drives it toward 0.
        /// </summary>
        float sItem_exitAreYouSureROT;
        /// <summary>
        /// Set once the closing animation has taken this tile to at least π/2; moveAllOptionsDown
        /// ends only when all the required flags are set.
        /// </summary>
        bool sItem_exitAreYouSureIsDown;

        Model sItem_yes;
        Model sItem_yesShade;
        Vector3 sItem_yesPOS;
        Vector3 sItem_yesShadePOS;
        float sItem_yesROT;
        bool sItem_yesIsDown;

        Model sItem_no;
        Model sItem_noShade;
        Vector3 sItem_noPOS;
        Vector3 sItem_noShadePOS;
        float sItem_noROT;
        bool sItem_noIsDown;

        Model sItem_buyNow;
        Model sItem_buyNowShade;
        Vector3 sItem_buyNowPOS;
        Vector3 sItem_buyNowShadePOS;
        float sItem_buyNowROT;
        bool sItem_buyNowIsDown;

        //supporting
        ControlReader controllerReaderMain;
        /// <summary>
        /// Used only for the background texture in Draw.
        /// </summary>
        SpriteBatch menuSpriteBatch;
        SpriteFont menuFont;
        /// <summary>
        /// Background image drawn unscaled at the screen origin every frame, behind all the models.
        /// </summary>
        Texture2D itemSelectionGround;
        Vector2 menuFontPOS;

        //camera
        Vector3 cameraLookAtPOS;
        /// <summary>
        /// Fixed camera about 5240 units from its look-at point, well inside the far plane of
        /// 500000 that every helper uses.
        /// </summary>
        Vector3 cameraPOS;

        SoundBank soundBank;

        #endregion

        /// <summary>
        /// Loads every asset and sets the starting state: selection 1, all flags false, every tile
        /// at π/2. The SoundBank is passed by ref, but only its reference is stored in a field.
        /// </summary>
        public ExitAreYouSure(ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            menuFont = cM.Load<SpriteFont>("Arial");

            menuSpriteBatch = new SpriteBatch(gD);

            menuFontPOS = new Vector2(38, 48);

            controllerReaderMain = cRM;

            soundBank = sBank;

            // Starts at the trial-mode count; the first Update overwrites it to match
            // isInTrialMode.
            selectableOptionsMax = 3;
            selectedOption = 1;
            gameModeSelected = 1;

            moveAllDown = false;
            isExiting = false;
            pressedExit = false;

            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);
          
            rotationSpeed = 0.2f;

            //load models
            sItem_exitAreYouSure = cM.Load<Model>("Models/sItem_areYouSure");
            sItem_exitAreYouSureShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_exitAreYouSureShadePOS = new Vector3(91648, 60, 20918);
            sItem_exitAreYouSurePOS = new Vector3(91648, 60, 20918);
            // Every tile starts at π/2, the value moveOptionDown stops at, so tiles begin down and
            // rise once selected.
            sItem_exitAreYouSureROT = (float)Math.PI / 2f;
            sItem_exitAreYouSureIsDown = false;

            sItem_yes = cM.Load<Model>("Models/sItem_yesExit");
            sItem_yesShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // Tiles stand in a row along Z with the same X and Y: the header at 20918, yes 1080
            // below it, then no and buy now at 540 apart.
            sItem_yesShadePOS = new Vector3(91648, 60, 19838);
            sItem_yesPOS = new Vector3(91648, 60, 19838);
            sItem_yesROT = (float)Math.PI / 2f;
            sItem_yesIsDown = false;

            sItem_no = cM.Load<Model>("Models/sItem_noReturnToGame");
            sItem_noShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_noShadePOS = new Vector3(91648, 60, 19298);
            sItem_noPOS = new Vector3(91648, 60, 19298);
            sItem_noROT = (float)Math.PI / 2f;
            sItem_noIsDown = false;

            sItem_buyNow = cM.Load<Model>("Models/sItem_buyNow");
            sItem_buyNowShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_buyNowShadePOS = new Vector3(91648, 60, 18758);
            sItem_buyNowPOS = new Vector3(91648, 60, 18758);
            sItem_buyNowROT = (float)Math.PI / 2f;
            sItem_buyNowIsDown = false;

            //init camera pos
            cameraPOS = new Vector3(93776.2f, 1440, 17155);
            cameraLookAtPOS = new Vector3(91339.8f, -120, 21526.6f);

            itemSelectionGround = cM.Load<Texture2D>("Textures/intro_exit");
        }

        //====================================================================================
        // Update Menu
        //====================================================================================
        public void Update()
        {
            //changes boxes available to select
            if (!isInTrialMode)
            {
                // Outside trial mode only yes and no are reachable; changeOption pulls any higher
                // selection back to 1.
                selectableOptionsMax = 2;
            }
            else if (isInTrialMode)
            {
                selectableOptionsMax = 3;
            }

            // Input is handled only while the menu is open; during the closing animation, buttons
            // are ignored.
            if (!moveAllDown)
            {
                // The pad is read first so that the button fields checked below describe this
                // frame; readDirectionalsAsButtons runs before changeOption reads the directional
                // fields.
                controllerReaderMain.readFullController();
                controllerReaderMain.readDirectionalsAsButtons();

                // The header rises on every open frame; starting from π/2 it reaches just under 0
                // after 8 calls and then stays there.
                moveOptionUp(ref sItem_exitAreYouSureROT);

                // The selection changes before tiles are turned, so a newly chosen tile starts
                // rising on the same frame.
                changeOption();
                updateOptionSelected();

                // A button counts as pressed only when its field equals 1.
                if (controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1)
                {
                    // Yes and no both start the closing animation with the cancel cue. The choice
                    // stays in selectedOption, and pressedExit stays false.
                    if (selectedOption != 3)
                    {
                        moveAllDown = true;
                        soundBank.PlayCue("interface_cancel");
                    }
                    else if (selectedOption == 3)
                    {
                       // Buy now ends the menu at once: tiles are not flipped back, and
                       // moveAllDown stays false.
                       isExiting = true;
                    }
                }

                // Checked after the confirm branch, so confirm and back on the same frame still
                // set pressedExit. With option 3, that leaves both isExiting and moveAllDown set.
                if (controllerReaderMain.buttonBack == 1 || controllerReaderMain.buttonB == 1)
                {
                    pressedExit = true;
                    moveAllDown = true;
                    soundBank.PlayCue("interface_cancel");
                }
            }
            else if (moveAllDown)
            {
                // Runs once per Update until every required tile is down; moveAllOptionsDown then
                // clears moveAllDown itself.
                moveAllOptionsDown();
            }
        }

        /// <summary>
        /// Moves the selection with wrap-around. Down (stick, d-pad or right bumper) adds 1, and up
        /// (stick, d-pad or left bumper) subtracts 1, each with the choosing cue. If both are
        /// pressed on one frame, both steps run, down first.
        /// </summary>
        private void changeOption()
        {
            // Clamps a selection left out of range after trial mode is turned off; for example, 3
            // with a maximum of 2 becomes 1.
            if (selectedOption > selectableOptionsMax)
            {
                    selectedOption = 1;
            }

            if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption = selectedOption + 1;
                // Wraps past the end: with a maximum of 3, 3 + 1 = 4 becomes 1.
                if (selectedOption > selectableOptionsMax)
                {
                    selectedOption = 1;
                }
            }

            if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption = selectedOption - 1;
                // Wraps below the start: 1 − 1 = 0 becomes the maximum, which is 3 in trial mode
                // or 2 otherwise.
                if (selectedOption <= 0)
                {
                    selectedOption = selectableOptionsMax;
                }
            }
        }

        /// <summary>
        /// Turns the selected tile one step toward 0 and the others one step toward π/2. Because
        /// this runs on every open frame, a change of selection makes the old and new tiles cross
        /// over gradually. Outside trial mode, buy now is left untouched.
        /// </summary>
        private void updateOptionSelected()
        {
            if (selectedOption == 1)
            {
                moveOptionUp(ref sItem_yesROT);
                moveOptionDown(ref sItem_noROT);
                if (isInTrialMode)
                {
                    moveOptionDown(ref sItem_buyNowROT);
                }
            }
            else if (selectedOption == 2)
            {
                moveOptionDown(ref sItem_yesROT);
                moveOptionUp(ref sItem_noROT);
                if (isInTrialMode)
                {
                    moveOptionDown(ref sItem_buyNowROT);
                }
            }
            else if (selectedOption == 3)
            {
                moveOptionDown(ref sItem_yesROT);
                moveOptionDown(ref sItem_noROT);
                if (isInTrialMode)
                {
                    moveOptionUp(ref sItem_buyNowROT);
                }
            }
        }

        /// <summary>
        /// Subtracts one step while the angle is above 0, so it stops in (−0.2, 0]: from π/2 ≈
        /// 1.5708, eight steps give about −0.029.
        /// </summary>
        private void moveOptionUp(ref float nodeUpROT)
        {
            if (nodeUpROT > 0)
                nodeUpROT -= rotationSpeed;
        }

        /// <summary>
        /// Adds one step while the angle is below π/2, so it stops in [π/2, π/2 + 0.2); that range
        /// is exactly what moveAllOptionsDown treats as down.
        /// </summary>
        private void moveOptionDown(ref float nodeDownROT)
        {
            if (nodeDownROT < MathHelper.PiOver2)
                nodeDownROT += rotationSpeed;
        }


        /// <summary>
        /// moves all options down when back button is pressed.
        /// </summary>
        private void moveAllOptionsDown()
        {
            // Each call moves every tile one step down, the header included, and buy now only in
            // trial mode, which matches the tiles Draw shows.
            moveOptionDown(ref sItem_exitAreYouSureROT);
            moveOptionDown(ref sItem_yesROT);
            moveOptionDown(ref sItem_noROT);
            if (isInTrialMode)
            {
                moveOptionDown(ref sItem_buyNowROT);
            }

            //check if options are down
            if (sItem_exitAreYouSureROT >= MathHelper.PiOver2)
                sItem_exitAreYouSureIsDown = true;

            // Once a tile reaches π/2 its flag stays true until the whole set finishes, because
            // moveOptionDown never lowers an angle.
            if (sItem_yesROT >= MathHelper.PiOver2)
                sItem_yesIsDown = true;

            if (sItem_noROT >= MathHelper.PiOver2)
                sItem_noIsDown = true;

            if (isInTrialMode && sItem_buyNowROT >= MathHelper.PiOver2)
                sItem_buyNowIsDown = true;

            // Outside trial mode, buy now is neither moved nor required, so three flags end the
            // animation.
            if (!isInTrialMode)
            {
                if (sItem_exitAreYouSureIsDown && sItem_yesIsDown && sItem_noIsDown)
                {
                    //reset options
                    sItem_exitAreYouSureIsDown = false;
                    sItem_yesIsDown = false;
                    sItem_noIsDown = false;
                    
                    //move exit all down
                    moveAllDown = false;
                    // The flags are cleared before isExiting is raised, so a later closing
                    // animation starts fresh; the angles stay at or just past π/2.
                    isExiting = true;
                }
            }
            else if (isInTrialMode)
            {
                if (sItem_exitAreYouSureIsDown && sItem_yesIsDown && sItem_noIsDown && sItem_buyNowIsDown)
                {
                    //reset options
                    sItem_exitAreYouSureIsDown = false;
                    sItem_yesIsDown = false;
                    sItem_noIsDown = false;
                    sItem_buyNowIsDown = false;

                    //move exit all down
                    moveAllDown = false;
                    // In trial mode all four flags are required; otherwise the ending is the same
                    // as the three-tile case.
                    isExiting = true;
                }
            }
        }

        /// <summary>
        /// Puts the selection back to 1 and every tile, the header included, back to π/2 so they
        /// rise again. isExiting, pressedExit and moveAllDown keep their values.
        /// </summary>
        public void resetOptions()
        {
            selectedOption = 1;

            sItem_exitAreYouSureROT = (float)Math.PI / 2f;

            sItem_yesROT = (float)Math.PI / 2f;

            sItem_noROT = (float)Math.PI / 2f;

            sItem_buyNowROT = (float)Math.PI / 2f;
        }

        //====================================================================================
        // Draw Menu
        //====================================================================================
        public void Draw(GraphicsDeviceManager graphics)
        {
            // Draw order is: clear to white, background sprite, all shades, then all tiles. The
            // tiles come after their shades so they are drawn over them.
            graphics.GraphicsDevice.Clear(Color.White);

            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Must be set before the helpers run, since each one builds its projection from it.
            aspectRatio = graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height; //Makes sure nothing warps.
            
            menuSpriteBatch.Begin();
            // Drawn at the origin with a white tint, so the texture keeps its own colours and
            // size.
            menuSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);
            menuSpriteBatch.End();

            //shadows
            drawsItem_exitAreYouSureShade(graphics);
            
            drawsItem_yesShade(graphics);
            
            drawsItem_noShade(graphics);
            
            // Buy now's shade and tile are drawn only in trial mode, matching the option count
            // Update uses.
            if (isInTrialMode)
                drawSItem_buyNowShade(graphics);


            //main boxes
            drawsItem_exitAreYouSure(graphics);

            drawsItem_yes(graphics);
            
            drawsItem_no(graphics);

            if (isInTrialMode)
                drawSItem_buyNow(graphics);
        }

        #region draw items exit,yes,no,trail

        /// <summary>
        /// Draws the header tile: for each mesh, its bone transform, then an X rotation by the
        /// tile's angle, then a move to its position, so the tile turns in place about its own
        /// pivot.
        /// </summary>
        private void drawsItem_exitAreYouSure(GraphicsDeviceManager graphics)
        {
            // Absolute bone transforms place meshes attached to child bones; the array is sized to
            // Bones.Count so ParentBone.Index is always a valid index.
            Matrix[] transforms = new Matrix[sItem_exitAreYouSure.Bones.Count];
            sItem_exitAreYouSure.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_exitAreYouSure.Meshes)
            {

                // foreach casts each effect to BasicEffect, so the models must use BasicEffect or
                // this loop throws.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    // Ambient light at 0.3, a white light along +Z and a grey light pointing down
                    // give the tile its shading, with no specular highlight.
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));

                    //how much larger, out of the shadow of darkness
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    // XNA multiplies row vectors, so this product applies bone, then rotation,
                    // then translation. Swapping rotation and translation would swing the tile
                    // around the world origin instead of turning it in place.
                    effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateRotationX(sItem_exitAreYouSureROT)
                                    * Matrix.CreateTranslation(sItem_exitAreYouSurePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // 45° field of view, near plane 1 and far plane 500000; view and projection
                    // are rebuilt for each effect on every draw.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the header's shade with the same pipeline but a rotation of 0, so the shade never
        /// turns. It uses two opposing diagonal lights instead of the tiles' front and top lights.
        /// </summary>
        private void drawsItem_exitAreYouSureShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_exitAreYouSureShade.Bones.Count];
            // All shades share one cached model, so every effect value is set again before each
            // mesh.Draw and nothing carries over from the previous shade.
            sItem_exitAreYouSureShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_exitAreYouSureShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1,-1));

                    //how much larger, out of the shadow of darkness
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateRotationX(0)
                                    * Matrix.CreateTranslation(sItem_exitAreYouSureShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }
        
        
        /// <summary>
        /// Same pipeline as the header tile, driven by sItem_yesROT at sItem_yesPOS; it rises while
        /// selectedOption is 1.
        /// </summary>
        private void drawsItem_yes(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_yes.Bones.Count];
            sItem_yes.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_yes.Meshes)
            {

                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));

                    //how much larger, out of the shadow of darkness
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateRotationX(sItem_yesROT)
                                    * Matrix.CreateTranslation(sItem_yesPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Unrotated shade under the yes tile, at the same position.
        /// </summary>
        private void drawsItem_yesShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_yesShade.Bones.Count];
            sItem_yesShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_yesShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));

                    //how much larger, out of the shadow of darkness
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateRotationX(0)
                                    * Matrix.CreateTranslation(sItem_yesShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        
        /// <summary>
        /// The no tile, turned by sItem_noROT; it rises while selectedOption is 2.
        /// </summary>
        private void drawsItem_no(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_no.Bones.Count];
            sItem_no.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_no.Meshes)
            {

                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));

                    //how much larger, out of the shadow of darkness
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateRotationX(sItem_noROT)
                                    * Matrix.CreateTranslation(sItem_noPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Unrotated shade under the no tile.
        /// </summary>
        private void drawsItem_noShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_noShade.Bones.Count];
            sItem_noShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_noShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));

                    //how much larger, out of the shadow of darkness
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateRotationX(0)
                                    * Matrix.CreateTranslation(sItem_noShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        
        /// <summary>
        /// The buy-now tile; Draw calls it only in trial mode, the only mode in which
        /// sItem_buyNowROT is animated.
        /// </summary>
        private void drawSItem_buyNow(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_buyNow.Bones.Count];
            sItem_buyNow.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_buyNow.Meshes)
            {

                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));

                    //how much larger, out of the shadow of darkness
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1, 0));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateRotationX(sItem_buyNowROT)
                                    * Matrix.CreateTranslation(sItem_buyNowPOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Shade under the buy-now tile, drawn only in trial mode.
        /// </summary>
        private void drawSItem_buyNowShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_buyNowShade.Bones.Count];
            sItem_buyNowShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_buyNowShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));

                    //how much larger, out of the shadow of darkness
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(.5f, .5f, .5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateRotationX(0)
                                    * Matrix.CreateTranslation(sItem_buyNowShadePOS);

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }
                mesh.Draw();
            }
        }

        #endregion

    }
}
