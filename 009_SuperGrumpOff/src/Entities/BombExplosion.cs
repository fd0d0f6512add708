using FlatRedBall;
using FlatRedBall.Math.Geometry;

namespace SuperGrumpOff.Entities
{
    /// <summary>
    /// A blast lasting SecondsToLast: what its DamageCollision touches dies or goes off, what its wider
    /// ForceCollision touches is pushed away at ExplosionForce.
    /// </summary>
    public class BombExplosion : EntityBase
    {
        public static float ExplosionForce = 350;
        public static float SecondsToLast = .3f;

        public Circle DamageCollision;
        public Circle ForceCollision;
        private double mCreationTime;

        public BombExplosion(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void PostInitialize()
        {
            DamageCollision = new Circle();
            DamageCollision.Radius = 24;
            DamageCollision.AttachTo(this, false);
            ForceCollision = new Circle();
            ForceCollision.Radius = 56;
            ForceCollision.AttachTo(this, false);
            mCreationTime = TimeManager.CurrentTime;
        }

        public override void Activity()
        {
            if (TimeManager.CurrentTime - mCreationTime >= SecondsToLast)
            {
                Destroy();
            }
        }
    }
}
