namespace SuperGrumpOff.DataTypes
{
    /// <summary>
    /// One row of movementvalues.csv: how a platformer character runs, falls and jumps in one situation
    /// (on the ground, in the air, after its double jump). Speeds are units a second, times seconds.
    /// </summary>
    public class MovementValues
    {
        public string Name;
        public float MaxSpeedX;
        public float AccelerationTimeX;
        public float DecelerationTimeX;
        public float Gravity;
        public float MaxFallSpeed;
        public float JumpVelocity;
        public float JumpApplyLength;
    }
}
