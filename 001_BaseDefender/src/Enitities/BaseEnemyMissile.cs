/*
 * Adds a pooled missile weapon to a hunting enemy. When the missile timer has passed, a fire check
 * reuses a missile whose ShotOn is false, or else builds a new one from the ship's missile
 * settings. It then places that missile on the ship, turns it on and plays the fire sound. Pooled
 * missiles are stepped while the ship is alive and are destroyed with it. SetMissileTexture and
 * SetMissileFireSound need to be called before the first launch, because new missiles take the
 * stored texture and every launch plays the stored sound.
 */
using Base_Defender.Sprites;
using FlatRedBall;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Base_Defender.Enitities
{
	internal class BaseEnemyMissile : BaseEnemyHunter
	{

		#region Fields

		/// <summary>
		/// The pool only grows. Missiles are reused once ShotOn goes false, and they are removed
		/// only in Destroy.
		/// </summary>
		protected FlatRedBall.Math.PositionedObjectList<Missile> Missiles;

		float fMissileFireTimer;

		#endregion

		#region Properties

		public int MissileMoveSpeed
		{
			get;
			set;
		}

		public float MissileSecondsToLast
		{
			get;
			set;
		}

		public float MissileFireRate
		{
			get;
			set;
		}

		public int MissileDamage
		{
			get;
			set;
		}

		public float MissileHuntRate
		{
			get;
			set;
		}

		#endregion


		#region sounds and textures

		SoundEffect soundMissileFire;
		Texture2D textureMissile;

		#endregion

		#region Constructor

		public BaseEnemyMissile()
		{
			this.Missiles=new FlatRedBall.Math.PositionedObjectList<Missile>();
		}

		#endregion

		#region Activity

		public override void Activity()
		{
			if (this.IsAlive==true)
			{
				if (this.Missiles != null)
				{
					for (int x=this.Missiles.Count - 1; x > -1; --x)
					{
						this.Missiles[x].Activity();
					}
				}
			}
			// The inherited activity runs even when the ship is dead; only the missile updates
			// depend on IsAlive.
			base.Activity();
		}

		#endregion


		#region Destroy

		public override void Destroy()
		{
			if (this.Missiles != null)
			{

				for (int x=this.Missiles.Count - 1; x > -1; --x)
				{
					this.Missiles[x].Destroy();
				}
			}

			base.Destroy();
		}

		#endregion


		#region Attack Patterns

		protected override void DoesShipFire()
		{
			if (this.fMissileFireTimer < TimeManager.CurrentTime)
			{
				// The next launch falls between MissileFireRate and twice that from now. With the
				// Falken default of 3, that is 3 to 6 seconds later.
				this.fMissileFireTimer=this.MissileFireRate + (float)TimeManager.CurrentTime + (float) (FlatRedBallServices.Random.NextDouble() * this.MissileFireRate);
				MissileFactory();
			}

			// The inherited firing logic still runs on every call, so regular shots go on apart
			// from the missile timer.
			base.DoesShipFire();
		}

		#endregion

		#region Set Missile Texture

		public void SetMissileTexture(Texture2D Texture)
		{
			this.textureMissile=Texture;
		}

		#endregion

		#region Set Missile Sound

		public void SetMissileFireSound(SoundEffect Sound)
		{
			this.soundMissileFire=Sound;
		}

		#endregion

		#region Mocing around the missiles within the list based upon available numbers

		private void MissileFactory()
		{
			// A value of -1 means no idle missile was found. The scan runs from the end, so the
			// highest-index idle missile is reused first.
			int AvailableValue=-1;

			for (int x=this.Missiles.Count - 1; x > -1; --x)
			{
				if (this.Missiles[x].ShotOn == false)
				{
					AvailableValue=x;
					break;
				}
			}

			if (AvailableValue==-1)
			{
				CreateMissile();
			}
			else
			{
				SetMissile(AvailableValue);
			}
		}

		#endregion


		#region Create a new Missile and set default data to it

		private void CreateMissile()
		{
			this.Missiles.Add(new Missile());
			// The new missile is the last entry, so it is configured through this index.
			int NewestValue=this.Missiles.Count - 1;

			#region Wave Modifiers

			this.Missiles[NewestValue].SpriteTexture=this.textureMissile;
			this.Missiles[NewestValue].SecondsToLast=this.MissileSecondsToLast;
			this.Missiles[NewestValue].Damage=this.MissileDamage;
			this.Missiles[NewestValue].HuntRate=this.MissileHuntRate;
			this.Missiles[NewestValue].MoveSpeed=this.MissileMoveSpeed;

			#endregion

			this.Missiles[NewestValue].AddToManagers(null);

			SetMissile(NewestValue);

		}
		#endregion


		#region Set Ship Info

		private void SetMissile(int ThisShot)
		{
			this.Missiles[ThisShot].X=this.X;
			this.Missiles[ThisShot].Y=this.Y;
			// The missile is turned on only after it has been moved to the ship's current
			// position.
			this.Missiles[ThisShot].TurnShotOn();
			this.soundMissileFire.Play();
		}
		#endregion
	}

}
