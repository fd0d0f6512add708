/*
 * Manages an on-demand pool of AttackerFighter enemies that starts empty and grows only through
 * Spawn. Spawn reuses the lowest-index ship whose IsAlive is false and calls Activate on it. If no
 * ship is dead, it appends a new one and gives it the shared textures and fire sound that the
 * constructor loaded once. Every spawned ship is then moved to the requested point. The caller
 * forwards per-frame Activity, smart bomb checks and live counts to all ships, and Destroy must
 * come last because it nulls the list.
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
    class AttackerFighterGroup : GroupBase
    {
        PositionedObjectList<AttackerFighter> listEnemy;

        /// <summary>
        /// No ships are built here and NumberOf is not set; the list stays empty until the first
        /// Spawn.
        /// </summary>
        public AttackerFighterGroup(string contentManagerName)
        {
            LoadTextures(contentManagerName);
            LoadSounds(contentManagerName);
            listEnemy = new PositionedObjectList<AttackerFighter>();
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
        /// Dead ships are kept for reuse, so this can be lower than listEnemy.Count.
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

        public void Spawn(float SpawnX, float SpawnY)
        {
            SetupEnemy(SpawnX, SpawnY);
            return;
        }

        /// <summary>
        /// Calls Activity on every ship in the list, alive or not, and leaves each ship to handle
        /// its own state. An empty list does nothing.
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
        /// After this the list is null, so Spawn, Activity or any other call on this group throws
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
            // A value of -1 means no reusable ship has been found.
            int iPosition = -1;

            // First see if there is an inactive ship
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                // The loop walks downward and has no break, so the last match it keeps is the
                // lowest index. With ships 1 and 3 dead, iPosition ends as 1.
                if (listEnemy[i].IsAlive == false)
                {
                    iPosition = i;
                }
            }

            // If no inactive ship to take, then create one
            if (iPosition == -1)
            {
                // Assets are assigned only to newly created ships; a reused ship keeps the ones it
                // was given when it was first made.
                listEnemy.Add(new AttackerFighter());
                iPosition = listEnemy.Count - 1;
                SetEnemyTextures(iPosition);
                SetEnemySounds(iPosition);
            }
            else
            {
                // Only reused ships are sent Activate; a newly created ship is used as its
                // constructor left it.
                listEnemy[iPosition].Activate();
            }

            // Both paths finish by moving the chosen ship to the spawn point.
            SetEnemyPlacement(iPosition, SpawnX, SpawnY);
            return;
        }

        private void SetEnemyPlacement(int Ship, float SpawnX, float SpawnY)
        {
            listEnemy[Ship].X = SpawnX;
            listEnemy[Ship].Y = SpawnY;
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
            ShipTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/EnemyFighter", ContentManager);
            RadarTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/RadarFighterDot", ContentManager);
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
