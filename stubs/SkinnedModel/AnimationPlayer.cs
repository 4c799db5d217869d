// Stands in for the XNA SkinnedModel sample library, which no package registry serves.
using System;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    /// <summary>Plays an AnimationClip on a skeleton and gives the skinning matrices.</summary>
    public class AnimationPlayer
    {
        readonly SkinningData skinningData;
        readonly Matrix[] boneTransforms;
        readonly Matrix[] worldTransforms;
        readonly Matrix[] skinTransforms;
        AnimationClip currentClip;
        TimeSpan currentTime;
        int currentKeyframe;

        public AnimationPlayer(SkinningData skinningData)
        {
            this.skinningData = skinningData;
            int bones = skinningData.BindPose.Count;
            boneTransforms = new Matrix[bones];
            worldTransforms = new Matrix[bones];
            skinTransforms = new Matrix[bones];
            Array.Fill(skinTransforms, Matrix.Identity);
        }

        /// <summary>Starts the clip at time zero from the bind pose.</summary>
        public void StartClip(AnimationClip clip)
        {
            currentClip = clip;
            currentTime = TimeSpan.Zero;
            currentKeyframe = 0;
            skinningData.BindPose.CopyTo(boneTransforms);
        }

        /// <summary>Moves the clip on (or to a time) and updates the bone, world and skin transforms.</summary>
        public void Update(TimeSpan time, bool relativeToCurrentTime, Matrix rootTransform)
        {
            if (relativeToCurrentTime)
                time += currentTime;

            // Wrap past the end; a clip of zero duration stays at time zero.
            long duration = currentClip.Duration.Ticks;
            time = duration > 0 ? TimeSpan.FromTicks(time.Ticks % duration) : TimeSpan.Zero;

            // Going back in time replays the keyframes from the bind pose.
            if (time < currentTime)
            {
                currentKeyframe = 0;
                skinningData.BindPose.CopyTo(boneTransforms);
            }
            currentTime = time;

            var keyframes = currentClip.Keyframes;
            while (currentKeyframe < keyframes.Count && keyframes[currentKeyframe].Time <= currentTime)
            {
                Keyframe keyframe = keyframes[currentKeyframe++];
                boneTransforms[keyframe.Bone] = keyframe.Transform;
            }

            for (int bone = 0; bone < worldTransforms.Length; bone++)
            {
                int parent = skinningData.SkeletonHierarchy[bone];
                worldTransforms[bone] = boneTransforms[bone] * (parent < 0 ? rootTransform : worldTransforms[parent]);
                skinTransforms[bone] = skinningData.InverseBindPose[bone] * worldTransforms[bone];
            }
        }

        /// <summary>The skinning matrices, one per bone.</summary>
        public Matrix[] GetSkinTransforms()
        {
            return skinTransforms;
        }
    }
}
