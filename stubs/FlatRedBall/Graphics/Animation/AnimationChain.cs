// Stand-in for the FlatRedBall engine (see README): animation chains, read from .achx files that hold
// each chain's name and frames (frame length, texture, flip). Frame textures that are not there are blank.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall.Graphics.Animation
{
    public class AnimationFrame
    {
        public Texture2D Texture;
        public float FrameLength = 0.1f;
        public bool FlipHorizontal;
        public bool FlipVertical;
        public float LeftCoordinate, TopCoordinate, RightCoordinate = 1, BottomCoordinate = 1;

        public AnimationFrame() { }
        public AnimationFrame(string textureName, float frameLength, string contentManagerName)
        {
            Texture = FlatRedBallServices.Load<Texture2D>(textureName, contentManagerName);
            FrameLength = frameLength;
        }
        public AnimationFrame Clone() => (AnimationFrame)MemberwiseClone();
    }

    public class AnimationChain : List<AnimationFrame>
    {
        public string Name { get; set; }
        public AnimationChain() { }
        public float TotalLength => this.Sum(f => f.FrameLength);
        public AnimationFrame LastFrame => Count == 0 ? null : this[Count - 1];
        public AnimationChain Clone()
        {
            var clone = new AnimationChain { Name = Name };
            foreach (var frame in this) clone.Add(frame.Clone());
            return clone;
        }
        public override string ToString() => Name;
    }

    public class AnimationChainList : List<AnimationChain>
    {
        public string Name { get; set; }
        public AnimationChainList() { }

        public AnimationChain this[string name] => Find(c => c.Name == name);

        /// <summary>Reads the chains of an .achx file: AnimationChain elements with Name and Frame children.</summary>
        public static AnimationChainList FromFile(string fileName, string contentManagerName)
        {
            var list = new AnimationChainList { Name = fileName };
            string path = Content.ContentLoader.ResolvePath(fileName, ".achx");
            // A missing .achx file gives an empty list here, whereas FlatRedBall fails on the
            // missing file.
            if (path == null) return list;
            var root = XDocument.Load(path).Root;
            string directory = System.IO.Path.GetDirectoryName(fileName.Replace('\\', '/')) ?? "";
            bool inFrames = string.Equals((string)root.Element("TimeMeasurementUnit"), "Millisecond", StringComparison.OrdinalIgnoreCase);
            foreach (var chainElement in root.Elements("AnimationChain"))
            {
                var chain = new AnimationChain { Name = (string)chainElement.Element("Name") };
                foreach (var frameElement in chainElement.Elements("Frame"))
                {
                    // Only FrameLength, the two flips and TextureName are read, so every frame
                    // keeps the whole texture (coordinates 0 to 1) even where the file gives
                    // LeftCoordinate through BottomCoordinate, which FlatRedBall applies.
                    var frame = new AnimationFrame();
                    string length = (string)frameElement.Element("FrameLength");
                    if (length != null) frame.FrameLength = float.Parse(length, CultureInfo.InvariantCulture) / (inFrames ? 1000f : 1f);
                    frame.FlipHorizontal = (bool?)frameElement.Element("FlipHorizontal") ?? false;
                    frame.FlipVertical = (bool?)frameElement.Element("FlipVertical") ?? false;
                    string texture = (string)frameElement.Element("TextureName");
                    frame.Texture = string.IsNullOrEmpty(texture)
                        ? Content.ContentLoader.BlankTexture
                        : FlatRedBallServices.Load<Texture2D>(System.IO.Path.Combine(directory, texture), contentManagerName);
                    chain.Add(frame);
                }
                list.Add(chain);
            }
            return list;
        }
    }
}
