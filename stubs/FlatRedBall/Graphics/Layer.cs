// Stand-in for the FlatRedBall engine (see README): layers group what is drawn (here they only hold lists),
// with the graphics interfaces IVisible and IDestroyable, the colour-operation, text alignment and text wrapping enums and
// a layer's own camera settings.
using System;
using System.Collections.Generic;
using FlatRedBall.Math;

namespace FlatRedBall.Graphics
{
    public interface IVisible
    {
        bool Visible { get; set; }
        bool AbsoluteVisible { get; }
        IVisible Parent { get; }
    }

    public interface IDestroyable
    {
        void Destroy();
    }

    public enum ColorOperation { Texture, Add, Modulate, InverseTexture, Color, ColorTextureAlpha, Multiply }
    public enum HorizontalAlignment { Left, Center, Right }
    public enum VerticalAlignment { Top, Center, Bottom }
    public enum MaxWidthBehavior { Wrap }

    public class LayerCameraSettings
    {
        public bool Orthogonal;
        public float OrthogonalWidth;
        public float OrthogonalHeight;
    }

    public partial class Layer : INameable
    {
        public string Name { get; set; }
        public SpriteList Sprites { get; } = new SpriteList();
        public PositionedObjectList<Text> Texts { get; } = new PositionedObjectList<Text>();
        public LayerCameraSettings LayerCameraSettings { get; set; }

        public Layer() { Sprites.MakeOneWay(); Texts.MakeOneWay(); }

        public void UsePixelCoordinates()
        {
            LayerCameraSettings = new LayerCameraSettings
            {
                Orthogonal = true,
                OrthogonalWidth = FlatRedBallServices.ClientWidth,
                OrthogonalHeight = FlatRedBallServices.ClientHeight
            };
        }

        public void Add(Sprite sprite) { if (!Sprites.Contains(sprite)) Sprites.AddOneWay(sprite); sprite.Layer = this; }
        public void Add(Text text) { if (!Texts.Contains(text)) Texts.AddOneWay(text); }
        public void Remove(Sprite sprite) { Sprites.RemoveOneWay(sprite); if (sprite.Layer == this) sprite.Layer = null; }
        public void Remove(Text text) => Texts.RemoveOneWay(text);

        public override string ToString() => Name;
    }
}
