// Stand-in for the FlatRedBall engine (see README): layers group what is drawn; here they only hold lists.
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

    public enum ColorOperation { None, Texture, Add, Subtract, Modulate, InverseTexture, Color, ColorTextureAlpha, Modulate2X, Modulate4X, Multiply }
    public enum HorizontalAlignment { Left, Center, Right }
    public enum VerticalAlignment { Top, Center, Bottom }
    public enum MaxWidthBehavior { Chop, Wrap }

    public class LayerCameraSettings
    {
        public bool Orthogonal;
        public float OrthogonalWidth;
        public float OrthogonalHeight;
        public float FieldOfView = (float)System.Math.PI / 4;
    }

    public partial class Layer : INameable
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public SpriteList Sprites { get; } = new SpriteList();
        public PositionedObjectList<Text> Texts { get; } = new PositionedObjectList<Text>();
        public List<PositionedObject> Shapes { get; } = new List<PositionedObject>();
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
        public void Remove(PositionedObject shape) => Shapes.Remove(shape);

        public override string ToString() => Name;
    }
}
