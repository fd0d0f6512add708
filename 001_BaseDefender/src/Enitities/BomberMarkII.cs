/*
 * A bomber that, on top of its inherited behavior, drops stationary mines at its own position on a
 * randomized timer. Its stats come from BomberMarkIIData when it is constructed. On each Activity
 * call it may lay a mine, but only while alive. It then updates every mine it owns even after
 * death, so mines already laid keep running until they expire, and Destroy tears them all down.
 * Mines are Shot objects that get reused, and SetMineSound and SetMineTexture must be called
 * before the first mine is due, since laying a mine plays the sound and each new mine takes the
 * texture.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.AI.Pathfinding;

using static Base_Defender.Data.Global;

using Base_Defender.Screens;
#endregion

namespace Base_Defender.Enitities
{
    class BomberMarkII : BaseEnemyBomber
    {
        float fMineRate;
        /// <summary>
        /// Absolute game time, in TimeManager seconds, at which the next mine is due.
        /// </summary>
        float fMineTimer;
        float fTimeMineLast;

        PositionedObjectList<Shot> Mines;
        SoundEffect soundMineDrop;
		Texture2D textureMine;

        public BomberMarkII()
        {
            HitPoints = BomberMarkIIData.HP;

            FireRate = BomberMarkIIData.FireRate;
            fMineRate = BomberMarkIIData.MineRate;
            MoveSpeed = BomberMarkIIData.MoveSpeed;
            fTimeMineLast = BomberMarkIIData.SecondsToLast;

            ExpPoints = 45;

            // The first delay is between one and three times fMineRate. For example, with a rate
            // of 2 the first mine comes 2 to 6 seconds after construction.
            fMineTimer = (float)TimeManager.CurrentTime + fMineRate + (float)(FlatRedBallServices.Random.NextDouble() * fMineRate * 2);
            Mines = new PositionedObjectList<Shot>();
        }
        public void SetMineSound(SoundEffect MineLaying)
        {
            soundMineDrop = MineLaying;
        }
		public void SetMineTexture(Texture2D MineTexture)
		{
			textureMine = MineTexture;
		}
        public override void Activity()
        {
            if (IsAlive)
                DoesShipLayMine();

            if (Mines != null)
            {
                for (int i = Mines.Count - 1; i > -1; i--)
                {
                    Mines[i].Activity();
                }
            }

            base.Activity();
        }
        public override void Destroy()
        {
            if (Mines != null)
            {
                for (int i = Mines.Count - 1; i > -1; i--)
                {
                    Mines[i].Destroy();
                }
            }

            base.Destroy();
        }
        void DoesShipLayMine()
        {
            if (TimeManager.CurrentTime > fMineTimer)
            {
                // Later delays are between one and two times fMineRate, measured from now. With a
                // rate of 2, that is 2 to 4 seconds.
                fMineTimer = fMineRate + (float)TimeManager.CurrentTime + (float)(FlatRedBallServices.Random.NextDouble() * fMineRate);
                MineFactory();
            }
        }
        /// <summary>
        /// Recycles an inactive mine if there is one; otherwise the list grows by one.
        /// </summary>
        void MineFactory()
        {
            int ThisShot = -1;

            // Scans from the end, so the highest-index mine whose ShotOn is false is reused first.
            for (int i = Mines.Count - 1; i > -1; i--)
            {
                if (Mines[i].ShotOn == false)
                {
                    ThisShot = i;
                    break;
                }
            }

            if (ThisShot == -1)
            {
                MakeNewMine();
                LayMine(Mines.Count - 1);
            }
            else
            {
                LayMine(ThisShot);
            }
        }
        void MakeNewMine()
        {
            Mines.Add(new Shot());
            int newMine = Mines.Count - 1;

            // Each new mine deals 10 damage and has zero velocity, so it stays where it was
            // dropped for fTimeMineLast seconds.
            Mines[newMine].Damage = 10;
            Mines[newMine].XVelocity = 0;
            Mines[newMine].YVelocity = 0;
            Mines[newMine].SecondsToLast = fTimeMineLast;

			Mines[newMine].SpriteTexture = textureMine;

            Mines[newMine].AddToManagers(null);

            LayMine(newMine);
        }
        /// <summary>
        /// Moves the mine to the bomber's current position and switches it on. soundMineDrop must
        /// already be set.
        /// </summary>
        void LayMine(int ThisShot)
        {
            soundMineDrop.Play();
            Mines[ThisShot].X = X;
            Mines[ThisShot].Y = Y;
            Mines[ThisShot].TurnShotOn();
        }
    }
}
