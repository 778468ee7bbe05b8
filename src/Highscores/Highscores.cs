using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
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

	/// <summary>
	/// Keeps the high-score table, best first, and saves it in isolated storage, one
	/// Highscore.Encode() line an entry.
	/// </summary>
	public class HighscoreComponent : GameComponent
	{
		/// <summary>
		/// The name this machine is given in trace lines.
		/// </summary>
		public static string HostType = Environment.MachineName;

		public List<Highscore> Highscores = new List<Highscore>();

		/// <summary>
		/// Raised by Add when the best score changes.
		/// </summary>
		public event HighscoresChanged HighscoresChanged;

		private const int MaxEntries = 10;
		private const string FileName = "highscores.txt";

		public HighscoreComponent(Game game)
			: base(game)
		{
		}

		/// <summary>
		/// Replaces the table with the saved one; lines that Decode rejects are skipped, and no
		/// file gives an empty table.
		/// </summary>
		public void Load()
		{
			Highscores.Clear();
			try
			{
				using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
				{
					if (store.FileExists(FileName))
					{
						using (StreamReader reader = new StreamReader(store.OpenFile(FileName, FileMode.Open, FileAccess.Read)))
						{
							string line;
							while ((line = reader.ReadLine()) != null)
							{
								Highscore highscore = new Highscore();
								if (highscore.Decode(line))
								{
									Highscores.Add(highscore);
								}
							}
						}
					}
				}
			}
			catch (IsolatedStorageException e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1}", HostType, e.Message));
			}
			catch (IOException e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1}", HostType, e.Message));
			}
			SortAndTrim();
		}

		/// <summary>
		/// Inserts the score, keeps the best MaxEntries and saves the table.
		/// </summary>
		public void Add(Highscore highscore)
		{
			Highscore best = Highscores.Count > 0 ? Highscores[0] : null;

			Highscores.Add(highscore);
			SortAndTrim();
			Save();

			if (Highscores[0] != best && HighscoresChanged != null)
			{
				HighscoresChanged(this, Highscores[0]);
			}
		}

		private void SortAndTrim()
		{
			Highscores.Sort();
			if (Highscores.Count > MaxEntries)
			{
				Highscores.RemoveRange(MaxEntries, Highscores.Count - MaxEntries);
			}
		}

		/// <summary>
		/// Rewrites the file with the whole table.
		/// </summary>
		private void Save()
		{
			try
			{
				using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
				{
					using (StreamWriter writer = new StreamWriter(store.OpenFile(FileName, FileMode.Create, FileAccess.Write)))
					{
						foreach (Highscore highscore in Highscores)
						{
							writer.WriteLine(highscore.Encode());
						}
					}
				}
			}
			catch (IsolatedStorageException e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1}", HostType, e.Message));
			}
			catch (IOException e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1}", HostType, e.Message));
			}
		}
	}
}
