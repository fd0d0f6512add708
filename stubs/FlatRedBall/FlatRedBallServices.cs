// Stand-in for the FlatRedBall engine (see README): start-up, the per-frame update and draw, and content.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Graphics;

namespace FlatRedBall
{
    public static partial class FlatRedBallServices
    {
        public const string GlobalContentManager = "Global";
        public static Game Game { get; private set; }
        public static GraphicsDeviceManager GraphicsDeviceManager { get; private set; }
        public static GraphicsDevice GraphicsDevice => GraphicsDeviceManager?.GraphicsDevice;
        public static GraphicsOptions GraphicsOptions { get; private set; }
        public static Random Random { get; set; } = new Random();
        public static int ClientWidth => GraphicsDevice?.PresentationParameters.BackBufferWidth ?? GraphicsDeviceManager.PreferredBackBufferWidth;
        public static int ClientHeight => GraphicsDevice?.PresentationParameters.BackBufferHeight ?? GraphicsDeviceManager.PreferredBackBufferHeight;
        public static bool IsInitialized { get; private set; }

        public static void InitializeFlatRedBall(Game game, GraphicsDeviceManager graphics) =>
            InitializeFlatRedBall(game, graphics, new GraphicsOptions());

        public static void InitializeFlatRedBall(Game game, GraphicsDeviceManager graphics, GraphicsOptions graphicsOptions)
        {
            Game = game;
            GraphicsDeviceManager = graphics;
            GraphicsOptions = graphicsOptions;
            graphicsOptions.Attach(graphics);
            if (graphics.GraphicsDevice == null) graphics.ApplyChanges();
            SpriteManager.Initialize();
            Screens.ScreenManager.Reset();
            Input.InputManager.Initialize();
            Gui.GuiManager.Initialize();
            IsInitialized = true;
        }

        public static void Update(GameTime gameTime)
        {
            TimeManager.Update(gameTime);
            Input.InputManager.Update();
            Gui.GuiManager.Control();
            Instructions.InstructionManager.Update();
            SpriteManager.Update();
            Math.Geometry.ShapeManager.Update();
            TextManager.Update();
            SpriteManager.UpdateDependencies();
        }

        /// <summary>Draws nothing but the camera's background colour.</summary>
        public static void Draw()
        {
            GraphicsDevice?.Clear(SpriteManager.Camera.BackgroundColor);
        }

        public static T Load<T>(string assetName) => Load<T>(assetName, GlobalContentManager);

        public static T Load<T>(string assetName, string contentManagerName) =>
            Content.ContentLoader.GetManager(contentManagerName).Load<T>(assetName);

        public static bool IsLoaded<T>(string assetName, string contentManagerName) =>
            Content.ContentLoader.GetManager(contentManagerName).IsAssetLoaded(assetName);

        public static bool IsLoaded(string assetName, string contentManagerName) => IsLoaded<object>(assetName, contentManagerName);

        public static Content.ContentManager GetContentManagerByName(string contentManagerName) =>
            Content.ContentLoader.GetManager(contentManagerName);

        public static void AddNonDisposable(string objectName, object objectToAdd, string contentManagerName) =>
            Content.ContentLoader.GetManager(contentManagerName).AddNonDisposable(objectName, objectToAdd);

        public static object GetNonDisposable(string objectName, string contentManagerName) =>
            Content.ContentLoader.GetManager(contentManagerName).GetNonDisposable(objectName);

        public static void Unload(string contentManagerName) => Content.ContentLoader.Unload(contentManagerName);
    }
}
