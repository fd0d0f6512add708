/*
 * Manages four ground bases: their hitboxes and sprites, their minimap radar dots and their gun
 * target boxes. The constructor builds one hidden rectangle per base and attaches the base and
 * shield sprites to it. It then adds one radar dot and one target box per base, all kept in lists
 * that share the same index per base. Activity runs once per frame and reads shared GlobalData
 * arrays (hit points, shields, gun flags, camera) to update textures, shield visibility,
 * target-box wandering and radar positions. BaseAlert and BaseClear switch a base's radar dot
 * between the alert and normal looks, and Destroy removes every shape and sprite this object
 * created.
 */
#region Using Statements

using System;

using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

using Base_Defender.Data;

#endregion

namespace Base_Defender.Sprites
{
    public class PlayerBase : PositionedObject
    {
        /// <summary>
        /// A single timer shared by all bases: once any alert plays the sound, no base can play it
        /// again for 5 seconds.
        /// </summary>
        SoundEffect soundAlert;
        float fAlertTimer;

        /// <summary>
        /// An extra radar dot that mirrors a base whose minimap dot straddles the edge of the
        /// world's wrap-around, so it shows on the opposite side too.
        /// </summary>
        Sprite sEdgeRadarDotSprite;

        Texture2D tBaseShield;
        Texture2D tBaseNew;
        Texture2D tBaseDamaged80;
        Texture2D tBaseDamaged50;
        Texture2D tBaseDamaged20;
        Texture2D tBaseDamaged0;
        Texture2D tBaseDistroyed;
        Texture2D tRadarDot;
        Texture2D tRadarAlert;
        Texture2D tRadarDistroyed;

        /// <summary>
        /// Indexed 0 to 3 by base; the same index selects the base's hitbox, sprites, radar dot,
        /// target box, alert flag and GlobalData entries.
        /// </summary>
        PositionedObjectList<Sprite> mBaseSprites;
        PositionedObjectList<Sprite> mBaseShieldSprites;
        PositionedObjectList<Sprite> mRadarSprites;

        PositionedObjectList<AxisAlignedRectangle> mBaseCollisions;
        PositionedObjectList<AxisAlignedRectangle> mTargetBoxs;
        PositionedObjectList<AxisAlignedRectangle> mBulletsAddedThisFrame;
        PositionedObjectList<AxisAlignedRectangle> mMissilesAddedThisFrame;

        /// <summary>
        /// Set by BaseAlert and cleared by BaseClear; RadarDot reads it to pick the texture for the
        /// edge dot.
        /// </summary>
        bool[] bBaseAlert = new bool[4];

        #region Properties, Or similar

        /// <summary>
        /// Callers read these lists; the shapes in them are also registered with ShapeManager, and
        /// Destroy removes them from every list that holds them.
        /// </summary>
        public PositionedObjectList<AxisAlignedRectangle> BulletsAddedThisFrame
        {
            get { return mBulletsAddedThisFrame; }
        }

        public PositionedObjectList<AxisAlignedRectangle> MissilesAddedThisFrame
        {
            get { return mMissilesAddedThisFrame; }
        }

        public PositionedObjectList<AxisAlignedRectangle> Collision
        {
            get { return mBaseCollisions; }
        }

        public PositionedObjectList<AxisAlignedRectangle> TargetBoxs
        {
            get { return mTargetBoxs; }
        }

        #endregion


