// Stand-in of the XNA Framework 3.1: the input script that feeds GamePad and Keyboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Reads the controls held in each frame from a text reader, one line a frame:
    /// "[N] token token ..." holds those controls for N frames (default 1; "[N]" alone is N idle
    /// frames) and an empty line is one idle frame. A token is a Buttons name for pad One ("A"),
    /// "P2:", "P3:" or "P4:" and a Buttons name for those pads ("P2:A"), or "Key:" and a Keys
    /// name ("Key:Enter"); "Unplugged" ("P2:Unplugged") pulls that pad out for the line's
    /// frames. "#" starts a comment; a line holding only a comment is no frame at all, so
    /// scripts can be annotated without shifting frame numbers.
    /// </summary>
    internal static class InputScript
    {
        private static TextReader reader;
        private static int framesLeft;

        // Held buttons and pulled-out pads of pads One to Four, and the held keys, for the
        // current frame.
        internal static Buttons[] Pads = new Buttons[4];
        internal static bool[] Unplugged = new bool[4];
        internal static List<Keys> HeldKeys = new List<Keys>();

        internal static void Reset(TextReader input)
        {
            reader = input;
            framesLeft = 0;
            Pads = new Buttons[4];
            Unplugged = new bool[4];
            HeldKeys = new List<Keys>();
        }

        /// <summary>
        /// Moves to the next frame's controls; false when the input has ended.
        /// </summary>
        internal static bool NextFrame()
        {
            if (framesLeft > 0)
            {
                framesLeft--;
                return true;
            }
            while (true)
            {
                string line = reader == null ? null : reader.ReadLine();
                if (line == null)
                {
                    Pads = new Buttons[4];
                    Unplugged = new bool[4];
                    HeldKeys = new List<Keys>();
                    return false;
                }
                string text = line;
                int hash = line.IndexOf('#');
                if (hash >= 0)
                {
                    text = line.Substring(0, hash);
                    if (text.Trim().Length == 0)
                    {
                        continue;
                    }
                }
                framesLeft = ParseLine(text, line) - 1;
                return true;
            }
        }

        // Sets Pads, Unplugged and HeldKeys from the line and returns how many frames it lasts.
        private static int ParseLine(string text, string line)
        {
            Buttons[] pads = new Buttons[4];
            bool[] unplugged = new bool[4];
            List<Keys> keys = new List<Keys>();
            int count = 1;
            string[] tokens = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tokens.Length; i++)
            {
                string token = tokens[i];
                if (i == 0 && token.StartsWith("[") && token.EndsWith("]"))
                {
                    if (!int.TryParse(token.Substring(1, token.Length - 2), NumberStyles.None, CultureInfo.InvariantCulture, out count) || count < 1)
                    {
                        throw BadToken(token, line);
                    }
                }
                else if (token.StartsWith("Key:"))
                {
                    keys.Add(ParseName<Keys>(token.Substring(4), token, line));
                }
                else
                {
                    int pad = 0;
                    string name = token;
                    if (token.StartsWith("P2:") || token.StartsWith("P3:") || token.StartsWith("P4:"))
                    {
                        pad = token[1] - '1';
                        name = token.Substring(3);
                    }
                    if (name == "Unplugged")
                    {
                        unplugged[pad] = true;
                    }
                    else
                    {
                        pads[pad] |= ParseName<Buttons>(name, token, line);
                    }
                }
            }
            Pads = pads;
            Unplugged = unplugged;
            HeldKeys = keys;
            return count;
        }

        // Only exact member names are accepted (no numbers, no comma lists).
        private static T ParseName<T>(string name, string token, string line) where T : struct
        {
            if (Array.IndexOf(Enum.GetNames(typeof(T)), name) < 0)
            {
                throw BadToken(token, line);
            }
            return (T)Enum.Parse(typeof(T), name);
        }

        private static FormatException BadToken(string token, string line)
        {
            return new FormatException("Unknown input token \"" + token + "\" in line \"" + line + "\".");
        }
    }
}
