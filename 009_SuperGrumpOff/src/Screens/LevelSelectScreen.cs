/*
 * Holds the screen's content and object fields and its custom behaviour. Once the screen is
 * registered, CustomInitialize hands the shared level data to the selector, sets the background
 * colour, starts the music and shows the assembly version. Each frame, CustomActivity polls every
 * gamepad: Start records the level choice and the joined players in GameData and moves to
 * GameScreen, and Back exits the game.
 */
using FlatRedBall;
using KinematicCharacter.TileCollision;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using KinematicCharacter;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SuperGrumpOff.Entities;
using SuperGrumpOff.Screens;
using System;

namespace SuperGrumpOff.Screens
{
    public partial class LevelSelectScreen : FlatRedBall.Screens.Screen
    {
        protected static Song steamrolled;
        protected static AnimationChainList MainScreen;
        /// <summary>
        /// Static, so the music-failure toast appears at most once per process, however many times
        /// the screen is created.
        /// </summary>
        private static bool HasErrorBeenShown = false;
        /// <summary>
        /// Set by LoadStaticContent after a global load; any later non-global load then throws.
        /// </summary>
        private static bool HasBeenLoadedWithGlobalContentManager = false;
        FlatRedBall.Sprite GameLogo;
        SuperGrumpOff.Entities.LevelSelectionEntity LevelSelectionEntityInstance;
        FlatRedBall.Camera CameraInstance;
        FlatRedBall.Math.PositionedObjectList<SuperGrumpOff.Entities.JoinGameUi> JoinGameUiList;
        SuperGrumpOff.Entities.JoinGameUi Player1;
        SuperGrumpOff.Entities.JoinGameUi Player2;
        SuperGrumpOff.Entities.JoinGameUi Player3;
        SuperGrumpOff.Entities.JoinGameUi Player4;
        FlatRedBall.Sprite Sky;
        FlatRedBall.Sprite Sun;
        FlatRedBall.Sprite Cloud;
        FlatRedBall.Sprite Cloud2;
        SuperGrumpOff.Entities.TextObject GameVersionText;
        SuperGrumpOff.Entities.ButtonLegend AButtonDescrip;
        SuperGrumpOff.Entities.ButtonLegend BButtonDescrip;
        SuperGrumpOff.Entities.ButtonLegend StartButtonDescrip;
        SuperGrumpOff.Entities.ButtonLegend ExitButtonDescrip;
        SuperGrumpOff.Entities.ToastMessage ToastMessageInstance;
        /// <summary>
        /// CustomInitialize reads this flag to call ForceShowPlayer on every slot.
        /// </summary>
        public bool ForceShowPlayersAsJoined = false;
        private void CustomInitialize()
        {

            // The selector starts from GameData's level info, and OnStartPushed writes it back so
            // the selection carries into GameScreen.
            LevelSelectionEntityInstance.LevelInfo = GameData.AvailableLevelInfo;

            CameraInstance.BackgroundColor = new Color(0, 137, 251);

            if (ForceShowPlayersAsJoined)
            {
                foreach (var player in JoinGameUiList)
                {
                    player.ForceShowPlayer();
                }
            }

            InitializeAudio();

            SetVersionInfo();
        }

        private void InitializeAudio()
        {
            try
            {
                // The last argument tells the AudioManager whether the song is global content,
                // judged by comparing the content manager name with "Global".
                FlatRedBall.Audio.AudioManager.PlaySong(steamrolled, false, this.ContentManagerName == "Global");

            }
            catch(Exception e)
            {
                // Any exception is swallowed so the screen runs without music, and the toast is
                // shown only the first time.
                if(!HasErrorBeenShown)
                {
                    ToastMessageInstance.Show(("On no, there was a problem playing music." + "\n" + "" + "\n" + "Install Windows Media Player."));
                    HasErrorBeenShown = true;
                }
            }
        }

        private void CustomActivity(bool firstTimeCalled)
        {

            CheckForStartRound();
            CheckForExitGame();

        }

        private void CheckForExitGame()
        {
            foreach(var gamepad in InputManager.Xbox360GamePads)
            {
                // Back on any gamepad ends the whole game, not just this screen.
                if(gamepad.ButtonPushed(Xbox360GamePad.Button.Back))
                {
                    FlatRedBallServices.Game.Exit();
                }
            }
        }

        private void CheckForStartRound()
        {
            foreach(var gamepad in InputManager.Xbox360GamePads)
            {
                if(gamepad.ButtonPushed(Xbox360GamePad.Button.Start))
                {
                    // Start on any gamepad begins the round with the current slot states.
                    OnStartPushed();
                }
            }
        }

        private void CustomDestroy()
        {


        }

        private void SetVersionInfo()
        {
            // Replaces the text set in AddToManagersBottomUp with "v" plus the executing
            // assembly's four-part version.
            GameVersionText.Text = "v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        void OnLevelSelectionEntityInstanceUpPushed(object sender, EventArgs e)
        {
        }

        void OnLevelSelectionEntityInstanceDownPushed(object sender, EventArgs e)
        {
        }

        private void OnStartPushed()
        {
            GameData.AvailableLevelInfo = LevelSelectionEntityInstance.LevelInfo;
            // Assumes JoinGameUiList and Xbox360GamePads each have at least GameData.Joined.Length
            // entries. A slot counts only if its UI is Joined and pad i is connected, so Player1
            // Joined with pad 0 unplugged gives Joined[0] = false.
            for(int i = 0; i < GameData.Joined.Length; i ++)
            {
                GameData.Joined[i] = ((JoinGameUiList[i].CurrentConnectedAndJoinedState == JoinGameUi.ConnectedAndJoined.Joined) && InputManager.Xbox360GamePads[i].IsConnected);
            }
            MoveToScreen(typeof(GameScreen));
        }

        private void OnInitializeEvent(object sender, EventArgs e)
        {

        }
    }
}
