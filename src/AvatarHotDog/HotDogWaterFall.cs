using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarHotDog
{
    /// <summary>
    /// The menu's stream of hot dogs: a fixed pool of pieces launched from one spot above the
    /// menu boxes, each relaunched some time after it has fallen out.
    /// </summary>
    public class HotDogWaterFall
    {
        private List<HotDog> HotDogs;
        private Random rand;
        /// <summary>
        /// Above the middle box, inside the menu camera's view.
        /// </summary>
        private Vector3 StartPosition = new Vector3(15f, 14.5f, 23f);

        public HotDogWaterFall()
        {
            rand = new Random();
            HotDogs = new List<HotDog>();
            for (int i = 0; i < 30; i++)
            {
                HotDogs.Add(new HotDog(rand, StartPosition));
            }
        }

        public void Update()
        {
            foreach (HotDog item in HotDogs)
            {
                if (item.InUse)
                {
                    item.Update();
                }
                else if (rand.Next(20) == 0)
                {
                    // An idle piece waits a random number of frames (20 on average) before it is
                    // launched again, so the pieces spread out into a stream.
                    item.ResetWaterFall(rand, StartPosition);
                }
            }
        }

        public void Draw(AvatarCamera Camera)
        {
            // HotDog.Draw sets only World, so the shared model gets the view and the lighting
            // here.
            foreach (ModelMesh mesh in GlobalModelLibrary.HotDog.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.View = Camera.View;
                    effect.Projection = Camera.Projection;
                }
            }

            // Pieces not in use are skipped by HotDog.Draw itself.
            foreach (HotDog item in HotDogs)
            {
                item.Draw(Camera, true);
            }
        }
    }
}
