/*
 * Returns the angle from the origin to the target in radians via Atan2, in the range -π to π; for
 * example, a target straight above gives π/2.
 */
using System;

namespace Base_Defender.Other
{
	internal struct SharedFunctions
	{

		public float AngleInRadians(float OriginX, float OriginY, float TargetX, float TargetY)
		{
			float ReturnAngle;
			ReturnAngle= (float) Math.Atan2(TargetY - OriginY, TargetX - OriginX);
			return ReturnAngle;
		}
	}

}
