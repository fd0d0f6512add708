/*
 * Holds settings shared by a group of ships: a ship count, a fire sound, and textures for shots,
 * ships and radar. Subclasses call PlaceEachShip to get a random starting position for each ship
 * in the world.
 */
#region using

using System;

using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math;
using FlatRedBall.Utilities;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

using Microsoft.Xna.Framework.Graphics;
using static Base_Defender.Data.Global;

#endregion

namespace Base_Defender.Enitities.Groups
{

    class GroupBase
    {
        public int NumberOf { get; set; }
        public Microsoft.Xna.Framework.Audio.SoundEffect FireSound { get; set; }
        public Texture2D ShotTexture { get; set; }
        public Texture2D ShipTexture { get; set; }
        public Texture2D RadarTexture { get; set; }

        public GroupBase()
        {
        }

        protected Microsoft.Xna.Framework.Vector3 PlaceEachShip()
        {
            // Writes this instance to the console on every call.
            Console.WriteLine(this);
            Microsoft.Xna.Framework.Vector3 pPosition = Microsoft.Xna.Framework.Vector3.Zero;
            // NextDouble is in [0,1), so X falls in [-WorldWidth, WorldWidth); e.g. WorldWidth
            // 1000 and a draw of 0.25 gives -500.
            pPosition.X = (float)FlatRedBallServices.Random.NextDouble() * GameData.WorldWidth * 2 - GameData.WorldWidth;
            // Y falls in a band one third of WorldHeight tall, starting at WorldHeight/3.75, then
            // lowered by half the ship texture height. ShipTexture must be set first or this
            // throws.
            pPosition.Y = (float)FlatRedBallServices.Random.NextDouble() * (GameData.WorldHeight / 3) + (GameData.WorldHeight / 3.75f) - ShipTexture.Height / 2;
            return pPosition;
        }
    }
}
