using System;
using System.Linq;
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using EvnoTor.Mechanics;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Collision;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using EvnoTor.Factories;
using EvnoTor.Mechanics.States;
using static System.Math;
using EvnoTor.Mechanics.Generic;
using EvnoTor.Entities.Activators.StateChanger;
using EvnoTor.Screens;
using EvnoTor.Entities.Activators.Traps;

namespace EvnoTor.Entities.Character
{
    public partial class Hero
    {
        /// <summary>
        /// coordinates of player's stick
        /// </summary>
        struct Control
        {
            /// <summary>
            /// Each axis holds only -1, 0 or +1, and resetControl zeroes it after every frame.
            /// </summary>
            public Vector2 LeftStick;
            public bool pushedA;
            public bool downedA;
            public bool pushedX;
            public bool pushedStart;
        }

        #region Fields
        //set while at least one ray under the hero hits the ground
        private bool jumpAllowed;
        //set on jump while the jump button is still held
        private bool jumpDown;
        /// <summary>
        /// Makes HitHero act only once per death; ResetEntity clears it.
        /// </summary>
        private bool death;
        //set while the shot animation is played
        private bool fired;
        private bool setSlope;
        /// <summary>
        /// Limits landing dust and sound to one burst per touchdown; it is cleared on every
        /// airborne frame.
        /// </summary>
        private bool dustEmmited;
        private float shotTimer;

        //Remarks: use to flip the input axis
        bool faceRight = true;

        //maximum slope angle the hero can go up: at the most - 32.7 gradus
        public float MaxSlope = 0.8396258f;
        //strenth of a jump
        public float JumpStrength = 6.5f;
        //Cooldown between hero fires
        public float ShotCooldown = 0.5f;
        //relative speed of flying fireball projectiles
        public float ShotSpeed = 5f;
        //relative horizontal speed of hero in air
        public float AirMovementFraction = 2.8f;
        //vertical speed of hero in air after the jump button is released
        public float AirYStopVelocity = 2.8f;
        //trigger, determines whether the hero hat is on or off
        private bool mHasHat = true;
        //dead zone to be taken into consideration--joystick condition
        public float DeadZone = 0.7f;
        //hero's remarks inertial horizontal speed in air
        public float AirXStopVelocity = 0.6f;
        //Hero control 
        Control control = new Control();
        //current slope of the surface the Hero is standing on
        Vector2 currentSlope = new Vector2(0, 1);
        #endregion

        /// <summary>
        /// Holds the result of the last ground raycast, and turns false for the rest of the frame
        /// once a jump starts.
        /// </summary>
        public bool IsOnFloor { get { return jumpAllowed; } }

        /// <summary>
        /// Get all events needed
        /// Initialize all the static object we need for whowole life of the hero
        /// CurrentLevel specified by a static variable in LevelBase
        /// </summary>
        private void CustomInitialize()
        {
            //Change of the world time for the Hero
            collision.OnCollision += OnCollision;
            wheel.OnCollision += OnCollision;
            // This is the respawn point until an unvisited checkpoint is touched; ResetEntity
            // moves the wheel here.
            resetPosition = collision.Position;
            CurrentLevel.OnTimeChanged += Hero_TimeChanged;
            // Starting at the cooldown lets the first fireball go off at once.
            shotTimer = ShotCooldown;
            AfterHasHatSet += (object sender, EventArgs e) =>
            {
                Sprite.AnimationChains = HasHat ? HeroHat : HeroNoHat;
            };
            setEmitterPosition();

        }
        /// <summary>
        /// Initialize the control struct of the hero
        /// Use in the Screen activity to update the hero's control input
        /// </summary>
        /// <param name="pad"></param>
        public void ControlHero(ref Xbox360GamePad pad)
        {
            if (pad == null) 
                return;

            //DeadZone separately for each axis
            if (Abs(pad.LeftStick.Position.X) * Speed * (Width / 2) >= DeadZone)
                control.LeftStick.X = Sign(pad.LeftStick.Position.X);

            if (Abs(pad.LeftStick.Position.Y) * Speed * (Width / 2) >= DeadZone)
                control.LeftStick.Y = Sign(pad.LeftStick.Position.Y);

            control.pushedA = pad.ButtonPushed(Xbox360GamePad.Button.A);
            control.downedA = pad.ButtonDown(Xbox360GamePad.Button.A);
            control.pushedX = pad.ButtonPushed(Xbox360GamePad.Button.X);
            control.pushedStart = pad.ButtonPushed(Xbox360GamePad.Button.Start);

        }
        /// <summary>
        /// Called when the Hero's health is 0
        /// </summary>
        public void HitHero()
        {
            if (!death)
            {
                death = true;
                SFX_HeroDeath.Play(AudioOptions.MasterSfxVolume, AudioOptions.GetRandomPitch(), 0);
                // The current screen must be a LevelBase here.
                LevelBase level = ScreenManager.CurrentScreen as LevelBase;
                level.CurrentState = new StateHeroDeath(level);
                //designate to the checkpoint to execute hero's position changing after all events passed
                level.CurrentCheckpoint.AddEntity(this);
                
            }
        }
        //used to update current sate of the controls: can't execute it in the controlHero 'cause input is placed before playActivity
        //and thus controls are updated and erased every frame
        //Hence we erase them after actual usage
        private void resetControl()
        {
            control.LeftStick = new Vector2();
            control.pushedA = false;
            control.pushedX = false;
            control.pushedStart = false;
            control.downedA = false;
        }

