/*
 * Builds and drives a fixed-size pool of BomberMarkII enemies. The constructor takes the pool size
 * from Global.BomberMarkIIData, loads one set of ship, radar, shot and mine textures and the fire
 * and mine sounds, then creates each ship, places it and hands it those shared assets. No ships
 * are added or removed afterward, and dead ones stay in the list. Each frame the caller runs
 * Activity, choosing full behaviour or radar-only updates, and forwards smart bomb checks and live
 * counts. Destroy must be the last call because it nulls the list.
 */
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Content.AnimationChain;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Gui;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Math.Collision;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Particles;
using Base_Defender.Data;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Base_Defender.Enitities
{
    class BomberMarkIIGroup : Enitities.Groups.GroupBase
    {
        PositionedObjectList<BomberMarkII> listEnemy;
        
        //For Bombs
        public Texture2D MineTexture { get; set; }
        /// <summary>
        /// These mine assets exist only on this group; SetEnemyTextures and SetEnemySounds pass
        /// them to each ship along with the shared ship, radar, shot and fire assets.
        /// </summary>
        public SoundEffect MineSound { get; set; }


        public BomberMarkIIGroup(string contentManagerName)
        {
            NumberOf = Global.BomberMarkIIData.NumberOf;
            listEnemy = new PositionedObjectList<BomberMarkII>();
            // Assets have to load before the loop, because SetEnemyTextures and SetEnemySounds
            // copy the group's current references into each ship.
            LoadTextures(contentManagerName);
            LoadSounds(contentManagerName);

            // With NumberOf at 3, the loop adds ships at indexes 0, 1 and 2. SetupEnemy(i) can
            // index listEnemy[i] only because the list starts empty and each pass adds exactly one
            // ship.
            for (int i = 0; i < NumberOf; i++)
            {
                SetupEnemy(i);
                SetEnemyTextures(i);
                SetEnemySounds(i);
            }
            return;
        }

        public void SmartBombActivated()
        {
            // Walks from last to first and lets each ship's SmartBombCheck decide what the bomb
            // does to it.
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                listEnemy[i].SmartBombCheck();
            }
            return;
        }

        /// <summary>
        /// Counts the ships whose IsAlive is true. Dead ships remain in the list, so
        /// listEnemy.Count and this result can differ.
        /// </summary>
        public int CountActive()
        {
            int iCount = 0;
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                if (listEnemy[i].IsAlive == true)
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// When GameStarted is true every ship runs Activity; otherwise only RadarActivity. The
        /// Count == 1 branch gives the same result the loop would for one ship. With an empty list
        /// neither branch matches and nothing runs.
        /// </summary>
        public void Activity(bool GameStarted)
        {
            if (GameStarted == true)
            {
                if (listEnemy.Count > 1)
                {
                    for (int iShips = listEnemy.Count - 1; iShips > -1; iShips--)
                    {
                        listEnemy[iShips].Activity();
                    }
                    return;
                }

                if (listEnemy.Count == 1)
                {
                    listEnemy[0].Activity();
                    return;
                }
            }
            else
            {
                if (listEnemy.Count > 1)
                {
                    for (int iShips = listEnemy.Count - 1; iShips > -1; iShips--)
                    {
                        listEnemy[iShips].RadarActivity();
                    }
                    return;
                }

                if (listEnemy.Count == 1)
                {
                    listEnemy[0].RadarActivity();
                    return;
                }
            }
        }

        /// <summary>
        /// Destroys every ship and then drops the list, so any later call to another method here
        /// throws NullReferenceException.
        /// </summary>
        public void Destroy()
        {
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                listEnemy[i].Destroy();
            }
            listEnemy = null;
            return;
        }

        private void LoadTextures(string ContentManager)
        {
            ShipTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/EnemyBomberMarkII", ContentManager);
            RadarTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/RadarBomberMarkIIDot", ContentManager);
            ShotTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/Bullet", ContentManager);
            MineTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/Bomb", ContentManager);
            return;
        }

        private void LoadSounds(string ContentManager)
        {
            FireSound = FlatRedBall.FlatRedBallServices.Load<SoundEffect>("Content/Sounds/AlienShot", ContentManager);
            MineSound = FlatRedBall.FlatRedBallServices.Load<SoundEffect>("Content/Sounds/BomberFire", ContentManager);
        }

        private void SetupEnemy(int Ship)
        {
            listEnemy.Add(new BomberMarkII());
            // Ship must be the index just added. The starting position comes from
            // GroupBase.PlaceEachShip.
            listEnemy[Ship].Position = PlaceEachShip();
            return;
        }

        #region Texture Methods

        private void SetEnemyTextures(int Ship)
        {
            listEnemy[Ship].SetShipTexture(ShipTexture);
            listEnemy[Ship].SetShipCollision();
            listEnemy[Ship].SetRadarTexture(RadarTexture);
            listEnemy[Ship].SetShotTexture(ShotTexture);
            listEnemy[Ship].SetMineTexture(MineTexture);
            return;
        }

        private void SetEnemySounds(int Ship)
        {
            listEnemy[Ship].SetShotSound(FireSound);
            listEnemy[Ship].SetMineSound(MineSound);
            return;
        }

        #endregion
    }
}
