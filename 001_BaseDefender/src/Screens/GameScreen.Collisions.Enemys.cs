/*
 * Produces the hit effect for each alien type. Each method takes an index into that type's
 * Collisions list and starts an explosion at that shape's position, passing its velocity truncated
 * to int. All callers run these before destroying or damaging the enemy, while the index still
 * names the same shape.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Utilities;
using FlatRedBall.Entities;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Screens;

using Microsoft.Xna.Framework;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

namespace Base_Defender.Screens
{
    public partial class GameScreen : Screen
    {
        private void HitAttacker(int Hit)
        {
            Explosions.SetExplosion((int)Attacker.Collisions[Hit].X, (int)Attacker.Collisions[Hit].Y, (int)Attacker.Collisions[Hit].XVelocity, (int)Attacker.Collisions[Hit].YVelocity);
        }

        private void HitFighter(int Hit)
        {
            Explosions.SetExplosion((int)Fighter.Collisions[Hit].X, (int)Fighter.Collisions[Hit].Y, (int)Fighter.Collisions[Hit].XVelocity, (int)Fighter.Collisions[Hit].YVelocity);
        }

        private void HitBomber(int Hit)
        {
            Explosions.SetExplosion((int)Bomber.Collisions[Hit].X, (int)Bomber.Collisions[Hit].Y, (int)Bomber.Collisions[Hit].XVelocity, (int)Bomber.Collisions[Hit].YVelocity);
        }

        private void HitCarrier(int Hit)
        {
            Explosions.SetExplosion((int)Carrier.Collisions[Hit].X, (int)Carrier.Collisions[Hit].Y, (int)Carrier.Collisions[Hit].XVelocity, (int)Carrier.Collisions[Hit].YVelocity);
            // A carrier hit also spawns seakers at the carrier's position. Every path that calls
            // HitCarrier releases them: player shots, drone shots, smart bombs and ramming.
            // DistroyAllAliens never calls HitCarrier, so clearing the field releases none.
            Seaker.Spawn("Seakers", (int)Carrier.Collisions[Hit].X, (int)Carrier.Collisions[Hit].Y);
        }

        private void HitSeaker(int Hit)
        {
            Explosions.SetExplosion((int)Seaker.Collisions[Hit].X, (int)Seaker.Collisions[Hit].Y, (int)Seaker.Collisions[Hit].XVelocity, (int)Seaker.Collisions[Hit].YVelocity);
        }

        private void HitFalken(int Hit)
        {
            Explosions.SetExplosion((int)Falken.Collisions[Hit].X, (int)Falken.Collisions[Hit].Y, (int)Falken.Collisions[Hit].XVelocity, (int)Falken.Collisions[Hit].YVelocity);
        }

        private void HitRaptor(int Hit)
        {
            Explosions.SetExplosion((int)Raptor.Collisions[Hit].X, (int)Raptor.Collisions[Hit].Y, (int)Raptor.Collisions[Hit].XVelocity, (int)Raptor.Collisions[Hit].YVelocity);
        }
    }
}
