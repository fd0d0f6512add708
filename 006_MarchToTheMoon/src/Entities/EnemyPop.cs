using FlatRedBall;
using FlatRedBall.Math;
using MarchToTheMoon.Screens;

namespace MarchToTheMoon.Entities
{
    /// <summary>The burst of particles where an enemy died (or where the marcher levelled up): they fly apart and fade, then the pop is over.</summary>
    public class EnemyPop : Entity
    {
        const double Lifetime = 1;
        public PositionedObjectList<Sprite> Particles = new PositionedObjectList<Sprite>();
        double mStartTime;

        public EnemyPop(string contentManagerName)
            : base(contentManagerName, true)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>Places the pop at the enemy.</summary>
        public void Create(int enemyID, int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>Sends the particles out over the enemy's size.</summary>
        public void Create(int enemyID, float width, float height)
        {
            Burst(width, height);
        }

        public void CreateLeveledUp()
        {
            Burst(350, 350);
        }

        void Burst(float width, float height)
        {
            mStartTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            foreach (Sprite particle in Particles)
            {
                particle.XVelocity = (float)(GlobalData.rand.NextDouble() * 2 - 1) * width;
                particle.YVelocity = (float)(GlobalData.rand.NextDouble() * 2 - 1) * height;
                particle.AlphaRate = -1 / (float)Lifetime;
            }
        }

        public bool IsDead()
        {
            return ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - mStartTime >= Lifetime;
        }

        public override void Destroy()
        {
            base.Destroy();
            for (int i = Particles.Count - 1; i >= 0; i--)
            {
                SpriteManager.RemoveSprite(Particles[i]);
            }
        }
    }
}
