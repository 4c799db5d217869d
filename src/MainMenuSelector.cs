using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace Chalked
{
    class MainMenuSelector
    {
        public float aspectRatio;
        public bool isExiting;
        public int gameModeSelected;
        public int selectedOption;
        private bool moveAllDown;
        private int selectableOptionsMax;
        public bool isInTrialMode = true;

        private float rotationSpeed;
        private Vector3 objGreyedOut;

        private Model sItem_exit;
        private Model sItem_exitShade;
        private Vector3 sItem_exitPOS;  //This is where the node is FROM Rotation
        private Vector3 sItem_exitShadePOS;  //This is where the node is FROM Rotation
        private float sItem_exitROT;
        private bool sItem_exitIsDown;

        private Model sItem_rev;
        private Model sItem_revShade;
        private Vector3 sItem_revPOS;  //This is where the node is FROM Rotation
        private Vector3 sItem_revShadePOS;  //This is where the node is FROM Rotation
        private float sItem_revROT;
        private bool sItem_revIsDown;
            
        private Model sItem_norm;
        private Model sItem_normShade;
        private Vector3 sItem_normPOS;  //This is where the node is FROM Rotation
        private Vector3 sItem_normShadePOS;  //This is where the node is FROM Rotation
        private float sItem_normROT;
        private bool sItem_normIsDown;

        private Model sItem_op;
        private Model sItem_opShade;
        private Vector3 sItem_opPOS;  //This is where the node is FROM Rotation
        private Vector3 sItem_opShadePOS;  //This is where the node is FROM Rotation
        private float sItem_opROT;
        private bool sItem_opIsDown;

        private Model sItem_buyNow;
        private Model sItem_buyNowShade;
        private Vector3 sItem_buyNowPOS;  //This is where the node is FROM Rotation
        private Vector3 sItem_buyNowShadePOS;  //This is where the node is FROM Rotation
        private float sItem_buyNowROT;
        private bool sItem_buyNowIsDown;

        private ControlReader controllerReaderMain;
        private SpriteBatch menuSpriteBatch;
        private SpriteFont menuFont;
        private Texture2D itemSelectionGround;
        private Vector2 menuFontPOS;                    //Where the text is on screens

        private Vector3 cameraLookAtPOS;                //Position where he camera looks at
        private Vector3 cameraPOS;                      //Position where he cameraa is
    
        private SoundBank soundBank;
        #region Constructor, Update, Save and Load
        public MainMenuSelector(ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            menuFont = cM.Load<SpriteFont>(@"Arial");
            menuSpriteBatch = new SpriteBatch(gD);
            menuFontPOS = new Vector2(38, 48);

            controllerReaderMain = cRM;
            soundBank = sBank;

            // The selection runs from 1 to this value. Update sets it every frame, to 5 in trial
            // mode and 4 otherwise, so this value only holds until the first Update.
            selectableOptionsMax = 4;                     //Number of options -1 (non-zepo-based)
            // Option 2 is the rev tile. The first frames turn it upright. gameModeSelected stays 1
            // until option 2 is processed, and then becomes 2.
            selectedOption = 2;                           //Who will is the first to be highlighted
            gameModeSelected = 1;                         //Intitial game mode
            moveAllDown = false;                          //No one is mov ing down YET
            isExiting = false;                            //No one is exiting YET

            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f); //Offwhite light to highlight greyedout objects

            // This is in radians per frame. A full quarter turn (PiOver2) takes 8 frames.
            rotationSpeed = 0.2f;                         //Speed of the rotation

            sItem_exit = cM.Load<Model>(@"Models/sItem_exit");                      //Model loaded
            sItem_exitShade = cM.Load<Model>(@"Models/sItem_shadeBlack");           //Model shade loaded
            // Each tile and its shade share one position. The tiles are spaced 540 apart on Z:
            // 20918, 20378, 19838, 19298, 18758, in option order 1 to 5.
            sItem_exitShadePOS = new Vector3(91648, 60, 20918);  //Initial Position of the Shade
            sItem_exitPOS = new Vector3(91648, 60, 20918);       //Intial Position of the Photo
            // PiOver2 means flat and greyed. Every tile starts flat, and the selected one turns
            // upright over the first frames.
            sItem_exitROT = MathHelper.PiOver2;                  //Initial rotaion to be greyed
            sItem_exitIsDown = false;                            //Check if it has ereached it's item

            sItem_rev = cM.Load<Model>(@"Models/sItem_rev");                        //Model loaded
            // All five shades load the same asset. The content manager returns one shared Model,
            // so the shade draw methods overwrite the same effects one after another.
            sItem_revShade = cM.Load<Model>(@"Models/sItem_shadeBlack");            //Model shade loaded
            sItem_revShadePOS = new Vector3(91648, 60, 20378);   //Initial Position of the Shade
            sItem_revPOS = new Vector3(91648, 60, 20378);        //Intial Position of the Photo 
            sItem_revROT = MathHelper.PiOver2;                   //Initial rotaion to be greyed
            sItem_revIsDown = false;                             //Check if it has ereached it's item

            sItem_norm = cM.Load<Model>(@"Models/sItem_norm");                      //Model loaded
            sItem_normShade = cM.Load<Model>(@"Models/sItem_shadeBlack");           //Model shade loaded
            sItem_normShadePOS = new Vector3(91648, 60, 19838);  //Initial Position of the Shade
            sItem_normPOS = new Vector3(91648, 60, 19838);       //Intial Position of the Photo  
            sItem_normROT = MathHelper.PiOver2;                  //Initial rotaion to be greyed
            sItem_normIsDown = false;                            //Check if it has ereached it's item

            sItem_op = cM.Load<Model>(@"Models/sItem_op");                          //Model loaded
            sItem_opShade = cM.Load<Model>(@"Models/sItem_shadeBlack");             //Model shade loaded
            sItem_opShadePOS = new Vector3(91648, 60, 19298);    //Initial Position of the Shade
            sItem_opPOS = new Vector3(91648, 60, 19298);         //Intial Position of the Photo  
            sItem_opROT = MathHelper.PiOver2;                    //Initial rotaion to be greyed
            sItem_opIsDown = false;                              //Check if it has ereached it's item

            sItem_buyNow = cM.Load<Model>(@"Models/sItem_buyNow");                  //Model loaded
            sItem_buyNowShade = cM.Load<Model>(@"Models/sItem_shadeBlack");         //Model shade loaded
            sItem_buyNowShadePOS = new Vector3(91648, 60, 18758);//Initial Position of the Shade
            sItem_buyNowPOS = new Vector3(91648, 60, 18758);     //Intial Position of the Photo                  
            sItem_buyNowROT = MathHelper.PiOver2;                //Initial rotaion to be greyed
            sItem_buyNowIsDown = false;                          //Check if it has ereached it's item

            //Here is the positioning of the camera
            cameraPOS = new Vector3(93776.2F, 1440, 17155);
            cameraLookAtPOS = new Vector3(91339.8F, -120, 21526.6F);

            itemSelectionGround = cM.Load<Texture2D>(@"Textures/itemSelectionGround");
            
        }
        /// <summary>
        /// Called once per frame. The option count is recomputed every frame because isInTrialMode
        /// is public and can change while the menu is showing. Trial mode has five options (5 is
        /// buy-now); the full game has four.
        /// </summary>
        public void Update()
        {
            if (!isInTrialMode)
            {
                selectableOptionsMax = 4;
            }
            else if (isInTrialMode)
            {
                selectableOptionsMax = 5;
            }

            //If there is no one heading down...
            if (!moveAllDown)
            {
                controllerReaderMain.readFullController();
                controllerReaderMain.readDirectionalsAsButtons();
                //Method call to change the option selected
                changeOption();
                //update the rotations to the next one
                updateOptionSelected();
                //If Start or A clicked-> If option 5 exit, else move out
                if (controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1)
                {
                    // Option 5 (buy-now) sets isExiting at once and skips the lay-flat animation.
                    // Every other option lays all tiles flat first and exits from
                    // moveAllOptionsDown.
                    if (selectedOption != 5)
                    {
                        moveAllDown = true;
                        soundBank.PlayCue("interface_cancel");
                    }
                    else if (selectedOption == 5)
                    {
                        isExiting = true;
                    }
                }
            }
            //Else go ahead and move down
            else if (moveAllDown)
            {
                // This runs each frame until every visible tile reports flat. moveAllOptionsDown
                // then clears moveAllDown and sets isExiting.
                moveAllOptionsDown();
            }
        }
        /// <summary>
        /// Snaps every tile back to flat (PiOver2) in one step, with no animation. It does not
        /// touch selectedOption or the IsDown flags.
        /// </summary>
        public void resetOptions()
        {
            sItem_exitROT = MathHelper.PiOver2;
            sItem_revROT = MathHelper.PiOver2;
            sItem_normROT = MathHelper.PiOver2;
            sItem_opROT = MathHelper.PiOver2;
            sItem_buyNowROT = MathHelper.PiOver2;
        }
        #endregion
        #region Accessory Methods
        //Change Option
        private void changeOption()
        {
            //Lock out the Shade option
            if (selectedOption > selectableOptionsMax)
            {
                selectedOption = 3;
            }
            //If the stick or arrow was moved DOWN
            if (controllerReaderMain.thumbLeftAsButtonDown == 1 ||
                controllerReaderMain.dPadAsButtonDown == 1 ||
                controllerReaderMain.buttonBumperRight == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption++;
                if (selectedOption > selectableOptionsMax)
                {
                    selectedOption = 1;
                }
            }
            //If the stick or arrow was moved UP
            if (controllerReaderMain.thumbLeftAsButtonUp == 1 ||
                controllerReaderMain.dPadAsButtonUp == 1 ||
                controllerReaderMain.buttonBumperLeft == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption--;
                if (selectedOption <= 0)
                {
                    selectedOption = selectableOptionsMax;
                }
            }
        }
        //Update the items accordinly for each options
        private void updateOptionSelected()
        {
            //If option one...UP
            if (selectedOption == 1)
            {
                moveOptionUp(ref sItem_exitROT);
                moveOptionDown(ref sItem_revROT);
                moveOptionDown(ref sItem_normROT);
                moveOptionDown(ref sItem_opROT);
                if (isInTrialMode)
                {
                    moveOptionDown(ref sItem_buyNowROT); 
                }
            }
            //If option two...UP
            else if (selectedOption == 2)
            {
                moveOptionDown(ref sItem_exitROT);
                moveOptionUp(ref sItem_revROT);
                moveOptionDown(ref sItem_normROT);
                moveOptionDown(ref sItem_opROT);
                if (isInTrialMode)
                {
                    moveOptionDown(ref sItem_buyNowROT);
                }
                gameModeSelected = 2;
            }
            //If option three...UP
            else if (selectedOption == 3)
            {
                moveOptionDown(ref sItem_exitROT);
                moveOptionDown(ref sItem_revROT);
                moveOptionUp(ref sItem_normROT);
                moveOptionDown(ref sItem_opROT);
                if (isInTrialMode)
                {
                    moveOptionDown(ref sItem_buyNowROT);
                }
                gameModeSelected = 1;
            }
            //If option four...UP
            else if (selectedOption == 4)
            {
                moveOptionDown(ref sItem_exitROT);
                moveOptionDown(ref sItem_revROT);
                moveOptionDown(ref sItem_normROT);
                moveOptionUp(ref sItem_opROT);
                if (isInTrialMode)
                {
                    moveOptionDown(ref sItem_buyNowROT);
                }
            }
            //If option five...
            else if (selectedOption == 5)
            {
                moveOptionDown(ref sItem_exitROT);
                moveOptionDown(ref sItem_revROT);
                moveOptionDown(ref sItem_normROT);
                moveOptionDown(ref sItem_opROT);
                moveOptionUp(ref sItem_buyNowROT);

            }
            //The shade should not be hit... else it will move to 3
        }
        //Moves a particular option up
        private void moveOptionUp(ref float nodeUpROT)
        {
            // Rotation runs from PiOver2 (flat, greyed) to 0 (upright). The check happens before
            // the subtraction, so the last step can pass 0. From PiOver2 in 0.2 steps: 1.5708,
            // 1.3708 … 0.1708, then -0.0292 after 8 frames, where it stops.
            if (nodeUpROT > 0)
            {
                nodeUpROT -= rotationSpeed;
            }
        }
        //Moves a particular option down
        private void moveOptionDown(ref float nodeDownROT)
        {
            // This is the mirror of moveOptionUp. It stops at or just past PiOver2. The >= PiOver2
            // checks in moveAllOptionsDown rely on this end value, so both must use the same
            // threshold.
            if (nodeDownROT < MathHelper.PiOver2)
            {
                nodeDownROT += rotationSpeed;
            }
        }
        //Wen A or Start are pressed, all options go down. Then it will kick back to the caller function
        private void moveAllOptionsDown()
        {
            //Down the down down
            moveOptionDown(ref sItem_exitROT);
            // In trial mode the buy-now tile must also go flat, because the exit check below waits
            // for it.
            moveOptionDown(ref sItem_revROT);
            moveOptionDown(ref sItem_normROT);
            moveOptionDown(ref sItem_opROT);
            if (isInTrialMode)
            {
                moveOptionDown(ref sItem_buyNowROT);
            }

            //Check if they are all greyed out so, allow the exit

            //Greyed out once the threshold is hit for the rot
            if (sItem_exitROT >= MathHelper.PiOver2)
            {
                sItem_exitIsDown = true;
            }
            if (sItem_revROT >= MathHelper.PiOver2)
            {
                sItem_revIsDown = true;
            }
            if (sItem_normROT >= MathHelper.PiOver2)
            {
                sItem_normIsDown = true;
            }
            if (sItem_opROT >= MathHelper.PiOver2)
            {
                sItem_opIsDown = true;
            }
            if (isInTrialMode && sItem_buyNowROT >= MathHelper.PiOver2)
            {
                sItem_buyNowIsDown = true;
            }

            //if everyone is flat out, then exit
            if (!isInTrialMode)
            {
                if (sItem_exitIsDown && sItem_revIsDown && sItem_normIsDown && sItem_opIsDown)
                {
                    //Flags all false again
                    sItem_exitIsDown = false;
                    sItem_revIsDown = false;
                    sItem_normIsDown = false;
                    sItem_opIsDown = false;
                    moveAllDown = false;
                    isExiting = true;
                }
            }
            else if (isInTrialMode)
            {
                if (sItem_exitIsDown && sItem_revIsDown && sItem_normIsDown && sItem_opIsDown && sItem_buyNowIsDown)
                {
                    //Flags all false again
                    sItem_exitIsDown = false;
                    sItem_revIsDown = false;
                    sItem_normIsDown = false;
                    sItem_opIsDown = false;
                    sItem_buyNowIsDown = false;
                    moveAllDown = false;
                    isExiting = true;
                }
            }
        }
        #endregion
        #region Draw Methods
        //Draws all the items and shades
        public void Draw(GraphicsDeviceManager graphics)
        {
            //Next block of codes is to properly create the 3D space. It's the same as in the Program.cs
            graphics.GraphicsDevice.Clear(Color.White);
            // Depth writes and tests are turned on, so the tiles and shades hide each other by
            // depth and not by draw order.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // This is recomputed every frame so the projection follows the current viewport size.
            aspectRatio = ((float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height);

            //Drawing the main menu ground
            menuSpriteBatch.Begin();
            menuSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);
            menuSpriteBatch.End();

            // All shades are drawn before any tile, so the tiles turning above them are laid over
            // the shades. The buy-now shade and tile appear only in trial mode, matching the
            // five-option count.
            drawSItem_exitShade(graphics);
            drawSItem_revShade(graphics);
            drawSItem_normShade(graphics);
            drawSItem_opShade(graphics);

            if (isInTrialMode)
            {
                drawSItem_buyNowShade(graphics);
            }
            
            drawSItem_exit(graphics);
            drawSItem_rev(graphics);
            drawSItem_norm(graphics);
            drawSItem_op(graphics);

            if (isInTrialMode)
            {
                drawSItem_buyNow(graphics);
            }
        }
        //Each object has a ton of options. This is where you set the lighting, position and scaling options
        private void drawSItem_exit(GraphicsDeviceManager graphics)
        {
            //Next block of codes is to properly create the 3D model. It's the same as in the Program.cs
            Matrix[] modelTransforms = new Matrix[sItem_exit.Bones.Count];
            sItem_exit.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_exit.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1f, 0f));
                    effect.LightingEnabled = true;
                    // The order matters. First the mesh's bone transform, then the tile's rotation
                    // about X around its own origin, then the move into place. If the translation
                    // came before the rotation, the tile would swing around the world origin
                    // instead.
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_exitROT) * Matrix.CreateTranslation(sItem_exitPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // The far plane of 500000 covers the large world coordinates (around 90000 on
                    // X, around 20000 on Z). The camera sits a few thousand units from the tiles,
                    // and the near plane of 1 leaves them well inside the view.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Each shade uses the same shared shade model, placed at its tile's position. The shade
        /// never rotates (RotationX of 0), so it stays flat under the tile as the tile flips up. It
        /// uses two opposed diagonal lights, unlike the tiles.
        /// </summary>
        private void drawSItem_exitShade(GraphicsDeviceManager graphics)
        {
            Matrix[] modelTransforms = new Matrix[sItem_exitShade.Bones.Count];
            sItem_exitShade.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_exitShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));
                    effect.LightingEnabled = true;
                    // The rotation is fixed at 0, so the shade keeps its model orientation
                    // whatever the tile's rotation is.
                    effect.World = modelTransforms[mesh.ParentBone.Index]* Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_exitShadePOS); 
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        //For Item rev
        private void drawSItem_rev(GraphicsDeviceManager graphics)
        {
            //Next block of codes is to properly create the 3D model. It's the same as in the Program.cs
            Matrix[] modelTransforms = new Matrix[sItem_rev.Bones.Count];
            sItem_rev.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_rev.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut; ;
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1.0f, 0.0f));
                    effect.LightingEnabled = true;
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_revROT) * Matrix.CreateTranslation(sItem_revPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        private void drawSItem_revShade(GraphicsDeviceManager graphics)
        {
            Matrix[] modelTransforms = new Matrix[sItem_revShade.Bones.Count];
            sItem_revShade.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_revShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));
                    effect.LightingEnabled = true;
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_revShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        //For the norm item
        private void drawSItem_norm(GraphicsDeviceManager graphics)
        {
            //Next block of codes is to properly create the 3D model. It's the same as in the Program.cs
            Matrix[] modelTransforms = new Matrix[sItem_norm.Bones.Count];
            sItem_norm.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_norm.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1.0f, 0.0f));
                    effect.LightingEnabled = true;
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_normROT) * Matrix.CreateTranslation(sItem_normPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        private void drawSItem_normShade(GraphicsDeviceManager graphics)
        {
            Matrix[] modelTransforms = new Matrix[sItem_normShade.Bones.Count];
            sItem_normShade.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_normShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));
                    effect.LightingEnabled = true;
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_normShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        //For Item op
        private void drawSItem_op(GraphicsDeviceManager graphics)
        {
            //Next block of codes is to properly create the 3D model. It's the same as in the Program.cs
            Matrix[] modelTransforms = new Matrix[sItem_op.Bones.Count];
            sItem_op.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_op.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1.0f, 0.0f));
                    effect.LightingEnabled = true;
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_opROT) * Matrix.CreateTranslation(sItem_opPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        private void drawSItem_opShade(GraphicsDeviceManager graphics)
        {
            Matrix[] modelTransforms = new Matrix[sItem_opShade.Bones.Count];
            sItem_opShade.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_opShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));
                    effect.LightingEnabled = true;
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_opShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        //For item buyNow
        private void drawSItem_buyNow(GraphicsDeviceManager graphics)
        {
            //Next block of codes is to properly create the 3D model. It's the same as in the Program.cs
            Matrix[] modelTransforms = new Matrix[sItem_buyNow.Bones.Count];
            sItem_buyNow.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_buyNow.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0, 0, 1));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0, -1.0f, 0.0f));
                    effect.LightingEnabled = true;
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_buyNowROT) * Matrix.CreateTranslation(sItem_buyNowPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Called only in trial mode, together with drawSItem_buyNow.
        /// </summary>
        private void drawSItem_buyNowShade(GraphicsDeviceManager graphics)
        {
            Matrix[] modelTransforms = new Matrix[sItem_buyNowShade.Bones.Count];
            sItem_buyNowShade.CopyAbsoluteBoneTransformsTo(modelTransforms);
            foreach (ModelMesh mesh in sItem_buyNowShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    //Make the item's color to be white
                    effect.Alpha = 1.00f;
                    effect.DiffuseColor = new Vector3(1, 1, 1);
                    effect.SpecularColor = new Vector3(0, 0, 0);
                    effect.SpecularPower = 0;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    //Light Source #0
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1, 1, 1);
                    //The numbers for this object (when not 0) represent the direction of the axis its pointed at. -1 are the opposite. 
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    //Shine a grey light on the side of the object for slighting lighting
                    //Light Source #1
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    //0 here (unlike above) if the light is coming from the side will make the light style when it rotates. -1 will be at the top
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));
                    effect.LightingEnabled = true;
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0) * Matrix.CreateTranslation(sItem_buyNowShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), aspectRatio, 1, 500000);
                }
                mesh.Draw();
            }
        }
        #endregion
    }
}
