/*
 * Shows a "Loading..." text in a 40px bitmap font, then passes control to the screen named in the
 * static ScreenToLoad. Initialize builds the text and resets the frame counter; Activity lets one
 * frame pass before finishing, so the text can render first. Callers set ScreenToLoad before this
 * screen starts.
 */
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using FRBCytelor.DataTypes;
using FlatRedBall.Input;

namespace FRBCytelor.Screens.Loading
{
    public class LoadingScreen : Screen
    {
        public static string ScreenToLoad;
        /// <summary>
        /// Static, so it is reset in Initialize each time the screen starts.
        /// </summary>
        static int NumberOfFramesSpendLoading = 0;
        
        public LoadingScreen() : base("LoadingScreen") { }

        public override void Initialize()
        {
            Text loadingText = TextManager.AddText("Loading...");
            loadingText.X = 10;
            // Placed from ScaleY before the Scale change below takes effect.
            loadingText.Y = loadingText.ScaleY * 2 + 10;
            BitmapFont font = new BitmapFont(@"Content\Font\" + Enumerator.FontType.Verdana_40px.ToString(), @"Content\Font\" + Enumerator.FontType.Verdana_40px.ToString() + ".fnt", FlatRedBall.FlatRedBallServices.GlobalContentManager);
            loadingText.Font = font;
            // The enum member's integer value sets both Scale and Spacing.
            loadingText.Scale = loadingText.Spacing = (int)Enumerator.FontType.Verdana_40px;
            mTexts.Add(loadingText);

            NumberOfFramesSpendLoading = 0;
            mTurnOffFixedFrameRateDuringLoading = true;
            base.Initialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            // First call: the counter is 0, so nothing finishes and it becomes 1; second call: 1 >
            // 0, so the screen finishes and moves to ScreenToLoad.
            if (NumberOfFramesSpendLoading > 0) // wait a frame before loading the next screen so that this screen gets a chance to render with some content on it
            {
                IsActivityFinished = true;
                NextScreen = ScreenToLoad;
            }
            NumberOfFramesSpendLoading++;
            base.Activity(firstTimeCalled);
        }

        public override void Destroy()
        {
            base.Destroy();
        }
    }
}
