using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;

namespace EvnoTor.Mechanics.Fx
{
    /// <summary>
    /// A timed screen effect: a blank overlay sprite that covers the camera view (on Layer when one
    /// is given) and is updated from the effect's progress each Activity until the time is up.
    /// </summary>
    public abstract class Fx
    {
        protected readonly float duration;
        protected float elapsed;
        protected Sprite overlay;

        protected Fx(float seconds)
        {
            duration = seconds;
        }

        public Layer Layer { get; set; }

        public bool Finished { get { return elapsed >= duration; } }

        /// <summary>0 at the start, 1 once the time is up.</summary>
        protected float Progress { get { return duration <= 0 ? 1f : Math.Min(1f, elapsed / duration); } }

        public virtual void Start()
        {
            elapsed = 0;
            overlay = new Sprite();
            overlay.Name = GetType().Name;
            overlay.ColorOperation = ColorOperation.Color;
            overlay.AttachTo(SpriteManager.Camera, false);
            overlay.RelativeZ = -1f;
            if (Layer != null)
                SpriteManager.AddToLayer(overlay, Layer);
            else
                SpriteManager.AddSprite(overlay);
            Update();
        }

        public virtual void Stop()
        {
            if (overlay != null)
            {
                overlay.Detach();
                SpriteManager.RemoveSprite(overlay);
                overlay = null;
            }
        }

        public virtual void Activity()
        {
            elapsed += TimeManager.SecondDifference;
            if (overlay != null)
                Update();
        }

        /// <summary>Sets the overlay from Progress.</summary>
        protected abstract void Update();

        protected void SetColor(Color color, float alpha)
        {
            overlay.Red = color.R / 255f;
            overlay.Green = color.G / 255f;
            overlay.Blue = color.B / 255f;
            overlay.Alpha = alpha;
        }
    }

    /// <summary>Fades the screen from a colour (fade in) or to it (fade out).</summary>
    public class FxColorTransition : Fx
    {
        readonly bool fadeOut;
        readonly Color color;

        public FxColorTransition(float seconds, bool fadeOut, Color color) : base(seconds)
        {
            this.fadeOut = fadeOut;
            this.color = color;
        }

        /// <summary>How much of the colour covers the screen now.</summary>
        public float Alpha { get { return fadeOut ? Progress : 1f - Progress; } }

        protected override void Update()
        {
            SetColor(color, Alpha);
        }
    }

    /// <summary>The flash of a portal: a white overlay that grows and fades.</summary>
    public class FxPortalEffect : Fx
    {
        public FxPortalEffect(float seconds) : base(seconds) { }

        protected override void Update()
        {
            SetColor(Color.White, 0.5f * (1f - Progress));
            overlay.ScaleX = overlay.ScaleY = 1f + 4f * Progress;
        }
    }

    /// <summary>The Past's ambience: warm light that slowly pulses.</summary>
    public class FxSunRays : Fx
    {
        public FxSunRays(float seconds) : base(seconds) { }

        protected override void Update()
        {
            SetColor(Color.LightYellow, 0.1f + 0.05f * (float)Math.Sin(elapsed));
        }
    }

    /// <summary>The Present's ambience: grey fog drifting across the view.</summary>
    public class FxFog : Fx
    {
        public FxFog(float seconds) : base(seconds) { }

        protected override void Update()
        {
            SetColor(Color.Gray, 0.2f);
            overlay.RelativeX = (float)Math.Sin(elapsed * 0.2f);
        }
    }

    /// <summary>The turning skull shown when a checkpoint is reached.</summary>
    public class FxSkullRotation : Fx
    {
        public FxSkullRotation(float seconds) : base(seconds) { }

        protected override void Update()
        {
            SetColor(Color.White, 1f - Progress);
            overlay.RelativeRotationZ = MathHelper.TwoPi * Progress;
        }
    }
}
