// Stand-in of the XNA Framework 3.1: GameComponent, IGameComponent and GameComponentCollection.
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework
{
    public interface IGameComponent
    {
        void Initialize();
    }

    public class GameComponent : IGameComponent
    {
        private bool enabled = true;

        public GameComponent(Game game)
        {
        }

        public bool Enabled
        {
            get { return enabled; }
        }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }
    }

    // Collection gives Add, Count, the indexer and foreach.
    public sealed class GameComponentCollection : Collection<IGameComponent>
    {
    }
}
