// Stand-in of the XNA Framework 3.1: AvatarRenderer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    // Loaded at once and draws nothing; it keeps a fixed 71-bone skeleton.
    public class AvatarRenderer
    {
        internal const int BoneCount = 71;

        // Parent of each bone; every parent comes before its children.
        // 0 root; 1 back lower, 4 back upper, 9 neck, 14 head, 19 head top;
        // legs 2-5-10-15 and 3-6-11-16; arms 7-12-17 and 8-13-18;
        // fingers 20-34 (left hand) and 35-49 (right hand), three joints each; face 50-70.
        private static readonly int[] parents =
        {
            -1, 0, 0, 0, 1, 2, 3, 4, 4, 4,
            5, 6, 7, 8, 9, 10, 11, 12, 13, 14,
            17, 20, 21, 17, 23, 24, 17, 26, 27, 17,
            29, 30, 17, 32, 33, 18, 35, 36, 18, 38,
            39, 18, 41, 42, 18, 44, 45, 18, 47, 48,
            14, 14, 14, 14, 14, 14, 14, 14, 14, 14,
            14, 14, 14, 14, 14, 14, 14, 14, 14, 14,
            14,
        };

        // Offset from the parent of bones 0..19, in metres; the root stands on the ground.
        private static readonly Vector3[] bodyOffsets =
        {
            new Vector3(0f, 0f, 0f), new Vector3(0f, 0.9f, 0f), new Vector3(0.1f, 0.85f, 0f), new Vector3(-0.1f, 0.85f, 0f),
            new Vector3(0f, 0.25f, 0f), new Vector3(0f, -0.4f, 0f), new Vector3(0f, -0.4f, 0f), new Vector3(0.15f, 0.2f, 0f),
            new Vector3(-0.15f, 0.2f, 0f), new Vector3(0f, 0.25f, 0f), new Vector3(0f, -0.4f, 0f), new Vector3(0f, -0.4f, 0f),
            new Vector3(0.25f, 0f, 0f), new Vector3(-0.25f, 0f, 0f), new Vector3(0f, 0.1f, 0f), new Vector3(0f, -0.05f, 0.1f),
            new Vector3(0f, -0.05f, 0.1f), new Vector3(0.25f, 0f, 0f), new Vector3(-0.25f, 0f, 0f), new Vector3(0f, 0.2f, 0f),
        };

        private static readonly ReadOnlyCollection<int> parentBones = new ReadOnlyCollection<int>(parents);
        private static readonly ReadOnlyCollection<Matrix> bindPose = new ReadOnlyCollection<Matrix>(CreateBindPose());

        public AvatarRenderer(AvatarDescription avatarDescription)
            : this(avatarDescription, true)
        {
        }

        public AvatarRenderer(AvatarDescription avatarDescription, bool useLoadingEffect)
        {
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        public bool IsLoaded
        {
            get { return true; }
        }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }

        public ReadOnlyCollection<int> ParentBones
        {
            get { return parentBones; }
        }

        // Each bone relative to its parent: a small translation.
        public ReadOnlyCollection<Matrix> BindPose
        {
            get { return bindPose; }
        }

        // Draws nothing, but checks the bones as a real renderer would.
        public void Draw(IList<Matrix> bones, AvatarExpression expression)
        {
            if (bones == null || bones.Count != BoneCount)
            {
                throw new ArgumentException("An avatar is drawn with exactly 71 bone transforms.", "bones");
            }
        }

        private static Matrix[] CreateBindPose()
        {
            Matrix[] pose = new Matrix[BoneCount];
            for (int i = 0; i < BoneCount; i++)
            {
                Vector3 offset;
                if (i < bodyOffsets.Length)
                {
                    offset = bodyOffsets[i];
                }
                else if (i < 35)
                {
                    offset = new Vector3(0.03f, 0f, 0f);
                }
                else if (i < 50)
                {
                    offset = new Vector3(-0.03f, 0f, 0f);
                }
                else
                {
                    offset = new Vector3(0f, 0.05f, 0.1f);
                }
                pose[i] = Matrix.CreateTranslation(offset);
            }
            return pose;
        }
    }
}
