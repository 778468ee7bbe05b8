// Stand-in of the XNA Framework 3.1: AvatarRenderer.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    // Loaded at once and draws nothing; it keeps a fixed 71-bone skeleton.
    public class AvatarRenderer
    {
        public const int BoneCount = 71;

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

        private static readonly ReadOnlyCollection<int> parentBones = new ReadOnlyCollection<int>(parents);

        // Identity for every bone: the bind pose and every animation frame.
        internal static readonly ReadOnlyCollection<Matrix> IdentityBones = CreateIdentityBones();

        public AvatarRenderer(AvatarDescription avatarDescription)
            : this(avatarDescription, true)
        {
        }

        public AvatarRenderer(AvatarDescription avatarDescription, bool useLoadingEffect)
        {
            World = Matrix.Identity;
        }

        public bool IsLoaded
        {
            get { return true; }
        }

        public Matrix World { get; set; }

        // Kept and never read: nothing is drawn.
        public Matrix View;
        public Matrix Projection;

        public ReadOnlyCollection<int> ParentBones
        {
            get { return parentBones; }
        }

        public ReadOnlyCollection<Matrix> BindPose
        {
            get { return IdentityBones; }
        }

        public void Draw(IList<Matrix> bones, AvatarExpression expression)
        {
        }

        private static ReadOnlyCollection<Matrix> CreateIdentityBones()
        {
            Matrix[] bones = new Matrix[BoneCount];
            for (int i = 0; i < bones.Length; i++)
            {
                bones[i] = Matrix.Identity;
            }
            return new ReadOnlyCollection<Matrix>(bones);
        }
    }
}