        public PlayerBase(string contentManagerName)
        {

            soundAlert = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/BaseAlert", "Sound");

            sEdgeRadarDotSprite = SpriteManager.AddSprite(@"Content/Textures/RadarBaseDot", contentManagerName);
            SpriteManager.AddPositionedObject(sEdgeRadarDotSprite);

            tBaseShield = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseShield");
            tRadarDot = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarBaseDot");
            tRadarAlert = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarBaseDotAlert");
            tRadarDistroyed = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarBaseDotDistroyed");
            tBaseNew = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseNew");
            tBaseDamaged80 = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDmg1");
            tBaseDamaged50 = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDmg2");
            tBaseDamaged20 = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDmg3");
            tBaseDamaged0 = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDmg4");
            tBaseDistroyed = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/BaseDistroyed");

            sEdgeRadarDotSprite.PixelSize = 0.5f;

            // mRadarSprites must exist before CreateBaseCollision, because that method adds to it;
            // CreateBaseCollision replaces the lists that it creates itself.
            mBaseCollisions = new PositionedObjectList<AxisAlignedRectangle>();
            mTargetBoxs = new PositionedObjectList<AxisAlignedRectangle>();
            mBaseSprites     = new PositionedObjectList<Sprite>();
            mRadarSprites = new PositionedObjectList<Sprite>();

            mBulletsAddedThisFrame = new PositionedObjectList<AxisAlignedRectangle>();
            mMissilesAddedThisFrame = new PositionedObjectList<AxisAlignedRectangle>();

            CreateBaseCollision(contentManagerName);
            // CreateTargets must follow CreateBaseCollision because it makes one target box per
            // entry in mBaseCollisions.
            CreateTargets();

            // Parks the edge dot far outside the view until RadarDot places it.
            sEdgeRadarDotSprite.X = GlobalData.WorldWidth * 2;
        }

        /// <summary>
        /// The shield sprite is shown only while the base still has hit points and a positive
        /// shield value.
        /// </summary>
        private void BaseShield()
        {
            for(int j = 0; j < 4; j++)
            {
                if (GlobalData.BaseHitPoints[j] > 0 && GlobalData.BaseShield[j] > 0)
                        mBaseShieldSprites[j].Visible = true;
                    else    
                        mBaseShieldSprites[j].Visible = false;
            }
        }

        /// <summary>
        /// The ranges are checked one after another and do not overlap, so at most one texture is
        /// picked; for example 65 hit points falls between 50 and 80 and shows tBaseDamaged50.
        /// </summary>
        private void BaseTexture()
        {
            for (int j = 0; j < 4; j++)
            {
                if (GlobalData.BaseHitPoints[j] == 100)
                {
                    mBaseSprites[j].Texture = tBaseNew;
                }
                if (GlobalData.BaseHitPoints[j] < 100 && GlobalData.BaseHitPoints[j] > 80)
                {
                    mBaseSprites[j].Texture = tBaseDamaged80;
                }
                if (GlobalData.BaseHitPoints[j] < 80 && GlobalData.BaseHitPoints[j] > 50)
                {
                    mBaseSprites[j].Texture = tBaseDamaged50;
                }
                if (GlobalData.BaseHitPoints[j] < 50 && GlobalData.BaseHitPoints[j] > 20)
                {
                    mBaseSprites[j].Texture = tBaseDamaged20;
                }
                if (GlobalData.BaseHitPoints[j] < 20 && GlobalData.BaseHitPoints[j] > 0)
                {
                    mBaseSprites[j].Texture = tBaseDamaged0;
                }
                if (GlobalData.BaseHitPoints[j] <= 0)
                {
                    mBaseSprites[j].Texture = tBaseDistroyed;
                }
            }
        }

        private void FireBullet(int Base, float TargetX, float TargetY)
        {
            AxisAlignedRectangle bullet = ShapeManager.AddAxisAlignedRectangle();
            bullet.ScaleX = 2;
            bullet.ScaleY = 2;

            float TimeLimit = 2.5f;
            // Schedules ShapeManager.Remove(AxisAlignedRectangle) to run 2.5 seconds from now,
            // which removes the bullet; the Type array selects that overload by reflection.
            bullet.Instructions.Add(new StaticMethodInstruction(typeof(ShapeManager).GetMethod("Remove", new Type[] { typeof(AxisAlignedRectangle) }), new object[] { bullet }, (float)TimeManager.CurrentTime + TimeLimit));

            // Offsets the start point by this object's right unit vector from the base's center.
            bullet.Position = mBaseCollisions[Base].Position + RotationMatrix.Right;

            // Speed is random in the range 500 to 550, aimed from the base's center toward the
            // target.
            float gunSpeed = (float)(FlatRedBallServices.Random.NextDouble() * 50) + 500;
            float Angle = GlobalData.AngleInRadians(mBaseCollisions[Base].X, mBaseCollisions[Base].Y, TargetX, TargetY);
            bullet.XVelocity = (float)Math.Cos(Angle) * gunSpeed;
            bullet.YVelocity = (float)Math.Sin(Angle) * gunSpeed;

            mBulletsAddedThisFrame.Add(bullet);
        }

