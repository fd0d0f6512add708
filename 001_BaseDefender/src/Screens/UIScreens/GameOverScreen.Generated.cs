/*
 * Shows title and game-over sprites, a line of the player's current wave and stats, and key help,
 * then checks input on each Activity. Enter builds LoadData and flags GameScreen as next. N calls
 * GlobalData.NewGame, overwrites AutoSave.xml with a new GameData, and then does the same as
 * Enter. Escape calls Destroy, which removes the sprites and texts.
 */
namespace Base_Defender.Screens.UIScreens
{
    public class GameOverScreen : Screen
    {
        private FlatRedBall.Sprite sTitle;
        private FlatRedBall.Sprite sGameOver;
        /// <summary>
        /// Texts are added to the text manager as soon as the screen object is built, before
        /// Initialize runs; ShowNewScore then positions them.
        /// </summary>
        FlatRedBall.Graphics.Text text1 = FlatRedBall.Graphics.TextManager.AddText("");
        FlatRedBall.Graphics.Text text2 = FlatRedBall.Graphics.TextManager.AddText("");
        FlatRedBall.Graphics.Text text3 = FlatRedBall.Graphics.TextManager.AddText("");
        private float fTimer = (float)FlatRedBall.TimeManager.CurrentTime + 1;
        public GameOverScreen() : base("GameOverScreen")
        {
        }
        void ActivityIsOver(string NextScreen)
        {
            IsActivityFinished = true;
            this.NextScreen = NextScreen;
        }
        /// <summary>
        /// KeyPushed fires only on the frame a key goes down, so holding Enter does not repeat the
        /// action. The checks are independent: Enter and N pressed in the same frame run StartGame,
        /// then ResetGame, which calls StartGame again. Game1.Update also calls Exit on Escape
        /// every frame.
        /// </summary>
        void GetKeyInput()
        {
            if (FlatRedBall.Input.InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Enter))
                StartGame();
            if (FlatRedBall.Input.InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.N))
                ResetGame();
            if (FlatRedBall.Input.InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Escape))
                Destroy();
        }
        void StartGame()
        {
            // Load previous data
            Base_Defender.Data.LoadData Data = new Base_Defender.Data.LoadData();
            ActivityIsOver(typeof(GameScreen).FullName);
        }
        void ResetGame()
        {
            Base_Defender.Data.GlobalData.NewGame();
            // The save is written before StartGame runs, so the LoadData built there is
            // constructed after AutoSave.xml has been replaced.
            Base_Defender.Data.GameData AutoSave = new Base_Defender.Data.GameData();
            FlatRedBall.IO.FileManager.XmlSerialize(AutoSave, "AutoSave.xml");
            StartGame();
        }
        void ShowNewScore() // Move and update text
        {
            // Texts
            FlatRedBall.SpriteManager.Camera.X = 0; // Move cam to origin
            text1.Y = 130;
            text2.Y = -120;
            text3.Y = -150;
            text1.X = -30;
            text2.X = -300;
            text3.X = -300;
            // The stored wave is shown plus one, so a GameWave of 0 reads "Wave: 1".
            text2.DisplayText = "Wave: " + (Base_Defender.Data.GlobalData.GameWave + 1) + " Shield: " + Base_Defender.Data.GlobalData.PlayerShield + "% "
                + "Armor: " + Base_Defender.Data.GlobalData.PlayerArmor + " Super Bombs: " + Base_Defender.Data.GlobalData.PlayerSmartBombs + " Experience Points: " + Base_Defender.Data.GlobalData.PlayerExpPoints + " Credits: " + Base_Defender.Data.GlobalData.PlayerCredits;
            text3.DisplayText = "Hit 'Enter' to play again from last saved game, hit 'N' to reset game (This will delete your saved game.). 'Esc' to quit.";
        }
        public override void Initialize()
        {
            sTitle = FlatRedBall.SpriteManager.AddSprite("Content/Textures/TitleScreen", "Title");
            sTitle.PixelSize = 0.5f;
            sGameOver = FlatRedBall.SpriteManager.AddSprite("Content/Textures/GameOver", "Title");
            sGameOver.PixelSize = 0.5f;
            ShowNewScore();
            base.Initialize();
        }
        public override void Activity(bool firstTimeCalled)
        {
            GetKeyInput();
            base.Activity(firstTimeCalled);
        }
        public override void Destroy()
        {
            FlatRedBall.SpriteManager.RemoveSprite(sTitle);
            FlatRedBall.SpriteManager.RemoveSprite(sGameOver);
            FlatRedBall.Graphics.TextManager.RemoveText(text1);
            FlatRedBall.Graphics.TextManager.RemoveText(text2);
            FlatRedBall.Graphics.TextManager.RemoveText(text3);
            base.Destroy();
        }
    }
}
