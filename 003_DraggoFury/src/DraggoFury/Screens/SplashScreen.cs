/*
 * Shows a single sprite that waits three seconds, fades in over half a second, holds for about 1.8
 * seconds, fades out over half a second and then marks the screen's activity finished. Initialize
 * loads the scene, finds the sprite, makes it transparent through PostInitialize and, when asked,
 * adds everything to the managers. AddToManagers then puts the scene on the layer before
 * CustomInitialize saves the camera, its background colour and the game's frame time and replaces
 * them. MaintainVariableState drives the sequence on each unpaused frame, while InterpolateToState
 * sets an alpha rate and schedules StopStateInterpolation to fix the final state. CustomDestroy
 * puts the saved camera settings and frame time back.
 */
using System;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using DraggoFury.Entities;
using DraggoFury.Screens;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using Microsoft.Xna.Framework;
using FlatRedBall.Input;
using FlatRedBall;
using FlatRedBall.Math.Geometry;
namespace DraggoFury.Screens
{
    public partial class SplashScreen : ScreenBase
    {
        /// <summary>
        /// Time at which the fully opaque hold began.
        /// </summary>
        double mStartTime;
        /// <summary>
        /// Current step of the fade sequence; MaintainVariableState advances it.
        /// </summary>
        SequenceStep mStartupState;
        /// <summary>
        /// Camera background colour saved in CustomInitialize and restored in CustomDestroy.
        /// </summary>
        Color mColor ;
        /// <summary>
        /// Camera settings captured before the switch to pixel coordinates; CustomDestroy restores
        /// them.
        /// </summary>
        FlatRedBall.Content.Scene.CameraSave mCameraSave;

        /// <summary>
        /// The game's frame time before this screen changed it.
        /// </summary>
        System.TimeSpan mTimeAtStart;

        FlatRedBall.Scene mCurrentScene;
        FlatRedBall.Sprite SpriteObject;
        /// <summary>
        /// Backing field for CurrentState; changes made through the property also set the sprite's
        /// alpha.
        /// </summary>
        SplashScreen.VariableState mCurrentState;

        public SplashScreen() : base(StringTable.Get(341925752))
        {
        }

        static SplashScreen()
        {
        }
        public void CustomInitialize()
        {
            mCameraSave = FlatRedBall.Content.Scene.CameraSave.FromCamera(FlatRedBall.SpriteManager.Camera);
            mColor = FlatRedBall.SpriteManager.Camera.BackgroundColor;
            // The camera is changed only after its settings and colour were saved above, so
            // CustomDestroy can restore them.
            FlatRedBall.SpriteManager.Camera.UsePixelCoordinates();
            FlatRedBall.SpriteManager.Camera.BackgroundColor = Microsoft.Xna.Framework.Color.Black;

            BackStackBehavior = FlatRedBall.Utilities.BackStackBehavior.ReplaceTopWithNewEntry;

            // Through the CurrentState setter this also sets the sprite's alpha to 0, matching
            // what PostInitialize set.
            CurrentState = VariableState.Transparent;

            mTimeAtStart = FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime;
            // A TimeSpan tick is 100 ns, so 0.1 * 1000 * 10000 = 1,000,000 ticks, which is a
            // 0.1-second target frame time, about ten frames per second.
            FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime = new System.TimeSpan((long)( 0.1 * 1000 * 10000));

            // This is added after the MenuScreen entry that Initialize pushed, so the call stack
            // receives MenuScreen first and this entry second.
            AddEntryToCallStack(typeof(TelviLiaScreen).FullName);
        }

        public void CustomActivity(bool firstTimeCalled)
        {
            MaintainVariableState();
        }

