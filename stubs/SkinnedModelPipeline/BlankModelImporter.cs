// Importer of the blank placeholder models (the game's art is missing). It stands in for the FBX
// import, whose native library does not load on Debian: every .model file gives the same node,
// a root bone with no mesh and one clip "Take 001" of two identity keyframes on that bone.
// The file's text is not read.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;

namespace SkinnedModelPipeline
{
    [ContentImporter(".model", DisplayName = "Blank Model Importer", DefaultProcessor = "ModelProcessor")]
    public class BlankModelImporter : ContentImporter<NodeContent>
    {
        public override NodeContent Import(string filename, ContentImporterContext context)
        {
            var identity = new ContentIdentity(filename, nameof(BlankModelImporter));
            var root = new BoneContent { Name = "root", Transform = Matrix.Identity, Identity = identity };

            var channel = new AnimationChannel();
            channel.Add(new AnimationKeyframe(TimeSpan.Zero, Matrix.Identity));
            channel.Add(new AnimationKeyframe(TimeSpan.FromSeconds(1), Matrix.Identity));
            var clip = new AnimationContent { Name = "Take 001", Duration = TimeSpan.FromSeconds(1), Identity = identity };
            clip.Channels.Add(root.Name, channel);
            root.Animations.Add(clip.Name, clip);
            return root;
        }
    }
}
