/*
 * Runs the player's fight loop: each frame CustomActivity reads the current state, and in idle,
 * attack and hit states CheckInput turns a left or right key press into an attack on the nearest
 * enemy in range or into a miss. An attack moves the player next to the target, picks a hit
 * animation that differs from the last one, plays a sound and counts the kill. Enemy hits and
 * bottles lower health and shrink a camera-attached dot, which UpdateHUD hides later. All state
 * changes go through ChangeState, and the death and intro animations report back to the current
 * GameScreen, which CustomInitialize requires the current screen to be.
 */
using FlatRedBall;
using FlatRedBall.Content.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using ToJam10.Screens;
using ToJam10.Entities;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Input;
namespace ToJam10.Entities
{
	public partial class Player : PositionedObject, IDestroyable
	{
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
        /// <summary>
        /// Read-only views of the generated part fields, so outside code can reach the parts but
        /// cannot replace them.
        /// </summary>
        public FlatRedBall.Math.Geometry.Circle mShape
        {
            get { return mmShape; }
            private set { mmShape = value; }
        }
        public Sprite mSprite
        {
            get { return mmSprite; }
            private set { mmSprite = value; }
        }
        public FlatRedBall.Math.Geometry.AxisAlignedRectangle mHitBox
        {
            get { return mmHitBox; }
            private set { mmHitBox = value; }
        }
        
        /// <summary>
        /// preintro is the starting state and takes no input; StartIntro moves to intro, whose end
        /// moves to idle, and idle is where input begins.
        /// </summary>
        enum states
        {
            idle,
            jump,
            duck,
            attackleft,
            attackright,
            missleft,
            missright,
            hit,
            dead,
            intro,
            preintro
        }
        /// <summary>
        /// Changed only through ChangeState, which also sets the animation chain for the new state.
        /// </summary>
        states mCurrentState;

        int mComboCount;          // count how many kills in a row
        int mBonusThreshold;      // how many kills for a bonus attack?
        int mKills;               // how many kills?

        int mHealth;
        int mMaxHealth;

        Enemy mTarget;
        /// <summary>
        /// Index of the last hit animation chosen, kept so the next attack or miss picks a
        /// different one.
        /// </summary>
        int mlastAttack;

        /// <summary>
        /// AssignCustomVariables resets this to 400 before CustomInitialize reads it, so setting it
        /// before AddToManagers has no lasting effect.
        /// </summary>
        public float mAttackDistance=400;

        /// <summary>
        /// Set from the current screen in CustomInitialize; enemy lists and the intro and death
        /// callbacks all go through it.
        /// </summary>
        GameScreen mGameScreen;
        Sprite mRangeIndicatorSprite;

        /// <summary>
        /// One dot per health point, attached to the camera, so Destroy's removal of the entity's
        /// parts does not remove them.
        /// </summary>
        SpriteList mHealthSprites;

        
        /// <summary>
        /// Shared by every Player and filled by LoadStaticContent; these stay null until that has
        /// run for some content manager name.
        /// </summary>
        protected static Microsoft.Xna.Framework.Audio.SoundEffect HitSound1;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect HitSound2;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect HitSound3;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect HitSound4;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList PlayerAnims;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect smash;
        protected static Microsoft.Xna.Framework.Graphics.Texture2D ReachBar;
        protected static Microsoft.Xna.Framework.Graphics.Texture2D SmallWhiteDot;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect PlayerHit;
        /// <summary>
        /// Layer the parts were added on; MoveToLayer removes the sprites from it before changing
        /// it.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        protected bool mIsPaused = false;


