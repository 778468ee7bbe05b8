// Stand-in of the XNA Framework 3.1: Model, ModelMesh and ModelMeshPart; nothing is drawn.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    // A loaded model has one mesh with one part whose effect is a BasicEffect.
    public class Model
    {
        private ReadOnlyCollection<ModelMesh> meshes;

        internal Model()
        {
            meshes = new ReadOnlyCollection<ModelMesh>(new ModelMesh[] { new ModelMesh() });
        }

        public ReadOnlyCollection<ModelMesh> Meshes
        {
            get { return meshes; }
        }
    }

    public class ModelMesh
    {
        private ReadOnlyCollection<ModelMeshPart> meshParts;

        internal ModelMesh()
        {
            meshParts = new ReadOnlyCollection<ModelMeshPart>(new ModelMeshPart[] { new ModelMeshPart() });
        }

        public ReadOnlyCollection<ModelMeshPart> MeshParts
        {
            get { return meshParts; }
        }

        // Each part's current effect, so an effect set on a part shows here.
        public IEnumerable<Effect> Effects
        {
            get
            {
                for (int i = 0; i < meshParts.Count; i++)
                {
                    yield return meshParts[i].Effect;
                }
            }
        }

        public void Draw()
        {
        }
    }

    public class ModelMeshPart
    {
        private Effect effect = new BasicEffect(null, null);

        internal ModelMeshPart()
        {
        }

        public Effect Effect
        {
            get { return effect; }
            set { effect = value; }
        }
    }
}
