/*
 * Shows a title text over a background sprite. Both are created only in AddToManagersBottomUp, so
 * Message, Visible and every method except the constructor need the entity to be added to the
 * managers first. BeginFading starts the background fading out. Activity keeps the text shown
 * until the background's alpha reaches zero.
 */
using FlatRedBall;
using FlatRedBall.Graphics;

namespace MarchToTheMoon.Entities
{
    /// <summary>The level's title over the field at its start; it fades out when told to.</summary>
    public class LevelGreeting : Entity
    {
        Text mText;
        Sprite mBackground;

        public LevelGreeting(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        public string Message { get { return mText.DisplayText; } }
        /// <summary>
        /// The greeting counts as visible as long as any background alpha is left, which includes
        /// while it is fading.
        /// </summary>
        public bool Visible { get { return mBackground.Visible && mBackground.Alpha > 0; } }

        public override void AddToManagersBottomUp(Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            mText = TextManager.AddText("", layerToAddTo);
            mText.AttachTo(this, false);
            mText.HorizontalAlignment = HorizontalAlignment.Center;
            mBackground = SpriteManager.AddSprite(new Sprite());
            mBackground.AttachTo(this, false);
            SpriteManager.AddToLayer(mBackground, layerToAddTo);
        }

        public override void Destroy()
        {
            base.Destroy();
            TextManager.RemoveText(mText);
            SpriteManager.RemoveSprite(mBackground);
        }

        public void MakeVisible()
        {
            mText.Visible = true;
            mBackground.Visible = true;
            mBackground.Alpha = 1;
            // Zeroing the rate stops a fade already under way, so NotFading reports true again.
            mBackground.AlphaRate = 0;
        }

        public void SetMessage(string message)
        {
            mText.DisplayText = message;
        }

        public bool NotFading()
        {
            // This is false both during a fade and after the fade has finished at alpha 0.
            return mBackground.AlphaRate == 0 && mBackground.Alpha > 0;
        }

        public void BeginFading()
        {
            // Starting from alpha 1, a rate of -1 per second empties the background in one second.
            mBackground.AlphaRate = -1;
        }

        public override void Activity()
        {
            // The text has no fade of its own. It stays fully shown until the background's alpha
            // reaches 0, then it is hidden.
            mText.Visible = mBackground.Alpha > 0;
        }
    }
}
