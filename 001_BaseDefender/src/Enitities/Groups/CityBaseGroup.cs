/*
 * Creates and drives a fixed set of four city bases. Each base takes its horizontal position from
 * its index, and its starting hit points and shield from BaseData at that same index. Activity and
 * Destroy forward to every base in index order.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;

using static Base_Defender.Data.Global;

using Base_Defender.Enitities;

#endregion

namespace Base_Defender.Enitities.Groups
{
    public class CityBaseGroup
    {
        /// <summary>
        /// Fixes the array size, so BaseData.HitPoints and BaseData.Shield must each have at least
        /// four entries.
        /// </summary>
        static int NumberOfBases = 4;
        public CityBase[] CityBases = new CityBase[NumberOfBases];
       
        public CityBaseGroup(string ContentManager)
        {
            PlaceCities(ContentManager);
        }//CityBaseGroup()
        public void Activity()
        {
            for (int i = 0; i < NumberOfBases; i++)
            {
                CityBases[i].Activity();
            }
        }//Activity()
        public void Destroy()
        {
            for (int i = 0; i < NumberOfBases; i++)
            {
                CityBases[i].Destroy();
            }
        }//void Destroy
        void PlaceCities(string ContentManager)
        {
            for (int i = 0; i < NumberOfBases; i++)
            {
                CityBases[i] = new CityBase(ContentManager);

                // Bases sit half a world width apart. With a WorldWidth of 4000, the bases land at
                // about -3007.5, -1007.5, 992.5 and 2992.5.
                CityBases[i].X = i * (GameData.WorldWidth / 2) - GameData.WorldWidth / 1.33f;
                CityBases[i].HitPoints = BaseData.HitPoints[i];
                CityBases[i].Shield = BaseData.Shield[i];
                CityBases[i].BaseHit(0);// In case the damaged flag is set.
                CityBases[i].Index = i;
            }
        }//PlaceCities()
    }//CityBaseGroup
}//namespace
