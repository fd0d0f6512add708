/*
 * A small enemy that patrols left and right, flickers for a short time after taking a hit, and on
 * death plays a dying animation and then removes its sprite and collision polygon. Initialize must
 * run before anything else, because it stores the position, patrol limit and collision size and
 * then builds the sprite that every other method uses. Each frame, Activity first picks the
 * animation chain from the current state and direction in HandleAnimation. It then runs
 * HandleBehavior, which moves the sprite, drives the flicker and destroys the enemy once a
 * finished death animation has stopped it animating.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Screens;
using FRBCytelor.Interfaces;
using FRBCytelor.DataTypes;
using FRBCytelor.Sprites;
using Microsoft.Xna.Framework;

namespace FRBCytelor.Entities.Enemies
{
    public class SmallEnemyCharacter : ICharacter
    {
        #region Variables

        Sprite characterSprite;
        Polygon collisionArea;

        /// <summary>
        /// Patrol step counter: rises by one per frame while moving right and falls while moving
        /// left, kept between 0 and limit.
        /// </summary>
        float walk = 0;
        float posX = 0.0f;
        float posY = 0.0f;

        /// <summary>
        /// Side length passed twice to the polygon factory when the collision shape is built.
        /// </summary>
        float rect = 0.0f;

        /// <summary>
        /// Frames counted since the enemy became invincible; compared against the player's attack
        /// animation delay.
        /// </summary>
        int invincible_time = 0;

        /// <summary>
        /// Toggled every invincible frame to alternate the sprite between normal and darkened
        /// drawing.
        /// </summary>
        bool blink = false;

        Enumerator.CharacterState currentState = Enumerator.CharacterState.Walking;
        Enumerator.CollisionType currentCollision = Enumerator.CollisionType.None;

        float life = EnemyConstant.SmallEnemyLife;

        bool invincible = false;
        bool attack = false;
        bool alive = true;

        /// <summary>
        /// Used both as the horizontal speed and as the number of frames in one patrol leg.
        /// </summary>
        float limit = 0;

        Enumerator.Direction direction = Enumerator.Direction.Right;
        Enumerator.EnemyType enemyType = Enumerator.EnemyType.Small;

        #endregion

        #region Initialization

        public SmallEnemyCharacter()
        {

        }

        /// <summary>
        /// Stored values must be set before CreateAnimation and CreateCollision run, since those
        /// read posX, posY and rect.
        /// </summary>
        public void Initialize(float x, float y, float area, float collision)
        {
            posX = x;
            posY = y;
            limit = area;
            rect = collision;

            CreateAnimation();
            CreateCollision();
        }

        #endregion

        #region Properties

        public Sprite CharacterSprite { get { return characterSprite; } }

        public Polygon CollisionArea { get { return collisionArea; } }

        public Enumerator.CharacterState CurrentState { get { return currentState; } set { currentState = value; } }

        public Enumerator.CollisionType CurrentCollision { get { return currentCollision; } set { currentCollision = value; } }

        public float Life { get { return life; } }

        public bool Invincible { get { return invincible; } }

        public float Limit { get { return limit; } }

        public Enumerator.Direction Direction { get { return direction; } set { direction = value; } }

        public Enumerator.EnemyType EnemyType { get { return enemyType; } }

        public bool Alive { get { return alive; } }

        public bool Attack { get { return attack; } set { attack = value; } }

        #endregion

        #region Methods
        
        /// <summary>
        /// Removes both objects from the FlatRedBall managers so they are no longer drawn or
        /// updated.
        /// </summary>
        public void Destroy()
        {
            SpriteManager.RemoveSprite(characterSprite);
            ShapeManager.Remove(collisionArea);
        }

        /// <summary>
        /// Animation runs before behavior so that a death animation stopped on its last frame is
        /// destroyed in the same frame.
        /// </summary>
        public void Activity()
        {
            HandleAnimation();
            HandleBehavior();
        }

        public void HandleGameInput()
        {
        }

        public void HandleCollision()
        {
        }

        public void HandleAnimation()
        {
            switch (currentState)
            {
                case Enumerator.CharacterState.Walking:
                    {
                        if (direction == Enumerator.Direction.Left)
                        {
                            characterSprite.CurrentChainName = "WalkLeft";
                        }
                        else
                        {
                            characterSprite.CurrentChainName = "WalkRight";
                        }
                    }
                    break;
                case Enumerator.CharacterState.Dying:
                    {
                        if (direction == Enumerator.Direction.Left)
                        {
                            characterSprite.CurrentChainName = "DeadLeft";
                        }
                        else
                        {
                            characterSprite.CurrentChainName = "DeadRight";
                        }

                        // Once the dying chain reaches its last frame, animation stops so the
                        // sprite rests on that frame. A stopped sprite is also the signal
                        // HandleBehavior uses to destroy the enemy.
                        if (characterSprite.CurrentFrameIndex >= characterSprite.CurrentChain.Count - 1)
                        {
                            characterSprite.Animate = false;
                        }
                    }
                    break;
                default: break;
            }
        }

        public void CreateAnimation()
        {
            // Seconds each walking frame is shown. The death frames use twice this, 0.1 s, so 13
            // death frames last about 1.3 s.
            float speed = 0.05f;

            AnimationChain walkLeftAnimation = new AnimationChain();
            walkLeftAnimation.Name = "WalkLeft";

            walkLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Walk/En_Small_Walk00", speed, "Global"));
            walkLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Walk/En_Small_Walk01", speed, "Global"));
            walkLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Walk/En_Small_Walk02", speed, "Global"));
            walkLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Walk/En_Small_Walk03", speed, "Global"));
            walkLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Walk/En_Small_Walk04", speed, "Global"));
            walkLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Walk/En_Small_Walk05", speed, "Global"));
            walkLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Walk/En_Small_Walk06", speed, "Global"));
            walkLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Walk/En_Small_Walk07", speed, "Global"));

            // The right-facing chains are clones of the left ones with every frame flipped
            // horizontally, so the source images only need to face one way.
            AnimationChain walkRightAnimation = walkLeftAnimation.Clone();
            walkRightAnimation.Name = "WalkRight";

            foreach (var item in walkRightAnimation)
            {
                item.FlipHorizontal = true;
            }

            speed = speed * 2;

            AnimationChain deadLeftAnimation = new AnimationChain();
            deadLeftAnimation.Name = "DeadLeft";

            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead00", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead01", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead02", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead03", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead04", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead05", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead06", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead07", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead08", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead09", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead10", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead11", speed, "Global"));
            deadLeftAnimation.Add(new AnimationFrame("Content/Image/Enemy/Enemy-Small/Dead/En_Small_Dead12", speed, "Global"));

            AnimationChain deadRightAnimation = deadLeftAnimation.Clone();
            deadRightAnimation.Name = "DeadRight";

            foreach (var item in deadRightAnimation)
            {
                item.FlipHorizontal = true;
            }

            // The sprite is created with WalkRight, matching the initial Right direction, and the
            // other three chains are added so they can be chosen by name.
            characterSprite = SpriteManager.AddSprite(walkRightAnimation);
            characterSprite.AnimationChains.Add(walkLeftAnimation);
            characterSprite.AnimationChains.Add(deadRightAnimation);
            characterSprite.AnimationChains.Add(deadLeftAnimation);
            characterSprite.CurrentChainName = "WalkRight";
            characterSprite.PixelSize = GameConstant.PixelSize;

            characterSprite.X = posX;
            characterSprite.Y = posY;
        }

        public void CreateCollision()
        {
            collisionArea = PolygonHelper.PolygonFactory(rect, rect);
            // Attaching the polygon to the sprite makes it follow the sprite's movement. It is
            // drawn only when DEBUG is on.
            characterSprite.SetCollision(collisionArea);

            collisionArea.Visible = GameConstant.DEBUG;
        }

        /// <summary>
        /// With limit = 30, the enemy moves right at 30 units/s for 30 frames until walk reaches
        /// 30, then left at -30 for 30 frames until walk is back to 0, and repeats. With limit = 0
        /// it stands still while the direction flips every frame.
        /// </summary>
        public void HandleBehavior() 
        {
            if (alive)
            {
                if (direction == Enumerator.Direction.Right)
                {
                    characterSprite.XVelocity = limit;
                    walk++;

                    if (walk >= limit)
                    {
                        direction = Enumerator.Direction.Left;
                    }
                }
                else if (direction == Enumerator.Direction.Left)
                {
                    characterSprite.XVelocity = limit * -1;
                    walk--;

                    if (walk <= 0)
                    {
                        direction = Enumerator.Direction.Right;
                    }
                }
            }
            else
            {
                // A dead enemy stops in place while its death animation plays.
                characterSprite.XVelocity = 0;
            }

            if (invincible)
            {
                // When the timer expires, blink is forced true so the branch below restores
                // full-colour texture drawing in this same frame, leaving the sprite looking
                // normal.
                if (invincible_time >= PlayerConstant.PlayerAttackAnimationDelay)
                {
                    blink = true;
                    invincible = false;
                    invincible_time = 0;
                }
                else
                {
                    invincible_time++;
                }

                if (blink)
                {
                    // Texture mode with full colour draws the sprite normally.
                    characterSprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Texture;
                    characterSprite.Blue = 1;
                    characterSprite.Green = 1;
                    characterSprite.Red = 1;

                    blink = false;
                }
                else
                {
                    // Modulate with all colour components at zero multiplies the texture down, so
                    // the sprite is drawn dark on alternate frames.
                    characterSprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Modulate;
                    characterSprite.Blue = 0;
                    characterSprite.Green = 0;
                    characterSprite.Red = 0;

                    blink = true;
                }
            }

            // Animate only goes false in the Dying branch of HandleAnimation after the last frame,
            // so this triggers once the death animation has finished.
            if (!alive && !characterSprite.Animate)
            {
                Destroy();
            }
        }

        /// <summary>
        /// Life is reduced without checking Invincible here. A surviving hit starts the
        /// invincibility timer and the flicker.
        /// </summary>
        public void TakeDamage(float amount)
        {
            life -= amount;

            // Zero or negative life counts as death, so a hit that leaves exactly 0 life kills the
            // enemy.
            if (life <= 0)
            {
                Killed();
            }
            else
            {
                invincible = true;
                blink = true;
            }
        }

        /// <summary>
        /// Setting Dying switches HandleAnimation to the death chains, and clearing alive stops
        /// patrol movement in HandleBehavior.
        /// </summary>
        public void Killed()
        {
            currentState = Enumerator.CharacterState.Dying;
            alive = false;
        }
        #endregion
    }
}