        /// <summary>
        /// Runs at the end of AddToManagers, so a Player built with addToManagers false has no
        /// health dots and no GameScreen until it is added.
        /// </summary>
        private void CustomInitialize()
		{
            this.mCurrentState = states.preintro;
            this.mComboCount = 0;
            this.mKills = 0;
            this.mBonusThreshold = 10;

            mMaxHealth = 5;
            mHealth = mMaxHealth;

            // Explicit cast: any other current screen type throws InvalidCastException here.
            mGameScreen = (ToJam10.Screens.GameScreen)ScreenManager.CurrentScreen;

            this.mShape.Color = Color.Red;
            // With the default distance of 400 this gives a hit box 800 wide, reaching 400 to each
            // side of the player.
            this.mHitBox.Width = this.mAttackDistance * 2;
            this.mHitBox.Height = 20;

            this.mSprite.IgnoreAnimationChainTextureFlip = true;
            this.mlastAttack=0;

            // The range bar hangs 200 below the player, and the red circle is moved down to the
            // same spot.
            this.mRangeIndicatorSprite.RelativeY = -200;

            this.mShape.RelativeY = mRangeIndicatorSprite.RelativeY;

            // create health display list
            mHealthSprites = new SpriteList();
            // Dots are centered on the camera: with a gap of 50 and 5 dots, X is camera X - 125 +
            // 25 + i * 50, giving offsets -100, -50, 0, 50 and 100.
            float y = -400;
            float gap = 50;;
            for (int i=0; i<this.mMaxHealth; i++)
            {
                Sprite s = SpriteManager.AddSprite(Player.SmallWhiteDot);
                s.Y = y;
                s.X = SpriteManager.Camera.X - (gap*mMaxHealth)/2+gap/2 + i * gap;
                s.TextureScale = 0.5f;
                // Attaching with true keeps each dot's current position as its offset, so the dots
                // follow the camera; the final texture scale is 1.
                s.AttachTo(SpriteManager.Camera, true);
                s.TextureScale = 1.0f;
                mHealthSprites.Add(s);
            }
		}

		/// <summary>
		/// Attack and hit states keep reading input while their animation plays, so a hit can be
		/// cut short by the next press; miss states wait for their animation to loop before going
		/// back to idle. The dead and intro states report to the GameScreen when their animation
		/// loops.
		/// </summary>
		private void CustomActivity()
		{
            switch (this.mCurrentState)
            {
                case states.idle:
                    CheckInput();
                    break;

                case states.attackleft:
                    if (mSprite.JustCycled == true)
                    {
                        ChangeState(states.idle);
                    }
                    CheckInput();
                    break;

                case states.attackright:
                    if (mSprite.JustCycled == true)
                    {
                        ChangeState(states.idle);
                    }
                    CheckInput();
                    break;

                case states.hit:
                    if (mSprite.JustCycled == true)
                    {
                        ChangeState(states.idle);
                    }
                    CheckInput();
                    break;

                case states.missleft:
                    if (mSprite.JustCycled == true)
                    {
                        ChangeState(states.idle);
                    }
                    break;

                case states.missright:
                    if (mSprite.JustCycled == true)
                    {
                        ChangeState(states.idle);
                    }
                    break;

                case states.dead:
                    if (mSprite.JustCycled == true)
                    {
                        mSprite.Animate = false;
                        // Holds the death animation on its last frame instead of letting it loop
                        // again.
                        mSprite.CurrentFrameIndex = mSprite.CurrentChain.Count - 1;
                        mGameScreen.PlayerDeathDoneCallback();
                    }
                    break;

                case states.intro:
                    // The smash sound is tied to frame 45 of the intro chain, so changing that
                    // animation's length moves or removes the cue.
                    if (mSprite.CurrentFrameIndex == 45)
                    {
                        smash.Play();
                    }
                    if (mSprite.JustCycled == true)
                    {
                        mGameScreen.IntroDoneCallback();
                        ChangeState(states.idle);
                    }
                    break;

                case states.jump:
                    break;

                case states.duck:
                    break;
            }
		}

