using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace ToJam10.Entities
{
	/// <summary>
	/// A bottle thrown by an enemy. It flies straight along the ground line; when it reaches the
	/// player it smashes on him, and when it misses him it smashes on an enemy facing it (GameScreen).
	/// </summary>
	public partial class Projectile : PositionedObject, IDestroyable
	{
		static List<string> LoadedContentManagers = new List<string>();
		protected static Texture2D Bottle;

		public const float Speed = 700;
		public const float SpinSpeed = 12;
		public const float HitRange = 60;

		public string ContentManagerName { get; set; }
		public Sprite mSprite { get; private set; }
		int mDirection = 1;
		Player mTarget;
		bool mSmashed;

		public Projectile(string contentManagerName, bool addToManagers)
		{
			ContentManagerName = contentManagerName;
			LoadStaticContent(ContentManagerName);
			mSprite = new Sprite();
			mSprite.Name = "mSprite";
			mSprite.AttachTo(this, false);
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			SpriteManager.AddPositionedObject(this);
			SpriteManager.AddToLayer(mSprite, layerToAddTo);
			mSprite.Texture = Bottle;
			mSprite.TextureScale = 1;
		}

		public void Throw(Enemy thrower, Player target)
		{
			mTarget = target;
			mDirection = thrower.GetDirection();
			X = thrower.X;
			Y = thrower.Y;
			XVelocity = Speed * mDirection;
			RotationZVelocity = -SpinSpeed * mDirection;
		}

		public int GetDirection()
		{
			return mDirection;
		}

		public virtual void Activity()
		{
			if (mSmashed || mTarget == null)
			{
				return;
			}
			// A player who has leapt out of the bottle's path is missed; the bottle flies on.
			if (Math.Abs(X - mTarget.X) < HitRange && !mTarget.GetIsDead())
			{
				mTarget.OnBottled();
				Smash();
			}
			else if (Math.Abs(X - mTarget.X) > 4000)
			{
				Destroy();
			}
		}

		/// <summary>
		/// The bottle breaks on whatever it hit and is gone.
		/// </summary>
		public void Smash()
		{
			if (mSmashed)
			{
				return;
			}
			mSmashed = true;
			Destroy();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			SpriteManager.RemoveSprite(mSprite);
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(mSprite);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				Bottle = FlatRedBallServices.Load<Texture2D>(@"content/entities/projectile/bottle.png", contentManagerName);
				if (contentManagerName != FlatRedBallServices.GlobalContentManager)
				{
					FlatRedBallServices.GetContentManagerByName(contentManagerName).AddUnloadMethod("ProjectileStaticUnload", () => LoadedContentManagers.Remove(contentManagerName));
				}
			}
		}
	}
}
