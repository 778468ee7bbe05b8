using System;
using System.IO;
using AvatarHotDog;
using Xunit;

// The game keeps its screens in statics and talks through the console, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AvatarHotDog.Tests
{
    /// <summary>
    /// Runs the game as Program starts it, on the given input, and gives back what it printed.
    /// </summary>
    static class GameRunner
    {
        public static string Run(string input)
        {
            string unread;
            return Run(input, out unread);
        }

        public static string Run(string input, out string unread)
        {
            // The screen stack and the menu index are static, so each run starts from the intro.
            Game1.GameScreenStack.Clear();
            MenuScreen.SelectedMenuIndex = 0;
            StringReader reader = new StringReader(input);
            StringWriter output = new StringWriter();
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            Console.SetIn(reader);
            Console.SetOut(output);
            try
            {
                Program.StartGame();
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            unread = reader.ReadToEnd();
            return output.ToString();
        }

        /// <summary>
        /// The same line repeated, for mashing: "A B X Y\n\n" presses each button every other frame.
        /// </summary>
        public static string Repeat(string lines, int times)
        {
            return string.Concat(System.Linq.Enumerable.Repeat(lines, times));
        }
    }
}