		private void CustomDestroy()
        {
            SpriteManager.RemoveSpriteList(mHealthSprites);


		}

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// The first switch on the old state does nothing in any case; all effects come from the
        /// second switch on the new state. For attack states DoAttack picks the chain; for hit the
        /// caller sets the damage chain after this returns.
        /// </summary>
        private void ChangeState(states nextstate)
        {
            states lastState = this.mCurrentState;

            switch (lastState)
            {
                case states.idle:
                    break;
                case states.jump: break;
                case states.duck: break;
                case states.attackleft:
                    break;
                case states.attackright:
                    break;
                case states.missleft:
                    break;
                case states.missright:
                    break;
                case states.hit: break;
                case states.dead: break;
            }
            this.mCurrentState = nextstate;

            switch (this.mCurrentState)
            {
                case states.idle:
                    mSprite.CurrentChainName = "Idle";
                    break;

                case states.attackleft:
                    this.DoAttack();
                    // Facing is set after DoAttack, which only changes the chain and position, so
                    // the order here does not affect the flip.
                    mSprite.FlipHorizontal = true;
                    break;
                
                case states.attackright:
                    this.DoAttack();
                    mSprite.FlipHorizontal = false;
                    break;

                case states.missleft:
                    this.DoMiss(-1);
                    mSprite.FlipHorizontal = true;
                    break;
                
                case states.missright:
                    mSprite.FlipHorizontal = false;
                    this.DoMiss(1);
                    break;

                case states.dead:
                    mSprite.CurrentChainName = "Death";
                    // The range bar is hidden once the player is dead, after the screen has been
                    // told.
                    mGameScreen.PlayerDeadCallback();
                    mRangeIndicatorSprite.Visible = false;
                    break;
                
                case states.intro:
                    mSprite.CurrentChainName = "PressStartEnd";
                    break;
                
                case states.jump: break;
                case states.duck: break;

                case states.hit:
                    break;

            }
        }

