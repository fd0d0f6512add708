/*
 * Shows the title sprite and a version label. After a fixed delay, it flags itself finished with
 * GameScreen as the next screen. Destroy removes both the sprite and the label.
 */
namespace Base_Defender.Screens
{
	public class StartScreen : Screen
	{
		#region Fields

		FlatRedBall.Sprite sTitle;
		FlatRedBall.Graphics.Text text1 = FlatRedBall.Graphics.TextManager.AddText("Version Alpha 1.00");
		/// <summary>
		/// The deadline is taken when the screen object is constructed, four seconds ahead. For
		/// example, if the screen is built at 10.0 s, it advances on the first Activity after 14.0
		/// s.
		/// </summary>
		private float fTimer = (float)FlatRedBall.TimeManager.CurrentTime + 4;

		#endregion

		#region Methods

		/// <summary>
		/// Only records the finish flag and the next screen's full type name; it does not switch
		/// screens itself.
		/// </summary>
		void ActivityIsOver(string NextScreen)
		{
			IsActivityFinished = true;
			this.NextScreen = NextScreen;
		}
		void StartGame()
		{
			ActivityIsOver(typeof(GameScreen).FullName);
		}

        #endregion

		#region Constructors
		public StartScreen()
			: base("StartScreen")
		{
		}
        #endregion

        #region Overridden Methods

        public override void Initialize()
        {
            sTitle = FlatRedBall.SpriteManager.AddSprite("Content/Textures/TitleScreen", "Title");
            sTitle.PixelSize = 0.5f;
            //HUD
            text1.Y = 0;
            text1.X = -60;
            base.Initialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            if (FlatRedBall.TimeManager.CurrentTime > fTimer)
                StartGame();
            
            base.Activity(firstTimeCalled);
        }
        public override void Destroy()
        {
            FlatRedBall.Graphics.TextManager.RemoveText(text1);
            FlatRedBall.SpriteManager.RemoveSprite(sTitle);

            base.Destroy();
        }
        #endregion
    }
}