        private void FireMissile(int Base, float TargetX, float TargetY)
        {
            AxisAlignedRectangle missile = ShapeManager.AddAxisAlignedRectangle();
            missile.ScaleX = 2;
            missile.ScaleY = 2;

            float TimeLimit = 3.8f;
            // Same timed removal as bullets, but after 3.8 seconds.
            missile.Instructions.Add(new StaticMethodInstruction(typeof(ShapeManager).GetMethod("Remove", new Type[] { typeof(AxisAlignedRectangle) }), new object[] { missile }, (float)TimeManager.CurrentTime + TimeLimit));

            missile.Position = mBaseCollisions[Base].Position + RotationMatrix.Right;

            // Missiles travel at 120 to 170, much slower than bullets, and are rotated to face
            // their heading.
            float gunSpeed = (float)(FlatRedBallServices.Random.NextDouble() * 50) + 120;
            float Angle = GlobalData.AngleInRadians(mBaseCollisions[Base].X, mBaseCollisions[Base].Y, TargetX, TargetY);
            missile.RotationY = Angle;
            missile.XVelocity = (float)Math.Cos(Angle) * gunSpeed;
            missile.YVelocity = (float)Math.Sin(Angle) * gunSpeed;

            mBulletsAddedThisFrame.Add(missile);
        }

        private void FiringActivity()
        {

        }

        private void SearchForTarget()
        {
            // GlobalData.BaseHasGun is indexed by base; only bases with a gun move their target
            // box.
            for (int i = mBaseCollisions.Count - 1; i > -1; i--)
            {
                if (GlobalData.BaseHasGun[i])
                {
                    GunFindTargetMovementBounds(i);
                }
            }
        }

        /// <summary>
        /// Keeps a base's target box wandering in a region around the base: one ScaleX to either
        /// side, one ScaleY below and four ScaleY above the center.
        /// </summary>
        private void GunFindTargetMovementBounds(int Gun)
        {
            bool RandomDirection = false;

            float RightBound = mBaseCollisions[Gun].X + (mBaseCollisions[Gun].ScaleX);
            float LeftBound = mBaseCollisions[Gun].X - (mBaseCollisions[Gun].ScaleX);
            float UpBound = mBaseCollisions[Gun].Y + (mBaseCollisions[Gun].ScaleY * 4);
            float DownBound = mBaseCollisions[Gun].Y - (mBaseCollisions[Gun].ScaleY);

            // A stopped box (as after creation) gets a first random heading.
            if (mTargetBoxs[Gun].XVelocity == 0 && mTargetBoxs[Gun].YVelocity == 0) { RandomDirection = true; }

            // The position is not pulled back, so a box outside the region gets a fresh random
            // heading each frame until one carries it back inside.
            if (mTargetBoxs[Gun].X > RightBound || mTargetBoxs[Gun].X < LeftBound || mTargetBoxs[Gun].Y > UpBound || mTargetBoxs[Gun].Y < DownBound)
            {
                RandomDirection = true;
            }

            if (RandomDirection)
            {
                // New speed is random between 100 and 150 in a uniformly random direction.
                float gunSpeed = (float)(FlatRedBallServices.Random.NextDouble() * 50) + 100;
                float Angle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);
                mTargetBoxs[Gun].XVelocity = (float)(Math.Cos(Angle) * gunSpeed);
                mTargetBoxs[Gun].YVelocity = (float)(Math.Sin(Angle) * gunSpeed);
            }
        }

