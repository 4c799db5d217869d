/*
 * Runs a two-choice screen where the player picks between two control modes shown as 3D tiles,
 * views a sliding image of the chosen mode's controls, or backs out. Update reads the controller
 * each frame and moves selectedOption. It also turns the chosen tile's X rotation toward 0 while
 * the other returns to 90 degrees. Draw renders the background, the shadows and the tiles, and
 * eases the controls image upward; DrawControlsOverlay then draws that image on top. Backing out
 * sets moveAllDown, which lowers both tiles before setting isExiting for the caller to read.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace Chalked
{
	class OptionControls
	{

		/// <summary>
		/// Divisor for the image slide-up in Draw: each frame Y loses a sixth of its value, so from
		/// 610 it goes to about 508, then 424, easing in until it is within 2 pixels and snaps to
		/// 0.
		/// </summary>
		private float slideDownInc = 6f;

		public float aspectRatio;
		public bool isExiting;

		/// <summary>
		/// Set when the player backs out; while true, Update ignores input and only runs
		/// moveAllOptionsDown until both tiles are lowered.
		/// </summary>
		private bool moveAllDown;

		public int gameModeSelected;
		/// <summary>
		/// 1-based index of the highlighted tile: 1 means sItem_norm and controls_NM, 2 means
		/// sItem_rev and controls_RM; changeOption wraps it within 1..selectableOptionsMax.
		/// </summary>
		public int selectedOption;
		private int selectableOptionsMax;
		/// <summary>
		/// Radians added or removed per Update call; a tile swings between 90 degrees (about 1.571)
		/// and 0 in about eight steps.
		/// </summary>
		private float rotationSpeed;

		/// <summary>
		/// Grey colour used as the second, downward light on both tiles.
		/// </summary>
		private Vector3 objGreyedOut;

		private ControlReader controllerReaderMain;

		private SpriteBatch volSpriteBatch;
		private SpriteFont volFont;

		private Texture2D itemSelectionGround;

		private Vector2 volFontPOS;

		private Vector3 cameraLookAtPOS;
		private Vector3 cameraPOS;

		public bool showingControlsImg;
		public bool rollingDownControlsImg;
		/// <summary>
		/// Top-left of the controls image; Y 610 is its hidden starting spot and 0 is fully shown.
		/// </summary>
		private Vector2 frameToMoveDownPOS;
		private Texture2D controls_NM;
		private Texture2D controls_RM;

		private Model sItem_norm;
		private Model sItem_normShade;
		private Vector3 sItem_normPOS;
		private Vector3 sItem_normShadePOS;
		private float sItem_normROT;
		private bool sItem_normIsDown;

		private Model sItem_rev;
		private Model sItem_revShade;
		private Vector3 sItem_revPOS;
		private Vector3 sItem_revShadePOS;
		private float sItem_revROT;
		private bool sItem_revIsDown;

		private SoundBank soundBank;

		//init
		public OptionControls( ref SoundBank sBank, ControlReader cRM, ContentManager cM, GraphicsDevice gD )
		{
			// Loads every asset up front and starts both tiles at 90 degrees, so the tile for
			// selectedOption 1 rises during the first Updates. Both shade fields load the same
			// asset name, and ContentManager returns its cached instance for a repeated name, so
			// they hold one Model; this works because each draw method sets every effect value
			// before drawing.
			volFont = cM.Load<SpriteFont>( "Arial" );
			volSpriteBatch = new SpriteBatch( gD );
			volFontPOS = new Vector2( 38f, 48f );

			controllerReaderMain = cRM;
			soundBank = sBank;

			selectableOptionsMax = 2;
			selectedOption = 1;

			gameModeSelected = 1;

			moveAllDown = false;
			isExiting = false;

			objGreyedOut = new Vector3( 0.7f, 0.7f, 0.7f );

			rotationSpeed = 0.2f;

			showingControlsImg = false;
			rollingDownControlsImg = false;
			frameToMoveDownPOS = new Vector2( 0f, 610f );
			controls_NM = cM.Load<Texture2D>( "Textures/controls_NM" );
			controls_RM = cM.Load<Texture2D>( "Textures/controls_RM" );

			sItem_norm = cM.Load<Model>( "Models/sItem_norm" );
			sItem_normShade = cM.Load<Model>( "Models/sItem_shadeBlack" );
			// The shadow sits at the same spot as its tile but is drawn with no rotation, so it
			// stays flat while the tile tilts.
			sItem_normShadePOS = new Vector3( 91648f, 60f, 19838f ); 
			sItem_normPOS = new Vector3( 91648f, 60f, 19838f );
			sItem_normROT = ( 90f * (float)Math.PI ) / 180f;
			sItem_normIsDown = false;

			sItem_rev = cM.Load<Model>( "Models/sItem_rev" );
			sItem_revShade = cM.Load<Model>( "Models/sItem_shadeBlack" );
			sItem_revShadePOS = new Vector3( 91648f, 60f, 19298f );
			sItem_revPOS = new Vector3( 91648f, 60f, 19298f );
			sItem_revROT = ( 90f * (float)Math.PI ) / 180f;
			sItem_revIsDown = false;


			// Camera and target share the large coordinate range of the tiles; the 500000 far
			// plane in the draw methods covers these distances.
			cameraPOS = new Vector3( 93776.20f, 1440f, 17155f );
			cameraLookAtPOS = new Vector3( 91339.8f, -120f, 21526.6f );
			
			itemSelectionGround = cM.Load<Texture2D>( "Textures/itemSelectionGround" );
		}
		
		//updating
		public void Update()
		{
			//if player doesn't 'back' out to main menu...
			if ( !moveAllDown )
			{
				//get controller input
				controllerReaderMain.readFullController();
				//read dpad as buttons
				controllerReaderMain.readDirectionalsAsButtons();

				// Input is read first every frame, then split: with the image hidden the player
				// moves and picks; with it shown, only Back or B is handled, which starts the
				// roll-down.
				if( !showingControlsImg )
				{
					// Selection changes before rotation, so the tiles start turning on the same
					// frame the choice changes.
					changeOption();
					updateOptionSelected();

					if ( controllerReaderMain.buttonStart == 1 || controllerReaderMain.buttonA == 1 )
					{
						showingControlsImg = true;
						soundBank.PlayCue("interface_cancel");
					}

					// Checked after the Start/A test on the same frame, so pressing both sets both
					// flags.
					if ( ( controllerReaderMain.buttonBack == 1 || controllerReaderMain.buttonB == 1 ) )
					{
						moveAllDown = true;
						soundBank.PlayCue("interface_cancel");
					}
				}
				else if( showingControlsImg )
				{
					if( !rollingDownControlsImg )
					{
						if ( ( controllerReaderMain.buttonBack == 1 || controllerReaderMain.buttonB == 1 ) )
						{
							rollingDownControlsImg = true;
							soundBank.PlayCue("interface_cancel");
						}
					}
					else if ( rollingDownControlsImg )
					{
						// Roll-down moves 28 pixels per Update: from 0 it passes 600 after 22
						// steps (616), and the next Update hides the image, leaving Y there as the
						// next start point.
						if ( frameToMoveDownPOS.Y < 600f )
						{
							frameToMoveDownPOS.Y += 28f;
						}
						else
						{
							rollingDownControlsImg = false;
							showingControlsImg = false;
						}
					}
				}
			}
			else if ( moveAllDown )
			{
				// The exit animation replaces input handling until isExiting is set.
				moveAllOptionsDown();
			}
			
		}

		//reset
		public void resetOptions()
		{
			// Puts selection, image position and tile angles back to their starting values;
			// moveAllDown, isExiting, rollingDownControlsImg and the IsDown flags keep their
			// current values.
			selectedOption = 1;
			showingControlsImg = false;
			frameToMoveDownPOS = new Vector2( 0f, 610f );
			sItem_normROT = ( 90f * (float)Math.PI ) / 180f;
			sItem_revROT = ( 90f * (float)Math.PI ) / 180f;
		}

		//controller input
		private void changeOption()
		{
			// Down on stick or d-pad, or the right bumper, moves to the next tile; past
			// selectableOptionsMax it wraps to 1, so with two options pressing down on 2 gives 1.
			if ( controllerReaderMain.thumbLeftAsButtonDown == 1 || controllerReaderMain.dPadAsButtonDown == 1 || controllerReaderMain.buttonBumperRight == 1 )
			{
				soundBank.PlayCue("interface_choosing");
				selectedOption++;
				if ( selectedOption > selectableOptionsMax )
				{
					selectedOption = 1;
				}
			}
			// Up goes the other way: 1 minus 1 is 0, which wraps to 2. Both tests run, so up and
			// down in one frame cancel out while each plays the cue.
			if ( controllerReaderMain.thumbLeftAsButtonUp == 1 || controllerReaderMain.dPadAsButtonUp == 1 || controllerReaderMain.buttonBumperLeft == 1 )
			{
				soundBank.PlayCue("interface_choosing");
				selectedOption--;
				if (selectedOption <= 0)
				{
					selectedOption = selectableOptionsMax;
				}
			}
		}

		//update selection
		private void updateOptionSelected()
		{
			// Called every Update, not only on change, so the selected tile keeps rising and the
			// other keeps falling one step per frame until each reaches its limit.
			if ( selectedOption == 1 )
			{
				moveOptionUp( ref sItem_normROT ); 
				moveOptionDown( ref sItem_revROT );
				
			}
			else if( selectedOption == 2 )
			{
				moveOptionDown( ref sItem_normROT );
				moveOptionUp( ref sItem_revROT );
				
			}
		}
		
		private void moveOptionUp( ref float nodeUpROT )
		{
			// Stops only once the angle is at or below zero: from 1.571, eight steps give about
			// -0.029, where it stays.
			if (nodeUpROT > 0f)
			{
				nodeUpROT = nodeUpROT - rotationSpeed;
			}
		}
		private void moveOptionDown(ref float nodeDownROT)
		{
			// Keeps adding until the angle reaches 90 degrees; the last step can land slightly
			// over the limit.
			if (nodeDownROT < (90f * (float)Math.PI) / 180f)
			{
				nodeDownROT = nodeDownROT + rotationSpeed;
			}
		}

		private void moveAllOptionsDown()
		{
			// Both tiles keep turning each frame; each IsDown flag latches once its angle is at or
			// past 90 degrees, and only when both are set are the flags cleared and isExiting
			// raised.
			moveOptionDown( ref sItem_normROT );
			moveOptionDown( ref sItem_revROT );

			if ( sItem_normROT >= ( 90f * (float)Math.PI ) / 180f )
			{
				sItem_normIsDown = true;
			}
			if ( sItem_revROT >= ( 90f * (float)Math.PI ) / 180f )
			{
				sItem_revIsDown = true;
			}

			if ( sItem_normIsDown && sItem_revIsDown )
			{
				sItem_normIsDown = false;
				sItem_revIsDown = false;
				moveAllDown = false;
				isExiting = true;
			}
		}

		//draw gameoption 
		public void Draw( GraphicsDeviceManager graphics )
		{
			graphics.GraphicsDevice.Clear(Color.White);
			graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
			// The float cast makes the division real: 1280 by 720 gives about 1.78 instead of
			// integer 1. The draw methods read this field for their projection, so it must be set
			// before they run.
			aspectRatio = graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

			volSpriteBatch.Begin();
			// The background is drawn first as a 2D sprite at the top-left, then the 3D models
			// over it.
			volSpriteBatch.Draw(itemSelectionGround, Vector2.Zero, Color.White);
			volSpriteBatch.End();

			// Shadows go before the tiles that sit over them.
			drawsItem_normShade( graphics );
			drawsItem_revShade( graphics );
			drawsItem_norm( graphics );
			drawsItem_rev( graphics );

			// The slide-up lives in Draw, not Update, so its speed follows the draw rate; it is
			// skipped while rolling down, which Update drives instead.
			if( showingControlsImg && !rollingDownControlsImg )
			{
				if( frameToMoveDownPOS.Y <= 2f )
				{
					frameToMoveDownPOS.Y = 0f;
				}
				else
				{
					frameToMoveDownPOS.Y -= ( frameToMoveDownPOS.Y / slideDownInc );
				}
			}
		}

		//capture fbo, render this afterwards
		public void DrawControlsOverlay ( GraphicsDeviceManager graphics )
		{
			// Draws the image at its current Y whether or not showingControlsImg is set; when
			// hidden it is parked at Y 600 or more.
			aspectRatio = graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

			volSpriteBatch.Begin();

			if( selectedOption == 1 )
			{
				volSpriteBatch.Draw(controls_NM, frameToMoveDownPOS, Color.White);
			}
			else if ( selectedOption == 2 )
			{
				volSpriteBatch.Draw(controls_RM, frameToMoveDownPOS, Color.White);
			}
			
			volSpriteBatch.End();
		}

		//normal item controls
		private void drawsItem_norm(GraphicsDeviceManager graphics)
		{

			// Absolute bone transforms place each mesh relative to the model root before the
			// tile's own rotation and position are applied.
			Matrix[] transforms = new Matrix[sItem_norm.Bones.Count];
			sItem_norm.CopyAbsoluteBoneTransformsTo(transforms);

			foreach (ModelMesh mesh in sItem_norm.Meshes)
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
					effect.DirectionalLight0.Direction = Vector3.Normalize( new Vector3( 0f, 0f, 1f ) );
					effect.DirectionalLight1.Enabled = true;
					effect.DirectionalLight1.DiffuseColor = objGreyedOut;
					effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0f, -1f, 0f));
					effect.LightingEnabled = true;
					// Bone transform first, then rotation about X at the model origin, then the
					// move to sItem_normPOS, so the tile turns in place rather than swinging
					// around the world origin.
					effect.World =  transforms[ mesh.ParentBone.Index ]
								  * Matrix.CreateRotationX( sItem_normROT )
								  * Matrix.CreateTranslation( sItem_normPOS );
					effect.View = Matrix.CreateLookAt( cameraPOS, cameraLookAtPOS, Vector3.Up );
					effect.Projection = Matrix.CreatePerspectiveFieldOfView( MathHelper.ToRadians( 45f ), aspectRatio, 1f, 500000f );
				}
				mesh.Draw();
			}
		}

		//normal item controls black shadow
		private void drawsItem_normShade(GraphicsDeviceManager graphics)
		{

			Matrix[] transforms = new Matrix[sItem_normShade.Bones.Count];
			sItem_normShade.CopyAbsoluteBoneTransformsTo(transforms);

			foreach (ModelMesh mesh in sItem_normShade.Meshes)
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
					// Shadows use their own lights, a white key light and a dimmer grey opposite
					// light, instead of the tiles' forward and downward pair.
					effect.DirectionalLight0.Direction = Vector3.Normalize( new Vector3( 1f, -1f, -1f ) );
					effect.DirectionalLight1.Enabled = true;
					effect.DirectionalLight1.DiffuseColor = new Vector3( 0.5f, 0.5f, 0.5f );
					effect.DirectionalLight1.Direction = Vector3.Normalize( new Vector3( -1f, 1f, 1f ) );
					effect.LightingEnabled = true;
					effect.World =  transforms[ mesh.ParentBone.Index ]
								  * Matrix.CreateRotationX( 0f )
								  * Matrix.CreateTranslation( sItem_normShadePOS );
					effect.View = Matrix.CreateLookAt( cameraPOS, cameraLookAtPOS, Vector3.Up );
					effect.Projection = Matrix.CreatePerspectiveFieldOfView( MathHelper.ToRadians( 45f ), aspectRatio, 1f, 500000f );
				}
				mesh.Draw();
			}
		}

		//reverse item controls
		private void drawsItem_rev(GraphicsDeviceManager graphics)
		{

			Matrix[] transforms = new Matrix[sItem_rev.Bones.Count];
			sItem_rev.CopyAbsoluteBoneTransformsTo(transforms);

			foreach (ModelMesh mesh in sItem_rev.Meshes)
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
					// Same layout as drawsItem_norm, using sItem_revROT and sItem_revPOS.
					effect.World =  transforms[ mesh.ParentBone.Index ]
								  * Matrix.CreateRotationX( sItem_revROT )
								  * Matrix.CreateTranslation( sItem_revPOS );
					effect.View = Matrix.CreateLookAt( cameraPOS, cameraLookAtPOS, Vector3.Up );
					effect.Projection = Matrix.CreatePerspectiveFieldOfView( MathHelper.ToRadians( 45f ), aspectRatio, 1f, 500000f );
				}
				mesh.Draw();
			}
		}

		//reverse control black shadow
		private void drawsItem_revShade(GraphicsDeviceManager graphics)
		{

			// Same as drawsItem_normShade but at sItem_revShadePOS; since the model is shared, the
			// earlier shadow's effect settings are overwritten here before drawing.
			Matrix[] transforms = new Matrix[sItem_revShade.Bones.Count];
			sItem_revShade.CopyAbsoluteBoneTransformsTo(transforms);

			foreach (ModelMesh mesh in sItem_revShade.Meshes)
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
					effect.DirectionalLight0.Direction = Vector3.Normalize( new Vector3( 1f, -1f, -1f ) );
					effect.DirectionalLight1.Enabled = true;
					effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
					effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1f, 1f, 1f));
					effect.LightingEnabled = true;
					effect.World =  transforms[ mesh.ParentBone.Index ]
								  * Matrix.CreateRotationX( 0f )
								  * Matrix.CreateTranslation( sItem_revShadePOS );
					effect.View = Matrix.CreateLookAt( cameraPOS, cameraLookAtPOS, Vector3.Up );
					effect.Projection = Matrix.CreatePerspectiveFieldOfView( MathHelper.ToRadians( 45f ), aspectRatio, 1f, 500000f );
				}
				mesh.Draw();
			}
		}
	}
}
