/*
 * Models a single pooled hot dog projectile. A reset method launches it from a start point with
 * random spin and a random velocity; an update method then applies gravity, motion and spin each
 * frame; Draw renders the shared hot dog model at its World matrix. The three launch styles differ
 * in speed spread and lifetime. The explosion launch has its own update with weaker gravity. InUse
 * marks an active slot, and a small bounding sphere follows the position.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace AvatarHotDog
{
    public class HotDog
    {
        /// <summary>
        /// Frames granted by Reset and ResetExplosion; ResetWaterFall sets 1000 instead.
        /// </summary>
        public int TotalLifeTime = 120;
        /// <summary>
        /// While true, updates stop adding spin, so the current orientation freezes. Every reset
        /// clears it.
        /// </summary>
        public bool HitTable = false;
        public PosRoScale PRS;
        public Vector3 Velocity;
        public Vector3 RotationVelo;
        public int LifeTime;
        public Matrix World;
        public bool InUse;

        public BoundingSphere Bounds;

        /// <summary>
        /// Reset fills every field but also sets InUse, so the constructor switches InUse back off.
        /// A new hot dog is prepared but idle until a later reset launches it.
        /// </summary>
        public HotDog(Random rand,Vector3 StartPos)
        {
            PRS = new PosRoScale();
            Reset(rand, StartPos);
            InUse = false;
        }
         
        public void ResetExplosion(Random rand, Vector3 StartPos)
        {
            PRS.Position = StartPos;
            Bounds = new BoundingSphere(StartPos, 0.1f);
            PRS.Scale = 0.01f;
            float Divider = 15000f;
            PRS.Rotation = new Vector3((float)rand.NextDouble() * MathHelper.TwoPi, (float)rand.NextDouble() * MathHelper.TwoPi, (float)rand.NextDouble() * MathHelper.TwoPi);
            // Divider is a float, so the random ints divide without truncation. Sideways speeds
            // run from -100/15000 to 99/15000 (about ±0.0067). Upward speed runs from 0 to
            // 399/15000 ≈ 0.0266 per frame. Against UpdateExplosion's gravity of 0.0005, a top
            // launch keeps rising for about 53 frames.
            Velocity = new Vector3(rand.Next(-100, 100) / Divider, rand.Next(400) / Divider, rand.Next(-100, 100) / Divider);
            RotationVelo = new Vector3(rand.Next(-100, 100) / Divider, rand.Next(-100, 100) / Divider, rand.Next(-100, 100) / Divider);
            LifeTime = TotalLifeTime;
            InUse = true;
            HitTable = false;
            World = GetFromPRS(PRS);
        }

        public void Reset(Random rand, Vector3 StartPos)
        {            
            PRS.Position = StartPos;
            Bounds = new BoundingSphere(StartPos, 0.1f);
            PRS.Scale = 0.01f;
            float Divider = 25000f;
            PRS.Rotation = new Vector3((float)rand.NextDouble() * MathHelper.TwoPi, (float)rand.NextDouble() * MathHelper.TwoPi, (float)rand.NextDouble() * MathHelper.TwoPi);
            // This is the gentlest launch. Upward speed is at most 199/25000 ≈ 0.008, which
            // Update's gravity of 0.001 cancels in about 8 frames.
            Velocity = new Vector3(rand.Next(-100, 100) / Divider, rand.Next(200) / Divider, rand.Next(-100, 100) / Divider);
            RotationVelo = new Vector3(rand.Next(-100, 100) / Divider, rand.Next(-100, 100) / Divider, rand.Next(-100, 100) / Divider);
            LifeTime = TotalLifeTime;
            InUse = true;
            HitTable = false;
            World = GetFromPRS(PRS);
        }

        public void ResetWaterFall(Random rand, Vector3 StartPos)
        {
            PRS.Position = StartPos;
            Bounds = new BoundingSphere(StartPos, 0.1f);
            PRS.Scale = 0.01f;
            float Divider = 5000f;
            PRS.Rotation = new Vector3((float)rand.NextDouble() * MathHelper.TwoPi, (float)rand.NextDouble() * MathHelper.TwoPi, (float)rand.NextDouble() * MathHelper.TwoPi);
            // Divider 5000 gives sideways speeds up to about ±0.02, five times the Reset spread,
            // so hot dogs fan out widely. Upward speed is at most 199/5000 ≈ 0.04.
            Velocity = new Vector3(rand.Next(-100, 100) / Divider, rand.Next(200) / Divider, rand.Next(-100, 100) / Divider);
            RotationVelo = new Vector3(rand.Next(-100, 100) / Divider, rand.Next(-100, 100) / Divider, rand.Next(-100, 100) / Divider);
            LifeTime = 1000;
            InUse = true;
            HitTable = false;
            World = GetFromPRS(PRS);
        }

        public void Update()
        {
            if (InUse)
            {
                // Gravity changes the velocity before the move, so even the first frame's step
                // includes it.
                Velocity += new Vector3(0, -0.001f, 0);
                PRS.Position += Velocity;
                if (!HitTable)
                {
                    PRS.Rotation += RotationVelo;
                }
                // Keeps the collision sphere, of radius 0.1, centred on the hot dog.
                Bounds.Center = PRS.Position;

                World = GetFromPRS(PRS);
                // LifeTime counts down here but does not end the hot dog. InUse clears once the
                // height drops below 0.5, and an inactive slot is skipped by both updates and by
                // Draw until a reset.
                LifeTime--;
                if (PRS.Position.Y < 0.5f)
                    InUse = false;
            }
        }

        public void UpdateExplosion()
        {
            if (InUse)
            {
                // Half of Update's gravity, so pieces from ResetExplosion's stronger launch arc
                // higher and stay up longer.
                Velocity += new Vector3(0, -0.0005f, 0);
                PRS.Position += Velocity;
                if (!HitTable)
                {
                    PRS.Rotation += RotationVelo;
                }
                Bounds.Center = PRS.Position;

                World = GetFromPRS(PRS);
                LifeTime--;
                if (PRS.Position.Y < 0.5f)
                    InUse = false;
            }
        }

        public void Draw(AvatarCamera Camera,bool Lighted)
        {
            if (InUse)
            {
                // All hot dogs share the one model in GlobalModelLibrary. Each instance therefore
                // writes its own World into the shared effects just before drawing its meshes.
                // Lighting, view and projection are not touched here.
                foreach (ModelMesh mesh in GlobalModelLibrary.HotDog.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        
                        effect.World = World;
                    }
                    mesh.Draw();
                }
            }
        }


        /// <summary>
        /// Same order as DrawModel: scale, rotate about X, Y and Z, then translate. The tiny 0.01
        /// scale and the spin therefore apply about the model's origin before it moves to Position.
        /// </summary>
        private Matrix GetFromPRS(PosRoScale PRS)
        {
            return
                        Matrix.CreateScale(PRS.Scale) *
                      Matrix.CreateRotationX(PRS.Rotation.X) *
                   Matrix.CreateRotationY(PRS.Rotation.Y) *
                      Matrix.CreateRotationZ(PRS.Rotation.Z) *
                   Matrix.CreateTranslation(PRS.Position);
        }
    }
}
