/*
 * Shows a single sprite from a loaded scene by fading it in, holding it and fading it out, then
 * marks the screen finished so the screen system can move on to FRBSplashScreen. Initialize loads
 * the scene, finds the sprite, zeroes its alpha and adds the scene to the managers, which then
 * runs CustomInitialize to save and replace the camera setup, background colour and target frame
 * time. Each Activity call runs CustomActivity, which starts async loading of the next screen on
 * the first call, loads audio and static entity content once the logo is showing, and steps a
 * four-stage logic state machine. Fades work by setting the sprite's AlphaRate and scheduling an
 * instruction that stops it and records the new VariableState. Destroy removes the scene and then
 * restores the saved camera and frame time.
 */
#region Using Statements

using System;
using System.Diagnostics;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Utilities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using MarchToTheMoon.Entities;
using MarchToTheMoon;

#endregion

namespace MarchToTheMoon.Screens
{
	/// <summary>
	/// Screen used to display SYSALIN's logo.	
	/// </summary>
	/// <remarks>
	/// This screen is normally displayed first out of all of the game's screen when starting the game
	/// and will automatically move to the frbsplashscreen.
	/// </remarks>
	public class CGSplashScreen : Screen
	{
		#region Fields
		/// <summary>
		/// Set from TimeManager.CurrentTime on entering Showing; the Showing case measures the 1.8
		/// second hold from it.
		/// </summary>
		double mLastStateChange; // When a state changed last (used to know when to fade out).
        /// <summary>
        /// Drives LogicStateActivity and is separate from CurrentState, which tracks only the
        /// sprite's visibility.
        /// </summary>
        LogicState mCurrentLogicState;

        /// <summary>
        /// These three snapshots are taken in CustomInitialize and written back in CustomDestroy.
        /// </summary>
        Color mOldBackgroundColor;
        FlatRedBall.Content.Scene.CameraSave mOldCameraSetup;
        TimeSpan mOldTimeSpan;

        /// <summary>
        /// Guards the content loading in CustomActivity so it runs only once, on the first call
        /// made while in Showing.
        /// </summary>
        bool loadedCrap;

        private FlatRedBall.Scene SceneFile;
        private FlatRedBall.Sprite SpriteObject;
        
        #endregion

        public void CustomInitialize()
        {
            mCurrentLogicState = LogicState.Uninitialized;
            // Must be set here, before the first CustomActivity call passes NextScreen to
            // StartAsyncLoad.
            NextScreen = typeof(FRBSplashScreen).FullName;

            // Captured before UsePixelCoordinates changes the camera, so CustomDestroy can put it
            // back.
            mOldCameraSetup = FlatRedBall.Content.Scene.CameraSave.FromCamera(SpriteManager.Camera);
            mOldBackgroundColor = SpriteManager.Camera.BackgroundColor;

            SpriteManager.Camera.UsePixelCoordinates();
            SpriteManager.Camera.BackgroundColor = new Color(0, 0, 0);

            this.BackStackBehavior = BackStackBehavior.GoToNextScreen;
            // Going through the property also sets the sprite alpha to 0, so the first fade starts
            // from fully transparent.
            this.CurrentState = VariableState.Transparent;

            mOldTimeSpan = FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime;
            // Requests 100 ms per frame, about 10 updates per second, while the splash runs;
            // CustomDestroy restores the saved value.
            FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime = TimeSpan.FromMilliseconds(100);

            MediaPlayer.IsRepeating = true;
            

            // Applied after UsePixelCoordinates, so a nonzero stored size overrides the
            // pixel-based size; when OrthWidth is 0, both stored values are ignored.
            if (GlobalData.OrthWidth != 0)
            {
                SpriteManager.Camera.OrthogonalHeight = (float)GlobalData.OrthHeight;
                SpriteManager.Camera.OrthogonalWidth = (float)GlobalData.OrthWidth;
            }

            GlobalData.LoadConfig();
            // GlobalData.Load and the 800x600 full-screen switch run only while no save data is
            // loaded yet.
            if (GlobalData.saveData == null)
            {
                GlobalData.Load();

                if (GlobalData.saveData.FullScreen)
                {
                    int width = 800;
                    int height = 600;
                    FlatRedBall.FlatRedBallServices.GraphicsOptions.SetFullScreen(width, height);
                }
            }
        }

