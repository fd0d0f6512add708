/*
 * Constructs the screen under the name GameScreen and supplies helpers used by the other partial
 * files. ActivityIsOver marks the screen finished and names the next screen. AutoSave writes a
 * fresh GameData to AutoSave.xml. The text methods place the status line near the camera and
 * refresh it.
 */
#region Using Statements
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.IO;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Utilities;
using FlatRedBall.Gui;
using FlatRedBall.Screens;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
#endregion

namespace Base_Defender.Screens
{
    public partial class GameScreen : Screen
    {
        #region Constructor

        public GameScreen()
            : base("GameScreen")
        {
        }

        #endregion

        #region Public/Internal Methods

        
        void ActivityIsOver(string NextScreen)
        {
            IsActivityFinished = true;
            this.NextScreen = NextScreen;
        }

        void AutoSave()
        {
            Data.GameData GameData = new Data.GameData();
            FileManager.XmlSerialize(GameData, @"AutoSave.xml");
        }

        #endregion

        #region Text Methods

        void NewText()
        {
            // With WorldWidth 400 the offset is 10 - 100, so the text starts 90 units left of the
            // camera centre.
            text.X = 10 + Data.GlobalData.CameraX - rectangle.ScaleX / 4;
            // The text is placed 30 units below the camera's top edge at depth 0.
            text.Y = SpriteManager.Camera.RelativeYEdgeAt(0) - 30;
        }

        void UpdateText()
        {
            // GameWave is shown plus one, so wave 0 reads as "Wave: 1".
            text.DisplayText = "Wave: " + (Data.GlobalData.GameWave + 1) +
                " Shield: " + Data.GlobalData.PlayerShield +
                "% Armor: " + Data.GlobalData.PlayerArmor +
                " Super Bombs: " + Data.GlobalData.PlayerSmartBombs +
                " Experience Points: " + Data.GlobalData.PlayerExpPoints +
                " Credits: " + Data.GlobalData.PlayerCredits;

            text.X = 10 + Data.GlobalData.CameraX - rectangle.ScaleX / 4;
        }

        #endregion
    }
}
