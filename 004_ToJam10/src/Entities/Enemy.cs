/*
 * Runs a thug's walk, attack and death through a three-state machine. AttackUpdate is called with
 * the player each frame and picks walking or attacking from the horizontal distance to him.
 * OnAttacked and onProjectileHit both lead to Die, which fixes the state at dying. Activity then
 * destroys the corpse once CorpseTime has passed. Animations and the throw sound are static,
 * loaded once per content manager by the constructor. After the constructor, AddToManagers must
 * run before Setup so that the animations and the attack timer are set.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Audio;
using ToJam10.Factories;

namespace ToJam10.Entities
{
	/// <summary>
	/// A thug that walks in from one side toward the player. Brawlers attack once they reach him;
	/// throwers stop at a distance and throw bottles. Any hit from the player kills an enemy.
	/// </summary>
	public partial class Enemy : PositionedObject, IDestroyable
	{
		/// <summary>
		/// Names of content managers already loaded for enemies. A non-global manager's name is
		/// removed when that manager unloads, so the next enemy built with it loads the content
		/// again.
		/// </summary>
		static List<string> LoadedContentManagers = new List<string>();
		/// <summary>
		/// Shared by every enemy. These hold whatever the most recent load assigned.
		/// </summary>
		protected static AnimationChainList EnemyAnims;
		protected static SoundEffect BottleThrow;

		/// <summary>
		/// Units per second, since it is assigned straight to XVelocity.
		/// </summary>
		public const float WalkSpeed = 250;
		/// <summary>
		/// Horizontal distance at which a brawler stops and attacks. A thrower uses ThrowDistance
		/// instead.
		/// </summary>
		public const float AttackReach = 120;
		public const float ThrowDistance = 600;
		/// <summary>
		/// Seconds between a brawler's attacks, counted from mLastAttackTime. Throwers use
		/// ThrowInterval.
		/// </summary>
		public const double AttackInterval = 1.5;
		public const double ThrowInterval = 2.5;
		/// <summary>
		/// Seconds a dead enemy stays on screen before Activity destroys it.
		/// </summary>
		public const double CorpseTime = 1.5;

		/// <summary>
		/// AttackUpdate switches between walk and attack. Only Die sets dying, and nothing leaves
		/// it.
		/// </summary>
		enum states
		{
			walk,
			attack,
			dying
		}
		states mCurrentState;

		public string ContentManagerName { get; set; }
		public Sprite mSprite { get; private set; }
		protected Layer LayerProvidedByContainer = null;

		/// <summary>
		/// +1 faces right and -1 faces left. The sign drives both the walking velocity and the
		/// sprite flip.
		/// </summary>
		int mDirection = 1;
		bool mIsThrower;
		double mLastAttackTime;
		double mDeathTime;

		public Enemy(string contentManagerName, bool addToManagers)
		{
			ContentManagerName = contentManagerName;
			LoadStaticContent(ContentManagerName);
			mSprite = new Sprite();
			mSprite.Name = "mSprite";
			// Attached without changing relative values, so the sprite follows the enemy's
			// position.
			mSprite.AttachTo(this, false);
			if (addToManagers)
			{
				// With addToManagers false, the caller has to call AddToManagers with a layer
				// itself.
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			SpriteManager.AddToLayer(mSprite, LayerProvidedByContainer);
			// Animations, state and the attack timer are set here, so an enemy never added to
			// managers has none of them.
			AssignCustomVariables(false);
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			mSprite.AnimationChains = EnemyAnims;
			mSprite.TextureScale = 1;
			// Facing comes only from FlipHorizontal, which Setup and AttackUpdate set from the
			// direction.
			mSprite.IgnoreAnimationChainTextureFlip = true;
			mSprite.CurrentChainName = "Walk";
			mCurrentState = states.walk;
			// Starting the timer at creation makes the first attack wait a full interval after the
			// enemy appears.
			mLastAttackTime = TimeManager.CurrentTime;
		}

		/// <summary>
		/// Places the enemy on the ground, facing and walking in the given direction (1 is right).
		/// </summary>
		public void Setup(float x, float groundHeight, int direction, bool isThrower)
		{
			X = x;
			Y = groundHeight;
			mDirection = direction;
			mIsThrower = isThrower;
			mSprite.FlipHorizontal = direction == -1;
		}

		public virtual void Activity()
		{
			// Example: an enemy that died at time 10.0 is destroyed on the first Activity call
			// after 11.5.
			if (mCurrentState == states.dying && TimeManager.SecondsSince(mDeathTime) > CorpseTime)
			{
				Destroy();
			}
		}

		/// <summary>
		/// Walks toward the player and attacks him once in reach: a brawler hits him, a thrower
		/// throws a bottle from a distance.
		/// </summary>
		public void AttackUpdate(Player player)
		{
			// Dead enemies neither turn, move nor attack.
			if (mCurrentState == states.dying)
			{
				return;
			}
			// When the player stands exactly at X, the enemy faces right.
			mDirection = player.X < X ? -1 : 1;
			mSprite.FlipHorizontal = mDirection == -1;
			float distance = Math.Abs(player.X - X);
			float reach = mIsThrower ? ThrowDistance : AttackReach;
			// Example: a brawler 200 units away walks on, and one 100 units away stops. A thrower
			// stops anywhere within 600.
			if (distance > reach)
			{
				mCurrentState = states.walk;
				mSprite.CurrentChainName = "Walk";
				XVelocity = WalkSpeed * mDirection;
				return;
			}
			// Within reach the enemy stands still even between attacks. The last chain stays on
			// until the next attack.
			XVelocity = 0;
			mCurrentState = states.attack;
			// Example: a brawler that last struck at 3.0 strikes again on the first frame at or
			// after 4.5.
			if (TimeManager.SecondsSince(mLastAttackTime) >= (mIsThrower ? ThrowInterval : AttackInterval))
			{
				mLastAttackTime = TimeManager.CurrentTime;
				mSprite.CurrentChainName = mIsThrower ? "Throw" : "Attack";
				if (mIsThrower)
				{
					Projectile bottle = ProjectileFactory.CreateNew(LayerProvidedByContainer);
					// A thrower still throws at a dead player. Only the brawler branch checks for
					// death.
					bottle.Throw(this, player);
					BottleThrow.Play();
				}
				else if (!player.GetIsDead())
				{
					// Next(1, 4) gives a hit value of 1, 2 or 3.
					player.OnAttacked(this, FlatRedBallServices.Random.Next(1, 4));
				}
			}
		}

		public bool IsAlive()
		{
			return mCurrentState != states.dying;
		}

		public bool GetIsDead()
		{
			return mCurrentState == states.dying;
		}

		public int GetDirection()
		{
			return mDirection;
		}

		/// <summary>
		/// A strike from the player: the enemy is knocked away and dies.
		/// </summary>
		public void OnAttacked(int hit)
		{
			// Every strike leads to Die, whatever its hit value.
			Die();
		}

		public void onProjectileHit()
		{
			Die();
		}

		void Die()
		{
			// Repeated hits are ignored, so the death time, and with it the corpse timer, is not
			// reset.
			if (mCurrentState == states.dying)
			{
				return;
			}
			mCurrentState = states.dying;
			mDeathTime = TimeManager.CurrentTime;
			XVelocity = 0;
			mSprite.CurrentChainName = "Die";
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			SpriteManager.RemoveSprite(mSprite);
		}

		public virtual void RemoveFromManagers()
		{
			// The enemy leaves automatic updating while the sprite is dropped from the manager one
			// way.
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.RemoveSpriteOneWay(mSprite);
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Attached positions are brought up to date first, so the sprite keeps its current
			// absolute position once it is no longer updated automatically.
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
			// Loading runs only for a manager not yet on the list. Later enemies reuse the static
			// fields.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				EnemyAnims = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/enemy/enemyanims.achx", contentManagerName);
				BottleThrow = FlatRedBallServices.Load<SoundEffect>(@"content/entities/enemy/bottlethrow", contentManagerName);
				// The global manager gets no unload callback, so its entry stays on the list.
				if (contentManagerName != FlatRedBallServices.GlobalContentManager)
				{
					FlatRedBallServices.GetContentManagerByName(contentManagerName).AddUnloadMethod("EnemyStaticUnload", () => LoadedContentManagers.Remove(contentManagerName));
				}
			}
		}
	}
}
