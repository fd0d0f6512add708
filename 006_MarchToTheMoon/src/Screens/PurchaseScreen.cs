/*
 * Shows a purchase prompt screen built from a scene file and exits the game when the player
 * presses Accept or Cancel. Initialize loads the scene and picks out seven texts by name, then
 * AddToManagers registers a pixel-coordinate layer and moves those texts onto it. CustomInitialize
 * fills two prompts with the current key bindings and can resize the layer from global orthogonal
 * sizes. Each frame, Activity polls input while the screen is unfinished and then updates the
 * scene. Destroy removes the scene and the layer.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Polygon = FlatRedBall.Math.Geometry.Polygon;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

namespace MarchToTheMoon.Screens
{
	public class PurchaseScreen : Screen
	{
        #region Fields

        private FlatRedBall.Scene SceneFile;
        private FlatRedBall.Graphics.Layer Layer2D;
        private FlatRedBall.Graphics.Text t1;
        private FlatRedBall.Graphics.Text t2;
        private FlatRedBall.Graphics.Text t3;
        private FlatRedBall.Graphics.Text t4;
        private FlatRedBall.Graphics.Text t5;
        private FlatRedBall.Graphics.Text t6;
        private FlatRedBall.Graphics.Text t7;
        #endregion

		public PurchaseScreen()
			: base("PurchaseScreen")
		{
		}

		public override void Initialize(bool addToManagers)
		{
			// CustomLoadStaticContent is empty, so this call does no loading yet.
			LoadStaticContent(ContentManagerName);
            
            SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/purchasescreen/scenefile.scnx", ContentManagerName);
			Layer2D = new FlatRedBall.Graphics.Layer();
			Layer2D.Name = "Layer2D";
			
            // The next line dereferences each lookup result, so every named text must exist in the
            // scene file.
            t1 = SceneFile.Texts.FindByName("Text");
            t1.AdjustPositionForPixelPerfectDrawing = true;
            
            t2 = SceneFile.Texts.FindByName("Text1");
            t2.AdjustPositionForPixelPerfectDrawing = true;
            
            t3 = SceneFile.Texts.FindByName("Text2");
            t3.AdjustPositionForPixelPerfectDrawing = true;
            
            t4 = SceneFile.Texts.FindByName("Text3");
            t4.AdjustPositionForPixelPerfectDrawing = true;
            
            t5 = SceneFile.Texts.FindByName("Text4");
            t5.AdjustPositionForPixelPerfectDrawing = true;
            
            t6 = SceneFile.Texts.FindByName("Text5");
            t6.AdjustPositionForPixelPerfectDrawing = true;
            
            t7 = SceneFile.Texts.FindByName("Text6");
            t7.AdjustPositionForPixelPerfectDrawing = true;
            
            // PostInitialize is an empty virtual hook that runs before base initialization and
            // before anything is added to managers.
            PostInitialize();
			base.Initialize(addToManagers);
            if (addToManagers)
			{
				// When addToManagers is false, the caller must call AddToManagers later or nothing
				// is shown.
				AddToManagers();
			}
		}

		public override void AddToManagers()
		{
			FlatRedBall.SpriteManager.AddLayer(Layer2D);
			            // Pixel coordinates are applied first, so CustomInitialize can later
			            // replace the orthogonal size with the global values.
			            Layer2D.UsePixelCoordinates();

            base.AddToManagers();
			// This call runs after the layer is registered, because it places the texts on
			// Layer2D.
			AddToManagersBottomUp();
			CustomInitialize();
		}

		public override void Activity(bool firstTimeCalled)
		{
			base.Activity(firstTimeCalled);

			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}
			// The scene is updated even after the screen's activity has finished.
			SceneFile.ManageAll();
		}

		public override void Destroy()
		{
			if (UnloadsContentManagerWhenDestroyed)
			{
				// The scene is removed with true only when a non-Global content manager is being
				// unloaded. In every other case it is removed with false.
				if (ContentManagerName == "Global")
				{
					SceneFile.RemoveFromManagers(false);
				}
				else
				{
					SceneFile.RemoveFromManagers(true);
				}
			}
			else
			{
				SceneFile.RemoveFromManagers(false);
			}
			if (Layer2D != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(Layer2D);
			}
			base.Destroy();
			CustomDestroy();
		}
		
		public virtual void PostInitialize()
		{
		}

		public virtual void AddToManagersBottomUp()
		{
			// The scene goes on the screen's own layer, and the seven texts are then moved onto
			// Layer2D.
			SceneFile.AddToManagers(mLayer);
            FlatRedBall.Graphics.TextManager.AddToLayer(t1, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(t2, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(t3, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(t4, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(t5, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(t6, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(t7, Layer2D);
		}
		public virtual void ConvertToManuallyUpdated()
		{
			SceneFile.ConvertToManuallyUpdated();
		}
		
		public static void LoadStaticContent(string contentManagerName)
		{
			CustomLoadStaticContent(contentManagerName);
		}

		private object GetMember(string memberName)
		{
			// Only "SceneFile" is recognised. Any other name returns null.
			switch(memberName)
			{
				case("SceneFile"):
					return SceneFile;
			}
			return null;
		}
		
		private void CustomInitialize()
		{
            GlobalData.audio.PlayMusic(Audio.SongName.Act3);
            // Both prompts are built from the current bindings, so remapped keys appear in the
            // text.
            t6.DisplayText = "Press " + Controls.GetString(Controls.BindingAction.Accept) + " to go to the purchase page.";
            t7.DisplayText = "Or press " + Controls.GetString(Controls.BindingAction.Cancel) + " to quit.";

            // A width of 0 is treated as unset, and the layer keeps the pixel-coordinate size set
            // in AddToManagers.
            if (GlobalData.OrthWidth != 0)
            {
                Layer2D.LayerCameraSettings.OrthogonalHeight = GlobalData.OrthHeight;
                Layer2D.LayerCameraSettings.OrthogonalWidth = GlobalData.OrthWidth;
            }
        }

        private void CustomActivity(bool firstTimeCalled)
        {
            // Accept is tested first, so it takes precedence if both buttons are pushed in the
            // same frame.
            if (Controls.Input_Accept(Controls.ButtonMethod.Pushed))
            {
                // UseShellExecute lets the operating system open the web address with its default
                // handler. The game then exits.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://game-store.example/marchtothemoon/purchase.php") { UseShellExecute = true });
                FlatRedBallServices.Game.Exit();
            }
            else if (Controls.Input_Cancel(Controls.ButtonMethod.Pushed))
            {
                FlatRedBallServices.Game.Exit();
            }
            
        }
		
		/// <summary>
		/// This runs after base.Destroy and is currently empty.
		/// </summary>
		private void CustomDestroy()
		{
		}
        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
	}
}
