/*
 * A reusable player projectile. Registering it with the managers attaches a sprite and a collision
 * rectangle. ResetBullet puts it in use, and BulletUsed hides it and frees it. While it is in use,
 * Activity frees it when its lifetime ends or it crosses the top or bottom world edge. It wraps
 * across the left and right edges.
 */
#region using


using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math;
using FlatRedBall.Utilities;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using static Base_Defender.Data.Global;

#endregion

namespace Base_Defender.Enitities
{
	public class PlayerShot : PositionedObject
	{

        private AxisAlignedRectangle rCollision;
        private Sprite spriteSprite;
        private float fTimer;
        private bool bInUse;
        /// <summary>
        /// Static, so every shot shares one texture; setting SpriteTexture on any instance changes
        /// it for all. It must be set before AddToManagers builds the sprite.
        /// </summary>
        private static Microsoft.Xna.Framework.Graphics.Texture2D textureSprite;
        private int iDamage = 10;
        private float fTimeToLast;

        public bool InUse
        {
            get { return bInUse; }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D SpriteTexture
        {
            set { textureSprite = value; }
            get { return textureSprite; }
        }

        public float TimeToLast
        {
            get { return fTimeToLast; }
            set { fTimeToLast = value; }
        }

        public int Damage
        {
            set { iDamage = value; }
            get { return iDamage; }
        }

        public AxisAlignedRectangle Collisions
        {
            get { return rCollision; }
        }

        public PlayerShot(bool AddToManager)
        {
            Initialize(AddToManager);
        }

        /// <summary>
        /// With false, the sprite and rectangle stay unset, so AddToManagers must run before
        /// ResetBullet, Activity or Destroy.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }
        public virtual void AddToManagers(Layer layerToAddTo)
        {
            SpriteManager.AddPositionedObject(this);
            spriteSprite = SpriteManager.AddSprite(textureSprite);
            spriteSprite.PixelSize = 0.5f;
            spriteSprite.Visible = false;
            spriteSprite.AttachTo(this, false);

            rCollision = ShapeManager.AddAxisAlignedRectangle();
            // The rectangle's half-extents are half the texture size, matching a sprite drawn at
            // PixelSize 0.5.
            rCollision.ScaleX = spriteSprite.Texture.Width * 0.5f;
            rCollision.ScaleY = spriteSprite.Texture.Height * 0.5f;
            rCollision.AttachTo(this, false);
            rCollision.Visible = false;
        }

        public void ResetBullet()
        {
            bInUse = true;
            spriteSprite.Visible = true;
            // The expiry time is absolute; e.g. CurrentTime 12.0 plus TimeToLast 1.5 frees the
            // shot after 13.5.
            fTimer = (float)TimeManager.CurrentTime + fTimeToLast;
        }

        public void BulletUsed()
        {
            bInUse = false;
            spriteSprite.Visible = false;

            // Velocity is cleared but the position is kept, so a freed shot stays where it stopped
            // until it is reused.
            XVelocity = 0;
            YVelocity = 0;
        }

        public void Activity()
        {
            if(InUse)
            {
                EdgeCheck();
                ShotTimer();
            }
        }

        public void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            SpriteManager.RemoveSprite(spriteSprite);
            ShapeManager.Remove(rCollision);
        }

        private void ShotTimer()
        {
            if ((float)TimeManager.CurrentTime > fTimer)
            {
                BulletUsed();
            }
        }

        private void EdgeCheck()
        {
            // Crossing within one texture height of the top or bottom world edge frees the shot.
            if(Y < -GameData.WorldHeight + spriteSprite.Texture.Height ||
                Y > GameData.WorldHeight - spriteSprite.Texture.Height)
                {
                    BulletUsed();
                }
            // Horizontal edges wrap: with WorldWidth 1000 and a texture 8 wide, X past 996 jumps
            // to -996.
            if (X > GameData.WorldWidth - (spriteSprite.Texture.Width * 0.5f))
                X = -GameData.WorldWidth + (spriteSprite.Texture.Width * 0.5f);
            if (X < -GameData.WorldWidth + (spriteSprite.Texture.Width * 0.5f))
                X = GameData.WorldWidth - (spriteSprite.Texture.Width * 0.5f);
        }
    }
}
