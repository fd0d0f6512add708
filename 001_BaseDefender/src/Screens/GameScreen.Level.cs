/*
 * Starts and ends waves. StartWave spawns attackers, bombers, carriers and falken, resets the
 * raptor timer to 0, and recreates the drone if the player owns one. Fighters appear only from
 * attackers that finished at a base, and seakers only from carriers. NewWave clears the remaining
 * raptors and seakers, advances GlobalData and hands over to NewWaveScreen.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Utilities;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Screens;

using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

namespace Base_Defender.Screens
{
    public partial class GameScreen : Screen
    {
        private void AddAttackersToWave()
        {
            Attacker.Spawn("Attacker");
        }

        private void AddFighterToWave(int AttackerDone)
        {
            // The attacker's position is read by index, so this must run before that attacker is
            // destroyed.
            Fighter.Spawn("Fighter", (int)Attacker.Collisions[AttackerDone].X, (int)Attacker.Collisions[AttackerDone].Y);
        }

        private void AddRaptorsToWave()
        {
            Raptor.Spawn("Raptors");
        }

        private void AddBombersToWave()
        {
            Bomber.Spawn("Bomber");
        }

        private void AddCarriersToWave()
        {
            Carrier.Spawn("Carrier");
        }

        private void AddFalkenToWave()
        {
            Falken.Spawn("Falken");
        }

        private void StartWave()
        {
            AddAttackersToWave();
            AddBombersToWave();
            AddCarriersToWave();
            AddFalkenToWave();

            Raptor.ResetTimer(0);

            if (Data.GlobalData.PlayerHasDrone)
                Drone.CreateDrone("Drone");
        }

        private void NewWave()
        {
            int I = Raptor.Collisions.Count - 1;

            for (; I > -1; I--)
                Raptor.OneDistroyed(I);

            I = Seaker.Collisions.Count - 1;

            for (; I > -1; I--)
                Seaker.OneDistroyed(I);

            // Only raptors and seakers are cleared first, because EnemyActivity calls NewWave once
            // the other types are already empty.
            Data.GlobalData.NewWave();

            ActivityIsOver(typeof(Base_Defender.Screens.UIScreens.NewWaveScreen).FullName);
        }
    }
}