        /// <summary>
        /// Scans every enemy and keeps the living one nearest on the requested side by horizontal
        /// distance; enemies at exactly the player's X, or any dir other than -1 and 1, match
        /// nothing, giving null. Example: player at 0, enemies at -300, -120 and 50, dir -1 returns
        /// the one at -120.
        /// </summary>
        private Enemy GetClosestEnemy(int dir)
        {
            Enemy target = null;
            float targetdistance = 0;

            for (int i = mGameScreen.mEnemyList.Count - 1; i > -1; i--)
            {
                Enemy e = mGameScreen.mEnemyList[i];
                if (e.IsAlive() == true)
                {
                    if (e.X < this.X && dir == -1)
                    {
                        float d = System.Math.Abs(e.X - this.X);
                        if (d < targetdistance || target == null)
                        {
                            target = e;
                            targetdistance = d;
                        }
                    }
                    else if (e.X > this.X && dir == 1)
                    {
                        float d = System.Math.Abs(e.X - this.X);
                        if (d < targetdistance || target == null)
                        {
                            target = e;
                            targetdistance = d;
                        }
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// KeyPushed is true only on the frame a key goes down, so holding a key attacks once. With
        /// both keys pushed in one frame and targets on both sides, the nearer enemy is hit in
        /// place with (mlastAttack + 1) % 6, and the player lunges at the farther one.
        /// </summary>
        private void CheckInput()
        {
            if (InputManager.Keyboard.KeyPushed(Keys.Left) == true && InputManager.Keyboard.KeyPushed(Keys.Right) == true)
            {
                Enemy eleft = this.GetLeftTarget();
                Enemy eright = this.GetRightTarget();

                if (eleft != null && eright != null)
                {
                    float distR = (this.Position - eright.Position).Length();
                    float distL = (this.Position - eleft.Position).Length();

                    if (distR > distL)
                    {
                        eleft.OnAttacked((this.mlastAttack + 1) % 6);
                        
                        this.mTarget = eright;
                        this.ChangeState(states.attackright);                        
                    }
                    else
                    {
                        eright.OnAttacked((this.mlastAttack + 1) % 6);
                        this.mTarget = eleft;
                        ChangeState(states.attackleft);
                    }
                }
                else if (eleft == null && eright != null)
                {
                    this.ChangeState(states.missleft);
                }
                else if (eright == null && eleft != null)
                {
                    this.ChangeState(states.missright);
                }
                else
                {
                    this.ChangeState(states.missright);
                }
            }
            else if (InputManager.Keyboard.KeyPushed(Keys.Left) == true)
            {
                Enemy e = this.GetLeftTarget();
                if (e != null)
                {
                    this.mTarget = e;
                    this.ChangeState(states.attackleft);
                }
                else
                {
                    this.ChangeState(states.missleft);                 
                }
           }
           else if (InputManager.Keyboard.KeyPushed(Keys.Right) == true)
           {
                Enemy e = this.GetRightTarget();
                if (e != null)
                {
                    this.mTarget = e;
                    this.ChangeState(states.attackright);
                }
                else
                {
                    this.ChangeState(states.missright);
                }
            }
        }

        /// <summary>
        /// Takes the nearest enemy on the left, then accepts it only if its straight-line distance
        /// is below mAttackDistance; an enemy exactly 400 away is rejected here, though
        /// IsEnemyInRange, which compares X only and includes the limit, still reports it in range.
        /// </summary>
        private Enemy GetLeftTarget()
        {
            Enemy e = GetClosestEnemy(-1);
            bool possible=false;
            if (e != null)
            {
                float distance = (this.Position - e.Position).Length();
                if (distance < this.mAttackDistance) possible = true;
            }
            if (possible == false) return null;
            return e;
        }

        /// <summary>
        /// Same check as GetLeftTarget for the right side.
        /// </summary>
        private Enemy GetRightTarget()
        {
            Enemy e = this.GetClosestEnemy(+1);
            bool possible=false;
            if (e != null)
            {
                float distance = (this.Position - e.Position).Length();
                if (distance < this.mAttackDistance) possible = true;
            }
            if (possible == false) return null;
            return e;
        }



        /// <summary>
        /// Leaves the state as set by the caller when there is no target. Otherwise it plays one of
        /// six hit animations, "Hit01" to "Hit06", moving on by one when the roll repeats the last
        /// one: a roll of 2 after a last attack of 2 becomes 3.
        /// </summary>
        private void DoAttack()
        {
            if (this.mTarget == null) return;

            Random r = new Random();
            int hit = r.Next(0, 6);
            if (hit == mlastAttack) hit = (hit + 1) % 6;
            mlastAttack = hit;
            string hitanim = "Hit0" + (hit + 1);
            this.mSprite.CurrentChainName = hitanim;
            // Moves the player onto the target, then 100 units along the target's direction: a
            // target at X 300 with direction -1 leaves the player at X 200.
            this.Position = mTarget.Position;
            this.Position.X += 100*mTarget.GetDirection();

            mTarget.OnAttacked(hit);
            this.mComboCount++;
            // Clears the target so the next press must find a new one.
            mTarget = null;
            this.mKills++;
            // Six hit values map onto four sounds: 0 and 4 play HitSound1, 1 and 5 HitSound2, 2
            // HitSound3, 3 HitSound4.
            switch (hit%4)
            {
                case 0: HitSound1.Play(); break;
                case 1: HitSound2.Play(); break;
                case 2: HitSound3.Play(); break;
                case 3: HitSound4.Play(); break;
            }

        }

        /// <summary>
        /// Adding 1 to 3 and wrapping at 4 picks one of "Hit01" to "Hit04" that differs from the
        /// last when it was below 4: last 2 plus a roll of 3 gives 1. A miss also ends the combo.
        /// </summary>
        private void DoMiss(int dir)
        {
            Random r = new Random();
            int hit = (mlastAttack+r.Next(1,4)) % 4;
            mlastAttack = hit;
            string hitanim = "Hit0" + (hit + 1);
            this.mSprite.CurrentChainName = hitanim;
            this.mComboCount = 0;
        }


        /// <summary>
        /// Hits every enemy in the screen list with attack 3, the living and the dead alike, and
        /// starts the combo again.
        /// </summary>
        private void DoBonus()
        {
            mComboCount = 0;
            for (int i = mGameScreen.mEnemyList.Count - 1; i > -1; i--)
            {
                Enemy e = mGameScreen.mEnemyList[i];
                e.OnAttacked(3);
            }
        }

        public bool GetIsDead()
        {
            return this.mCurrentState == states.dead;
        }

        public void OnAttacked(Enemy attacker, int attack)
        {
            // A hit that arrives after death is ignored, so health never indexes a dot below 0.
            if (mHealth <= 0) return;
            // The dot at the new health index is the rightmost one still showing: going from 5 to
            // 4 shrinks dot 4, at camera offset +100.
            PlayerHit.Play();
            mHealth--;
            // A negative scale velocity shrinks the dot until its scale passes zero, when
            // UpdateHUD hides it; the dot is also tinted solid red.
            this.mHealthSprites[mHealth].ScaleXVelocity = this.mHealthSprites[mHealth].ScaleYVelocity = -80;
            this.mHealthSprites[mHealth].Red = 1;
            this.mHealthSprites[mHealth].Green = this.mHealthSprites[mHealth].Blue = 0;
            mHealthSprites[mHealth].ColorOperation = ColorOperation.Color;
            mComboCount=0;


            if (mHealth > 0)
            {
                this.ChangeState(states.hit);
                // The damage chain name is built from the attack number, so an attack of 1 plays
                // "Damage01"; it is set after ChangeState, which leaves the chain alone for the
                // hit state.
                string attacktype = "Damage0" + attack;
                mSprite.CurrentChainName = attacktype;

            }
            else
            {
                this.ChangeState(states.dead);
            }
            // Facing follows the attacker's direction and is set even when the player has just
            // died.
            bool flip= (attacker.GetDirection() ==1);
            mSprite.FlipHorizontal = flip;
        }

        public void StartIntro()
        {
            this.ChangeState(states.intro);
        }

        /// <summary>
        /// Same health loss as OnAttacked, but with no sound and no red tint, always the "Damage01"
        /// chain and no change of facing.
        /// </summary>
        public void OnBottled()
        {            
             if (mHealth <= 0) return;
             mHealth--;
             // The bottle shrinks a health dot the same way an attack does.
             this.mHealthSprites[mHealth].ScaleXVelocity = this.mHealthSprites[mHealth].ScaleYVelocity = -80;
             mComboCount = 0;
             if (mHealth > 0)
             {
                 this.ChangeState(states.hit);
                 mSprite.CurrentChainName = "Damage01";
             }
             else
             {
                 this.ChangeState(states.dead);
             }
        }

        /// <summary>
        /// Counts every attack that reached a target, including the enemies hit in place when both
        /// keys were pushed.
        /// </summary>
        public int GetNumKills()
        {
            return mKills;
        }

        /// <summary>
        /// Compares horizontal distance only and includes the limit, so an enemy directly above or
        /// below at any height counts as in range.
        /// </summary>
        public bool IsEnemyInRange(Enemy enemy)
        {
            return Math.Abs(this.X - enemy.X) <= mAttackDistance;
        }

        /// <summary>
        /// Dots are hidden only once their shrinking scale has gone below zero, so this must keep
        /// being called after a hit for the dot to disappear.
        /// </summary>
        public void UpdateHUD()
        {
            for (int i=0;i<this.mHealthSprites.Count;i++)
            {
                if (this.mHealthSprites[i].ScaleY < 0)
                {
                    this.mHealthSprites[i].Visible = false;
                }
            }
        }
	}
}
