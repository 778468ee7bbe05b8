// Stand-in of the XNA Framework 3.1: effects, their passes and parameters; nothing is shaded.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    public class Effect
    {
        private EffectParameterCollection parameters = new EffectParameterCollection();
        private EffectTechnique currentTechnique = new EffectTechnique();

        internal Effect()
        {
        }

        public EffectParameterCollection Parameters
        {
            get { return parameters; }
        }

        public EffectTechnique CurrentTechnique
        {
            get { return currentTechnique; }
        }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    // Gives a parameter for any name: created on first use, the same one afterwards.
    public class EffectParameterCollection
    {
        private Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        internal EffectParameterCollection()
        {
        }

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter parameter;
                if (!parameters.TryGetValue(name, out parameter))
                {
                    parameter = new EffectParameter();
                    parameters.Add(name, parameter);
                }
                return parameter;
            }
        }
    }

    // Values are accepted and dropped.
    public class EffectParameter
    {
        internal EffectParameter()
        {
        }

        public void SetValue(bool value)
        {
        }

        public void SetValue(int value)
        {
        }

        public void SetValue(float value)
        {
        }

        public void SetValue(Vector2 value)
        {
        }

        public void SetValue(Vector3 value)
        {
        }

        public void SetValue(Vector4 value)
        {
        }

        public void SetValue(Matrix value)
        {
        }

        public void SetValue(Texture value)
        {
        }
    }

    // One technique with one pass.
    public class EffectTechnique
    {
        private ReadOnlyCollection<EffectPass> passes = new ReadOnlyCollection<EffectPass>(new EffectPass[] { new EffectPass() });

        internal EffectTechnique()
        {
        }

        public ReadOnlyCollection<EffectPass> Passes
        {
            get { return passes; }
        }
    }

    public class EffectPass
    {
        internal EffectPass()
        {
        }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    // Only ever passed as null.
    public class EffectPool
    {
        private EffectPool()
        {
        }
    }

    public class BasicEffect : Effect
    {
        private Matrix world = Matrix.Identity;
        private Matrix view = Matrix.Identity;
        private Matrix projection = Matrix.Identity;
        private bool textureEnabled;
        private Texture2D texture;

        public BasicEffect(GraphicsDevice device, EffectPool effectPool)
        {
        }

        public Matrix World
        {
            get { return world; }
            set { world = value; }
        }

        public Matrix View
        {
            get { return view; }
            set { view = value; }
        }

        public Matrix Projection
        {
            get { return projection; }
            set { projection = value; }
        }

        public bool TextureEnabled
        {
            get { return textureEnabled; }
            set { textureEnabled = value; }
        }

        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        public void EnableDefaultLighting()
        {
        }
    }
}
