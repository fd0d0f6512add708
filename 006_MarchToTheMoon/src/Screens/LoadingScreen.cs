/*
 * Runs a loading screen that shows a random tip and two rat sprites while it loads game content
 * into the global content manager in timed steps. On its first update it starts loading the title
 * screen in the background. After that, it performs one numbered load step every thirteen updates
 * and moves the rats closer together as the steps advance. When the step counter reaches 21, it
 * moves to the title screen. Its setup, update and teardown follow the screen base class's
 * lifecycle, and its custom hooks run at fixed points in that lifecycle.
 */
#define LIGHTWEIGHT
#define PORTRAIT
#define WINDOWS
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Collision;

using FlatRedBall.Screens;
using MarchToTheMoon.Entities;
using FlatRedBall.Graphics;
namespace MarchToTheMoon.Screens
{
	public class LoadingScreen : Screen
	{
        const int ratStartPosition = 400;
        /// <summary>
        /// Starts at -1 so the first Activity call raises it to 0. It then cycles through 0 to 12,
        /// which makes one load step fire every thirteen updates.
        /// </summary>
        int loopCounter = -1;
        /// <summary>
        /// Counts the load steps already run. It picks the switch case and drives both rat
        /// positions; it is never reset, so each case runs at most once.
        /// </summary>
        int offset = 0;

        /// <summary>
        /// Loaded from a scene file. The texts and sprites below are looked up inside it by name
        /// rather than created in code.
        /// </summary>
        private FlatRedBall.Scene SceneFile;
        private FlatRedBall.Graphics.Text LoadingText;
        private FlatRedBall.Sprite rat;
        /// <summary>
        /// Created in code rather than taken from the scene, and switched to pixel coordinates once
        /// it is registered.
        /// </summary>
        private FlatRedBall.Graphics.Layer Layer2D;
        private FlatRedBall.Sprite fastrat;
        private FlatRedBall.Graphics.Text protip;

        public LoadingScreen()
            : base("LoadingScreen")
        {
        }

        /// <summary>
        /// Order matters: static content and the scene are loaded, then named objects are fetched
        /// and the layer is built, all before AddToManagers. AddToManagers places these objects on
        /// the layer and sets the tip text, so all of them must already be assigned.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>("content/screens/loadingscreen/scenefile.scnx", ContentManagerName);
            LoadingText = SceneFile.Texts.FindByName("Text");
            LoadingText.AdjustPositionForPixelPerfectDrawing = true;
            rat = SceneFile.Sprites.FindByName("rat_center1");
            Layer2D = new FlatRedBall.Graphics.Layer();
            Layer2D.Name = "Layer2D";
            fastrat = SceneFile.Sprites.FindByName("fastrat_center1");
            protip = SceneFile.Texts.FindByName("ProTip");
            protip.AdjustPositionForPixelPerfectDrawing = true;

            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
        }

        public override void AddToManagers()
        {
            // The layer is registered before UsePixelCoordinates is called, and before
            // AddToManagersBottomUp places objects onto it.
            SpriteManager.AddLayer(Layer2D);
            Layer2D.UsePixelCoordinates();
            base.AddToManagers();
            AddToManagersBottomUp();
            // Runs last so that protip is already on its layer when its text and wrapping are set.
            CustomInitialize();
        }

