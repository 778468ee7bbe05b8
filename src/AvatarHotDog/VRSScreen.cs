/*
 * Builds one of two side panels, left or right, each pairing a background with a frozen pose of a
 * player's avatar. Reset copies the given avatar, holds it halfway through its eating clip and
 * places it for the chosen side. Render then draws background and avatar into a render target and
 * keeps the result in Texture, while Draw paints the same content straight to the current target.
 * Reset must run before Render or Draw, since both use Avatar.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarHotDog
{
    public class VRSScreen
    {
        public Vector2 Position, StartPosition;
        public string Text;
        public Vector2 TextOffset;
        public Texture2D Texture, background;
        public AvatarPlayer Avatar;
        public bool Left, Rendered;
        
        public VRSScreen(Texture2D Background, bool Left)
        {
            background = Background;
            Texture = Background;
            this.Left = Left;

            if (Left)
            {
                Text = "Level 1";
                // The left panel starts 1280 pixels to the left of the origin; the right one
                // starts 1280 to the right.
                StartPosition = new Vector2(-1280, 0);
                TextOffset = new Vector2(100, 310);
            }
            else
            {
                Text = "InsertFunnyQuote";
                StartPosition = new Vector2(1280, 0);
                TextOffset = new Vector2(855, 260);
            }

            Position = StartPosition;
        }

        public VRSScreen(bool Left)
        {
            this.Left = Left;

            if (Left)
            {
                Text = "Level 1";
                StartPosition = new Vector2(-1280, 0);
                TextOffset = new Vector2(100, 310);
            }
            else
            {
                Text = "InsertFunnyQuote";
                StartPosition = new Vector2(1280, 0);
                TextOffset = new Vector2(855, 260);
            }

            Position = StartPosition;
        }

        public void Reset(AvatarPlayer avatar)
        {
            // The new AvatarPlayer is built from the given player's playerIndex, PRS and
            // Discription.
            Avatar = new AvatarPlayer(avatar.playerIndex, avatar.PRS, avatar.Discription);
            Avatar.CurrentAnimation = AvatarPlayer.AimationState.Eating;
            // The clip is set to half its length, e.g. 1.5 s into a 3 s clip.
            Avatar.Eating.CurrentPosition = new TimeSpan(avatar.Eating.Length.Ticks / 2);

            // Only the bones listed in TopBones take the eating pose; all other entries of
            // BonesToDraw keep their values.
            for (int i = 0; i < Avatar.TopBones.Count; i++)
            {
                Avatar.BonesToDraw[Avatar.TopBones[i]] = Avatar.Eating.BoneTransforms[Avatar.TopBones[i]];
            }

            if (Left)
            {
                StartPosition = new Vector2(-1280, 0);
                Position = StartPosition;
                Avatar.PRS = new PosRoScale(new Vector3(2.091181f, 2.399f, -11.5959f),
                    new Vector3(0f, 7.55f, 0f), 1.664f);
            }
            else
            {
                StartPosition = new Vector2(1280, 0);
                Position = StartPosition;
                Avatar.PRS = new PosRoScale(new Vector3(-1.512187f, 2.399f, -11.48231f),
                    new Vector3(0f, 11.25001f, 0f), 1.664f);
            }

            Avatar.Renderer.World = GetFromPRS(Avatar.PRS);
            // Rendered stays false until the next Render call fills Texture for this avatar.
            Rendered = false;
        }

        public void Render(RenderTarget2D Target)
        {
            Game1.graphics.GraphicsDevice.SetRenderTarget(0, Target);

            // Clearing to white with zero alpha leaves every pixel that the background and avatar
            // do not cover transparent. Depth is reset to 1 so the avatar's depth test starts
            // fresh.
            Game1.graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, new Color(Color.White, (byte)0), 1, 0);

            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            Game1.spriteBatch.Draw(background, Vector2.Zero, Color.White);
            Game1.spriteBatch.End();
            
            Avatar.Draw3D(MainGame.GameCamera);
            
            // Switching back to the back buffer must come before GetTexture, which reads the
            // finished target.
            Game1.graphics.GraphicsDevice.SetRenderTarget(0, null);

            Texture = Target.GetTexture();
            Rendered = true;
        }

        public void Draw()
        {
            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            Game1.spriteBatch.Draw(background, Vector2.Zero, Color.White);
            Game1.spriteBatch.End();
            // Unlike Render, this draws into whatever target is current and leaves Texture and
            // Rendered as they are.
            Avatar.Draw3D(MainGame.GameCamera);
        }

        private Matrix GetFromPRS(PosRoScale PRS)
        {
            return Matrix.CreateScale(PRS.Scale) * Matrix.CreateRotationX(PRS.Rotation.X) * Matrix.CreateRotationY(PRS.Rotation.Y) * Matrix.CreateRotationZ(PRS.Rotation.Z) * Matrix.CreateTranslation(PRS.Position);
        }
    }
}
