/*
 * Drives one medium enemy on top of FlatRedBall's sprite and shape managers. Initialize stores a
 * position, a limit value and a collision size, builds a sprite carrying six named animation
 * chains, then attaches a collision polygon to that sprite. Each frame, Activity chooses the chain
 * from CurrentState and Direction, then HandleBehavior runs the hit-flash timer and removes the
 * sprite and polygon once the death animation has frozen. Outside code changes the enemy through
 * TakeDamage, Killed and the CurrentState, Direction and Attack setters; the input and collision
 * hooks do nothing here.
 */
using System;
using System.Collections.Generic;
using FlatRedBall.Math.Geometry;
using FRBCytelor.Sprites;
using FlatRedBall.Graphics.Animation;
using FlatRedBall;
using FRBCytelor.DataTypes;
using FlatRedBall.Graphics;
using static FRBCytelor.DataTypes.Enumerator;

namespace FRBCytelor.Entities.Enemies
{
    /// <summary>
    /// Nothing is usable until Initialize has run, because the sprite and polygon are only created
    /// there and the parameterless constructor does no setup.
    /// </summary>
    public class MediumEnemyCharacter : FRBCytelor.Interfaces.ICharacter
    {
        #region Attributes
        FlatRedBall.Sprite characterSprite;
        FlatRedBall.Math.Geometry.Polygon collisionArea;
        /// <summary>
        /// posX and posY are read only once, when CreateAnimation places the sprite; changing them
        /// later does not move it.
        /// </summary>
        float posX = 0.0f;
        float posY = 0.0f;
        /// <summary>
        /// Collision size passed to PolygonHelper.PolygonFactory as both of its dimensions.
        /// </summary>
        float rect = 0.0f;
        /// <summary>
        /// Counts HandleBehavior calls, not seconds, so the length of invincibility depends on how
        /// often Activity is called.
        /// </summary>
        int invincible_time = 0;
        /// <summary>
        /// Flipped on every HandleBehavior call while invincible, so the sprite alternates between
        /// two color looks.
        /// </summary>
        bool blink = false;
        private FRBCytelor.DataTypes.Enumerator.CharacterState currentState = FRBCytelor.DataTypes.Enumerator.CharacterState.Standing;
        private FRBCytelor.DataTypes.Enumerator.CollisionType currentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.None;
        /// <summary>
        /// TakeDamage subtracts from this value, and the enemy dies once it reaches zero or below.
        /// </summary>
        private float life = FRBCytelor.DataTypes.EnemyConstant.MediumEnemyLife;
        private bool invincible = false;
        private bool attack = false;
        private bool alive = true;
        private float limit = 0.0f;
        private FRBCytelor.DataTypes.Enumerator.Direction direction = FRBCytelor.DataTypes.Enumerator.Direction.Left;
        private FRBCytelor.DataTypes.Enumerator.EnemyType enemyType = FRBCytelor.DataTypes.Enumerator.EnemyType.Medium;
        #endregion
        #region Constructor
        public MediumEnemyCharacter()
        {
        }
        /// <summary>
        /// The order matters: the position must be stored before CreateAnimation places the sprite,
        /// and CreateAnimation must run before CreateCollision, which attaches the polygon to that
        /// sprite.
        /// </summary>
        public void Initialize(float x, float y, float area, float collision) {
            posX = x;
            posY = y;
            limit = area;
            rect = collision;
            CreateAnimation();
            CreateCollision();
        }
        #endregion

        #region Interface Implementation
        public FlatRedBall.Sprite CharacterSprite
        {
            get { return characterSprite; }
        }

        public FlatRedBall.Math.Geometry.Polygon CollisionArea
        {
            get { return collisionArea; }
        }
        public FRBCytelor.DataTypes.Enumerator.CharacterState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }
        public FRBCytelor.DataTypes.Enumerator.CollisionType CurrentCollision
        {
            get { return currentCollision; }
            set { currentCollision = value; }
        }
        public float Life
        {
            get { return life; }
        }
        public bool Invincible
        {
            get { return invincible; }
        }
        public float Limit
        {
            get { return limit; }
        }
        public FRBCytelor.DataTypes.Enumerator.Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public FRBCytelor.DataTypes.Enumerator.EnemyType EnemyType
        {
            get { return enemyType; }
        }

