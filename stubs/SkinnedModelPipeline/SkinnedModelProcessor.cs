// Stands in for the content-pipeline side of the XNA SkinnedModel sample library, which no
// package registry serves: builds a model as ModelProcessor does and puts a SkinningData made
// from its skeleton and animations in Model.Tag.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using SkinnedModel;

namespace SkinnedModelPipeline
{
    [ContentProcessor(DisplayName = "Skinned Model Processor")]
    public class SkinnedModelProcessor : ModelProcessor
    {
        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            BoneContent skeleton = MeshHelper.FindSkeleton(input);
            if (skeleton == null)
                throw new InvalidContentException("Input skeleton not found.", input.Identity);

            // Parents come before their children in the flattened list.
            IList<BoneContent> bones = MeshHelper.FlattenSkeleton(skeleton);
            var boneIndices = new Dictionary<string, int>();
            var bindPose = new List<Matrix>();
            var inverseBindPose = new List<Matrix>();
            var hierarchy = new List<int>();
            var absolute = new List<Matrix>();
            foreach (BoneContent bone in bones)
            {
                int parent = bones.IndexOf(bone.Parent as BoneContent);
                boneIndices.Add(bone.Name, boneIndices.Count);
                bindPose.Add(bone.Transform);
                hierarchy.Add(parent);
                absolute.Add(bone.Transform * (parent < 0 ? Matrix.Identity : absolute[parent]));
                inverseBindPose.Add(Matrix.Invert(absolute[absolute.Count - 1]));
            }

            // Unlike the XNA sample's processor, which rejects a skeleton with no animations or
            // with more bones than SkinnedEffect.MaxBones, this stub builds the model in both
            // cases.
            var clips = new Dictionary<string, AnimationClip>();
            foreach (KeyValuePair<string, AnimationContent> animation in skeleton.Animations)
                clips.Add(animation.Key, ProcessAnimation(animation.Value, boneIndices));

            ModelContent model = base.Process(input, context);
            model.Tag = new SkinningData(clips, bindPose, inverseBindPose, hierarchy);
            return model;
        }

        static AnimationClip ProcessAnimation(AnimationContent animation, Dictionary<string, int> boneIndices)
        {
            var keyframes = new List<Keyframe>();
            foreach (KeyValuePair<string, AnimationChannel> channel in animation.Channels)
            {
                if (!boneIndices.TryGetValue(channel.Key, out int bone))
                    throw new InvalidContentException("Animation channel '" + channel.Key + "' names no bone of the skeleton.", animation.Identity);
                foreach (AnimationKeyframe keyframe in channel.Value)
                    keyframes.Add(new Keyframe(bone, keyframe.Time, keyframe.Transform));
            }
            // OrderBy is stable: keyframes of one time keep their channel order.
            return new AnimationClip(animation.Duration, keyframes.OrderBy(k => k.Time).ToList());
        }
    }
}
