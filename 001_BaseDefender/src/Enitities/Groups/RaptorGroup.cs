namespace Base_Defender.Enitities.Groups
{
    using Base_Defender.Data;
    using Raptor = Base_Defender.Enitities.Raptor;
    using Base_Defender.Screens;
    using FlatRedBall;
    using FlatRedBall.Math;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// This spawns raptors in batches on a timer and reuses dead ones before creating new ones.
    /// </summary>
    class RaptorGroup : GroupBase
    {
        PositionedObjectList<Raptor> listEnemy;
        float fSpawnTimer;
        float fSpawnRate = Global.RaptorData.SpawnRate;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="contentManagerName">File location</param>
        public RaptorGroup(string contentManagerName)
        {
            listEnemy = new PositionedObjectList<Raptor>();
            LoadTextures(contentManagerName);
            LoadSounds(contentManagerName);
            // SpawnRate is read from Global when the group is built, so LoadRaptorData must run
            // first. The first batch comes one SpawnRate after construction.
            ResetSpawnTimer();
        }

        /// <summary>
        /// In case the player uses the smartbomb
        /// </summary>
        public void SmartBombActivated()
        {
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                listEnemy[i].SmartBombCheck();
            }
        }
    

        /// <summary>
        /// Activity - Includes SpawnTimer for new ships
        /// </summary>
        public void Activity()
        {
            // Both branches run every raptor's Activity. The loop walks backwards so changes to
            // the list do not skip entries.
            if (listEnemy.Count > 1)
            {
                for (int i = listEnemy.Count - 1; i > -1; i--)
                {
                    listEnemy[i].Activity();
                }
            }
            else if (listEnemy.Count == 1)
            {
                listEnemy[0].Activity();
            }
            SpawnTimer();
        }

        /// <summary>
        /// Deletes all the Ships in the list
        /// </summary>
        public void Destroy()
        {
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                listEnemy[i].Destroy();
            }
            // After this the group cannot be used again, because any further call touches a null
            // list.
            listEnemy = null;
        }

        /// <summary>
        /// Checks to see if a new ship needs to be added to the list
        /// </summary>
        private void SpawnTimer()
        {
            if (TimeManager.CurrentTime > fSpawnTimer)
            {
                // The timer is counted from the current time, so a late frame does not set off a
                // burst of catch-up spawns.
                ResetSpawnTimer();
                Spawn();
            }
        }

        /// <summary>
        /// Called when a new wave starts to reset the spawn timer
        /// </summary>
        private void ResetSpawnTimer()
        {
            fSpawnTimer = (float)TimeManager.CurrentTime + fSpawnRate;
        }

        /// <summary>
        /// Spawns new ships
        /// </summary>
        private void Spawn()
        {
            // The batch size is 1 up to wave 5, 3 for waves 6 to 10, 7 for 11 to 15, and 13 above
            // that.
            int iIncrement = 1;

            if (Global.GameData.Wave > 5)
            {
                iIncrement += 2;
            }
            if (Global.GameData.Wave > 10)
            {
                iIncrement += 4;
            }
            if (Global.GameData.Wave > 15)
            {
                iIncrement += 6;
            }

            // The count is taken before the loop, so raptors added along the way do not change how
            // many times it runs.
            int llistCount = listEnemy.Count;
            for (int k = llistCount; k < iIncrement + llistCount; k++)
            {
                SetupEnemy();
            }
        }

        /// <summary>
        /// Checks to see if it reused a dead ship and if not it generates a new ship
        /// </summary>
        private void SetupEnemy()
        {
            // Scanning backwards leaves the lowest-index dead raptor selected.
            int lsPointer = -1;
            for (int j = listEnemy.Count - 1; j > -1; j--)
            {
                if (listEnemy[j].IsAlive == false)
                {
                    lsPointer = j;
                }
            }
            if (lsPointer == -1)
            {
                // Only new raptors get textures and sounds here. Reused ones keep the ones they
                // were given.
                listEnemy.Add(new Raptor());
                lsPointer = listEnemy.Count - 1;
                SetEnemyTextures(lsPointer);
                SetEnemySounds(lsPointer);                
            }
            else
            {
                listEnemy[lsPointer].Activate();
            }
            // The position is set whether the raptor is new or reused.
            listEnemy[lsPointer].Position = PlaceEachShip();
        }
        
        /// <summary>
        /// Sets new generated ships with the correct textures
        /// </summary>
        /// <param name="Ship"></param>
        private void SetEnemyTextures(int Ship)
        {
            listEnemy[Ship].SetShipTexture(ShipTexture);
            listEnemy[Ship].SetShipCollision();
            listEnemy[Ship].SetRadarTexture(RadarTexture);
            listEnemy[Ship].SetShotTexture(ShotTexture);

        }

        /// <summary>
        /// Sets new generated ship with the correct audio
        /// </summary>
        /// <param name="Ship"></param>
        private void SetEnemySounds(int Ship)
        {
            listEnemy[Ship].SetShotSound(FireSound);
        }

        /// <summary>
        /// Loads textures
        /// </summary>
        /// <param name="ContentManager"></param>
        private void LoadTextures(string ContentManager)
        {
            // These assets are loaded once per group and shared by every raptor in it.
            ShipTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/EnemyRaptor", ContentManager);
            RadarTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarRaptorDot", ContentManager);
            ShotTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/Bullet", ContentManager);            
        }

        private void LoadSounds(string ContentManager)
        {
            FireSound = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/AlienShot", ContentManager);
        }
    }
}
