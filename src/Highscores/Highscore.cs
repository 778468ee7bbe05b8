namespace Highscores {
    using System;
    using System.Security.Cryptography;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Net;
    using Microsoft.Xna.Framework.Storage;

    /// <summary>
	/// Cross-platform (Windows/Xbox 360) serializable high score class.
	/// </summary>
	public class Highscore : IComparable<Highscore> {
		public DateTime When;
		public string	Gamer;
		public int		Score;
		public string	Message;
		public bool		IsLocal;

		/// <summary>
		/// Encodes this highscore to a string for saving.
		/// </summary>
		/// <returns>String</returns>
		public string Encode()
		{
			// Fields are joined with ';' without escaping. A Gamer or Message containing ';' gives
			// more than four parts, which Decode rejects. IsLocal is not saved.
			return string.Format("{0};{1};{2};{3}", When.Ticks, Gamer, Score,Message);
		}
		/// <summary>
		/// Decodes an encoded string to an highscore.
		/// </summary>
		public bool Decode(string str)
		{
			// Any parse error returns false. Fields assigned before the error keep their new
			// values.
			try 
			{
				if (str == null)
					return false;
				string[] p = str.Split(';');
				if (p.Length != 4)
					return false;
				
				When  = new DateTime(long.Parse(p[0]));
				Gamer = p[1];
				Score = int.Parse(p[2]);
				Message = p[3];
				
				return true;

			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1}",HighscoreComponent.HostType ,e.Message));
				return false;
			}
		}
		/// <summary>
		/// Writes this highscore to a network writer.
		/// </summary>
		public bool Write(PacketWriter wr)
		{
			try
			{
				// Trims Gamer and Message to 32 characters on this instance itself, not only on
				// the wire. A null Gamer or Message throws and returns false.
				if (Gamer.Length > 32)
					Gamer = Gamer.Substring(0,32);
				if (Message.Length > 32)
					Message = Message.Substring(0,32);
				wr.Write(When.Ticks);
				wr.Write(Gamer);
				wr.Write(Score);
				wr.Write(Message);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1}",HighscoreComponent.HostType ,e.Message));
				return false;
			}
			return true;
		}
		/// <summary>
		/// Read this highscore from a network reader.
		/// </summary>
		public bool Read(PacketReader rd)
		{
			try
			{
				// Read order must match Write: ticks, gamer, score, message.
				When  = new DateTime(rd.ReadInt64());
				Gamer = rd.ReadString();
				Score = rd.ReadInt32();
				Message = rd.ReadString();
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1}",HighscoreComponent.HostType ,e.Message));
				return false;
			}
			return true;
		}
		/// <summary>
		/// Compares two highscore instances.
		/// </summary>
		public int CompareTo(Highscore other)
		{
			// Sorts best first: higher Score, then the later When, then Gamer in reverse order. A
			// null other sorts after this one.
			if (other == null)
				return -1;
			if (other.Score > this.Score)
				return 1;
			else
				if (other.Score < this.Score)
				return -1;
			else
				if (other.When > this.When)
				return 1;
			else
				if (other.When < this.When)
				return -1;
			else
				return other.Gamer.CompareTo(this.Gamer);
		}
	}
}
