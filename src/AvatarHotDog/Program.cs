/*
 * Entry point that creates the game, runs its loop until it exits, then disposes it.
 */
namespace AvatarHotDog
{
    static class Program
    {
        static void Main(string[] args)
        {
            Program.StartGame();
        }

        public static void StartGame()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
