/*
 * Creates FlatRedBall sprites through SpriteManager, each given the shared GameConstant.PixelSize.
 * A sprite is placed at an explicit position, at a spot worked out from the client size, or built
 * as an animated item orb. ItemFactory picks an orb builder by item type. Each builder assembles a
 * chain named "default" with 0.1 s frames loaded under "Global", selects that chain, and names the
 * sprite after the item type. Types other than Life and Energy return null, so callers must check
 * the result.
 */
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FRBCytelor.DataTypes;

namespace FRBCytelor.Sprites
{
    public class SpriteHelper
    {
        public static Sprite SpriteFactory(string image, float x, float y, bool flip)
        {
            Sprite sprite = SpriteManager.AddSprite(image);
            sprite.PixelSize = GameConstant.PixelSize;
            sprite.X = x;
            sprite.Y = y;
            sprite.FlipHorizontal = flip;
            return sprite;
        }

        public static Sprite SpriteFactory(string image, bool flip)
        {
            Sprite sprite = SpriteManager.AddSprite(image);
            sprite.PixelSize = GameConstant.PixelSize;
            // The ScaleX terms cancel, leaving ClientWidth / 2 (likewise ClientHeight / 2 for Y);
            // for example, a width of 800 gives X = 400.
            sprite.X = sprite.ScaleX + (FlatRedBallServices.ClientWidth / 2 - sprite.ScaleX);
            sprite.Y = sprite.ScaleY + (FlatRedBallServices.ClientHeight / 2 - sprite.ScaleY);
            sprite.FlipHorizontal = flip;
            return sprite;
        }

        public static Sprite SpriteFactory(string image, bool flip, float offsetX, float offsetY)
        {
            Sprite sprite = SpriteManager.AddSprite(image);
            sprite.PixelSize = GameConstant.PixelSize;
            // This uses the same base as the two-argument overload, plus the offset: a width of
            // 800 with offsetX -50 gives X = 350.
            sprite.X = sprite.ScaleX + (FlatRedBallServices.ClientWidth / 2 - sprite.ScaleX) + offsetX;
            sprite.Y = sprite.ScaleY + (FlatRedBallServices.ClientHeight / 2 - sprite.ScaleY) + offsetY;
            sprite.FlipHorizontal = flip;
            return sprite;
        }

        public static Sprite ItemFactory(Enumerator.ItemType itemType, float x, float y, bool flip)
        {
            switch (itemType)
            {
                case Enumerator.ItemType.Life:
                    return GreenItem(x, y, flip);
                case Enumerator.ItemType.Energy:
                    return WhiteItem(x, y, flip);
                default:
                    // Any item type without a case here yields null rather than a sprite.
                    return null;
            }
        }

        private static Sprite GreenItem(float x, float y, bool flip)
        {
            float time = .1f;

            var animChain = new AnimationChain();
            animChain.Name = "default";
            // Six frames at 0.1 s each make a 0.6 s cycle; "Global" names the content manager the
            // textures are loaded into.
            animChain.Add(new AnimationFrame("Content/Image/Item/GreenOrb/HP-orb00", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/GreenOrb/HP-orb01", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/GreenOrb/HP-orb02", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/GreenOrb/HP-orb03", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/GreenOrb/HP-orb04", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/GreenOrb/HP-orb05", time, "Global"));

            Sprite sprite = SpriteManager.AddSprite(animChain);
            // This matches the chain Name set above, selecting it as the sprite's current
            // animation.
            sprite.CurrentChainName = "default";
            // The sprite's Name becomes the enum text "Life".
            sprite.Name = Enumerator.ItemType.Life.ToString();
            sprite.PixelSize = GameConstant.PixelSize;
            sprite.X = x;
            sprite.Y = y;
            sprite.FlipHorizontal = flip;
            return sprite;
        }

        private static Sprite WhiteItem(float x, float y, bool flip)
        {
            float time = .1f;

            var animChain = new AnimationChain();
            animChain.Name = "default";
            // Five frames at 0.1 s each make a 0.5 s cycle.
            animChain.Add(new AnimationFrame("Content/Image/Item/WhiteOrb/Energy-orb00", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/WhiteOrb/Energy-orb01", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/WhiteOrb/Energy-orb02", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/WhiteOrb/Energy-orb03", time, "Global"));
            animChain.Add(new AnimationFrame("Content/Image/Item/WhiteOrb/Energy-orb04", time, "Global"));

            Sprite sprite = SpriteManager.AddSprite(animChain);
            sprite.CurrentChainName = "default";
            // The sprite's Name becomes the enum text "Energy".
            sprite.Name = Enumerator.ItemType.Energy.ToString();
            sprite.PixelSize = GameConstant.PixelSize;
            sprite.X = x;
            sprite.Y = y;
            sprite.FlipHorizontal = flip;
            return sprite;
        }
    }
}
