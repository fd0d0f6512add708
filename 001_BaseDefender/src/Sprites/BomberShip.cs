using System;
using System.Collections.Generic;
using System.Reflection;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Utilities;
using FlatRedBall.Input;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Debugging;
using FlatRedBall.TileCollisions;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

#if WINDOWS_PHONE
    using Texture2D = FlatRedBall.Texture;
#endif

using Base_Defender.Data;
using Base_Defender.Screens.UIScreens;

namespace Base_Defender.Sprites
{
    public class BomberShip
    {
        SoundEffect soundFire = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/BomberFire", "Sound");

        List<int> iHitPoints = new List<int>();
        PositionedObjectList<Sprite> mSprites;
        PositionedObjectList<Sprite> mRadarSprites;
        PositionedObjectList<AxisAlignedRectangle> mCollisions;
        PositionedObjectList<AxisAlignedRectangle> mBombCollisions;
        PositionedObjectList<Sprite> mBombSprites;
        List<float> fFireTimer = new List<float>();
        float fFireRate = 20f;

        public PositionedObjectList<AxisAlignedRectangle> BombCollisions
        {
            get { return mBombCollisions; }
        }

        public PositionedObjectList<Sprite> BombSprites
        {
            get { return mBombSprites; }
        }
        public PositionedObjectList<AxisAlignedRectangle> Collisions
        {
            get { return mCollisions; }
        }
        public BomberShip()
        {
            mCollisions = new PositionedObjectList<AxisAlignedRectangle>();
            mSprites = new PositionedObjectList<Sprite>();
            mRadarSprites = new PositionedObjectList<Sprite>();
            mBombCollisions = new PositionedObjectList<AxisAlignedRectangle>();
            mBombSprites = new PositionedObjectList<Sprite>();
        }
        public void Activity()
        {
            CheckAllShips();
        }
        public void HitbyPlayer(int Ship, int Damage)
        {
            iHitPoints[Ship] -= Damage;
            if (iHitPoints[Ship] < 1)
            {
                //Means you hit 'em
                GlobalData.PlayerExpPoints += 20;
                OneDistroyed(Ship);
            }
        }
        public void OneDistroyed(int Ship)
        {
            ShapeManager.Remove(mCollisions[Ship]);
            SpriteManager.RemoveSprite(mSprites[Ship]);
            SpriteManager.RemoveSprite(mRadarSprites[Ship]);

            iHitPoints.RemoveAt(Ship);
            iHitPoints.TrimExcess();
            fFireTimer.RemoveAt(Ship);
            fFireTimer.TrimExcess();
        }

        

        public void Spawn(string contentManagerName)
        {
            CreateSprite(contentManagerName);
        }

        public void Destroy()
        {
            fFireTimer.Clear();
            fFireTimer.TrimExcess();
            SpriteManager.RemoveSpriteList(mSprites);
            SpriteManager.RemoveSpriteList(mRadarSprites);
            SpriteManager.RemoveSpriteList(mBombSprites);
            while (mBombCollisions.Count != 0) mBombCollisions.Last.RemoveSelfFromListsBelongingTo();
            while (mCollisions.Count != 0) mCollisions.Last.RemoveSelfFromListsBelongingTo();
        }

