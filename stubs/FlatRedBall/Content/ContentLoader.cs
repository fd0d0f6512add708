// Stand-in for the FlatRedBall engine (see README): content managers. A relative path resolves against the
// program's folder (a name without an extension also against the game's content root), ignoring case; a
// file that is not there loads as a blank 1x1 texture, a silent sound, a blank placeholder scene, or an
// empty list or collection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;

namespace FlatRedBall.Content
{
    public class ContentManager
    {
        public string Name { get; }
        readonly Dictionary<string, object> mAssets = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, object> mNonDisposable = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Action> mUnloadMethods = new Dictionary<string, Action>();

        public ContentManager(string name) { Name = name; }

        public bool IsAssetLoaded(string assetName) => mAssets.ContainsKey(assetName);

        public T Load<T>(string assetName)
        {
            if (mAssets.TryGetValue(assetName, out var existing) && existing is T t) return t;
            var loaded = (T)ContentLoader.LoadFromFile(typeof(T), assetName, Name);
            mAssets[assetName] = loaded;
            return loaded;
        }

        public void AddNonDisposable(string name, object value) => mNonDisposable[name] = value;
        public object GetNonDisposable(string name) => mNonDisposable.TryGetValue(name, out var v) ? v : null;

        public void AddUnloadMethod(string uniqueID, Action unloadMethod)
        {
            if (!mUnloadMethods.ContainsKey(uniqueID)) mUnloadMethods.Add(uniqueID, unloadMethod);
        }

        internal void Unload()
        {
            foreach (var m in mUnloadMethods.Values.ToArray()) m();
            mUnloadMethods.Clear();
            mAssets.Clear();
            mNonDisposable.Clear();
        }
    }

    public static class ContentLoader
    {
        static readonly Dictionary<string, ContentManager> mManagers = new Dictionary<string, ContentManager>(StringComparer.OrdinalIgnoreCase);

        public static ContentManager GetManager(string name)
        {
            name ??= FlatRedBallServices.GlobalContentManager;
            if (!mManagers.TryGetValue(name, out var manager)) mManagers[name] = manager = new ContentManager(name);
            return manager;
        }

        internal static void Reset() { mManagers.Clear(); mBlank = null; }

        public static void Unload(string name)
        {
            if (name != null && mManagers.TryGetValue(name, out var manager)) manager.Unload();
        }

        /// <summary>
        /// Finds a file by a path relative to FileManager.RelativeDirectory (the program's folder unless a game moves it; or absolute), ignoring case and
        /// '\' separators; tries the given extensions where the name has none; a name without an extension is also looked
        /// for under the game's content root (Content.RootDirectory). Null when not there.
        /// </summary>
        public static string ResolvePath(string path, params string[] extensions)
        {
            if (string.IsNullOrEmpty(path)) return null;
            path = path.Replace('\\', '/');
            string root = Path.IsPathRooted(path) ? "/" : IO.FileManager.RelativeDirectory;
            string found = ResolveUnder(root, path, extensions);
            // A name without an extension is a content name: it resolves under the game's content root too.
            if (found == null && !Path.HasExtension(path) && !Path.IsPathRooted(path) && FlatRedBallServices.Game != null)
                found = ResolveUnder(Path.Combine(root, FlatRedBallServices.Game.Content.RootDirectory), path, extensions);
            return found;
        }

        static string ResolveUnder(string root, string path, string[] extensions)
        {
            string found = FindIgnoringCase(root, path.TrimStart('/'));
            if (found != null && File.Exists(found)) return found;
            if (Path.HasExtension(path) && extensions.Length == 0) return null;
            foreach (var extension in extensions)
            {
                found = FindIgnoringCase(root, path.TrimStart('/') + extension);
                if (found != null && File.Exists(found)) return found;
            }
            return null;
        }

        static string FindIgnoringCase(string root, string relative)
        {
            string current = root;
            foreach (var part in relative.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == ".") continue;
                if (part == "..") { current = Path.GetDirectoryName(current.TrimEnd('/')) ?? current; continue; }
                string exact = Path.Combine(current, part);
                if (File.Exists(exact) || Directory.Exists(exact)) { current = exact; continue; }
                if (!Directory.Exists(current)) return null;
                var match = Directory.EnumerateFileSystemEntries(current)
                    .FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase));
                if (match == null) return null;
                current = match;
            }
            return current;
        }

        static Texture2D mBlank;
        public static Texture2D BlankTexture
        {
            get
            {
                if (mBlank == null && FlatRedBallServices.GraphicsDevice != null)
                {
                    mBlank = new Texture2D(FlatRedBallServices.GraphicsDevice, 1, 1);
                    mBlank.SetData(new[] { Microsoft.Xna.Framework.Color.White });
                    mBlank.Name = "blank";
                }
                return mBlank;
            }
        }

        internal static object LoadFromFile(Type type, string assetName, string contentManagerName)
        {
            if (type == typeof(Texture2D))
            {
                string file = ResolvePath(assetName, ".png", ".jpg", ".bmp");
                if (file != null && FlatRedBallServices.GraphicsDevice != null)
                {
                    try
                    {
                        using var stream = File.OpenRead(file);
                        var texture = Texture2D.FromStream(FlatRedBallServices.GraphicsDevice, stream);
                        texture.Name = assetName;
                        return texture;
                    }
                    catch (Exception) { }
                }
                // A texture that is missing, that fails to decode, or that is requested before a
                // graphics device exists comes back as the shared 1x1 white blank, and that blank
                // is itself null with no device; FlatRedBall's own loading raises an exception for
                // a missing file instead.
                return BlankTexture;
            }
            if (type == typeof(SoundEffect))
            {
                string file = ResolvePath(assetName, ".wav");
                if (file != null)
                {
                    try { using var stream = File.OpenRead(file); return SoundEffect.FromStream(stream); }
                    catch (Exception) { }
                }
                // A missing or unreadable sound gives 2205 sixteen-bit mono samples of silence at
                // 22050 Hz, a tenth of a second, where FlatRedBall's own loading raises an
                // exception for a missing file.
                return new SoundEffect(new byte[2205 * 2], 22050, AudioChannels.Mono) { Name = assetName };
            }
            if (type == typeof(Song))
            {
                string file = ResolvePath(assetName, ".ogg", ".mp3", ".wma");
                return file == null ? null : Song.FromUri(assetName, new Uri(file));
            }
            if (type == typeof(AnimationChainList)) return AnimationChainList.FromFile(assetName, contentManagerName);
            if (type == typeof(BitmapFont)) return new BitmapFont(assetName, contentManagerName);
            if (type == typeof(FlatRedBall.Scene)) return FlatRedBall.Scene.FromFile(assetName, contentManagerName);
            if (type == typeof(FlatRedBall.Math.Geometry.ShapeCollection)) return FlatRedBall.Math.Geometry.ShapeCollection.FromFile(assetName);
            if (type == typeof(EmitterList)) return new EmitterList { Name = assetName, IsPlaceholder = true };
            if (type == typeof(string))
            {
                string file = ResolvePath(assetName);
                return file == null ? "" : File.ReadAllText(file);
            }
            throw new NotSupportedException("The stand-in cannot load " + type.Name + " from " + assetName);
        }
    }
}
