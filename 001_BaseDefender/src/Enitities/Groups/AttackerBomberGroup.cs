/*
 * Keeps a reusable pool of AttackerBaseBomber enemies that share textures and a fire sound, which
 * the constructor loads once through FlatRedBallServices into the ShipTexture, RadarTexture,
 * ShotTexture and FireSound members. Spawn either revives a dead bomber from the list or creates a
 * new one and gives it the shared assets, then sets its position and BaseBombing value. Activity,
 * SmartBombActivated and CountActive each walk the whole list. Destroy tears down every bomber and
 * drops the list, so it must be the last call on a group.
 */
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math;
using FlatRedBall.Math.Collision;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using Base_Defender.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace Base_Defender.Enitities.Groups
{
	internal class AttackerBomberGroup : GroupBase
	{
        #region Enemy
        private PositionedObjectList<AttackerBaseBomber> listEnemy;
        #endregion
		
        public AttackerBomberGroup(string contentManagerName)
        {
            // Assets load before the list exists, because every bomber created later by SetupEnemy
            // is handed these members.
            LoadTextures(contentManagerName);
            LoadSounds(contentManagerName);
            listEnemy = new PositionedObjectList<AttackerBaseBomber>();
        }
         
        #region Public void Functions
        public void SmartBombActivated()
        {
            // Every bomber gets the check, dead or alive; each bomber decides for itself whether
            // the bomb affects it.
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                listEnemy[i].SmartBombCheck();
            }
        }
        
        public int CountActive()
        {
            int Count = 0;
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                // Dead bombers stay in the list for reuse, so the list's Count can be larger than
                // the number returned here.
                if (listEnemy[i].IsAlive == true) 
                { 
                    Count++; 
                }
            }
            return Count;
        }

        public void Spawn(int BaseBombing, float SpawnX, float SpawnY)
        {
            SetupEnemy(BaseBombing, SpawnX, SpawnY);
        }

        public void Activity()
        {
            // Both branches call Activity on every bomber; an empty list does nothing.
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
        }

        public void Destroy()
        {
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                listEnemy[i].Destroy();
            }
            // After this, any other method on the group would throw a NullReferenceException.
            listEnemy = null;
        }
        #endregion

        #region Calculated Functions
        private void SetupEnemy(int BaseBombing, float SpawnX, float SpawnY)
        {
            int EnemyIndex = -1;
            // The scan runs from the end and overwrites the index at each dead bomber, so the
            // lowest dead index wins; with dead bombers at 1 and 3, bomber 1 is reused.
            for (int i = listEnemy.Count - 1; i > -1; i--)
            {
                if (listEnemy[i].IsAlive == false)
                {
                    EnemyIndex = i;
                }
            }
            if (EnemyIndex == -1)
            {
                // Only new bombers are given textures, collision and sound; a reused bomber keeps
                // the ones it already has.
                listEnemy.Add(new AttackerBaseBomber());
                EnemyIndex = listEnemy.Count - 1;
                //textures
                SetEnemyTextures(EnemyIndex);
                SetEnemySounds(EnemyIndex);
            }
            else
            {
                listEnemy[EnemyIndex].Activate();
            }
            // Placement runs for both new and reused bombers, so a revived one never keeps its old
            // position.
            SetEnemyPlacement(EnemyIndex, SpawnX, SpawnY, BaseBombing);
        }

        private void SetEnemyPlacement(int Ship, float SpawnX, float SpawnY, int BaseBombing)
        {
            listEnemy[Ship].X = SpawnX;
            listEnemy[Ship].Y = SpawnY;
            listEnemy[Ship].BaseBombing = BaseBombing;
        }
        #endregion

        #region File loading
        private void SetEnemyTextures(int Ship)
        {
            listEnemy[Ship].SetShipTexture(ShipTexture);
            listEnemy[Ship].SetShipCollision();
            listEnemy[Ship].SetRadarTexture(RadarTexture);
            listEnemy[Ship].SetShotTexture(ShotTexture);
        }

        private void SetEnemySounds(int Ship)
        {
            listEnemy[Ship].SetShotSound(FireSound);
        }

        private void LoadTextures(string ContentManager)
        {
            ShipTexture = FlatRedBallServices.Load<Texture2D>("Content/Textures/EnemyAttacker", ContentManager);
            RadarTexture = FlatRedBallServices.Load<Texture2D>("Content/Textures/RadarAttackerDot", ContentManager);
            ShotTexture = FlatRedBallServices.Load<Texture2D>("Content/Textures/Bullet", ContentManager);
        }
        private void LoadSounds(string ContentManager)
        {
            FireSound = FlatRedBallServices.Load<SoundEffect>("Content/Sounds/AlienShot", ContentManager);
        }
        #endregion
		
	}
	
}
