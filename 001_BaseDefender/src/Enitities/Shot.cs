/*
 * One pooled enemy projectile. After AddToManagers builds it, TurnShotOn switches it on and it
 * flies on the velocity its owner set. It switches off when its lifetime ends, when it hits the
 * player ship, or when it leaves the world vertically. Switched-off shots keep their sprite and
 * collision box and are reused by the owner's pool; Destroy removes them from the managers for
 * good.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics;

namespace Base_Defender.Enitities
{
    class Shot : PositionedObject
    {
        /// <summary>
        /// Absolute TimeManager time at which the shot expires.
        /// </summary>
        float fTimer;

        public Sprite spriteMain { get; set; }

        public bool ShotOn { get; private set; }
        public Layer LayerIsOn { get; set; }

        public Texture2D SpriteTexture { get; set; }
        public int Damage { get; set; }
        public float SecondsToLast { get; set; }
        public AxisAlignedRectangle Collision { get; private set; }

        public Shot()
        {
            SpriteManager.AddPositionedObject(this);
            ShotOn = false;
            // Default damage; BaseEnemy.CreateShot replaces it only when ShotDamage is nonzero.
            Damage = 1;
        }

        public void TurnShotOn()
        {
            // Needs AddToManagers first, since it shows spriteMain. SecondsToLast should also be
            // set, or the shot expires at about the next check.
            fTimer = (float)TimeManager.CurrentTime + SecondsToLast;
            ShotOn = true;
            spriteMain.Visible = true;           
        }

        public void ShotUsed()
        {
            // ShotOn false marks the shot idle, so the owner's pool can reuse it.
            ShotOn = false;
            spriteMain.Visible = false;
            XVelocity = 0;
            YVelocity = 0;
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            spriteMain = SpriteManager.AddSprite(SpriteTexture);
            spriteMain.PixelSize = .5f;
            spriteMain.AttachTo(this, false);
            spriteMain.Visible = false;

            Collision = ShapeManager.AddAxisAlignedRectangle();
            Collision.AttachTo(this, false);
            // Half the texture's width and height, which matches the sprite scale that PixelSize
            // 0.5 gives.
            Collision.ScaleX = spriteMain.Texture.Width * .5f;
            Collision.ScaleY = spriteMain.Texture.Height * .5f;
            Collision.Visible = false;
        }

        #region Necessary for Each Shot Class
        public virtual void Activity()
        {
            if (spriteMain != null)
            {
                // Edge wrapping runs even for idle shots; hit and lifetime checks run only while
                // the shot is on.
                EdgeCheck();

                if (ShotOn)
                {
                    CheckHitPlayer();
                    ShotTimer();
                }
            }
        }

        public void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);

            if (spriteMain != null)
            {
                SpriteManager.RemoveSprite(spriteMain);
            }

            if (Collision != null)
            {
                ShapeManager.Remove(Collision);
            }
            else
            {
                System.Console.WriteLine(this + "rCollision is null");
            }
        }

        void ShotTimer()
        {
            if (TimeManager.CurrentTime > fTimer)
            {
                ShotUsed();
            }
        }

        void CheckHitPlayer()
        {
            // A hit damages the player, shows an explosion at the shot and frees the shot at once,
            // so it cannot hit twice.
            if (Collision.CollideAgainst(Base_Defender.Screens.GameScreen.PlayerShip.Collision))
            {
                Base_Defender.Screens.GameScreen.PlayerShip.Hit(Damage);
                Base_Defender.Screens.GameScreen.ExplosionManager.SetExplosion(X, Y, XVelocity, YVelocity);
                ShotUsed();
            }
        }

        void EdgeCheck()
        {
            if (Y < -Data.Global.GameData.WorldHeight + spriteMain.Texture.Height || Y > Data.Global.GameData.WorldHeight - spriteMain.Texture.Height)   // ships are playing with one sprite from edge, the other sprites need this
            {
                ShotUsed();
            }
            // Horizontally the shot wraps with a half-width margin, while vertically it ends
            // within one texture height of the world edge.
            if (X > Data.Global.GameData.WorldWidth - spriteMain.Texture.Width * .5f) // Passed Right Edge
            {
                X = -Data.Global.GameData.WorldWidth + spriteMain.Texture.Width * .5f;
            }
            if (X < -Data.Global.GameData.WorldWidth + spriteMain.Texture.Width * .5f) // Passed Left Edge
            {
                X = Data.Global.GameData.WorldWidth - spriteMain.Texture.Width * .5f;
            }
        }
        #endregion
    }
}
