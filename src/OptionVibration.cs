/*
 * Runs a screen where the player sets controller vibration strength between 0 and 1 in steps of
 * 0.1. The pad rumbles at that strength while the screen is open, and the level shows as a bar of
 * up to ten 3D segments. The owner calls Update and Draw each frame: Update reads the shared
 * ControlReader, swings the vibration label into view by rotating it about X, and applies left or
 * right presses to the public vibration field. Back or B plays a cancel cue and starts a fold-down
 * phase: rumble is stopped, the labels turn back to a quarter turn, and isExiting is raised once
 * both have arrived. Draw lays a flat background texture and then the 3D models, all seen through
 * one fixed camera. resetOptions puts the selection and the three label rotations back to their
 * starting quarter turn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Chalked
{
    /// <summary>
    /// Keeps the whole screen's state in separate fields rather than collections: each 3D piece has
    /// its own Model, translation and X-rotation fields and its own draw method. Rotations are in
    /// radians. 0 is the model's own orientation, and 0.5π is a quarter turn about X, the pose the
    /// labels start in and return to on exit. The animations move them by 0.2 per Update call.
    /// </summary>
    class OptionVibration
    {
        /// <summary>
        /// Viewport width divided by height, recomputed at the top of every Draw and fed to every
        /// projection matrix; for example 1280 by 720 gives about 1.778. It is public and stays 0
        /// until the first Draw.
        /// </summary>
        public float aspectRatio;

        /// <summary>
        /// Raised by moveAllOptionsDown once both labels have finished folding. Nothing in this
        /// class sets it back to false, not even resetOptions, so it stays true until outside code
        /// clears it.
        /// </summary>
        public bool isExiting;

        public int gameModeSelected;
        /// <summary>
        /// Index of the highlighted row, counted from 1. Only the value 1 has behaviour in
        /// updateOptionSelected and drawVolDisplay, and changeOption wraps it within
        /// 1..selectableOptionsMax.
        /// </summary>
        public int selectedOption;

        /// <summary>
        /// Switches Update between the interactive phase (false) and the fold-down exit phase
        /// (true). Draw also reads it to hide the bar and its frame while folding.
        /// </summary>
        bool moveAllDown;
        /// <summary>
        /// Upper bound for selectedOption in changeOption; at 1, both directions wrap straight back
        /// to 1.
        /// </summary>
        int selectableOptionsMax;

        /// <summary>
        /// Radians added or removed per call by moveOptionUp and moveOptionDown. A quarter turn of
        /// about 1.5708 takes eight calls at 0.2.
        /// </summary>
        float rotationSpeed;

        /// <summary>
        /// A 0.7 grey used as the downward light colour on the three label models (volume,
        /// vibrationMax, volSfx), in place of the 0.5 grey fill the other models get.
        /// </summary>
        Vector3 objGreyedOut;

        /// <summary>
        /// ControlReader passed in by the caller. Update refreshes it on each interactive frame,
        /// and the other methods only read its button fields, each compared with 1.
        /// </summary>
        ControlReader controllerReaderMain;

        /// <summary>
        /// Created on the given GraphicsDevice at construction; Draw uses it only for the ground
        /// texture.
        /// </summary>
        SpriteBatch volSpriteBatch;
        SpriteFont volFont;
        Texture2D itemSelectionGround;

        Vector2 volFontPOS;

        /// <summary>
        /// Fixed camera: every draw method looks from cameraPOS toward cameraLookAtPOS with +Y up.
        /// The two points are about 5242 units apart, and the models at (91648, 60, 19838) sit
        /// about 3692 units from the camera, well inside the 1 to 500000 clip range.
        /// </summary>
        Vector3 cameraLookAtPOS;
        Vector3 cameraPOS;

        /// <summary>
        /// Frame drawn around the level bar. Its position is overwritten with sItem_vibrationMaxPOS
        /// on every interactive Update, and its rotation stays 0.
        /// </summary>
        Model sItem_volControls;
        Vector3 sItem_volControlsPOS;
        float sItem_volControlsROT;

        /// <summary>
        /// Ten bar segments, drawn from 001 upward according to the vibration value. All ten share
        /// one translation and a rotation of 0, so where each appears on screen comes from the
        /// model's own geometry.
        /// </summary>
        Model sItem_volC_001;
        Vector3 sItem_volC_001POS;
        float sItem_volC_001ROT;

        Model sItem_volC_002;
        Vector3 sItem_volC_002POS;
        float sItem_volC_002ROT;

        Model sItem_volC_003;
        Vector3 sItem_volC_003POS;
        float sItem_volC_003ROT;

        Model sItem_volC_004;
        Vector3 sItem_volC_004POS;
        float sItem_volC_004ROT;

        Model sItem_volC_005;
        Vector3 sItem_volC_005POS;
        float sItem_volC_005ROT;

        Model sItem_volC_006;
        Vector3 sItem_volC_006POS;
        float sItem_volC_006ROT;

        Model sItem_volC_007;
        Vector3 sItem_volC_007POS;
        float sItem_volC_007ROT;

        Model sItem_volC_008;
        Vector3 sItem_volC_008POS;
        float sItem_volC_008ROT;

        Model sItem_volC_009;
        Vector3 sItem_volC_009POS;
        float sItem_volC_009ROT;

        Model sItem_volC_010;
        Vector3 sItem_volC_010POS;
        float sItem_volC_010ROT;

        /// <summary>
        /// Label and black shading model for the volume row. sItem_volumeROT starts at a quarter
        /// turn, Update brings it toward 0 on every interactive frame, and resetOptions sets it
        /// back.
        /// </summary>
        Model sItem_volume;
        Model sItem_volumeShade;
        Vector3 sItem_volumePOS;
        Vector3 sItem_volumeShadePOS;
        float sItem_volumeROT;

        /// <summary>
        /// The vibration label and its black shading model share one translation. The label turns
        /// about X with sItem_vibrationMaxROT, while the shade is always drawn unrotated.
        /// </summary>
        Model sItem_vibrationMax;
        Model sItem_vibrationMaxShade;
        Vector3 sItem_vibrationMaxPOS;
        Vector3 sItem_vibrationMaxShadePOS;
        float sItem_vibrationMaxROT;
        /// <summary>
        /// Latched by moveAllOptionsDown when the label's rotation reaches a quarter turn. It and
        /// sItem_volSfxIsDown must both be true to finish the exit, after which both are cleared
        /// for the next exit.
        /// </summary>
        bool sItem_vibrationMaxIsDown;

        /// <summary>
        /// Second label and shade. While row 1 is selected, updateOptionSelected keeps
        /// sItem_volSfxROT at its folded quarter turn.
        /// </summary>
        Model sItem_volSfx;
        Model sItem_volSfxShade;
        Vector3 sItem_volSfxPOS;
        Vector3 sItem_volSfxShadePOS;
        float sItem_volSfxROT;
        bool sItem_volSfxIsDown;

        /// <summary>
        /// Sound bank used for the cancel and choosing cues; the constructor stores the reference
        /// it receives.
        /// </summary>
        SoundBank soundBank;

        /// <summary>
        /// Step applied to vibration per left or right press: 0.1, so ten presses cover the range
        /// from 0 to 1.
        /// </summary>
        float volumeMoveIncrement;

        /// <summary>
        /// Chosen vibration strength, held to 0..1 by checkVolLimits after each change. Update
        /// passes it as both motor speeds, and drawVolDisplay turns it into a segment count. It is
        /// public.
        /// </summary>
        public float vibration;

        /// <summary>
        /// Loads every asset through the given ContentManager at construction, so the font, the
        /// ground texture and every model must exist under these asset names. The sound bank and
        /// controller reader are stored for use by the later methods.
        /// </summary>
        public OptionVibration(ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            volFont = cM.Load<SpriteFont>("Arial");
            volSpriteBatch = new SpriteBatch(gD);
            volFontPOS = new Vector2(38.0f, 48.0f);

            controllerReaderMain = cRM;

            soundBank = sBank;
            volumeMoveIncrement = 0.1f;

            // Starting strength 40/100 = 0.4, which falls in drawVolDisplay's 0.35 to 0.45 band
            // and shows four segments.
            vibration = (40.0f / 100.0f);


            selectableOptionsMax = 1;
            selectedOption = 1;
            gameModeSelected = 1;
            moveAllDown = false;
            isExiting = false;
            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);



            rotationSpeed = 0.2f;


            sItem_volControls = cM.Load<Model>("Models/sItem_volControls");
            // Every model except the volume pair shares the translation (91648, 60, 19838). The
            // frame and the segments are also re-pointed at sItem_vibrationMaxPOS on each
            // interactive Update.
            sItem_volControlsPOS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volControlsROT = 0.0f;

            sItem_volC_001 = cM.Load<Model>("Models/sItem_volC_001");
            sItem_volC_001POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_001ROT = 0.0f;
            sItem_volC_002 = cM.Load<Model>("Models/sItem_volC_002");
            sItem_volC_002POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_002ROT = 0.0f;
            sItem_volC_003 = cM.Load<Model>("Models/sItem_volC_003");
            sItem_volC_003POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_003ROT = 0.0f;
            sItem_volC_004 = cM.Load<Model>("Models/sItem_volC_004");
            sItem_volC_004POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_004ROT = 0.0f;
            sItem_volC_005 = cM.Load<Model>("Models/sItem_volC_005");
            sItem_volC_005POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_005ROT = 0.0f;
            sItem_volC_006 = cM.Load<Model>("Models/sItem_volC_006");
            sItem_volC_006POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_006ROT = 0.0f;
            sItem_volC_007 = cM.Load<Model>("Models/sItem_volC_007");
            sItem_volC_007POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_007ROT = 0.0f;
            sItem_volC_008 = cM.Load<Model>("Models/sItem_volC_008");
            sItem_volC_008POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_008ROT = 0.0f;
            sItem_volC_009 = cM.Load<Model>("Models/sItem_volC_009");
            sItem_volC_009POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_009ROT = 0.0f;
            sItem_volC_010 = cM.Load<Model>("Models/sItem_volC_010");
            sItem_volC_010POS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volC_010ROT = 0.0f;

            sItem_volume = cM.Load<Model>("Models/sItem_volume");
            sItem_volumeShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // The volume row sits at Z 20918, 1080 units further along Z than the other models.
            sItem_volumeShadePOS = new Vector3(91648.0f, 60.0f, 20918.0f);
            sItem_volumePOS = new Vector3(91648.0f, 60.0f, 20918.0f);
            // (90/180)π = 0.5π ≈ 1.5708 rad, the folded quarter turn. The same value starts the
            // other two labels, and moveAllOptionsDown waits for it on exit.
            sItem_volumeROT = (90.0f / 180.0f) * (float)Math.PI;

            sItem_vibrationMax = cM.Load<Model>("Models/sItem_vibrationMax");
            sItem_vibrationMaxShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_vibrationMaxShadePOS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_vibrationMaxPOS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_vibrationMaxROT = (90.0f / 180.0f) * (float)Math.PI;
            sItem_vibrationMaxIsDown = false;

            sItem_volSfx = cM.Load<Model>("Models/sItem_volSfx");
            sItem_volSfxShade = cM.Load<Model>("Models/sItem_shadeBlack");
            sItem_volSfxShadePOS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volSfxPOS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volSfxROT = (90.0f / 180.0f) * (float)Math.PI;
            sItem_volSfxIsDown = false;

            cameraPOS = new Vector3(93776.2f, 1440.0f, 17155.0f);
            cameraLookAtPOS = new Vector3(91339.8f, -120.0f, 21526.6f);

            // Drawn as a 2D backdrop from the screen's top-left corner before any model.
            itemSelectionGround = cM.Load<Texture2D>("Textures/itemSelectionGround");
        }

        /// <summary>
        /// Advances one frame. In the interactive phase it refreshes input, drives rumble at the
        /// current strength, handles value changes and checks for cancel. In the exit phase it
        /// keeps rumble off and steps the fold-down until moveAllOptionsDown raises isExiting.
        /// </summary>
        public void Update()
        {
            if (!moveAllDown)
            {
                // Input is refreshed first so that every button test later in this frame,
                // including the ones in updateOptionSelected, sees the current state.
                controllerReaderMain.readFullController();
                controllerReaderMain.readDirectionalsAsButtons();
                // Rumble is set on every interactive frame with the current strength on both
                // motors; 0.4, for example, drives both at 40 percent. vibration changes after
                // this call, so a left or right press is felt from the next frame.
                GamePad.SetVibration(controllerReaderMain.playerIndex, vibration, vibration);
                updateOptionSelected();

                // Unfolds the volume row by 0.2 rad per frame. From 0.5π it takes eight frames and
                // ends at about -0.029, because moveOptionUp keeps stepping until the value drops
                // to or below 0. The outer test repeats the one inside moveOptionUp.
                if (sItem_volumeROT > 0.0f)
                {
                    moveOptionUp(ref sItem_volumeROT);
                }

                // Back or B starts the exit. The press is checked after updateOptionSelected, so a
                // value change made in the same frame is kept.
                if (controllerReaderMain.buttonBack == 1 || controllerReaderMain.buttonB == 1)
                {
                    moveAllDown = true;
                    soundBank.PlayCue("interface_cancel");
                }
            }
            else if (moveAllDown)
            {
                // Rumble is stopped on every exit frame so the pad stays quiet during the fold.
                // When the fold finishes, moveAllDown is false again, so a further Update call
                // would re-enter the interactive branch and restart rumble at the stored strength.
                GamePad.SetVibration(controllerReaderMain.playerIndex, 0, 0);
                moveAllOptionsDown();
            }
        }

        /// <summary>
        /// Restores the selection and the three label rotations. vibration, moveAllDown and
        /// isExiting are left as they are, so the chosen strength carries over.
        /// </summary>
        public void resetOptions()
        {
            // Back to row 1, the only row with behaviour.
            selectedOption = 1;

            // This value is overwritten on the next Update by the copy from sItem_vibrationMaxPOS.
            sItem_volControlsPOS = new Vector3(91648.0f, 60.0f, 20378.0f);

            sItem_volumeROT = (90.0f / 180.0f) * (float)Math.PI;
            sItem_vibrationMaxROT = (90.0f / 180.0f) * (float)Math.PI;
            sItem_volSfxROT = (90.0f / 180.0f) * (float)Math.PI;
        }

        /// <summary>
        /// Moves the selection down (left stick down, D-pad down or right bumper) or up (left stick
        /// up, D-pad up or left bumper), wrapping at the ends and playing the choosing cue on each
        /// move. With selectableOptionsMax at 1, down goes 1 to 2 and wraps to 1, and up goes 1 to
        /// 0 and wraps to 1, so the row never changes. The two directions are tested independently,
        /// so pressing both in one call applies both.
        /// </summary>
        void changeOption()
        {
            if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1)
            {
                soundBank.PlayCue("interface_choosing");
                // The cue plays before the wrap check, so it sounds even when the selection ends
                // where it started.
                selectedOption++;

                if (selectedOption > selectableOptionsMax)
                {
                    selectedOption = 1;
                }
            }
            if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1)
            {
                soundBank.PlayCue("interface_choosing");
                selectedOption--;

                if (selectedOption <= 0)
                {
                    selectedOption = selectableOptionsMax;
                }
            }
        }

        /// <summary>
        /// Applies the selected row's animation and value input. For row 1 it unfolds the vibration
        /// label, keeps the other label folded, pins the frame and segments to the label's
        /// translation, and nudges vibration by volumeMoveIncrement on left or right. Any other
        /// selectedOption value does nothing here.
        /// </summary>
        void updateOptionSelected()
        {
            if (selectedOption == 1)
            {
                // Called on every frame rather than once: each call steps 0.2 until its target is
                // reached and then does nothing, so the label turns in over about eight frames.
                moveOptionUp(ref sItem_vibrationMaxROT);
                moveOptionDown(ref sItem_volSfxROT);

                // Re-pointing the frame and all ten segments on every frame keeps them on the
                // vibration label's translation, even after resetOptions moves
                // sItem_volControlsPOS elsewhere.
                sItem_volControlsPOS = sItem_vibrationMaxPOS;
                sItem_volC_001POS = sItem_volC_002POS = sItem_volC_003POS =
                sItem_volC_004POS = sItem_volC_005POS = sItem_volC_006POS =
                sItem_volC_007POS = sItem_volC_008POS = sItem_volC_009POS =
                sItem_volC_010POS = sItem_vibrationMaxPOS;

                // Left wins if left and right are both pressed in one frame, because right is only
                // tested in the else branch. Example: 0.4 with one left press becomes 0.3, and
                // three bar segments show.
                if (controllerReaderMain.thumbLeftAsButtonLeft == 1 || controllerReaderMain.dPadAsButtonLeft == 1)
                {
                    vibration -= volumeMoveIncrement;
                    // Clamping right after each step keeps vibration in the 0 to 1 range that
                    // GamePad.SetVibration takes and that drawVolDisplay's bands cover.
                    checkVolLimits();
                }
                else if (controllerReaderMain.thumbLeftAsButtonRight == 1 || controllerReaderMain.dPadAsButtonRight == 1)
                {
                    vibration += volumeMoveIncrement;
                    checkVolLimits();
                }
            }
        }

        /// <summary>
        /// Clamps vibration to 0..1. Values at or below 0 become exactly 0 and values at or above 1
        /// become exactly 1; a left press at 0 gives -0.1, which becomes 0. It runs only after a
        /// left or right step, so a value stored into the public field from outside is not clamped
        /// until the next press.
        /// </summary>
        void checkVolLimits()
        {
            if (vibration <= 0)
            {
                vibration = 0.0f;
            }
            else if (vibration >= 1)
            {
                vibration = 1.0f;
            }
        }

        /// <summary>
        /// Turns a rotation toward 0 by rotationSpeed, stepping only while it is above 0, so it can
        /// finish slightly below 0. From 0.5π the steps run 1.371, 1.171 and so on down to 0.171,
        /// then stop at about -0.029. Values at or below 0 are left untouched.
        /// </summary>
        void moveOptionUp(ref float nodeUpROT)
        {
            if (nodeUpROT > 0.0f)
            {
                nodeUpROT -= rotationSpeed;
            }
        }

        /// <summary>
        /// Turns a rotation toward 0.5π by rotationSpeed, stepping only while it is below 0.5π, so
        /// the last step can pass 0.5π by up to 0.2. From about -0.029 it takes about eight calls
        /// to return. A value already at 0.5π, like the volSfx label's, does not move.
        /// </summary>
        void moveOptionDown(ref float nodeDownROT)
        {
            if (nodeDownROT < (0.5f * (float)Math.PI))
            {
                nodeDownROT += rotationSpeed;
            }
        }

        /// <summary>
        /// Folds both labels toward 0.5π once per exit frame and latches a flag for each one that
        /// has arrived. When both flags are set, it clears them and moveAllDown and raises
        /// isExiting, ending the exit phase. The volSfx label normally starts at 0.5π already, so
        /// its flag sets on the first call and the vibration label's eight or so steps set the
        /// pace.
        /// </summary>
        void moveAllOptionsDown()
        {
            moveOptionDown(ref sItem_vibrationMaxROT);
            moveOptionDown(ref sItem_volSfxROT);

            // Tests >= rather than equality because moveOptionDown can step past 0.5π. Once set, a
            // flag stays set until both are cleared below.
            if (sItem_vibrationMaxROT >= (0.5f * (float)Math.PI))
            {
                sItem_vibrationMaxIsDown = true;
            }
            if (sItem_volSfxROT >= (0.5f * (float)Math.PI))
            {
                sItem_volSfxIsDown = true;
            }

            // Both labels must be down before the exit is reported, so isExiting rises only after
            // the fold animation has finished.
            if (sItem_vibrationMaxIsDown && sItem_volSfxIsDown)
            {
                sItem_vibrationMaxIsDown = false;
                sItem_volSfxIsDown = false;
                moveAllDown = false;
                isExiting = true;
            }
        }

        /// <summary>
        /// Renders one frame: clears to white, computes the aspect ratio, draws the ground texture
        /// with SpriteBatch, then draws the 3D models with their own BasicEffect settings. The
        /// vibration label and its shade are drawn in both phases. The bar frame and segments are
        /// drawn only in the interactive phase, so they vanish as soon as Back or B is pressed
        /// while the label folds.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics)
        {
            // Clear with only a colour also clears the depth and stencil buffers, so models from
            // the previous frame cannot hide this frame's.
            graphics.GraphicsDevice.Clear(Color.White);
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Computed before any model is drawn because every draw method builds its projection
            // from this field. The float casts avoid integer division; 1280/720 as ints would give
            // 1.
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;


            volSpriteBatch.Begin();

            // Drawn at the texture's own pixel size from the top-left corner with no tint; it is
            // not scaled to the viewport.
            volSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);

            volSpriteBatch.End();


            //3d
            drawsItem_vibrationMaxShade(graphics);
            // The shade drawn just before this shares the label's translation. The shade stays
            // unrotated while the label turns with sItem_vibrationMaxROT.
            drawsItem_vibrationMax(graphics);

            if (!moveAllDown)
            {
                drawsVolControls(graphics);

                drawVolDisplay(graphics);
            }
            
        }

        /// <summary>
        /// For row 1, draws a bar of 0 to 10 segments, one per tenth of vibration. The bands are
        /// centred on the tenths, so a value slightly off an exact tenth after repeated 0.1 steps
        /// still shows the intended count. At or below 0.05 no segment is drawn; above 0.95 all ten
        /// are.
        /// </summary>
        void drawVolDisplay(GraphicsDeviceManager graphics)
        {
            if (selectedOption == 1)
            {
                // Each band below adds one segment over the band beneath it, so the count is
                // vibration × 10 rounded: 0.7 falls in 0.65 to 0.75 and draws 001 through 007.
                if (vibration > 0.95f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                    drawsItem_volC_003(graphics);
                    drawsItem_volC_004(graphics);
                    drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics);
                    drawsItem_volC_007(graphics);
                    drawsItem_volC_008(graphics);
                    drawsItem_volC_009(graphics);
                    drawsItem_volC_010(graphics);
                }
                else if (vibration > 0.85f && vibration <= 0.95f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                    drawsItem_volC_003(graphics);
                    drawsItem_volC_004(graphics);
                    drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics);
                    drawsItem_volC_007(graphics);
                    drawsItem_volC_008(graphics);
                    drawsItem_volC_009(graphics);
                }
                else if (vibration > 0.75f && vibration <= 0.85f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                    drawsItem_volC_003(graphics);
                    drawsItem_volC_004(graphics);
                    drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics);
                    drawsItem_volC_007(graphics);
                    drawsItem_volC_008(graphics);                 
                }
                else if (vibration > 0.65f && vibration <= 0.75f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                    drawsItem_volC_003(graphics);
                    drawsItem_volC_004(graphics);
                    drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics);
                    drawsItem_volC_007(graphics);
                }
                else if (vibration > 0.55f && vibration <= 0.65f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                    drawsItem_volC_003(graphics);
                    drawsItem_volC_004(graphics);
                    drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics);
                }
                else if (vibration > 0.45f && vibration <= 0.55f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                    drawsItem_volC_003(graphics);
                    drawsItem_volC_004(graphics);
                    drawsItem_volC_005(graphics);
                }
                else if (vibration > 0.35f && vibration <= 0.45f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                    drawsItem_volC_003(graphics);
                    drawsItem_volC_004(graphics);
                }
                else if (vibration > 0.25f && vibration <= 0.35f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                    drawsItem_volC_003(graphics);
                }
                else if (vibration > 0.15f && vibration <= 0.25f)
                {
                    drawsItem_volC_001(graphics);
                    drawsItem_volC_002(graphics);
                }
                else if (vibration > 0.05f && vibration <= 0.15f)
                {
                    // The lowest band: 0.1 shows one segment. Anything at or below 0.05, including
                    // 0, fails every test and draws none.
                    drawsItem_volC_001(graphics);
                }
            }
        }

        /// <summary>
        /// Draws the bar frame model. Like every model draw method here, it copies the absolute
        /// bone transforms into a new array, reconfigures every effect of every mesh, and then
        /// draws the mesh. The cast to BasicEffect throws InvalidCastException if a mesh part uses
        /// another effect type.
        /// </summary>
        void drawsVolControls(GraphicsDeviceManager graphics)
        {
            // Sized to the bone count so CopyAbsoluteBoneTransformsTo can fill one matrix per
            // bone; mesh.ParentBone.Index below indexes into it.
            Matrix[] transforms = new Matrix[sItem_volControls.Bones.Count];
            sItem_volControls.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volControls.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    // Opaque white material with no specular highlight, so the mesh shading comes
                    // only from ambient light and the two directional lights.
                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    // Ambient 0.3 grey keeps faces turned away from both lights visible.
                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    // Main light: white, pointing along (1, -1, -1), which normalises to about
                    // (0.577, -0.577, -0.577), that is downward and toward -Z.
                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    // Fill light: 0.5 grey, pointing exactly opposite the main light, so faces the
                    // main light misses still get some shading.
                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    // The matrices apply left to right: bone transform first, then rotation about
                    // X through the origin, then translation. Rotating before translating makes
                    // the model turn in place about its own origin instead of swinging around the
                    // world origin.
                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volControlsROT) * Matrix.CreateTranslation(sItem_volControlsPOS);

                    // View and projection are rebuilt for every effect from the fixed camera
                    // fields. The projection uses a 45 degree vertical field of view, this frame's
                    // aspectRatio, and clip planes at 1 and 500000.
                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                // Each mesh is drawn only after all of its effects are configured, because
                // ModelMesh.Draw renders every part with its own effect.
                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws segment 001 with the same lighting and camera setup as drawsVolControls; only the
        /// model, translation and rotation fields differ. It is shown when vibration is above 0.05.
        /// </summary>
        void drawsItem_volC_001(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_001.Bones.Count];
            sItem_volC_001.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_001.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    // Segment rotation is always 0. The fold-away hides the bar
                    // by not drawing it rather than by turning it.
                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_001ROT) * Matrix.CreateTranslation(sItem_volC_001POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 002, shown when vibration is above 0.15.
        /// </summary>
        void drawsItem_volC_002(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_002.Bones.Count];
            sItem_volC_002.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_002.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_002ROT) * Matrix.CreateTranslation(sItem_volC_002POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 003, shown when vibration is above 0.25.
        /// </summary>
        void drawsItem_volC_003(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_003.Bones.Count];
            sItem_volC_003.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_003.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_003ROT) * Matrix.CreateTranslation(sItem_volC_003POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 004, shown when vibration is above 0.35, which includes the
        /// starting value 0.4.
        /// </summary>
        void drawsItem_volC_004(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_004.Bones.Count];
            sItem_volC_004.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_004.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_004ROT) * Matrix.CreateTranslation(sItem_volC_004POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 005, shown when vibration is above 0.45.
        /// </summary>
        void drawsItem_volC_005(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_005.Bones.Count];
            sItem_volC_005.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_005.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_005ROT) * Matrix.CreateTranslation(sItem_volC_005POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 006, shown when vibration is above 0.55.
        /// </summary>
        void drawsItem_volC_006(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_006.Bones.Count];
            sItem_volC_006.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_006.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_006ROT) * Matrix.CreateTranslation(sItem_volC_006POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 007, shown when vibration is above 0.65.
        /// </summary>
        void drawsItem_volC_007(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_007.Bones.Count];
            sItem_volC_007.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_007.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_007ROT) * Matrix.CreateTranslation(sItem_volC_007POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 008, shown when vibration is above 0.75.
        /// </summary>
        void drawsItem_volC_008(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_008.Bones.Count];
            sItem_volC_008.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_008.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_008ROT) * Matrix.CreateTranslation(sItem_volC_008POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 009, shown when vibration is above 0.85.
        /// </summary>
        void drawsItem_volC_009(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_009.Bones.Count];
            sItem_volC_009.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_009.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_009ROT) * Matrix.CreateTranslation(sItem_volC_009POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Same routine for segment 010, shown only when vibration is above 0.95, that is at the
        /// clamped maximum of 1.
        /// </summary>
        void drawsItem_volC_010(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_010.Bones.Count];
            sItem_volC_010.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_010.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_010ROT) * Matrix.CreateTranslation(sItem_volC_010POS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the volume label with the label lighting: a main light straight along +Z and a 0.7
        /// grey light pointing straight down, in place of the diagonal pair the frame and segments
        /// use. Its rotation is sItem_volumeROT, which Update unfolds.
        /// </summary>
        void drawsItem_volume(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volume.Bones.Count];
            sItem_volume.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volume.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // (0, 0, 1) is already unit length, so Normalize leaves it unchanged.
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    // objGreyedOut makes this downward light 0.7 grey, brighter than the 0.5 fill
                    // the frame and segments use.
                    beffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volumeROT) * Matrix.CreateTranslation(sItem_volumePOS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Draws the black shading model at the volume row's translation, with the frame's diagonal
        /// lighting and a fixed zero rotation, so it stays still while the label turns.
        /// </summary>
        void drawsItem_volumeShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volumeShade.Bones.Count];
            sItem_volumeShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volumeShade.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    // CreateRotationX(0) is the identity, so the shade is placed by its bone
                    // transform and translation alone.
                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0.0f) * Matrix.CreateTranslation(sItem_volumeShadePOS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the vibration label with the label lighting. Its world matrix uses
        /// sItem_vibrationMaxROT, so this model visibly unfolds on entry and folds on exit.
        /// </summary>
        void drawsItem_vibrationMax(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_vibrationMax.Bones.Count];
            sItem_vibrationMax.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_vibrationMax.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));

                    beffect.LightingEnabled = true;

                    // As the rotation runs from 0.5π down to about -0.029 and back, the model
                    // turns a quarter turn about X in place at sItem_vibrationMaxPOS.
                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_vibrationMaxROT) * Matrix.CreateTranslation(sItem_vibrationMaxPOS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Shade under the vibration label, drawn first in Draw. It stays unrotated at the label's
        /// translation in both phases.
        /// </summary>
        void drawsItem_vibrationMaxShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_vibrationMaxShade.Bones.Count];
            sItem_vibrationMaxShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_vibrationMaxShade.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0.0f) * Matrix.CreateTranslation(sItem_vibrationMaxShadePOS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the second label with the label lighting and rotation sItem_volSfxROT. While row 1
        /// is selected, and during the exit, that rotation stays at 0.5π.
        /// </summary>
        void drawsItem_volSfx(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volSfx.Bones.Count];
            sItem_volSfx.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volSfx.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volSfxROT) * Matrix.CreateTranslation(sItem_volSfxPOS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Shading model for the second label, at the label's translation, unrotated, and lit with
        /// the frame's diagonal lights.
        /// </summary>
        void drawsItem_volSfxShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volSfxShade.Bones.Count];
            sItem_volSfxShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volSfxShade.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    BasicEffect beffect = (BasicEffect)effect;

                    beffect.Alpha = 1.0f;
                    beffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.SpecularColor = Vector3.Zero;
                    beffect.SpecularPower = 0.0f;

                    beffect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    beffect.DirectionalLight0.Enabled = true;
                    beffect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    beffect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));

                    beffect.DirectionalLight1.Enabled = true;
                    beffect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    beffect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    beffect.LightingEnabled = true;

                    beffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0.0f) * Matrix.CreateTranslation(sItem_volSfxShadePOS);

                    beffect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    beffect.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 500000.0f);

                }

                mesh.Draw();
            }
        }
    }
}
