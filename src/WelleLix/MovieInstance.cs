using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WelleLix
{
    /// <summary>
    /// Plays a sprite sheet laid out frameCountW cells across by frameCountH down. It steps through
    /// a row left to right, then moves to the next row.
    /// </summary>
    class MovieInstance
    {
        private float timer;            //counts ms until the next frame should happen
        /// <summary>
        /// 1000 ms / 30 frames = 33.33 ms per frame.
        /// </summary>
        public float interval = 33.333333333f;       // the default is 30 fps so my interval is 33ms time to switch frames - editable.

        public bool done = false;       //is the movie done? do we want to end it early? is it showing or not...
        public bool loop = false;

        private int currentFrameW = 0; //I went through and made each animation a sheet.  these are pointers to the width and heights
        private int currentFrameH = 0; // this one is the current frame we are on out of WxH

        public int spriteHeight = 300;  // default frame height, recalculated from the sprite sheet in the constructors

        private int frameCountH = 10; // number of vertical frames
        private int frameCountW = 6;  // number of horizontal frames
        public int spriteWidth = 450; // see height comment



        public Rectangle sourceRect;            // sign so I know where in the spritewe are 
        public Rectangle destinationRect;
        public Texture2D Sprite;                //picture where the animation is

        public Vector3 Offset = Vector3.Zero;
        public int currentFrameCount = 0; // incremented each frame
        public float Scale = 1f;
        public float ScaleAmount = 15;

        //blood spatter, rock destruction
        public MovieInstance(int frameW, int frameH, Rectangle Destination, ref Texture2D SpriteSheet, bool Done)
        {
            frameCountH = frameH;
            frameCountW = frameW;
            destinationRect = Destination;
            // Integer division: a 2700x3000 sheet cut 6 wide by 10 high gives 450x300 cells, and
            // any leftover pixels are never shown. Frame counts must be above zero.
            spriteHeight = SpriteSheet.Height / frameCountH; // texture height / how many frames there are vertically
            spriteWidth = SpriteSheet.Width / frameCountW; // ^^^ except horizontal
            currentFrameCount = 0;
            Sprite = SpriteSheet;
            done = Done;
        }

        //regular RockBreak
        public MovieInstance(int frameW, int frameH, ref Texture2D SpriteSheet, bool Done)
        {
            frameCountH = frameH;
            frameCountW = frameW;
            // Sits at the top-left corner at 100x100 until an Activate call gives it a position.
            destinationRect = new Rectangle(0, 0, 100, 100);
            spriteHeight = SpriteSheet.Height / frameCountH; // texture height / how many frames there are vertically
            spriteWidth = SpriteSheet.Width / frameCountW; // ^^^ except horizontal
            Sprite = SpriteSheet;
            done = Done;
        }

        public void Activate()
        {
            timer = 0;
            currentFrameH = 0;
            currentFrameW = 0;
            done = false;
            currentFrameCount = 0;
        }

        //to locate the object, or they screw up later.... stupid pointers
        public void Activate(Vector2 pos, int RockType)
        {
            timer = 0;
            currentFrameH = 0;
            currentFrameW = 0;
            switch (RockType)
            {
                case 1:
                    destinationRect = new Rectangle((int)pos.X - 50, (int)pos.Y - 50, 100, 100);
                    break;
                case 2:
                    destinationRect = new Rectangle((int)pos.X - 100, (int)pos.Y - 100, 200, 200);
                    break;
                case 3:
                    destinationRect = new Rectangle((int)pos.X - 200, (int)pos.Y - 200, 400, 400);
                    break;
            }
            done = false;
            loop = false;
            currentFrameCount = 0;
        }
        public void Activate(Rectangle Destination)
        {
            currentFrameCount = 0;
            timer = 0;
            currentFrameH = 0;
            currentFrameW = 0;
            done = false;
            loop = false;
            destinationRect = Destination;
        }

        //updates destination rectangle and framing to be appropriate
        public void Update(GameTime gameTime, Vector3 Pos)
        {
            //if their in the distance, its quite small
            if (Pos.Z < 1)
            {
                // Closer to the camera means bigger. With the default ScaleAmount of 15, Z = 0.9
                // gives 1.5 and Z = 0.5 gives 7.5.
                Scale = (1f - Pos.Z) * ScaleAmount;
            }
            //if they are behind the camera, dont draw anything
            else
            {
                Scale = 0f;
            }

            // Centred on Pos.X/Pos.Y. At scale 0 the rectangle has no size.
            destinationRect = new Rectangle((int)(Pos.X - ((spriteWidth / 2) * Scale)), (int)(Pos.Y - ((spriteHeight / 2) * Scale)), (int)(spriteWidth * Scale), (int)(spriteHeight * Scale));
            UpdateFilm(gameTime);
        }
        public void Update(GameTime gameTime)
        {
            UpdateFilm(gameTime);


        }
        //figure out which frame to display
        private void UpdateFilm(GameTime gameTime)
        {
            if (!done) //movie's playing
            {
                timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Strict > holds each frame for at least one interval. The timer is reset to zero
                // rather than reduced, so leftover time is dropped.
                if (timer > interval)
                {
                    currentFrameCount++;
                    currentFrameW++; // done with the frame go to next
                    if (currentFrameW > frameCountW - 1)
                    {
                        currentFrameW = 0;
                        currentFrameH++;
                        if (currentFrameH > frameCountH - 1)
                        {
                            currentFrameH = 0;
                            // After the last cell it wraps back to the first. A movie that doesn't
                            // loop stops there, so its sourceRect stays on cell (0,0).
                            if (!loop)
                            {
                                done = true;
                            }
                        }
                    }
                    timer = 0;
                }
            }
            sourceRect = new Rectangle(currentFrameW * spriteWidth, currentFrameH * spriteHeight, spriteWidth, spriteHeight);
        }
        private void ClearInstance() //for reusing sprites - resets them to get rid of mem alloc issue I had a prob with before
        {
            Offset = Vector3.Zero;
            destinationRect = Rectangle.Empty;
        }
    }
}