        /// <summary>
        /// Maps each base onto a minimap scaled down by 10 around the camera, wrapping across the
        /// world's width. Example with WorldWidth 4000, camera at -1000 and a base at 2992.5: X
        /// becomes (2992.5 + 1000) / 10 - 1000 = -600.75, and half-width 15 makes its right side
        /// -585.75. That is past camera + 400, so the edge dot is drawn at X - 800 = -1400.75 on
        /// the other side.
        /// </summary>
        private void RadarDot(float CameraX)
        {
            float center = CameraX;

            // Moves the edge dot off-screen each frame; it only returns if some base straddles a
            // minimap edge this frame.
            sEdgeRadarDotSprite.X = GlobalData.ViewWidth * 6;

            for (int j = mRadarSprites.Count - 1; j > -1; j--)
            {
                float X = mBaseCollisions[j].X;
                X = X - center;
                X = (X / 10) + CameraX;
                // A dot more than one scaled world width (200 in the example) away from the camera
                // is shifted by twice that width so it lands on the near side.
                if (X - ((float)mBaseCollisions[j].ScaleX / 10) > CameraX + GlobalData.WorldWidth / 10) X -= GlobalData.WorldWidth / 10 * 2;
                if (X + ((float)mBaseCollisions[j].ScaleX / 10) < CameraX - GlobalData.WorldWidth / 10) X += GlobalData.WorldWidth / 10 * 2;

                if (X + ((float)mBaseCollisions[j].ScaleX / 10) > CameraX + GlobalData.WorldWidth / 10)
                {
                    if (bBaseAlert[j] && GlobalData.BaseHitPoints[j] > 0)
                        sEdgeRadarDotSprite.Texture = tRadarAlert;
                    else
                    {
                        if (GlobalData.BaseHitPoints[j] > 0)
                            sEdgeRadarDotSprite.Texture = tRadarDot;
                        else
                            sEdgeRadarDotSprite.Texture = tRadarDistroyed;
                    }
                    // When several bases straddle an edge, the last one handled in the loop
                    // (lowest index) sets the edge dot's position and texture.
                    sEdgeRadarDotSprite.X = X - GlobalData.WorldWidth / 10 * 2;
                }

                if (X - ((float)mBaseCollisions[j].ScaleX / 10) < CameraX - GlobalData.WorldWidth / 10)
                {
                    if (bBaseAlert[j] && GlobalData.BaseHitPoints[j] > 0)
                        sEdgeRadarDotSprite.Texture = tRadarAlert;
                    else
                    {
                        if (GlobalData.BaseHitPoints[j] > 0)
                            sEdgeRadarDotSprite.Texture = tRadarDot;
                        else
                            sEdgeRadarDotSprite.Texture = tRadarDistroyed;
                    }
                    sEdgeRadarDotSprite.X = X + GlobalData.WorldWidth / 10 * 2;
                }

                mRadarSprites[j].X = X;
                mRadarSprites[j].Y = mBaseCollisions[j].Y / 10 - GlobalData.ViewHight / 2 + 30;
                // The edge dot's Y ends up at base 0's value; every base is created at the same Y,
                // so it matches any base.
                sEdgeRadarDotSprite.Y = mBaseCollisions[j].Y / 10 - GlobalData.ViewHight / 2 + 30;
            }
        }

        private void CreateBaseCollision(string contentManagerName)
        {
            mBaseCollisions = new PositionedObjectList<AxisAlignedRectangle>();
            mBaseSprites     = new PositionedObjectList<Sprite>();
            mBaseShieldSprites      = new PositionedObjectList<Sprite>();

            // Example with WorldWidth 4000: X = i * 2000 - 3007.5 gives -3007.5, -1007.5, 992.5
            // and 2992.5, and all bases sit 50 above -WorldHight.
            for (int i = 0; i < 4; i++)
            {
                AxisAlignedRectangle reactangle = ShapeManager.AddAxisAlignedRectangle();
                // Scale is a half-extent, so each hitbox is 300 by 300.
                reactangle.ScaleX = 150;
                reactangle.ScaleY = 150;

                reactangle.X = i * (GlobalData.WorldWidth / 2) - (GlobalData.WorldWidth / 1.33f);
                reactangle.Y = -GlobalData.WorldHight + 50;
                reactangle.Visible = false;

                // Radar dots load through a separate content manager named after the given one
                // plus "RadarDot".
                Sprite sRadarDotSprite = SpriteManager.AddSprite(@"Content/Textures/RadarBaseDot", contentManagerName + "RadarDot");
                sRadarDotSprite.PixelSize = 0.5f;

                mRadarSprites.Add(sRadarDotSprite);

                Sprite sBaseSprite = SpriteManager.AddSprite(@"Content/Textures/BaseNew", contentManagerName);
                Sprite sBaseShieldSprite = SpriteManager.AddSprite(@"Content/Textures/BaseShield", contentManagerName);

                sBaseSprite.PixelSize = 0.5f;
                sBaseShieldSprite.PixelSize = 0.5f;
                sBaseShieldSprite.Visible = false;

                // With false, the relative offsets stay at zero, so each sprite sits on the
                // rectangle's center until the shield's offset below is added.
                sBaseSprite.AttachTo(reactangle, false);
                sBaseShieldSprite.AttachTo(reactangle, false);
                sBaseShieldSprite.RelativeY += 50;

                mBaseSprites.Add(sBaseSprite);
                mBaseShieldSprites.Add(sBaseShieldSprite);

                mBaseCollisions.Add(reactangle);
            }
        }

