/*
 * Scrolls a level's backdrop as two stacked copies of one picture. AddToManagersBottomUp creates
 * both tiles, SetBackground gives them the texture and the march speed, and Activity wraps a tile
 * that passes Y -600 back to the top. SetBackground must come after the entity is added to
 * managers, since the tiles are null until then.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace MarchToTheMoon.Entities
{
    /// <summary>The scenery a level marches through: two copies of the background picture scrolling down at the march speed.</summary>
    public class Background : Entity
    {
        /// <summary>
        /// Stays -1 until SetBackground picks an id.
        /// </summary>
        public int BackgroundID { get; private set; } = -1;
        readonly Sprite[] mTiles = new Sprite[2];

        public Background(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        public override void AddToManagersBottomUp(Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            for (int i = 0; i < mTiles.Length; i++)
            {
                mTiles[i] = SpriteManager.AddSprite(new Sprite());
                mTiles[i].ScaleX = 400;
                mTiles[i].ScaleY = 300;
                // FlatRedBall scales are half sizes, so each tile is 600 tall; stacking them 600
                // apart leaves no gap.
                mTiles[i].Y = 600 * i;
                SpriteManager.AddToLayer(mTiles[i], layerToAddTo);
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            foreach (Sprite tile in mTiles)
            {
                SpriteManager.RemoveSprite(tile);
            }
        }

        /// <summary>Shows background id (content/entities/background/backgroundID.png) and starts the scrolling.</summary>
        public void SetBackground(int id)
        {
            BackgroundID = id;
            Texture2D texture = FlatRedBallServices.Load<Texture2D>("content/entities/background/background" + id + ".png", FlatRedBallServices.GlobalContentManager);
            foreach (Sprite tile in mTiles)
            {
                tile.Texture = texture;
                tile.YVelocity = GlobalData.movementSpeed;
            }
        }

        /// <summary>A tile that scrolled off the bottom goes back on top of the other.</summary>
        public override void Activity()
        {
            foreach (Sprite tile in mTiles)
            {
                // Example: with tiles at 0 and 600 moving down, the first reaches -600 when the
                // second is at 0, then jumps to 600, just above it. The null check covers Activity
                // running before the tiles exist.
                if (tile != null && tile.Y <= -600)
                {
                    tile.Y += 1200;
                }
            }
        }
    }
}
