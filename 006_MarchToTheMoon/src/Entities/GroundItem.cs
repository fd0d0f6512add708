using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using MarchToTheMoon.Screens;
using SN = MarchToTheMoon.StatusManager.StatusName;

namespace MarchToTheMoon.Entities
{
    /// <summary>
    /// Something an ability leaves on the ground for a while: fire or an explosion that hurts the
    /// other team, a cloud or trap that gives it a status, a rune that explodes, a healing glow,
    /// or a meal the marcher can eat. Its kind comes from the ability id it was made for.
    /// </summary>
    public class GroundItem : Entity
    {
        public enum GroundType { Damage, Status, ExplosiveRune, Healing, Meal }

        public GroundType MyGroundType;
        public bool ByHeroTeam;
        public int AbilityID;
        public int DamagerID;
        public SN StatusName;
        public SN StatusName2;
        public double StatusDuration;
        public double StatusDuration2;
        public float Power;
        public float Power2;
        /// <summary>The damager id of the minion a healing glow follows; -1 follows the marcher.</summary>
        public int ConnectedMinion = -1;
        public AxisAlignedRectangle Collision;
        Sprite Art;
        double mBuildTime;
        double mLifetime;

        public GroundItem(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            Collision = new AxisAlignedRectangle();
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
            ShapeManager.AddAxisAlignedRectangle(Collision);
        }

        public override void Destroy()
        {
            base.Destroy();
            SpriteManager.RemoveSprite(Art);
            ShapeManager.Remove(Collision);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>
        /// Lays the item for ability id at (x, y). power is the damage, status power or heal;
        /// statusDuration the seconds a status lasts; lifetime the seconds the item stays;
        /// extra a second status power where the item has one.
        /// </summary>
        public void Create(int id, float power, double statusDuration, double lifetime, bool byHeroTeam, float x, float y, float extra)
        {
            AbilityID = id;
            Power = power;
            StatusDuration = statusDuration;
            mLifetime = lifetime;
            ByHeroTeam = byHeroTeam;
            X = x;
            Y = y;
            YVelocity = GlobalData.movementSpeed;
            float size = 24;
            switch (id)
            {
                case -1: MyGroundType = GroundType.Meal; break;
                case 17: case 70: size = 60; MyGroundType = GroundType.Damage; break;
                case 15: case 71: case 139: size = 32; MyGroundType = GroundType.Damage; break;
                case 32: MyGroundType = GroundType.Damage; StatusName = SN.Dash; break;
                case 20: case 107: MyGroundType = GroundType.Status; StatusName = SN.Confused; break;
                case 24: case 116: MyGroundType = GroundType.Status; StatusName = SN.Blind; break;
                case 36:
                    MyGroundType = GroundType.Status; StatusName = SN.Poisoned;
                    StatusName2 = SN.Weakness; StatusDuration2 = statusDuration; Power2 = extra;
                    break;
                case 54: MyGroundType = GroundType.ExplosiveRune; break;
                case 56: MyGroundType = GroundType.Status; StatusName = SN.Stopped; break;
                case 61: MyGroundType = GroundType.Status; StatusName = SN.Crippling; break;
                case 64: MyGroundType = GroundType.Status; StatusName = SN.Trapped; break;
                case 60: case 93: MyGroundType = GroundType.Healing; YVelocity = 0; break;
                default: MyGroundType = GroundType.Damage; break;
            }
            Collision.ScaleX = size;
            Collision.ScaleY = size;
            mBuildTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
        }

        public void ConnectToMinion(int minionDamagerID)
        {
            ConnectedMinion = minionDamagerID;
        }

        public bool IsDead()
        {
            return ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - mBuildTime >= mLifetime;
        }
    }
}
