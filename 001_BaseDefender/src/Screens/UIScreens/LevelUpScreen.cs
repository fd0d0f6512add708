/*
 * Shows a level-up screen with a title sprite, a status line built from GlobalData (wave, shield,
 * armor, super bombs, experience, credits) and text about earned skill points. Initialize loads
 * the sprite and fills all the text. Activity then polls the keyboard every frame, and Enter
 * finishes the screen with GameScreen as the next screen. Destroy removes the seven text objects
 * and the sprite.
 */
using FlatRedBall.Graphics;
using FlatRedBall;
using FlatRedBall.Input;
using Base_Defender.Data;

namespace Base_Defender.Screens.UIScreens
{
    public class LevelUpScreen : Screen
    {
        #region Variables
        FlatRedBall.Sprite sTitle;
        /// <summary>
        /// Each text object is added to TextManager with empty text when the screen object is
        /// built, so it exists before Initialize positions it.
        /// </summary>
        Text text1 = TextManager.AddText("");
        Text text2 = TextManager.AddText("");
        Text text3 = TextManager.AddText("");

        //Titles
        Text text4 = TextManager.AddText("");
        Text text5 = TextManager.AddText("");

        //Selections
        Text text6 = TextManager.AddText("");
        Text text7 = TextManager.AddText("");
        #endregion

        public LevelUpScreen() : base("LevelUpScreen") { }

        /// <summary>
        /// Setting IsActivityFinished together with NextScreen hands control to the base Screen,
        /// which moves on to the screen named by its full type name.
        /// </summary>
        private void ActivityIsOver(string NextScreen)
        {
            IsActivityFinished = true;
            this.NextScreen = NextScreen;
        }
        private void StartGame()
        {
            ActivityIsOver(typeof(GameScreen).FullName);
        }

        private void ShowNewScore()
        {
            // The camera is reset to X = 0 so the fixed negative X offsets below place the text at
            // the same spot every time.
            SpriteManager.Camera.X = 0;
            text1.Y = -120;
            text2.Y = -150;
            text3.Y = -180;
            text1.X = -300;
            text2.X = -300;
            text3.X = -300;
            text1.DisplayText = "";
            text2.DisplayText = "";
            // GameWave is shown plus one, so a stored wave of 0 reads "Wave: 1".
            text3.DisplayText = "Wave: " + (GlobalData.GameWave + 1).ToString() + " Shield: " + GlobalData.PlayerShield + "% Armor: " + GlobalData.PlayerArmor + " Super Bombs: " + GlobalData.PlayerSmartBombs
                + " Experience Points: " + GlobalData.PlayerExpPoints +" Credits: " + GlobalData.PlayerCredits;
        }

        private void ShowLevelOptions()
        {
            text4.X = -210;
            text4.Y = -400;
            text5.Y = -310;
            text5.X = -300;
            text6.Y = -410;
            text6.X = -300;
            text7.Y = -510;
            text7.X = -300;

            text4.DisplayText = "You have leveled up. You have earned " + GlobalData.PlayerSkillPoints + " Skill Points.";
            string s = "";

            // s stays empty unless exactly one skill point was earned, so with 2 points the line
            // reads "You can buy " with nothing after it.
            if(GlobalData.PlayerSkillPoints ==1)
            {
                 s = "(1) Faster Shooting";
            }
            text5.DisplayText = "You can buy " + s;
            text6.DisplayText = ("Hit number by item to purchase.");
            text7.DisplayText = "Hit 'Enter' to continue or 'Esc' to exit.";
        }

        #region GetKeyInput()
        private void GetKeyInput()
        {
            // KeyPushed is true only on the frame the key goes down, so holding Enter calls
            // StartGame once.
            if (InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Enter))
            {
                StartGame();
            }
        }
        #endregion

        public override void Initialize()
        {
            sTitle = SpriteManager.AddSprite(@"Content/Textures/TitleScreen", "Title");
            sTitle.PixelSize = .5f;
            ShowNewScore();
            ShowLevelOptions();
            // Sprite, score and level option text are set up before the base Initialize runs.
            base.Initialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            GetKeyInput();

            base.Activity(firstTimeCalled);
        }
        public override void Destroy() 
        {
            TextManager.RemoveText(text1);
            TextManager.RemoveText(text2);
            TextManager.RemoveText(text3);
            TextManager.RemoveText(text4);
            TextManager.RemoveText(text5);
            TextManager.RemoveText(text6);
            TextManager.RemoveText(text7);
            SpriteManager.RemoveSprite(sTitle);
            base.Destroy();
        }

    }



}
