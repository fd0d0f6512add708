namespace Base_Defender.Enitities
{
    using FlatRedBall;
    using FlatRedBall.Graphics.Animation;
    using FlatRedBall.Math;
    using Microsoft.Xna.Framework.Audio;

    /// <summary>
    /// This holds the sprites of every running explosion. Activity must be called each frame, or
    /// finished explosions are never removed.
    /// </summary>
    public class Explosion
    {
        PositionedObjectList<Sprite> mSprites;
        AnimationChainList Explosions;
        SoundEffect soundExplosion;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="contentManagerName">File/Content location</param>
        public Explosion(string contentManagerName)
        {
            mSprites = new PositionedObjectList<Sprite>();
            Explosions = FlatRedBallServices.Load<AnimationChainList>(@"Content/Textures/Animations/Explosion/ExplosionBig", contentManagerName);
            // The sound comes from the "Sound" content manager, not from contentManagerName.
            // Unloading that manager does not release it.
            soundExplosion = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/Blast", "Sound");
        }

        /// <summary>
        /// Holds the activity for the explosions
        /// </summary>
        public void Activity()
        {
            MonitorAnimation();
        }

        /// <summary>
        /// Initializes and explosion when needed
        /// </summary>
        /// <param name="X">The X location of the new Explosion</param>
        /// <param name="Y">The Y location of the new Explosion</param>
        /// <param name="XVelocity">Ships X Velocity to impart on the Explosion</param>
        /// <param name="YVelocity">Ships Y Velocity to impart on the Explosion</param>
        public void SetExplosion(float X, float Y, float XVelocity, float YVelocity)
        {
            soundExplosion.Play();
            Sprite Explosion = SpriteManager.AddSprite(Explosions);
            Explosion.Y = Y;
            Explosion.X = X;
            // The explosion drifts slower than the ship did. A ship at 130 leaves an explosion
            // moving at 100.
            Explosion.XVelocity = XVelocity / 1.3f;
            Explosion.YVelocity = YVelocity / 1.3f;
            Explosion.PixelSize = .5f;
            Explosion.Animate = true;
            mSprites.Add(Explosion);
        }

        /// <summary>
        /// Monitors the Animation of the explosion removing it from hte PositionObjectList when it finishes playing once
        /// </summary>
        private void MonitorAnimation()
        {
            // The loop walks backwards so that a removal does not shift entries still to be
            // visited.
            for (int i = mSprites.Count - 1; i > -1; i--)
            {
                // JustCycled is true on the frame the animation wraps around, so each explosion
                // plays once.
                if (mSprites[i].JustCycled)
                {
                    SpriteManager.RemoveSprite(mSprites[i]);
                }
            }
        }

        /// <summary>
        /// Destroy the Explosions List
        /// </summary>
        public void Destroy()
        {
            SpriteManager.RemoveSpriteList(mSprites);
        }
    }
}
