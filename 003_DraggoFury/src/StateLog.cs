/*
 * Static screen-flow controller that owns the active screen, the layer of the latest created
 * screen, and a back stack of items holding either a screen type name or a state number, where -1
 * means no state. StartScreen must be called first: it hooks the StateManager activation events,
 * lets a restored back stack override the starting screen, and creates it. RestartCurrentScreen
 * then runs the current screen's Activity. Once that screen reports it is finished,
 * RestartCurrentScreen pushes it on the back stack, destroys it, checks the managers for leftovers
 * and switches to the next screen. GoBack reads the stack either to finish the current screen with
 * an earlier screen as its next, or to move it to an earlier state.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Model;
using FlatRedBall.ManagedSpriteGroups;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Utilities;

using FlatRedBall.IO;
using FlatRedBall.Gui;
using FlatRedBall.Input;

public static class StateLog
{
    #region Fields

    /// <summary>
    /// Assigned only by CreateAndSetScreen, RestartCurrentScreen, StartScreen and
    /// CreateScreenWithOptions when setAsCurrentScreen is true. GoBack dereferences it without a
    /// null check.
    /// </summary>
    private static ScreenBase _currentScreen;
    /// <summary>
    /// Overwritten by every screen-creation call, including calls that do not make the screen
    /// current.
    /// </summary>
    private static Layer _currentLayer;

    /// <summary>
    /// Set by the StateManager activation handler. StartScreen reads it to hand control to the
    /// screen callback and clears it after creating a screen itself.
    /// </summary>
    private static bool _wasActivated;
    private static Action<string> _screenCallback;

    /// <summary>
    /// True only while CreateScreenWithOptions initializes a screen and restores its state from the
    /// back stack, so PushState records nothing during that restore.
    /// </summary>
    private static bool _setBackStackInternally = false;
    /// <summary>
    /// Items are nullable so an empty stack can report its current item as null. The whole stack is
    /// replaced by the stored instance when the StateManager activates.
    /// </summary>
    private static BackStack<StackItem?> _backStack = new BackStack<StackItem?>();

    private static bool _diagnosticsEnabled = true;

    /// <summary>
    /// Counts RestartCurrentScreen calls since the last screen switch in which the current screen
    /// was not finished.
    /// </summary>
    private static int failedAttemptsToSetScreen = 0;

    /// <summary>
    /// Manual management of Cameras
    /// </summary>
    private static PositionedObjectList<Camera> mManagedCameras = new PositionedObjectList<Camera>();

    /// <summary>
    /// Manual managment of SpriteFrames
    /// </summary>
    private static PositionedObjectList<SpriteFrame> mManagedSpriteFrames = new PositionedObjectList<SpriteFrame>();

    /// <summary>
    /// Manual management of Text objects
    /// </summary>
    private static PositionedObjectList<Text> mManagedTexts = new PositionedObjectList<Text>();

    #endregion

    #region Properties

    /// <summary>
    /// The screen currently Activated
    /// </summary>
    public static ScreenBase GetCurrentScreen()
    {
        return _currentScreen;
    }

    /// <summary>
    /// The Layer used by the most recently created screen.
    /// </summary>
    public static Layer GetScreenLayer()
    {
        return _currentLayer;
    }

    /// <summary>
    /// A list containing manually handled Cameras.
    /// </summary>
    public static PositionedObjectList<Camera> GetTrackedCameras()
    {
        return mManagedCameras;
    }

    /// <summary>
    /// A list containing manually handled SpriteFrames.
    /// </summary>
    public static PositionedObjectList<SpriteFrame> GetTrackedSpriteFrames()
    {
        return mManagedSpriteFrames;
    }

    /// <summary>
    /// A list containing manually handled Text objects.
    /// </summary>
    public static PositionedObjectList<Text> GetTrackedTexts()
    {
        return mManagedTexts;
    }

    /// <summary>
    /// Whether the managers are checked for leftover objects when a screen is left.
    /// </summary>
    public static bool GetDiagnosticsEnabled()
    {
        return _diagnosticsEnabled;
    }

    public static void SetDiagnosticsEnabled(bool value)
    {
        _diagnosticsEnabled = value;
    }

    public static bool GetWasActivated()
    {
        return _wasActivated;
    }

    public static void SetWasActivated(bool value)
    {
        _wasActivated = value;
    }

    /// <summary>
    /// Callback invoked with the screen name when starting after the state was restored.
    /// </summary>
    public static Action<string> GetScreenCallback()
    {
        return _screenCallback;
    }

    public static void SetScreenCallback(Action<string> value)
    {
        _screenCallback = value;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Records a state of the current screen in the BackStack.
    /// </summary>
    public static void PushState(int state)
    {
        // Nothing is recorded while a screen is restoring its state from the stack, or when the
        // platform has the back stack turned off.
        if (!_setBackStackInternally && PlatformServices.BackStackEnabled)
        {
            _backStack.MoveTo(new StackItem { State = state });
        }
    }

    /// <summary>
    /// Performs a backout to the previous screen through use of the
    /// BackStack class.
    /// </summary>
    public static void GoBack()
    {
        if (!PlatformServices.BackStackEnabled) return;

        StackItem? screen = null;

        // special case, move back specifically to the screen
        if (_backStack.Current != null && !string.IsNullOrEmpty(_backStack.Current.Value.Screen))
        {
            // The current item names a screen, so that item itself is the destination, and Back is
            // called once to leave it.
            screen = _backStack.Current;
            _backStack.Back();
        }
        else
        {
            // Otherwise the item returned by Back is the destination.
            screen = _backStack.Back();
        }

        // With nothing to go back to, the game exits.
        if (screen == null)
        {
            FlatRedBallServices.Game.Exit();
            return;
        }

        StackItem val = (StackItem)screen;

        if (!string.IsNullOrEmpty(val.Screen))
        {
            // Going to a screen is deferred: the current screen is flagged finished with this name
            // as its next screen. PreserveBackStack stops RestartCurrentScreen from pushing the
            // screen being left.
            _currentScreen.SetNextScreenName(val.Screen);
            _currentScreen.IsActivityFinished(true);
            _currentScreen.SetPreserveBackStack(true);
        }
        else
        {
            // move to state
            if (val.State > -1)
            {
                // A state entry also exits the game when the stack is now empty, instead of
                // changing state.
                if (_backStack.Count == 0)
                {
                    FlatRedBallServices.Game.Exit();
                    return;
                }
                _currentScreen.MoveToState(val.State);
            }
        }
    }

    public static void RestartCurrentScreen()
    {
        if (_currentScreen == null) return;

        // Runs one Activity pass and bumps the refresh count on every call, whether or not the
        // screen then finishes.
        _currentScreen.Activity(false);
        _currentScreen.SetScreenRefreshCount(_currentScreen.GetScreenRefreshCount() + 1);

        if (_currentScreen.IsActivityFinished())
        {
            // Tells the GUI cursor to ignore its next click across the switch.
            GuiManager.Cursor.IgnoreNextClick = true;

            // The next screen's name and any prebuilt next screen are both read before the current
            // screen is destroyed and replaced.
            string tmpNextScreenName = _currentScreen.GetNextScreenName();
            ScreenBase tmpNextScreen = _currentScreen._nextScreen;

            // Stack management before we reload
            if (!_currentScreen.GetPreserveBackStack() && PlatformServices.BackStackEnabled)
            {
                // Pushes the screen being left by its full type name with State -1, the form
                // CreateScreenWithOptions resolves through Type.GetType. Skipped when GoBack has
                // set PreserveBackStack.
                StackItem stackItem = new StackItem
                {
                    Screen = _currentScreen.GetType().FullName,
                    State = -1 // no defined state
                };
                _backStack.MoveTo(stackItem, _currentScreen.BackStackBehavior);
            }


            _currentScreen.Destroy();

            // Runs after Destroy, so anything the old screen left in the managers throws here when
            // diagnostics are on. A full collection and finalizer wait follow before the next
            // screen is built.
            VerifyNoLeftoverObjects();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (tmpNextScreen == null)
            {
                // With no prebuilt screen, the next one is created by name. Passing true for
                // setAsCurrentScreen makes it current inside that call.
                CreateScreenWithOptions(tmpNextScreenName, null, true, true);
                failedAttemptsToSetScreen = 0;
            }
            else
            {
                // A prebuilt screen is adopted, added to the managers and given its first Activity
                // pass here.
                _currentScreen = tmpNextScreen;
                _currentScreen.AddToManagers();

                _currentScreen.Activity(true);
                _currentScreen.SetScreenRefreshCount(_currentScreen.GetScreenRefreshCount() + 1);
                failedAttemptsToSetScreen = 0;
            }
        }
        else
        {
            failedAttemptsToSetScreen++;
        }

    }

    /// <summary>
    /// Creates a screen by its name.
    /// </summary>
    /// <param name="screen">The name of the screen to create.</param>
    /// <param name="useLayer">Whether the Screen will use its own Layer.</param>
    public static ScreenBase CreateScreen(string screen, bool useLayer)
    {
        // useLayer adds a fresh SpriteManager layer for the screen. Neither branch changes the
        // current screen, because CreateScreenOnLayer passes false for setAsCurrentScreen.
        if (useLayer)
        {
            return CreateScreenOnLayer(screen, SpriteManager.AddLayer());

        }
        else
        {
            return CreateScreenOnLayer(screen, null);
        }
    }

    /// <summary>
    /// Unlike CreateScreenWithOptions, this does not raise the internal back-stack flag and does
    /// not make the screen current; CreateAndSetScreen does that with the returned value. T needs a
    /// public parameterless constructor for Activator.
    /// </summary>
    public static T CreateScreenOfType<T>(Layer layer) where T : ScreenBase
    {
        _currentLayer = layer;

        T desiredScreen = (T)Activator.CreateInstance(typeof(T));

        // Input for the current frame is suspended before the new screen initializes.
        InputManager.CurrentFrameInputSuspended = true;

        desiredScreen.Initialize(true);

        StackItem? stack = _backStack.Current;

        // If the stack's current item carries a state other than -1 and the back stack is enabled,
        // the screen moves to that state before its first Activity pass.
        if (stack.HasValue == true)
        {
            StackItem ps = (StackItem)_backStack.Current;
            if (ps.State > -1)
            {
                if (PlatformServices.BackStackEnabled)
                {
                    StackItem pps = (StackItem)_backStack.Current;
                    desiredScreen.MoveToState(pps.State);
                }
            }
        }

        desiredScreen.Activity(true);
        desiredScreen.SetScreenRefreshCount(desiredScreen.GetScreenRefreshCount() + 1);

        return desiredScreen;
    }

    public static ScreenBase CreateScreenOnLayer(string newScreen, Layer layer)
    {
        // Initializes and activates the screen but leaves the current screen unchanged.
        return CreateScreenWithOptions(newScreen, layer, true, false);
    }

    public static ScreenBase CreateScreenWithOptions(string newScreen, Layer layer, bool initializeAndActivate, bool setAsCurrentScreen)
    {
        _currentLayer = layer;

        ScreenBase screenToSet = null;

        // Type.GetType resolves a namespace-qualified name without an assembly only for types in
        // the calling assembly or the core library. An unknown name throws ArgumentException here.
        Type type = Type.GetType(newScreen);

        if (type == null)
        {
            throw new ArgumentException("The screen with name " + newScreen + " does not exist");
        }

        if (newScreen != null && newScreen != string.Empty)
        {
            screenToSet = (ScreenBase)Activator.CreateInstance(type);
        }

        if (screenToSet != null)
        {
            InputManager.CurrentFrameInputSuspended = true;

            StackItem? stack = _backStack.Current;

            // When the stack's current item carries a state, the flag stays up through Initialize
            // and the MoveToState below, so PushState records nothing during the restore; it is
            // cleared afterwards.
            _setBackStackInternally = (stack.HasValue == true && stack.Value.State > -1);


            screenToSet.Initialize(initializeAndActivate);

            // special case, was in backstack to set state, when returning
            if (_setBackStackInternally)
            {
                screenToSet.MoveToState(_backStack.Current.Value.State);
            }

            _setBackStackInternally = false;


            // With initializeAndActivate false, the screen is returned without an Activity pass
            // and is never made current, whatever setAsCurrentScreen says.
            if (initializeAndActivate)
            {
                if (setAsCurrentScreen)
                    _currentScreen = screenToSet;

                screenToSet.Activity(true);
                screenToSet.SetScreenRefreshCount(screenToSet.GetScreenRefreshCount() + 1);
            }
        }

        return screenToSet;
    }

    /// <summary>
    /// Creates a screen of the given type and makes it the current screen.
    /// </summary>
    /// <typeparam name="T">The type of Screen to set.  This class must have a parameterless constructor.</typeparam>
    public static void CreateAndSetScreen<T>() where T : ScreenBase, new()
    {
        // The null layer also sets the stored current layer to null.
        _currentScreen = CreateScreenOfType<T>(null);
    }

    public static void StartScreen(string screen)
    {
        // Must be the first screen call; an existing current screen makes this throw.
        if (_currentScreen != null)
        {
            throw new InvalidOperationException("Calling SetScreen with a string screen name is a new feature - you must call this method first without setting a screen. This is to ensure that the repositories " +
                "will be set up correctly. If you want to call it a second time, call it with useLayer");
        }

        // The activation handlers are attached before StateManager.Current.Initialize runs.
        StateManager.Current.Activating += new Action(StateManager_Activating);
        StateManager.Current.Deactivating += new Action(StateManager_Deactivating);

        StateManager.Current.Initialize();

        // A non-empty back stack replaces the requested name with the screen name on its current
        // item, and Back is called once to leave that item.
        if (_backStack.Count > 0)
        {
            // make sure the screen is correct
            screen = _backStack.Current.Value.Screen;
            _backStack.Back();
        }

        // After a restore with a callback registered, the callback receives the name and no screen
        // is created here, so the current screen stays null.
        if (GetWasActivated() && GetScreenCallback() != null)
        {
            GetScreenCallback()(screen);
            return;
        }
        else
        {
            // Otherwise the screen is created and made current, and the activation flag is
            // cleared.
            _currentScreen = CreateScreenWithOptions(screen, null, true, true);
            SetWasActivated(false);
        }
    }

    /// <summary>
    /// Saves the back stack as well as the name of the current screen.
    /// </summary>
    static void StateManager_Deactivating()
    {
        // The current screen's type name is pushed before the stack is stored under the
        // "BackStack" key, the same key StateManager_Activating reads. This needs a current screen
        // to exist.
        _backStack.MoveTo(new StackItem { Screen = _currentScreen.GetType().FullName, State = -1 });
        StateManager.Current["BackStack"] = _backStack;
    }

    /// <summary>
    /// Restores the back stack and marks the state as activated.
    /// </summary>
    static void StateManager_Activating()
    {
        // Replaces the whole stack with the stored one and raises the activation flag that
        // StartScreen checks.
        _backStack = StateManager.Current.Get<BackStack<StackItem?>>("BackStack");
        SetWasActivated(true);
    }

    /// <summary>
    /// Returns a string with the name of the current screen,
    /// or a string explaining that there is no current screen
    /// if none is set.
    /// </summary>
    /// <returns>The name of the current screen, or a highlighted
    /// string if there is no current screen.</returns>
    public static string GetCurrentScreenName()
    {
        if (_currentScreen != null)
        {
            // Uses the screen's ToString, not a separate name field.
            return _currentScreen.ToString();
        }
        return "NO CURRENT SCREEN";
    }

    /// <summary>
    /// Verifies that no unmanaged objects remain in the managers.
    /// </summary>
    /// <remarks>
    /// Checks all of FlatRedBall's managers for items left
    /// in those managers - anything that isn't an item to be kept
    /// will cause an exception to be thrown.
    /// </remarks>
    public static void VerifyNoLeftoverObjects()
    {
        // Each check adds a line to badItems instead of throwing at once, so a single exception
        // lists every category that failed.
        if (GetDiagnosticsEnabled())
        {
            List<string> badItems = new List<string>();

            // One untracked camera is tolerated. Tracked cameras still in the manager are
            // subtracted: with 3 cameras and 1 of them tracked, 2 remain, which is over 1 and is
            // reported as 2.
            if (SpriteManager.Cameras.Count > 1)
            {
                int numberOfAdditionalItems = SpriteManager.Cameras.Count;
                foreach (Camera camera in mManagedCameras)
                {
                    if (SpriteManager.Cameras.Contains(camera))
                    {
                        numberOfAdditionalItems -= 1;
                    }
                }
                if (numberOfAdditionalItems > 1)
                {
                    badItems.Add(" - " + numberOfAdditionalItems + " unmanaged additional Cameras exist");
                }
            }


            // More than one layer on the main camera is reported.
            if (SpriteManager.Camera.Layers.Count > 1)
            {
                badItems.Add(" - " + SpriteManager.Camera.Layers.Count + " New Layers exist");
            }

            if (SpriteManager.AutomaticallyUpdatedSprites.Count != 0)
            {
                // Each sprite that belongs to a tracked SpriteFrame is subtracted once for every
                // SpriteFrame that claims it, and any non-zero remainder is reported.
                int numberOfAdditionalItems = SpriteManager.AutomaticallyUpdatedSprites.Count;
                foreach (SpriteFrame spriteFrame in mManagedSpriteFrames)
                {

                    foreach (Sprite sprite in SpriteManager.AutomaticallyUpdatedSprites)
                    {
                        if (spriteFrame.IsSpriteComponentOfThis(sprite))
                        {
                            numberOfAdditionalItems--;
                        }
                    }
                }

                if (numberOfAdditionalItems != 0)
                {
                    badItems.Add(" - " + numberOfAdditionalItems + " unmanaged AutomaticallyUpdatedSprites exist");
                }

            }

            if (SpriteManager.ManuallyUpdatedSpriteCount != 0)
            {
                badItems.Add(" - " + SpriteManager.ManuallyUpdatedSpriteCount + " ManuallyUpdatedSprites exist");
            }

            if (SpriteManager.OrderedSprites.Count != 0)
            {
                int numberOfAdditionalItems = SpriteManager.OrderedSprites.Count;
                foreach (SpriteFrame spriteFrame in mManagedSpriteFrames)
                {
                    foreach (Sprite sprite in SpriteManager.OrderedSprites)
                    {
                        if (spriteFrame.IsSpriteComponentOfThis(sprite))
                        {
                            numberOfAdditionalItems--;
                        }
                    }
                }
                if (numberOfAdditionalItems != 0)
                {
                    badItems.Add(" - " + numberOfAdditionalItems + " unmanaged AutomaticallyUpdatedSprites exist");

                }

            }

            if (SpriteManager.ManagedPositionedObjects.Count != 0)
            {
                badItems.Add(" - " + SpriteManager.ManagedPositionedObjects.Count + " ManagedPositionedObjects exist");
            }



            // Any layer still counted by SpriteManager is reported, as are sprites on its top
            // layer and live particles.
            if (SpriteManager.LayerCount != 0)
            {
                badItems.Add(" - " + SpriteManager.LayerCount + " Layers exist");
            }

            var topLayerSpritesCount = SpriteManager.TopLayer.Sprites.Count;

            if (topLayerSpritesCount != 0)
            {
                badItems.Add(" - " + topLayerSpritesCount + " sprites exist in the top layer");
            }

            if (SpriteManager.ParticleCount != 0)
            {
                badItems.Add(" - " + SpriteManager.ParticleCount + " particles exist");
            }


            // Tracked SpriteFrames still registered are subtracted, and any other SpriteFrame
            // counts as a leftover.
            if (SpriteManager.SpriteFrames.Count != 0)
            {
                int numberOfAdditionalItems = SpriteManager.SpriteFrames.Count;
                foreach (SpriteFrame spriteFrame in mManagedSpriteFrames)
                {
                    if (SpriteManager.SpriteFrames.Contains(spriteFrame))
                    {
                        numberOfAdditionalItems -= 1;
                    }
                }
                if (numberOfAdditionalItems != 0)
                {
                    badItems.Add(" - " + numberOfAdditionalItems + " unmanaged SpriteFrames exist");
                }
            }


            // Tracked Text objects still in the TextManager are subtracted in the same way.
            if (TextManager.AutomaticallyUpdatedTexts.Count != 0)
            {
                int numberOfAdditionalItems = TextManager.AutomaticallyUpdatedTexts.Count;
                foreach (Text text in mManagedTexts)
                {
                    if (TextManager.AutomaticallyUpdatedTexts.Contains(text))
                    {
                        numberOfAdditionalItems--;
                    }
                }
                if (numberOfAdditionalItems != 0)
                {
                    badItems.Add(" - " + numberOfAdditionalItems + " unmanaged Texts exist");
                }
            }

            // Shapes and models get no allowance; any count above zero is reported.
            if (ShapeManager.AutomaticallyUpdatedShapes.Count != 0)
            {
                badItems.Add(" - " + ShapeManager.AutomaticallyUpdatedShapes.Count + " Shapes exist");
            }

            if (ShapeManager.VisibleCircles.Count != 0)
            {
                badItems.Add(" - " + ShapeManager.VisibleCircles.Count + " VisibleCircles exist");
            }

            if (ShapeManager.VisibleRectangles.Count != 0)
            {
                badItems.Add(" - " + ShapeManager.VisibleRectangles.Count + " VisibleRectangles exist");
            }



            if (ShapeManager.VisiblePolygons.Count != 0)
            {
                badItems.Add(" - " + ShapeManager.VisiblePolygons.Count + " VisiblePolygons exist");
            }

            if (ShapeManager.VisibleLines.Count != 0)
            {
                badItems.Add(" - " + ShapeManager.VisibleLines.Count + " VisibleLines exist");
            }

            if (ModelManager.AutomaticallyUpdatedModels.Count != 0)
            {
                badItems.Add(" - " + ModelManager.AutomaticallyUpdatedModels.Count + " Models exist");
            }

            // All collected lines are appended under the general message before the exception is
            // thrown.
            if (badItems.Count != 0)
            {

                string message =
                    "Errors were found clearing the screen.  Some items remain in the scene's Managers.  If a sprite was not added to a manager via a Scene (.scnx) file, then it is your responsiblity to make sure that it is removed from the Manager when the screen is exited.  To do so, call the appropriate SpriteManager, TextManager, or ShapeManager method with your sprite or shape as a parameter.  E.g. if you add a Rectangle to the ShapeManager, then remove it with ShapeManager.RemoveVisible(Shape myShape); " +
                    "\n\nDetail:";

                foreach (string s in badItems)
                {
                    message = message + "\n" + s;
                }

                throw new Exception(message);
            }
        }
    }

    #endregion
}
