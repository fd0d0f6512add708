// Stand-in for the FlatRedBall engine (see README): resolution and full-screen settings applied to
// MonoGame's GraphicsDeviceManager.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall.Graphics
{
    public partial class GraphicsOptions
    {
        GraphicsDeviceManager mGraphics;
        bool mSuspended;
        public int ResolutionWidth { get; private set; } = 800;
        public int ResolutionHeight { get; private set; } = 600;
        public bool IsFullScreen { get => mIsFullScreen; set { mIsFullScreen = value; Apply(); } }
        bool mIsFullScreen;
        bool mResolutionSet;
        public Microsoft.Xna.Framework.Color BackgroundColor { get; set; } = Microsoft.Xna.Framework.Color.Black;
        public TextureFilter TextureFilter { get; set; } = TextureFilter.Linear;
        public bool UseMultiSampling { get; set; }

        public GraphicsOptions() { }

        internal void Attach(GraphicsDeviceManager graphics)
        {
            mGraphics = graphics;
            if (mResolutionSet)
            {
                // A resolution set before the engine started is applied now
                graphics.PreferredBackBufferWidth = ResolutionWidth;
                graphics.PreferredBackBufferHeight = ResolutionHeight;
                graphics.IsFullScreen = mIsFullScreen;
                graphics.ApplyChanges();
            }
            ResolutionWidth = graphics.PreferredBackBufferWidth;
            ResolutionHeight = graphics.PreferredBackBufferHeight;
            mIsFullScreen = graphics.IsFullScreen;
        }

        public void SetResolution(int width, int height)
        {
            mResolutionSet = true;
            ResolutionWidth = width; ResolutionHeight = height; mIsFullScreen = false;
            Apply();
        }

        public void SetFullScreen(int width, int height)
        {
            mResolutionSet = true;
            ResolutionWidth = width; ResolutionHeight = height; mIsFullScreen = true;
            Apply();
        }

        public void SuspendDeviceReset() => mSuspended = true;
        public void ResumeDeviceReset() { mSuspended = false; Apply(); }

        void Apply()
        {
            if (mGraphics == null || mSuspended) return;
            mGraphics.PreferredBackBufferWidth = ResolutionWidth;
            mGraphics.PreferredBackBufferHeight = ResolutionHeight;
            mGraphics.IsFullScreen = IsFullScreen;
            mGraphics.ApplyChanges();
            foreach (var camera in SpriteManager.Cameras)
            {
                camera.DestinationRectangle = new Rectangle(0, 0, ResolutionWidth, ResolutionHeight);
            }
        }
    }
}
