// Stand-in of the XNA Framework 3.1: GamerServicesComponent.
namespace Microsoft.Xna.Framework.GamerServices
{
    // There is no gamer service to run.
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