        public void CustomActivity(bool firstTimeCalled)
        {
            // For some reason if this is placed in Custom Initialize it will crash, putting it here for now to avoda crash.
            if (firstTimeCalled)
            {
                StartAsyncLoad(NextScreen);

            }

            // Content waits until the fade-in has completed and the logo is showing; loadedCrap is
            // set afterwards, so later frames skip this block.
            if (mCurrentLogicState == LogicState.Showing && !loadedCrap)
            {
                GlobalData.audio = new Audio();
                GlobalData.audio.Initialize();

                GlobalData.audio.LoadFirst();

                Enemy.LoadStaticContent(FlatRedBall.FlatRedBallServices.GlobalContentManager);
                Minion.LoadStaticContent(FlatRedBall.FlatRedBallServices.GlobalContentManager);
                Marcher.LoadStaticContent(FlatRedBall.FlatRedBallServices.GlobalContentManager);
                FighterBase.LoadStaticContent(FlatRedBall.FlatRedBallServices.GlobalContentManager);
                DifficultySelect.LoadStaticContent(FlatRedBall.FlatRedBallServices.GlobalContentManager);
                LevelSelectTile.LoadStaticContent(FlatRedBall.FlatRedBallServices.GlobalContentManager);
                SkillPopUp.LoadStaticContent(FlatRedBall.FlatRedBallServices.GlobalContentManager);
                CharacterSelect.LoadStaticContent(FlatRedBall.FlatRedBallServices.GlobalContentManager);

                loadedCrap = true;

            }

            // Runs on every call, including the first one, after the loading checks above.
            LogicStateActivity();
        }

        public void CustomDestroy()
        {
            FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime = mOldTimeSpan;

            mOldCameraSetup.SetCamera(SpriteManager.Camera);
            SpriteManager.Camera.BackgroundColor = mOldBackgroundColor;
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }

        private void LogicStateActivity()
        {
            // See if we need to wait longer before moving on with loading.
            if (ActivityCallCount < 3)
            {
                return;
            }

            switch (mCurrentLogicState)
            {
                case LogicState.Uninitialized:
                    // Starts a 0.5 second fade to Opaque and moves straight to FadingIn;
                    // CurrentState itself changes only when the scheduled instruction fires.
                    this.InterpolateToState(VariableState.Opaque, .5);
                    mCurrentLogicState = LogicState.FadingIn;
                    break;

                case LogicState.FadingIn:
                    // CurrentState turns Opaque only when StopStateInterpolation runs at the end
                    // of the fade, not when alpha first reaches 1.
                    if (CurrentState == VariableState.Opaque)
                    {
                        mCurrentLogicState = LogicState.Showing;
                        mLastStateChange = TimeManager.CurrentTime;
                    }
                    break;

                case LogicState.Showing:
                    // With a 0.5 s fade-in, 1.8 s hold and 0.5 s fade-out, the logo lasts at least
                    // about 2.8 seconds after the initial wait.
                    if (TimeManager.SecondsSince(mLastStateChange) > 1.8)
                    {
                        this.InterpolateToState(VariableState.Transparent, .5);
                        mCurrentLogicState = LogicState.FadingOut;
                    }
                    break;

                case LogicState.FadingOut:
                    // Don't move on until we're transparent and done with async loading, no matter what.
                    if (this.CurrentState == VariableState.Transparent && this.AsyncLoadingState == AsyncLoadingState.Done)
                    {
                        // Setting this also stops Activity from calling CustomActivity, so
                        // LogicStateActivity no longer runs.
                        this.IsActivityFinished = true;
                    }
                    break;
            }
        }
        #region Enums

        private enum LogicState
        {
            Uninitialized,
            FadingIn,
            Showing,
            FadingOut,
        }

        /// <summary>
        /// Public and cast from an int in MoveToState; Uninitialized is stored by the CurrentState
        /// setter but leaves alpha unchanged.
        /// </summary>
        public enum VariableState
        {
            Uninitialized, 
            Opaque,
            Transparent
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes the found sprite directly, so it is usable only after Initialize has
        /// assigned SpriteObject.
        /// </summary>
        public float SpriteObjectAlpha
        {
            get
            {
                return this.SpriteObject.Alpha;
            }
            set
            {
                this.SpriteObject.Alpha = value;
            }
        }

        #endregion

        #region Methods

        public CGSplashScreen()
			: base("CGSplashScreen")
		{
		}

        public override void Initialize(bool addToManagers)
        {
            // The scene is loaded through this screen's ContentManagerName.
            LoadStaticContent(ContentManagerName);
            
            string ContentScreenManager = ContentManagerName;
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/cgsplashscreen/scenefile.scnx", ContentScreenManager);
            SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/cgsplashscreen/scenefile.scnx", ContentScreenManager);
            
            
            // The sprite every fade, state change and alpha property in this class acts on.
            SpriteObject = SceneFile.Sprites.FindByName("frblogo5121");
            
            // PostInitialize zeroes the alpha before the scene is added to managers, so the logo
            // is not first drawn visible.
            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
        }

        /// <summary>
        /// Custom setup runs only through this path, after the scene has been added to the
        /// managers.
        /// </summary>
        public override void AddToManagers () 
		{
			base.AddToManagers();
            AddToManagersBottomUp();
           this.CustomInitialize();

		}
		
		public override void Activity (bool firstTimeCalled)
		{
            base.Activity(firstTimeCalled);

            // Once the screen is finished, custom logic stops, but SceneFile.ManageAll still runs
            // on every call.
            if (!this.IsActivityFinished)
            {
                this.CustomActivity(firstTimeCalled);
            }
            SceneFile.ManageAll();
		}
		
