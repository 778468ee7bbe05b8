using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using AvatarHotDog;

namespace ObvoRa
{
    /// <summary>
    /// Draws a cubemap-textured model centred on the camera, so the sky stays at the same distance
    /// however far the camera moves.
    /// </summary>
    public class SkyBox
    {
        Model skyboxMesh;
        public Vector3 myPosition;      //where is the model
        public Quaternion myRotation;   //what are its rot and pitch and yaw
        public Vector3 myScale;         //how big is it

        public Vector3 SkyRotation = Vector3.Zero;

        public AvatarCamera Cam;        //for getting the position and camera
        public TextureCube environ;    //used to set up the shader

        //for rendering the skybox itself
        Matrix World;
        Effect shader;

        public SkyBox()
        {
            //initialize our variables
            myPosition = new Vector3(0f, -20f, 0f);
            myRotation = new Quaternion(0.1f, 0.24f, 0.5f, 1f);
            myScale = new Vector3(55, 55, 55);
        }
        public void LoadContent(ContentManager Content)
        {
            skyboxMesh = Content.Load<Model>("SkyBox/skyboxModel");//load our skyboxMesh
            shader = Content.Load<Effect>("SkyBox/skybox"); //load our skybox shader that handles reflection and fog
            environ = Content.Load<TextureCube>("SkyBox/SpaceSphere2"); //load the cubemap - this is what we actually use for the reflection

            //These parameters are used to set up the shader - most never change and the ones which do change should have a call made to update them
            shader.Parameters["surfaceTexture"].SetValue(environ);
            // Fog is forced on and white here; the GlobalShaderFog on/off flag and colour only
            // take effect once UpdateShader is called.
            shader.Parameters["fog"].SetValue(true);
            shader.Parameters["fogColor"].SetValue(Color.White.ToVector4());
            shader.Parameters["fogNear"].SetValue(GlobalShaderFog.FogNear);
            shader.Parameters["fogFar"].SetValue(GlobalShaderFog.FogFar);
            shader.Parameters["fogAltitudeScale"].SetValue(GlobalShaderFog.FogAltitudeScale);
            shader.Parameters["fogThinning"].SetValue(GlobalShaderFog.FogThining);

        }
        /// <summary>
        /// Shader parameters are only pushed here and in LoadContent, so call this after changing
        /// environ or any GlobalShaderFog value.
        /// </summary>
        public void UpdateShader()
        {
            shader.Parameters["surfaceTexture"].SetValue(environ);
            shader.Parameters["fog"].SetValue(GlobalShaderFog.FogOn);
            shader.Parameters["fogColor"].SetValue(GlobalShaderFog.FogColor.ToVector4());
            shader.Parameters["fogNear"].SetValue(GlobalShaderFog.FogNear);
            shader.Parameters["fogFar"].SetValue(GlobalShaderFog.FogFar);
            shader.Parameters["fogAltitudeScale"].SetValue(GlobalShaderFog.FogAltitudeScale);
            shader.Parameters["fogThinning"].SetValue(GlobalShaderFog.FogThining);


        }
        /// <summary>
        /// Builds the rotation from the angles gathered so far, then adds stick input, so new input
        /// shows up on the next call. Sticks read -1..1, so each axis moves at most 0.1 radian per
        /// call.
        /// </summary>
        public void Rotate()
        {
            myRotation = Quaternion.CreateFromYawPitchRoll(SkyRotation.X, SkyRotation.Y, SkyRotation.Z);
            SkyRotation.X += Game1.GameHelper.GS.ThumbSticks.Left.X / 10;
            SkyRotation.Y += Game1.GameHelper.GS.ThumbSticks.Left.Y / 10;
            SkyRotation.Z += Game1.GameHelper.GS.ThumbSticks.Right.X/10;
        }

        public void Draw(GameTime gameTime, AvatarCamera Cam)
        {
            // Translates to the camera position, not myPosition, so the box always surrounds the
            // eye. Order is scale, then rotate, then move.
            World = Matrix.CreateScale(myScale) * Matrix.CreateFromQuaternion(myRotation) * Matrix.CreateTranslation(Cam.Position);

            shader.Parameters["World"].SetValue(World);
            shader.Parameters["View"].SetValue(Cam.View);
            shader.Parameters["Projection"].SetValue(Cam.SkyProjection);
            shader.Parameters["EyePosition"].SetValue(Cam.Position);

            for (int i = 0; i < shader.CurrentTechnique.Passes.Count; i++)
                for (int ii = 0; ii < skyboxMesh.Meshes.Count; ii++)
                {
                    ModelMesh mesh = skyboxMesh.Meshes[ii];

                    // Every part gets the skybox shader before Draw, because mesh.Draw uses the
                    // effects attached to the parts.
                    for (int j = 0; j < mesh.MeshParts.Count; j++)
                        mesh.MeshParts[j].Effect = shader;

                    mesh.Draw();
                }
        }
    }
}
