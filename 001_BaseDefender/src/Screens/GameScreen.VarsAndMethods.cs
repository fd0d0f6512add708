/*
 * Holds the state shared by every GameScreen partial file. The world rectangle and status text are
 * created along with the screen object. The player, drone, base, alien and explosion objects are
 * assigned in Initialize. The alien bullet list is rebuilt each frame, and the timers and death
 * flag control when enemies start and when the game ends.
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
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Screens;


namespace Base_Defender.Screens
{
    public partial class GameScreen : Screen
    {
        /// <summary>
        /// Its ScaleX and ScaleY are set from GlobalData in Initialize; ScaleX defines the world's
        /// horizontal bounds.
        /// </summary>
        AxisAlignedRectangle rectangle = ShapeManager.AddAxisAlignedRectangle();
        Text text = TextManager.AddText("");
        Sprite sBackground;

        private Sprites.PlayerShip Player;
        private Sprites.PlayerDrone Drone;

        private Sprites.PlayerBase Base;

        private Sprites.AttackerShip Attacker;
        private Sprites.FighterShip Fighter;
        private Sprites.RaptorShip Raptor;
        private Sprites.BomberShip Bomber;
        private Sprites.CarrierShip Carrier;
        private Sprites.SeakerShip Seaker;
        private Sprites.FalkenShip Falken;
        private Sprites.Explosion Explosions;

        PositionedObjectList<AxisAlignedRectangle> mAlienBullets;

        /// <summary>
        /// Set only by PlayerHit, to two seconds past the moment of death.
        /// </summary>
        float fTimer;
        /// <summary>
        /// Initialized when the screen object is created, so enemies begin moving two seconds later
        /// unless the N key pushes it back.
        /// </summary>
        float fStartTimer = (float)TimeManager.CurrentTime + 2.0f;
        bool bPlayerDead = false;

        // Read by the entity version of the game (Enitities/, Other/, Sprites/BossShip.cs); no
        // screen sets them.
        public static Enitities.Player PlayerShip;
        public static Other.GameEnemyControl EnemyControl;
        public static Enitities.Explosion ExplosionManager;
        public static Enitities.Groups.CityBaseGroup GroupofCityBases;
    }
}
