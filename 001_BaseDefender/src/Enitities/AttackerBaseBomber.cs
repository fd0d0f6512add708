namespace Base_Defender.Enitities
{
    using Base_Defender.Data;
    using Base_Defender.Screens;
    using FlatRedBall;
    using System;
    using FlatRedBall.Graphics.Particle;

    /// <summary>
    /// This ship stays parked over the base given by BaseBombing and hits it every BaseBombRate
    /// seconds until it dies or the base falls.
    /// </summary>
    class AttackerBaseBomber : BaseEnemy
    {
        // Base Bomber Attack //
        float fBaseAttackTimer;

        // Determines which base the ship is over to bomb //
        int iBaseBombing;

        // Public Parameters //
        public int BaseBombing
        {
            get { return iBaseBombing; }
            set { iBaseBombing = value; }
        }

        // Seconds between attacks on the base //
        float fBaseBombRate = Global.AttackerBomberData.BaseBombRate;

        // Constructor //
        public AttackerBaseBomber()
        {
            // The first hit comes one full rate after the ship is built. The field initializer has
            // already read the rate at this point.
            fBaseAttackTimer = (float)TimeManager.CurrentTime + fBaseBombRate;
            HitPoints = Global.AttackerBomberData.HP;
            FireRate = Global.AttackerBomberData.FireRate;
            ExpPoints = 20;
        }

        /// <summary>
        /// AttackerBaseBomber Activity
        /// </summary>
        public override void Activity()
        {
            if (IsAlive)
            {
                CheckBombing();
                // Move Object to base class //
                base.Activity();
            }
        }

        /// <summary>
        /// Check if it's time to bomb/hit the base, base uses the saved timer and the rate is saved in a constant
        /// </summary>
        private void CheckBombing()
        {
            // Time is in seconds, from TimeManager.CurrentTime.
            if ((float)TimeManager.CurrentTime > fBaseAttackTimer)
            {
                BaseHit();
            }
        }

        /// <summary>
        /// BaseHits the bases and exlplodes the bombing ship on the base
        /// </summary>
        private void BaseHit()
        {
            // BaseBombing must be a valid base index before the first hit. Deactivate uses it too.
            GameScreen.GroupofCityBases.CityBases[BaseBombing].UnderAttack = true;
            GameScreen.GroupofCityBases.CityBases[BaseBombing].BaseHit(Base_Defender.Data.Global.AttackerBomberData.BaseDamage);            
            // The timer is re-armed after every hit, so hits keep coming at a fixed rate.
            fBaseAttackTimer = (float)TimeManager.CurrentTime + fBaseBombRate;
            HitPoints = HitPoints;
            GameScreen.ExplosionManager.SetExplosion(this.X, GameScreen.GroupofCityBases.CityBases[BaseBombing].Y + 10,0,0);
            // Once the base reaches exactly 0, the bomber leaves behind a fighter at its own
            // position and deactivates. Deactivating clears the base alert.
            if (GameScreen.GroupofCityBases.CityBases[BaseBombing].HitPoints == 0)
            {
                GameScreen.EnemyControl.SpawnAttackerFighter(this.X, this.Y);
                Deactivate();                
            }
        }

        /// <summary>
        /// Changes the bases sprite when the ship is DELETED
        /// </summary>
        public override void Deactivate()
        {
            // The base alert is cleared before base deactivation, so the base texture goes back to
            // normal however the ship is removed.
            TurnOffBaseAlert();
            base.Deactivate();
        }

        /// <summary>
        /// Destroys the ship
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
        }
        protected void TurnOffBaseAlert()
        {
            GameScreen.GroupofCityBases.CityBases[BaseBombing].BaseTextureNormal();
            GameScreen.GroupofCityBases.CityBases[BaseBombing].UnderAttack = false;
        }
        /// <summary>
        /// These empty overrides turn off vertical bounds and direction changes, which keeps the
        /// bomber over its base.
        /// </summary>
        protected override void CheckTopBottom()
        {
            // This overrides the Parent function so nothing with happen if it is called //
        }

        protected override void DoTheyChangeDirection()
        {
            // This overrides the Parent function so nothing with happen if it is called //
        }
    }
}