        public void CustomDestroy()
        {
            FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime = mTimeAtStart;
            mCameraSave.SetCamera(FlatRedBall.SpriteManager.Camera);

            FlatRedBall.SpriteManager.Camera.BackgroundColor = mColor;
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        private void MaintainVariableState()
        {
            // Nothing happens during the first 3 seconds after entering the screen.
            if(GetSecondsSinceEntering() < 3)
            {
                return;
            }
            switch(mStartupState)
            {
                case SequenceStep.Beginning:
                    InterpolateToState(VariableState.Opaque,.5);
                    mStartupState = SequenceStep.FadingIn;
                    break;
                case SequenceStep.FadingIn:
                    // StopStateInterpolation sets CurrentState to Opaque when the fade's
                    // instruction fires, so this step waits out the whole half second.
                    if(this.CurrentState == VariableState.Opaque)
                    {
                        mStartupState = SequenceStep.Leveling;
                        mStartTime = FlatRedBall.TimeManager.CurrentTime;
                    }
                    break;
                case SequenceStep.Leveling:
                    // Strictly more than 1.8 seconds must pass; with 0.1-second frames the hold
                    // ends on the first frame after that point.
                    if(FlatRedBall.TimeManager.SecondsSince(mStartTime) > 1.8)
                    {
                        InterpolateToState(VariableState.Transparent,.5);
                        mStartupState = SequenceStep.FadingOut;
                    }
                    break;
                case SequenceStep.FadingOut:
                    if(this.CurrentState == VariableState.Transparent)
                    {
                        // Reached only after the fade-out instruction has set the state back to
                        // Transparent.
                        IsActivityFinished(true);
                    }
                    break;
            }
        }
        /// <summary>
        /// Reads and writes the found sprite's alpha directly; it works only after Initialize has
        /// set SpriteObject.
        /// </summary>
        public float SpriteObjectAlpha
        {
            get
            {
                return SpriteObject.Alpha;
            }
            set
            {
                SpriteObject.Alpha = value;
            }
        }
        public override void Initialize(bool addToManagers)
        {




            LoadStaticContent(GetContentManagerName());
            mCurrentScene = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"Screens/SplashScreen", GetContentManagerName());

            // Every state change and fade acts on this one sprite.
            SpriteObject = this.mCurrentScene.Sprites.FindByName("SpriteObject");

            AddEntryToCallStack(typeof(MenuScreen).FullName);


            // PostInitialize runs before base.Initialize, so the sprite is already transparent
            // when the screen is added.
            PostInitialize();
            base.Initialize(addToManagers);
            if(addToManagers)
            {
                AddToManagers();
            }

        
        }
        
        public override void AddToManagers()
        {
            // The scene goes on the layer before CustomInitialize changes the camera.
            base.AddToManagers();
            AddToManagersBottomUp();
            CustomInitialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            if (!IsPaused)
            {
                CustomActivity(firstTimeCalled);
            }
            // The scene is managed on every frame, including while the screen is paused.
            mCurrentScene.ManageAll();
        }

        public override void Destroy()
        {
            // The flag is true only when the content manager is unloaded and isn't named "global".
            if(UnloadsContentManagerWhenDestroyed())
            {
                mCurrentScene.RemoveFromManagers(GetContentManagerName() != @"global");
            }
            else
            {
                mCurrentScene.RemoveFromManagers(false);
            }
            // Camera, colour and frame time are restored only after the base screen is destroyed.
            base.Destroy();
            CustomDestroy();
        }
        public virtual void PostInitialize()
        {
            this.SpriteObjectAlpha = 0;
        }
        public virtual void AddToManagersBottomUp()
        {
            mCurrentScene.AddToManagers(mLayer);
        }
        public virtual void ConvertToManuallyUpdated()
        {
            this.mCurrentScene.ConvertToManuallyUpdated();
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            CustomLoadStaticContent(contentManagerName);
        }
        
        
        
