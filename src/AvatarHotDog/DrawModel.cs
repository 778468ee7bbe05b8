/*
 * Holds one XNA Model with a position, rotation and scale, keeps a World matrix built from them,
 * and draws the model with a camera's view and projection. The constructor and each of the three
 * update methods rebuild World, so Draw uses whatever transform the latest of those calls built.
 * UpdatePosition feeds the shared gamepad state, read through Game1.GameHelper.GS, into position,
 * rotation and scale. Update2dPos shifts the model across the ground plane by a given offset.
 */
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
    public class DrawModel
    {
        public Model model;
        public Matrix World;
        public Vector3 Position = new Vector3(0.0893f, 3f, 14.82617f);
        public Vector3 Rotation = new Vector3(0, -4.5499f, 0);
        public float Scale = 0.1f;

        public DrawModel(Model model,Vector3 Position, Vector3 Rotation, float Scale)
        {
            this.Position = Position;
            this.Rotation = Rotation;
            this.Scale = Scale;
            this.model = model;

            // Scale first, then rotate about X, Y and Z in turn, then translate. With XNA's
            // row-vector convention the leftmost matrix applies first, so the model shrinks and
            // spins about its own origin before moving to Position.
            World = Matrix.CreateScale(Scale) *
             Matrix.CreateRotationX(Rotation.X) *
              Matrix.CreateRotationY(Rotation.Y) *
              Matrix.CreateRotationZ(Rotation.Z) *
              Matrix.CreateTranslation(Position);
        }

        public void Draw(AvatarCamera Camera)
        {
            foreach (ModelMesh mesh in model.Meshes)
            {
                // The foreach casts each mesh effect to BasicEffect, so a mesh that uses any other
                // effect type throws InvalidCastException here.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.World = World;
                    effect.View = Camera.View;
                    effect.Projection = Camera.Projection;
                }
                mesh.Draw();
            }
        }

        public void UpdatePosition()
        {
            // Passes the fields themselves by reference, so PositionRotate's edits land on
            // Position, Rotation and Scale, which its World rebuild then reads.
            PositionRotate(ref Position, ref Rotation, ref Scale);
        }


        public void Update2dPos(Vector3 inPosition)
        {
            // Only X and Z change and Y is kept. For example, an offset of (1, 5, -2) moves the
            // model 1 along X and -2 along Z, and the 5 is ignored.
            Position.X += inPosition.X;
            Position.Z += inPosition.Z;
            World = Matrix.CreateScale(Scale) *
             Matrix.CreateRotationX(Rotation.X) *
              Matrix.CreateRotationY(Rotation.Y) *
              Matrix.CreateRotationZ(Rotation.Z) *
              Matrix.CreateTranslation(Position);
        }


        public void PositionRotate(ref Vector3 Pos,ref Vector3 Rot,ref float Scal)
        {
            // Every step applies once per call. A full left-stick X of 1.0 moves 0.1 units. Any
            // trigger press, however light, raises the model by 0.05, and the shoulder button
            // lowers it by 0.05.
            Pos.X += Game1.GameHelper.GS.ThumbSticks.Left.X / 10;
            if (Game1.GameHelper.GS.Triggers.Left > 0)
                Pos.Y += 0.05f;
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.LeftShoulder))
                Pos.Y -= 0.05f;
            Pos.Z += Game1.GameHelper.GS.ThumbSticks.Left.Y / 10;

            // Right stick X turns about X and right stick Y about Z, at 0.1 radians per call at
            // full tilt. The right trigger and right shoulder turn about Y by 0.05.
            Rot.X += Game1.GameHelper.GS.ThumbSticks.Right.X / 10;
            if (Game1.GameHelper.GS.Triggers.Right > 0)
                Rot.Y += 0.05f;
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.RightShoulder))
                Rot.Y -= 0.05f;
            Rot.Z += Game1.GameHelper.GS.ThumbSticks.Right.Y / 10;
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.Y))
                Scal += 0.001f;
            // Scale has no lower bound: starting from 0.1, about 100 calls with A held reach zero.
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.A))
                Scal -= 0.001f;
            World = Matrix.CreateScale(Scale) *
              Matrix.CreateRotationX(Rotation.X) *
               Matrix.CreateRotationY(Rotation.Y) *
               Matrix.CreateRotationZ(Rotation.Z) *
               Matrix.CreateTranslation(Position);            
        }
    }
}
