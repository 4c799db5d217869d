#region Using Directives

using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace Chalked
{
    /// <summary>
    /// Credits screen. While moveAllDown is false, each Update reads input and flips both panels
    /// up. Back or B starts the flip down. When both panels are down, isExiting is set for the
    /// caller.
    /// </summary>
    class OptionCredits
    {
        //this holds the aspect ratio to be used for MVP and all future things.
        public Single aspectRatio;

        //this value is used to transition out of the credits screen.
        public Boolean isExiting;

        //determines what is selectable.
        //0=player vs comp. 1=player 1 vs player 2. 2=comp vs. comp. 3=network game.
        public int gameModeSelected;

        //this number is used to determine key element properties.
        public int selectedOption;

        //movement variables related to input and animations.
        public Boolean moveAllUp;
        /// <summary>
        /// Set by Update when Back or B is pressed. While it is true, input is not read, so a
        /// second press cannot replay the cancel cue.
        /// </summary>
        public Boolean moveAllDown;

        //physical item properties are written between this.
        private float rotationSpeed;
        /// <summary>
        /// Used as the colour of the top-down fill light on both panels (see drawsItem_cName and
        /// drawsItem_cSite), not as a tint on the models.
        /// </summary>
        private Vector3 objGreyedOut;

        //declare credits item and properties.
        private Model sItem_cName;
        private Model sItem_cNameShade;
        private Vector3 sItem_cNamePOS;
        private Vector3 sItem_cNameShadePOS;
        /// <summary>
        /// Angle about X, in radians. PI/2 is flipped down (hidden), and about zero or slightly
        /// below is up.
        /// </summary>
        private float sItem_cNameROT;
        private Boolean sItem_cNameIsUp;
        private Boolean sItem_cNameIsDown;

        private Model sItem_cSite;
        private Model sItem_cSiteShade;
        private Vector3 sItem_cSitePOS;
        private Vector3 sItem_cSiteShadePOS;
        private float sItem_cSiteROT;
        private Boolean sItem_cSiteIsUp;
        private Boolean sItem_cSiteIsDown;

        //declare controller reader
        private ControlReader controllerReaderMain;

        //declare sprite batch
        private SpriteBatch menuSpriteBatch;

        //declare menu sprite font.
        private SpriteFont menuFont;

        //declare position of font identifiers.
        private Vector2 menuFontPOS;

        //declare menu textures.
        private Texture2D itemSelectionGround;

        //Declare positions of items.
        private Vector3 cameraLookAtPOS;
        private Vector3 cameraPOS;

        //declare sound bank.
        //needs to be declared from main constructor.
        private SoundBank soundBank;

        /// <summary>
        /// sBank and cRM are kept by reference, so this screen shares the caller's sound bank and
        /// controller state. Models, font and texture are loaded through cM here.
        /// </summary>
        public OptionCredits(ref SoundBank sBank, ControlReader cRM
                            , ContentManager cM, GraphicsDevice gD)
        {
            #region LOAD TEXTURES, FONTS, SPRITES, ETC
            //load menu font
            menuFont = cM.Load<SpriteFont>("Arial");

            //load menu sprite batch.
            menuSpriteBatch = new SpriteBatch(gD);

            //load the positions of the menu fonts.
            menuFontPOS = new Vector2(38, 48);

            #endregion

            #region INITIALIZE CLASSES

            //initialize controller reader.
            controllerReaderMain = cRM;

            //initialize sound bank.
            soundBank = sBank;

            #endregion

            #region THIS IS FRENCH TO FINALIZE VARIABLES & PRIMITIVES FOUND IN ALL OBJECTS.


            //declare first menu item to be selected.
            selectedOption = 1;

            //declare main game mode to be played.
            //0=player vs comp. 1=player 1 vs player 2. 2=comp vs. comp. 3=network game.
            gameModeSelected = 1;

            //used to determine when playing and exiting animation should begin.
            moveAllUp = false;
            moveAllDown = false;
            isExiting = false;


            //finalize floats and vectors used to create and control objects.


            //color of credits items on top of shaders.
            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);

            //how fast the key element items move/rotate.
            rotationSpeed = 0.2f;

            #endregion

            #region MODELS FOR CREDITS ITEMS AND OPTIONS BASIC PROPERTIES

            //declare and load into 3d environment the options credits name item.
            sItem_cName = cM.Load<Model>("Models/sItem_credits_name");

            //declare and load into 3d environment the options name item's shader.
            sItem_cNameShade = cM.Load<Model>("Models/sItem_shadeBlack");

            //Position object and shader at 3d space.
            sItem_cNameShadePOS = new Vector3(91648f, 60f, 20378f);
            // The panel starts at the same point as its shade. The shade is drawn with no
            // rotation, so the panel lines up with it once its angle reaches zero.
            sItem_cNamePOS = new Vector3(91648f, 60f, 20378f);

            //declare main property for X rotations in animation
            sItem_cNameROT = (float)Math.PI / 2f;

            //initialize movement bool values.
            sItem_cNameIsUp = false;
            sItem_cNameIsDown = false;


            //declare and load into 3d environment the options site item.
            sItem_cSite = cM.Load<Model>("Models/sItem_credits_site");

            //load model's shade
            sItem_cSiteShade = cM.Load<Model>("Models/sItem_shadeBlack");

            //Position object and shader at 3d space.
            sItem_cSiteShadePOS = new Vector3(91648f, 60f, 19298f);
            // Same X and Y as the name panel, 1080 units lower on Z, so the two panels sit side by
            // side.
            sItem_cSitePOS = new Vector3(91648f, 60f, 19298f);

            //declare main property for X rotations in animation
            sItem_cSiteROT = (float)Math.PI / 2f;

            //initialize movement bool values.
            sItem_cSiteIsUp = false;
            sItem_cSiteIsDown = false;

            #endregion

            #region HANDLE CAMERA

            //the camera's position will be above and slightly behind the starting point.
            cameraPOS = new Vector3(93776.2f, 1440f, 17155f);
            // The camera sits about 5240 units from the target, and the panels sit near the
            // target. The 500000 far plane in the draw methods leaves plenty of depth for this.
            cameraLookAtPOS = new Vector3(91339.8f, -120f, 21526.6f);

            #endregion

            #region TEXTURE SET UP

            //declare and load into game the option ground selection texture.
            itemSelectionGround = 
                           cM.Load<Texture2D>("Textures/itemSelectionGround");
            #endregion
        }
        /// <summary>
        /// Call once per frame, before Draw. Each call moves each panel by at most rotationSpeed,
        /// so both animations are counted in frames, not time.
        /// </summary>
        public void Update()
        {
            //actions are not activated until identifier is all in.
            if (!moveAllDown)
            {
                //reads controller.
                controllerReaderMain.readFullController();

                //converts analog movement into digital movement.
                controllerReaderMain.readDirectionalsAsButtons();

                //functions will handle input and will be problemless.
                moveAllOptionsUp();

                // The buttons are compared against 1 as the controller reader reports them. The
                // panels have already been stepped up this frame, so a press in the middle of a
                // flip starts the flip down from the current angle.
                if (controllerReaderMain.buttonBack == 1
                                    || controllerReaderMain.buttonB == 1)
                {
                    //plays animation and transitions into next gamestate.
                    moveAllDown = true;

                    //play cue
                    soundBank.PlayCue("interface_cancel");
                }
            }

            //if we are moving down we have to animate entire thing.
            else if (moveAllDown)
            {
                #region ANIMATIONS FOR TRANSITIONING PLAY INTO NEXT GAME STATE.

                    //this function will normally handle all objects.
                    moveAllOptionsDown();
            }
            #endregion
        }
        /// <summary>
        /// Puts both panels back at PI/2, so the next Update flips them up again from fully hidden.
        /// Other flags are left as they are.
        /// </summary>
        public void resetOptions()
        {
            //goes back to first key element.
            selectedOption = 1;

            sItem_cSiteROT = (float)Math.PI / 2f;
            sItem_cNameROT = (float)Math.PI / 2f;
        }
        #region DEFINE OBJECT ANIMATIONS
        /// <summary>
        /// Steps the angle down by rotationSpeed only while it is above zero, so it can end
        /// slightly below zero. From PI/2 (about 1.5708) it takes 8 steps of 0.2 and stops at about
        /// -0.029.
        /// </summary>
        private void moveOptionUp(ref float nodeUpROT)
        {
            if (nodeUpROT > 0)
            {
                nodeUpROT = nodeUpROT - rotationSpeed;
            }
        }
        /// <summary>
        /// Mirror of moveOptionUp. From about -0.029 it takes 8 steps to pass PI/2 and stop. The
        /// final angle can be a little past PI/2 and is not clamped.
        /// </summary>
        private void moveOptionDown(ref float nodeDownROT)
        {
            if (nodeDownROT < (float)Math.PI / 2f)
            {
                nodeDownROT = nodeDownROT + rotationSpeed;
            }
        }
        #endregion

        #region CONTROL ANIMATION EVENTS
        //animation helpers.
        // (options)
        private void moveAllOptionsUp()
        {
            // This runs on every Update frame, even after both panels are up. Once the angles are
            // at or below zero, the steps do nothing and the checks below pass again each frame.
            moveOptionUp(ref sItem_cSiteROT);
            moveOptionUp(ref sItem_cNameROT);

            //get up out of the way.
            if (sItem_cSiteROT <= MathHelper.ToRadians(0f))
            {
                sItem_cSiteIsUp = true;
            }
            if (sItem_cNameROT <= MathHelper.ToRadians(0f))
            {
                sItem_cNameIsUp = true;
            }

            // The flags are set and cleared within the same call once both panels are up, so they
            // never stay true between frames.
            if (sItem_cSiteIsUp == true
                && sItem_cNameIsUp == true)
            {
                //reset bools.
                sItem_cSiteIsUp = false;
                sItem_cNameIsUp = false;

                //exit this function.
                moveAllUp = false;
            }
        }
        /// <summary>
        /// Called every frame while moveAllDown is true. Exit waits until both panels have reached
        /// PI/2, so the slower panel decides when isExiting is set.
        /// </summary>
        private void moveAllOptionsDown()
        {
            moveOptionDown(ref sItem_cSiteROT);
            moveOptionDown(ref sItem_cNameROT);

            if (sItem_cSiteROT >= (float)Math.PI / 2f)
            {
                sItem_cSiteIsDown = true;
            }
            if (sItem_cNameROT >= (float)Math.PI / 2f)
            {
                sItem_cNameIsDown = true;
            }

            // Clearing moveAllDown here means a later Update goes back to reading input and
            // flipping the panels up, unless the caller leaves the screen on isExiting first.
            if (sItem_cSiteIsDown == true
                && sItem_cNameIsDown == true)
            {
                //reset bools.
                sItem_cSiteIsDown = false;
                sItem_cNameIsDown = false;

                //this bool is used to stop the exit animation.
                moveAllDown = false;

                //this bool tells the caller to leave this gamestate.
                isExiting = true;
            }
        }
        #endregion

        #region DRAWS ITEMS
        public void Draw(GraphicsDeviceManager graphics)
        {
            //we blank out the new canvas.
            graphics.GraphicsDevice.Clear(Color.White);

            // These depth states are set before the sprite batch runs. SpriteBatch.Begin changes
            // render states for its own drawing.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Must be worked out before the model draws, because every projection below reads
            // aspectRatio.
            aspectRatio = 
                (float)(graphics.GraphicsDevice.Viewport.Width) 
                                     / graphics.GraphicsDevice.Viewport.Height;

            #region DRAWS GROUND TEXTURE
            //draw here.
            menuSpriteBatch.Begin();

            // The ground is drawn first, full-size at the origin, so the models drawn after it
            // appear on top of it.
            menuSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);
                        
            //finish here
            menuSpriteBatch.End();
            #endregion 

            #region DRAW OPTIONS ITEM MODELS (3D)
            // The shades are drawn before the panels so that each panel is drawn over its shade at
            // the same position.
            drawsItem_cNameShade(graphics);
            drawsItem_cSiteShade(graphics);
            drawsItem_cName(graphics);
            drawsItem_cSite(graphics);


            #endregion
        }

        private void drawsItem_cName(GraphicsDeviceManager graphics)
        {
            //draw bot node
            Matrix[] transforms = new Matrix[sItem_cName.Bones.Count];
            // Absolute bone transforms are needed so that meshes on child bones are placed
            // correctly within the model.
            sItem_cName.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_cName.Meshes)
            {
                // The effects belong to the loaded model, so the lighting and matrices are set
                // again on every draw rather than once at load.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    // The key light points along +Z. The second light shines straight down with
                    // the grey objGreyedOut colour, which lightens faces turned toward the camera
                    // side as the panel lifts.
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0f, 0f, 1f));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0f, -1f, 0f));

                    effect.LightingEnabled = true;

                    //this makes or moves or scales
                    effect.World = transforms[mesh.ParentBone.Index]
                        //this rotates it a bit down or sideways
                        * Matrix.CreateRotationX(sItem_cNameROT)
                        //this moves it down or other directions
                        * Matrix.CreateTranslation(sItem_cNamePOS)
                        ;

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix
                        .CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f)
                        , aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }

        }
        private void drawsItem_cNameShade(GraphicsDeviceManager graphics)
        {
            //draw shade of up node
            Matrix[] transforms = new Matrix[sItem_cNameShade.Bones.Count];
            // sItem_cNameShade and sItem_cSiteShade load the same asset name. ContentManager
            // returns one cached model for both, so they share meshes and effects.
            sItem_cNameShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_cNameShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    // The shade uses its own opposing light pair instead of the panel's lights. It
                    // is set again here because the effects are shared with the other shade.
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(
                        1f, -1f, -1f));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(
                        -1f, 1f, 1f));

                    effect.LightingEnabled = true;

                    //this makes or moves or scales
                    effect.World = transforms[mesh.ParentBone.Index]
                        //this rotates it a bit down or sideways
                        * Matrix.CreateRotationX(0f)
                        //this moves it down or other directions
                        * Matrix.CreateTranslation(sItem_cNameShadePOS)
                        ;

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix
                        .CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f)
                        , aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }
        }
        private void drawsItem_cSite(GraphicsDeviceManager graphics)
        {
            //draw bot node
            Matrix[] transforms = new Matrix[sItem_cSite.Bones.Count];
            sItem_cSite.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_cSite.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0f, 0f, 1f));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0f, -1f, 0f));

                    effect.LightingEnabled = true;

                    //this makes or moves or scales
                    effect.World = transforms[mesh.ParentBone.Index]
                        //this rotates it a bit down or sideways
                        * Matrix.CreateRotationX(sItem_cSiteROT)
                        //this moves it down or other directions
                        * Matrix.CreateTranslation(sItem_cSitePOS)
                        ;

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix
                        .CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f)
                        , aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }

        }
        private void drawsItem_cSiteShade(GraphicsDeviceManager graphics)
        {
            //draw shade of up node
            Matrix[] transforms = new Matrix[sItem_cSiteShade.Bones.Count];
            sItem_cSiteShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_cSiteShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;

                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1f, 1f, 1f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(
                        1f, -1f, -1f));

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(
                        -1f, 1f, 1f));

                    effect.LightingEnabled = true;

                    //this makes or moves or scales
                    effect.World = transforms[mesh.ParentBone.Index]
                        //this rotates it a bit down or sideways
                        * Matrix.CreateRotationX(0f)
                        //this moves it down or other directions
                        * Matrix.CreateTranslation(sItem_cSiteShadePOS)
                        ;

                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix
                        .CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f)
                        , aspectRatio, 1f, 500000f);
                }
                mesh.Draw();
            }
        }
        #endregion
    }
}
