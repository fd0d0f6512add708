using FlatRedBall;
using FlatRedBall.Math.Geometry;
using SuperGrumpOff.Factories;

namespace SuperGrumpOff.Entities
{
    /// <summary>
    /// A bomb. Unlit it lies about to be picked up; thrown it is Lit, turns Critical after LitSeconds
    /// and explodes CriticalSeconds later (BombExplosionFactory). An explosion's damage makes it
    /// Critical at once, so bombs set each other off.
    /// </summary>
    public class Bomb : EntityBase
    {
        public enum Fuse
        {
            Unlit,
            Lit,
            Critical
        }

        public static float BounceElasticity = .6f;
        public static float Gravity = 500;
        public static float LitSeconds = 2;
        public static float CriticalSeconds = .75f;
        /// <summary>A bomb just thrown passes through players and bombs this long, to leave the thrower.</summary>
        private const double SecondsWithoutCollision = .15;

        public Circle CircleInstance;
        private Fuse mCurrentFuseState = Fuse.Unlit;
        private double mFuseStateTime;

        public Bomb(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void PostInitialize()
        {
            CircleInstance = new Circle();
            CircleInstance.Radius = 6;
            CircleInstance.AttachTo(this, false);
            // Falls while free; a bomb attached to a display keeps its place.
            YAcceleration = -Gravity;
        }

        public Fuse CurrentFuseState
        {
            get { return mCurrentFuseState; }
            set
            {
                mCurrentFuseState = value;
                mFuseStateTime = TimeManager.CurrentTime;
            }
        }

        public bool CanCollide
        {
            get { return CurrentFuseState != Fuse.Lit || TimeManager.CurrentTime - mFuseStateTime >= SecondsWithoutCollision; }
        }

        public void TakeDamage()
        {
            if (CurrentFuseState != Fuse.Critical)
            {
                CurrentFuseState = Fuse.Critical;
            }
        }

        public bool CollideAgainstBounce(Bomb otherBomb, float thisMass, float otherMass, float elasticity)
        {
            return CircleInstance.CollideAgainstBounce(otherBomb.CircleInstance, thisMass, otherMass, elasticity);
        }

        public override void Activity()
        {
            double secondsInState = TimeManager.CurrentTime - mFuseStateTime;
            if (CurrentFuseState == Fuse.Lit && secondsInState >= LitSeconds)
            {
                CurrentFuseState = Fuse.Critical;
            }
            else if (CurrentFuseState == Fuse.Critical && secondsInState >= CriticalSeconds)
            {
                Explode();
            }
        }

        private void Explode()
        {
            BombExplosion explosion = BombExplosionFactory.CreateNew();
            explosion.Position = Position;
            explosion.ForceUpdateDependenciesDeep();
            SoundEffectsManager.Instance.RequestPlaySound(SoundEffectsManager.SoundType.Explosion);
            Destroy();
        }
    }
}
