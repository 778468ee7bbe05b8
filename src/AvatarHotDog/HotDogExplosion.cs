/*
 * Keeps a fixed pool of 25 hot dogs that are reused instead of reallocated.
 * ActivateHotDogExplosion relaunches idle ones from a given point. Update advances every hot dog
 * and takes it out of use when its lifetime runs out or it touches one of two fixed collision
 * volumes. Draw passes every pooled hot dog to its own Draw, whether or not it is in use.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
#endregion
namespace AvatarHotDog {
	public class HotDogExplosion {
		public List<HotDog> HotDogs;
	    public Random rand;
	    public BoundingBox Bounds;
	    public BoundingSphere CenterPieceBounds;
	    private Vector3 LowPoint = new Vector3(-0.9063053f, 2.698999f, -12.96265f);
	    private Vector3 HighPoint = new Vector3(1.500481f, 3.198999f, -8.96484f);
		public HotDogExplosion() {
			rand = new Random();
			HotDogs = new List<HotDog>();
			for (int i = 0; i < 25; i++) {
				HotDogs.Add(new HotDog(rand, Vector3.Zero));
			}
            Bounds = new BoundingBox(LowPoint, HighPoint);
            CenterPieceBounds= new BoundingSphere(new Vector3(0.3523199f, 3.149997f, -12.15354f), 0.8f);
		}
		/// <summary>
		/// Only idle hot dogs are relaunched. The stop check runs after every item, so at most 16
		/// launch per call (count reaches 16, then break), and fewer if fewer are idle.
		/// </summary>
		public void ActivateHotDogExplosion(Vector3 Position) {
			int count = 0;
			foreach (HotDog item in HotDogs) {
				if (!item.InUse) {
					item.ResetExplosion(rand, Position);
					count++;
				} if (count > 15) { break; }
			}
		}
		public void Update() {
			foreach (HotDog item in HotDogs) {
				item.UpdateExplosion();
				if (item.InUse) {
					// Below 60 lifetime, horizontal speed shrinks by 10% each update, for example
					// 1.0, 0.9, 0.81, while vertical speed is left alone.
					if (item.LifeTime < 60) {
						item.Velocity.X *= 0.9f;
						item.Velocity.Z *= 0.9f;
					}
					if (item.LifeTime < 0) { item.InUse = false; }
					if (Bounds.Intersects(item.Bounds)) {
						item.InUse = false;
					}
                    // The centre sphere only takes out falling hot dogs, so one still rising
                    // through it keeps flying.
                    if (item.Velocity.Y < 0) {
                        if (CenterPieceBounds.Intersects(item.Bounds)) {
                            item.InUse = false;
                        }
                    }
				}
			}
		}
	    public void CheckCollision(Vector3 PointToCheck) {
	    }
		public void Draw(AvatarCamera Cam) {
			foreach (HotDog item in HotDogs) {
				item.Draw(Cam, true);
			}
		}
	}
}