        public static SplashScreen.VariableState LoadingState { get; set; }
        /// <summary>
        /// Setting the state also sets the alpha: Opaque gives 1 and Transparent gives 0, while
        /// Uninitialized or any other value leaves it unchanged.
        /// </summary>
        public SplashScreen.VariableState CurrentState
        {
            get
            {
                return mCurrentState;
            }
            set
            {
                mCurrentState = value;

                switch(mCurrentState)
                {

                    case  SplashScreen.VariableState.Opaque:
                        SpriteObjectAlpha = 1f;
                        break;
                    case  SplashScreen.VariableState.Transparent:
                        SpriteObjectAlpha = 0f;
                        break;
                }
            }
        }
        
        #region StateInterpolation


        public FlatRedBall.Instructions.Instruction InterpolateToState (SplashScreen.VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {

                case SplashScreen.VariableState.Opaque:
                    // The rate spreads the remaining alpha change over the time given; from alpha
                    // 0 toward Opaque in 0.5 seconds it is (1 - 0) / 0.5 = 2 per second.
                    SpriteObject.AlphaRate = (1 - SpriteObject.Alpha) / (float)secondsToTake;
                    break;
                case SplashScreen.VariableState.Transparent:
                    SpriteObject.AlphaRate = (0 - SpriteObject.Alpha) / (float)secondsToTake;
                    break;
            }

            // The instruction fires secondsToTake later and calls StopStateInterpolation, which
            // stops the rate and sets the exact target value, so overshoot caused by frame timing
            // is corrected. For Uninitialized no rate is set, but the instruction still fires.
            DelegateInstruction<VariableState> instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            FlatRedBall.Instructions.InstructionManager.Add(instruction);
            return instruction;
        }



        public void StopStateInterpolation (SplashScreen.VariableState stateToStop)
        {
            switch (stateToStop)
            {

                case SplashScreen.VariableState.Opaque:
                    SpriteObject.AlphaRate = 0;
                    break;
                case SplashScreen.VariableState.Transparent:
                    SpriteObject.AlphaRate = 0;
                    break;
            }
            // Setting CurrentState snaps the alpha to exactly 1 or 0.
            CurrentState = stateToStop;
        }


        public void InterpolateBetween(SplashScreen.VariableState firstState, SplashScreen.VariableState secondState, float interpolationValue)
        {
            bool setSpriteObjectValue = true;
            float SpriteObjectAlphaFirstValue =0;
            float SpriteObjectAlphaSecondValue =0;
            switch (firstState)
            {

                case SplashScreen.VariableState.Opaque:
                    SpriteObjectAlphaFirstValue = 1f;
                    break;
                case SplashScreen.VariableState.Transparent:
                    SpriteObjectAlphaFirstValue = 0f;
                    break;
            }
            switch (secondState)
            {

                case SplashScreen.VariableState.Opaque:
                    SpriteObjectAlphaSecondValue = 1f;
                    break;
                case SplashScreen.VariableState.Transparent:
                    SpriteObjectAlphaSecondValue = 0f;
                    break;
            }
            
            if (setSpriteObjectValue == true)
                SpriteObjectAlpha  = SpriteObjectAlphaFirstValue * (1 - interpolationValue) + SpriteObjectAlphaSecondValue * interpolationValue;
            
        }

        /// <summary>
        /// The integer is cast without a check; a value outside the enum is stored but leaves the
        /// alpha unchanged.
        /// </summary>
        public override void MoveToState(int state)
        {
            CurrentState = (SplashScreen.VariableState)state;
        }
        public void PushState(SplashScreen.VariableState state)
        {
            CurrentState = state;
            // Records the state as its integer value after applying it.
            StateLog.PushState((int)CurrentState);
        }
        #endregion
        private object GetMember (string memberName)
        {
            string name;
            // Only "EntityContainer" is recognised, and it returns the loaded scene.
            if ((name = memberName) != null && name == @"EntityContainer")
            {
                return mCurrentScene;
            }
            return null;
        }
        
        
        #region Enums
            public enum VariableState
            {
                /// <summary>
                /// Zero, so mCurrentState reads as Uninitialized until CustomInitialize sets it.
                /// </summary>
                Uninitialized = 0,
                Opaque = 1,
                Transparent = 2
            }

        #endregion
    }
}
