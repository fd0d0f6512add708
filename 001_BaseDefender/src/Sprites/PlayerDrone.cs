/*
 * Drives a drone that follows the player, built on FlatRedBall. CreateDrone must run first: it
 * registers the drone with the SpriteManager, attaches a hidden collision box, a hidden target box
 * and a sprite, and turns the drone on. After that, Activity is called each frame. It pulls the
 * drone toward the player position in GlobalData, keeps it within the vertical bounds, wraps it
 * across the horizontal edges and offsets the target box ahead of its motion. Each FoundTarget
 * call fires a bullet rectangle at the target box and stores it in BulletsAddedThisFrame, and
 * Destroy removes everything the drone created.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Audio;
using Base_Defender.Data;

namespace Base_Defender.Sprites
{
	public class PlayerDrone : FlatRedBall.PositionedObject
	{
		#region fields
		private FlatRedBall.Math.Geometry.AxisAlignedRectangle rCollision;
		private FlatRedBall.Math.Geometry.AxisAlignedRectangle rTargetCollision;
		private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle>
			mBulletsAddedThisFrame;
		private FlatRedBall.Sprite spriteDrone;
		private bool bFoundTarget;
		#endregion

		#region properties
		public FlatRedBall.Math.Geometry.AxisAlignedRectangle Collision
		{
			get { return rCollision; }
		}
		public FlatRedBall.Math.Geometry.AxisAlignedRectangle TargetCollision
		{
			get { return rTargetCollision; }
		}
		/// <summary>
		/// Returns the same rectangle as TargetCollision.
		/// </summary>
		public FlatRedBall.Math.Geometry.AxisAlignedRectangle FireDetect
		{
			get { return rTargetCollision; }
		}
		public FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle>
			BulletsAddedThisFrame
		{
			get { return mBulletsAddedThisFrame; }
		}
		public bool FoundATarget
		{
			get { return bFoundTarget; }
		}
		#endregion

		private bool bIsOn = false;
		public PlayerDrone()
		{
        }

		private void MoveTarget()
		{
			// The divisor falls between 1.3 and 2.6, so with XVelocity 260 the box sits between
			// 100 and 200 units ahead. Each axis draws its own random number.
			rTargetCollision.RelativeX = base.XVelocity / (((float)FlatRedBall.FlatRedBallServices.Random.NextDouble()) * 1.3f + 1.3f);
			rTargetCollision.RelativeY = base.YVelocity / (((float)FlatRedBall.FlatRedBallServices.Random.NextDouble()) * 1.3f + 1.3f);
		}
		/// <summary>
		/// Acceleration is only reset when the drone is more than ViewWidth/8 or WorldHight/4 from
		/// the player. Example: player at X 0, drone at 500, ViewWidth 800 gives a limit of 100, so
		/// XAcceleration = PlayerXV - 2500. Inside those limits, each call adds half the player
		/// velocity to the acceleration already there.
		/// </summary>
		private void KeepWithPlayer(float PlayerXV, float PlayerYV)
		{
			float VX = Data.GlobalData.PlayerX;
			float VY = Data.GlobalData.PlayerY;
			//keep with player
			if (base.X > VX + Data.GlobalData.ViewWidth / 8)
				base.XAcceleration = PlayerXV+5f*(VX - base.X);
			if (base.X < VX - Data.GlobalData.ViewWidth / 8)
				base.XAcceleration = PlayerXV + 5 * (VX - base.X);
			if (base.Y > VY + Data.GlobalData.WorldHight / 4)
				base.YAcceleration = PlayerYV + 4f*(VY - base.Y);
			if (base.Y < VY - Data.GlobalData.WorldHight / 4)
				base.YAcceleration = PlayerYV + 4f * (VY - base.Y);

			// Velocity is halved once per call while above 1000 horizontally or 300 vertically.
			if (base.XVelocity > 1000f || base.XVelocity < -1000)
				base.XVelocity /= 2;
			if (base.YVelocity > 300 || base.YVelocity < -300)
				base.YVelocity /= 2;
			
			base.XAcceleration += PlayerXV / 2;
			base.YAcceleration += PlayerYV / 2;
		}
		/// <summary>
		/// The world spans -WorldWidth to WorldWidth, and crossing one edge moves the drone to the
		/// other.
		/// </summary>
		private void KeepWithPlayerOnWorldEdge()
		{
			if (base.X > Data.GlobalData.WorldWidth)
				base.X = -Data.GlobalData.WorldWidth;
			if (base.X < -Data.GlobalData.WorldWidth)
				base.X = Data.GlobalData.WorldWidth;
		}
		/// <summary>
		/// ScaleY is the box's half-height, so the whole box stays inside plus or minus WorldHight
		/// and is pushed back inward.
		/// </summary>
		private void KeepOnScreen()
		{
			if (base.Y > Data.GlobalData.WorldHight-this.rCollision.ScaleY)
			{
				base.Y = Data.GlobalData.WorldHight - this.rCollision.ScaleY;
				base.YVelocity = -10;
				base.YAcceleration = -100;
			}
			if (base.Y < -Data.GlobalData.WorldHight+this.rCollision.ScaleY)
			{
				base.Y = -Data.GlobalData.WorldHight + this.rCollision.ScaleY;
				base.YVelocity = 10;
				base.YAcceleration = 100;
			}
		}

		/// <summary>
		/// FiringBulletActivity, CheckBulletOnScreen and Destroy all require this list to exist.
		/// </summary>
		private void CreateBullets()
		{ 
			mBulletsAddedThisFrame = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle>();
		}
		private void CreateCollision()
		{
			// Registering with the SpriteManager makes the engine apply velocity and acceleration
			// to the drone each frame.
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			rCollision = FlatRedBall.Math.Geometry.ShapeManager.AddAxisAlignedRectangle();
			rCollision.ScaleX = 25;
			rCollision.ScaleY = 4.5f;
			rCollision.Visible = false;
			rCollision.AttachTo(this, false);
		}
		private void CreateTarget()
		{
			rTargetCollision = FlatRedBall.Math.Geometry.ShapeManager.AddAxisAlignedRectangle();
			rTargetCollision.ScaleX = 20;
			rTargetCollision.ScaleY = 20;
			rTargetCollision.X = base.X;
			rTargetCollision.Y = base.Y;
			rTargetCollision.AttachTo(this, false);
			rTargetCollision.Visible = false;
		}
		private void CreateSprite(string contentManagerName)
		{
			spriteDrone = FlatRedBall.SpriteManager.AddSprite(@"Content/Textures/PlayerDrone", contentManagerName);
			spriteDrone.PixelSize = .5f;
			spriteDrone.AttachTo(this, false);
		}
		private void CreateSounds()
		{

		}

		/// <summary>
		/// The bullet starts at the drone and moves at 500 units per second toward the target
		/// point. A timed instruction removes it from the ShapeManager after 2.5 seconds.
		/// </summary>
		private void FiringBulletActivity(float TargetX, float TargetY)
		{
			// Start with a new bullet.
			FlatRedBall.Math.Geometry.AxisAlignedRectangle rb
				= FlatRedBall.Math.Geometry.ShapeManager.AddAxisAlignedRectangle();
			rb.ScaleX = 2;
			rb.ScaleY = 2;
			rb.mColor.R = 200;	rb.mColor.G = 0;	rb.mColor.B = 0;

			// Now set its duration so it dissappears.
			float secondDuration = 2.5f;

			// remove the rectangle shortly after it is made
			rb.Instructions.Add(
				new FlatRedBall.Instructions.StaticMethodInstruction(
					typeof(FlatRedBall.Math.Geometry.ShapeManager).GetMethod("Remove",
						new Type[] { typeof(FlatRedBall.Math.Geometry.AxisAlignedRectangle) }),
					new object[] { rb },
					FlatRedBall.TimeManager.CurrentTime + secondDuration));
			
			
			rb.X = X;
			rb.Y = Y;

			// Set its velocity so that it moves in the right direction.
			float speed = 500;
			
			float angle = Data.GlobalData.AngleInRadians(base.X, base.Y, TargetX, TargetY);
			rb.XVelocity = (float)(Math.Cos(angle) * speed);
			rb.YVelocity = (float)(Math.Sin(angle) * speed);

			mBulletsAddedThisFrame.Add(rb);
		}
		/// <summary>
		/// Iterates backward so indices not yet visited stay valid if a removal also drops the
		/// bullet from this list. Only the vertical bounds are checked here.
		/// </summary>
		private void CheckBulletOnScreen()
		{
			for (int i = mBulletsAddedThisFrame.Count - 1; i > -1; i--)
			{
				if (mBulletsAddedThisFrame[i].Y > Data.GlobalData.WorldHight || mBulletsAddedThisFrame[i].Y < -Data.GlobalData.WorldHight)
					FlatRedBall.Math.Geometry.ShapeManager.Remove(mBulletsAddedThisFrame[i]);
			}
		}

		/// <summary>
		/// Does nothing until CreateDrone sets bIsOn. The target box is moved last, so it uses the
		/// velocity after the other adjustments.
		/// </summary>
		public void Activity(float PlayerXV, float PlayerYV)
		{
			if (bIsOn)
			{
				KeepWithPlayer(PlayerXV, PlayerYV);
				KeepOnScreen();
				CheckBulletOnScreen();
				KeepWithPlayerOnWorldEdge();
				MoveTarget();
			}

		}
		/// <summary>
		/// Fires one bullet on every call, whatever the flag's value. It needs CreateDrone to have
		/// run first.
		/// </summary>
		public void FoundTarget(bool FoundTarget)
		{
			bFoundTarget = FoundTarget;
			FiringBulletActivity(rTargetCollision.X, rTargetCollision.Y);
			rTargetCollision.XVelocity = 0f;
			rTargetCollision.YVelocity = 0f;
			rTargetCollision.XAcceleration = 0f;
			rTargetCollision.YAcceleration = 0f;
		}
		/// <summary>
		/// CreateCollision comes first because the spawn height uses rCollision.ScaleX. With
		/// WorldHight 300 the drone starts at Y 275.
		/// </summary>
		public void CreateDrone(string contentManagerName)
		{
			CreateCollision();
			base.X = Data.GlobalData.PlayerX;
			base.Y = Data.GlobalData.WorldHight - rCollision.ScaleX;
			CreateTarget();


			CreateSprite(contentManagerName);
			CreateBullets();
			CreateSounds();
			bIsOn = true;
        }
		/// <summary>
		/// RemoveSelfFromListsBelongingTo takes each bullet out of every list, this one included,
		/// so the loop empties the list from the tail.
		/// </summary>
		public void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			FlatRedBall.SpriteManager.RemoveSprite(spriteDrone);
			FlatRedBall.Math.Geometry.ShapeManager.Remove(rTargetCollision);
			FlatRedBall.Math.Geometry.ShapeManager.Remove(rCollision);
			while (mBulletsAddedThisFrame.Count != 0)
				mBulletsAddedThisFrame.Last.RemoveSelfFromListsBelongingTo();
		}

	}
}
