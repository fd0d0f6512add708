#region Using Statements
using System;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Localization;
using FlatRedBall.Utilities;
using FlatRedBall.Audio;
using FlatRedBall.IO;
using FlatRedBall.Input;
using FlatRedBall.Content;
using FlatRedBall.Performance.Measurement;
#if XNA
using FlatRedBall.IO.Csv;
using StateDictionary = FlatRedBall.Utilities.StateInterpolationPlugin.VariableDictionary<string>;
#else
using TimeManager = FlatRedBall.Instructions.TimeManager;
using Color = Microsoft.Xna.Framework.Graphics.Color;
#endif

using System.Linq;
using FlatRedBall.TileCollisions;
using EvnoTor.Entities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Math;

#if XNA || WINDOWS_8
using System.Xml.Serialization;
#endif
using FlatRedBall.Screens;
using EvnoTor.Entities;
using FlatRedBall.Math.Geometry;
using System;
#if XNA || WINDOWS_8
using Rectangle = Microsoft.Xna.Framework.Rectangle;
#elif MONOGAME
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Color = Microsoft.Xna.Framework.Color;
#elif FRB_MDX
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
#endif

#if WINDOWS_PHONE
using Color = Microsoft.Xna.Framework.Graphics.Color;
#endif

#endregion

namespace EvnoTor.Screens
{
	public class Level1 : LevelBase
	{
        // This is made static so that static lazy-loaded content can access it.
        protected static FlatRedBall.Scene Layout;
        protected static FlatRedBall.Math.Geometry.ShapeCollection CollisionPresent;
        private Entities.Activators.StateChanger.Gate GateInstance;
        private Entities.Activators.StateChanger.Message MessageTest;
        private Entities.Activators.Traps.SpikeTrap BottomSpikes;
        private Entities.Activators.Puzzle.Switch SwitchInstance;
        private Entities.Activators.Bat BatInstance;
        private Entities.Extra.Bugs BugsInstance;
        private Entities.Extra.Bats BatsInstance;
		
		private void CustomInitialize()
		{
		}
		private void CustomActivity(bool firstTimeCalled)
		{
		}
		private void CustomDestroy()
		{
		}


        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }
        public Level1() 
			: base()
		{
		}

