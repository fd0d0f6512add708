using FlatRedBall;
using FRBCytelor.DataTypes;
using FRBCytelor.Sprites;

namespace FRBCytelor.HUD
{
    /// <summary>
    /// The player's status at the top left of the view: a life bar and an energy bar whose widths
    /// follow Life and Energy (full at 100), and the X and Y ability buttons, shown while the
    /// ability can be paid for. Its sprites go into the list passed in.
    /// </summary>
    public class GameHUD
    {
        const float BarWidth = 100;

        private SpriteList sprites;
        private Sprite frame;
        private Sprite lifeBar;
        private Sprite energyBar;
        private Sprite buttonX;
        private Sprite buttonY;

        public SpriteList Sprites { get { return sprites; } }
        public float Life { get; set; }
        public float Energy { get; set; }

        public GameHUD(SpriteList mSprites)
        {
            sprites = mSprites;
            // 40 under the view's top: the camera stays at y 300 when Options changes the size.
            float top = SpriteManager.Camera.Y + GameConstant.HalfHeight - 40;
            frame = Add("Content/Image/HUD/Status_Frame", top);
            lifeBar = Add("Content/Image/HUD/Life_Bar", top + 10);
            energyBar = Add("Content/Image/HUD/Energy_Bar", top - 10);
            buttonX = Add("Content/Image/HUD/White_Button/White_X", top - 40);
            buttonY = Add("Content/Image/HUD/White_Button/White_Y", top - 40);
            MoveHUD(GameConstant.HudOffset);
        }

        private Sprite Add(string image, float y)
        {
            Sprite sprite = SpriteHelper.SpriteFactory(image, 0, y, false);
            sprites.Add(sprite);
            return sprite;
        }

        public void SetCustomAbility(bool abilityX, bool abilityY)
        {
            buttonX.Visible = abilityX;
            buttonY.Visible = abilityY;
        }

        public void Activity()
        {
            lifeBar.ScaleX = BarWidth / 2 * System.Math.Max(0, Life) / 100;
            energyBar.ScaleX = BarWidth / 2 * System.Math.Max(0, Energy) / 100;
        }

        /// <summary>Places the HUD with its left edge at x.</summary>
        public void MoveHUD(float x)
        {
            frame.X = x;
            lifeBar.X = x - BarWidth / 2 + lifeBar.ScaleX;
            energyBar.X = x - BarWidth / 2 + energyBar.ScaleX;
            buttonX.X = x - 20;
            buttonY.X = x + 20;
        }

        public void Destroy()
        {
            foreach (Sprite sprite in new[] { frame, lifeBar, energyBar, buttonX, buttonY })
                SpriteManager.RemoveSprite(sprite);
        }
    }
}
