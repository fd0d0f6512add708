/*
 * An entity with one sprite that has no animation chains, whose facing follows
 * CurrentDirectionState. Setting Left turns the sprite pi radians about Z, and Right sets the
 * rotation back to 0.
 */
namespace SuperGrumpOff.Entities
{
    /// <summary>An arrow beside the level name; Left turns the arrow sprite half a circle.</summary>
    public class ArrowButton : EntityBase
    {
        public enum Direction
        {
            Left,
            Right
        }

        private Direction mCurrentDirectionState = Direction.Right;

        public ArrowButton(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void PostInitialize()
        {
            CreateSprite(null);
        }

        public Direction CurrentDirectionState
        {
            get { return mCurrentDirectionState; }
            set
            {
                mCurrentDirectionState = value;
                // EntitySprite exists by now, because the base constructor runs PostInitialize
                // before any caller can set this.
                EntitySprite.RelativeRotationZ = value == Direction.Left ? (float)System.Math.PI : 0;
            }
        }
    }
}
