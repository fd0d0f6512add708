/*
 * Builds and drives a fixed-size pool of Attacker enemies, with the size taken from
 * Global.AttackerData.NumberOf when the group is made. The constructor loads one ship texture, one
 * radar texture, one shot texture and one fire sound. It then creates each ship, places it with
 * PlaceEachShip and hands it those shared assets. No ships are added or removed afterward, and
 * dead ones stay in the list. Each frame the caller runs Activity, choosing full behaviour or
 * radar-only updates, and Destroy must be the final call because it nulls the list.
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
    class AttackerGroup : GroupBase
    {
        PositionedObjectList<Attacker> listEnemy;

        public AttackerGroup(string contentManagerName)
        {
            NumberOf = Global.AttackerData.NumberOf;
            listEnemy = new PositionedObjectList<Attacker>();
            // Loading has to happen before the loop, since the per-ship setters copy whatever
            // asset references the group holds at that moment.
            LoadTextures(contentManagerName);
            LoadSounds(contentManagerName);

            // Each pass appends one ship to a list that started empty, so index i is always the
            // ship just added. A NumberOf of zero or less leaves the pool empty.
            for (int i = 0; i < NumberOf; i++)
            {
                SetupEnemy(i);
                SetEnemyTextures(i);
                SetEnemySounds(i);
            }
            return;
        }

        /// <summary>
        /// Lets each ship's SmartBombCheck decide what happens to it, whether the ship is alive or
        /// not.
        /// </summary>
        public void SmartBombActivated()
        {
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                listEnemy[i].SmartBombCheck();
            }
            return;
        }

        /// <summary>
        /// Only ships with IsAlive true are counted; listEnemy.Count includes dead ones too.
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
        /// GameStarted selects between full Activity and RadarActivity for each ship. An empty list
        /// matches neither count test, so nothing runs.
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
        /// After this the list is null, and any further call on this group throws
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

        private void SetupEnemy(int Ship)
        {
            listEnemy.Add(new Attacker());
            // Position comes from GroupBase.PlaceEachShip for the ship just appended at index
            // Ship.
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
            return;
        }

        private void SetEnemySounds(int Ship)
        {
            listEnemy[Ship].SetShotSound(FireSound);
            return;
        }

        private void LoadTextures(string ContentManager)
        {
            ShipTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/EnemyAttacker", ContentManager);
            RadarTexture = FlatRedBall.FlatRedBallServices.Load<Texture2D>("Content/Textures/RadarAttackerDot", ContentManager);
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
