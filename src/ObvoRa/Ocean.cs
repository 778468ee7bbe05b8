using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AvatarHotDog;

namespace ObvoRa
{
    /// <summary>
    /// A flat water model drawn with a wave shader. It follows the camera across the water, so
    /// its edge never comes into view, and is fogged like the sky box.
    /// </summary>
    public class Ocean
    {
        Model oceanMesh;
        Effect shader;
        Matrix World = Matrix.Identity;

        /// <summary>
        /// The water level sits just under the ground the crowd stands on.
        /// </summary>
        Vector3 Position = new Vector3(0f, 0f, 0f);
        float Scale = 10f;
        /// <summary>
        /// Seconds of wave movement so far, assuming 60 updates a second.
        /// </summary>
        float WaveTime = 0f;

        public void LoadContent(ContentManager Content)
        {
            oceanMesh = Content.Load<Model>("Ocean/OceanModel");
            shader = Content.Load<Effect>("Ocean/Ocean");
        }

        public void Update(AvatarCamera Cam)
        {
            WaveTime += 1f / 60f;

            // Only X and Z follow the camera; the water level stays put.
            Position.X = Cam.Position.X;
            Position.Z = Cam.Position.Z;
            World = Matrix.CreateScale(Scale) * Matrix.CreateTranslation(Position);
        }

        public void Draw(AvatarCamera Cam)
        {
            shader.Parameters["World"].SetValue(World);
            shader.Parameters["View"].SetValue(Cam.View);
            shader.Parameters["Projection"].SetValue(Cam.Projection);
            shader.Parameters["EyePosition"].SetValue(Cam.Position);
            shader.Parameters["Time"].SetValue(WaveTime);

            shader.Parameters["fog"].SetValue(GlobalShaderFog.FogOn);
            shader.Parameters["fogColor"].SetValue(GlobalShaderFog.FogColor.ToVector4());
            shader.Parameters["fogNear"].SetValue(GlobalShaderFog.FogNear);
            shader.Parameters["fogFar"].SetValue(GlobalShaderFog.FogFar);
            shader.Parameters["fogAltitudeScale"].SetValue(GlobalShaderFog.FogAltitudeScale);
            shader.Parameters["fogThinning"].SetValue(GlobalShaderFog.FogThining);

            foreach (ModelMesh mesh in oceanMesh.Meshes)
            {
                // mesh.Draw uses the effects of its parts, so each part gets the water shader.
                for (int j = 0; j < mesh.MeshParts.Count; j++)
                    mesh.MeshParts[j].Effect = shader;

                mesh.Draw();
            }
        }
    }
}
