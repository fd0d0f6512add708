using FlatRedBall;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SuperGrumpOff
{
    /// <summary>
    /// Zooms the whole frame: PreDraw points drawing at a target of half the back buffer's size (the
    /// camera shows that many units), PostDraw stretches the target over the back buffer, point-sampled,
    /// so a 480x320 view fills 960x640.
    /// </summary>
    public class ZoomingManager
    {
        private const int Zoom = 2;
        private readonly GraphicsDevice mGraphicsDevice;
        private readonly RenderTarget2D mRenderTarget;
        private readonly SpriteBatch mSpriteBatch;

        public ZoomingManager(GraphicsDevice graphicsDevice)
        {
            mGraphicsDevice = graphicsDevice;
            var parameters = graphicsDevice.PresentationParameters;
            mRenderTarget = new RenderTarget2D(graphicsDevice, parameters.BackBufferWidth / Zoom, parameters.BackBufferHeight / Zoom);
            mSpriteBatch = new SpriteBatch(graphicsDevice);
            SpriteManager.Camera.OrthogonalWidth = mRenderTarget.Width;
            SpriteManager.Camera.OrthogonalHeight = mRenderTarget.Height;
        }

        public void PreDraw()
        {
            mGraphicsDevice.SetRenderTarget(mRenderTarget);
        }

        public void PostDraw()
        {
            mGraphicsDevice.SetRenderTarget(null);
            var parameters = mGraphicsDevice.PresentationParameters;
            mSpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque, SamplerState.PointClamp, null, null);
            mSpriteBatch.Draw(mRenderTarget, new Rectangle(0, 0, parameters.BackBufferWidth, parameters.BackBufferHeight), Color.White);
            mSpriteBatch.End();
        }
    }
}
