/*
 * Plays one-shot explosion animations. SetExplosion plays the blast sound and adds a drifting
 * animated sprite, Activity must run each frame so finished sprites are removed, and Destroy
 * removes whatever is left along with this object.
 */
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using Microsoft.Xna.Framework.Audio;

namespace Base_Defender.Sprites
{
    public class Explosion : PositionedObject
    {
        PositionedObjectList<Sprite> mSprites;
        AnimationChainList Explosions;
        SoundEffect soundExplosion;

        public Explosion(string contentManagerName)
        {
            // Registered with the SpriteManager so the engine manages this object; Destroy undoes
            // this.
            SpriteManager.AddPositionedObject(this);
            mSprites = new PositionedObjectList<Sprite>();
            Explosions = FlatRedBallServices.Load<AnimationChainList>(@"Content/Textures/Animations/Explosion/ExplosionBig", contentManagerName);
            soundExplosion = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/Blast", "Sound");
        }

        public void Activity()
        {
            MonitorAnimation();
        }

        public void SetExplosion(int X, int Y, int XVelocity, int YVelocity)
        {
            soundExplosion.Play();
            Sprite sprite = SpriteManager.AddSprite(Explosions);
            sprite.Y = Y;
            sprite.X = X;
            // Explosions drift slower than the object that blew up: a velocity of 130 becomes 100.
            sprite.XVelocity = XVelocity / 1.3f;
            sprite.YVelocity = YVelocity / 1.3f;
            sprite.PixelSize = .5f;
            sprite.Animate = true;
            mSprites.Add(sprite);
        }

        void MonitorAnimation()
        {
            // Walks from the end so indices stay valid if removing a sprite also shortens
            // mSprites. A sprite is removed once its animation has played through once.
            for (int X = mSprites.Count - 1; X > -1; X--)
                if (mSprites[X].JustCycled) SpriteManager.RemoveSprite(mSprites[X]);
               
        }
        public void Destroy()
        {
            SpriteManager.RemoveSpriteList(mSprites);
            SpriteManager.RemovePositionedObject(this);
        }

    }
}
