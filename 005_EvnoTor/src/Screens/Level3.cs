/*
 * Builds and runs a game level made of two scenes, a present and a past layout, each paired with
 * its own collision shape collection, plus a fixed set of traps, loose platforms, checkpoints,
 * bats, a switch, a gate and a portal. Initialize loads the four shared static content files,
 * hands them to the base level, creates every entity, names the next screen and then calls the
 * base initializer. PostInitialize and AddToManagersBottomUp both place each entity at hard-coded
 * coordinates and set its tuning values; the first also registers entities in LevelObjects, the
 * second adds them and the loaded content to mLayer. Activity drives both scenes on each call, and
 * Destroy releases the four static content objects according to which content manager loaded them.
 */
namespace EvnoTor.Screens
{
	/// <summary>
	/// Level3 extends LevelBase: it supplies the base's two layouts and two collision collections,
	/// sets NextScreen to Level4, and fills the base's LevelObjects list with the entities declared
	/// below.
	/// </summary>
	public class Level3 : EvnoTor.Screens.LevelBase
	{
		/// <summary>
		/// Static, so one object is shared by every Level3 instance; LoadStaticContent assigns it
		/// from collisionpresent.shcx, Destroy may set it back to null, and it stays null until the
		/// next LoadStaticContent call assigns it again.
		/// </summary>
		protected static FlatRedBall.Math.Geometry.ShapeCollection CollisionPresent;
		/// <summary>
		/// Scene loaded from present.scnx; Initialize passes this reference to base.PresentLayout,
		/// and Activity calls ManageAll on it through that property.
		/// </summary>
		protected static FlatRedBall.Scene Present;
		/// <summary>
		/// Scene loaded from past.scnx; it becomes base.PastLayout and is hidden at the end of both
		/// PostInitialize and AddToManagersBottomUp, so the level starts with only the present
		/// scene visible.
		/// </summary>
		protected static FlatRedBall.Scene Past;
		/// <summary>
		/// Shapes loaded from collisionpast.shcx and passed to base.LevelPastCollision; like the
		/// other three static fields it is added to mLayer in AddToManagersBottomUp and released in
		/// Destroy.
		/// </summary>
		protected static FlatRedBall.Math.Geometry.ShapeCollection CollisionPast;

		/// <summary>
		/// Each entity field below is created in Initialize with the shared ContentManagerName and
		/// given a Name equal to its field name; its position and settings are applied later, in
		/// both PostInitialize and AddToManagersBottomUp.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.SpikeTrap BottomSpikes;
		private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance;
		private EvnoTor.Entities.Activators.StateChanger.Portal PortalInstance;
		/// <summary>
		/// The loose platform fields keep the numbering of their names, which skips some numbers;
		/// most are set to the PresentLarge state, and only Instance11 and Instance19 use
		/// PresentSmall.
		/// </summary>
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance1;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance4;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance6;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance7;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance9;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance10;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance16;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance13;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance11;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance19;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance12;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance14;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance15;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance17;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance18;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance20;
		/// <summary>
		/// The four SpikeTrapInstancePresent traps each get DestroyedTime 2, Activated true,
		/// SpikeNatural true and their own recurring value: 11, 4, 30 and 29 for numbers 1, 2, 4
		/// and 5.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstancePresent1;
		private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstancePresent2;
		private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstancePresent4;
		private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstancePresent5;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance26;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance27;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance28;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance29;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance30;
		/// <summary>
		/// Three arrow traps, each rotated about Z: Instance2 by 3.141593 radians, Instance3 and
		/// Instance4 by 1.570796 radians, with DegreeToRad set to the matching degree count of 180
		/// or 90.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance2;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance3;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance4;
		/// <summary>
		/// The gate only receives a position, (26.2485, 2.182409); no other property is set on it
		/// in this class.
		/// </summary>
		private EvnoTor.Entities.Activators.StateChanger.Gate GateInstance;
		/// <summary>
		/// Three checkpoints: CheckpointInstance gets DestroyedTime 1, CheckpointInstance3 gets 2,
		/// and CheckpointInstance2 gets none, so it keeps whatever value the Checkpoint type starts
		/// with.
		/// </summary>
		private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance;
		private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance3;
		private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance2;
		/// <summary>
		/// Four bats that share DestroyedTime 0, XDirection 1 and YDirection -0.7 and differ only
		/// in start position; their Name values are the strings that SwitchBats lists in
		/// ConnectedEntities.
		/// </summary>
		private EvnoTor.Entities.Activators.Bat Bat1;
		private EvnoTor.Entities.Activators.Bat Bat4;
		private EvnoTor.Entities.Activators.Bat Bat3;
		private EvnoTor.Entities.Activators.Bat Bat2;
		/// <summary>
		/// Switch whose ConnectedEntities string names the four bats and whose Invisible flag is
		/// set to true.
		/// </summary>
		private EvnoTor.Entities.Activators.Puzzle.Switch SwitchBats;
		/// <summary>
		/// Declared and created last; it is positioned at (-26.2908, 1.970692) with DestroyedTime 2
		/// and the PresentLarge state.
		/// </summary>
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance;

		/// <summary>
		/// Empty hook; AddToManagers calls it after base.AddToManagers, so code placed here runs
		/// once the base step is done.
		/// </summary>
		private void CustomInitialize()
		{
		}

		/// <summary>
		/// Empty per-call hook; Activity only calls it while IsActivityFinished is false, after
		/// base.Activity has run for that call.
		/// </summary>
		private void CustomActivity(bool firstTimeCalled)
		{
		}

		/// <summary>
		/// Empty hook called as the very last step of Destroy, after the static content is released
		/// and base.Destroy has returned.
		/// </summary>
		private void CustomDestroy()
		{
		}

		/// <summary>
		/// Empty hook run at the end of LoadStaticContent, after the four files are loaded, so code
		/// here can rely on the four static fields being assigned.
		/// </summary>
		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}
		
        /// <summary>
        /// The constructor does no work; every field is filled by Initialize, so an instance is not
        /// ready for use until Initialize has been called.
        /// </summary>
        public Level3()
        {
        }

