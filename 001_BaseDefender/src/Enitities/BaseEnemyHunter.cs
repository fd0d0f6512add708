/*
 * Adds periodic homing to a BaseEnemy. At random intervals the ship points its acceleration toward
 * the player ship. It then pushes the base class's MoveTimer forward, so BaseEnemy's random
 * direction change does not override the chase at once. Hunt intervals shrink with the wave
 * because the HuntRate setter divides by Wave + 1.
 */
using System;

using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Utilities;
using Base_Defender.Screens;
using Base_Defender.Data;

namespace Base_Defender.Enitities
{
    class BaseEnemyHunter : BaseEnemy
    {

        /// <summary>
        /// Spread in seconds between hunts; the HuntRate setter applies the wave scaling.
        /// </summary>
        float fHuntRate = 10;        
        float fAdjustedHuntRate;
        float fHuntTimer;
        float fMinHuntRate = 4;

        public float HuntTimer
        { get { return fHuntTimer; } set { fHuntTimer = value; } }
        public float HuntRate
        { get { return fHuntRate; } set { fHuntRate = value; fAdjustedHuntRate = fHuntRate / (Global.GameData.Wave+1); } }

        /// <summary>
        /// Stores the value minus half the hunt rate, so HuntRate should be set first. With
        /// HuntRate 10, assigning 8 stores 3.
        /// </summary>
        public float MinHuntRate
        { get { return fMinHuntRate; } set { fMinHuntRate = value - fHuntRate / 2; } }

        public BaseEnemyHunter()
        {
            fAdjustedHuntRate = fHuntRate / (Global.GameData.Wave+1);
            // Runs before subclass constructors set MoveRate, so the default of 10 applies and the
            // first hunt comes 5 to 15 seconds after creation.
            fHuntTimer = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * MoveRate + MoveRate / 2;
        }

        #region Hunter Functions

        public override void Activity()
        {
            // A dead hunter skips base.Activity, so neither Deactivate nor the shot updates run
            // for it until it is active again.
            if (IsAlive)
            {
                base.Activity();
                DoesShipSeePlayer();
            }
        }

        void DoesShipSeePlayer()
        {

            if (TimeManager.CurrentTime > fHuntTimer)
            {
                HuntPlayer();
                float CalcRate = fAdjustedHuntRate;
                fHuntTimer = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * CalcRate + fMinHuntRate;
                float CalcRate2 = AdjustedMoveRate;
                // Delays the next random direction change by MinMoveRate plus up to
                // AdjustedMoveRate seconds, so the hunt acceleration holds.
                MoveTimer = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * CalcRate2 + MinMoveRate; // wait before you move again
            }
        }

        void HuntPlayer()
        {
            float x = Screens.GameScreen.PlayerShip.X;
            float y = Screens.GameScreen.PlayerShip.Y;
            int iWorldWidth = Data.Global.GameData.WorldWidth;

            // MoveSpeed / 2 is integer division, so with MoveSpeed 75 the magnitude lies in [37,
            // 55.75).
            float fMag = (float)FlatRedBallServices.Random.NextDouble() * MoveSpeed/4 + MoveSpeed/2;  // rgen num 1/4 & 1/2 MoveSpeed  
            float fAngle = Data.Global.Functions.AngleInRadians(X, Y, x, y);
            YAcceleration = (float)(Math.Sin(fAngle) * fMag);
            // When the ships are more than WorldWidth apart horizontally, the shorter path crosses
            // the wrap, so the X acceleration is reversed.
            if (X - x > iWorldWidth || x - X > iWorldWidth)
            {
                XAcceleration = (float)(Math.Cos(fAngle) * fMag) * -1;
            }
            else
            {
                XAcceleration = (float)(Math.Cos(fAngle) * fMag);
            }

            SpriteTextureFlip();
        }
        #endregion
    }
}
