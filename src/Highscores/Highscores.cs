using System.Diagnostics.CodeAnalysis;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Highscores
{
	/// <summary>
	/// Handler receiving the sending component and its highest score.
	/// </summary>
	public delegate void HighscoresChanged(HighscoreComponent sender, Highscore highestScore);
}
