/*
 * Animates and places a row of randomly generated avatars. Every avatar shares the same four
 * preset clips. Update advances each clip once, then lets each avatar count down and now and then
 * switch to a random clip. Draw poses each avatar with the bone transforms of its current clip, so
 * avatars on the same clip move in step. UpdateWater, UpdateNoWater and UpdateGameOver ease the
 * crowd's anchor toward a target point and rebuild every avatar's world matrix, while
 * PositionRotate adjusts caller-supplied placement values from the gamepad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace AvatarHotDog
{
    public class AvatarCrowd
    {
        public List<AvatarCrowdAvatar> Avatars;
        public List<AvatarAnimation> Animations;
        public Vector3 StartPosition = new Vector3(-5.998866f, .75f, -12.8715f);
        public Vector3 Position = new Vector3(-5.998866f, .75f, -12.8715f);
        public Vector3 WaterPosition = new Vector3(-5.998866f, .75f, -14.8715f);
        public Vector3 GameOverPosition = new Vector3(-5.998866f, .75f, -20.8715f);
        public Vector3 Rotation = new Vector3(.111883f, 3.14f, .0371f);
        public float Scale = 1.408f;
        public float Offset = .75f;

        /// <summary>
        /// One generator serves both the initial clip choice in the constructor and the later
        /// re-picks, which each avatar makes through Update.
        /// </summary>
        private Random Rand = new Random();

        public AvatarCrowd(int NumberAvatars, int NumRows)
        {
            Animations = new List<AvatarAnimation>();
            Avatars = new List<AvatarCrowdAvatar>();

            Animations.Add(new AvatarAnimation(AvatarAnimationPreset.Celebrate));
            Animations.Add(new AvatarAnimation(AvatarAnimationPreset.Clap));
            Animations.Add(new AvatarAnimation(AvatarAnimationPreset.FemaleLaugh));
            Animations.Add(new AvatarAnimation(AvatarAnimationPreset.MaleSurprised));

            for (int i = 0; i < NumberAvatars; i++)
            {
                Avatars.Add(new AvatarCrowdAvatar(Rand.Next(Animations.Count)));
            }

            // Places the avatars at the starting anchor before the first frame, since Position
            // begins equal to StartPosition.
            UpdateAvatarPositions();
        }

        public void Update(GameTime gameTime, AvatarCamera Camera)
        {
            for (int i = 0; i < Animations.Count; i++)
            {
                // The true argument loops each clip, so a clip keeps playing for as long as
                // avatars use it.
                Animations[i].Update(gameTime.ElapsedGameTime, true);
            }

            for (int i = 0; i < Avatars.Count; i++)
            {
                Avatars[i].Update(ref Rand, Camera);
            }
        }

        public void UpdateGameOver()
        {
            // Each call moves 3% of the remaining distance, so the motion slows near the target.
            // Going from Z -12.8715 toward -20.8715, the first call moves Z by 0.24.
            Position = Vector3.Lerp(Position, GameOverPosition, .03f);
            UpdateAvatarPositions();
        }

        public void UpdateWater()
        {
            Position = Vector3.Lerp(Position, WaterPosition, .03f);
            UpdateAvatarPositions();
        }

        public void UpdateNoWater()
        {
            Position = Vector3.Lerp(Position, StartPosition, .03f);
            UpdateAvatarPositions();
        }

        private void UpdateAvatarPositions()
        {
            for (int i = 0; i < Avatars.Count; i++)
            {
                // Scale is applied first, then rotations about X, Y and Z, then translation.
                // Avatar i sits Offset*i along X from Position, so avatar 3 is 2.25 units along X
                // from it.
                Avatars[i].Renderer.World = Matrix.CreateScale(Scale) * Matrix.CreateRotationX(Rotation.X) * Matrix.CreateRotationY(Rotation.Y) * Matrix.CreateRotationZ(Rotation.Z) * Matrix.CreateTranslation(Position + new Vector3(Offset * i, 0, 0));
            }
        }

        public void Draw()
        {
            for (int i = 0; i < Avatars.Count; i++)
            {
                // Each avatar is posed by its own AnimationIndex into the shared clip list, with a
                // new default expression on every draw.
                Avatars[i].Renderer.Draw(Animations[Avatars[i].AnimationIndex].BoneTransforms, new AvatarExpression());
            }
        }

        public void PositionRotate(ref Vector3 Pos, ref Vector3 Rot, ref float Scal)
        {
            // A full left-stick push moves 0.1 units per call. Triggers and shoulder buttons step
            // Y by 0.05, and the Y and A buttons change the scale by 0.001.
            Pos.X += Game1.GameHelper.GS.ThumbSticks.Left.X / 10;

            if (Game1.GameHelper.GS.Triggers.Left > 0)
                Pos.Y += 0.05f;
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.LeftShoulder))
                Pos.Y -= 0.05f;

            Pos.Z += Game1.GameHelper.GS.ThumbSticks.Left.Y / 10;

            Rot.X += Game1.GameHelper.GS.ThumbSticks.Right.X / 10;

            if (Game1.GameHelper.GS.Triggers.Right > 0)
                Rot.Y += 0.05f;
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.RightShoulder))
                Rot.Y -= 0.05f;

            Rot.Z += Game1.GameHelper.GS.ThumbSticks.Right.Y / 10;

            if (Game1.GameHelper.GS.IsButtonDown(Buttons.Y))
                Scal += 0.001f;

            if (Game1.GameHelper.GS.IsButtonDown(Buttons.A))
                Scal -= 0.001f;
        }

        public class AvatarCrowdAvatar
        {
            public AvatarRenderer Renderer;
            public int AnimationIndex;
            private int AnimationCount = 0;

            public AvatarCrowdAvatar(int index)
            {
                Renderer = new AvatarRenderer(AvatarDescription.CreateRandom(), true);
                AnimationIndex = index;
            }

            public void Update(ref Random Rand, AvatarCamera Camera)
            {
                // AnimationCount starts at 0, so the first Update already drops it below zero and
                // replaces the clip chosen in the constructor.
                AnimationCount--;

                if (AnimationCount < 0)
                {
                    // The next switch comes after 100 to 999 further updates.
                    AnimationCount = Rand.Next(100, 1000);
                    // The 4 matches the four clips the crowd constructor loads, and Draw indexes
                    // Animations with this value.
                    AnimationIndex = Rand.Next(4);
                }
                Renderer.View = Camera.View;
                Renderer.Projection = Camera.Projection;
            }
        }
    }
}