        private void CheckAllShips()
        {
            for (int i = mCollisions.Count - 1; i > -1; i--)
            {
                RadarDot(i);
                DoesShipFire(i);
                CheckSpriteEdge(i);
            }
        }
        private void RadarDot(int Ship)
        {
            mRadarSprites[Ship].X = GlobalData.RadarDotX(mCollisions[Ship].X);
            mRadarSprites[Ship].Y = GlobalData.RadarDotY(mCollisions[Ship].Y);
        }
        private void CheckSpriteEdge(int Ship)
        {
            if (mCollisions[Ship].X > GlobalData.WorldWidth) mCollisions[Ship].X = -GlobalData.WorldWidth;
            if (mCollisions[Ship].X < -GlobalData.WorldWidth) mCollisions[Ship].X = GlobalData.WorldWidth;
            if (mCollisions[Ship].Y > GlobalData.WorldHight - mCollisions[Ship].ScaleY) mCollisions[Ship].Y = -GlobalData.WorldHight + mCollisions[Ship].ScaleY;
            if (mCollisions[Ship].Y < -GlobalData.WorldHight + mCollisions[Ship].ScaleY) mCollisions[Ship].Y = GlobalData.WorldHight - mCollisions[Ship].ScaleY;
        }
        private void CheckNotStrait(int Ship)
        {
            if (mCollisions[Ship].XVelocity < 5 && mCollisions[Ship].XVelocity > 0) mCollisions[Ship].XVelocity = 25;
            if (mCollisions[Ship].XVelocity > -5 && mCollisions[Ship].XVelocity < 0) mCollisions[Ship].XVelocity = -25;
            if (mCollisions[Ship].YVelocity < 5 && mCollisions[Ship].YVelocity > 0) mCollisions[Ship].YVelocity = 15;
            if (mCollisions[Ship].YVelocity > -5 && mCollisions[Ship].YVelocity < 0) mCollisions[Ship].YVelocity = -15;
        }
        private void DoesShipFire(int Ship)
        {

            if (TimeManager.CurrentTime > fFireTimer[Ship])
            {
                float fRand = fFireRate / (GlobalData.GameWave + 1);
                fFireTimer[Ship] = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fRand + fRand / 2);
                soundFire.Play();
                AxisAlignedRectangle ShotBox = ShapeManager.AddAxisAlignedRectangle();
                Sprite BulletSprite = SpriteManager.AddSprite("Content/Textures/Bomb", "BomberBombs");
                BulletSprite.PixelSize = .5f;
                float fTime = 12.5f;
                MethodInfo del1 = typeof(ShapeManager).GetMethod("Remove", new Type[] { typeof(AxisAlignedRectangle) });
                MethodInfo del2 = typeof(SpriteManager).GetMethod("RemoveSprite", new Type[] { typeof(Sprite) });

                ShotBox.ScaleX = 14;
                ShotBox.ScaleY = 9;

                ShotBox.Instructions.Add(new StaticMethodInstruction(del1, new object[] { ShotBox }, TimeManager.CurrentTime + fTime));
                BulletSprite.Instructions.Add(new StaticMethodInstruction(del2, new object[] { BulletSprite }, TimeManager.CurrentTime + fTime));
                ShotBox.Position = mCollisions[Ship].Position + mCollisions[Ship].RotationMatrix.Right;

                ShotBox.Visible = false;
                BulletSprite.AttachTo(ShotBox, false);

                mBombCollisions.Add(ShotBox);
                mBombSprites.Add( BulletSprite);
            }
        }

       
        private void CreateSprite(string contentManagerName)
        {
            mCollisions = new PositionedObjectList<AxisAlignedRectangle>();
            mSprites = new PositionedObjectList<Sprite>();
            float fRand = fFireRate / (GlobalData.GameWave + 1);
            for (int A = 0; A < GlobalData.NumberOfBombersInWave; A++)
            {

                AxisAlignedRectangle Shape = ShapeManager.AddAxisAlignedRectangle();
                Shape.ScaleX = 32;
                Shape.ScaleY = 16;
                Shape.X = (float)FlatRedBallServices.Random.NextDouble() * GlobalData.WorldWidth * 2 - GlobalData.WorldWidth;
                Shape.Y = (float)FlatRedBallServices.Random.NextDouble() * GlobalData.WorldHight / 3 + GlobalData.WorldHight / 1.75f - Shape.ScaleY;
                float Speed = (float)FlatRedBallServices.Random.NextDouble() * 50 + 30;
                float Ang = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);
                Shape.XVelocity = (float)(Math.Cos(Ang) * Speed);
                Shape.YVelocity = (float)(Math.Sin(Ang) * Speed);
                Shape.Visible = false;
                Sprite Sprite = SpriteManager.AddSprite("Content/Textures/EnemyBomber", contentManagerName );
                Sprite SpriteRadar = SpriteManager.AddSprite("Content/Textures/RadarBomberDot", contentManagerName + "RadarDot");
                SpriteRadar.PixelSize = .5f;
                mRadarSprites.Add(SpriteRadar);
                Sprite.PixelSize = .5f;
                Sprite.X = Shape.X;
                Sprite.Y = Shape.Y;
                Sprite.AttachTo(Shape, false);

                fFireTimer.Add((float)TimeManager.CurrentTime + (fRand / 2) + ((float)FlatRedBallServices.Random.NextDouble() * fRand));
                iHitPoints.Add(50);

                mSprites.Add(Sprite);
                mCollisions.Add(Shape);
                CheckNotStrait(A);
            }
        }
    }
}