        /// <summary>
        /// The base update runs first. Custom logic is skipped once the screen is finished, for
        /// example after MoveToScreen. The scene is still managed on every call, so its objects
        /// keep updating.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            SceneFile.ManageAll();
        }

        public override void Destroy()
        {
            if (UnloadsContentManagerWhenDestroyed)
            {
                // Passes true only when this screen's content manager is not the one named
                // "Global".
                SceneFile.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                SceneFile.RemoveFromManagers(false);
            }
            // Each object is detached and removed only if its field is non-null.
            if (LoadingText != null)
            {
                LoadingText.Detach();
                TextManager.RemoveText(LoadingText);
            }
            if (rat != null)
            {
                rat.Detach();
                SpriteManager.RemoveSprite(rat);
            }
            if (Layer2D != null)
            {
                SpriteManager.RemoveLayer(Layer2D);
            }
            if (fastrat != null)
            {
                fastrat.Detach();
                SpriteManager.RemoveSprite(fastrat);
            }
            if (protip != null)
            {
                protip.Detach();
                TextManager.RemoveText(protip);
            }

            // The base teardown runs before the custom hook.
            base.Destroy();
            CustomDestroy();
        }

        public virtual void PostInitialize()
        {
        }

        /// <summary>
        /// The whole scene first goes onto the screen's default layer. The named text and sprite
        /// objects are then moved onto Layer2D, so they draw in pixel coordinates.
        /// </summary>
        public virtual void AddToManagersBottomUp()
        {
            SceneFile.AddToManagers(mLayer);
            TextManager.AddToLayer(LoadingText, Layer2D);
            SpriteManager.AddToLayer(rat, Layer2D);
            SpriteManager.AddToLayer(fastrat, Layer2D);
            TextManager.AddToLayer(protip, Layer2D);
        }

        /// <summary>
        /// Hands the scene and each named object over to manual updating, one call per object
        /// registered in AddToManagersBottomUp.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            SceneFile.ConvertToManuallyUpdated();
            TextManager.ConvertToManuallyUpdated(LoadingText);
            SpriteManager.ConvertToManuallyUpdated(rat);
            SpriteManager.ConvertToManuallyUpdated(fastrat);
            TextManager.ConvertToManuallyUpdated(protip);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Resolves member names as strings. Only "SceneFile" is recognised; any other name yields
        /// null.
        /// </summary>
        private object GetMember(string memberName)
        {
            switch (memberName)
            {
                case "SceneFile":
                    return SceneFile;
            }
            return null;
        }

		/// <summary>
		/// Builds a list of 22 tips and shows one of them, chosen by the shared random generator,
		/// in the protip text.
		/// </summary>
		void CustomInitialize()
		{
            List<String> protips = new List<string>();
            protips.Add("Damage boosts are passed on to your minions.");
            protips.Add("You can reallocate your skill points at any time.");
            protips.Add("The direction that minions start moving depends on your location.");
            protips.Add("Wolves are the only minions that damage on touch.");
            protips.Add("Rush Cloud (Illusion) can be useful for getting rid of annoying enemies");
            protips.Add("The Paladin skillset has many boosts which are most helpful when matched with a second skillset.");
            protips.Add("Don't like a certain skill?  Press Right Trigger to get your points back.");
            protips.Add("There is a secret unlock after unlocking everything else.");
            protips.Add("Summoners start off weak, but can end up very powerful.");
            protips.Add("Keep marching!");
            protips.Add("Plasma rats do not make good pets.");
            protips.Add("Yes, marching to the moon is possible.  Give it a try!");
            protips.Add("The necromancy abilities require you to kill with the bolt spells to get a minion.");
            protips.Add("Don't trust the chickens.  Many of them are insane.");
            protips.Add("Stop blowing up alien technology.  A scientist might want it.");
            protips.Add("Most minions get a second attack at level 15.");
            protips.Add("Don't forget to floss.");
            protips.Add("Moon bacon is delicious.");
            protips.Add("Bomb bots only want love.  Give them a hug.");
            protips.Add("The story continues in each difficulty setting.");
            protips.Add("Follow @GarvetorGames on Twitter!");
            protips.Add("Check http://www.garvetorgames.example for more information.");
            // Wrapping at 750 units lets the longer tips span several lines instead of running
            // past the layer.
            protip.MaxWidth = 750;
            protip.MaxWidthBehavior = MaxWidthBehavior.Wrap;
            // The upper bound is the list's count, so the pick depends on GlobalData.rand
            // returning an index below that count.
            protip.DisplayText = protips[GlobalData.rand.Next(protips.Count)];
            
		}

		void CustomActivity(bool firstTimeCalled)
		{
            // Only the first update starts the background load of the title screen, identified by
            // its type's full name, while the numbered steps below run in the foreground.
            if (firstTimeCalled)
            {
                this.StartAsyncLoad(typeof(TitleScreen).FullName);
            }

            loopCounter++;
            // The counter reaches 13 and wraps to 0, keeping it in the range 0 to 12.
            if (loopCounter > 12)
            {

                loopCounter = 0;
            }
            // The first step fires on the twelfth update (counter 0 through 11). Each later step
            // fires thirteen updates after the previous one.
            if (loopCounter == 11)
            {
                // Each case loads the static content of one or more types, or part of the audio,
                // into the global content manager, so the content outlives this screen.
                switch (offset)
                {
                    case 0:
                        GroundItem.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 1:
                        Blast.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 2:
                        OptionsScreen.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 3:
                        OutfitSelectScreen.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 4:
                        Gameplay.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 5:
                        LevelSelect.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 6:
                        GlobalData.audio.LoadFirst();
                        break;
                    case 7:
                        GlobalData.audio.LoadSecond();
                        break;
                    case 8:
                        Enemy.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 9:
                        Minion.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        GameplayDetailer.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 10:
                        FighterBase.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 11:
                        DifficultySelect.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 12:
                        LevelSelectTile.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 13:
                        NewNameScreen.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 14:
                        SkillPopUp.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 15:
                        CharacterSelect.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 16:
                        TitleButton.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        Descriptor.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 17:
                        Background.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        CharacterSelecter.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                   
                    case 19:
                        SliderBar.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        ActSelect.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 20:
                        OutfitSelect.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        OutfitSelectColor.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        UpDownArrow.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                        break;
                    case 21:

                        // The final step leaves for the title screen, which was already being
                        // loaded in the background since the first update.
                        this.MoveToScreen(typeof(TitleScreen).FullName);

                        break;


                }
                // The increment happens after the switch, so the case that just ran used the old
                // value. It also means the rat positions below reflect the number of steps
                // completed.
                offset++;

                float counterMax = 22;
                // The division uses float because counterMax is a float. For example, when offset
                // is 11, rat.X is -400 + 0.5 × 384 = -208 and fastrat.X is 208. After step 21,
                // offset is 22, giving -16 and 16.
                rat.X = -400 + (offset/counterMax) *384;
                fastrat.X = 400 - (offset / counterMax) * 384;
            }
            
            
        }

		void CustomDestroy()
		{
            
          
       
            
		}

        static void CustomLoadStaticContent(string contentManagerName)
        {

            

        }
	}
}
