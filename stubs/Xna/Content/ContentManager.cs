// Stand-in of the XNA Framework 3.1: ContentManager, which makes blank assets for files that exist.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        public string RootDirectory = string.Empty;
        private Dictionary<string, object> loaded = new Dictionary<string, object>();

        internal ContentManager()
        {
        }

        /// <summary>
        /// Loads the asset from a file "RootDirectory/assetName.*" under the application folder.
        /// The asset is blank and named assetName; the same name gives the same instance.
        /// </summary>
        public T Load<T>(string assetName)
        {
            object asset;
            if (!loaded.TryGetValue(assetName, out asset))
            {
                asset = Make(typeof(T), assetName, FindFile(assetName));
                loaded.Add(assetName, asset);
            }
            return (T)asset;
        }

        // The file whose name without extension is the asset's last part, in the asset's folder.
        private string FindFile(string assetName)
        {
            string path = Path.Combine(AppContext.BaseDirectory, RootDirectory, assetName);
            string folder = Path.GetDirectoryName(path);
            string name = Path.GetFileName(path);
            if (Directory.Exists(folder))
            {
                string[] files = Directory.GetFiles(folder);
                Array.Sort(files, StringComparer.Ordinal);
                for (int i = 0; i < files.Length; i++)
                {
                    if (Path.GetFileNameWithoutExtension(files[i]) == name && Path.HasExtension(files[i]))
                    {
                        return files[i];
                    }
                }
            }
            throw new ContentLoadException("Error loading \"" + assetName + "\". File not found.");
        }

        private static object Make(Type type, string assetName, string file)
        {
            if (type == typeof(Texture2D))
            {
                // Width and height are the big-endian ints at bytes 16..23 of a PNG file.
                byte[] png = File.ReadAllBytes(file);
                return new Texture2D(assetName, BigEndian(png, 16), BigEndian(png, 20));
            }
            if (type == typeof(TextureCube))
            {
                return new TextureCube(assetName);
            }
            if (type == typeof(SpriteFont))
            {
                return new SpriteFont();
            }
            if (type == typeof(SoundEffect))
            {
                return new SoundEffect(assetName);
            }
            if (type == typeof(Song))
            {
                return new Song(assetName);
            }
            if (type == typeof(Effect))
            {
                return new Effect();
            }
            if (type == typeof(Model))
            {
                return new Model();
            }
            throw new ContentLoadException("Error loading \"" + assetName + "\". Cannot load assets of type " + type.Name + ".");
        }

        private static int BigEndian(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }
    }

    public class ContentLoadException : Exception
    {
        internal ContentLoadException(string message) : base(message)
        {
        }
    }
}
