// Stand-in for the FlatRedBall engine (see README): text objects hold their text, font and layout
// values; bitmap fonts hold the line height of their .fnt file. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Math;

namespace FlatRedBall.Graphics
{
    public partial class BitmapFont
    {
        public string FontFile { get; }
        public Texture2D Texture { get; }
        public int LineHeightInPixels { get; } = 32;

        /// <summary>
        /// Texture stays null with this constructor, unlike FlatRedBall, which loads the page
        /// texture that the .fnt file names.
        /// </summary>
        public BitmapFont(string fontFile, string contentManagerName) : this((string)null, fontFile, contentManagerName) { }

        public BitmapFont(string textureFile, string fontFile, string contentManagerName)
        {
            FontFile = fontFile;
            if (textureFile != null) Texture = FlatRedBallServices.Load<Texture2D>(textureFile, contentManagerName);
            string path = Content.ContentLoader.ResolvePath(fontFile, ".fnt");
            if (path == null) return;
            foreach (var line in File.ReadLines(path))
            {
                if (!line.StartsWith("common ")) continue;
                var field = line.Split(' ').FirstOrDefault(f => f.StartsWith("lineHeight="));
                if (field != null && int.TryParse(field.Substring(11), out int height)) LineHeightInPixels = height;
            }
        }
    }

    public partial class Text : PositionedObject, IVisible
    {
        public string DisplayText { get; set; } = "";
        public BitmapFont Font { get; set; }
        public float Scale { get; set; } = 1;
        public float Spacing { get; set; } = 1;
        public float NewLineDistance { get; set; } = 1.4f;
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Center;
        public float Alpha { get; set; } = 1;
        public float Red { get; set; } = 1;
        public float Green { get; set; } = 1;
        public float Blue { get; set; } = 1;
        public float AlphaRate { get; set; }
        public ColorOperation ColorOperation { get; set; } = ColorOperation.Texture;
        public bool Visible { get; set; } = true;
        public bool AbsoluteVisible => Visible && (!(Parent is IVisible parent) || IgnoresParentVisibility || parent.AbsoluteVisible);
        IVisible IVisible.Parent => Parent as IVisible;
        public float MaxWidth { get; set; } = float.PositiveInfinity;
        public MaxWidthBehavior MaxWidthBehavior { get; set; }
        public bool AdjustPositionForPixelPerfectDrawing { get; set; }
        public Layer Layer { get; internal set; }

        public Text() { }
        public Text(BitmapFont font) { Font = font; }

        public Text Clone()
        {
            var clone = (Text)MemberwiseClone();
            clone.ResetCloneLists();
            return clone;
        }

        /// <summary>Half the width of the longest line, in world units.</summary>
        public float ScaleX => (DisplayText ?? "").Split('\n').Max(l => l.Length) * Spacing / 2f;
        public float ScaleY => (DisplayText ?? "").Split('\n').Length * NewLineDistance / 2f;

        public void SetPixelPerfectScale(Camera camera)
        {
            float pixels = Font?.LineHeightInPixels ?? 32;
            float unitsPerPixel = 1 / camera.PixelsPerUnitAt(Z);
            Scale = pixels / 2f * unitsPerPixel;
            Spacing = Scale;
            NewLineDistance = Scale * 1.5f;
        }

        /// <summary>
        /// The layer argument is ignored here and the scale always comes from SpriteManager.Camera,
        /// whereas FlatRedBall uses the layer's own camera settings when it has them.
        /// </summary>
        public void SetPixelPerfectScale(Layer layer) => SetPixelPerfectScale(SpriteManager.Camera);

        public override void TimedActivity(float secondDifference, double secondDifferenceSquaredDividedByTwo, float secondsPassedLastFrame)
        {
            base.TimedActivity(secondDifference, secondDifferenceSquaredDividedByTwo, secondsPassedLastFrame);
            if (AlphaRate != 0) Alpha = MathHelper.Clamp(Alpha + AlphaRate * secondDifference, 0, 1);
        }

        public override string ToString() => DisplayText;
    }

    public static partial class TextManager
    {
        static readonly PositionedObjectList<Text> mTexts = new PositionedObjectList<Text>();
        public static PositionedObjectList<Text> AutomaticallyUpdatedTexts => mTexts;
        public static BitmapFont DefaultFont { get; set; }

        internal static void Update()
        {
            foreach (var text in mTexts.ToArray())
                text.TimedActivity(TimeManager.SecondDifference, TimeManager.SecondDifferenceSquaredDividedByTwo, TimeManager.LastSecondDifference);
        }

        public static Text AddText(Text text) { if (!mTexts.Contains(text)) mTexts.AddOneWay(text); return text; }
        public static Text AddText(Text text, Layer layer) { AddText(text); AddToLayer(text, layer); return text; }
        public static Text AddText(string displayText) => AddText(new Text(DefaultFont) { DisplayText = displayText });
        public static Text AddText(string displayText, Layer layer) => AddText(new Text(DefaultFont) { DisplayText = displayText }, layer);
        /// <summary>Adds the text to the camera's own layer, drawn by that camera alone.</summary>
        public static Text AddText(Text text, Camera camera) => AddText(text, camera.Layer);
        public static Text AddText(string displayText, Camera camera)
        {
            var text = AddText(displayText);
            text.SetPixelPerfectScale(camera);
            return text;
        }

        public static void AddToLayer(Text text, Layer layer)
        {
            AddText(text);
            text.Layer?.Remove(text);
            text.Layer = layer;
            layer?.Add(text);
        }

        /// <summary>Takes the text out of the engine and every two-way list holding it.</summary>
        public static void RemoveText(Text text)
        {
            if (text == null) return;
            RemoveTextOneWay(text);
            text.RemoveSelfFromListsBelongingTo();
        }

        public static void RemoveTextOneWay(Text text)
        {
            mTexts.RemoveOneWay(text);
            text.Layer?.Remove(text);
            text.Layer = null;
        }

        public static void ConvertToManuallyUpdated(Text text) => mTexts.RemoveOneWay(text);
    }
}
