/*
 * Holds one 3D menu item that eases between an unselected and a selected placement. A caller sets
 * IsSelected, and each Update moves Position and Scale a tenth of the way toward the matching
 * targets, then rebuilds World and Bounds from them. Draw renders the selected or unselected model
 * with that World and the camera's view and projection.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;

#endregion

namespace AvatarHotDog
{
    public class MenuSphereOption
    {
        public Vector3 UnSelectedPosition, SelectedPosition, Position;
        public float Scale, SelectedScale, UnselectedScale;
        public BoundingSphere Bounds;
        public Model SelectedModel, UnSelectedModel;
        public bool IsSelected;
        public Matrix World;

        public MenuSphereOption(Vector3 StartPos, Model Selected, Model Unselected)
        {
            IsSelected = false;
            SelectedScale = .01f;
            UnselectedScale = .005f;
            Scale = .005f;

            SelectedModel = Selected;
            Position = StartPos;
            UnSelectedModel = Unselected;
            UnSelectedPosition = StartPos;
            SelectedPosition = StartPos;
            // The selected placement is the start point moved 2 units along -Z, with X and Y
            // unchanged.
            SelectedPosition.Z = StartPos.Z - 2f;
            // The bound radius is 100 times the scale: 0.5 at the unselected size and 1 at the
            // full selected size.
            Bounds = new BoundingSphere(Position, Scale * 100);

            // Each model is turned a quarter turn about Y before being moved into place.
            World = Matrix.CreateScale(Scale) * Matrix.CreateRotationY(MathHelper.PiOver2) * Matrix.CreateTranslation(Position);
        }

        public void Update()
        {
            if (IsSelected)
            {
                Position = Vector3.Lerp(Position, SelectedPosition, .1f);
                // Easing by 10% per update means a scale going from 0.005 toward 0.01 becomes
                // 0.0055 after the first call and gets closer on each later call.
                Scale = MathHelper.Lerp(Scale, SelectedScale, .1f);
            }
            else
            {
                Position = Vector3.Lerp(Position, UnSelectedPosition, .1f);
                Scale = MathHelper.Lerp(Scale, UnselectedScale, .1f);
            }

            World = Matrix.CreateScale(Scale) * Matrix.CreateRotationY(MathHelper.PiOver2) * Matrix.CreateTranslation(Position);
            Bounds = new BoundingSphere(Position, Scale * 100);
        }

        public void Draw(AvatarCamera Camera)
        {
            if (IsSelected)
            {
                foreach (ModelMesh mesh in SelectedModel.Meshes)
                {
                    // The loop casts every effect to BasicEffect, so both models must use
                    // BasicEffect for their meshes.
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.World = World;
                        be.View = Camera.View;
                        be.Projection = Camera.Projection;
                    }
                    mesh.Draw();
                }
            }
            else
            {
                foreach (ModelMesh mesh in UnSelectedModel.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.World = World;
                        be.View = Camera.View;
                        be.Projection = Camera.Projection;
                    }
                    mesh.Draw();
                }
            }
        }
    }
}
