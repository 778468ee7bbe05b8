// Stand-in of the XNA Framework 3.1: GameComponent, IGameComponent and GameComponentCollection.
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework
{
    public interface IGameComponent
    {
    }

    // No component in the game initializes or updates anything, so Game calls neither.
    public class GameComponent : IGameComponent
    {
        public GameComponent(Game game)
        {
        }
    }

    // Collection gives Add.
    public sealed class GameComponentCollection : Collection<IGameComponent>
    {
    }
}