        public bool Alive
        {
            get { return alive; }
        }
        public bool Attack
        {
            get { return attack; }
            set { attack = value; }
        }
        /// <summary>
        /// Removes the sprite and the polygon from FlatRedBall's managers so they are no longer
        /// drawn or updated.
        /// </summary>
        public void Destroy()
        {
            FlatRedBall.SpriteManager.RemoveSprite(characterSprite);
            FlatRedBall.Math.Geometry.ShapeManager.Remove(collisionArea);
        }
        /// <summary>
        /// HandleAnimation runs first so that a death chain which stops on its last frame is
        /// noticed by HandleBehavior on the same call, and Destroy runs without a one-frame delay.
        /// </summary>
        public void Activity()
        {
            this.HandleAnimation();
            this.HandleBehavior();
        }
        public void HandleGameInput()
        {
        }
        public void HandleCollision()
        {
        }
        public void HandleAnimation()
        {
            // Any state without a case here keeps whatever chain the sprite already had.
            switch (currentState)
            {
                case FRBCytelor.DataTypes.Enumerator.CharacterState.Standing:
                    // Any direction other than Left selects the Right chain.
                    if (direction == FRBCytelor.DataTypes.Enumerator.Direction.Left)
                    {
                        characterSprite.CurrentChainName = "StandLeft";
                    }
                    else
                    {
                        characterSprite.CurrentChainName = "StandRight";
                    }
                    break;
                case FRBCytelor.DataTypes.Enumerator.CharacterState.Attacking:
                    if (direction == FRBCytelor.DataTypes.Enumerator.Direction.Left)
                    {
                        characterSprite.CurrentChainName = "AttackLeft";
                    }
                    else
                    {
                        characterSprite.CurrentChainName = "AttackRight";
                    }
                    break;
                case FRBCytelor.DataTypes.Enumerator.CharacterState.Dying:
                    {
                        if (direction == FRBCytelor.DataTypes.Enumerator.Direction.Left)
                        {
                            characterSprite.CurrentChainName = "DeadLeft";
                        }
                        else
                        {
                            characterSprite.CurrentChainName = "DeadRight";
                        }
                        // The last frame index is Count - 1; the death chain has 13 frames, so
                        // animation stops on index 12 and the final frame stays on screen until
                        // Destroy.
                        if (characterSprite.CurrentFrameIndex >= characterSprite.CurrentChain.Count - 1)
                        {
                            characterSprite.Animate = false;
                        }
                        break;
                    }
            }
        }

