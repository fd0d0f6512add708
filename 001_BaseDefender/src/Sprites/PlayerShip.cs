/*
 * The player's ship in a side-scrolling world whose X wraps at ±GlobalData.WorldWidth. Each frame,
 * Activity damps motion, reads the keyboard and first gamepad, swaps the thrust texture and
 * sounds, places the radar dot, wraps bullets, hides an expired shield and moves the shared
 * GlobalData.CameraX. The ship carries rCollision, while an unattached rEdge rectangle carries a
 * second copy of the ship sprites that callers place through EdgeX, TurnOnEdge and TurnOffEdge.
 * Each shot is an invisible rectangle with a sprite attached, tracked in two public lists and
 * removed by timed instructions. Destroy releases every sprite and shape the object created.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Audio;
using FlatRedBall.Graphics;

using Base_Defender.Screens;
using Base_Defender.Data;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Math = System.Math;

namespace Base_Defender.Sprites
{
	public class PlayerShip: PositionedObject
	{
		#region
        SoundEffect soundFire, soundThrustStart, soundThrustLoop;
        /// <summary>
        /// All timers hold absolute TimeManager.CurrentTime deadlines: the thrust-loop start delay,
        /// the loop retrigger, the fire cooldown and the shield hide time.
        /// </summary>
        float fThrustTimer, fThrustLoopTimer, 
              fKeyboardTimer,  fShieldVisableTimer;
		/// <summary>
		/// bThrustStart stays true while not thrusting, so the next thrust frame plays the start
		/// sound once; bShipThrust is cleared at the start of each Activity and set by GetInput.
		/// </summary>
		bool bThrustStart = true, bShipThrust = false;
		/// <summary>
		/// iShootsFired is the tracked-bullet cap checked before firing; iBulletVolocity is a
		/// signed offset whose sign follows facing, and it stays 1200 until the first direction
		/// input.
		/// </summary>
		int iShootsFired = 2, iBulletVolocity = 1200;
        
		/// <summary>
		/// rCollision is attached to the ship, while rEdge is not attached to anything: EdgeX sets
		/// its X and Activity copies rCollision.Y into it.
		/// </summary>
		AxisAlignedRectangle rCollision, rEdge;
        PositionedObjectList<AxisAlignedRectangle> mBulletsAddedThisFrame;
        PositionedObjectList<Sprite> mBulletSpriteAddedThisFrame;
        
        /// <summary>
        /// A shield-under, ship and shield-over stack on the ship, duplicated as the Edge set on
        /// rEdge.
        /// </summary>
        Sprite spriteShip, 
			   spriteShieldOver, 
			   spriteShieldUnder,
			   spriteEdgeShip, 
				spriteEdgeShieldOver,
				spriteEdgeShieldUnder;

		Sprite spriteRadar;
        
        Texture2D tShip, tShipThrust;
        
        #endregion

        #region Properties

		public AxisAlignedRectangle Collision
		{ get { return rCollision; } }

		public PositionedObjectList<AxisAlignedRectangle> BulletsAddedThisFrame
		{ get { return mBulletsAddedThisFrame; } }

		public PositionedObjectList<Sprite> BulletSpritesAddedThisFrame
		{ get { return mBulletSpriteAddedThisFrame; } }

		public float EdgeX
		{ set { rEdge.X = value; } }

        bool bShieldVisable;
        #endregion

        /// <summary>
        /// Callers must run Activity each frame and Destroy when done.
        /// </summary>
        public PlayerShip(string contentManagerName)
            : base()
        {
			// Registering with SpriteManager makes the engine apply Velocity and Acceleration to
			// this object each frame, and attached children follow it.
			SpriteManager.AddPositionedObject(this);

            CreateShipSounds();
            // CreateCollision must run before CreateShipSprites, because the edge sprites attach
            // to rEdge, and the textures must be loaded before ShipThrust assigns them.
            CreateCollision();
            CreateShipTextures();
            CreateShipSprites(contentManagerName);
            CreateBullets();
			
            // Sets the idle texture, arms bThrustStart and starts the loop-sound delay.
            ShipThrust(false);
            // Parks the edge copy at Y -500.
            TurnOffEdge();
        }

        private void CreateBullets()
        {
            mBulletsAddedThisFrame = new PositionedObjectList<AxisAlignedRectangle>();
            mBulletSpriteAddedThisFrame = new PositionedObjectList<Sprite>();
        }

        private void CreateShipSounds()
        {
            soundFire = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/PlayerShot", "Sound");
            soundThrustStart = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/ShipThrustStart", "Sound");
            soundThrustLoop = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/ShipThrustLoop", "Sound");
        }
        private void CreateShipTextures()
        {
            tShip = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/PlayerShip");
            tShipThrust = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/PlayerShipThrusting");
        }

        private void CreateShipSprites(string contentManagerName)
        {
            spriteShieldUnder = SpriteManager.AddSprite(@"Content/Textures/PlayerShipUndershield", contentManagerName);
            spriteShip = SpriteManager.AddSprite(@"Content/Textures/PlayerShip", contentManagerName);
            spriteShieldOver = SpriteManager.AddSprite(@"Content/Textures/PlayerShipOvershield", contentManagerName);

            spriteEdgeShieldUnder = SpriteManager.AddSprite(@"Content/Textures/PlayerShipUndershield", contentManagerName);
            spriteEdgeShip = SpriteManager.AddSprite(@"Content/Textures/PlayerShip", contentManagerName);
            spriteEdgeShieldOver = SpriteManager.AddSprite(@"Content/Textures/PlayerShipOvershield", contentManagerName);
			
			spriteRadar = SpriteManager.AddSprite(@"Content/Textures/RadarPlayerDot", contentManagerName);

            // PixelSize 0.5 makes each sprite span its texture's pixel size in world units.
            spriteShieldUnder.PixelSize = 0.5f;
            spriteShieldUnder.Visible = false;
            spriteShip.PixelSize = 0.5f;
            spriteShieldOver.PixelSize = 0.5f;
            spriteShieldOver.Visible = false;
            spriteEdgeShieldUnder.PixelSize = 0.5f;
            spriteEdgeShieldUnder.Visible = false;
            spriteEdgeShip.PixelSize = 0.5f;
            spriteEdgeShieldOver.PixelSize = 0.5f;
            spriteEdgeShieldOver.Visible = false;
			spriteRadar.PixelSize = 0.5f;

            // With changeRelative false the relative offsets stay zero, so each child sits exactly
            // on its parent.
            spriteShieldUnder.AttachTo(this, false);
            spriteShip.AttachTo(this, false);
            spriteShieldOver.AttachTo(this, false);

            spriteEdgeShip.AttachTo(rEdge, false);
            spriteEdgeShieldUnder.AttachTo(rEdge, false);
            spriteEdgeShieldOver.AttachTo(rEdge, false);
        }

        private void CheckBulletEdge()
        {
            // A bullet that passes one world edge jumps to the other. For example, with WorldWidth
            // 4000 a bullet at X 4010 moves to -4000.
            for (int i = mBulletsAddedThisFrame.Count - 1; i > -1; i--)
            {
                if (mBulletsAddedThisFrame[i].X > GlobalData.WorldWidth)
                    mBulletsAddedThisFrame[i].X = -GlobalData.WorldWidth;
                if (mBulletsAddedThisFrame[i].X < -GlobalData.WorldWidth)
                    mBulletsAddedThisFrame[i].X = GlobalData.WorldWidth;
            }
        }
		
		#region methods
		
		private void RadarDot()
        {
			// Above 2 units/s the dot uses CameraX minus Velocity.X/20; with CameraX 1200 and
			// Velocity.X 400 it lands at 1180. Y is scaled by 1/10 near the bottom: Y 100 with
			// ViewHight 600 gives 10-300+30 = -260.
			if(Velocity.X > 2 || Velocity.X < -2)
				spriteRadar.X = GlobalData.CameraX - Velocity.X/2/10;
			else
				spriteRadar.X = X;
            spriteRadar.Y = Y / 10 - GlobalData.ViewHight / 2 + 30;
        }

		private void ShipThrust(bool Thrust)
        {
  
			// fThrustTimer moves forward on every idle frame, so the loop sound starts only after
			// 0.6 s of continuous thrust and then repeats every 0.466 s.
			if (TimeManager.CurrentTime > fThrustTimer && Thrust)
            {
                if (TimeManager.CurrentTime > fThrustLoopTimer)
                {
                    soundThrustLoop.Play();
                    fThrustLoopTimer = (float)TimeManager.CurrentTime + 0.466f;
                }
            }

            if (Thrust && bThrustStart)
            {
                bThrustStart = false;
                soundThrustStart.Play();
            }

            if (Thrust == false)
            {
                bThrustStart = true;
                fThrustTimer = (float)TimeManager.CurrentTime + 0.6f;
            }

            // Both the ship and its edge copy show the thrusting texture only on frames with
            // thrust input.
            if (Thrust)
            {
                spriteShip.Texture = tShipThrust;
                spriteEdgeShip.Texture = tShipThrust;
            }
            else
            {
                spriteShip.Texture = tShip;
                spriteEdgeShip.Texture = tShip;
            }
        }

        private void GetInput()
        {
            Xbox360GamePad pad = InputManager.Xbox360GamePads[0];

            // Holding LeftShift or A fires repeatedly, but only after the cooldown has passed and
            // while fewer than iShootsFired bullets are tracked. The cooldown restarts only when a
            // shot actually fires.
            if ((float)TimeManager.CurrentTime > fKeyboardTimer && (InputManager.Keyboard.KeyDown(Keys.LeftShift) ||
                 pad.ButtonDown(Xbox360GamePad.Button.A)))
            {
				if (BulletsAddedThisFrame.Count < iShootsFired)
                {
					FireBullet();

                    fKeyboardTimer = (float)TimeManager.CurrentTime
                       + GlobalData.PlayerFireTimer;
                }
            }

			// The trigger thrusts in the facing direction, where RotationY 0 faces right. The
			// tiers give 500, 250 or 10 times the trigger below 400, from 400 to 500 and from 500
			// to 600. At exactly 400 or 500, or above 600, no tier matches, so SlowShip's drag
			// from earlier in this frame stays in effect.
			if (pad.RightTrigger.Position > 0.5f)
			{
				if (RotationY == 0)
				{
					if (XVelocity < 400)
						XAcceleration = pad.RightTrigger.Position * 500;
					if (XVelocity < 500 && XVelocity > 400)
						XAcceleration = pad.RightTrigger.Position * 250;
					if (XVelocity < 600 && XVelocity > 500)
						XAcceleration = pad.RightTrigger.Position * 10;

					iBulletVolocity = 2000 + (int)XVelocity;

					bShipThrust = true;
				}
				else
				{
					if (XVelocity > -400)
						XAcceleration = pad.RightTrigger.Position * -500;
					if (XVelocity > -500 && XVelocity < -400)
						XAcceleration = pad.RightTrigger.Position * -250;
					if (XVelocity > -600 && XVelocity < -500)
						XAcceleration = pad.RightTrigger.Position * -10;

					iBulletVolocity = -2000 + (int)XVelocity;

					bShipThrust = true;
				}
			}

            // The stick changes facing without thrusting. It flips spriteEdgeShip directly, while
            // the arrow keys flip rEdge.
            if (pad.LeftStick.Position.X < -0.5f)
            {
                RotationY = (float)Math.PI;
                spriteEdgeShip.RotationY = (float)Math.PI;
                spriteRadar.RotationY = (float)Math.PI;
                iBulletVolocity = -2000 + (int)XVelocity;
            }
            if (pad.LeftStick.Position.X > 0.5f)
            {
                RotationY = 0;
                spriteEdgeShip.RotationY = 0;
                spriteRadar.RotationY = 0;
                iBulletVolocity = 2000 + (int)XVelocity;
            }

            // Tiers are relative to PlayerSpeed. With PlayerSpeed 600, full PlayerAccel applies
            // below 400, half from 400 to 500 and a tenth from 500 to 600. If both arrows are
            // held, Left runs afterwards, so its facing and bullet offset win.
            if (InputManager.Keyboard.KeyDown(Keys.Right))
            {
                if (XVelocity < GlobalData.PlayerSpeed - 200)
                    XAcceleration = GlobalData.PlayerAccel;
                if (XVelocity < GlobalData.PlayerSpeed - 100 && XVelocity > GlobalData.PlayerSpeed - 200)
                    XAcceleration = GlobalData.PlayerAccel / 2;
                if (XVelocity < GlobalData.PlayerSpeed && XVelocity > GlobalData.PlayerSpeed - 100)
                    XAcceleration = GlobalData.PlayerAccel / 10;

                bShipThrust = true;
                iBulletVolocity = 2000 + (int)XVelocity;
                RotationY = 0;
                rEdge.RotationY = 0;
                spriteRadar.RotationY = 0;
            }

            if (InputManager.Keyboard.KeyDown(Keys.Left))
            {
                if (XVelocity > -GlobalData.PlayerSpeed + 200)
                    XAcceleration = -GlobalData.PlayerAccel;
                if (XVelocity > -GlobalData.PlayerSpeed + 100 && XVelocity < -GlobalData.PlayerSpeed + 200)
                    XAcceleration = -GlobalData.PlayerAccel / 2;
                if (XVelocity > -GlobalData.PlayerSpeed && XVelocity < -GlobalData.PlayerSpeed + 100)
                    XAcceleration = -GlobalData.PlayerAccel / 10;

                bShipThrust = true;
                iBulletVolocity = -2000 + (int)XVelocity;
                RotationY = (float)Math.PI;
                rEdge.RotationY = (float)Math.PI;
                spriteRadar.RotationY = (float)Math.PI;
            }

            // Vertical acceleration applies only while the speed is below PlayerAgility in that
            // direction, so drag takes over at the cap.
            if (InputManager.Keyboard.KeyDown(Keys.Up) || pad.LeftStick.Position.Y > 0.5f)
            {
                if (YVelocity < GlobalData.PlayerAgility)
                    YAcceleration = GlobalData.PlayerAgigityAccel;
            }
            if (InputManager.Keyboard.KeyDown(Keys.Down) || pad.LeftStick.Position.Y < -0.5f)
            {
                if (YVelocity > -GlobalData.PlayerAgility)
                    YAcceleration = -GlobalData.PlayerAgigityAccel;
            }
        }
        /// <summary>
        /// Applies drag every frame before GetInput, which overwrites it whenever an input tier
        /// matches. Acceleration is cleared only when a velocity is exactly zero.
        /// </summary>
        private void SlowShip()
        {
            if (XVelocity > 0)
                XAcceleration = - GlobalData.PlayerAccel / 4;
            if (XVelocity < 0)
                XAcceleration = GlobalData.PlayerAccel / 4;
            if (YVelocity > 0)
                YAcceleration = -GlobalData.PlayerAgigityAccel / 2;
            if (YVelocity < 0)
                YAcceleration = GlobalData.PlayerAgigityAccel / 2;
            if (XVelocity == 0)
                XAcceleration = 0;
            if (YVelocity == 0)
                YAcceleration = 0;

            // Clamps the ship so its rectangle stays inside ±WorldHight. For example, WorldHight
            // 300 and ScaleY 9 keep Y within ±291.
            if (Y > GlobalData.WorldHight - rCollision.ScaleY)
            {
                Y = GlobalData.WorldHight - rCollision.ScaleY;
                Velocity.Y = 0;
            }
            if (Y < -GlobalData.WorldHight + rCollision.ScaleY)
            {
                Y = -GlobalData.WorldHight + rCollision.ScaleY;
                Velocity.Y = 0;
            }
        }

		private void CreateCollision()
		{
			rCollision = ShapeManager.AddAxisAlignedRectangle();
			rEdge = ShapeManager.AddAxisAlignedRectangle();

            // Scale values are half-extents, so the box is 100 by 18 units, and rEdge copies the
            // same size.
            rCollision.ScaleX = 50;
            rCollision.ScaleY = 9;

			rEdge.ScaleX = rCollision.ScaleX;
			rEdge.ScaleY = rCollision.ScaleY;

			rCollision.Visible = false;
			rEdge.Visible = false;

            rCollision.AttachTo(this, false);
		}

		public void Activity()
		{
            // Order matters: drag is set first so input can override it, and bShipThrust is
            // cleared before GetInput may set it.
            SlowShip();

			bShipThrust = false;
            GetInput();
            ShipThrust(bShipThrust);

            RadarDot();

            CheckBulletEdge();

			rEdge.Y = rCollision.Y;


            ShieldVisableTimer();

            MoveCameraIfMoving();
		}

        /// <summary>
        /// Each shot pairs an invisible rectangle with a sprite attached to it. Both get a
        /// StaticMethodInstruction that calls ShapeManager.Remove(AxisAlignedRectangle) or
        /// SpriteManager.RemoveSprite(Sprite), found by reflection with those exact parameter
        /// types, 0.65 s after firing.
        /// </summary>
        private void FiringBulletActivity(int BulletVelocity)
        {
            GlobalData.PlayerShot();
            soundFire.Play();

            AxisAlignedRectangle NewRectangle = ShapeManager.AddAxisAlignedRectangle();
            Sprite LaserSprite = SpriteManager.AddSprite(@"Content/Textures/PlayerBullet", "PlayerBullet");
			
            LaserSprite.PixelSize = 0.5f;

            NewRectangle.ScaleX = 10;
            NewRectangle.ScaleY = 1;
            
            float time = 0.65f;

            NewRectangle.Instructions.Add(
                new StaticMethodInstruction(
                (typeof(ShapeManager)).GetMethod("Remove", new System.Type[] 
                { typeof(AxisAlignedRectangle) }),
                    new object[] { NewRectangle }, TimeManager.CurrentTime + time));

            LaserSprite.Instructions.Add(
                new StaticMethodInstruction(
                (typeof(SpriteManager)).GetMethod("RemoveSprite", new System.Type[] 
                { typeof(Sprite) }),
                    new object[] { LaserSprite }, TimeManager.CurrentTime + time));

            // RotationMatrix.Right is a unit vector, so the shot starts 1 unit ahead in the facing
            // direction and is then moved 8 units down.
            NewRectangle.Position = this.Position + this.RotationMatrix.Right;
			
			NewRectangle.Y += -8;
			
            // The shot travels at the ship's X velocity plus the stored offset.
            NewRectangle.XVelocity = XVelocity + BulletVelocity;

            NewRectangle.Visible = false;

            LaserSprite.AttachTo(NewRectangle, false); 

            mBulletsAddedThisFrame.Add(NewRectangle);
            mBulletSpriteAddedThisFrame.Add(LaserSprite);
        }
        #endregion
        /// <summary>
        /// The hide step runs once per Hit, after its deadline.
        /// </summary>
        private void ShieldVisableTimer()
        {
            if (TimeManager.CurrentTime > fShieldVisableTimer &&
                bShieldVisable)
            {
                bShieldVisable = false;
                spriteShieldUnder.Visible = false;
                spriteEdgeShieldUnder.Visible = false;
                spriteShieldOver.Visible = false;
                spriteEdgeShieldOver.Visible = false;
            }
        }

        /// <summary>
        /// The camera leads the ship by half its X velocity; X 1000 with XVelocity 400 gives
        /// CameraX 1200. Below 3 units/s it centers on the ship.
        /// </summary>
        private void MoveCameraIfMoving()
        {
            if (XVelocity > 3 || XVelocity < -3)
                GlobalData.CameraX = X + XVelocity/2;
            else
                GlobalData.CameraX = X;
        }
        
        /// <summary>
        /// Only shows the shield for one second while GlobalData.PlayerShield is positive, and a
        /// repeated hit extends the deadline. It does not change PlayerShield.
        /// </summary>
        public void Hit() 
        {
            if(GlobalData.PlayerShield > 0)
            {
                bShieldVisable = true;
                spriteShieldUnder.Visible = true;
                spriteEdgeShieldUnder.Visible = true;
                spriteShieldOver.Visible = true;
                spriteEdgeShieldOver.Visible = true;

                fShieldVisableTimer = (float)TimeManager.CurrentTime + 1;
            }
        }

        /// <summary>
        /// Stops motion but keeps the position and facing.
        /// </summary>
        public void Reset()
        {
            XAcceleration = 0;
            YAcceleration = 0;
            XVelocity = 0;
            YVelocity = 0;
        }

        /// <summary>
        /// Unlike GetInput, this public call skips the cooldown and the bullet-count checks.
        /// </summary>
        public void FireBullet()
        {
            FiringBulletActivity(iBulletVolocity);
        }

        public void TurnOffEdge()
        {
            rEdge.Y = -500;
        }

		public void TurnOnEdge()
		{
			rEdge.Y = rCollision.Y;
		}

		public void Destroy()
		{
			// Each pass removes the last bullet from the lists it belongs to, including this one,
			// so the count falls until the loop ends.
			while (mBulletsAddedThisFrame.Count != 0)
				mBulletsAddedThisFrame.Last.RemoveSelfFromListsBelongingTo();

			SpriteManager.RemoveSpriteList(mBulletSpriteAddedThisFrame);
			SpriteManager.RemoveSprite(spriteShip);
			SpriteManager.RemoveSprite(spriteEdgeShip);
			SpriteManager.RemoveSprite(spriteRadar);
			SpriteManager.RemoveSprite(spriteEdgeShieldOver);
			SpriteManager.RemoveSprite(spriteEdgeShieldUnder);
			SpriteManager.RemoveSprite(spriteShieldOver);
			SpriteManager.RemoveSprite(spriteShieldUnder);
			ShapeManager.Remove(rCollision);
			ShapeManager.Remove(rEdge);
			SpriteManager.RemovePositionedObject(this);
		}
	}
}