        // Generated Initialize
		public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            LevelPresentCollision = CollisionPresent;
            PresentLayout = Layout;
            GateInstance = new Entities.Activators.StateChanger.Gate(ContentManagerName, false);
			GateInstance.Name = "GateInstance";
			MessageTest = new Entities.Activators.StateChanger.Message(ContentManagerName, false);
			MessageTest.Name = "MessageTest";
			BottomSpikes = new Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
			BottomSpikes.Name = "BottomSpikes";
			SwitchInstance = new Entities.Activators.Puzzle.Switch(ContentManagerName, false);
			SwitchInstance.Name = "SwitchInstance";
			BatInstance = new Entities.Activators.Bat(ContentManagerName, false);
			BatInstance.Name = "BatInstance";
            PastLayout = new FlatRedBall.Scene();
            LevelPastCollision = new FlatRedBall.Math.Geometry.ShapeCollection();
			BugsInstance = new Entities.Extra.Bugs(ContentManagerName, false);
			BugsInstance.Name = "BugsInstance";
			BatsInstance = new Entities.Extra.Bats(ContentManagerName, false);
			BatsInstance.Name = "BatsInstance";
            NextScreen = typeof(EvnoTor.Screens.Level2).FullName;
            base.Initialize(addToManagers);
		}
		
        public override void AddToManagers()
		{
			base.AddToManagers();
			CustomInitialize();
		}


        /// <summary>
        /// Method that is called by the Screen's Activity method. New logic for a derived screen should go in CustomActivity.
        /// </summary>
        /// <param name="firstTimeCalled">Whether this is the first time this screen has been called.</param>
        public override void Activity(bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				BugsInstance.Activity();
				BatsInstance.Activity();


			}
			
			base.Activity(firstTimeCalled);

			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}
            PresentLayout.ManageAll();
            PastLayout.ManageAll();
		}

        ///<summary>
        /// Destroys the screen, removing all Entities and Lists at the Screen and all levels below from the engine and Factories.
        ///</summary>
        public override void Destroy()
		{
            EvnoTor.Factories.ProjectileFactory.Destroy();
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Layout.RemoveFromManagers(clearAssets: ContentManagerName != "Global");
            }
            else
            {
                Layout.RemoveFromManagers(clearAssets: false);
            }
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Layout = null;
            }
            else
            {
                Layout.MakeOneWay();
            }
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                CollisionPresent.RemoveFromManagers(clearAssets: ContentManagerName != "Global");
            }
            else
            {
                CollisionPresent.RemoveFromManagers(clearAssets: false);
            }
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                CollisionPresent = null;
            }
            else
            {
                CollisionPresent.MakeOneWay();
            }
            if (LevelPastCollision != null)
            {
                LevelPastCollision.RemoveFromManagers(clearAssets: ContentManagerName != "Global");
            }
            if (BugsInstance != null)
            {
                BugsInstance.Destroy();
                BugsInstance.Detach();
            }
            if (BatsInstance != null)
            {
                BatsInstance.Destroy();
                BatsInstance.Detach();
            }

            base.Destroy();

            
            CustomDestroy();
		}

        public override void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            if (HeroInstance.Parent == null)
            {
                HeroInstance.X = -11.0268f;
            }
            else
            {
                HeroInstance.RelativeX = -11.0268f;
            }
            if (HeroInstance.Parent == null)
            {
                HeroInstance.Y = -2.112489f;
            }
            else
            {
                HeroInstance.RelativeY = -2.112489f;
            }
            HeroInstance.HasHat = false;
            LevelObjects.Add(GateInstance);
            if (GateInstance.Parent == null)
            {
                GateInstance.X = 12.1055f;
            }
            else
            {
                GateInstance.RelativeX = 12.1055f;
            }
            if (GateInstance.Parent == null)
            {
                GateInstance.Y = 1.98392f;
            }
            else
            {
                GateInstance.RelativeY = 1.98392f;
            }
            GateInstance.CurrentState = Entities.Activators.StateChanger.Gate.VariableState.GoalLvl1;
            LevelObjects.Add(MessageTest);
            if (MessageTest.Parent == null)
            {
                MessageTest.X = 4.350135f;
            }
            else
            {
                MessageTest.RelativeX = 4.350135f;
            }
            if (MessageTest.Parent == null)
            {
                MessageTest.Y = 0.1630242f;
            }
            else
            {
                MessageTest.RelativeY = 0.1630242f;
            }
            MessageTest.MessageID = "StartText";
            LevelObjects.Add(BottomSpikes);
            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.X = -12.54277f;
            }
            else
            {
                BottomSpikes.RelativeX = -12.54277f;
            }
            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.Y = -4.175765f;
            }
            else
            {
                BottomSpikes.RelativeY = -4.175765f;
            }
            BottomSpikes.Activated = true;
            BottomSpikes.recurring = 50;
            BottomSpikes.SpikeNatural = true;
            LevelObjects.Add(SwitchInstance);
            if (SwitchInstance.Parent == null)
            {
                SwitchInstance.X = 0.8642474f;
            }
            else
            {
                SwitchInstance.RelativeX = 0.8642474f;
            }
            if (SwitchInstance.Parent == null)
            {
                SwitchInstance.Y = -2.239156f;
            }
            else
            {
                SwitchInstance.RelativeY = -2.239156f;
            }
            SwitchInstance.ConnectedEntities = "BatInstance";
            SwitchInstance.Invisible = true;
            LevelObjects.Add(BatInstance);
            if (BatInstance.Parent == null)
            {
                BatInstance.X = 1.752147f;
            }
            else
            {
                BatInstance.RelativeX = 1.752147f;
            }
            if (BatInstance.Parent == null)
            {
                BatInstance.Y = -2.687791f;
            }
            else
            {
                BatInstance.RelativeY = -2.687791f;
            }
            BatInstance.Activated = false;
            BatInstance.Speed = 2f;
            BugsInstance.IsBugPack = true;
            BugsInstance.CurrentState = Entities.Extra.Bugs.VariableState.Mosquito;
            if (BugsInstance.Parent == null)
            {
                BugsInstance.X = -3.773067f;
            }
            else
            {
                BugsInstance.RelativeX = -3.773067f;
            }
            if (BugsInstance.Parent == null)
            {
                BugsInstance.Y = -0.182186f;
            }
            else
            {
                BugsInstance.RelativeY = -0.182186f;
            }
            if (BatsInstance.Parent == null)
            {
                BatsInstance.X = 8.61693f;
            }
            else
            {
                BatsInstance.RelativeX = 8.61693f;
            }
            if (BatsInstance.Parent == null)
            {
                BatsInstance.Y = -0.5790328f;
            }
            else
            {
                BatsInstance.RelativeY = -0.5790328f;
            }




            
            StartTime = 1;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public override void AddToManagersBottomUp()
		{
            base.AddToManagersBottomUp();
            Layout.AddToManagers(mLayer);
            CollisionPresent.AddToManagers(mLayer);
            if (HeroInstance.Parent == null)
            {
                HeroInstance.X = -11.0268f;
            }
            else
            {
                HeroInstance.RelativeX = -11.0268f;
            }
            if (HeroInstance.Parent == null)
            {
                HeroInstance.Y = -2.112489f;
            }
            else
            {
                HeroInstance.RelativeY = -2.112489f;
            }

            HeroInstance.HasHat = false;
			GateInstance.AddToManagers(mLayer);
            if (GateInstance.Parent == null)
            {
                GateInstance.X = 12.1055f;
            }
            else
            {
                GateInstance.RelativeX = 12.1055f;
            }
            if (GateInstance.Parent == null)
            {
                GateInstance.Y = 1.98392f;
            }
            else
            {
                GateInstance.RelativeY = 1.98392f;
            }

            GateInstance.CurrentState = Entities.Activators.StateChanger.Gate.VariableState.GoalLvl1;
			MessageTest.AddToManagers(mLayer);
            if (MessageTest.Parent == null)
            {
                MessageTest.X = 4.350135f;
            }
            else
            {
                MessageTest.RelativeX = 4.350135f;
            }

            if (MessageTest.Parent == null)
            {
                MessageTest.Y = 0.1630242f;
            }
            else
            {
                MessageTest.RelativeY = 0.1630242f;
            }

            MessageTest.MessageID = "StartText";
			BottomSpikes.AddToManagers(mLayer);
            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.X = -12.54277f;
            }
            else
            {
                BottomSpikes.RelativeX = -12.54277f;
            }

            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.Y = -4.175765f;
            }
            else
            {
                BottomSpikes.RelativeY = -4.175765f;
            }

            BottomSpikes.Activated = true;
			BottomSpikes.recurring = 50;
			BottomSpikes.SpikeNatural = true;

            SwitchInstance.AddToManagers(mLayer);
            if (SwitchInstance.Parent == null)
            {
                SwitchInstance.X = 0.8642474f;
            }
            else
            {
                SwitchInstance.RelativeX = 0.8642474f;
            }
            if (SwitchInstance.Parent == null)
            {
                SwitchInstance.Y = -2.239156f;
            }
            else
            {
                SwitchInstance.RelativeY = -2.239156f;
            }

            SwitchInstance.ConnectedEntities = "BatInstance";
			SwitchInstance.Invisible = true;

            BatInstance.AddToManagers(mLayer);
            if (BatInstance.Parent == null)
            {
                BatInstance.X = 1.752147f;
            }
            else
            {
                BatInstance.RelativeX = 1.752147f;
            }
            if (BatInstance.Parent == null)
            {
                BatInstance.Y = -2.687791f;
            }
            else
            {
                BatInstance.RelativeY = -2.687791f;
            }

            BatInstance.Activated = false;
			BatInstance.Speed = 2f;
			LevelPastCollision.AddToManagers();
            BugsInstance.AddToManagers(mLayer);
            BugsInstance.IsBugPack = true;
            BugsInstance.CurrentState = Entities.Extra.Bugs.VariableState.Mosquito;
            if (BugsInstance.Parent == null)
            {
                BugsInstance.X = -3.773067f;
            }
            else
            {
                BugsInstance.RelativeX = -3.773067f;
            }
            if (BugsInstance.Parent == null)
            {
                BugsInstance.Y = -0.182186f;
            }
            else
            {
                BugsInstance.RelativeY = -0.182186f;
            }
            BatsInstance.AddToManagers(mLayer);
            if (BatsInstance.Parent == null)
            {
                BatsInstance.X = 8.61693f;
            }
            else
            {
                BatsInstance.RelativeX = 8.61693f;
            }
            if (BatsInstance.Parent == null)
            {
                BatsInstance.Y = -0.5790328f;
            }
            else
            {
                BatsInstance.RelativeY = -0.5790328f;
            }
            StartTime = 1;
            
		}

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            BugsInstance.ConvertToManuallyUpdated();
            BatsInstance.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
		{
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
			LevelBase.LoadStaticContent(contentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level1/layout.scnx", contentManagerName);
            Layout = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level1/layout.scnx", contentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level1/collisionpresent.shcx", contentManagerName);
            CollisionPresent = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level1/collisionpresent.shcx", contentManagerName);

            Entities.Extra.Bugs.LoadStaticContent(contentManagerName);
            Entities.Extra.Bats.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
		}
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "Layout":
                    return Layout;
                case  "CollisionPresent":
                    return CollisionPresent;
            }
            return null;
        }

        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "Layout":
                    return Layout;
                case  "CollisionPresent":
                    return CollisionPresent;
            }
            return null;
        }

        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "Layout":
                    return Layout;
                case  "CollisionPresent":
                    return CollisionPresent;
            }
            return null;
        }
	}
}
