// Stands in for the XNA SkinnedModel sample library, which no package registry serves.
// SkinningData travels in Model.Tag: stubs/SkinnedModelPipeline writes it and MonoGame's
// reflective content reader reads it back, so no reader/writer pair of its own is needed.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace SkinnedModel
{
    /// <summary>The skeleton and animation clips of a skinned model.</summary>
    public class SkinningData
    {
        public SkinningData(IDictionary<string, AnimationClip> animationClips, List<Matrix> bindPose,
            List<Matrix> inverseBindPose, List<int> skeletonHierarchy)
        {
            AnimationClips = animationClips;
            BindPose = bindPose;
            InverseBindPose = inverseBindPose;
            SkeletonHierarchy = skeletonHierarchy;
        }

        // Used by the content reader.
        private SkinningData() { }

        /// <summary>Animation clips by name (the game uses "Take 001").</summary>
        [ContentSerializer]
        public IDictionary<string, AnimationClip> AnimationClips { get; private set; }

        /// <summary>Each bone's transform relative to its parent, in the bind pose.</summary>
        [ContentSerializer]
        public List<Matrix> BindPose { get; private set; }

        /// <summary>Each bone's inverse absolute transform in the bind pose.</summary>
        [ContentSerializer]
        public List<Matrix> InverseBindPose { get; private set; }

        /// <summary>Each bone's parent index; -1 for the root. Parents come before children.</summary>
        [ContentSerializer]
        public List<int> SkeletonHierarchy { get; private set; }
    }
}