		public override void Destroy ()
		{
            // Passes true only when the screen unloads its content manager and that manager is not
            // named "Global".
            if (this.UnloadsContentManagerWhenDestroyed)
            {
                SceneFile.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                SceneFile.RemoveFromManagers(false);
            }
			base.Destroy();
            // Runs after base.Destroy, restoring the frame time, camera and background colour
            // saved in CustomInitialize.
            this.CustomDestroy();
		}
		public virtual void PostInitialize () {
            this.SpriteObjectAlpha = 0;
        }
        public virtual void AddToManagersBottomUp () {
            SceneFile.AddToManagers(mLayer);
        }
        public virtual void ConvertToManuallyUpdated () {
            SceneFile.ConvertToManuallyUpdated();
        }
        public static void LoadStaticContent (string contentManagerName) {
            
            CustomLoadStaticContent(contentManagerName);
        }
        private static VariableState mLoadingState;
        public static VariableState LoadingState {
            get {
                return mLoadingState;
            }
            set {
                mLoadingState = value;
            }
        }
        private VariableState mCurrentState;
        
        public VariableState CurrentState {
            get {
                return mCurrentState;
            }
            set {
                // Applies alpha instantly: Opaque sets 1 and Transparent sets 0, while
                // Uninitialized only stores the value.
                mCurrentState = value;
                switch(mCurrentState)
                {
                    case  VariableState.Opaque:
                        SpriteObjectAlpha = 1;
                        break;
                    case  VariableState.Transparent:
                        SpriteObjectAlpha = 0;
                        break;
                }
            }
        }
        public Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake) {
            switch(stateToInterpolateTo)
            {
                case  VariableState.Opaque:
                    // The rate comes from the current alpha, so the fade lands on the target after
                    // secondsToTake. Example: alpha 0 to Opaque over 0.5 s gives a rate of 2 per
                    // second, and alpha 0.4 to Transparent gives -0.8.
                    this.SpriteObject.AlphaRate = (1 - this.SpriteObject.Alpha) / (float)secondsToTake;
                    break;
                case  VariableState.Transparent:
                    this.SpriteObject.AlphaRate = (0 - this.SpriteObject.Alpha) / (float)secondsToTake;
                    break;
            }
            
            // At CurrentTime plus secondsToTake, the instruction calls StopStateInterpolation,
            // which zeroes the rate and snaps alpha through CurrentState. For an Uninitialized
            // target the rate is left as it was.
            DelegateInstruction<VariableState> instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            FlatRedBall.Instructions.InstructionManager.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation (VariableState stateToStop) {
            // Both visible states stop the fade the same way; Uninitialized leaves AlphaRate
            // running.
            switch(stateToStop)
            {
                case  VariableState.Opaque:
                    this.SpriteObject.AlphaRate = 0;
                    break;
                case  VariableState.Transparent:
                    this.SpriteObject.AlphaRate = 0;
                    break;
            }
            
            this.CurrentState = stateToStop;
        }
        /// <summary>
        /// Blends linearly between the two states' alphas, with Uninitialized counting as 0.
        /// Example: Transparent to Opaque at 0.25 gives 0 × 0.75 + 1 × 0.25 = 0.25.
        /// </summary>
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue) {
            bool setSpriteObjectAlpha = true;
            float SpriteObjectAlphaFirstValue=0;
            float SpriteObjectAlphaSecondValue=0;
            switch(firstState)
            {
                case  VariableState.Opaque:
                    SpriteObjectAlphaFirstValue = 1;
                    break;
                case  VariableState.Transparent:
                    SpriteObjectAlphaFirstValue = 0;
                    break;
            }
            switch(secondState)
            {
                case  VariableState.Opaque:
                    SpriteObjectAlphaSecondValue = 1;
                    break;
                case  VariableState.Transparent:
                    SpriteObjectAlphaSecondValue = 0;
                    break;
            }
            if (setSpriteObjectAlpha) {
                this.SpriteObjectAlpha = SpriteObjectAlphaFirstValue * (1 - interpolationValue) + SpriteObjectAlphaSecondValue * interpolationValue;
            }
        }
        
        public override void MoveToState(int state)
        {
           
                // The int is cast with no range check; a value outside the enum is stored but
                // changes no alpha.
                this.CurrentState = (VariableState)state;
           
        }

		public void PushState(VariableState state)
		{
			this.CurrentState = state;
            // Pushes the state's int value after applying it, so MoveToState can later turn it
            // back into a VariableState.
            this.ScreenManager.PushStateToStack((int)this.CurrentState);
		}
        private object GetMember(string memberName)
        {
          // Only the exact name "SceneFile" returns a member; any other name gives null.
          switch(memberName)
			{
                case "SceneFile":
                    return SceneFile;
                default:
                    return null;
			}
        }

		
		#endregion
	}
}
