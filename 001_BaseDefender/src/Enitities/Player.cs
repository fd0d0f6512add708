/*
 * Runs the player's ship: it reads keyboard and first-gamepad input each frame, turns that input
 * into acceleration, facing and firing, and keeps the ship, its shield sprites and its radar dot
 * in step with the camera. Activity is the per-frame entry point. It applies drag, reads input,
 * updates thrust visuals and sound, then moves the camera and handles wrapping at the world edge.
 * When the ship nears an edge, a second set of sprites and collision rectangles draws and collides
 * on the far side. Hit and Experience change the shared PlayerData. Hit ends the game once shields
 * and armor both reach zero.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Localization;
using FlatRedBall.IO;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Utilities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

using Base_Defender.Screens;
using static Base_Defender.Data.Global;

namespace Base_Defender.Enitities
{
    public class Player : PositionedObject
    {
        #region Variable

        /// <summary>
        /// Pool of reusable shots. Shots are looked up by InUse and reused, and the pool only grows
        /// when every shot is busy.
        /// </summary>
        public PositionedObjectList<PlayerShot> Shots;

        //SFX
        static SoundEffect soundFire;
        static SoundEffect soundThrustStart;
        static SoundEffect soundThrustLoop;

        /// <summary>
        /// Set during GetInput whenever a movement input is held, and cleared at the start of each
        /// Activity, so it holds only for the current frame.
        /// </summary>
        bool bShipThrust;
        /// <summary>
        /// True until the first thrusting frame plays the start sound; any frame without thrust
        /// sets it back to true.
        /// </summary>
        bool bThrustStart = true;
        bool bShieldVisable;

        /// <summary>
        /// Time after which the looping thrust sound may begin. It is pushed 0.6 seconds ahead on
        /// every frame without thrust, so the loop starts only after 0.6 seconds of steady thrust.
        /// </summary>
        float fThrustTimer;
        float fThrustLoopTimer;
        float fFireTimer;
        float fShieldVisableTimer;
        /// <summary>
        /// Horizontal offset from the ship's X at which a new shot appears. Its sign and size are
        /// set by the last facing input.
        /// </summary>
        float fShotXAdjust;
        /// <summary>
        /// Shot speed before halving in FireBullet. It stays at 1000 until a facing or thrust input
        /// sets it to plus or minus 2000 plus the current XVelocity.
        /// </summary>
        float fBulletVolocity = 1000.0f;

        //Collision 
        static bool bEdgeOn = false;
        /// <summary>
        /// These static fields are shared by every Player instance, so the getters below return the
        /// same rectangles and flags for all of them.
        /// </summary>
        static bool bBombEdgeOn = false;
        static AxisAlignedRectangle rCollision;
        static AxisAlignedRectangle rCollisionEdge;
        static AxisAlignedRectangle rBombCollision;
        static AxisAlignedRectangle rBombCollisionEdge;

        //World Height and width data
        int iWorldWidth = GameData.WorldWidth;
        int iRadarWidth = GameData.RadarWidth;
        int iWorldHight = GameData.WorldHeight;

        int iViewWidth = GameData.ViewWidth;
        int iViewHight = GameData.ViewHeight;
        int iRadarHight = GameData.RadarHeight;
        
        //Sprite Variables
        static Sprite spriteShip;
        static Sprite spriteShieldOver;
        static Sprite spriteShieldUnder;

        static Sprite spriteEdgeShip;
        static Sprite spriteEdgeShieldOver;
        static Sprite spriteEdgeShieldUnder;

        static Sprite spriteRadar;
        
        //Texture Variables
        static Texture2D textureShip;
        static Texture2D textureShipThrust;
        static Texture2D textureShipUnderShield;
        static Texture2D textureShipOverShield;
        static Texture2D textureShipDot;
        static Texture2D textureShot;

        #endregion

        #region Getter Method 

        public bool EdgeOn
        {
            get { return bEdgeOn; }
        }

        public bool BombEdgeOn
        {
            get { return bBombEdgeOn; }
        }

        public AxisAlignedRectangle Collision
        {
            get { return rCollision; }
        }

        public AxisAlignedRectangle CollisionEdge
        {
            get { return rCollisionEdge; }
        }

        public AxisAlignedRectangle BombCollision
        {
            get { return rBombCollision; }
        }

        public AxisAlignedRectangle BombCollisionEdge
        {
            get { return rBombCollisionEdge; }
        }

        #endregion

        #region Contructor Method

        /// <summary>
        /// The load and create steps must run in this order. Sprites need the textures,
        /// CreateCollisions attaches the edge sprites to rCollisionEdge, and CreateBullets needs
        /// textureShot and the Shots list. ShipThrust(false) sets the idle texture and arms the
        /// thrust timer, and TurnOffEdge hides the far-side copy.
        /// </summary>
        public Player()
        {
            SpriteManager.AddPositionedObject(this);

            LoadShipTextures();
            LoadShipSounds();
            LoadBulletTextures();
            Shots = new PositionedObjectList<PlayerShot>();

            CreateShipSprites();
            CreateCollisions(); 
            CreateBullets();
            ShipThrust(false);
            TurnOffEdge();
        }

        #endregion

        #region Custom Method

        #region Public Methods

        /// <summary>
        /// SlowShip runs first and sets drag acceleration, which GetInput then overwrites on any
        /// axis with input held. rBombCollision is not attached to the ship, so its X is copied by
        /// hand here; rCollisionEdge gets the ship's Y the same way. RadarDot runs before
        /// MoveCameraIfMoving, so it reads the camera position from the previous frame. Shots are
        /// updated last, from the end of the list backwards.
        /// </summary>
        public void Activity()
        {
            SlowShip(); 

            bShipThrust = false;
            GetInput();

            ShipThrust(bShipThrust);
            RadarDot();

            rCollisionEdge.Y = rCollision.Y;
            rBombCollision.X = X;

            ShieldVisableTimer();
            MoveCameraIfMoving();
            CheckEdge();
            
            if (Shots != null)
            {
                for (int i = Shots.Count - 1; i > -1; i--) { Shots[i].Activity(); }
            }

        }

        /// <summary>
        /// Experience is only added while the ship still has both shields and armor, and only for a
        /// positive amount.
        /// </summary>
        public void Experience(int Add)
        {
            if (PlayerData.Shields > 0 && PlayerData.Armor > 0 && Add > 0) { PlayerData.ExpPoints += Add; }
        }

        /// <summary>
        /// Damage comes off shields first, then armor once shields are zero, less the matching
        /// modifier and never less than 1. Example: Damage 5 with ShieldModifier 2 and Shields 10
        /// leaves Shields at 7; Damage 2 with ShieldModifier 3 still costs 1. The shield sprites
        /// show for one second whenever shields were above zero before the hit, even if this hit
        /// empties them.
        /// </summary>
        public void Hit(int Damage)
        {
            if (PlayerData.Shields > 0)
            {
                bShieldVisable = true;

                spriteShieldUnder.Visible = true;
                spriteShieldOver.Visible = true;

                if (bEdgeOn)
                {
                    spriteEdgeShieldUnder.Visible = true;
                    spriteEdgeShieldOver.Visible = true;
                }
                
                //Set shield timer
                fShieldVisableTimer = (float)TimeManager.CurrentTime + 1.0f;
            }
            
            //Ship take hit
            if (PlayerData.Shields == 0) //Armor
            {
                // Armor example: Damage 8 with ArmorModifier 1 gives 7. With Armor 3, Armor drops
                // to 0 instead of going negative.
                if ((Damage - PlayerData.ArmorModifier) <= 0) { Damage = 1; }
                else { Damage = Damage - PlayerData.ArmorModifier; }
                
                if (PlayerData.Armor >= Damage) { PlayerData.Armor -= Damage; }
                else { PlayerData.Armor = 0; }
            }
            else //Shield
            {
                if ((Damage - PlayerData.ShieldModifier) <= 0) { Damage = 1; }
                else { Damage = Damage - PlayerData.ShieldModifier; }
                
                if (PlayerData.Shields >= Damage) { PlayerData.Shields -= Damage; }
                else { PlayerData.Shields = 0; }
            }

            // Checked after the damage is applied, so a hit that empties the last armor while
            // shields are already zero triggers game over on the same call.
            if(PlayerData.Shields == 0 && PlayerData.Armor == 0) { GameScreen.EnemyControl.GameOverMan(); }
        }
        
        /// <summary>
        /// Clears all motion, so the ship stops dead, and resets the muzzle offset to a full ship
        /// width.
        /// </summary>
        public void Reset()
        {
            XAcceleration = 0;
            YAcceleration = 0;
            XVelocity = 0;
            YVelocity = 0;

            fShotXAdjust = textureShip.Width;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Scans from the start for the first shot not in use. If all are in use, CreateBullets
        /// appends a new one and that last index is fired, so the pool grows by one shot at a time.
        /// </summary>
        private void FindBulletToFire()
        {
            int iIndexUse = -1;
            
            for (int i = 0; i < Shots.Count; i++)
            {
                if (Shots[i].InUse == false)
                {
                    iIndexUse = i;
                    break;
                }
            }

            if (iIndexUse == -1)
            {
                CreateBullets();
                FireBullet(Shots.Count - 1);
            }
            else { FireBullet(iIndexUse); }
        }
        
        /// <summary>
        /// Marks the game over with a 10-second timer before removing anything. It then removes
        /// every shot, sprite and collision rectangle this class created, and finally the player
        /// itself from the SpriteManager.
        /// </summary>
        public void Destroy()
        {
            GameScreen.EnemyControl.GameOverTimer = 10.0f;
            GameScreen.EnemyControl.GameOver = true;
            
            if (Shots != null)
            {
                for (int i = Shots.Count - 1; i > -1; i--) { Shots[i].Destroy(); }
            }

            //Sprites
            SpriteManager.RemoveSprite(spriteShip);
            SpriteManager.RemoveSprite(spriteEdgeShip);
            SpriteManager.RemoveSprite(spriteRadar);

            SpriteManager.RemoveSprite(spriteEdgeShieldOver);
            SpriteManager.RemoveSprite(spriteEdgeShieldUnder);
            SpriteManager.RemoveSprite(spriteShieldOver);
            SpriteManager.RemoveSprite(spriteShieldUnder);
            
            //ShapeManager
            ShapeManager.Remove(rCollision);
            ShapeManager.Remove(rCollisionEdge);
            ShapeManager.Remove(rBombCollision);
            ShapeManager.Remove(rBombCollisionEdge);

            //Manager
            SpriteManager.RemovePositionedObject(this);
        } 
        
        private void UsedSmartBomb()
        {
            if (PlayerData.SmartBombs > 0) { PlayerData.SmartBombs -= 1; }
        }
 
        #endregion

        #region Initialization Methods

        #region Shot / Bullet

        /// <summary>
        /// The shot is reset, then placed at the muzzle offset and a quarter of the ship's height
        /// below its center. It inherits 56% of the ship's vertical speed and half of
        /// fBulletVolocity. Example: facing right at XVelocity 300 gives fBulletVolocity 2300, so
        /// the shot moves at 1150.
        /// </summary>
        private void FireBullet(int ThisShot)
        {
            Shots[ThisShot].ResetBullet();
            Shots[ThisShot].X = this.X + fShotXAdjust;
            Shots[ThisShot].Y = this.Y - (textureShip.Height * 0.25f );


            Shots[ThisShot].YVelocity = YVelocity * 0.56f;
            Shots[ThisShot].XVelocity = fBulletVolocity * 0.5f;

            soundFire.Play();
        }

        /// <summary>
        /// Adds one shot to the pool with a lifetime of 0.93 and the shared shot texture. The new
        /// shot is always the last entry, which FindBulletToFire relies on.
        /// </summary>
        private void CreateBullets()
        {
            Shots.Add(new PlayerShot(false));
            int iUse = Shots.Count - 1;

            Shots[iUse].TimeToLast = 0.93f;
            Shots[iUse].SpriteTexture = textureShot;
            Shots[iUse].AddToManagers(null);
        }

        #endregion

        #region Ship Methods

        /// <summary>
        /// Clamps horizontal speed to ±PlayerData.Speed and vertical speed to ±PlayerData.Aggility.
        /// </summary>
        private void ShipMaxSpeed()
        {
            if (XVelocity > PlayerData.Speed) { XVelocity = PlayerData.Speed; }
            if (XVelocity < -PlayerData.Speed) { XVelocity = -PlayerData.Speed; }

            if (YVelocity > PlayerData.Aggility) { YVelocity = PlayerData.Aggility; }
            if (YVelocity < -PlayerData.Aggility) { YVelocity = -PlayerData.Aggility; }
        }

        /// <summary>
        /// The world spans -iWorldWidth to +iWorldWidth. SwitchEdge wraps the ship's X first, then
        /// both edge flags are cleared and set again from the new position. Example with
        /// iWorldWidth 1000: at X 990 with ScaleX 20, the right side reaches 1010, so
        /// rCollisionEdge moves to 990 - 2000 = -1010 and the copy shows at the left edge. The bomb
        /// rectangle follows the same rule with its larger, view-sized half-width.
        /// </summary>
        private void CheckEdge()
        {
            SwitchEdge();

            if (bEdgeOn) { TurnOffEdge(); }
            if (bBombEdgeOn) { TurnOffBombEdge(); }

            if (X + rCollision.ScaleX > (iWorldWidth))
            {
                rCollisionEdge.X = X - (iWorldWidth * 2);
                TurnOnEdge();
            }

            if (X - rCollision.ScaleX < (-iWorldWidth))
            {
                rCollisionEdge.X = X + (iWorldWidth * 2);
                TurnOnEdge();
            }

            if ((X + rBombCollision.ScaleX) > iWorldWidth)
            {
                TurnOnBombEdge();
                rBombCollisionEdge.X = X - (iWorldWidth * 2);
            }

            if ((X - rBombCollision.ScaleX) < -iWorldWidth)
            {
                TurnOnBombEdge();
                rBombCollisionEdge.X = X + (iWorldWidth * 2);
            }
        }

        private void TurnOffEdge()
        {
            spriteEdgeShip.Visible = false;
            spriteEdgeShieldUnder.Visible = false;
            spriteEdgeShieldOver.Visible = false;
            bEdgeOn = false;
        }

        /// <summary>
        /// The edge copy takes the ship's current Y. Its shield sprites show only while the hit
        /// flash is active.
        /// </summary>
        private void TurnOnEdge()
        {
            rCollisionEdge.Y = Y;

            spriteEdgeShip.Visible = true;

            if (bShieldVisable)
            {
                spriteEdgeShieldUnder.Visible = true;
                spriteEdgeShieldOver.Visible = true;
            }

            bEdgeOn = true;
        }

        private void TurnOffBombEdge()
        {
            bBombEdgeOn = false;
        }

        private void TurnOnBombEdge()
        {
            bBombEdgeOn = true;
        }

        /// <summary>
        /// Jumps the ship to the opposite boundary once it passes one. For example, X 1005 with
        /// iWorldWidth 1000 becomes -1000.
        /// </summary>
        private void SwitchEdge()
        {
            if (X > iWorldWidth) { X = -iWorldWidth; }
            if (X < -iWorldWidth) { X = iWorldWidth; }
        }

        #endregion

        #region Loading Methods

        private void LoadBulletTextures()
        {
            textureShot = FlatRedBallServices.Load<Texture2D>("Content/Textures/PlayerBullet");
        }

        private void LoadShipSounds()
        {
            soundFire = FlatRedBallServices.Load<SoundEffect>("Content/Sounds/PlayerShot");
            soundThrustStart = FlatRedBallServices.Load<SoundEffect>("Content/Sounds/ShipThrustStart");
            soundThrustLoop = FlatRedBallServices.Load<SoundEffect>("Content/Sounds/ShipThrustLoop");
        }

        private void LoadShipTextures()
        {
            textureShipUnderShield = FlatRedBallServices.Load<Texture2D>("Content/Textures/PlayerShipUndershield");
            textureShip = FlatRedBallServices.Load<Texture2D>("Content/Textures/PlayerShip");
            textureShipThrust = FlatRedBallServices.Load<Texture2D>("Content/Textures/PlayerShipThrusting");
            textureShipOverShield = FlatRedBallServices.Load<Texture2D>("Content/Textures/PlayerShipOvershield");
            textureShipDot = FlatRedBallServices.Load<Texture2D>("Content/Textures/RadarPlayerDot");
                       
        }

        #endregion

        #region Ship Sprite Method - Player

        /// <summary>
        /// Main and edge sprites share textures. Only the main ship and its two shield sprites are
        /// attached to the player. The edge sprites are attached to rCollisionEdge in
        /// CreateCollisions, and the radar dot is placed by hand in RadarDot. Shield sprites start
        /// hidden and are shown only by Hit.
        /// </summary>
        private void CreateShipSprites()
        {
            spriteShieldUnder = SpriteManager.AddSprite(textureShipUnderShield);
            spriteEdgeShieldUnder = SpriteManager.AddSprite(textureShipUnderShield);

            spriteShip = SpriteManager.AddSprite(textureShip);
            spriteEdgeShip = SpriteManager.AddSprite(textureShip);
            
            spriteShieldOver = SpriteManager.AddSprite(textureShipOverShield);
            spriteEdgeShieldOver = SpriteManager.AddSprite(textureShipOverShield);

            spriteRadar = SpriteManager.AddSprite(textureShipDot);

            //set pixelsize to small
            spriteShieldUnder.PixelSize = 0.5f;
            spriteShieldUnder.Visible = false;

            spriteShip.PixelSize = 0.5f;
            
            spriteShieldOver.PixelSize = 0.5f;
            spriteShieldOver.Visible = false;

            //edge off screen
            spriteEdgeShieldUnder.PixelSize = 0.5f;
            spriteEdgeShieldUnder.Visible = false;

            spriteEdgeShip.PixelSize = 0.5f;
            spriteEdgeShip.Visible = false;

            spriteEdgeShieldOver.PixelSize = 0.5f;
            spriteEdgeShieldOver.Visible = false;

            //radar
            spriteRadar.PixelSize = 0.5f;

            //shield offsets
            spriteShieldOver.X = -1;
            spriteShieldOver.Y = -10;

            spriteShieldUnder.X = -1;
            spriteShieldUnder.Y = -10;

            spriteEdgeShieldOver.X = -1;
            spriteEdgeShieldOver.Y = -10;

            spriteEdgeShieldUnder.X = -1;
            spriteEdgeShieldUnder.Y = -10;

            spriteShieldUnder.AttachTo(this, false);
            spriteShip.AttachTo(this, false);
            spriteShieldOver.AttachTo(this, false);
            
        }

        /// <summary>
        /// At speeds above 2, the dot's X is the previous frame's camera X minus 5% of XVelocity;
        /// otherwise it sits at the ship's X. Example: XVelocity 200 puts it 10 units left of the
        /// camera. Its Y is the ship's Y scaled to a tenth and shifted down by iRadarHight; Y 200
        /// with iRadarHight 250 gives -230.
        /// </summary>
        private void RadarDot()
        {
            if(XVelocity > 2 || XVelocity < -2) { spriteRadar.X = SpriteManager.Camera.X - (XVelocity * 0.5f) * 0.1f; }
            else { spriteRadar.X = X; }
            
            spriteRadar.Y = Y * 0.1f - iRadarHight;
        }

        /// <summary>
        /// The loop sound repeats every 0.466 seconds, but only once the 0.6-second delay since the
        /// last idle frame has passed. The start sound plays once per burst of thrust. The main and
        /// edge ship sprites switch between the thrusting and idle textures every call.
        /// </summary>
        private void ShipThrust(bool Thrust)
        {
            if (TimeManager.CurrentTime > fThrustTimer)
            {
                if(Thrust && TimeManager.CurrentTime > fThrustLoopTimer)
                {
                    soundThrustLoop.Play();  
                    fThrustLoopTimer = (float)TimeManager.CurrentTime + 0.466f;
                }
                
            }
             
            if(Thrust && bThrustStart) 
            {
                bThrustStart = false;
                soundThrustStart.Play();
            }

            if (Thrust == false)
            {
                bThrustStart = true;
                fThrustTimer = (float)TimeManager.CurrentTime + 0.6f;
            }

            if (Thrust)
            {
                spriteShip.Texture = textureShipThrust;
                spriteEdgeShip.Texture = textureShipThrust;
            }
            else
            {
                spriteShip.Texture = textureShip;
                spriteEdgeShip.Texture = textureShip;
            }
        }

        #endregion

        #region Input Method

        /// <summary>
        /// Inputs are checked in a fixed order and later ones overwrite earlier ones within a
        /// frame. Keyboard movement can override gamepad acceleration, facing and muzzle offset.
        /// Firing is rate-limited by fFireTimer, which is set PlayerData.FireTimer seconds ahead
        /// after each shot.
        /// </summary>
        private void GetInput()
        {
            Xbox360GamePad p1Pad = InputManager.Xbox360GamePads[0];
            
            if (InputManager.Keyboard.KeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift) || p1Pad.ButtonDown(Xbox360GamePad.Button.A) )
            {
                if ((float)TimeManager.CurrentTime > fFireTimer)
                {
                    FindBulletToFire();
                    PlayerData.Shots += 1;
                    fFireTimer = (float)TimeManager.CurrentTime + PlayerData.FireTimer;
                }
            }
            
            // The trigger pushes in the direction the ship faces, where RotationY 0 means right.
            // Acceleration shrinks in speed bands. Example: at XVelocity 450 with the trigger
            // fully down, the 400–500 band gives 250. Above 600 no band matches, so SlowShip's
            // drag stays in effect.
            if (p1Pad.RightTrigger.Position > 0.5f)
            {
                if (RotationY == 0)
                {
                    if (XVelocity < 400)
                    {
                        XAcceleration = p1Pad.RightTrigger.Position * 500;
                    }

                    if (XVelocity < 500 && XVelocity > 400)
                    {
                        XAcceleration = p1Pad.RightTrigger.Position * 250;
                    }

                    if (XVelocity < 600 && XVelocity > 500)
                    {
                        XAcceleration = p1Pad.RightTrigger.Position * 10;
                    }
                    
                    fBulletVolocity = 2000 + (int)XVelocity;

                    bShipThrust = true;
                }
                else
                {
                    if (XVelocity > -400)
                    {
                        XAcceleration = p1Pad.RightTrigger.Position * -500;
                    }

                    if (XVelocity > -500 && XVelocity < -400)
                    {
                        XAcceleration = p1Pad.RightTrigger.Position * -250;
                    }

                    if (XVelocity > -600 && XVelocity < -500)
                    {
                        XAcceleration = p1Pad.RightTrigger.Position * -10;
                    }

                    fBulletVolocity = (-2000) + (int)XVelocity;

                    bShipThrust = true;
                }
            }

            // Left-stick facing sets RotationY and flips only the edge ship and radar sprites,
            // because the main sprites turn with the player's rotation. The muzzle offset is a
            // full ship width here, compared with half a width for the keyboard.
            if (p1Pad.LeftStick.Position.X < -0.5f)
            {
                RotationY = MathHelper.Pi;
                spriteEdgeShip.FlipHorizontal = true;
                spriteRadar.FlipHorizontal = true;
                fBulletVolocity = (-2000) + (int)XVelocity;
                fShotXAdjust = textureShip.Width;
            }

            if (p1Pad.LeftStick.Position.X > 0.5f)
            {
                RotationY = 0;
                spriteEdgeShip.FlipHorizontal = false;
                spriteRadar.FlipHorizontal = false;
                fBulletVolocity = 2000 + (int)XVelocity;
                fShotXAdjust = -textureShip.Width;
            }

            // Keyboard acceleration tapers as speed nears PlayerData.Speed. Example with Speed 600
            // and Accel 400: below 400 it is 400, between 400 and 500 it is 200, and between 500
            // and 600 it is 40. ShipMaxSpeed then clamps the result. Facing here comes from
            // flipping the sprites, not from RotationY.
            if (InputManager.Keyboard.KeyDown(Microsoft.Xna.Framework.Input.Keys.Right))
            {
                if (XVelocity < (PlayerData.Speed - 200)) 
                { 
                    XAcceleration = PlayerData.Accel; 
                }

                if (XVelocity < (PlayerData.Speed - 100) && XVelocity > (PlayerData.Speed - 200)) 
                { 
                    XAcceleration = PlayerData.Accel / 2; 
                }

                if (XVelocity < (PlayerData.Speed) && XVelocity > (PlayerData.Speed - 100)) 
                { 
                    XAcceleration = PlayerData.Accel / 10;
                }

                bShipThrust = true;
                fBulletVolocity = 2000 + (int)XVelocity;
                spriteShip.FlipHorizontal = false;
                spriteShieldOver.FlipHorizontal = false;
                spriteShieldUnder.FlipHorizontal = false;
                spriteEdgeShip.FlipHorizontal = false;
                spriteRadar.FlipHorizontal = false;
                fShotXAdjust = textureShip.Width * 0.5f; 

                ShipMaxSpeed();
            }

            if (InputManager.Keyboard.KeyDown(Microsoft.Xna.Framework.Input.Keys.Left))
            {
                if (XVelocity > (-PlayerData.Speed + 200)) 
                { 
                    XAcceleration = -PlayerData.Accel;
                }

                if (XVelocity > (-PlayerData.Speed + 100) && XVelocity < (-PlayerData.Speed + 200)) 
                { 
                    XAcceleration = -PlayerData.Accel / 2; 
                }

                if (XVelocity > (-PlayerData.Speed) && XVelocity < (-PlayerData.Speed + 100)) 
                { 
                    XAcceleration = -PlayerData.Accel/ 10; 
                }
                
                bShipThrust = true;
                fBulletVolocity = (-2000) + (int)XVelocity;
                spriteShip.FlipHorizontal = true;
                spriteShieldOver.FlipHorizontal = true;
                spriteShieldUnder.FlipHorizontal = true;
                spriteEdgeShip.FlipHorizontal = true;
                spriteRadar.FlipHorizontal = true;
                fShotXAdjust = - textureShip.Width * 0.5f;

                ShipMaxSpeed();
            }

            // Upward acceleration applies only while the ship is below the ceiling less its
            // half-height, so holding Up at the top adds no push.
            if (InputManager.Keyboard.KeyDown(Microsoft.Xna.Framework.Input.Keys.Up) || p1Pad.LeftStick.Position.Y > 0.5f)
            {
                if (YVelocity < PlayerData.Aggility && Y < iWorldHight - rCollision.ScaleY) { YAcceleration = PlayerData.AggilityAccel; }
                ShipMaxSpeed();
            }

            if (InputManager.Keyboard.KeyDown(Microsoft.Xna.Framework.Input.Keys.Down) || p1Pad.LeftStick.Position.Y < -0.5f)
            {
                if (YVelocity > -PlayerData.Accel && Y > -iWorldHight + rCollision.ScaleY)
                {
                    YAcceleration = -PlayerData.AggilityAccel;
                }

                ShipMaxSpeed();
            }

            // Only the frame the key or button goes down counts, so one press uses one bomb.
            if (PlayerData.SmartBombs > 0)
            {
                if (InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Space) || p1Pad.ButtonPushed(Xbox360GamePad.Button.Y) )
                {
                    GameScreen.EnemyControl.SmartBombActivated();

                    UsedSmartBomb();
                }
            }
                    
        }

        #endregion

        /// <summary>
        /// Sets a drag opposite to the current motion, a quarter of Accel horizontally and half of
        /// AggilityAccel vertically. Example: Accel 400 gives -100 while moving right. Vertical
        /// speed within ±0.001 snaps to zero. Horizontal speed has no such snap, so a small drift
        /// can flip the drag sign between frames.
        /// </summary>
        private void SlowShip()
        {
            if (XVelocity > 0)
            {
                XAcceleration = -PlayerData.Accel / 4; 
            }
            if (XVelocity < 0)
            {
                XAcceleration = PlayerData.Accel / 4; 
            }

            if (YVelocity > 0)
            {
                YAcceleration = -PlayerData.AggilityAccel / 2;
            }
            if (YVelocity < 0)
            {
                YAcceleration = PlayerData.AggilityAccel/ 2; 
            }

            if (YVelocity < 0.001f && YVelocity > -0.001f) { YVelocity = 0; }
            
            CheckShipHight();
        }

        /// <summary>
        /// Clamps Y so the collision box stays inside ±iWorldHight and stops vertical motion there.
        /// Example: iWorldHight 300 and ScaleY 16 hold Y at or below 284.
        /// </summary>
        private void CheckShipHight()
        {
            if (Y > iWorldHight - rCollision.ScaleY)
            {
                Y = iWorldHight - rCollision.ScaleY;
                YVelocity = 0;
            }

            if (Y < -iWorldHight + rCollision.ScaleY)
            {
                Y = -iWorldHight + rCollision.ScaleY;
                YVelocity = 0;
            }
        }

        #region Collision Methods

        /// <summary>
        /// ScaleX and ScaleY are half-extents, so the ship box matches the ship texture, and the
        /// bomb box covers one full view around the player. The width and height are halved in
        /// integer math before being stored. Only rCollision is attached to the player; the other
        /// rectangles are positioned each frame in Activity and CheckEdge. The edge sprites ride on
        /// rCollisionEdge, so moving that rectangle moves the far-side copy.
        /// </summary>
        private void CreateCollisions()
        {
            rCollision = ShapeManager.AddAxisAlignedRectangle();
            rCollisionEdge = ShapeManager.AddAxisAlignedRectangle();
            rBombCollision = ShapeManager.AddAxisAlignedRectangle();
            rBombCollisionEdge = ShapeManager.AddAxisAlignedRectangle();

            rCollision.ScaleX = textureShip.Width / 2;
            rCollision.ScaleY = textureShip.Height / 2;
            rCollisionEdge.ScaleX = rCollision.ScaleX;
            rCollisionEdge.ScaleY = rCollision.ScaleY;
            rBombCollision.ScaleX = (iViewWidth) / 2;
            rBombCollision.ScaleY = (iViewHight) / 2;
            rBombCollisionEdge.ScaleX = rBombCollision.ScaleX;
            rBombCollisionEdge.ScaleY = rBombCollision.ScaleY;

            rCollision.Visible = false;
            rCollisionEdge.Visible = false;
            rBombCollision.Visible = false;
            rBombCollisionEdge.Visible = false;

            rCollision.AttachTo(this, false);
            spriteEdgeShip.AttachTo(rCollisionEdge, false);
            spriteEdgeShieldUnder.AttachTo(rCollisionEdge, false);
            spriteEdgeShieldOver.AttachTo(rCollisionEdge, false);
        }

        #endregion

        /// <summary>
        /// Hides all four shield sprites once the one-second window set by Hit has passed. The
        /// bShieldVisable check keeps this from running again on later frames.
        /// </summary>
        private void ShieldVisableTimer()
        {
            if (TimeManager.CurrentTime > fShieldVisableTimer && bShieldVisable)
            {
                bShieldVisable = false;
                spriteShieldUnder.Visible = false;
                spriteEdgeShieldUnder.Visible = false;
                spriteShieldOver.Visible = false;
                spriteEdgeShieldOver.Visible = false;
            }
        }

        /// <summary>
        /// The camera leads the ship by half its horizontal speed. Example: XVelocity 300 puts the
        /// camera 150 units ahead. Below a speed of 3 it centers exactly on the ship.
        /// </summary>
        private void MoveCameraIfMoving()
        {
            if (XVelocity > 3 || XVelocity < -3)
            {
                SpriteManager.Camera.X = X + (XVelocity * 0.5f);
            }
            else
            {
                SpriteManager.Camera.X = X;
            }
      
        }

        #endregion

        #endregion
    }
}
