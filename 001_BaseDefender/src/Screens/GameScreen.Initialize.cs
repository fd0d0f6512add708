/*
 * Sets up, runs and tears down the main game screen. Initialize loads the explosion sound and
 * sprites and creates the player, drone, base, alien and explosion objects. It also sizes the
 * world rectangle from GlobalData and adds a second camera. Activity then runs each frame in this
 * order: keyboard shortcuts, base, player, drone, enemies after the start delay, text, camera
 * wrap, radar and overlay, smart bomb, explosions, and the game-over check. Destroy releases what
 * Initialize and the frames created.
 */
using System.Collections.Generic;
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

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

namespace Base_Defender.Screens
{
    public partial class GameScreen : Screen
    {
        #region Enums

        // This screen has no added enums.

        #endregion

        #region Fields
        
        private SoundEffect soundPlayerExplodes;

        #endregion

        #region Initialize Methods

        public override void Initialize()
        {
            // When the wave screen is due, this screen marks itself finished for NewWaveScreen. It
            // still builds every object below, so Destroy has them to release, but it skips
            // starting a wave.
            if (Data.GlobalData.OnWaveScreen)

                ActivityIsOver(typeof(Base_Defender.Screens.UIScreens.NewWaveScreen).FullName);

            soundPlayerExplodes = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/BarrelExploding", "Sound"); 
            Background();
            InitializeRadar();

            mAlienBullets = new PositionedObjectList<AxisAlignedRectangle>();

            Player = new Base_Defender.Sprites.PlayerShip("Player");
            Drone = new Base_Defender.Sprites.PlayerDrone();

            Base = new Base_Defender.Sprites.PlayerBase("Bases");

            Attacker = new Base_Defender.Sprites.AttackerShip("Attacker");
            Fighter = new Sprites.FighterShip();
            Raptor = new Base_Defender.Sprites.RaptorShip();
            Bomber = new Sprites.BomberShip();
            Carrier = new Sprites.CarrierShip();
            Seaker = new Sprites.SeakerShip();
            Falken = new Sprites.FalkenShip();

            Explosions = new Base_Defender.Sprites.Explosion("Explosions");

            InitializeOverlay();

            // ScaleX is the rectangle's half-width, so the world spans -WorldWidth to +WorldWidth.
            // KeepCameraOnView and the status text use this range.
            rectangle.ScaleX = Data.GlobalData.WorldWidth;
            rectangle.ScaleY = Data.GlobalData.WorldHight;

            string ShowView;

            ShowView = "ViewPortCamera";

            // The loop below touches Cameras[0] and Cameras[1]; KeepCameraOnView moves Cameras[1]
            // to show the far side of the world.
            FlatRedBall.Camera newCamera = new FlatRedBall.Camera(ShowView);
            SpriteManager.Cameras.Add(newCamera);

            for (int I = 0; I < 2; I++) SpriteManager.Cameras[I].UsePixelCoordinates(false);

            if (!Data.GlobalData.OnWaveScreen)
            {
                NewText();
                StartWave();

                // The player gets one update before the first frame, and AutoSave then writes the
                // current GameData.
                Player.Activity();
                AutoSave();
            }

            base.Initialize();
        }
        #endregion

        #region Activity Methods

		public override void Activity(bool firstTimeCalled)
        {
            // Cameras[1] is parked one full world width right of centre every frame; with
            // WorldWidth 400 that is X = 800, outside the world. KeepCameraOnView moves it back
            // only near an edge.
            SpriteManager.Cameras[1].X = rectangle.ScaleX * 2;

            GameTestKeys();

            Base.Activity();

            if (!bPlayerDead) Player.Activity();

            if (Data.GlobalData.PlayerHasDrone)
            {
                Drone.Activity(Player.XVelocity, Player.YVelocity);

                DroneTargetCollisions();
                DroneShootCollisions();
            }

            // Enemies stay frozen until fStartTimer, two seconds after the screen's fields were
            // created or after the N key.
            if (TimeManager.CurrentTime > fStartTimer)
                EnemyActivity();

            UpdateText();
            // KeepCameraOnView reads GlobalData.PlayerX, which still holds last frame's value
            // because it is updated further down.
            KeepCameraOnView();

            SpriteManager.Camera.X = Data.GlobalData.CameraX;

            Radar(SpriteManager.Camera.X);
            Overlay(SpriteManager.Camera.X);

            Data.GlobalData.PlayerX = Player.X;
            Data.GlobalData.PlayerY = Player.Y;
            PlayerSmartBomb();

            Explosions.Activity();

            // fTimer stays 0 until PlayerHit sets it, so bPlayerDead is also tested to keep this
            // from firing early.
            if (TimeManager.CurrentTime > fTimer && bPlayerDead)
                ActivityIsOver(typeof(Base_Defender.Screens.UIScreens.GameOverScreen).FullName);

            base.Activity(firstTimeCalled);
        }

		public override void Destroy()
        {
            // Aliens go first. The drone is destroyed only when PlayerHasDrone is set, the same
            // test used when creating it.
            DistroyEnemyClasses();

            Base.Destroy();
            Player.Destroy();

            if (Data.GlobalData.PlayerHasDrone) Drone.Destroy();

            Explosions.Destroy();

            TextManager.RemoveText(text);

            SpriteManager.Camera.RemoveSelfFromListsBelongingTo();

            ShapeManager.Remove(rectangle);

            while (mAlienBullets.Count != 0) mAlienBullets.Last.RemoveSelfFromListsBelongingTo();

            base.Destroy();
        }

        #endregion

        #region Visual/Design Methods

        void Background()
        {
            for (int I = 0; I < 5; I++)
            {
                sBackground = SpriteManager.AddSprite(@"Content/Textures/StarfieldBackground", "Background");
                sBackground.PixelSize = 0.5f;
                sBackground.X = I * sBackground.Texture.Width - sBackground.Texture.Width * 2.5f + sBackground.Texture.Width / 2;

                mSprites.Add(sBackground);
            }
        }

        Sprite sOverlay;

        void InitializeOverlay()
        {
            sOverlay = SpriteManager.AddSprite(@"Content/Textures/OverlayScreen", "Overlay");
            sOverlay.PixelSize = 0.5f;

            mSprites.Add(sOverlay);
        }

        /// <summary>
        /// Called each frame with the camera's X, so the overlay follows the view horizontally.
        /// </summary>
        void Overlay(float X)
        {
            sOverlay.X = X;
        }

        Sprite sRadar;

        void InitializeRadar()
        {
            sRadar = SpriteManager.AddSprite(@"Content/Textures/Radar", "Radar");
            sRadar.PixelSize = 0.5f;
            // The radar sits 30 units above the bottom of the view.
            sRadar.Y = -Data.GlobalData.ViewHight / 2 + 30;

            mSprites.Add(sRadar);
        }

        /// <summary>
        /// Called each frame with the camera's X, so the radar follows the view horizontally.
        /// </summary>
        void Radar(float X)
        {
            sRadar.X = X;
        }

        #endregion
    }
}
