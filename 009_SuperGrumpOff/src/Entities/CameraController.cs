using System;
using FlatRedBall;
using FlatRedBall.Math;
using Microsoft.Xna.Framework;

namespace SuperGrumpOff.Entities
{
    /// <summary>
    /// Keeps the players in view: after everything has moved (LateUpdate) the camera eases toward the
    /// middle of the living players, FollowRate of the way a second.
    /// </summary>
    public class CameraController : EntityBase
    {
        private const float FollowRate = 4;

        public CameraController(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public PositionedObjectList<Player> Targets { get; set; }

        public void LateUpdate()
        {
            Vector3 middle = Vector3.Zero;
            int count = 0;
            foreach (var target in Targets)
            {
                if (!target.IsDead)
                {
                    middle += target.Position;
                    count++;
                }
            }
            if (count == 0)
            {
                return;
            }
            middle /= count;
            Camera camera = SpriteManager.Camera;
            float share = Math.Min(1, FollowRate * TimeManager.SecondDifference);
            camera.X += (middle.X - camera.X) * share;
            camera.Y += (middle.Y - camera.Y) * share;
        }
    }
}