        /// <summary>
        /// Velocities are zeroed so the respawned hero keeps no momentum; death is cleared last,
        /// after the move.
        /// </summary>
        public override void ResetEntity()
        {
            base.ResetEntity();
            collision.LinearVelocity = new Vector2(0, 0);
            wheel.LinearVelocity = new Vector2(0, 0);
            XVelocity = 0;

            wheel.Position = resetPosition;
            death = false;
        }
        /// <summary>
        /// Tuning the position of the dust emitter to the hero's feet
        /// Used in the CustomInitialize() and on the change of the world time
        /// </summary>
        private void setEmitterPosition()
        {
            foreach (var emitter in DustEmitter)
            {
                emitter.RelativeY = -Height/2;
            }
        }
        public void Hero_TimeChanged(WorldTime time)
        {
            if (time == WorldTime.Past)
            {
                Sprite.AnimationChains = PastHero;
            }
            else
            {
                Sprite.AnimationChains = HasHat ? HeroHat : HeroNoHat;
            }
            setEmitterPosition();

        }
        /// <summary>
        /// collision callback of the hero's bodies
        /// </summary>
        /// <param name="fixtureA"></param>
        /// <param name="fixtureB"></param>
        /// <param name="contact"></param>
        /// <returns>false to ignore the hero's own projectiles</returns>
        private bool OnCollision(Fixture fixtureA, Fixture fixtureB, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            bool kill = false;

            if (fixtureB.UserData is Enemy || fixtureB.UserData is SpikeTrap)
                kill = true;
            else if (fixtureB.UserData is Projectile)
            {
                // Returning false makes Farseer skip this contact, so the hero's own fireball
                // neither pushes nor kills it.
                if ((fixtureB.UserData as Projectile).Emitter == this)
                    return false;
                kill = true;
            }
            else if (fixtureB.UserData is Checkpoint)
            {
                // Only unvisited checkpoints move the respawn point; this method does not mark
                // them visited.
                if (!(fixtureB.UserData as Checkpoint).Visited)
                {
                    resetPosition = (fixtureB.UserData as Checkpoint).RespawnPosition;
                    // The point is raised by half the height so the hero respawns standing on it:
                    // 0.65 with Height 1.3.
                    resetPosition.Y += Height / 2;
                }
            }
            if (kill)
                HitHero();

            return true;

        }
        /// <summary>
        /// Register a callback on colliding to the checker body of the hero used to determine whether it is on a grown or not
        /// If true it's on the ground 'allowed to jump' else 'have to wait until the sensor hit the grown'
        /// Remarks: this method don't use any UserData of the variables hence one may change this to the standart Raytrace() method
        /// </summary>
        /// <param name="fixture"></param>
        /// <param name="point"></param>
        /// <param name="normal"></param>
        /// <param name="fraction"></param>
        /// <returns></returns>
        private float JumpRaycast(Fixture fixture, Microsoft.Xna.Framework.Vector2 point, Microsoft.Xna.Framework.Vector2 normal, float fraction)
        {
            //if nothing ahead of the hero i.e. when hero is on the 'point' of the  slope
            //hero will not be able to jump 'cause the control is based on the userData of the hero and not of the surface
            //not enough force is applied

            jumpAllowed = true;

            // Only the first hit reported this frame, across all three rays, sets the slope; the
            // centre ray is cast first.
            if (setSlope)
            {
                //lack of precision of accelerometers on the wind slows down the propagation of jump over the slope
                //of different angles is the 'same' as jump if the surface is flat
                setSlope = false;
                currentSlope = normal;
                // A zero Y would divide by zero when ControlActivity scales the walking speed, so
                // it becomes 1.
                currentSlope.Y = normal.Y != 0 ? normal.Y : 1;
            }
            //if the slope is gentle enough the hero sticks to it and doesn't slide down
            if (normal.Y >= MaxSlope)
            {
                // normal.Y is the cosine of the surface angle, so a larger MaxSlope grips only
                // flatter ground. ControlActivity resets friction to 0 every frame.
                wheel.Friction = float.MaxValue; 
            }

            // Returning the fraction clips the ray at this hit, so later callbacks of the same ray
            // report only closer fixtures.
            return fraction; //continue ray tracing
        }

