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

        /// <summary>
        /// Empty: unlike XNA, it does not begin applying the current technique, and End does not
        /// finish it.
        /// </summary>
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

        /// <summary>
        /// XNA gives null for a name the effect does not declare; this stub never gives null.
        /// </summary>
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

        public void SetValue(float value)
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
        // Kept and never read: nothing is shaded.
        public Matrix World = Matrix.Identity;
        public Matrix View = Matrix.Identity;
        public Matrix Projection = Matrix.Identity;
        public bool TextureEnabled;
        public Texture2D Texture;

        public BasicEffect(GraphicsDevice device, EffectPool effectPool)
        {
        }

        /// <summary>
        /// Turns on no lights, unlike XNA, which sets up its three default directional lights.
        /// </summary>
        public void EnableDefaultLighting()
        {
        }
    }
}
