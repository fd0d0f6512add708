/*
 * Runs the game as an XNA Game. The constructor sets up the graphics device manager. Initialize
 * starts FlatRedBall, sets resolution and camera, loads settings and opens the splash screen.
 * Update and Draw hand each frame to FlatRedBall. Static members track the current level:
 * GetLevelTypes picks the level list based on GameSettings.IsActive, CurrentLevelIndex indexes
 * into it, and GetCurrentLevelType turns the index into a screen type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Utilities;
using FlatRedBall.Debugging;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using System.Xml.Serialization;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Math.Collision;
using System.Runtime.CompilerServices;
using FlatRedBall.AI.Pathfinding;
using DraggoFury;
using DraggoFury.Screens;
using DraggoFury.Entities;
using DraggoFury.AI;
using FlatRedBall.IO;
using FlatRedBall.Math;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Content.AI.SteeringBehaviors;
using FlatRedBall.Audio;
using FlatRedBall.TileCollisions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

public sealed class GameSession : Microsoft.Xna.Framework.Game
{
    public static GameplayScreen GetCurrentScreen()
    {
        return StateLog.GetCurrentScreen() as GameplayScreen;
    }
    GraphicsDeviceManager graphics;
    public static int CurrentLevelIndex;
    private List<FlatRedBall.Graphics.IDestroyable> destroyables = new List<FlatRedBall.Graphics.IDestroyable>();
    private static bool skipIntro;
    public static bool GetSkipIntro()
    {
        return skipIntro;
    }
    public static void SetSkipIntro(bool value)
    {
        skipIntro = value;
    }
    public static void ResetLevelIndex()
    {
        CurrentLevelIndex = 0;
    }
    /// <summary>
    /// When settings are active, every entry is playable and running past the end yields
    /// DemoEndScreen; otherwise the last entry is never returned and running out yields null. With
    /// five types and settings active, index 4 gives the fifth type and 5 gives DemoEndScreen. With
    /// settings inactive, index 3 is the last one returned and 4 gives null.
    /// </summary>
    public static Type GetCurrentLevelType()
    {
        List<Type> CurrentScreens = GetLevelTypes();
        if (CurrentLevelIndex < (GameSettings.IsActive()? CurrentScreens.Count : CurrentScreens.Count - 1))
        {
            return CurrentScreens[CurrentLevelIndex];
        }
        else
        {
            if (GameSettings.IsActive())
            {
                return typeof(DemoEndScreen);
            }
            else
            {
                return null;
            }
        }
    }
    public static List<Type> GetLevelTypes()
    {
        List<Type> CurrentScreens = null;
        if (GameSettings.IsActive())
        {
            CurrentScreens = GameSettings.ScreenTypes;
        }
        else
        {
            CurrentScreens = GameSettings.ScreenTypeRegistry;
        }
        return CurrentScreens;
    }
    public GameSession()
    {
        ErrorReporter.LogInfo("Class Constructor:DraggoFury;DraggoFury/DraggoFury.cs");
        // From here on, GetLevelTypes reads GameSettings.ScreenTypes, unless something later
        // switches the settings off.
        GameSettings.SetActive(true);
        graphics = new GraphicsDeviceManager(this);
        graphics.PreferredBackBufferHeight = 600;
        Content.RootDirectory = "Content";
        StateLog.SetDiagnosticsEnabled(false);
    }

    protected override void Initialize()
    {
        Renderer.UseRenderTargets = false;
        // The 800x600 back buffer is only the starting size; SetResolution below asks for 1024x768
        // once FlatRedBall is initialized.
        graphics.PreferredBackBufferHeight = 600;
        graphics.PreferredBackBufferWidth = 800;

        FlatRedBallServices.InitializeFlatRedBall(this, graphics);
        SetResolution();
        CameraController.Initialize(FlatRedBall.SpriteManager.Camera);



        GameFlags.LockInput();

        CameraController.Initialize(SpriteManager.Camera);

        if (!InputManager.Xbox360GamePads[0].IsConnected)
        {
            InputManager.Xbox360GamePads[0].CreateDefaultButtonMap();
        }

        // Settings have to be loaded before GameSettings.Current is read below. A file that cannot
        // be read is only logged: Current keeps the defaults the GameSettings constructor gave it.
        try
        {
            GameSettings.Load();
        }
        catch (Exception exc)
        {
            ErrorReporter.LogError(exc);
        }

        DraggoFury.Persistant persistant = GameSettings.Current;

        MusicPlaylist.SetVolumes(persistant.GetMusicVolume(), persistant.GetEffectsVolume());

        StateLog.StartScreen(typeof(SplashScreen).FullName);
        // Syncs the level index to the screen that just started; SelectLevelIndex decides what
        // happens when it is not in the level list.
        SelectLevelIndex(StateLog.GetCurrentScreen().GetType());

        base.Initialize();


        ErrorReporter.LogInfo("GraphicsOptions.ResolutionWidth/Height: " + FlatRedBallServices.GraphicsOptions.ResolutionWidth + 
            "/" + FlatRedBallServices.GraphicsOptions.ResolutionHeight);

        StartupLoader.Load();

    }

    /// <summary>
    /// Sets CurrentLevelIndex to the position of value in the level list, comparing full names.
    /// Nothing changes when the list is empty or holds only value. If value is absent, IndexOf
    /// yields -1.
    /// </summary>
    public static void SelectLevelIndex(Type value)
    {
        if (GetLevelTypes().Where(item => item != value).Any())
        {
            CurrentLevelIndex = GetLevelTypes().Select(item => item.FullName).ToList().IndexOf(value.FullName);
        }
    }
    private void GoToLevelSelection()
    {
        StateLog.StartScreen(typeof(ChooseLevelScreen).FullName);
    }

    private static void SetResolution()
    {
        try
        {
            // Fullscreen 1024x768 is tried first. GameplayScreen.isBonusLevel is set when the
            // reported width is 1024 afterwards.
            FlatRedBallServices.GraphicsOptions.SetResolution(1024, 768);
            FlatRedBallServices.GraphicsOptions.IsFullScreen = true;

            if (FlatRedBallServices.GraphicsOptions.ResolutionWidth == 1024)
            {
                GameplayScreen.isBonusLevel = true;
            }
        }
        catch(Exception exc)
        {
            ErrorReporter.LogInfo("Error setting resolution to 1024x768 fullscreen");
            ErrorReporter.LogError(exc);
            // After a failure it falls back to windowed 1024x768. If that also fails, both errors
            // are only logged and no further mode is tried.
            try
            {
                FlatRedBallServices.GraphicsOptions.IsFullScreen = false;
                FlatRedBallServices.GraphicsOptions.SetResolution(1024, 768);
            }
            catch (Exception innerException)
            {
                ErrorReporter.LogInfo("Error setting resolution to windowed 1024x768");
                ErrorReporter.LogError(innerException);
            }
        }
    }

    /// <summary>
    /// Builds nine objects from the same .achx file, hides each one and adds it to the caller's
    /// list. If any constructor throws, the error is logged and the list keeps only the objects
    /// added before it.
    /// </summary>
    public static void AddStartupDestroyables(List<FlatRedBall.Graphics.IDestroyable> list)
    {
        try
        {
            ErrorReporter.LogInfo("Starting cache textures ");

            string file = "Content/Entities/01-SpaceCaptain2Fix.achx";

            BackdropLayer backdrop = new BackdropLayer(file);
            backdrop.GetVisual().Visible = false;
            list.Add(backdrop);

            OverlayLayer overlay = new OverlayLayer(file);
            list.Add(overlay);
            overlay.GetVisual().Visible = false;

            CloudLayer clouds = new CloudLayer(file);
            list.Add(clouds);
            clouds.GetVisual().Visible = false;

            BannerLayer banner = new BannerLayer(file);
            list.Add(banner);
            banner.GetVisual().Visible = false;

            Gargoyle gargoyle = new Gargoyle(file);
            list.Add(gargoyle);
            gargoyle.GetVisual().Visible = false;

            PlayerInput playerInput = new PlayerInput(file);
            list.Add(playerInput);
            playerInput.GetVisual().Visible = false;

            WaterLayer water = new WaterLayer(file);
            list.Add(water);
            water.GetVisual().Visible = false;

            ButtonRow buttonRow = new ButtonRow(file);
            list.Add(buttonRow);
            buttonRow.GetVisual().Visible = false;

            FrameLayer frame = new FrameLayer(file);
            list.Add(frame);
            frame.GetVisual().Visible = false;

            ErrorReporter.LogInfo("Finished cache textures ");
        }
        catch (Exception err)
        {
            ErrorReporter.LogError(err);
        }
    }

    protected override void Update(Microsoft.Xna.Framework.GameTime gameTime)
    {
        FlatRedBallServices.Update(gameTime);
        // Called every frame, after the engine update and before base.Update.
        StateLog.RestartCurrentScreen();

        base.Update(gameTime);
        if (GetCurrentScreen() != null)
        {
            // The HUD is updated only while the active screen is a GameplayScreen; for any other
            // screen GetCurrentScreen returns null.
            GetCurrentScreen().GetHud().Update();
        }
        HandleCameraZoomKeys();
    }

    /// <summary>
    /// KeyDown holds for every frame the key stays down, so the camera moves 20 units per frame,
    /// shifting Z and RelativeZ together. PageDown raises Z, PageUp lowers it, and each step is
    /// logged.
    /// </summary>
    private static void HandleCameraZoomKeys()
    {
        if (InputManager.Keyboard.KeyDown(Keys.PageDown))
        {
            SpriteManager.Camera.Z += 20;
            SpriteManager.Camera.RelativeZ += 20;
            ErrorReporter.LogInfo("Camera changed to: " + SpriteManager.Camera.Z);
        }
        if (InputManager.Keyboard.KeyDown(Keys.PageUp))
        {
            SpriteManager.Camera.Z -= 20;
            SpriteManager.Camera.RelativeZ -= 20;

            ErrorReporter.LogInfo("Camera changed to: " + SpriteManager.Camera.Z);
        }
    }

    protected override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
    {
        FlatRedBallServices.Draw();
        base.Draw(gameTime);
    }
}