        private void shootFireball()
        {
            if (Time == WorldTime.Past && shotTimer >= ShotCooldown)
            {
                //get attack position and dynamic fireball to it

                shotTimer = 0;
                Projectile projectile = ProjectileFactory.CreateNew();

                // Horizontal direction comes from the facing, not from the stick.
                float xAxis = faceRight ? 1 : -1;

                /*check whether input strenth along Y axis is less the
                * 0.5f and thus emmit fireball horizontally (inactive dead zone)
                * this emisset both for diagonal and vertical fire
                */
                Vector2 angle = new Vector2(xAxis, Abs(control.LeftStick.Y) < 0.5f ? 0 :
                    Sign(control.LeftStick.Y));   //direction to shoot fireball

                projectile.initProjectile(Projectile.VariableState.JohnAttack, this, angle, collision.Position, ShotSpeed, 3f);
                ShotSprite.TimeIntoAnimation = 0;
                ShotSprite.Visible = true;
                fired = true;
                SFX_HeroShot.Play(AudioOptions.MasterSfxVolume, AudioOptions.GetRandomPitch(), 0);
            }
        }
        /// <summary>
        /// Determines whether the hero can jump or not and sets the walking speed
        /// Executed every frame 
        /// Used in the CustomActivity()
        /// </summary>
        private void ControlActivity()
        {

            if(shotTimer < ShotCooldown)
                shotTimer += TimeManager.SecondDifference;

            if (control.pushedX)
                shootFireball();

            // These are cleared before the rays; JumpRaycast raises jumpAllowed and friction again
            // on a hit.
            jumpAllowed = false;
            wheel.Friction = 0;
            setSlope = true;   //keyword flag-trigger to set the slope of the character
            //+0.1f to ensure intersection with the ground
            Physics.World.RayCast(new RayCastCallback(JumpRaycast), wheel.Position,
                new Vector2(wheel.Position.X, wheel.Position.Y - Width / 2 - 0.1f));
            // Side rays at ±Width/2 keep the hero grounded with one edge over a ledge. Each ray
            // reaches Width/2 + 0.1 below the wheel centre: 0.34 with Width 0.48.
            Physics.World.RayCast(new RayCastCallback(JumpRaycast), wheel.Position + new Vector2(Width / 2, 0),
                new Vector2(wheel.Position.X + Width / 2, wheel.Position.Y - Width / 2 - 0.1f));
            Physics.World.RayCast(new RayCastCallback(JumpRaycast), wheel.Position - new Vector2(Width / 2, 0),
                new Vector2(wheel.Position.X - Width / 2, wheel.Position.Y - Width / 2 - 0.1f));
            if (jumpAllowed)
                XVelocity = control.LeftStick.X * Speed / currentSlope.Y;
            else
                XVelocity = 0; //you can't control, but you can push other objects

        }
        /// <summary>
        /// Uses control input to jump and to move the Hero in air
        /// Used in the CustomActivity()
        /// </summary>
        private void JumpControlActivity()
        {
            if (jumpAllowed && control.pushedA)
            {
                // Vertical velocity is zeroed first so every jump has the same height whatever the
                // prior vertical speed.
                collision.LinearVelocity = new Vector2(collision.LinearVelocity.X, 0);
                collision.ApplyLinearImpulse(new Vector2(0, JumpStrength));
                // Cleared so the air block below already runs this frame.
                jumpAllowed = false;
                jumpDown = true;
                SFX_HeroJump.Play(AudioOptions.MasterSfxVolume, AudioOptions.GetRandomPitch(), 0);
            }
            // this code is invoked only in the Air'
            if (!jumpAllowed)
            {
                // Air speed cap: 16 * 0.48 / 2 = 3.84.
                float newSpeed = Speed * (Width / 2);

                // With the stick released, faster drift is cut to ±0.6 at once; slower drift is
                // kept, since the force below is then zero.
                if (control.LeftStick.X == 0 && Abs(collision.LinearVelocity.X) > AirXStopVelocity)
                {
                    //you cant stop like the flash 'cause of the inertia-gravity,
                    //however you DO can't accelerate with the control joystick
                    //8-) becomes obvious in real-time

                    //drop X velocity to AirXStopVelocity
                    collision.LinearVelocity = new Vector2(Sign(collision.LinearVelocity.X) * AirXStopVelocity,
                        collision.LinearVelocity.Y);
                }
                //limit X velocity in air by normal speed
                else if (Abs(collision.LinearVelocity.X) > newSpeed)
                {
                    // Below the 3.84 cap the stick instead pushes with 3.84 * 2.8 = 10.752 per
                    // unit.
                    collision.LinearVelocity = new Vector2(Sign(collision.LinearVelocity.X) * newSpeed,
                        collision.LinearVelocity.Y);
                }
                else
                    collision.ApplyForce(new Vector2(newSpeed * AirMovementFraction * control.LeftStick.X, 0));

                // Releasing A while rising faster than 2.8 caps the rise at 2.8, giving the
                // variable jump height; jumpDown limits this to once per jump.
                if (!control.downedA && collision.LinearVelocity.Y > AirYStopVelocity && jumpDown)
                {
                    collision.LinearVelocity = new Vector2(collision.LinearVelocity.X, AirYStopVelocity);
                    jumpDown = false;
                }
            }
        }
        /// <summary>
        /// Tunes animation, dust and sound effect on landing
        /// trigger particle emmision
        /// </summary>
        private void AnimationActivity()
        {
            // Reset every frame so the pause on the last jump frame holds only while airborne.
            Sprite.AnimationSpeed = 1;
            if (!fired)
            {
                if (!jumpAllowed)
                {
                    //if Hero not on the floor then choose Jump state and tune the animation speed to 0 
                    //i.e. pause on the last jump frame
                    if (CurrentState != VariableState.Jump)
                    {
                        CurrentState = VariableState.Jump;
                        Sprite.TimeIntoAnimation = 0;
                    }
                    else if (Sprite.CurrentFrameIndex < Sprite.CurrentChain.Count)
                    {
                        // Freezes on the last jump frame; the index was bounds-checked first.
                        if (Sprite.CurrentChain[Sprite.CurrentFrameIndex] == Sprite.CurrentChain.LastFrame)
                            Sprite.AnimationSpeed = 0;
                    }
                }
                else
                {
                    ///if he's sopping his walking tune animation to 'Stand'
                    if (control.LeftStick.X == 0)
                        CurrentState = VariableState.Stand;
                    else
                        //otherwise set the hero move animation
                        CurrentState = VariableState.Walk;
                }
            }
            else if (ShotSprite.CurrentFrameIndex < ShotSprite.CurrentChain.Count && ShotSprite.CurrentChain[ShotSprite.CurrentFrameIndex] == ShotSprite.CurrentChain.LastFrame)
            {
                fired = false;
                ShotSprite.Visible = false;
            }

            // This also fires on the first grounded frame after creation, since dustEmmited starts
            // false.
            if (jumpAllowed && !dustEmmited)
            {
                dustEmmited = true;
                DustEmitter.Emit();
                SFX_HeroDrop.Play(AudioOptions.MasterSfxVolume, AudioOptions.GetRandomPitch(), 0);

            }
            else if (!jumpAllowed)
            {
                dustEmmited = false;
            }
            //tune X axe of the sprite
            if (collision.LinearVelocity.X > DeadZone)
            { 
                 faceRight = true;    
            }
            else if (collision.LinearVelocity.X < -DeadZone)
            {
                 faceRight = false;
            }

            Sprite.FlipHorizontal = !faceRight;

        }

        /// <summary>
        /// Order matters: the raycasts set jumpAllowed, the jump step may clear it, animation reads
        /// the final value, and input is cleared only after all three have used it.
        /// </summary>
        private void CustomActivity()
        {
            //check for joystick input
            ControlActivity();
            //check for jump
            JumpControlActivity();
            //control animation by collision.LinearVelocity and control.LeftStick
            AnimationActivity();
            //necessary to update the hero's control every frame

            resetControl();

        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
    }
}
