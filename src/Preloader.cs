#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;
#endregion

namespace Chalked
{
    /// <summary>
    /// Shows the loading screen: the background slides up from below, and after one further pass
    /// play may start.
    /// </summary>
    class Preloader
    {
		public float aspectRatio;
		
        public bool preloaderIsReady;						// the final thing on the screen (waits for user input)
        public bool preloaderIsDelaying;                    // additional pause between draw calls
        /// <summary>
        /// Once true, Update stops changing the delay and slide state.
        /// </summary>
        public bool preloaderIsWaiting;						// 0 nothing 1 waiting for user
        public bool preloaderIsDone;
		bool bgIsUp;
        public int preloaderLoadingInc;
		int allowOnePass;
		
		/// <summary>
		/// Counts Update calls up to delayCounterMax before anything is drawn or moved.
		/// </summary>
		int delayCounter;						// additional pause between draw calls
		int delayCounterMax;						// additional pause between draw calls

        SpriteBatch preloaderSpriteBatch;
        SpriteFont preloaderFont;
        String preloaderFontText;
		Texture2D preloaderImage;
		Vector2 preloaderFontPOS;
		Vector2 preloaderImgPOS;
		Vector2 loadingScreenPos = new Vector2(0,0);
		Vector3 objGreyedOut;

		Texture2D loadingImg_001;
		Texture2D loadingImg_002;
		Texture2D loadingImg_003;
		Texture2D loadingImg_004;
		Texture2D loadingImg_005;
		Texture2D loadingImg_006;
		Texture2D loadingImg_007;

		public Preloader(ContentManager cM, GraphicsDevice gD) {

            preloaderSpriteBatch = new SpriteBatch(gD);
            preloaderFont = cM.Load<SpriteFont>("Arial");
			preloaderFontPOS = new Vector2(200, 200);
			preloaderFontText = "Preloading : Wait. \n\n\n*Preloader will load all assets while showing logo and titles.";

			objGreyedOut = new Vector3(0.7f,0.7f,0.7f);

			// change delays here, may need to be 0
			// for videos to prevent long blank screen
			delayCounter = 0;
			// With 5, Update runs five times before the first image appears; 0 would show it at
			// once.
			delayCounterMax = 5;
			// The image starts 610 pixels down and slides up into place.
			preloaderImgPOS = new Vector2(0,610);

			// loading screens
			preloaderImage = cM.Load<Texture2D>("Textures/loadingScreen_001");
			loadingImg_001 = cM.Load<Texture2D>("Textures/loadingScreen_001");
			loadingImg_002 = cM.Load<Texture2D>("Textures/loadingScreen_002");
			loadingImg_003 = cM.Load<Texture2D>("Textures/loadingScreen_003");
			loadingImg_004 = cM.Load<Texture2D>("Textures/loadingScreen_004");
			loadingImg_005 = cM.Load<Texture2D>("Textures/loadingScreen_005");
			loadingImg_006 = cM.Load<Texture2D>("Textures/loadingScreen_006");
			loadingImg_007 = cM.Load<Texture2D>("Textures/loadingScreen_007");
		}

        /// <summary>
        /// Moves the loading background up until it is in place; it does nothing once the preloader
        /// is waiting for the game.
        /// </summary>
        public void Update() {

			// if the titles are finished, do the incrementing
			if (preloaderIsWaiting == false)
			{
				// otherwise, check the time delay, initially set to 0
				if (delayCounter >= delayCounterMax)
				{
					// increment the incrementor for the preloader
					if (preloaderLoadingInc == 0)
					{
						// do not run if the game should be starting
						if (allowOnePass >= 1)
						{
							// do nothing
						}
						else if (allowOnePass == 0)
						{
							// The slide step is preloaderFontPOS.Y / 5, so 200 / 5 = 40 pixels per
							// call: 610 to 10 takes 15 steps, and the 16th ends at -30 and is
							// snapped to 0.
							if (bgIsUp == false)
							{
								// bring up the loading background
								preloaderImgPOS.Y -= preloaderFontPOS.Y / 5.0f;
								// The position jumps by 40, so it never lands exactly on 0; it is
								// clamped to 0 once it passes 2.
								if (preloaderImgPOS.Y <= 2)
								{
									preloaderImgPOS.Y = 0;
									bgIsUp = true;
								}
							}
							else if (bgIsUp == true)
							{
								// do nothing
							}
						}
					}
				}
				// Checked after the block above, so the slide starts on the update after the
				// counter fills, not on the same one.
				if (delayCounter < delayCounterMax)
				{
					delayCounter++;
					if (delayCounter >= delayCounterMax)
					{
						// allow a draw to sqeeze through
						preloaderIsDelaying = false;
					}
				}
			}
        }
       
        /// <summary>
        /// Draws the current loading image and, one draw after the background is in place, marks
        /// the preloader ready so play can start.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics) {

            // Set the Render states
            graphics.GraphicsDevice.Clear(Color.Black);
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // view projection and scale
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;

			// update text
            preloaderFontText = preloaderLoadingInc + "";

            preloaderSpriteBatch.Begin();

			// otherwise, check the time delay, initially set to 0
			if (delayCounter >= delayCounterMax)
			{
				// Only while this value is 0 can the ready state be reached; it is set to 1 below,
				// so that happens just once.
				if (preloaderLoadingInc == 0)
				{
					// Before the background is up, allowOnePass stays 0 and the image keeps
					// drawing as it slides.
					if (allowOnePass <= 0)
					{
						preloaderSpriteBatch.Draw(loadingImg_001, preloaderImgPOS, Color.White);
					}
					else if (allowOnePass >= 1)
					{
						// The second draw after the background is up reaches here, because the
						// increment below ran on the first.
						preloaderSpriteBatch.Draw(loadingImg_001, preloaderImgPOS, Color.White);
						preloaderLoadingInc = 1;
						// let the game start
						preloaderIsReady = true;
						// do not block input
						preloaderIsWaiting = true;
					}
					// This runs after the check above, so the start is held for one whole draw
					// with the background in place.
					if (bgIsUp == true)
					{
						// start incrementing
						allowOnePass++;
					}
				}
				else if (preloaderLoadingInc == 1)
				{
					preloaderSpriteBatch.Draw(loadingImg_001, preloaderImgPOS, Color.White);
				}
				else if (preloaderLoadingInc == 2)
				{
					preloaderSpriteBatch.Draw(loadingImg_002, preloaderImgPOS, Color.White);
				}
				else if (preloaderLoadingInc == 3)
				{
					preloaderSpriteBatch.Draw(loadingImg_003, preloaderImgPOS, Color.White);
				}
				else if (preloaderLoadingInc == 4)
				{
					preloaderSpriteBatch.Draw(loadingImg_004, preloaderImgPOS, Color.White);
				}
				else if (preloaderLoadingInc == 5)
				{
					preloaderSpriteBatch.Draw(loadingImg_005, preloaderImgPOS, Color.White);
				}
				else if (preloaderLoadingInc == 6)
				{
					preloaderSpriteBatch.Draw(loadingImg_006, preloaderImgPOS, Color.White);
				}
				else if (preloaderLoadingInc == 7)
				{
					preloaderSpriteBatch.Draw(loadingImg_007, preloaderImgPOS, Color.White);
				}
				else
				{
					preloaderSpriteBatch.Draw(loadingImg_001, preloaderImgPOS, Color.White);
				}
			}
		    preloaderSpriteBatch.End();
		}
    }
}
