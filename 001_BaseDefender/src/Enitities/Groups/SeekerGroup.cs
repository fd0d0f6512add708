/*
 * Manages an on-demand pool of Seeker enemies that starts empty and is filled by Spawn. Spawn
 * raises the requested count according to the current wave in Global.GameData and sends every
 * seeker to the same point. For each seeker it reuses the highest-index ship whose IsAlive is
 * false, or creates one and gives it the shared textures and fire sound that the constructor
 * loaded. Every placed ship, whether new or reused, is then sent Activate. Destroy must be the
 * last call because it nulls the list.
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

namespace Base_Defender.Enitities.Groups
{
    class SeekerGroup : GroupBase
    {
        PositionedObjectList<Seeker> listEnemy;

        public SeekerGroup(string contentManagerName)
        {
            LoadTextures(contentManagerName);
            LoadSounds(contentManagerName);
            listEnemy = new PositionedObjectList<Seeker>();
        }

        public void SmartBombActivated()
        {
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                listEnemy[i].SmartBombCheck();
            }
            return;
        }

        /// <summary>
        /// The wave bonuses add up: wave 12 with NumberToSpawn 3 gives 3 + 2 + 4 = 9 seekers, and
        /// wave 16 gives 3 + 2 + 4 + 6 = 15. At wave 5 or below the count is unchanged, and a count
        /// of zero or less spawns nothing.
        /// </summary>
        public void Spawn(int NumberToSpawn, float SpawnX, float SpawnY)
        {
            if (Global.GameData.Wave > 5)
            {
                NumberToSpawn = NumberToSpawn + 2;
            }
            if (Global.GameData.Wave > 10)
            {
                NumberToSpawn = NumberToSpawn + 4;
            }
            if (Global.GameData.Wave > 15)
            {
                NumberToSpawn = NumberToSpawn + 6;
            }
            for (int i = 0; i < NumberToSpawn; i++)
            {
                SetupEnemy(SpawnX, SpawnY);
            }
            return;
        }

        /// <summary>
        /// Runs Activity on every ship in the list, alive or not. An empty list does nothing.
        /// </summary>
        public void Activity()
        {
            if (listEnemy.Count > 1)
            {
                for (int iShips = listEnemy.Count - 1; iShips > -1; iShips--)
                {
                    listEnemy[iShips].Activity();
                }
            }
            else if (listEnemy.Count == 1)
            {
                listEnemy[0].Activity();
            }

            return;
        }

        /// <summary>
        /// Nulls the list after destroying the ships, so a later Spawn or Activity throws
        /// NullReferenceException.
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

        private void SetupEnemy(float SpawnX, float SpawnY)
        {
            int iPosition = -1;

            // First see if there is an inactive ship
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                // The loop walks downward and breaks on the first dead ship, so it takes the
                // highest index. With ships 1 and 3 dead, ship 3 is reused.
                if (listEnemy[i].IsAlive == false)
                {
                    iPosition = i;
                    break;
                }
            }

            // If no inactive ship to take, then create one
            if (iPosition == -1)
            {
                // A new ship is always appended, so it sits at Count - 1 when placed.
                MakeNewEnemy();
                SetEnemyPlacement(listEnemy.Count - 1, SpawnX, SpawnY);
            }
            else
            {
                SetEnemyPlacement(iPosition, SpawnX, SpawnY);
            }

            return;
        }

        /// <summary>
        /// Only newly created ships get textures and sound here; reused ships keep the assets they
        /// were given when first made.
        /// </summary>
        private void MakeNewEnemy()
        {
            listEnemy.Add(new Seeker());
            int lastShip = listEnemy.Count - 1;
            SetEnemyTextures(lastShip);
            SetEnemySounds(lastShip);
            return;
        }

        private void SetEnemyPlacement(int Ship, float SpawnX, float SpawnY)
        {
            listEnemy[Ship].X = SpawnX;
            listEnemy[Ship].Y = SpawnY;
            // Activate runs for new and reused ships alike, after the position is set.
            listEnemy[Ship].Activate();
            return;
        }

        #region Texture Methods

        private void SetEnemyTextures(int Ship)
        {
            listEnemy[Ship].SetShipTexture(ShipTexture);
            listEnemy[Ship].SetShipCollision();
            listEnemy[Ship].SetRadarTexture(RadarTexture);
            listEnemy[Ship].SetShotTexture(ShotTexture);
            return;
        }

        private void SetEnemySounds(int Ship)
        {
            listEnemy[Ship].SetShotSound(FireSound);
            return;
        }
        
        
        private void LoadTextures(string ContentManager)
        {
            ShipTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/EnemySeeker", ContentManager);
            RadarTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/RadarSeekerDot", ContentManager);
            ShotTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/Bullet", ContentManager);
            return;
        }

        private void LoadSounds(string ContentManager)
        {
            FireSound = FlatRedBall.FlatRedBallServices.Load<SoundEffect>("Content/Sounds/AlienShot", ContentManager);
        }

        #endregion
    }
}
