/*
 * Loads one of two sets of three skinned animation models (idle, walk and run), chosen by the
 * constructor's isHero flag, and gives each model its own AnimationPlayer, started on its "Take
 * 001" clip. Each frame the caller passes camera, position, rotation and a cycle index to Update,
 * which stores them and advances the matching animation players. Draw then uses that same stored
 * index and camera to pick a model, hand its bone poses to the effects and draw it. Update must
 * run before Draw so both see the same cycle and camera.
 */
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
    class Player
    {
        /// <summary>
        /// Selects the animation in both Update and Draw: 0 is idle, 1 is walk and 2 is run. Any
        /// other value advances nothing and draws nothing.
        /// </summary>
        public int whichPlayerCycle;
		/// <summary>
		/// A uniform scale applied first in the world transform. changeNPCSize sets it, and the
		/// change shows only after the next Update rebuilds the bone poses.
		/// </summary>
		public float playerSize;
		
		float aspectRatio;
		float playerROT;
        Vector3 playerPOS;
        Vector3 cameraPOS;
        Vector3 cameraLookAtPOS;

		Model playerIdle;
        SkinnedModel.AnimationClip playerIdle_AC;
        SkinnedModel.AnimationPlayer playerIdle_AP;
        SkinnedModel.SkinningData playerIdle_SD;
		
		Model playerWalk;
        SkinnedModel.AnimationClip playerWalk_AC;
        SkinnedModel.AnimationPlayer playerWalk_AP;
        SkinnedModel.SkinningData playerWalk_SD;
        
        Model playerRun;
        SkinnedModel.AnimationClip playerRun_AC;
        SkinnedModel.AnimationPlayer playerRun_AP;
        SkinnedModel.SkinningData playerRun_SD;

        SoundBank soundBank;
		
		public Player(Boolean isHero, SoundBank sB, ContentManager cM, GraphicsDevice gD) {

            aspectRatio = 0;
            playerPOS = Vector3.Zero;
            playerROT = 0;
            cameraPOS = Vector3.Zero;
            cameraLookAtPOS = Vector3.Zero;
			playerSize = 1;

			soundBank = sB;
			
			if (isHero == true) {
				loadHeroFiles(cM);
			}
			else if (isHero == false) {
				loadEnemyFiles(cM);
			}
			
			// setupFiles reads the Tag of the models just loaded, so it has to follow the load
			// call.
			setupFiles();
		}

		void loadHeroFiles(ContentManager cM) {

            // load models, textures, etc.
            playerIdle = cM.Load<Model>("Models/heroAnimation_idleCycle");
            playerWalk = cM.Load<Model>("Models/heroAnimation_walkCycle");
            playerRun = cM.Load<Model>("Models/heroAnimation_runCycle");
		}
		
		void loadEnemyFiles(ContentManager cM) {

            // load models, textures, etc.
            playerIdle = cM.Load<Model>("Models/enemyAnimation_idleCycle");
            playerWalk = cM.Load<Model>("Models/enemyAnimation_walkCycle");
            playerRun = cM.Load<Model>("Models/enemyAnimation_runCycle");
		}
		
		void setupFiles() {
            // The SkinnedModel content processor puts SkinningData in the model's Tag. A model
            // built without it makes the constructor throw here.
            playerIdle_SD = playerIdle.Tag as SkinningData;
            if (playerIdle_SD == null)
                throw new InvalidOperationException
                    ("This model does not contain a SkinningData tag.");
            playerIdle_AP = new AnimationPlayer(playerIdle_SD);
            playerIdle_AC = playerIdle_SD.AnimationClips["Take 001"];
            playerIdle_AP.StartClip(playerIdle_AC);

            playerWalk_SD = playerWalk.Tag as SkinningData;
            if (playerWalk_SD == null)
                throw new InvalidOperationException
                    ("This model does not contain a SkinningData tag.");
            playerWalk_AP = new AnimationPlayer(playerWalk_SD);
            playerWalk_AC = playerWalk_SD.AnimationClips["Take 001"];
            playerWalk_AP.StartClip(playerWalk_AC);

            playerRun_SD = playerRun.Tag as SkinningData;
            if (playerRun_SD == null)
                throw new InvalidOperationException
                    ("This model does not contain a SkinningData tag.");
            playerRun_AP = new AnimationPlayer(playerRun_SD);
            playerRun_AC = playerRun_SD.AnimationClips["Take 001"];
            playerRun_AP.StartClip(playerRun_AC);
		}
		
		public void changeNPCSize(float npcS) {
			playerSize = npcS;
		}
		
        /// <summary>
        /// Advances by a fixed 15 ms per call, not by real elapsed time, so animation speed follows
        /// the call rate. For example, 60 calls advance a clip by 900 ms.
        /// </summary>
        public void Update(Vector3 cPOS, Vector3 cLookAtPOS, Vector3 hPOS, float hROT, int wHCycle) {

            // receive the new position
            playerPOS = hPOS;
            playerROT = hROT;

            cameraPOS = cPOS;
            cameraLookAtPOS = cLookAtPOS;
			
			whichPlayerCycle = wHCycle;
			
			if (whichPlayerCycle == 0) {
				// The root transform is scale, then Y rotation, then translation. With size 2,
				// rotation 0 and position (10,0,0), a vertex at (1,0,0) ends at (12,0,0). This
				// transform is baked into the skin transforms, so Draw sets no World parameter.
				playerIdle_AP.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateScale(playerSize) * Matrix.CreateRotationY(playerROT) * Matrix.CreateTranslation(playerPOS));
			}
			else if (whichPlayerCycle == 1 || whichPlayerCycle == 2) {
				playerWalk_AP.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateScale(playerSize) * Matrix.CreateRotationY(playerROT) * Matrix.CreateTranslation(playerPOS));
				playerRun_AP.Update(TimeSpan.FromMilliseconds(15), true, Matrix.CreateScale(playerSize) * Matrix.CreateRotationY(playerROT) * Matrix.CreateTranslation(playerPOS));
			}
        }

        /// <summary>
        /// Draws with the camera and cycle stored by the last Update. The aspect ratio is
        /// recomputed from the viewport on each call, so a resized viewport is picked up at once.
        /// </summary>
        public void Draw(GraphicsDeviceManager graphics) {

            // Set the Render states
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // view projection and scale
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;
			
			if (whichPlayerCycle == 0) {
				Matrix[] bones = playerIdle_AP.GetSkinTransforms();
				Matrix viewMatrix = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
				// Uses a 45 degree field of view, a near plane at 1 and a far plane at 1,000,000,
				// the same values as the World building draws.
				Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);

				// Render the skinned mesh.
				foreach (ModelMesh mesh in playerIdle.Meshes)
				{
					foreach (Effect effect in mesh.Effects)
					{
						
						// Each effect on these meshes must expose Bones, View and Projection
						// parameters. The bone array is taken from the walk or run player
						// according to the cycle, though both players were advanced.
						effect.Parameters["Bones"].SetValue(bones);
						effect.Parameters["View"].SetValue(viewMatrix);
						effect.Parameters["Projection"].SetValue(projectionMatrix);
					}
					mesh.Draw();
				}
			}
			else if (whichPlayerCycle == 1) {
				Matrix[] bones = playerWalk_AP.GetSkinTransforms();
				Matrix viewMatrix = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
				Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);

				// Render the skinned mesh.
				foreach (ModelMesh mesh in playerWalk.Meshes)
				{
					foreach (Effect effect in mesh.Effects)
					{
						
						effect.Parameters["Bones"].SetValue(bones);
						effect.Parameters["View"].SetValue(viewMatrix);
						effect.Parameters["Projection"].SetValue(projectionMatrix);
					}
					mesh.Draw();
				}
			}
			else if (whichPlayerCycle == 2) {
				Matrix[] bones = playerRun_AP.GetSkinTransforms();
				Matrix viewMatrix = Matrix.CreateLookAt(cameraPOS, cameraLookAtPOS, Vector3.Up);
				Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 1.0f, 1000000.0f);

				// Render the skinned mesh.
				foreach (ModelMesh mesh in playerRun.Meshes)
				{
					foreach (Effect effect in mesh.Effects)
					{
						
						effect.Parameters["Bones"].SetValue(bones);
						effect.Parameters["View"].SetValue(viewMatrix);
						effect.Parameters["Projection"].SetValue(projectionMatrix);
					}
					mesh.Draw();
				}
			}
        }
	}
}
