using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using SuperGrumpOff.DataTypes;

namespace SuperGrumpOff.Entities
{
    /// <summary>
    /// A pad-driven platformer character, between AIController and Player. The left stick runs it, a
    /// jump push jumps from the ground and once more in the air, and gravity pulls it down; it stands on
    /// whatever its collision box is pushed up by. GroundMovement, AirMovement and AfterDoubleJump are
    /// rows of movementvalues.csv, chosen each frame by DetermineMovementValues.
    /// </summary>
    public class PlatformerCharacterBase : AIController
    {
        public static Dictionary<string, MovementValues> MovementValues;

        protected AxisAlignedRectangle mCollision = new AxisAlignedRectangle();
        private MovementValues mCurrentMovement;
        private MovementValues mJumpMovement;
        private double mJumpStartTime;
        private bool mHasDoubleJumped;

        public PlatformerCharacterBase(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public AxisAlignedRectangle Collision
        {
            get { return mCollision; }
        }

        public virtual MovementValues GroundMovement { get; set; }
        public virtual MovementValues AirMovement { get; set; }
        public virtual MovementValues AfterDoubleJump { get; set; }

        public Xbox360GamePad GamePad { get; set; }
        public bool InputEnabled { get; set; } = true;
        public bool IsOnGround { get; private set; }

        /// <summary>-1 (full left) to 1 (full right); 0 while input is disabled.</summary>
        public float HorizontalRatio
        {
            get { return InputEnabled ? GamePad.LeftStick.Position.X : 0; }
        }

        protected virtual bool JumpPushed
        {
            get { return GamePad.ButtonPushed(Xbox360GamePad.Button.A); }
        }

        protected virtual bool JumpDown
        {
            get { return GamePad.ButtonDown(Xbox360GamePad.Button.A); }
        }

        public static new void LoadStaticContent(string contentManagerName)
        {
            AIController.LoadStaticContent(contentManagerName);
            if (MovementValues == null)
            {
                char oldDelimiter = FlatRedBall.IO.Csv.CsvFileManager.Delimiter;
                FlatRedBall.IO.Csv.CsvFileManager.Delimiter = ',';
                var movementValues = new Dictionary<string, MovementValues>();
                FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeDictionary<string, MovementValues>("content/entities/platformercharacterbase/movementvalues.csv", movementValues);
                FlatRedBall.IO.Csv.CsvFileManager.Delimiter = oldDelimiter;
                MovementValues = movementValues;
            }
        }

        public override void Activity()
        {
            // The AI (in the base) writes the stick first, so its values move the character this frame.
            base.Activity();
            ApplyInput(mCurrentMovement ?? GroundMovement);
        }

        private void ApplyInput(MovementValues movement)
        {
            float targetSpeed = HorizontalRatio * movement.MaxSpeedX;
            float secondsToReach = targetSpeed == 0 ? movement.DecelerationTimeX : movement.AccelerationTimeX;
            if (secondsToReach <= 0)
            {
                XVelocity = targetSpeed;
            }
            else
            {
                float step = movement.MaxSpeedX / secondsToReach * TimeManager.SecondDifference;
                XVelocity = Math.Abs(targetSpeed - XVelocity) <= step ? targetSpeed : XVelocity + Math.Sign(targetSpeed - XVelocity) * step;
            }

            if (!InputEnabled)
            {
                return;
            }
            if (JumpPushed)
            {
                if (IsOnGround)
                {
                    mJumpMovement = GroundMovement;
                }
                else if (!mHasDoubleJumped && AirMovement.JumpVelocity > 0)
                {
                    mJumpMovement = AirMovement;
                    mHasDoubleJumped = true;
                }
                else
                {
                    return;
                }
                mJumpStartTime = TimeManager.CurrentTime;
                YVelocity = mJumpMovement.JumpVelocity;
            }
            else if (mJumpMovement != null && JumpDown && TimeManager.CurrentTime - mJumpStartTime < mJumpMovement.JumpApplyLength)
            {
                // Holding the jump keeps the take-off speed a little longer: a higher jump.
                YVelocity = mJumpMovement.JumpVelocity;
            }
        }

        /// <summary>
        /// Runs a collision that separates the collision box from solid shapes; being pushed up means
        /// standing on ground. A cloud only holds a character that falls onto it from above.
        /// </summary>
        public void CollideAgainst(Func<bool> collisionFunction, bool isCloudCollision)
        {
            Vector3 positionBefore = Position;
            IsOnGround = false;
            if (!collisionFunction())
            {
                return;
            }
            Vector3 moved = Position - positionBefore;
            if (isCloudCollision && (moved.Y <= 0 || YVelocity > 0))
            {
                Position = positionBefore;
                return;
            }
            if (moved.Y > 0)
            {
                IsOnGround = true;
                YVelocity = Math.Max(0, YVelocity);
            }
            else if (moved.Y < 0)
            {
                YVelocity = Math.Min(0, YVelocity);
            }
            if (moved.X != 0 && Math.Sign(moved.X) != Math.Sign(XVelocity))
            {
                XVelocity = 0;
            }
        }

        /// <summary>Picks this frame's movement values: ground, air, or after the double jump.</summary>
        public void DetermineMovementValues()
        {
            if (IsOnGround)
            {
                mHasDoubleJumped = false;
                mCurrentMovement = GroundMovement;
            }
            else
            {
                mCurrentMovement = mHasDoubleJumped ? AfterDoubleJump : AirMovement;
            }
            YAcceleration = -mCurrentMovement.Gravity;
            YVelocity = Math.Max(YVelocity, -mCurrentMovement.MaxFallSpeed);
        }
    }
}