		/// <summary>
		/// Order matters here: static content is loaded and handed to the base first, then every
		/// entity is constructed, then NextScreen is set, and only then does base.Initialize run,
		/// so every field this class owns is non-null by the time the base code executes.
		/// </summary>
		public override void Initialize(bool addToManagers)
		{
			// Runs on every Initialize, so the four static fields are reloaded even if a previous
			// Destroy set them to null; it throws ArgumentException when ContentManagerName is
			// null or has zero length.
			LoadStaticContent(ContentManagerName);
			// The base properties receive the same object references as the static fields, so a
			// change made through either name affects the same scene or shape collection.
			base.LevelPresentCollision = CollisionPresent;
			base.PresentLayout = Present;
			base.PastLayout = Past;
			base.LevelPastCollision = CollisionPast;


			// Every entity is built with the screen's ContentManagerName and false as its second
			// argument; each is placed on mLayer explicitly through AddToManagers(mLayer) in
			// AddToManagersBottomUp.
			BottomSpikes = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
			BottomSpikes.Name = "BottomSpikes";
			SpikeTrapInstance = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
			SpikeTrapInstance.Name = "SpikeTrapInstance";
			PortalInstance = new EvnoTor.Entities.Activators.StateChanger.Portal(ContentManagerName, false);
			PortalInstance.Name = "PortalInstance";
			// Loose platforms are created in field-declaration order, which is also the order they
			// are added to LevelObjects and to the layer later, rather than their numeric order.
			LoosePlatformInstance1 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance1.Name = "LoosePlatformInstance1";
			LoosePlatformInstance4 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance4.Name = "LoosePlatformInstance4";
			LoosePlatformInstance6 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance6.Name = "LoosePlatformInstance6";
			LoosePlatformInstance7 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance7.Name = "LoosePlatformInstance7";
			LoosePlatformInstance9 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance9.Name = "LoosePlatformInstance9";
			LoosePlatformInstance10 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance10.Name = "LoosePlatformInstance10";
			LoosePlatformInstance16 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance16.Name = "LoosePlatformInstance16";
			LoosePlatformInstance13 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance13.Name = "LoosePlatformInstance13";
			LoosePlatformInstance11 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance11.Name = "LoosePlatformInstance11";
			LoosePlatformInstance19 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance19.Name = "LoosePlatformInstance19";
			LoosePlatformInstance12 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance12.Name = "LoosePlatformInstance12";
			LoosePlatformInstance14 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance14.Name = "LoosePlatformInstance14";
			LoosePlatformInstance15 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance15.Name = "LoosePlatformInstance15";
			LoosePlatformInstance17 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance17.Name = "LoosePlatformInstance17";
			LoosePlatformInstance18 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance18.Name = "LoosePlatformInstance18";
			LoosePlatformInstance20 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance20.Name = "LoosePlatformInstance20";
			SpikeTrapInstancePresent1 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
			SpikeTrapInstancePresent1.Name = "SpikeTrapInstancePresent1";
			SpikeTrapInstancePresent2 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
			SpikeTrapInstancePresent2.Name = "SpikeTrapInstancePresent2";
			SpikeTrapInstancePresent4 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
			SpikeTrapInstancePresent4.Name = "SpikeTrapInstancePresent4";
			SpikeTrapInstancePresent5 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
			SpikeTrapInstancePresent5.Name = "SpikeTrapInstancePresent5";
			LoosePlatformInstance26 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance26.Name = "LoosePlatformInstance26";
			LoosePlatformInstance27 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance27.Name = "LoosePlatformInstance27";
			LoosePlatformInstance28 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance28.Name = "LoosePlatformInstance28";
			LoosePlatformInstance29 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance29.Name = "LoosePlatformInstance29";
			LoosePlatformInstance30 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance30.Name = "LoosePlatformInstance30";
			ArrowTrapInstance2 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			ArrowTrapInstance2.Name = "ArrowTrapInstance2";
			ArrowTrapInstance3 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			ArrowTrapInstance3.Name = "ArrowTrapInstance3";
			ArrowTrapInstance4 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			ArrowTrapInstance4.Name = "ArrowTrapInstance4";
			// The gate, checkpoints, bats and switch complete the set; as for every entity here,
			// each constructor call is followed at once by its Name assignment.
			GateInstance = new EvnoTor.Entities.Activators.StateChanger.Gate(ContentManagerName, false);
			GateInstance.Name = "GateInstance";
			CheckpointInstance = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
			CheckpointInstance.Name = "CheckpointInstance";
			CheckpointInstance3 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
			CheckpointInstance3.Name = "CheckpointInstance3";
			CheckpointInstance2 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
			CheckpointInstance2.Name = "CheckpointInstance2";
			// The four bat Name values, "Bat1" through "Bat4", are the exact strings joined by
			// semicolons in SwitchBats.ConnectedEntities; renaming one here without editing that
			// string leaves the two out of step.
			Bat1 = new EvnoTor.Entities.Activators.Bat(ContentManagerName, false);
			Bat1.Name = "Bat1";
			Bat4 = new EvnoTor.Entities.Activators.Bat(ContentManagerName, false);
			Bat4.Name = "Bat4";
			Bat3 = new EvnoTor.Entities.Activators.Bat(ContentManagerName, false);
			Bat3.Name = "Bat3";
			Bat2 = new EvnoTor.Entities.Activators.Bat(ContentManagerName, false);
			Bat2.Name = "Bat2";
			// The switch is created after the four bats it names; its ConnectedEntities and
			// Invisible values are only set in PostInitialize and AddToManagersBottomUp.
			SwitchBats = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
			SwitchBats.Name = "SwitchBats";
			LoosePlatformInstance = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance.Name = "LoosePlatformInstance";

            // Stores the full type name of Level4 as a string, "EvnoTor.Screens.Level4", so the
            // next screen is identified by name rather than by a Type object.
            NextScreen = typeof(EvnoTor.Screens.Level4).FullName;
            // Called last with the caller's addToManagers flag, after all layout, collision and
            // entity fields are assigned.
            base.Initialize(addToManagers);
		}
		
        /// <summary>
        /// Lets LevelBase do its own adding first and runs CustomInitialize second, so custom code
        /// sees the screen after the base step has finished.
        /// </summary>
        public override void AddToManagers ()
        {
            base.AddToManagers();
            this.CustomInitialize();
        }


		/// <summary>
		/// Each call advances the base level first, runs the custom hook only while the screen is
		/// not finished, and then updates both scenes.
		/// </summary>
		public override void Activity(bool firstTimeCalled)
		{
            base.Activity(firstTimeCalled);
            // IsActivityFinished is read after base.Activity, so a finish set during the base step
            // already skips CustomActivity in the same call.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            // Both layouts are managed on every call, even after the activity has finished and
            // whether or not PastLayout is visible; they must be non-null, which Initialize
            // ensures by assigning them from the loaded scenes.
            PresentLayout.ManageAll();
            PastLayout.ManageAll();
		}

		/// <summary>
		/// Releases the four shared static content objects one after another with the same two-step
		/// rule, then runs base.Destroy and finally CustomDestroy; every static field is
		/// dereferenced, so all four must be non-null when Destroy is called.
		/// </summary>
		public override void Destroy()
		{
			// The projectile factory is torn down first, before any of the level's static content
			// is touched.
			Factories.ProjectileFactory.Destroy();

			// Take a screen whose ContentManagerName differs from GlobalContentManager and that
			// unloads its content manager on destroy: the condition is true and the argument
			// expression is also true, so RemoveFromManagers(true) runs; every other combination
			// takes the else branch and passes false. The argument therefore always equals the
			// result of the condition.
			if (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager && UnloadsContentManagerWhenDestroyed)
			{
				CollisionPresent.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			else
			{
				CollisionPresent.RemoveFromManagers(false);
			}
			// The reference is cleared only after RemoveFromManagers has used it; with a
			// per-screen manager that is unloaded, the static field stays null until
			// LoadStaticContent assigns it again.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
			    CollisionPresent = null;
			}
			else // need to clear associations
			{
			    // Reached when the global content manager is used or the screen does not unload on
			    // destroy; the object stays referenced by the static field.
			    CollisionPresent.MakeOneWay();
			}
			// Present follows the same remove-then-clear rule as CollisionPresent, tested by the
			// same two conditions.
			if (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager && UnloadsContentManagerWhenDestroyed)
			{
				Present.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			else
			{
				Present.RemoveFromManagers(false);
			}
			// For each object exactly one of the null assignment and the MakeOneWay call runs,
			// chosen by the same pair of tests as the removal above it.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
			    Present = null;
			}
			else // need to clear associations
			{
			     Present.MakeOneWay();
			}
			// Past, then CollisionPast, repeat the rule; the order of the four releases matches
			// the order in which LoadStaticContent loads the files.
			if (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager && UnloadsContentManagerWhenDestroyed)
			{
				Past.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			else
			{
				Past.RemoveFromManagers(false);
			}
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
			    Past = null;
			}
			else // need to clear associations
			{
			     Past.MakeOneWay();
			}
			if (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager && UnloadsContentManagerWhenDestroyed)
			{
				CollisionPast.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			else
			{
				CollisionPast.RemoveFromManagers(false);
			}
			// CollisionPast is the last of the four; after this point no static field is used
			// again in Destroy.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
			    CollisionPast = null;
			}
			else // need to clear associations
			{
			    CollisionPast.MakeOneWay();
			}

            // base.Destroy runs only after the screen's own static content has been removed from
            // the managers.
            base.Destroy();

            CustomDestroy();
		}

