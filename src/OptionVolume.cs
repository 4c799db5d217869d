/*
 * Runs a two-option volume menu, music and sound effects, where each option is a 3D model that
 * turns a quarter turn about X to show whether it is selected. The caller calls Update and then
 * Draw each frame. Update reads the shared ControlReader, moves the selection, changes the two
 * AudioCategory levels in 0.1 steps clamped to 0..1, and animates the option rotations. Draw
 * paints a background sprite, the shades and option models, and a bar of up to ten segment models
 * sized to the selected level. Back or B starts a closing sequence that turns both options down
 * and then sets isExiting, while music is kept quieter only as long as the sfx option is selected.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;

namespace Chalked
{
    /// <summary>
    /// All state lives in instance fields, and the constructor loads every model and texture.
    /// Update must run before Draw in a frame so that the positions and rotations Draw reads
    /// reflect this frame's input, and Draw must set aspectRatio before any draw helper runs.
    /// </summary>
    class OptionVolume
    {
        /// <summary>
        /// Viewport width over height, recomputed at the start of every Draw and read by every draw
        /// helper's projection; for example a 1280 by 720 viewport gives about 1.78. It stays 0
        /// until the first Draw.
        /// </summary>
        public float aspectRatio;
        /// <summary>
        /// Set to true by moveAllOptionsDown once both option models have fully turned down.
        /// Nothing in this class sets it back to false, including resetOptions.
        /// </summary>
        public bool isExiting;
        public int gameModeSelected;
        /// <summary>
        /// 1 selects music and 2 selects sfx; changeOption keeps it within 1..selectableOptionsMax
        /// by wrapping, and updateOptionSelected and drawVolDisplay branch on it.
        /// </summary>
        public int selectedOption;
        /// <summary>
        /// True from the frame Back or B is pressed until both option models reach PiOver2. While
        /// it is true, Update ignores the controller and Draw leaves out the marker and the volume
        /// bar.
        /// </summary>
        private bool moveAllDown;
        /// <summary>
        /// Upper bound of the wrap in changeOption; with 2, pressing down on option 2 returns to
        /// option 1, and pressing up on option 1 goes to option 2.
        /// </summary>
        private int selectableOptionsMax;
        /// <summary>
        /// Radians added or removed per Update by moveOptionUp and moveOptionDown, so a full
        /// quarter turn of about 1.5708 takes eight frames.
        /// </summary>
        private float rotationSpeed;

        /// <summary>
        /// Used as the diffuse color of the second directional light on the option models, so that
        /// light adds 0.7 of each channel where the marker and shades get 0.5 from theirs.
        /// </summary>
        Vector3 objGreyedOut;//darken the lighting on objects

        /// <summary>
        /// Input reader handed in by the caller. Update calls its two read methods each frame
        /// before any of its button fields are tested.
        /// </summary>
        ControlReader controllerReaderMain;

        private SpriteBatch volSpriteBatch; //sprite batches for spritefont 
        private SpriteFont volFont; //SpriteFonts draw text to the 3d environment
        /// <summary>
        /// Rewritten every frame by updateOptionSelected with the selected option's label and its
        /// stored level, for example Music Volume : 0.8 when music is at 0.8.
        /// </summary>
        private string volFontText;// Sprite Font Text, we can change it with variables
        
       

        /// <summary>
        /// Drawn first in each Draw at the top-left corner, so every 3D model is painted after it.
        /// </summary>
        private Texture2D itemSelectionGround;//with the sprite fonts, this is the BG for menu items
        private Vector2 volFontPOS;//2d pos for the 3d sprite fonts
        
        
        /// <summary>
        /// Every draw helper builds its view matrix from these two points with Vector3.Up, and
        /// nothing after the constructor changes them.
        /// </summary>
        private Vector3 cameraLookAtPOS;
        private Vector3 cameraPOS;


        /// <summary>
        /// Marker model that updateOptionSelected moves onto whichever option is selected each
        /// frame.
        /// </summary>
        private Model sItem_volControls;
        private Vector3 sItem_volControlsPOS;
        /// <summary>
        /// Stays 0, so the marker never turns.
        /// </summary>
        private float sItem_volControlsROT;

        //volume display
        private Model sItem_volC_001;
        /// <summary>
        /// All ten segment models share one translation, which is set together with the marker's,
        /// so any offset between segments can only come from each model's own geometry and bones.
        /// Segment n is drawn when the selected level is above n tenths minus 0.05.
        /// </summary>
        private Vector3 sItem_volC_001POS;
        /// <summary>
        /// Segment rotations are never changed after the constructor, so every segment keeps
        /// rotation 0.
        /// </summary>
        private float sItem_volC_001ROT;

        private Model sItem_volC_002;
        private Vector3 sItem_volC_002POS;
        private float sItem_volC_002ROT;

        private Model sItem_volC_003;
        private Vector3 sItem_volC_003POS;
        private float sItem_volC_003ROT;

        private Model sItem_volC_004;
        private Vector3 sItem_volC_004POS;
        private float sItem_volC_004ROT;

        private Model sItem_volC_005;
        private Vector3 sItem_volC_005POS;
        private float sItem_volC_005ROT;

        private Model sItem_volC_006;
        private Vector3 sItem_volC_006POS;
        private float sItem_volC_006ROT;

        private Model sItem_volC_007;
        private Vector3 sItem_volC_007POS;
        private float sItem_volC_007ROT;

        private Model sItem_volC_008;
        private Vector3 sItem_volC_008POS;
        private float sItem_volC_008ROT;

        private Model sItem_volC_009;
        private Vector3 sItem_volC_009POS;
        private float sItem_volC_009ROT;

        private Model sItem_volC_010;
        private Vector3 sItem_volC_010POS;
        /// <summary>
        /// The tenth segment is drawn only when the level is above 0.95, which after clamping means
        /// a level of about 1.0.
        /// </summary>
        private float sItem_volC_010ROT;

        //volume
        private Model sItem_volume;
        private Model sItem_volumeShade;
        /// <summary>
        /// Placed at z 20918, which is 540 beyond the music option, the same spacing that separates
        /// music from sfx.
        /// </summary>
        private Vector3 sItem_volumePOS;
        private Vector3 sItem_volumeShadePOS;
        /// <summary>
        /// Starts at PiOver2; Update lowers it by rotationSpeed each frame until it passes below 0,
        /// and resetOptions sets it back.
        /// </summary>
        private float sItem_volumeROT;
        
        //music volume
        private Model sItem_volMusic;
        /// <summary>
        /// All three shades load the same shade model asset and are placed at their option's
        /// position.
        /// </summary>
        private Model sItem_volMusicShade;
        private Vector3 sItem_volMusicPOS;
        private Vector3 sItem_volMusicShadePOS;
        /// <summary>
        /// PiOver2 when the music option is turned down and about 0 when it is selected.
        /// moveOptionUp stops at the first value at or below 0, so it can end slightly negative,
        /// for example near -0.03.
        /// </summary>
        private float sItem_volMusicROT;
        /// <summary>
        /// Latched by moveAllOptionsDown when the music rotation reaches PiOver2, and cleared again
        /// once both options are down; it is false at all other times.
        /// </summary>
        private bool sItem_volMusicIsDown;

        //sfx volume
        private Model sItem_volSfx;
        private Model sItem_volSfxShade;
        private Vector3 sItem_volSfxPOS;
        private Vector3 sItem_volSfxShadePOS;
        private float sItem_volSfxROT;
        /// <summary>
        /// Sfx counterpart of sItem_volMusicIsDown, latched and cleared the same way by
        /// moveAllOptionsDown.
        /// </summary>
        private bool sItem_volSfxIsDown;
        

        //Sounds
        private SoundBank soundBank;
        /// <summary>
        /// Music category whose level this class sets; while the sfx option is selected it is set
        /// to volume_music / 1.4 instead of volume_music.
        /// </summary>
        private AudioCategory acMusicVol;
        /// <summary>
        /// Sfx category, set only from volume_sfx through setVol and in the constructor.
        /// </summary>
        private AudioCategory acSfxVol;
        /// <summary>
        /// Stored music level kept in 0..1 by checkVolLimits. It is the value shown in the text and
        /// the one Update restores when leaving sfx, never the reduced level.
        /// </summary>
        private float volume_music;
        /// <summary>
        /// Stored sfx level, also kept in 0..1 by checkVolLimits.
        /// </summary>
        private float volume_sfx;
        /// <summary>
        /// Size of one left or right step; with 0.1, ten steps span the whole 0..1 range and match
        /// the ten bar segments.
        /// </summary>
        private float volumeMoveIncrement; 
        

        //Constuctor, map content to model, loade SpriteFonts
        public OptionVolume(ref SoundBank sBank, ref AudioCategory acMusic, ref AudioCategory acSfx, 
                ControlReader cRM, ContentManager cM, GraphicsDevice gD)
        {
            //2D Text for menus and Bceckground
            volFont = cM.Load<SpriteFont>("Arial");
            // A SpriteBatch tied to the passed GraphicsDevice, used only for the background sprite
            // in Draw.
            volSpriteBatch = new SpriteBatch(gD);
            volFontPOS = new Vector2(38.0f, 48.0f);

            controllerReaderMain = cRM;

            //Sounds and Volume
            soundBank = sBank;			
		   // Each new instance starts at music 0.8 and sfx 1.0, whatever levels the categories had
		   // before it was built.
		   volume_music = 0.8f;
		   volume_sfx = 1.0f;
		   volumeMoveIncrement = 0.1f;

		   acMusicVol = acMusic;
		   // Applied immediately so that the categories already match the stored values before the
		   // first Update.
		   acMusicVol.SetVolume(volume_music);
		   acSfxVol = acSfx;
		   acSfxVol.SetVolume(volume_sfx);


            volFontText = "OptionVolume : Select an option. ";
            
            // Two options with music selected first; Update therefore starts in the music branch,
            // turning music up and sfx down.
            selectableOptionsMax = 2;
            selectedOption = 1;
            gameModeSelected = 1;
            moveAllDown = false;
            isExiting = false;
            // A 0.7 grey that the option models use for their second light.
            objGreyedOut = new Vector3(0.7f, 0.7f, 0.7f);
            // At 0.2 per frame, a move from PiOver2 to just below 0 takes eight frames.
            rotationSpeed = 0.2f;

            sItem_volControls = cM.Load<Model>("Models/sItem_volControls");
            // The marker and all ten segments start at the music option's position, which matches
            // selectedOption 1.
            sItem_volControlsPOS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volControlsROT = 0.0f;

            sItem_volC_001 = cM.Load<Model>("Models/sItem_volC_001");
            // Segment models are placed at the same point as the marker and are then moved with it
            // each frame by updateOptionSelected.
            sItem_volC_001POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_001ROT = 0.0f;

            sItem_volC_002 = cM.Load<Model>("Models/sItem_volC_002");
            sItem_volC_002POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_002ROT = 0.0f;

            sItem_volC_003 = cM.Load<Model>("Models/sItem_volC_003");
            sItem_volC_003POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_003ROT = 0.0f;

            sItem_volC_004 = cM.Load<Model>("Models/sItem_volC_004");
            sItem_volC_004POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_004ROT = 0.0f;

            sItem_volC_005 = cM.Load<Model>("Models/sItem_volC_005");
            sItem_volC_005POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_005ROT = 0.0f;

            sItem_volC_006 = cM.Load<Model>("Models/sItem_volC_006");
            sItem_volC_006POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_006ROT = 0.0f;

            sItem_volC_007 = cM.Load<Model>("Models/sItem_volC_007");
            sItem_volC_007POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_007ROT = 0.0f;

            sItem_volC_008 = cM.Load<Model>("Models/sItem_volC_008");
            sItem_volC_008POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_008ROT = 0.0f;

            sItem_volC_009 = cM.Load<Model>("Models/sItem_volC_009");
            sItem_volC_009POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_009ROT = 0.0f;

            sItem_volC_010 = cM.Load<Model>("Models/sItem_volC_010");
            sItem_volC_010POS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volC_010ROT = 0.0f;

            //volume setup
            sItem_volume = cM.Load<Model>("Models/sItem_volume");
            sItem_volumeShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // The shade is placed at the same point as its option model; its draw helper uses
            // rotation 0, so the shade does not turn.
            sItem_volumeShadePOS = new Vector3(91648.0f, 60.0f, 20918.0f);
            sItem_volumePOS = new Vector3(91648.0f, 60.0f, 20918.0f);
            // Starts a quarter turn about X, which is the rotation that moveOptionDown stops at.
            sItem_volumeROT = (float)(Math.PI / 2.0f);

            //music setup
            sItem_volMusic = cM.Load<Model>("Models/sItem_volMusic");
            sItem_volMusicShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // Music option and its shade share z 20378, the same spot where the marker starts.
            sItem_volMusicShadePOS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volMusicPOS = new Vector3(91648.0f, 60.0f, 20378.0f);
            sItem_volMusicROT = (float)(Math.PI / 2.0f);
            // Starts false, so moveAllOptionsDown only latches it once the closing sequence has
            // run.
            sItem_volMusicIsDown = false;

            //sfx setup
            sItem_volSfx = cM.Load<Model>("Models/sItem_volSfx");
            sItem_volSfxShade = cM.Load<Model>("Models/sItem_shadeBlack");
            // The sfx option sits at z 19838, 540 short of the music option.
            sItem_volSfxShadePOS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volSfxPOS = new Vector3(91648.0f, 60.0f, 19838.0f);
            sItem_volSfxROT = (float)(Math.PI / 2.0f);
            // Starts false, like the music flag.
            sItem_volSfxIsDown = false;
      

            // The camera sits about 4100 units from the music option, well inside the 1 to 500000
            // depth range that every projection uses.
            cameraPOS = new Vector3(93776.2f, 1440.0f, 17155.0f);

            cameraLookAtPOS = new Vector3(91339.8f, -120.0f, 21526.6f);


            //2D
            //-------------------------------------
            itemSelectionGround = cM.Load<Texture2D>("Textures/itemSelectionGround");
            
        }


        //main Update for the menu
        //update the models and handle GUI and specifially mapping buttons to various controllers
        public void Update()
        {
            // While closing, input is ignored entirely and only the turn-down animation runs, so a
            // second Back press during the sequence has no effect.
            if (!moveAllDown)
            {
                // Both read calls come before changeOption and updateOptionSelected, which test
                // the reader's bumper, directional-as-button and thumbstick-as-button fields
                // afterwards in the same frame.
                controllerReaderMain.readFullController();
                controllerReaderMain.readDirectionalsAsButtons();
                // Snapshot of the option before this frame's input, used below to detect that the
                // sfx option has just been left.
                int optionShown = selectedOption;
                // changeOption runs before updateOptionSelected, so a new selection takes effect
                // in the same frame. For example, pressing down on music sets option 2, and the
                // sfx branch then lowers the music category at once.
                changeOption();
                updateOptionSelected();

                // Turns the volume model toward 0 by rotationSpeed per frame; once it is at or
                // below 0 the test fails and the value stops changing.
                if (sItem_volumeROT > 0.0f)
                {
                    moveOptionUp(ref sItem_volumeROT);
                }


                //press back, or B to cancel
                if (controllerReaderMain.buttonBack == 1 || controllerReaderMain.buttonB == 1)
                {
                    // From the next Update on only moveAllOptionsDown runs, while this frame still
                    // finishes the music restore check below.
                    moveAllDown = true;
                    // The cancel cue plays once, because moveAllDown blocks this branch on every
                    // later frame of the sequence.
                    soundBank.PlayCue("interface_cancel");
                }

                // Leaving the sfx option, for the music option or the way out, the music plays at
                // its own level again.
                if (optionShown == 2 && (selectedOption != 2 || moveAllDown))
                {
                    // Example: on sfx with music stored at 0.8, pressing down wraps to option 1,
                    // and the music branch never sets the category, so this line raises it back
                    // from about 0.57 to 0.8. It also runs when Back is pressed on sfx.
                    acMusicVol.SetVolume(volume_music);
                }
            }
            else if (moveAllDown)
            {
                // Runs every frame until moveAllOptionsDown clears moveAllDown and sets isExiting.
                moveAllOptionsDown();
            }
        }


        /// <summary>
        /// Resets the selection to music, moves the marker back to the music option, and puts all
        /// three option rotations at PiOver2. It leaves the volumes, the segment positions,
        /// isExiting and moveAllDown unchanged.
        /// </summary>
        public void resetOptions()
        {
           // The next Update's music branch then moves the segments to the music position and
           // starts turning music up.
           selectedOption = 1;
           sItem_volControlsPOS = new Vector3(91648.0f, 60.0f, 20378.0f);

           // All three options start turned down again, so the selected one animates up over the
           // next eight frames.
           sItem_volumeROT = (float)(Math.PI / 2.0f);
           sItem_volMusicROT = (float)(Math.PI / 2.0f);
           sItem_volSfxROT = (float)(Math.PI / 2.0f);
        }


        /// <summary>
        /// Reads one step of menu movement per frame: down, or the right bumper, adds one, and up,
        /// or the left bumper, subtracts one, wrapping inside 1..selectableOptionsMax and playing
        /// the choosing cue for each move.
        /// </summary>
        private void changeOption()
        {
           // Any of the three inputs counts as a single step. If down and up both arrive in one
           // frame, both blocks run, the cue plays twice and the option ends where it started; for
           // example 2 goes to 3, wraps to 1, then goes to 0 and wraps back to 2.
           if (controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1)
           {
			  soundBank.PlayCue("interface_choosing");
			  selectedOption++;
			  // For example, with 2 options, 2 plus 1 gives 3, which wraps to 1.
			  if (selectedOption > (selectableOptionsMax ))
			  {
				 selectedOption = 1;
			  }
           }


           if (controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1)
           {
			  soundBank.PlayCue("interface_choosing");
			  selectedOption--;
			  // At 1, up gives 0, which wraps to selectableOptionsMax, here 2.
			  if (selectedOption <=  0)
			  {
				 selectedOption = selectableOptionsMax;
			  }
            }
        }

        
        /// <summary>
        /// Applies the selected option every frame. It turns that option's model up and the other
        /// down, moves the marker and the bar onto it, writes the label, and handles left and right
        /// level steps. Left wins over right when both are held because of the else-if. Any other
        /// selectedOption value does nothing.
        /// </summary>
        private void updateOptionSelected()
        {
           if (selectedOption == 1)
           {                               
              // Both calls run every frame, but each stops once its rotation has reached its
              // limit, so the pair settles after about eight frames.
              moveOptionUp(ref sItem_volMusicROT);

              moveOptionDown(ref sItem_volSfxROT);
               
              // The label uses the stored level, not the reduced music level set in the sfx
              // branch.
              volFontText =  "\n\n Music Volume : " + volume_music;                   
              
              // The marker and all ten segments move together onto the selected option, so the bar
              // is always drawn at whichever option is active.
              sItem_volControlsPOS = sItem_volMusicPOS;
              sItem_volC_001POS = sItem_volC_002POS =  sItem_volC_003POS =  sItem_volC_004POS =  sItem_volC_005POS =  sItem_volC_006POS = sItem_volC_007POS = sItem_volC_008POS = sItem_volC_009POS =  sItem_volC_010POS  = sItem_volMusicPOS;

              

              // Every Update in which the reader reports left counts as one 0.1 step; for example
              // 0.8 becomes about 0.7, is clamped, and is pushed to the categories.
              if (controllerReaderMain.thumbLeftAsButtonLeft == 1 || controllerReaderMain.dPadAsButtonLeft == 1)
              {
                  volume_music = volume_music -volumeMoveIncrement;
                  // Clamping before setVol keeps SetVolume inside 0..1; for example 1.0 plus 0.1
                  // becomes 1.0, and 0.05 minus 0.1 becomes 0.
                  checkVolLimits();
                  setVol();
              }
              else if (controllerReaderMain.thumbLeftAsButtonRight == 1 || controllerReaderMain.dPadAsButtonRight == 1)
              {
                  // Stepping up from 0.8 twice gives about 1.0; a third step gives about 1.1,
                  // which checkVolLimits brings back to 1.0.
                  volume_music = volume_music + volumeMoveIncrement;
                  checkVolLimits();
                  setVol();
              }
           }// end selected Option == 1

           else if (selectedOption == 2)
           {
               
               // While the sfx option is selected the music category plays at volume_music / 1.4,
               // so 0.8 plays at about 0.57; the stored value stays at 0.8, and Update plays it at
               // that again once the sfx option is left.
               acMusicVol.SetVolume(volume_music / 1.4f);
              // This mirrors the music branch: music turns down and sfx turns up over the next
              // eight frames.
              moveOptionDown(ref sItem_volMusicROT);

              moveOptionUp(ref sItem_volSfxROT);

              // The label shows the stored sfx level, for example 1 at the starting level.
              volFontText = "\n\n Sfx Volume : " + volume_sfx;
               
                        
              // Marker and segments move onto the sfx option, 540 units from the music option
              // along z.
              sItem_volControlsPOS = sItem_volSfxPOS;
              sItem_volC_001POS = sItem_volC_002POS =  sItem_volC_003POS =  sItem_volC_004POS =  sItem_volC_005POS =  sItem_volC_006POS = sItem_volC_007POS = sItem_volC_008POS = sItem_volC_009POS =  sItem_volC_010POS  = sItem_volSfxPOS;

                            
              
              // The same step rules as music apply to volume_sfx: one 0.1 step per reported frame,
              // then clamping and applying.
              if (controllerReaderMain.thumbLeftAsButtonLeft == 1 || controllerReaderMain.dPadAsButtonLeft == 1)
              {
                  volume_sfx = volume_sfx -volumeMoveIncrement;
                  // The speech_out cue plays on every sfx step before clamping, so it sounds even
                  // when sfx is already at 0 or 1 and the step changes nothing.
                  soundBank.PlayCue("speech_out");
                  checkVolLimits();
                  // setVol also sets music back to volume_music, so on a frame with an sfx step
                  // the music category stays at its full stored level until the next Update's sfx
                  // branch lowers it again.
                  setVol();
              }
              else if (controllerReaderMain.thumbLeftAsButtonRight == 1 || controllerReaderMain.dPadAsButtonRight == 1)
              {
                  volume_sfx = volume_sfx + volumeMoveIncrement;
                  soundBank.PlayCue("speech_out");
                  checkVolLimits();
                  setVol();
              }
           }//end selected Option == 2
        }



        /// <summary>
        /// Clamps both levels to 0..1, whichever one changed; values already inside the range are
        /// left as they are.
        /// </summary>
        private void checkVolLimits()
        {
            // A level that drifts a little below zero after repeated 0.1 steps is set to exactly 0
            // here.
            if (volume_music < 0.0f)
            {
                volume_music = 0.0f;
            }
            else if (volume_music > 1.0f)
            {
                volume_music = 1.0f;
            }


            if (volume_sfx < 0.00f)
            {
                volume_sfx = 0.0f;
            }
            else if (volume_sfx > 1.0f)
            {
                volume_sfx = 1.0f;
            }

        }

        /// <summary>
        /// Pushes both stored levels to their categories; both callers clamp first, so SetVolume
        /// always receives values in 0..1.
        /// </summary>
        private void setVol()
        {
            // This overrides any reduced music level set earlier in the same frame.
            acMusicVol.SetVolume(volume_music);
            acSfxVol.SetVolume(volume_sfx);
        }


        //support methods for animating the GUI
        //These methods work on the ROTATION at opposite points around the opening circle
        private void moveOptionUp(ref float nodeUpROT)
        {
            // Steps down only while the value is still above 0, so it stops at the first value at
            // or below 0. From PiOver2 that takes eight steps and ends near -0.03.
            if (nodeUpROT > 0.0f)
            {
                nodeUpROT = nodeUpROT - rotationSpeed;
            }
        }

        //support methods for animating the GUI
        //These methods work on the ROTATION at opposite points around the opening circle
        private void moveOptionDown(ref float nodeDownROT)
        {
            // Stops at the first value at or above PiOver2, which can overshoot by up to 0.2 when
            // the start is not a whole number of steps below it. For example, from 0.1 it goes
            // 0.3, 0.5 and on to 1.5, then 1.7, and stops.
            if (nodeDownROT < MathHelper.PiOver2)
            {
                nodeDownROT = nodeDownROT + rotationSpeed;
            }
        }

        /// <summary>
        /// Runs once per Update while moveAllDown is set. The two IsDown flags latch separately
        /// because the two options can start from different rotations and reach PiOver2 on
        /// different frames; for example the selected one may still be near 0 while the other is
        /// already down.
        /// </summary>
        private void moveAllOptionsDown()
        {
             moveOptionDown(ref sItem_volMusicROT);

             moveOptionDown(ref sItem_volSfxROT);


             // At or above, not equal, because moveOptionDown can stop past PiOver2.
             if (sItem_volMusicROT >= MathHelper.PiOver2)
             {
                 sItem_volMusicIsDown = true;
             }

             if (sItem_volSfxROT >= MathHelper.PiOver2)
             {
                sItem_volSfxIsDown  = true;
             }

             // Clearing both flags and moveAllDown here lets a later Back press start the sequence
             // afresh, while isExiting stays set for whoever reads it.
             if (sItem_volMusicIsDown && sItem_volSfxIsDown)
             {
                 sItem_volMusicIsDown = false;
                 sItem_volSfxIsDown = false;
                 moveAllDown = false;
                 isExiting = true;
             }

        }



        //main draw function for the menu screen, it handles Screen setup, 3D drawing and 2D sprite drawing
        public void Draw(GraphicsDeviceManager graphics)
        {
           //clear the screen first!!
            graphics.GraphicsDevice.Clear(Color.White);
            // Depth testing is set to the default before any drawing in this method.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // This must be set before the helpers below, which read it for their projection.
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;


            //2D sprite we draw first.
            volSpriteBatch.Begin();
            // Drawn at full size at the origin with no tint, under everything that follows.
            volSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);
            volSpriteBatch.End();
            
            // Shades are drawn first and the option models after them, with each shade sharing its
            // option's position.
            drawsItem_volMusicShade(graphics);
            drawsItem_volSfxShade(graphics);
            
            drawsItem_volMusic(graphics);
            drawsItem_volSfx(graphics);

            //3D Models and GUI
            if (!moveAllDown)
            {
                
                // The marker and the bar are left out while the menu is closing, so during the
                // exit only the background, shades and option models are drawn.
                drawsVolControls( graphics);
                drawVolDisplay(graphics);
            }
            
        }

        
        /// <summary>
        /// Draws the first n segments for the selected option's level, using bands centered on each
        /// multiple of 0.1; for example, music at 0.8 falls in (0.75, 0.85] and draws segments 1 to
        /// 8. Each band returns once its segments are drawn.
        /// </summary>
        private void drawVolDisplay(GraphicsDeviceManager graphics)
        {
            // Music uses volume_music, and option 2 below uses volume_sfx. Any other
            // selectedOption value draws no bar.
            if (selectedOption == 1)
            {
                // Each band reaches half a step to either side of its tenth, so a level slightly
                // off after repeated 0.1 steps still draws the intended count.
                if (volume_music > 0.95f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics); drawsItem_volC_007(graphics); drawsItem_volC_008(graphics); drawsItem_volC_009(graphics); drawsItem_volC_010(graphics);
                    return;
                }
                else if (volume_music > 0.85f && volume_music <= 0.95f)
                {
                    // Levels in (0.85, 0.95], such as about 0.9, draw nine segments.
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics); drawsItem_volC_007(graphics); drawsItem_volC_008(graphics); drawsItem_volC_009(graphics);
                    return;
                }
                else if (volume_music > 0.75f && volume_music <= 0.85f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics); drawsItem_volC_007(graphics); drawsItem_volC_008(graphics);
                    return;
                }
                else if (volume_music > 0.65f && volume_music <= 0.75f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics); drawsItem_volC_007(graphics);
                    return;
                }
                else if (volume_music > 0.55f && volume_music <= 0.65f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics);
                    return;
                }
                else if (volume_music > 0.45f && volume_music <= 0.55f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    return;
                }
                else if (volume_music > 0.35f && volume_music <= 0.45f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics);
                    return;
                }
                else if (volume_music > 0.25f && volume_music <= 0.35f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics);
                    return;
                }
                else if (volume_music > 0.15f && volume_music <= 0.25f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics);
                    return;
                }
                else if (volume_music > 0.05f && volume_music <= 0.15f)
                {
                    // Levels in (0.05, 0.15] draw one segment. A level of 0.05 or less, including
                    // 0, matches no band and draws none.
                    drawsItem_volC_001(graphics);
                    return;
                }              
            }//option 1
            else if (selectedOption == 2)
            {
                // The sfx bands match the music bands exactly, so the same level draws the same
                // number of segments for either option.
                if (volume_sfx > 0.95f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics); drawsItem_volC_007(graphics); drawsItem_volC_008(graphics); drawsItem_volC_009(graphics); drawsItem_volC_010(graphics);
                    return;
                }
                else if (volume_sfx > 0.85f && volume_sfx <= 0.95f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics); drawsItem_volC_007(graphics); drawsItem_volC_008(graphics); drawsItem_volC_009(graphics);
                    return;
                }
                else if (volume_sfx > 0.75f && volume_sfx <= 0.85f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics); drawsItem_volC_007(graphics); drawsItem_volC_008(graphics);
                    return;
                }
                else if (volume_sfx > 0.65f && volume_sfx <= 0.75f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics); drawsItem_volC_007(graphics);
                    return;
                }
                else if (volume_sfx > 0.55f && volume_sfx <= 0.65f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    drawsItem_volC_006(graphics);
                    return;
                }
                else if (volume_sfx > 0.45f && volume_sfx <= 0.55f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics); drawsItem_volC_005(graphics);
                    return;
                }
                else if (volume_sfx > 0.35f && volume_sfx <= 0.45f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics); drawsItem_volC_004(graphics);
                    return;
                }
                else if (volume_sfx > 0.25f && volume_sfx <= 0.35f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics); drawsItem_volC_003(graphics);
                    return;
                }
                else if (volume_sfx > 0.15f && volume_sfx <= 0.25f)
                {
                    drawsItem_volC_001(graphics); drawsItem_volC_002(graphics);
                    return;
                }
                else if (volume_sfx > 0.05f && volume_sfx <= 0.15f)
                {
                    // As with music, an sfx level of 0.05 or less draws no segment.
                    drawsItem_volC_001(graphics);
                    return;
                }  
            }//else option 2
        }//end drawVolDisplay

        /// <summary>
        /// Draws the marker with 0.3 ambient light and two opposed directional lights, one white
        /// and one at 0.5. The world matrix is the bone transform, then a rotation about X, then
        /// the translation, so the model turns about its own origin before it is placed.
        /// </summary>
        private void drawsVolControls(GraphicsDeviceManager graphics)
        {
            // CopyAbsoluteBoneTransformsTo fills one matrix per bone, so the array is sized by
            // Bones.Count, and each mesh then uses its parent bone's entry.
            Matrix[] transforms = new Matrix[sItem_volControls.Bones.Count];
            sItem_volControls.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volControls.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // Each BasicEffect is fully reset on every draw, so no setting from a previous
                    // frame or another helper carries over.
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // Light direction (1, -1, -1) is normalized to unit length, about 0.577 on
                    // each axis.
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;
            
                    // Order matters: rotation is applied before translation, so ROT spins the
                    // model in place; the other order would swing it around the world origin.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volControlsROT)  *  Matrix.CreateTranslation(sItem_volControlsPOS);
                    // View and projection are rebuilt for each effect of each mesh, and they
                    // depend only on the camera fields and aspectRatio.
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    // 45 degree vertical field of view, near plane 1 and far plane 500000; the
                    // items sit about 4100 units from the camera.
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                // Draws with the effects just configured, so the settings above must come first.
                mesh.Draw();
            }
        }


        /// <summary>
        /// Draws segment 1 with the same lighting and transform order as the marker. The nine
        /// helpers after it differ only in the model, rotation and position fields they read.
        /// </summary>
        private void drawsItem_volC_001(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_001.Bones.Count];
            sItem_volC_001.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_001.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    // sItem_volC_001POS is the selected option's position, copied in by
                    // updateOptionSelected each frame.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_001ROT) * Matrix.CreateTranslation(sItem_volC_001POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 2 is drawn when the selected level is above 0.15.
        /// </summary>
        private void drawsItem_volC_002(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_002.Bones.Count];
            sItem_volC_002.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_002.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_002ROT) * Matrix.CreateTranslation(sItem_volC_002POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 3 is drawn when the selected level is above 0.25.
        /// </summary>
        private void drawsItem_volC_003(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_003.Bones.Count];
            sItem_volC_003.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_003.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_003ROT) * Matrix.CreateTranslation(sItem_volC_003POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 4 is drawn when the selected level is above 0.35.
        /// </summary>
        private void drawsItem_volC_004(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_004.Bones.Count];
            sItem_volC_004.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_004.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_004ROT) * Matrix.CreateTranslation(sItem_volC_004POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 5 is drawn when the selected level is above 0.45.
        /// </summary>
        private void drawsItem_volC_005(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_005.Bones.Count];
            sItem_volC_005.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_005.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_005ROT) * Matrix.CreateTranslation(sItem_volC_005POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 6 is drawn when the selected level is above 0.55.
        /// </summary>
        private void drawsItem_volC_006(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_006.Bones.Count];
            sItem_volC_006.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_006.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_006ROT) * Matrix.CreateTranslation(sItem_volC_006POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 7 is drawn when the selected level is above 0.65.
        /// </summary>
        private void drawsItem_volC_007(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_007.Bones.Count];
            sItem_volC_007.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_007.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_007ROT) * Matrix.CreateTranslation(sItem_volC_007POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 8 is drawn when the selected level is above 0.75, which includes the starting
        /// music level of 0.8.
        /// </summary>
        private void drawsItem_volC_008(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_008.Bones.Count];
            sItem_volC_008.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_008.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_008ROT) * Matrix.CreateTranslation(sItem_volC_008POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 9 is drawn when the selected level is above 0.85.
        /// </summary>
        private void drawsItem_volC_009(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_009.Bones.Count];
            sItem_volC_009.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_009.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_009ROT) * Matrix.CreateTranslation(sItem_volC_009POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Segment 10 is drawn only when the selected level is above 0.95.
        /// </summary>
        private void drawsItem_volC_010(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volC_010.Bones.Count];
            sItem_volC_010.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volC_010.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));

                    effect.LightingEnabled = true;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volC_010ROT) * Matrix.CreateTranslation(sItem_volC_010POS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }
        /// <summary>
        /// Lights the volume model like the option models rather than like the marker: light 0
        /// points along +Z in white, and light 1 points straight down in the objGreyedOut grey.
        /// </summary>
        private void drawsItem_volume(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volume.Bones.Count];
            sItem_volume.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volume.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // Light 0 comes from along +Z here, where the marker's light 0 uses (1, -1,
                    // -1).
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    // Light 1 points straight down at 0.7 grey, where the marker's light 1 points
                    // up and back at 0.5.
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    // sItem_volumeROT is the value Update turns toward 0 each frame.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volumeROT)  *  Matrix.CreateTranslation(sItem_volumePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Shade helpers use the same lighting as the marker and pass rotation 0, so each shade
        /// stays fixed while its option model turns at the same position.
        /// </summary>
        private void drawsItem_volumeShade( GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volumeShade.Bones.Count];
            sItem_volumeShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volumeShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));
                    effect.LightingEnabled = true;

                    // CreateRotationX(0) is the identity matrix, so the world matrix is just the
                    // bone transform and the translation.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0.0f) *  Matrix.CreateTranslation(sItem_volumeShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the music option with the option-model lighting: white light along +Z and a grey
        /// light from above.
        /// </summary>
        private void drawsItem_volMusic(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volMusic.Bones.Count];
            sItem_volMusic.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volMusic.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    // sItem_volMusicROT is the value animated by moveOptionUp and moveOptionDown.
                    // At PiOver2 the model is turned a quarter turn about X from its pose at 0.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volMusicROT)  *  Matrix.CreateTranslation(sItem_volMusicPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the music shade, fixed at the music option's position.
        /// </summary>
        private void drawsItem_volMusicShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volMusicShade.Bones.Count];
            sItem_volMusicShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volMusicShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));
                    effect.LightingEnabled = true;

                    // With zero rotation the shade keeps its model pose while the music option
                    // turns in place.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0.0f) *  Matrix.CreateTranslation(sItem_volMusicShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }
        
        /// <summary>
        /// Draws the sfx option with the same lighting as the music option.
        /// </summary>
        private void drawsItem_volSfx(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volSfx.Bones.Count];
            sItem_volSfx.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volSfx.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = objGreyedOut;
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.0f, -1.0f, 0.0f));
                    effect.LightingEnabled = true;

                    // sItem_volSfxROT turns up when sfx is selected and down when music is
                    // selected or the menu is closing.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(sItem_volSfxROT)  *  Matrix.CreateTranslation(sItem_volSfxPOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the sfx shade, fixed at the sfx option's position.
        /// </summary>
        private void drawsItem_volSfxShade(GraphicsDeviceManager graphics)
        {
            Matrix[] transforms = new Matrix[sItem_volSfxShade.Bones.Count];
            sItem_volSfxShade.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in sItem_volSfxShade.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = 1f;
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.SpecularColor = new Vector3(0f, 0f, 0f);
                    effect.SpecularPower = 0f;
                    effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1.0f, -1.0f, -1.0f));
                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1.0f, 1.0f, 1.0f));
                    effect.LightingEnabled = true;

                    // Rotation 0 keeps this shade still, like the other shades.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationX(0.0f) *  Matrix.CreateTranslation(sItem_volSfxShadePOS);
                    effect.View = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
                    effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 500000.0f);
                }

                mesh.Draw();
            }
        }
    }
}
