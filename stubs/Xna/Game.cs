// Stand-in of the XNA Framework 3.1: Game, the fixed-step loop driven by standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework
{
    public class Game : IDisposable
    {
        // One frame at 60 frames a second.
        private static readonly TimeSpan FrameStep = TimeSpan.FromTicks(166667);

        private ContentManager content = new ContentManager();
        private GameComponentCollection components = new GameComponentCollection();
        private bool exitRequested;

        // Set by the GraphicsDeviceManager the game builds in its constructor.
        internal GraphicsDeviceManager GraphicsManager;

        public ContentManager Content
        {
            get { return content; }
        }

        public GameComponentCollection Components
        {
            get { return components; }
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return GraphicsManager == null ? null : GraphicsManager.GraphicsDevice; }
        }

        /// <summary>
        /// Runs one frame per frame of input read from Console.In, until the input ends or until
        /// the frame in which Exit was called. Each frame whose drawn list differs from the
        /// previous frame's writes one "frame N: ..." line to Console.Out.
        /// </summary>
        public void Run()
        {
            GraphicsManager.CreateDevice();
            GraphicsDevice device = GraphicsDevice;
            InputScript.Reset(Console.In);
            MediaPlayer.Reset();
            exitRequested = false;

            Initialize();

            // Null until the first frame, so frame 1 is always written.
            List<string> previous = null;
            int frame = 0;
            while (!exitRequested && InputScript.NextFrame())
            {
                frame++;
                GameTime gameTime = new GameTime(FrameStep);
                device.Drawn.Clear();
                Update(gameTime);
                Draw(gameTime);

                List<string> drawn = new List<string>(device.Drawn);
                if (previous == null || !previous.SequenceEqual(drawn))
                {
                    Console.Out.WriteLine("frame " + frame + ":" + (drawn.Count > 0 ? " " + string.Join(" | ", drawn) : ""));
                }
                previous = drawn;
            }

            UnloadContent();
        }

        public void Exit()
        {
            exitRequested = true;
        }

        // No component needs initializing, so only LoadContent is called.
        protected virtual void Initialize()
        {
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        // No component needs updating.
        protected virtual void Update(GameTime gameTime)
        {
        }

        protected virtual void Draw(GameTime gameTime)
        {
        }

        // Nothing is held that needs releasing.
        public void Dispose()
        {
        }
    }
}
