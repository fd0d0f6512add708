using FlatRedBall;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics;

namespace Wizard_Duel.Entities
{
    /// <summary>
    /// What the duel's wizards, shots and summons share: a positioned object the engine moves, with
    /// a sprite and a collision circle attached. Destroy takes all three out of the managers and the
    /// object out of every list that holds it.
    /// </summary>
    public abstract class Entity : PositionedObject
    {
        protected Sprite mSprite;

        public Circle Collision;

        protected Entity(string contentManagerName, string textureFile, float pixelSize, float radius)
        {
            ContentManagerName = contentManagerName;
            SpriteManager.AddPositionedObject(this);

            mSprite = SpriteManager.AddSprite(textureFile, contentManagerName);
            mSprite.PixelSize = pixelSize;
            mSprite.AttachTo(this, false);

            Collision = ShapeManager.AddCircle();
            Collision.Radius = radius;
            Collision.AttachTo(this, false);
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            SpriteManager.RemoveSprite(mSprite);
            ShapeManager.Remove(Collision);
        }
    }
}