        private void CreateTargets()
        {
            // The loop counter is unused; boxes are appended in order, so mTargetBoxs[k] belongs
            // to base k.
            for (int i = mBaseCollisions.Count - 1; i > -1; i--)
            {
                AxisAlignedRectangle target = ShapeManager.AddAxisAlignedRectangle();
                target.ScaleX = 30;
                target.ScaleY = 30;

                mTargetBoxs.Add(target);
            }
        }

        /// <summary>
        /// Called once per frame; the radar runs last, after the base and shield textures are
        /// updated.
        /// </summary>
        public void Activity()
        {
            BaseTexture();
            BaseShield();
            SearchForTarget();
            FiringActivity();

            RadarDot(GlobalData.CameraX);
        }

        public void BaseHasGun()
        {

        }

        /// <summary>
        /// Marks a base as under attack. A living base's radar dot shows the alert texture and the
        /// sound plays if the shared 5-second timer has run out; fAlertTimer starts at zero, so the
        /// first alert plays at once. A destroyed base shows the destroyed dot instead.
        /// </summary>
        public void BaseAlert(int Base)
        {
            bBaseAlert[Base] = true;
            if (GlobalData.BaseHitPoints[Base] > 0)
            {
                
                mRadarSprites[Base].Texture = tRadarAlert;
                if (TimeManager.CurrentTime > fAlertTimer)
                {
                    soundAlert.Play();
                    fAlertTimer = (float)TimeManager.CurrentTime + 5;
                }
            }
            else
                mRadarSprites[Base].Texture = tRadarDistroyed;

        }

        /// <summary>
        /// Clears the alert flag and restores the normal or destroyed dot, depending on hit points.
        /// </summary>
        public void BaseClear(int Base)
        {
            bBaseAlert[Base] = false;
            if (GlobalData.BaseHitPoints[Base] > 0)
                mRadarSprites[Base].Texture = tRadarDot;
            else
                mRadarSprites[Base].Texture = tRadarDistroyed;
        }

        public void Destroy()
        {
            // RemoveSelfFromListsBelongingTo takes the shape out of every list holding it,
            // including this one, so each loop empties its list one element at a time.
            while (mBulletsAddedThisFrame.Count != 0)
                mBulletsAddedThisFrame.Last.RemoveSelfFromListsBelongingTo();

            while (mMissilesAddedThisFrame.Count != 0)
                mMissilesAddedThisFrame.Last.RemoveSelfFromListsBelongingTo();

			while (mBaseCollisions.Count != 0)
				mBaseCollisions.Last.RemoveSelfFromListsBelongingTo();

			while (mTargetBoxs.Count != 0)
				mTargetBoxs.Last.RemoveSelfFromListsBelongingTo();

            SpriteManager.RemoveSprite(sEdgeRadarDotSprite);

            SpriteManager.RemoveSpriteList(mBaseShieldSprites);
            SpriteManager.RemoveSpriteList(mBaseSprites);
            SpriteManager.RemoveSpriteList(mRadarSprites);

			SpriteManager.RemovePositionedObject(this);
        }

    }
}
