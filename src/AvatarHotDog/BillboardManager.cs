using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarHotDog
{
    /// <summary>
    /// The billboards that stand around the stage: one on each side of the crowd and one behind
    /// it, all turned toward the table.
    /// </summary>
    public class BillboardManager
    {
        public List<DrawModel> Billboards = new List<DrawModel>();

        public void LoadBillBoards(ContentManager Content)
        {
            Billboards.Clear();
            Billboards.Add(new DrawModel(Content.Load<Model>("Billboards/Billboard1"), new Vector3(-9f, 0.75f, -15f), new Vector3(0, MathHelper.PiOver4, 0), 0.05f));
            Billboards.Add(new DrawModel(Content.Load<Model>("Billboards/Billboard2"), new Vector3(9.5f, 0.75f, -15f), new Vector3(0, -MathHelper.PiOver4, 0), 0.05f));
            Billboards.Add(new DrawModel(Content.Load<Model>("Billboards/Billboard3"), new Vector3(0.3f, 0.75f, -25f), Vector3.Zero, 0.05f));
        }

        public void Draw(AvatarCamera Camera)
        {
            foreach (DrawModel billboard in Billboards)
            {
                billboard.Draw(Camera);
            }
        }
    }
}
