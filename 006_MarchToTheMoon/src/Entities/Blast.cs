using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;
using MarchToTheMoon.Screens;

namespace MarchToTheMoon.Entities
{
    /// <summary>
    /// A shot of an ability: it flies at its velocity, carries the ability's numbers and damage,
    /// may turn into a ground item after a short flight, and may run out after TimeToLive seconds.
    /// </summary>
    public class Blast : Entity
    {
        /// <summary>How long a ground-making blast flies before it lands.</summary>
        const double FlightBeforeGround = .6;

        public int AbilityID;
        public float Number1;
        public float Number2;
        public float Number3;
        public float Number4;
        public float Damage;
        public bool DoesDamage = true;
        public bool MakesGround;
        public float AnimalDamage = 1;
        public double TimeToLive;
        public int DamagerID;
        public bool isDead;
        public FlatRedBall.Math.Geometry.AxisAlignedRectangle Collision;
        Sprite Art;
        double mBuildTime;

        public Blast(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            Collision = new FlatRedBall.Math.Geometry.AxisAlignedRectangle();
            Collision.AttachTo(this, false);
            Art = new Sprite();
            Art.AttachTo(this, false);
            DamagerID = Gameplay.GetDamagerID();
            base.InitializeEntity(addToManagers);
        }

        public override void AddToManagersBottomUp(Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            SpriteManager.AddSprite(Art);
            SpriteManager.AddToLayer(Art, layerToAddTo);
            FlatRedBall.Math.Geometry.ShapeManager.AddAxisAlignedRectangle(Collision);
            mBuildTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
        }

        public override void Destroy()
        {
            base.Destroy();
            SpriteManager.RemoveSprite(Art);
            FlatRedBall.Math.Geometry.ShapeManager.Remove(Collision);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        double Age { get { return ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - mBuildTime; } }

        public override void Activity()
        {
            if (TimeToLive > 0 && Age >= TimeToLive)
            {
                isDead = true;
            }
        }

        /// <summary>Takes the ability's id, numbers and first damage.</summary>
        public void Build(Ability ability)
        {
            AbilityID = ability.abilityID;
            Number1 = ability.number1;
            Number2 = ability.number2;
            Number3 = ability.number3;
            Damage = ability.AttackDamage1();
        }

        /// <summary>Half width and half height of the hit box.</summary>
        public void SetCollision(float scaleX, float scaleY)
        {
            Collision.ScaleX = scaleX;
            Collision.ScaleY = scaleY;
        }

        public void SetArt(string artName)
        {
            SetArt(artName, 1);
        }

        /// <summary>Names the art (content/entities/blast/artwork/NAME.png; a blank one when missing) and scales it.</summary>
        public void SetArt(string artName, float scale)
        {
            Art.Name = artName;
            Art.Texture = FlatRedBallServices.Load<Texture2D>("content/entities/blast/artwork/" + artName.ToLowerInvariant() + ".png", FlatRedBallServices.GlobalContentManager);
            Art.ScaleX = Collision.ScaleX * scale;
            Art.ScaleY = Collision.ScaleY * scale;
        }

        /// <summary>The angle is in half turns from straight up: 0 flies up (the hero's way), 1 down, .5 right.</summary>
        public void SetVelocity(float angle, float speed)
        {
            XVelocity = speed * (float)System.Math.Sin(angle * System.Math.PI);
            YVelocity = speed * (float)System.Math.Cos(angle * System.Math.PI);
        }

        public void TurnAround()
        {
            XVelocity = -XVelocity;
            YVelocity = -YVelocity;
        }

        public bool TimeToMakeGround()
        {
            return MakesGround && Age >= FlightBeforeGround;
        }
    }
}
