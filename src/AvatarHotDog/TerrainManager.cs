/*
 * TerrainManager loads the terrain effect and textures, then places the terrain with a world
 * matrix built from TerrainPosition at half scale. It lets the arrow and W/S keys nudge that
 * position, and it samples the terrain's height map by raw X and Z. SpinningButton draws one model
 * from a list that spins around Y and pulses in scale. After a reset it bobs on a damped spring
 * around its rest height, and while it grows it reports a screen position for 2D drawing.
 * PositionRotate lets the gamepad move, rotate and rescale it.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TerrainLOD.Components;
#endregion
namespace AvatarHotDog {
    public class TerrainManager {
        public Terrain terrain;
        private Texture2D sandTexture, grassTexture, rockTexture, snowTexture;
        private Effect gridEffect;
        private Texture2D displacementTexture, displacementNormal;
        public float terrainHeight;
        private Vector3 TerrainPosition = new Vector3(-55.1f, -5.5f, -53.5f);
        public float FogDistance = 180f;
        public void LoadTerrain(ContentManager Content, GraphicsDeviceManager Graphics) {
            gridEffect = Content.Load<Effect>("Terrain/Terrain");
            displacementTexture = Content.Load<Texture2D>("Terrain/Level2Terrain");
            displacementNormal = Content.Load<Texture2D>("Terrain/grassNormal");
            sandTexture = Content.Load<Texture2D>("Terrain/sandTest");
            grassTexture = Content.Load<Texture2D>("Terrain/newSand");
            rockTexture = Content.Load<Texture2D>("Terrain/newGrass");
            snowTexture = Content.Load<Texture2D>("Terrain/rock");
            terrain = new Terrain();
            terrain.FogDistance = FogDistance;
            // The slot each texture fills is set by argument order here, whatever the field names
            // say.
            terrain.LoadGraphicsContent(Graphics.GraphicsDevice, gridEffect, displacementTexture, displacementNormal, sandTexture, grassTexture, rockTexture, snowTexture);
            terrain.TerrainWorld = Matrix.CreateScale(0.5f) * Matrix.CreateWorld(TerrainPosition, Vector3.Forward, Vector3.Up);
            // terrainHeight is the negated Y offset, 5.5 for the starting position of -5.5.
            terrainHeight = -TerrainPosition.Y;
        }
        /// <summary>
        /// Needs LoadTerrain to have run first so terrain exists. Up and Down move X by 0.05, Left
        /// and Right move Z by 0.1, and W and S move Y by 0.1. Each pair uses else, so Up wins over
        /// Down when both are held. The world matrix and terrainHeight are rebuilt the same way as
        /// in LoadTerrain.
        /// </summary>
        public void UpdatePosition() {
            if (Game1.GameHelper.KS.IsKeyDown(Keys.Up)) { TerrainPosition.X -= 0.05f; }
            else if (Game1.GameHelper.KS.IsKeyDown(Keys.Down)) { TerrainPosition.X += 0.05f; }
            if (Game1.GameHelper.KS.IsKeyDown(Keys.Left)) { TerrainPosition.Z += 0.1f; }
            else if (Game1.GameHelper.KS.IsKeyDown(Keys.Right)) { TerrainPosition.Z -= 0.1f; }
            if (Game1.GameHelper.KS.IsKeyDown(Keys.W)) { TerrainPosition.Y += 0.1f; }
            else if (Game1.GameHelper.KS.IsKeyDown(Keys.S)) { TerrainPosition.Y -= 0.1f; }
            terrain.TerrainWorld = Matrix.CreateScale(0.5f) * Matrix.CreateWorld(TerrainPosition, Vector3.Forward, Vector3.Up);
            terrainHeight = -TerrainPosition.Y;
        }
        public void Draw(AvatarCamera Camera) {
            terrain.Draw(Camera, false);
        }
        /// <summary>
        /// The height map is indexed [Z, X] with raw coordinates, which are not transformed by
        /// TerrainWorld. Each is clamped to 1..511 and then truncated, so Z 600.7 reads row 511 and
        /// X 3.9 reads column 3.
        /// </summary>
        public float GetHeight(ref Vector3 Pos) {
            return terrain.heightMap[
                (int)MathHelper.Clamp(Pos.Z, 1, 511),
                (int)MathHelper.Clamp(Pos.X, 1, 511)];
        }
        /// <summary>
        /// Only positions with Y above -1 are sampled; anything lower gets 0. Unlike GetHeight,
        /// indexes here clamp down to 0.
        /// </summary>
        public float GetAccurateHeight(ref Vector3 Position) {
            if (Position.Y > -1) {
                float x = Position.X - (float)System.Math.Floor(Position.X);
                float y = Position.Z - (float)System.Math.Floor(Position.Z);
                // This blends the cell with its diagonal neighbour using the fractional parts. For
                // X 10.2 and Z 20.6, x is 0.2, y is 0.6 and index is 0.4, so the result is 40% of
                // the way from [20,10] to [21,11].
                float index = (x + y) / 2;
                return MathHelper.Lerp(
                    terrain.heightMap[(int)MathHelper.Clamp(Position.Z, 0, 511), (int)MathHelper.Clamp(Position.X, 0, 511)],
                    terrain.heightMap[(int)MathHelper.Clamp(Position.Z + 1, 0, 511), (int)MathHelper.Clamp(Position.X + 1, 0, 511)],
                    index);
            } else { return 0; }
        }
    }
	#region Spinning Button
    public class SpinningButton {
	    public List<Model> models;
	    public int ActiveIndex;
	    public Matrix World;
	    public PosRoScale PRS;
		public Vector3 DrawPosition;
		public Vector3 Velocity;
		public Vector3 Acceleration;
		public Vector2 TransformedPosition;
        /// <summary>
        /// Scale steps by 0.0025 between these bounds. From 0.02248 while shrinking it drops to
        /// 0.01998, and the next update flips ScaleUp because that is no longer above 0.02.
        /// </summary>
        public float MaxScale = 0.03f, MinScale = 0.02f;
        public bool ScaleUp = false;
        public float ScaleSpeed = 0.0025f;
        /// <summary>
        /// Added to the projected screen point to place the 2D output relative to the 3D button.
        /// </summary>
        Vector2 TransformOffset = new Vector2(-85.00365f, 48.01482f);
		public float Scale2D = 0.92798305f;
	    private int ShowMashCount = 0;

	    public SpinningButton(List<Model> models, PosRoScale PRS) {
			this.PRS = PRS;
			DrawPosition = PRS.Position;
			this.models = models;
			ActiveIndex = 0;
			World = Matrix.CreateScale(PRS.Scale) * Matrix.CreateRotationX(PRS.Rotation.X) * Matrix.CreateRotationY(PRS.Rotation.Y) * Matrix.CreateRotationZ(PRS.Rotation.Z) * Matrix.CreateTranslation(PRS.Position);
		}
		/// <summary>
		/// Drops the button to Y 3.75 with an upward speed of 0.02 and selects which model to draw.
		/// ButtonIndex must be a valid index into models, because Draw indexes with it.
		/// </summary>
		public void ResetButton(int ButtonIndex) {
			DrawPosition.Y = 3.75f;
			Velocity.Y = 0.02f;
			ActiveIndex = ButtonIndex;
		}
		public void Update(AvatarCamera Camera) {
            if (ScaleUp) {
                if (PRS.Scale < MaxScale) {
                    PRS.Scale += ScaleSpeed;
                } else {
                    ScaleUp = false;
                }
            } else {
                if (PRS.Scale > MinScale) {
                    PRS.Scale -= ScaleSpeed;
                } else {
                    ScaleUp = true;
                }
            }
            // TransformedPosition is only meaningful while the scale is growing. The rest of the
            // time it is parked at (-200,-200), up and left of the viewport origin.
            if (ScaleUp) {
                Vector3 projectedPosition = Camera.ViewPort.Project(DrawPosition, Camera.Projection, Camera.View, Matrix.Identity);
                TransformedPosition.X = projectedPosition.X;
                TransformedPosition.Y = projectedPosition.Y;
                TransformedPosition += TransformOffset;
            } else {
                TransformedPosition = new Vector2(-200, -200);
            }
			// Acceleration of 0.001 always points toward PRS.Position.Y. Speed is clamped to ±0.02
			// and kept at 99% each update, so after ResetButton the button overshoots its rest
			// height and settles back over time.
			if (DrawPosition.Y > PRS.Position.Y) { Acceleration = new Vector3(0, -0.001f, 0); } else { Acceleration = new Vector3(0, 0.001f, 0); }
            Velocity.Y = MathHelper.Clamp(Velocity.Y, -0.02f, 0.02f);
            Velocity *= 0.99f;
			// Spins 0.1 radians per update, kept within -π..π.
			PRS.Rotation.Y = MathHelper.WrapAngle(PRS.Rotation.Y += 0.1f);
			DrawPosition += Velocity;
			Velocity += Acceleration;
			// Built from DrawPosition, the bobbing position, not PRS.Position as in the
			// constructor and PositionRotate.
			World = Matrix.CreateScale(PRS.Scale) * Matrix.CreateRotationX(PRS.Rotation.X) * Matrix.CreateRotationY(PRS.Rotation.Y) * Matrix.CreateRotationZ(PRS.Rotation.Z) * Matrix.CreateTranslation(DrawPosition);
		}
		/// <summary>
		/// Every mesh effect is cast to BasicEffect by the foreach, so a model using another effect
		/// type throws InvalidCastException.
		/// </summary>
		public void Draw(AvatarCamera Camera) {
			foreach (ModelMesh mesh in models[ActiveIndex].Meshes) {
				foreach (BasicEffect effect in mesh.Effects) {
					effect.EnableDefaultLighting();
					effect.World = World;
					effect.View = Camera.View;
					effect.Projection = Camera.Projection;
				}
				mesh.Draw();
			}
		}
		/// <summary>
		/// The PRS fields are passed by reference, so the gamepad edits are stored in PRS itself.
		/// </summary>
		public void UpdatePosition() {
            PositionRotate(ref PRS.Position, ref PRS.Rotation, ref PRS.Scale);
		}
		/// <summary>
		/// The left stick moves X and Z, the left trigger and shoulder move Y, the right stick
		/// turns X and Z, the right trigger and shoulder turn Y by 0.05, and Y and A change scale
		/// by 0.001. World is rebuilt from PRS, so this is only the rest pose that Update's bobbing
		/// works from.
		/// </summary>
		public void PositionRotate(ref Vector3 Pos, ref Vector3 Rot, ref float Scal) {
			Pos.X += Game1.GameHelper.GS.ThumbSticks.Left.X / 10;
			if (Game1.GameHelper.GS.Triggers.Left > 0) {
				Pos.Y += 0.05f;
			}
			if (Game1.GameHelper.GS.IsButtonDown(Buttons.LeftShoulder)) { Pos.Y -= 0.05f; }
			Pos.Z += Game1.GameHelper.GS.ThumbSticks.Left.Y / 10;
			Rot.X += Game1.GameHelper.GS.ThumbSticks.Right.X / 10;
			if (Game1.GameHelper.GS.Triggers.Right > 0) {
				Rot.Y += 0.05f;
			}
			if (Game1.GameHelper.GS.IsButtonDown(Buttons.RightShoulder)) { Rot.Y -= 0.05f; }
			Rot.Z += Game1.GameHelper.GS.ThumbSticks.Right.Y / 10;

			if (Game1.GameHelper.GS.IsButtonDown(Buttons.Y)) {
				Scal += 0.001f;
			}
			if (Game1.GameHelper.GS.IsButtonDown(Buttons.A)) {
				Scal -= 0.001f;
			}
            World = Matrix.CreateScale(PRS.Scale) * Matrix.CreateRotationX(PRS.Rotation.X) * Matrix.CreateRotationY(PRS.Rotation.Y) * Matrix.CreateRotationZ(PRS.Rotation.Z) * Matrix.CreateTranslation(PRS.Position);
		}
	}
	#endregion
}