        public void CreateAnimation()
        {
            // Each frame lasts 0.05 s, so one pass of the 13-frame stand chain takes 0.65 s and
            // the 9-frame attack chain takes 0.45 s.
            float delay = 0.05f;
            FlatRedBall.Graphics.Animation.AnimationChain animeLeft = new FlatRedBall.Graphics.Animation.AnimationChain();
            animeLeft.Name = "StandLeft";
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium01", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium02", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium03", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium04", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium05", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium06", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium07", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium08", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium09", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium10", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium11", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium12", delay, "Global"));
            animeLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Stand/Enemy-Medium13", delay, "Global"));
            // The right-facing chain is a clone of the left one with every frame mirrored, so only
            // one set of images is needed per action.
            AnimationChain animeRight = animeLeft.Clone();
            animeRight.Name = "StandRight";
            foreach (AnimationFrame anime in animeRight)
            {
                anime.FlipHorizontal = true;
            }
            AnimationChain attackLeft = new FlatRedBall.Graphics.Animation.AnimationChain();
            attackLeft.Name = "AttackLeft";
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack01", delay, "Global"));
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack02", delay, "Global"));
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack03", delay, "Global"));
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack04", delay, "Global"));
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack05", delay, "Global"));
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack06", delay, "Global"));
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack07", delay, "Global"));
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack08", delay, "Global"));
            attackLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Attack/Enemy-M_Attack09", delay, "Global"));
            AnimationChain attackRight = attackLeft.Clone();
            attackRight.Name = "AttackRight";
            foreach (AnimationFrame anime in attackRight)
            {
                anime.FlipHorizontal = true;
            }
            // Death frames last 0.1 s each, so the 13-frame death chain takes 1.3 s before
            // HandleAnimation stops it.
            delay *= 2;
            AnimationChain deadLeft = new FlatRedBall.Graphics.Animation.AnimationChain();
            deadLeft.Name = "DeadLeft";
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead00", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead01", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead02", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead03", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead04", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead05", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead06", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead07", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead08", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead09", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead10", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead11", delay, "Global"));
            deadLeft.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Medium/Dead/En_Small_Dead12", delay, "Global"));
            AnimationChain deadRight = deadLeft.Clone();
            deadRight.Name = "DeadRight";
            foreach (AnimationFrame anime in deadRight)
            {
                anime.FlipHorizontal = true;
            }
            // The sprite is created with the StandLeft chain, and the others are added to its
            // AnimationChains so that the chain names set in HandleAnimation can be found; those
            // names must match the Name values given above.
            this.characterSprite = SpriteManager.AddSprite(animeLeft);
            this.characterSprite.AnimationChains.Add(animeRight);
            this.characterSprite.AnimationChains.Add(attackLeft);
            this.characterSprite.AnimationChains.Add(attackRight);
            this.characterSprite.AnimationChains.Add(deadLeft);
            this.characterSprite.AnimationChains.Add(deadRight);

            // Matches the field defaults Standing and Left, so the first HandleAnimation call does
            // not change the chain.
            this.characterSprite.CurrentChainName = "StandLeft";
            this.characterSprite.PixelSize = GameConstant.PixelSize;
            this.characterSprite.X = posX;
            this.characterSprite.Y = posY;
        }

        public void CreateCollision()
        {
            // Needs characterSprite, which CreateAnimation creates; the polygon is shown only when
            // GameConstant.DEBUG is true.
            this.collisionArea = PolygonHelper.PolygonFactory(rect, rect);
            this.characterSprite.SetCollision(this.collisionArea);
            this.collisionArea.Visible = GameConstant.DEBUG;
        }

        public void HandleBehavior()
        {
            // Invincible Timer
            if (this.invincible)
            {
                // With a limit of 10, the counter climbs from 0 to 10 over ten calls, and the
                // eleventh call clears invincibility, so the flash lasts eleven calls. TakeDamage
                // does not reset this counter, so a second hit during the flash does not lengthen
                // it.
                if (invincible_time >= PlayerConstant.PlayerAttackAnimationDelay)
                {
                    blink = false;
                    invincible = false;
                    invincible_time = 0;
                }
                else
                {
                    invincible_time++;
                }

                // The flash alternates every call: one call draws the sprite with Add at full
                // white, the next with InverseTexture at zero tint. When the timer expires, blink
                // is cleared first and then flipped back to true here on that same call, and the
                // normal texture look is restored right after the flash on that call.
                if (blink)
                {
                    characterSprite.ColorOperation = ColorOperation.Add;
                    characterSprite.Blue = 1.0f;
                    characterSprite.Green = 1.0f;
                    characterSprite.Red = 1.0f;
                    blink = false;
                }
                else
                {
                    // ColorOperation goes back to Texture below once invincibility ends.
                    characterSprite.ColorOperation = ColorOperation.InverseTexture;
                    characterSprite.Blue = 0.0f;
                    characterSprite.Green = 0.0f;
                    characterSprite.Red = 0.0f;
                    blink = true;
                }

                // This runs after the flash branch, so on the call where the timer expires the
                // Texture operation overrides the flash look that was just set.
                if (!this.invincible)
                {
                    characterSprite.ColorOperation = ColorOperation.Texture;
                }
            }

            // Dead
            if (!this.alive && !this.characterSprite.Animate)
            {
                // Reached only after Killed has cleared alive and HandleAnimation has stopped the
                // death chain on its last frame.
                this.Destroy();
            }
        }

        /// <summary>
        /// Every hit, fatal or not, switches the state to Attacking, so a damaged enemy plays its
        /// attack chain. TakeDamage does not check Invincible itself. For example, with life at 3,
        /// a hit of 1 leaves 2 and starts the flash, and a later hit of 2 reaches 0 and calls
        /// Killed.
        /// </summary>
        public void TakeDamage(float amount)
        {
            this.life -= amount;
            // Set before the life check so that Killed can overwrite it with Dying on a fatal hit;
            // reversing the order would leave a dead enemy playing its attack chain.
            this.currentState = FRBCytelor.DataTypes.Enumerator.CharacterState.Attacking;
            if (this.life <= 0.0f)
            {
                this.Killed();
            }
            else
            {
                this.invincible = true;
                this.blink = true;
            }
        }
        /// <summary>
        /// Clearing alive does not remove anything at once. The sprite stays until the death chain
        /// stops and HandleBehavior calls Destroy.
        /// </summary>
        public void Killed()
        {
            this.currentState = FRBCytelor.DataTypes.Enumerator.CharacterState.Dying;
            this.alive = false;
        }
        #endregion
    }
}