        /// <summary>
        /// Places the hero and every entity, registers each entity in LevelObjects and sets each
        /// one's tuning values; the whole body runs with
        /// ShapeManager.SuppressAddingOnVisibilityTrue forced to true, and the caller's value is
        /// put back at the end.
        /// </summary>
        public override void PostInitialize()
        {
            // The current flag value is kept in a local so the last statement can restore it,
            // leaving the global ShapeManager setting as it was found.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // The flag is raised before base.PostInitialize, so the base step and all the entity
            // setup below run with it set.
            base.PostInitialize();
            // An entity with no Parent is positioned in world coordinates through X and Y; an
            // attached one is positioned relative to its parent through RelativeX and RelativeY,
            // so the same number lands in a different place depending on attachment. The hero
            // starts at (-26.03665, -5.748682) either way.
            if (HeroInstance.Parent == null)
            {
                HeroInstance.X = -26.03665f;
            }
            else
            {
                HeroInstance.RelativeX = -26.03665f;
            }

            if (HeroInstance.Parent == null)
            {
                HeroInstance.Y = -5.748682f;
            }
            else
            {
                HeroInstance.RelativeY = -5.748682f;
            }
            // Each entity is added to LevelObjects before its properties are set;
            // AddToManagersBottomUp repeats the property values but makes no LevelObjects.Add
            // call, so this is the only place entities enter that list.
            LevelObjects.Add(BottomSpikes);

            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.X = -22.65248f;
            }
            else
            {
                BottomSpikes.RelativeX = -22.65248f;
            }

            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.Y = -9.313497f;
            }
            else
            {
                BottomSpikes.RelativeY = -9.313497f;
            }
            // Three spike settings come as a group on every spike trap here: Activated true,
            // SpikeNatural true and a recurring count, which for BottomSpikes is 120, the largest
            // of the six spike traps.
            BottomSpikes.Activated = true;
            BottomSpikes.recurring = 120;
            BottomSpikes.SpikeNatural = true;
            // SpikeTrapInstance at (-26.83072, -2.704337) uses recurring 23 and, like
            // BottomSpikes, sets no DestroyedTime, whereas the four SpikeTrapInstancePresent traps
            // use 2.
            LevelObjects.Add(SpikeTrapInstance);

            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.X = -26.83072f;
            }
            else
            {
                SpikeTrapInstance.RelativeX = -26.83072f;
            }

            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.Y = -2.704337f;
            }
            else
            {
                SpikeTrapInstance.RelativeY = -2.704337f;
            }
            SpikeTrapInstance.Activated = true;
            SpikeTrapInstance.recurring = 23;
            SpikeTrapInstance.SpikeNatural = true;
            // The portal only gets a position, (-9.323255, 6.328365).
            LevelObjects.Add(PortalInstance);

            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = -9.323255f;
            }
            else
            {
                PortalInstance.RelativeX = -9.323255f;
            }

            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 6.328365f;
            }
            else
            {
                PortalInstance.RelativeY = 6.328365f;
            }
            // The five lower platforms, Instance1, 4, 6, 7 and 9, all get DestroyedTime 1 and step
            // up from (-21.28342, -8.322049) to (-10.90253, -1.996246), each one further right and
            // higher than the one before.
            LevelObjects.Add(LoosePlatformInstance1);

            if (LoosePlatformInstance1.Parent == null)
            {
                LoosePlatformInstance1.X = -21.28342f;
            }
            else
            {
                LoosePlatformInstance1.RelativeX = -21.28342f;
            }

            if (LoosePlatformInstance1.Parent == null)
            {
                LoosePlatformInstance1.Y = -8.322049f;
            }
            else
            {
                LoosePlatformInstance1.RelativeY = -8.322049f;
            }
            LoosePlatformInstance1.DestroyedTime = 1;
            // CurrentState is assigned after the position, using the nested VariableState enum of
            // LoosePlatform; PresentLarge is used by every loose platform here except Instance11
            // and Instance19.
            LoosePlatformInstance1.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance4);

            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.X = -17.06479f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = -17.06479f;
            }

            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.Y = -7.751777f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = -7.751777f;
            }
            LoosePlatformInstance4.DestroyedTime = 1;
            LoosePlatformInstance4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance6);

            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = -15.0055f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = -15.0055f;
            }

            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -6.417149f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -6.417149f;
            }
            LoosePlatformInstance6.DestroyedTime = 1;
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance7);

            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.X = -12.90949f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = -12.90949f;
            }

            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.Y = -5.189661f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = -5.189661f;
            }
            LoosePlatformInstance7.DestroyedTime = 1;
            LoosePlatformInstance7.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance9);

            if (LoosePlatformInstance9.Parent == null)
            {
                LoosePlatformInstance9.X = -10.90253f;
            }
            else
            {
                LoosePlatformInstance9.RelativeX = -10.90253f;
            }

            if (LoosePlatformInstance9.Parent == null)
            {
                LoosePlatformInstance9.Y = -1.996246f;
            }
            else
            {
                LoosePlatformInstance9.RelativeY = -1.996246f;
            }
            LoosePlatformInstance9.DestroyedTime = 1;
            LoosePlatformInstance9.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // From Instance10 through Instance20 no DestroyedTime is assigned, so these eleven
            // platforms keep whatever value the LoosePlatform type starts with.
            LevelObjects.Add(LoosePlatformInstance10);

            if (LoosePlatformInstance10.Parent == null)
            {
                LoosePlatformInstance10.X = -23.64678f;
            }
            else
            {
                LoosePlatformInstance10.RelativeX = -23.64678f;
            }

            if (LoosePlatformInstance10.Parent == null)
            {
                LoosePlatformInstance10.Y = 0.6448685f;
            }
            else
            {
                LoosePlatformInstance10.RelativeY = 0.6448685f;
            }
            LoosePlatformInstance10.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance16);

            if (LoosePlatformInstance16.Parent == null)
            {
                LoosePlatformInstance16.X = -24.97712f;
            }
            else
            {
                LoosePlatformInstance16.RelativeX = -24.97712f;
            }

            if (LoosePlatformInstance16.Parent == null)
            {
                LoosePlatformInstance16.Y = 0.6448685f;
            }
            else
            {
                LoosePlatformInstance16.RelativeY = 0.6448685f;
            }
            LoosePlatformInstance16.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // Instances 12, 16, 10 and 13 share Y 0.6448685 and sit at X -26.30869, -24.97712,
            // -23.64678 and -22.31831, a row with gaps of about 1.33 between neighbors.
            LevelObjects.Add(LoosePlatformInstance13);

            if (LoosePlatformInstance13.Parent == null)
            {
                LoosePlatformInstance13.X = -22.31831f;
            }
            else
            {
                LoosePlatformInstance13.RelativeX = -22.31831f;
            }

            if (LoosePlatformInstance13.Parent == null)
            {
                LoosePlatformInstance13.Y = 0.6448685f;
            }
            else
            {
                LoosePlatformInstance13.RelativeY = 0.6448685f;
            }
            LoosePlatformInstance13.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance11);

            if (LoosePlatformInstance11.Parent == null)
            {
                LoosePlatformInstance11.X = -18.3405f;
            }
            else
            {
                LoosePlatformInstance11.RelativeX = -18.3405f;
            }

            if (LoosePlatformInstance11.Parent == null)
            {
                LoosePlatformInstance11.Y = -0.5860325f;
            }
            else
            {
                LoosePlatformInstance11.RelativeY = -0.5860325f;
            }
            // Instance11 and Instance19 are the only platforms in the small state; they sit right
            // of that row at (-18.3405, -0.5860325) and (-20.08881, -0.007280575).
            LoosePlatformInstance11.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            LevelObjects.Add(LoosePlatformInstance19);

            if (LoosePlatformInstance19.Parent == null)
            {
                LoosePlatformInstance19.X = -20.08881f;
            }
            else
            {
                LoosePlatformInstance19.RelativeX = -20.08881f;
            }

            if (LoosePlatformInstance19.Parent == null)
            {
                LoosePlatformInstance19.Y = -0.007280575f;
            }
            else
            {
                LoosePlatformInstance19.RelativeY = -0.007280575f;
            }
            LoosePlatformInstance19.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            LevelObjects.Add(LoosePlatformInstance12);

            if (LoosePlatformInstance12.Parent == null)
            {
                LoosePlatformInstance12.X = -26.30869f;
            }
            else
            {
                LoosePlatformInstance12.RelativeX = -26.30869f;
            }

            if (LoosePlatformInstance12.Parent == null)
            {
                LoosePlatformInstance12.Y = 0.6448685f;
            }
            else
            {
                LoosePlatformInstance12.RelativeY = 0.6448685f;
            }
            LoosePlatformInstance12.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance14);

            if (LoosePlatformInstance14.Parent == null)
            {
                LoosePlatformInstance14.X = -23.3938f;
            }
            else
            {
                LoosePlatformInstance14.RelativeX = -23.3938f;
            }

            if (LoosePlatformInstance14.Parent == null)
            {
                LoosePlatformInstance14.Y = 2.78417f;
            }
            else
            {
                LoosePlatformInstance14.RelativeY = 2.78417f;
            }
            LoosePlatformInstance14.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // Instances 14, 15, 17, 18 and 20 form an upper line from (-23.3938, 2.78417) to
            // (-12.23857, 3.809773); 17 and 18 share Y 3.820845.
            LevelObjects.Add(LoosePlatformInstance15);

            if (LoosePlatformInstance15.Parent == null)
            {
                LoosePlatformInstance15.X = -21.44117f;
            }
            else
            {
                LoosePlatformInstance15.RelativeX = -21.44117f;
            }

            if (LoosePlatformInstance15.Parent == null)
            {
                LoosePlatformInstance15.Y = 3.398887f;
            }
            else
            {
                LoosePlatformInstance15.RelativeY = 3.398887f;
            }
            LoosePlatformInstance15.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance17);

            if (LoosePlatformInstance17.Parent == null)
            {
                LoosePlatformInstance17.X = -18.09984f;
            }
            else
            {
                LoosePlatformInstance17.RelativeX = -18.09984f;
            }

            if (LoosePlatformInstance17.Parent == null)
            {
                LoosePlatformInstance17.Y = 3.820845f;
            }
            else
            {
                LoosePlatformInstance17.RelativeY = 3.820845f;
            }
            LoosePlatformInstance17.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance18);

            if (LoosePlatformInstance18.Parent == null)
            {
                LoosePlatformInstance18.X = -15.30082f;
            }
            else
            {
                LoosePlatformInstance18.RelativeX = -15.30082f;
            }

            if (LoosePlatformInstance18.Parent == null)
            {
                LoosePlatformInstance18.Y = 3.820845f;
            }
            else
            {
                LoosePlatformInstance18.RelativeY = 3.820845f;
            }
            LoosePlatformInstance18.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance20);

            if (LoosePlatformInstance20.Parent == null)
            {
                LoosePlatformInstance20.X = -12.23857f;
            }
            else
            {
                LoosePlatformInstance20.RelativeX = -12.23857f;
            }

            if (LoosePlatformInstance20.Parent == null)
            {
                LoosePlatformInstance20.Y = 3.809773f;
            }
            else
            {
                LoosePlatformInstance20.RelativeY = 3.809773f;
            }
            LoosePlatformInstance20.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // Present1 and Present2 sit at nearly the same height, Y -7.98939 and -7.988307, about
            // 6.71 apart on X; each gets DestroyedTime 2 before Activated is set.
            LevelObjects.Add(SpikeTrapInstancePresent1);

            if (SpikeTrapInstancePresent1.Parent == null)
            {
                SpikeTrapInstancePresent1.X = -26.74649f;
            }
            else
            {
                SpikeTrapInstancePresent1.RelativeX = -26.74649f;
            }

            if (SpikeTrapInstancePresent1.Parent == null)
            {
                SpikeTrapInstancePresent1.Y = -7.98939f;
            }
            else
            {
                SpikeTrapInstancePresent1.RelativeY = -7.98939f;
            }
            SpikeTrapInstancePresent1.DestroyedTime = 2;
            SpikeTrapInstancePresent1.Activated = true;
            SpikeTrapInstancePresent1.recurring = 11;
            SpikeTrapInstancePresent1.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstancePresent2);

            if (SpikeTrapInstancePresent2.Parent == null)
            {
                SpikeTrapInstancePresent2.X = -20.03788f;
            }
            else
            {
                SpikeTrapInstancePresent2.RelativeX = -20.03788f;
            }

            if (SpikeTrapInstancePresent2.Parent == null)
            {
                SpikeTrapInstancePresent2.Y = -7.988307f;
            }
            else
            {
                SpikeTrapInstancePresent2.RelativeY = -7.988307f;
            }
            SpikeTrapInstancePresent2.DestroyedTime = 2;
            SpikeTrapInstancePresent2.Activated = true;
            // Recurring values differ per trap: Present2 uses 4, the smallest of the six spike
            // traps, while Present4 and Present5 use 30 and 29.
            SpikeTrapInstancePresent2.recurring = 4;
            SpikeTrapInstancePresent2.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstancePresent4);

            if (SpikeTrapInstancePresent4.Parent == null)
            {
                SpikeTrapInstancePresent4.X = -4.538444f;
            }
            else
            {
                SpikeTrapInstancePresent4.RelativeX = -4.538444f;
            }

            if (SpikeTrapInstancePresent4.Parent == null)
            {
                SpikeTrapInstancePresent4.Y = -0.04858127f;
            }
            else
            {
                SpikeTrapInstancePresent4.RelativeY = -0.04858127f;
            }
            SpikeTrapInstancePresent4.DestroyedTime = 2;
            SpikeTrapInstancePresent4.Activated = true;
            SpikeTrapInstancePresent4.recurring = 30;
            SpikeTrapInstancePresent4.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstancePresent5);

            if (SpikeTrapInstancePresent5.Parent == null)
            {
                SpikeTrapInstancePresent5.X = 5.71032f;
            }
            else
            {
                SpikeTrapInstancePresent5.RelativeX = 5.71032f;
            }

            if (SpikeTrapInstancePresent5.Parent == null)
            {
                SpikeTrapInstancePresent5.Y = -4.0348f;
            }
            else
            {
                SpikeTrapInstancePresent5.RelativeY = -4.0348f;
            }
            SpikeTrapInstancePresent5.DestroyedTime = 2;
            SpikeTrapInstancePresent5.Activated = true;
            SpikeTrapInstancePresent5.recurring = 29;
            SpikeTrapInstancePresent5.SpikeNatural = true;
            // Instances 26 through 30 lie on the right side of the level, X from 3.00548 to
            // 13.37924, and all use DestroyedTime 2 with the large state.
            LevelObjects.Add(LoosePlatformInstance26);

            if (LoosePlatformInstance26.Parent == null)
            {
                LoosePlatformInstance26.X = 3.00548f;
            }
            else
            {
                LoosePlatformInstance26.RelativeX = 3.00548f;
            }

            if (LoosePlatformInstance26.Parent == null)
            {
                LoosePlatformInstance26.Y = 4.88834f;
            }
            else
            {
                LoosePlatformInstance26.RelativeY = 4.88834f;
            }
            LoosePlatformInstance26.DestroyedTime = 2;
            LoosePlatformInstance26.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance27);

            if (LoosePlatformInstance27.Parent == null)
            {
                LoosePlatformInstance27.X = 4.354855f;
            }
            else
            {
                LoosePlatformInstance27.RelativeX = 4.354855f;
            }

            if (LoosePlatformInstance27.Parent == null)
            {
                LoosePlatformInstance27.Y = 3.911747f;
            }
            else
            {
                LoosePlatformInstance27.RelativeY = 3.911747f;
            }
            LoosePlatformInstance27.DestroyedTime = 2;
            LoosePlatformInstance27.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance28);

            if (LoosePlatformInstance28.Parent == null)
            {
                LoosePlatformInstance28.X = 5.701575f;
            }
            else
            {
                LoosePlatformInstance28.RelativeX = 5.701575f;
            }

            if (LoosePlatformInstance28.Parent == null)
            {
                LoosePlatformInstance28.Y = 3.911747f;
            }
            else
            {
                LoosePlatformInstance28.RelativeY = 3.911747f;
            }
            LoosePlatformInstance28.DestroyedTime = 2;
            LoosePlatformInstance28.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance29);

            if (LoosePlatformInstance29.Parent == null)
            {
                LoosePlatformInstance29.X = 10.43614f;
            }
            else
            {
                LoosePlatformInstance29.RelativeX = 10.43614f;
            }

            if (LoosePlatformInstance29.Parent == null)
            {
                LoosePlatformInstance29.Y = 3.333838f;
            }
            else
            {
                LoosePlatformInstance29.RelativeY = 3.333838f;
            }
            LoosePlatformInstance29.DestroyedTime = 2;
            LoosePlatformInstance29.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance30);

            if (LoosePlatformInstance30.Parent == null)
            {
                LoosePlatformInstance30.X = 13.37924f;
            }
            else
            {
                LoosePlatformInstance30.RelativeX = 13.37924f;
            }

            if (LoosePlatformInstance30.Parent == null)
            {
                LoosePlatformInstance30.Y = 1.859193f;
            }
            else
            {
                LoosePlatformInstance30.RelativeY = 1.859193f;
            }
            LoosePlatformInstance30.DestroyedTime = 2;
            LoosePlatformInstance30.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // Each arrow trap sets its position, then DestroyedTime 2, then its rotation and
            // finally DegreeToRad; the rotation uses the same Parent test as the position,
            // choosing RotationZ or RelativeRotationZ.
            LevelObjects.Add(ArrowTrapInstance2);

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -6.621241f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -6.621241f;
            }

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.Y = 8.101987f;
            }
            else
            {
                ArrowTrapInstance2.RelativeY = 8.101987f;
            }
            ArrowTrapInstance2.DestroyedTime = 2;

            if (ArrowTrapInstance2.Parent == null)
            {
                // 3.141593 radians is π rounded to six decimals, which is 180 degrees, the same
                // number written to DegreeToRad below.
                ArrowTrapInstance2.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance2.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance2.DegreeToRad = 180f;
            LevelObjects.Add(ArrowTrapInstance3);

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = 25.83352f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = 25.83352f;
            }

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.Y = 0.6857771f;
            }
            else
            {
                ArrowTrapInstance3.RelativeY = 0.6857771f;
            }
            ArrowTrapInstance3.DestroyedTime = 2;

            if (ArrowTrapInstance3.Parent == null)
            {
                // 1.570796 is π/2 rounded to six decimals, which is 90 degrees, matching the 90f
                // given to DegreeToRad for both Instance3 and Instance4.
                ArrowTrapInstance3.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance3.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance3.DegreeToRad = 90f;
            LevelObjects.Add(ArrowTrapInstance4);

            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.X = 26.89997f;
            }
            else
            {
                ArrowTrapInstance4.RelativeX = 26.89997f;
            }

            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.Y = 5.61974f;
            }
            else
            {
                ArrowTrapInstance4.RelativeY = 5.61974f;
            }
            ArrowTrapInstance4.DestroyedTime = 2;

            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance4.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance4.DegreeToRad = 90f;
            // The gate at (26.2485, 2.182409) lies between ArrowTrapInstance3 (Y 0.6857771) and
            // ArrowTrapInstance4 (Y 5.61974), all three near X 26.
            LevelObjects.Add(GateInstance);

            if (GateInstance.Parent == null)
            {
                GateInstance.X = 26.2485f;
            }
            else
            {
                GateInstance.RelativeX = 26.2485f;
            }

            if (GateInstance.Parent == null)
            {
                GateInstance.Y = 2.182409f;
            }
            else
            {
                GateInstance.RelativeY = 2.182409f;
            }
            // CheckpointInstance at (-16.36289, -0.01762509) gets DestroyedTime 1, the same value
            // as the five lower platforms.
            LevelObjects.Add(CheckpointInstance);

            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = -16.36289f;
            }
            else
            {
                CheckpointInstance.RelativeX = -16.36289f;
            }

            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = -0.01762509f;
            }
            else
            {
                CheckpointInstance.RelativeY = -0.01762509f;
            }
            CheckpointInstance.DestroyedTime = 1;
            LevelObjects.Add(CheckpointInstance3);

            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = -9.591173f;
            }
            else
            {
                CheckpointInstance3.RelativeX = -9.591173f;
            }

            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = -2.982648f;
            }
            else
            {
                CheckpointInstance3.RelativeY = -2.982648f;
            }
            CheckpointInstance3.DestroyedTime = 2;
            LevelObjects.Add(CheckpointInstance2);

            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = -3.339566f;
            }
            else
            {
                CheckpointInstance2.RelativeX = -3.339566f;
            }

            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = 2.792121f;
            }
            else
            {
                CheckpointInstance2.RelativeY = 2.792121f;
            }
            // All four bats start clustered near the top left, X between -26.642 and -24.99093 and
            // Y between 7.692227 and 8.00078.
            LevelObjects.Add(Bat1);

            if (Bat1.Parent == null)
            {
                Bat1.X = -24.99093f;
            }
            else
            {
                Bat1.RelativeX = -24.99093f;
            }

            if (Bat1.Parent == null)
            {
                Bat1.Y = 8.00078f;
            }
            else
            {
                Bat1.RelativeY = 8.00078f;
            }
            // DestroyedTime is set to 0 for each bat, unlike the 1 or 2 used on platforms, traps
            // and checkpoints.
            Bat1.DestroyedTime = 0;
            // XDirection 1 and YDirection -0.7 are identical for the four bats, so they share one
            // direction setting while starting at slightly different points.
            Bat1.XDirection = 1f;
            Bat1.YDirection = -0.7f;
            LevelObjects.Add(Bat4);

            if (Bat4.Parent == null)
            {
                Bat4.X = -25.57336f;
            }
            else
            {
                Bat4.RelativeX = -25.57336f;
            }

            if (Bat4.Parent == null)
            {
                Bat4.Y = 7.864736f;
            }
            else
            {
                Bat4.RelativeY = 7.864736f;
            }
            Bat4.DestroyedTime = 0;
            Bat4.XDirection = 1f;
            Bat4.YDirection = -0.7f;
            LevelObjects.Add(Bat3);

            if (Bat3.Parent == null)
            {
                Bat3.X = -26.642f;
            }
            else
            {
                Bat3.RelativeX = -26.642f;
            }

            if (Bat3.Parent == null)
            {
                Bat3.Y = 7.692227f;
            }
            else
            {
                Bat3.RelativeY = 7.692227f;
            }
            Bat3.DestroyedTime = 0;
            Bat3.XDirection = 1f;
            Bat3.YDirection = -0.7f;
            LevelObjects.Add(Bat2);

            if (Bat2.Parent == null)
            {
                Bat2.X = -26.10892f;
            }
            else
            {
                Bat2.RelativeX = -26.10892f;
            }

            if (Bat2.Parent == null)
            {
                Bat2.Y = 7.979768f;
            }
            else
            {
                Bat2.RelativeY = 7.979768f;
            }
            Bat2.DestroyedTime = 0;
            Bat2.XDirection = 1f;
            Bat2.YDirection = -0.7f;
            // The switch sits at (-23.37828, 2.953988), near the upper platform line and about 5
            // units below the bats.
            LevelObjects.Add(SwitchBats);

            if (SwitchBats.Parent == null)
            {
                SwitchBats.X = -23.37828f;
            }
            else
            {
                SwitchBats.RelativeX = -23.37828f;
            }

            if (SwitchBats.Parent == null)
            {
                SwitchBats.Y = 2.953988f;
            }
            else
            {
                SwitchBats.RelativeY = 2.953988f;
            }
            // One semicolon-separated string listing Bat1, Bat2, Bat3, Bat4 in that order, which
            // differs from the field order Bat1, Bat4, Bat3, Bat2; the names match the Name values
            // set in Initialize.
            SwitchBats.ConnectedEntities = "Bat1;Bat2;Bat3;Bat4";
            SwitchBats.Invisible = true;
            // It sits at (-26.2908, 1.970692), almost the same X as Instance12 at -26.30869, and
            // unlike Instance12 and Instance14 nearby it gets DestroyedTime 2.
            LevelObjects.Add(LoosePlatformInstance);

            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.X = -26.2908f;
            }
            else
            {
                LoosePlatformInstance.RelativeX = -26.2908f;
            }

            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.Y = 1.970692f;
            }
            else
            {
                LoosePlatformInstance.RelativeY = 1.970692f;
            }
            LoosePlatformInstance.DestroyedTime = 2;
            LoosePlatformInstance.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // The past scene is hidden as part of setup, so only the present scene shows at the
            // start; Activity still calls ManageAll on the hidden scene.
            this.PastLayout.Visible = false;
            // StartTime is set to 2 here and again in AddToManagersBottomUp; the two places hold
            // the same value.
            this.StartTime = 2;
            // Restoring the saved value, rather than writing false, keeps whatever setting the
            // caller had before PostInitialize.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        /// <summary>
        /// Adds the base content, then the four static content objects, then every entity to
        /// mLayer, reapplying after each AddToManagers call the same positions and settings that
        /// PostInitialize uses; an edited value has to be changed in both methods to stay
        /// consistent.
        /// </summary>
        public override void AddToManagersBottomUp()
        {
            // The base runs first, so the base level's own objects are on the managers before this
            // screen's content.
            base.AddToManagersBottomUp();
            // The four shared content objects are added to the layer in load order; these are the
            // objects Destroy later removes with RemoveFromManagers.
            CollisionPresent.AddToManagers(mLayer);
            Present.AddToManagers(mLayer);
            Past.AddToManagers(mLayer);
            CollisionPast.AddToManagers(mLayer);

            // The hero here is reached through mHeroInstance, while PostInitialize uses
            // HeroInstance; both paths write the start point (-26.03665, -5.748682).
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.X = -26.03665f;
            }
            else
            {
                mHeroInstance.RelativeX = -26.03665f;
            }

            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.Y = -5.748682f;
            }
            else
            {
                mHeroInstance.RelativeY = -5.748682f;
            }
            // For each entity, AddToManagers(mLayer) comes first and its position and settings
            // follow, whereas PostInitialize puts LevelObjects.Add first and makes no
            // AddToManagers call.
            BottomSpikes.AddToManagers(mLayer);

            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.X = -22.65248f;
            }
            else
            {
                BottomSpikes.RelativeX = -22.65248f;
            }

            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.Y = -9.313497f;
            }
            else
            {
                BottomSpikes.RelativeY = -9.313497f;
            }
            // Same spike values as in PostInitialize: Activated true, recurring 120, SpikeNatural
            // true.
            BottomSpikes.Activated = true;
            BottomSpikes.recurring = 120;
            BottomSpikes.SpikeNatural = true;
            SpikeTrapInstance.AddToManagers(mLayer);

            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.X = -26.83072f;
            }
            else
            {
                SpikeTrapInstance.RelativeX = -26.83072f;
            }

            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.Y = -2.704337f;
            }
            else
            {
                SpikeTrapInstance.RelativeY = -2.704337f;
            }
            // SpikeTrapInstance again gets recurring 23 and no DestroyedTime, matching its
            // PostInitialize block.
            SpikeTrapInstance.Activated = true;
            SpikeTrapInstance.recurring = 23;
            SpikeTrapInstance.SpikeNatural = true;
            PortalInstance.AddToManagers(mLayer);

            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = -9.323255f;
            }
            else
            {
                PortalInstance.RelativeX = -9.323255f;
            }

            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 6.328365f;
            }
            else
            {
                PortalInstance.RelativeY = 6.328365f;
            }
            LoosePlatformInstance1.AddToManagers(mLayer);

            if (LoosePlatformInstance1.Parent == null)
            {
                LoosePlatformInstance1.X = -21.28342f;
            }
            else
            {
                LoosePlatformInstance1.RelativeX = -21.28342f;
            }

            if (LoosePlatformInstance1.Parent == null)
            {
                LoosePlatformInstance1.Y = -8.322049f;
            }
            else
            {
                LoosePlatformInstance1.RelativeY = -8.322049f;
            }
            LoosePlatformInstance1.DestroyedTime = 1;
            LoosePlatformInstance1.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance4.AddToManagers(mLayer);

            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.X = -17.06479f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = -17.06479f;
            }

            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.Y = -7.751777f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = -7.751777f;
            }
            LoosePlatformInstance4.DestroyedTime = 1;
            LoosePlatformInstance4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance6.AddToManagers(mLayer);

            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = -15.0055f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = -15.0055f;
            }

            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -6.417149f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -6.417149f;
            }
            LoosePlatformInstance6.DestroyedTime = 1;
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance7.AddToManagers(mLayer);

            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.X = -12.90949f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = -12.90949f;
            }

            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.Y = -5.189661f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = -5.189661f;
            }
            LoosePlatformInstance7.DestroyedTime = 1;
            LoosePlatformInstance7.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance9.AddToManagers(mLayer);

            if (LoosePlatformInstance9.Parent == null)
            {
                LoosePlatformInstance9.X = -10.90253f;
            }
            else
            {
                LoosePlatformInstance9.RelativeX = -10.90253f;
            }

            if (LoosePlatformInstance9.Parent == null)
            {
                LoosePlatformInstance9.Y = -1.996246f;
            }
            else
            {
                LoosePlatformInstance9.RelativeY = -1.996246f;
            }
            LoosePlatformInstance9.DestroyedTime = 1;
            LoosePlatformInstance9.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance10.AddToManagers(mLayer);

            if (LoosePlatformInstance10.Parent == null)
            {
                LoosePlatformInstance10.X = -23.64678f;
            }
            else
            {
                LoosePlatformInstance10.RelativeX = -23.64678f;
            }

            if (LoosePlatformInstance10.Parent == null)
            {
                LoosePlatformInstance10.Y = 0.6448685f;
            }
            else
            {
                LoosePlatformInstance10.RelativeY = 0.6448685f;
            }
            // As in PostInitialize, Instance10 and the ten platforms after it get a state but no
            // DestroyedTime.
            LoosePlatformInstance10.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance16.AddToManagers(mLayer);

            if (LoosePlatformInstance16.Parent == null)
            {
                LoosePlatformInstance16.X = -24.97712f;
            }
            else
            {
                LoosePlatformInstance16.RelativeX = -24.97712f;
            }

            if (LoosePlatformInstance16.Parent == null)
            {
                LoosePlatformInstance16.Y = 0.6448685f;
            }
            else
            {
                LoosePlatformInstance16.RelativeY = 0.6448685f;
            }
            LoosePlatformInstance16.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance13.AddToManagers(mLayer);

            if (LoosePlatformInstance13.Parent == null)
            {
                LoosePlatformInstance13.X = -22.31831f;
            }
            else
            {
                LoosePlatformInstance13.RelativeX = -22.31831f;
            }

            if (LoosePlatformInstance13.Parent == null)
            {
                LoosePlatformInstance13.Y = 0.6448685f;
            }
            else
            {
                LoosePlatformInstance13.RelativeY = 0.6448685f;
            }
            LoosePlatformInstance13.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance11.AddToManagers(mLayer);

            if (LoosePlatformInstance11.Parent == null)
            {
                LoosePlatformInstance11.X = -18.3405f;
            }
            else
            {
                LoosePlatformInstance11.RelativeX = -18.3405f;
            }

            if (LoosePlatformInstance11.Parent == null)
            {
                LoosePlatformInstance11.Y = -0.5860325f;
            }
            else
            {
                LoosePlatformInstance11.RelativeY = -0.5860325f;
            }
            // Instance11 and, just below, Instance19 are again the two platforms set to
            // PresentSmall.
            LoosePlatformInstance11.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            LoosePlatformInstance19.AddToManagers(mLayer);

            if (LoosePlatformInstance19.Parent == null)
            {
                LoosePlatformInstance19.X = -20.08881f;
            }
            else
            {
                LoosePlatformInstance19.RelativeX = -20.08881f;
            }

            if (LoosePlatformInstance19.Parent == null)
            {
                LoosePlatformInstance19.Y = -0.007280575f;
            }
            else
            {
                LoosePlatformInstance19.RelativeY = -0.007280575f;
            }
            LoosePlatformInstance19.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            LoosePlatformInstance12.AddToManagers(mLayer);

            if (LoosePlatformInstance12.Parent == null)
            {
                LoosePlatformInstance12.X = -26.30869f;
            }
            else
            {
                LoosePlatformInstance12.RelativeX = -26.30869f;
            }

            if (LoosePlatformInstance12.Parent == null)
            {
                LoosePlatformInstance12.Y = 0.6448685f;
            }
            else
            {
                LoosePlatformInstance12.RelativeY = 0.6448685f;
            }
            LoosePlatformInstance12.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance14.AddToManagers(mLayer);

            if (LoosePlatformInstance14.Parent == null)
            {
                LoosePlatformInstance14.X = -23.3938f;
            }
            else
            {
                LoosePlatformInstance14.RelativeX = -23.3938f;
            }

            if (LoosePlatformInstance14.Parent == null)
            {
                LoosePlatformInstance14.Y = 2.78417f;
            }
            else
            {
                LoosePlatformInstance14.RelativeY = 2.78417f;
            }
            LoosePlatformInstance14.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance15.AddToManagers(mLayer);

            if (LoosePlatformInstance15.Parent == null)
            {
                LoosePlatformInstance15.X = -21.44117f;
            }
            else
            {
                LoosePlatformInstance15.RelativeX = -21.44117f;
            }

            if (LoosePlatformInstance15.Parent == null)
            {
                LoosePlatformInstance15.Y = 3.398887f;
            }
            else
            {
                LoosePlatformInstance15.RelativeY = 3.398887f;
            }
            LoosePlatformInstance15.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance17.AddToManagers(mLayer);

            if (LoosePlatformInstance17.Parent == null)
            {
                LoosePlatformInstance17.X = -18.09984f;
            }
            else
            {
                LoosePlatformInstance17.RelativeX = -18.09984f;
            }

            if (LoosePlatformInstance17.Parent == null)
            {
                LoosePlatformInstance17.Y = 3.820845f;
            }
            else
            {
                LoosePlatformInstance17.RelativeY = 3.820845f;
            }
            LoosePlatformInstance17.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance18.AddToManagers(mLayer);

            if (LoosePlatformInstance18.Parent == null)
            {
                LoosePlatformInstance18.X = -15.30082f;
            }
            else
            {
                LoosePlatformInstance18.RelativeX = -15.30082f;
            }

            if (LoosePlatformInstance18.Parent == null)
            {
                LoosePlatformInstance18.Y = 3.820845f;
            }
            else
            {
                LoosePlatformInstance18.RelativeY = 3.820845f;
            }
            LoosePlatformInstance18.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance20.AddToManagers(mLayer);

            if (LoosePlatformInstance20.Parent == null)
            {
                LoosePlatformInstance20.X = -12.23857f;
            }
            else
            {
                LoosePlatformInstance20.RelativeX = -12.23857f;
            }

            if (LoosePlatformInstance20.Parent == null)
            {
                LoosePlatformInstance20.Y = 3.809773f;
            }
            else
            {
                LoosePlatformInstance20.RelativeY = 3.809773f;
            }
            LoosePlatformInstance20.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // The four SpikeTrapInstancePresent traps repeat DestroyedTime 2 and their recurring
            // values 11, 4, 30 and 29 here.
            SpikeTrapInstancePresent1.AddToManagers(mLayer);

            if (SpikeTrapInstancePresent1.Parent == null)
            {
                SpikeTrapInstancePresent1.X = -26.74649f;
            }
            else
            {
                SpikeTrapInstancePresent1.RelativeX = -26.74649f;
            }

            if (SpikeTrapInstancePresent1.Parent == null)
            {
                SpikeTrapInstancePresent1.Y = -7.98939f;
            }
            else
            {
                SpikeTrapInstancePresent1.RelativeY = -7.98939f;
            }
            SpikeTrapInstancePresent1.DestroyedTime = 2;
            SpikeTrapInstancePresent1.Activated = true;
            SpikeTrapInstancePresent1.recurring = 11;
            SpikeTrapInstancePresent1.SpikeNatural = true;
            SpikeTrapInstancePresent2.AddToManagers(mLayer);

            if (SpikeTrapInstancePresent2.Parent == null)
            {
                SpikeTrapInstancePresent2.X = -20.03788f;
            }
            else
            {
                SpikeTrapInstancePresent2.RelativeX = -20.03788f;
            }

            if (SpikeTrapInstancePresent2.Parent == null)
            {
                SpikeTrapInstancePresent2.Y = -7.988307f;
            }
            else
            {
                SpikeTrapInstancePresent2.RelativeY = -7.988307f;
            }
            SpikeTrapInstancePresent2.DestroyedTime = 2;
            SpikeTrapInstancePresent2.Activated = true;
            SpikeTrapInstancePresent2.recurring = 4;
            SpikeTrapInstancePresent2.SpikeNatural = true;
            SpikeTrapInstancePresent4.AddToManagers(mLayer);

            if (SpikeTrapInstancePresent4.Parent == null)
            {
                SpikeTrapInstancePresent4.X = -4.538444f;
            }
            else
            {
                SpikeTrapInstancePresent4.RelativeX = -4.538444f;
            }

            if (SpikeTrapInstancePresent4.Parent == null)
            {
                SpikeTrapInstancePresent4.Y = -0.04858127f;
            }
            else
            {
                SpikeTrapInstancePresent4.RelativeY = -0.04858127f;
            }
            SpikeTrapInstancePresent4.DestroyedTime = 2;
            SpikeTrapInstancePresent4.Activated = true;
            SpikeTrapInstancePresent4.recurring = 30;
            SpikeTrapInstancePresent4.SpikeNatural = true;
            SpikeTrapInstancePresent5.AddToManagers(mLayer);

            if (SpikeTrapInstancePresent5.Parent == null)
            {
                SpikeTrapInstancePresent5.X = 5.71032f;
            }
            else
            {
                SpikeTrapInstancePresent5.RelativeX = 5.71032f;
            }

            if (SpikeTrapInstancePresent5.Parent == null)
            {
                SpikeTrapInstancePresent5.Y = -4.0348f;
            }
            else
            {
                SpikeTrapInstancePresent5.RelativeY = -4.0348f;
            }
            SpikeTrapInstancePresent5.DestroyedTime = 2;
            SpikeTrapInstancePresent5.Activated = true;
            SpikeTrapInstancePresent5.recurring = 29;
            SpikeTrapInstancePresent5.SpikeNatural = true;
            // The five right-side platforms keep DestroyedTime 2 and PresentLarge here as well.
            LoosePlatformInstance26.AddToManagers(mLayer);

            if (LoosePlatformInstance26.Parent == null)
            {
                LoosePlatformInstance26.X = 3.00548f;
            }
            else
            {
                LoosePlatformInstance26.RelativeX = 3.00548f;
            }

            if (LoosePlatformInstance26.Parent == null)
            {
                LoosePlatformInstance26.Y = 4.88834f;
            }
            else
            {
                LoosePlatformInstance26.RelativeY = 4.88834f;
            }
            LoosePlatformInstance26.DestroyedTime = 2;
            LoosePlatformInstance26.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance27.AddToManagers(mLayer);

            if (LoosePlatformInstance27.Parent == null)
            {
                LoosePlatformInstance27.X = 4.354855f;
            }
            else
            {
                LoosePlatformInstance27.RelativeX = 4.354855f;
            }

            if (LoosePlatformInstance27.Parent == null)
            {
                LoosePlatformInstance27.Y = 3.911747f;
            }
            else
            {
                LoosePlatformInstance27.RelativeY = 3.911747f;
            }
            LoosePlatformInstance27.DestroyedTime = 2;
            LoosePlatformInstance27.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance28.AddToManagers(mLayer);

            if (LoosePlatformInstance28.Parent == null)
            {
                LoosePlatformInstance28.X = 5.701575f;
            }
            else
            {
                LoosePlatformInstance28.RelativeX = 5.701575f;
            }

            if (LoosePlatformInstance28.Parent == null)
            {
                LoosePlatformInstance28.Y = 3.911747f;
            }
            else
            {
                LoosePlatformInstance28.RelativeY = 3.911747f;
            }
            LoosePlatformInstance28.DestroyedTime = 2;
            LoosePlatformInstance28.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance29.AddToManagers(mLayer);

            if (LoosePlatformInstance29.Parent == null)
            {
                LoosePlatformInstance29.X = 10.43614f;
            }
            else
            {
                LoosePlatformInstance29.RelativeX = 10.43614f;
            }

            if (LoosePlatformInstance29.Parent == null)
            {
                LoosePlatformInstance29.Y = 3.333838f;
            }
            else
            {
                LoosePlatformInstance29.RelativeY = 3.333838f;
            }
            LoosePlatformInstance29.DestroyedTime = 2;
            LoosePlatformInstance29.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance30.AddToManagers(mLayer);

            if (LoosePlatformInstance30.Parent == null)
            {
                LoosePlatformInstance30.X = 13.37924f;
            }
            else
            {
                LoosePlatformInstance30.RelativeX = 13.37924f;
            }

            if (LoosePlatformInstance30.Parent == null)
            {
                LoosePlatformInstance30.Y = 1.859193f;
            }
            else
            {
                LoosePlatformInstance30.RelativeY = 1.859193f;
            }
            LoosePlatformInstance30.DestroyedTime = 2;
            LoosePlatformInstance30.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // Arrow traps are added and then rotated exactly as in PostInitialize, with the Parent
            // test deciding between RotationZ and RelativeRotationZ.
            ArrowTrapInstance2.AddToManagers(mLayer);

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -6.621241f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -6.621241f;
            }

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.Y = 8.101987f;
            }
            else
            {
                ArrowTrapInstance2.RelativeY = 8.101987f;
            }
            ArrowTrapInstance2.DestroyedTime = 2;

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance2.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance2.DegreeToRad = 180f;
            ArrowTrapInstance3.AddToManagers(mLayer);

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = 25.83352f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = 25.83352f;
            }

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.Y = 0.6857771f;
            }
            else
            {
                ArrowTrapInstance3.RelativeY = 0.6857771f;
            }
            ArrowTrapInstance3.DestroyedTime = 2;

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance3.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance3.DegreeToRad = 90f;
            ArrowTrapInstance4.AddToManagers(mLayer);

            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.X = 26.89997f;
            }
            else
            {
                ArrowTrapInstance4.RelativeX = 26.89997f;
            }

            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.Y = 5.61974f;
            }
            else
            {
                ArrowTrapInstance4.RelativeY = 5.61974f;
            }
            ArrowTrapInstance4.DestroyedTime = 2;

            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance4.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance4.DegreeToRad = 90f;
            GateInstance.AddToManagers(mLayer);

            if (GateInstance.Parent == null)
            {
                GateInstance.X = 26.2485f;
            }
            else
            {
                GateInstance.RelativeX = 26.2485f;
            }

            if (GateInstance.Parent == null)
            {
                GateInstance.Y = 2.182409f;
            }
            else
            {
                GateInstance.RelativeY = 2.182409f;
            }
            // Checkpoints again get DestroyedTime 1, 2 and none for CheckpointInstance,
            // CheckpointInstance3 and CheckpointInstance2.
            CheckpointInstance.AddToManagers(mLayer);

            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = -16.36289f;
            }
            else
            {
                CheckpointInstance.RelativeX = -16.36289f;
            }

            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = -0.01762509f;
            }
            else
            {
                CheckpointInstance.RelativeY = -0.01762509f;
            }
            CheckpointInstance.DestroyedTime = 1;
            CheckpointInstance3.AddToManagers(mLayer);

            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = -9.591173f;
            }
            else
            {
                CheckpointInstance3.RelativeX = -9.591173f;
            }

            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = -2.982648f;
            }
            else
            {
                CheckpointInstance3.RelativeY = -2.982648f;
            }
            CheckpointInstance3.DestroyedTime = 2;
            CheckpointInstance2.AddToManagers(mLayer);

            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = -3.339566f;
            }
            else
            {
                CheckpointInstance2.RelativeX = -3.339566f;
            }

            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = 2.792121f;
            }
            else
            {
                CheckpointInstance2.RelativeY = 2.792121f;
            }
            // Bats are added in field order Bat1, Bat4, Bat3, Bat2, each followed by DestroyedTime
            // 0 and the shared direction values.
            Bat1.AddToManagers(mLayer);

            if (Bat1.Parent == null)
            {
                Bat1.X = -24.99093f;
            }
            else
            {
                Bat1.RelativeX = -24.99093f;
            }

            if (Bat1.Parent == null)
            {
                Bat1.Y = 8.00078f;
            }
            else
            {
                Bat1.RelativeY = 8.00078f;
            }
            Bat1.DestroyedTime = 0;
            Bat1.XDirection = 1f;
            Bat1.YDirection = -0.7f;
            Bat4.AddToManagers(mLayer);

            if (Bat4.Parent == null)
            {
                Bat4.X = -25.57336f;
            }
            else
            {
                Bat4.RelativeX = -25.57336f;
            }

            if (Bat4.Parent == null)
            {
                Bat4.Y = 7.864736f;
            }
            else
            {
                Bat4.RelativeY = 7.864736f;
            }
            Bat4.DestroyedTime = 0;
            Bat4.XDirection = 1f;
            Bat4.YDirection = -0.7f;
            Bat3.AddToManagers(mLayer);

            if (Bat3.Parent == null)
            {
                Bat3.X = -26.642f;
            }
            else
            {
                Bat3.RelativeX = -26.642f;
            }

            if (Bat3.Parent == null)
            {
                Bat3.Y = 7.692227f;
            }
            else
            {
                Bat3.RelativeY = 7.692227f;
            }
            Bat3.DestroyedTime = 0;
            Bat3.XDirection = 1f;
            Bat3.YDirection = -0.7f;
            Bat2.AddToManagers(mLayer);

            if (Bat2.Parent == null)
            {
                Bat2.X = -26.10892f;
            }
            else
            {
                Bat2.RelativeX = -26.10892f;
            }

            if (Bat2.Parent == null)
            {
                Bat2.Y = 7.979768f;
            }
            else
            {
                Bat2.RelativeY = 7.979768f;
            }
            Bat2.DestroyedTime = 0;
            Bat2.XDirection = 1f;
            Bat2.YDirection = -0.7f;
            // The switch is added after all four bats are on the layer, and its ConnectedEntities
            // string is reassigned to the same value as in PostInitialize.
            SwitchBats.AddToManagers(mLayer);

            if (SwitchBats.Parent == null)
            {
                SwitchBats.X = -23.37828f;
            }
            else
            {
                SwitchBats.RelativeX = -23.37828f;
            }

            if (SwitchBats.Parent == null)
            {
                SwitchBats.Y = 2.953988f;
            }
            else
            {
                SwitchBats.RelativeY = 2.953988f;
            }
            SwitchBats.ConnectedEntities = "Bat1;Bat2;Bat3;Bat4";
            SwitchBats.Invisible = true;
            // Last entity put on the layer; its settings mirror the final entity block of
            // PostInitialize.
            LoosePlatformInstance.AddToManagers(mLayer);

            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.X = -26.2908f;
            }
            else
            {
                LoosePlatformInstance.RelativeX = -26.2908f;
            }

            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.Y = 1.970692f;
            }
            else
            {
                LoosePlatformInstance.RelativeY = 1.970692f;
            }
            LoosePlatformInstance.DestroyedTime = 2;
            LoosePlatformInstance.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // Hiding the past scene here as well keeps this path in step with PostInitialize, so
            // the past scene ends up hidden whichever of the two runs last.
            PastLayout.Visible = false;
            StartTime = 2;
        }
        /// <summary>
        /// Only forwards to the base implementation; the screen adds no conversion of its own
        /// entities or static content.
        /// </summary>
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Loads the content shared by all Level3 instances: it checks the manager name, loads
        /// LevelBase's static content, loads the four files into the static fields in a fixed
        /// order, and runs the custom hook last.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // IsNullOrEmpty rejects null and zero-length names; a name made only of spaces passes
            // this check.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            // Base content is loaded before this screen's files, so the base's static state is
            // ready first.
            EvnoTor.Screens.LevelBase.LoadStaticContent(contentManagerName);

            
			#region collisionpresent.shcx

            // Each Load call is generic on the expected type; collisionpresent.shcx is read as a
            // ShapeCollection from the content/screens/level3 folder under the given manager name,
            // and the result replaces whatever CollisionPresent held.
            CollisionPresent = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level3/collisionpresent.shcx", contentManagerName);


			#endregion

			#region present.scnx

            // The two .scnx files load as Scene objects, between the two collision files.
            Present = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level3/present.scnx", contentManagerName);


			#endregion

			#region past.scnx

            Past = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level3/past.scnx", contentManagerName);


			#endregion

			#region collisionpast.shcx

            // Last of the four; once it returns, every static field that Initialize hands to the
            // base has been assigned.
            CollisionPast = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level3/collisionpast.shcx", contentManagerName);


			#endregion


            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Marked obsolete in favor of GetFile, whose switch returns the same four objects; callers
        /// still compile but receive a warning.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static new object GetStaticMember(string memberName)
        {
            // Matching is exact and case-sensitive on the four field names; any other string,
            // including null, matches no case and falls through to return null.
            switch(memberName)
            {
                case  "CollisionPresent":
                    return CollisionPresent;
                case  "Present":
                    return Present;
                case  "Past":
                    return Past;
                case  "CollisionPast":
                    return CollisionPast;
            }
            return null;
        }
		/// <summary>
		/// The new modifier hides an inherited static member of the same name, so a call written
		/// against LevelBase resolves there, not here; only "CollisionPresent", "Present", "Past"
		/// and "CollisionPast" return an object, and that object is null if Destroy has cleared the
		/// field.
		/// </summary>
		public static new object GetFile(string memberName)
		{
			switch(memberName)
			{
				case  "CollisionPresent":
					return CollisionPresent;
				case  "Present":
					return Present;
				case  "Past":
					return Past;
				case  "CollisionPast":
					return CollisionPast;
			}
			return null;
		}
        /// <summary>
        /// Private instance version of the same lookup, returning the static objects for the same
        /// four names and null for any other.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "CollisionPresent":
                    return CollisionPresent;
                case  "Present":
                    return Present;
                case  "Past":
                    return Past;
                case  "CollisionPast":
                    return CollisionPast;
            }
            return null;
        }
    }
}
