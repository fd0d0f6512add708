// Stand-in for the FlatRedBall engine (see README): the camera's view (perspective or orthogonal),
// its destination rectangle and the conversions between screen pixels and world units.
using System;
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics;

namespace FlatRedBall
{
    public partial class Camera : PositionedObject
    {
        public Microsoft.Xna.Framework.Color BackgroundColor = Microsoft.Xna.Framework.Color.Black;
        public bool Orthogonal { get; set; }
        public float OrthogonalWidth { get; set; } = 800;
        public float OrthogonalHeight { get; set; } = 600;
        public float FieldOfView { get; set; } = (float)System.Math.PI / 4;
        public bool DrawsWorld { get; set; } = true;
        public Layer Layer { get; } = new Layer();
        /// <summary>Layers drawn by this camera alone.</summary>
        public List<Layer> Layers { get; } = new List<Layer>();
        Rectangle mDestination;

        public Camera() : this(FlatRedBallServices.GlobalContentManager) { }

        public Camera(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            mDestination = new Rectangle(0, 0, FlatRedBallServices.IsInitialized ? FlatRedBallServices.ClientWidth : 800,
                FlatRedBallServices.IsInitialized ? FlatRedBallServices.ClientHeight : 600);
            Z = 40;
        }

        public Rectangle DestinationRectangle
        {
            get => mDestination;
            set { mDestination = value; if (Orthogonal) { OrthogonalWidth = value.Width; OrthogonalHeight = value.Height; } }
        }

        public int TopDestination { get => mDestination.Top; set => mDestination = new Rectangle(mDestination.X, value, mDestination.Width, mDestination.Bottom - value); }

        public float AspectRatio => mDestination.Height == 0 ? 1 : mDestination.Width / (float)mDestination.Height;

        /// <summary>2D: one world unit is one pixel of the destination.</summary>
        public void UsePixelCoordinates() => UsePixelCoordinates(false);

        public void UsePixelCoordinates(bool moveCornerToOrigin)
        {
            Orthogonal = true;
            OrthogonalWidth = mDestination.Width;
            OrthogonalHeight = mDestination.Height;
            if (moveCornerToOrigin) { X = OrthogonalWidth / 2; Y = OrthogonalHeight / 2; }
        }

        /// <summary>Half the visible height, in world units, at the given depth.</summary>
        public float RelativeYEdgeAt(float z) =>
            Orthogonal ? OrthogonalHeight / 2 : (float)System.Math.Abs(Z - z) * (float)System.Math.Tan(FieldOfView / 2);

        public float RelativeXEdgeAt(float z) => Orthogonal ? OrthogonalWidth / 2 : RelativeYEdgeAt(z) * AspectRatio;

        /// <summary>The view's half-width and half-height 100 units in front of the camera (from the field of view,
        /// also when orthogonal): the units of the old GUI, whose screen spans twice these.</summary>
        public float XEdge => YEdge * AspectRatio;
        public float YEdge => 100 * (float)System.Math.Tan(FieldOfView / 2);

        public float PixelsPerUnitAt(float z) => mDestination.Height / (2 * RelativeYEdgeAt(z));

        public float WorldXAt(float screenX, float z) => X + (screenX - mDestination.X - mDestination.Width / 2f) / PixelsPerUnitAt(z);
        public float WorldYAt(float screenY, float z) => Y - (screenY - mDestination.Y - mDestination.Height / 2f) / PixelsPerUnitAt(z);

        public bool IsPointInView(double x, double y, double absoluteZ) =>
            System.Math.Abs(x - X) <= RelativeXEdgeAt((float)absoluteZ) && System.Math.Abs(y - Y) <= RelativeYEdgeAt((float)absoluteZ);

        public float MinimumX = float.NegativeInfinity, MinimumY = float.NegativeInfinity, MaximumX = float.PositiveInfinity, MaximumY = float.PositiveInfinity;

        public override void ForceUpdateDependencies()
        {
            base.ForceUpdateDependencies();
            X = System.Math.Clamp(X, MinimumX, MaximumX);
            Y = System.Math.Clamp(Y, MinimumY, MaximumY);
        }

        /// <summary>Keeps the view at depth z inside the rectangle (the camera stays centred on it when it is smaller).</summary>
        public void SetBordersAtZ(float minX, float minY, float maxX, float maxY, float z)
        {
            float dz = System.Math.Abs(Z - z) < 1e-6 ? 0 : z;
            MinimumX = minX + RelativeXEdgeAt(dz); MaximumX = maxX - RelativeXEdgeAt(dz);
            MinimumY = minY + RelativeYEdgeAt(dz); MaximumY = maxY - RelativeYEdgeAt(dz);
            if (MinimumX > MaximumX) MinimumX = MaximumX = (minX + maxX) / 2;
            if (MinimumY > MaximumY) MinimumY = MaximumY = (minY + maxY) / 2;
        }

    }
}
