/*
 * Runs one level screen that holds two parallel layouts, a past scene and a present scene, each
 * with its own collision shapes, plus a fixed set of platforms, switches, traps, enemies,
 * checkpoints, doors and a gate at hard-coded coordinates. The scenes and shape collections live
 * in static fields that LoadStaticContent fills. Initialize calls LoadStaticContent, copies those
 * objects into the base class's layout and collision fields, and constructs every entity with the
 * screen's content manager. PostInitialize places the hero and the entities and registers most of
 * them in LevelObjects; AddToManagersBottomUp adds the shared content and the entities to the
 * managers on mLayer and writes the same placements a second time. Each frame, Activity ticks the
 * two direction-change objects unless the screen is paused, defers to the base, and then manages
 * both scenes. Destroy either releases the static content or keeps it for reuse, depending on
 * whether the content manager is being unloaded.
 */
#region Usings

using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;

using FlatRedBall.Content.AI.Pathfinding;
using Microsoft.Xna.Framework;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Color = Microsoft.Xna.Framework.Color;

using EvnoTor.Entities.Particles;
using EvnoTor.Factories;
using EvnoTor.Entities;
using EvnoTor.Entities.Character;
using EvnoTor.Entities.Character.Enemies;
using EvnoTor.Entities.Activators;
using EvnoTor.Entities.UI;
using EvnoTor.Entities.Activators.Puzzle;
using EvnoTor.Entities.Activators.StateChanger;
using EvnoTor.Entities.Activators.Crumba;
using EvnoTor.Entities.Activators.Traps;
using EvnoTor.Entities.Activators.Movables;
using EvnoTor.Entities.Character.Ghost;
using EvnoTor.Entities.Activators.Checkpoints;
#endregion

namespace EvnoTor.Screens
{
    public  class Level7 :   LevelBase
    {


        #region Fields
		/// <summary>
		/// Scene loaded from past.scnx by LoadStaticContent. It is static, so every Level7 instance
		/// shares the same object. Initialize hands it to the base as PastLayout. Destroy either
		/// sets it to null or keeps it, depending on the content-manager condition checked there.
		/// </summary>
		protected static FlatRedBall.Scene Past;
		/// <summary>
		/// Scene loaded from present.scnx and shared by all instances in the same way as Past.
		/// Initialize passes it to the base as PresentLayout, and Activity manages it every frame
		/// through that base field.
		/// </summary>
		protected static FlatRedBall.Scene Present;
		/// <summary>
		/// Shape collection loaded from pastcollision.shcx and passed to the base as
		/// LevelPastCollision. Because it is static, a later LoadStaticContent call replaces it for
		/// every instance at once. Destroy either nulls it or keeps it along with the scenes.
		/// </summary>
		protected static FlatRedBall.Math.Geometry.ShapeCollection PastCollision;
		/// <summary>
		/// Shape collection loaded from presentcollision.shcx and passed to the base as
		/// LevelPresentCollision. It follows the same lifetime as PastCollision: it is filled by
		/// LoadStaticContent, added to managers in AddToManagersBottomUp, and then either released
		/// or kept by Destroy.
		/// </summary>
		protected static FlatRedBall.Math.Geometry.ShapeCollection PresentCollision;
		/// <summary>
		/// First of eight loose platforms. Each is created in Initialize, then placed in
		/// PostInitialize and placed again in AddToManagersBottomUp. Five of them receive the
		/// PresentLarge state. LoosePlatformInstance2, LoosePlatformInstance7 and
		/// LoosePlatformInstance4 have no state written, so they keep whatever state their
		/// constructor leaves.
		/// </summary>
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance5;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance3;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance1;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance6;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance2;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance7;
		private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance4;
		/// <summary>
		/// Portal placed at (-2.68797, 2.712684). Only its position is set in this screen; no other
		/// property is assigned in either placement pass.
		/// </summary>
		private EvnoTor.Entities.Activators.StateChanger.Portal PortalInstance;
		/// <summary>
		/// Stone trap named "FinishStone", the exact string that SwitchInstance uses as its
		/// ConnectedEntities target. It starts with Activated false, Speed 5 and RollLeft false.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.StoneTrap FinishStone;
		/// <summary>
		/// Second stone trap, named "StoneTrap" and targeted by SwitchInstance1. It rolls the
		/// opposite way from FinishStone (RollLeft true) and starts with Activated false. No Speed
		/// is assigned, so its speed is whatever the entity itself defaults to.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.StoneTrap StoneTrap;
		/// <summary>
		/// Six switches. Each switch's ConnectedEntities string holds the Name of one or more other
		/// entities. SwitchInstance5's "Door31;Door32" shows that a semicolon separates multiple
		/// names in one string.
		/// </summary>
		private EvnoTor.Entities.Activators.Puzzle.Switch SwitchInstance;
		private EvnoTor.Entities.Activators.Puzzle.Switch SwitchInstance1;
		private EvnoTor.Entities.Activators.Puzzle.Switch SwitchInstance2;
		private EvnoTor.Entities.Activators.Puzzle.Switch SwitchInstance5;
		private EvnoTor.Entities.Activators.Puzzle.Switch SwitchInstance4;
		private EvnoTor.Entities.Activators.Puzzle.Switch SwitchInstance3;
		/// <summary>
		/// Four standalone arrow traps (ArrowTrapInstance, ArrowTrapInstance6, ArrowTrapInstance3
		/// and ArrowTrapInstance2) plus the row Arrow1 to Arrow20. ArrowTrapInstance and
		/// ArrowTrapInstance6 share Y -6.866031 but are rotated in opposite directions.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance6;
		/// <summary>
		/// Arrow20 through Arrow1 form a row at Y 16.16473. X steps by about 0.27 from -0.7376538
		/// on Arrow20 to 4.410459 on Arrow1. Every arrow in the row has FireRate 1.5 and rotation
		/// 3.141593, and ProjectileTimer rises by 0.1 from 0 on Arrow20 to 1.9 on Arrow1.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow20;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow19;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow18;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow17;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow16;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow15;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow14;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow13;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow12;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow11;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow10;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow9;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow8;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow7;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow6;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow5;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow4;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow3;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow2;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap Arrow1;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance3;
		private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance2;
		/// <summary>
		/// Single spike trap at (0.1974612, -12.08788). It has recurring set to 23 and SpikeNatural
		/// set to true in both placement passes.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance;
		/// <summary>
		/// Two skeletons on nearly the same floor height, Y -15.255 and -15.22006, and both are
		/// given DestroyedTime 1.
		/// </summary>
		private EvnoTor.Entities.Character.Enemies.Skeleton SkeletonInstance;
		private EvnoTor.Entities.Character.Enemies.Skeleton SkeletonInstance2;
		/// <summary>
		/// Two spiders with different settings. SpiderInstance has only SpittingSpider false.
		/// SpiderInstance1 has SpittingSpider true, WalkLeft false and DestroyedTime -1.
		/// </summary>
		private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance;
		private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance1;
		/// <summary>
		/// Two statues, both with Activated true and FaceLeft false. They differ in AttackPause:
		/// 3.5 on StatueInstance and 0.9 on StatueGate1. Only StatueGate1 also gets DestroyedTime
		/// -1.
		/// </summary>
		private EvnoTor.Entities.Activators.Traps.Statue StatueInstance;
		private EvnoTor.Entities.Activators.Traps.Statue StatueGate1;
		/// <summary>
		/// Four checkpoints. They receive positions only and are added to LevelObjects like the
		/// other entities.
		/// </summary>
		private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance;
		private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance4;
		private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance3;
		private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance2;
		/// <summary>
		/// Four doors. Door31 and Door32 are both targeted by SwitchInstance5, Door4 by
		/// SwitchInstance2, and Door2 by SwitchInstance4. Only Door4 has its state changed, to
		/// Large.
		/// </summary>
		private EvnoTor.Entities.Activators.Puzzle.Door Door2;
		private EvnoTor.Entities.Activators.Puzzle.Door Door31;
		private EvnoTor.Entities.Activators.Puzzle.Door Door32;
		private EvnoTor.Entities.Activators.Puzzle.Door Door4;
		/// <summary>
		/// Gate placed at X 23.02087, the largest X coordinate written anywhere in this screen.
		/// </summary>
		private EvnoTor.Entities.Activators.StateChanger.Gate GateInstance;
		/// <summary>
		/// The two DirectionChange objects are the only entities not added to LevelObjects. This
		/// class therefore drives them itself: it calls their Activity in Activity, their
		/// ConvertToManuallyUpdated, and their Destroy and Detach. LoadStaticContent also loads
		/// DirectionChange content explicitly.
		/// </summary>
		private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance;
		private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance2;
        #endregion



        #region Methods

        /// <summary>
        /// Empty hook. AddToManagers calls it only after base.AddToManagers has returned, so code
        /// added here runs after the base's manager setup instead of during it.
        /// </summary>
        private void CustomInitialize()
		{


		}

		/// <summary>
		/// Empty per-frame hook. Activity calls it after base.Activity and before both scenes are
		/// managed, and only while IsActivityFinished is false. The firstTimeCalled value is passed
		/// through unchanged.
		/// </summary>
		private void CustomActivity(bool firstTimeCalled)
		{


		}

		/// <summary>
		/// Empty hook that runs last in Destroy, after base.Destroy. By the time it runs, the
		/// static scenes and collections may already be null if the unload branch was taken.
		/// </summary>
		private void CustomDestroy()
		{


		}

        /// <summary>
        /// Empty hook called at the end of LoadStaticContent, after the four level files and the
        /// DirectionChange content are loaded. The name it receives has already passed the
        /// null-or-empty check.
        /// </summary>
        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }



        /// <summary>
        /// The constructor does no work. All entity construction happens in Initialize, which needs
        /// ContentManagerName to build each entity.
        /// </summary>
        public  Level7 () 
		{
		}

        /// <summary>
        /// Setup follows a fixed order: load the shared content, publish it to the base fields,
        /// build every entity, and only then call base.Initialize. Because of this order, the
        /// layout and collision fields and all entity fields are already non-null when the base
        /// initialization runs.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
			// Must come before the four assignments below, because they read the static fields
			// that LoadStaticContent fills; without it the base would receive nulls on first use.
			// It throws ArgumentException if ContentManagerName is null or empty, which stops
			// Initialize before any entity is built.
			LoadStaticContent(ContentManagerName);
			// Copies references, so PresentLayout and Present point to the same Scene object.
			// Activity calls ManageAll through these base fields, not through the static fields.
			PresentLayout = Present;
			PastLayout = Past;
			// The collision collections are handed to the base the same way. The base's
			// LevelPresentCollision and LevelPastCollision refer to the shared static objects, not
			// to copies.
			LevelPresentCollision = PresentCollision;
			LevelPastCollision = PastCollision;
			// Every entity is constructed the same way: with the screen's ContentManagerName and
			// false as the second argument. The Name set right after each construction equals the
			// field name.
			LoosePlatformInstance = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			// Names matter beyond debugging. The ConnectedEntities strings assigned in
			// PostInitialize, such as "FinishStone", "StoneTrap", "Door4" and "Door2", are exactly
			// Names given here, so renaming an entity means updating the matching string too.
			LoosePlatformInstance.Name = "LoosePlatformInstance";
			LoosePlatformInstance5 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance5.Name = "LoosePlatformInstance5";
			LoosePlatformInstance3 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance3.Name = "LoosePlatformInstance3";
			LoosePlatformInstance1 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance1.Name = "LoosePlatformInstance1";
			LoosePlatformInstance6 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance6.Name = "LoosePlatformInstance6";
			LoosePlatformInstance2 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance2.Name = "LoosePlatformInstance2";
			LoosePlatformInstance7 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance7.Name = "LoosePlatformInstance7";
			LoosePlatformInstance4 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
			LoosePlatformInstance4.Name = "LoosePlatformInstance4";
			PortalInstance = new EvnoTor.Entities.Activators.StateChanger.Portal(ContentManagerName, false);
			PortalInstance.Name = "PortalInstance";
			FinishStone = new EvnoTor.Entities.Activators.Traps.StoneTrap(ContentManagerName, false);
			FinishStone.Name = "FinishStone";
			StoneTrap = new EvnoTor.Entities.Activators.Traps.StoneTrap(ContentManagerName, false);
			StoneTrap.Name = "StoneTrap";
			SwitchInstance = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
			SwitchInstance.Name = "SwitchInstance";
			SwitchInstance1 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
			SwitchInstance1.Name = "SwitchInstance1";
			SwitchInstance2 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
			SwitchInstance2.Name = "SwitchInstance2";
			SwitchInstance5 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
			SwitchInstance5.Name = "SwitchInstance5";
			SwitchInstance4 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
			SwitchInstance4.Name = "SwitchInstance4";
			SwitchInstance3 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
			SwitchInstance3.Name = "SwitchInstance3";
			ArrowTrapInstance = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			ArrowTrapInstance.Name = "ArrowTrapInstance";
			ArrowTrapInstance6 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			ArrowTrapInstance6.Name = "ArrowTrapInstance6";
			// The row is constructed from Arrow20 down to Arrow1. Construction order does not
			// affect firing, because FireRate and ProjectileTimer are assigned per arrow in
			// PostInitialize and again in AddToManagersBottomUp.
			Arrow20 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow20.Name = "Arrow20";
			Arrow19 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow19.Name = "Arrow19";
			Arrow18 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow18.Name = "Arrow18";
			Arrow17 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow17.Name = "Arrow17";
			Arrow16 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow16.Name = "Arrow16";
			Arrow15 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow15.Name = "Arrow15";
			Arrow14 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow14.Name = "Arrow14";
			Arrow13 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow13.Name = "Arrow13";
			Arrow12 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow12.Name = "Arrow12";
			Arrow11 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow11.Name = "Arrow11";
			Arrow10 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow10.Name = "Arrow10";
			Arrow9 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow9.Name = "Arrow9";
			Arrow8 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow8.Name = "Arrow8";
			Arrow7 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow7.Name = "Arrow7";
			Arrow6 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow6.Name = "Arrow6";
			Arrow5 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow5.Name = "Arrow5";
			Arrow4 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow4.Name = "Arrow4";
			Arrow3 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow3.Name = "Arrow3";
			Arrow2 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow2.Name = "Arrow2";
			Arrow1 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			Arrow1.Name = "Arrow1";
			ArrowTrapInstance3 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			ArrowTrapInstance3.Name = "ArrowTrapInstance3";
			ArrowTrapInstance2 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
			ArrowTrapInstance2.Name = "ArrowTrapInstance2";
			// Enemies, statues, checkpoints, doors and the gate follow the same
			// construct-then-name pattern as the platforms and traps above.
			SpikeTrapInstance = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
			SpikeTrapInstance.Name = "SpikeTrapInstance";
			SkeletonInstance = new EvnoTor.Entities.Character.Enemies.Skeleton(ContentManagerName, false);
			SkeletonInstance.Name = "SkeletonInstance";
			SkeletonInstance2 = new EvnoTor.Entities.Character.Enemies.Skeleton(ContentManagerName, false);
			SkeletonInstance2.Name = "SkeletonInstance2";
			SpiderInstance = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
			SpiderInstance.Name = "SpiderInstance";
			SpiderInstance1 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
			SpiderInstance1.Name = "SpiderInstance1";
			StatueInstance = new EvnoTor.Entities.Activators.Traps.Statue(ContentManagerName, false);
			StatueInstance.Name = "StatueInstance";
			StatueGate1 = new EvnoTor.Entities.Activators.Traps.Statue(ContentManagerName, false);
			StatueGate1.Name = "StatueGate1";
			CheckpointInstance = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
			CheckpointInstance.Name = "CheckpointInstance";
			CheckpointInstance4 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
			CheckpointInstance4.Name = "CheckpointInstance4";
			CheckpointInstance3 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
			CheckpointInstance3.Name = "CheckpointInstance3";
			CheckpointInstance2 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
			CheckpointInstance2.Name = "CheckpointInstance2";
			Door2 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
			Door2.Name = "Door2";
			Door31 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
			Door31.Name = "Door31";
			Door32 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
			Door32.Name = "Door32";
			Door4 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
			Door4.Name = "Door4";
			GateInstance = new EvnoTor.Entities.Activators.StateChanger.Gate(ContentManagerName, false);
			GateInstance.Name = "GateInstance";
			// The direction changers are constructed like the other entities, but they are the two
			// objects this class later updates, converts and destroys directly.
			DirectionChangeInstance = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
			DirectionChangeInstance.Name = "DirectionChangeInstance";
			DirectionChangeInstance2 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
			DirectionChangeInstance2.Name = "DirectionChangeInstance2";

            // The caller's addToManagers flag is passed to the base unchanged, even though every
            // entity above was constructed with false.
            base.Initialize(addToManagers);
        }

        /// <summary>
        /// Adds the screen to the managers through the base and then runs the custom initialization
        /// hook, so custom setup always sees the base's manager work already done.
        /// </summary>
        public override void AddToManagers ()
        {
            // Runs first so that any manager registration the base performs is complete before
            // CustomInitialize.
            base.AddToManagers();
            

			// Invoked once per AddToManagers call. Its body is empty, so this line has no effect
			// until code is placed there.
			CustomInitialize();
		}

		
		/// <summary>
		/// Per-frame update. It runs the DirectionChange objects, then the base, then the custom
		/// hook, then both scenes. Pausing and finishing gate different steps, so some steps still
		/// run while paused.
		/// </summary>
		public override void Activity(bool firstTimeCalled)
		{
			
			// When IsPaused is true, only the two direction changers are skipped. The base
			// activity and both ManageAll calls below still run on paused frames.
			if (!IsPaused)
			{
				DirectionChangeInstance.Activity();
				DirectionChangeInstance2.Activity();
			}
			// Runs every frame regardless of pause state, and always before CustomActivity, so
			// custom code sees the base's state for this frame.
			base.Activity(firstTimeCalled);

 			// Checked after base.Activity, so if the base marks activity finished during this
 			// frame, CustomActivity is already skipped on that same frame.
 			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}

			// Both scenes are managed every frame, including paused frames and frames after
			// activity has finished. This goes through the base fields assigned in Initialize.
			PresentLayout.ManageAll();
			PastLayout.ManageAll();
		}

		/// <summary>
		/// Tears down the projectile factory, the four static content objects and the two direction
		/// changers, then calls the base and finally the custom hook.
		/// </summary>
		public override void Destroy()
		{
			// The projectile factory is destroyed before any scene or collision object is
			// released.
			EvnoTor.Factories.ProjectileFactory.Destroy();

			// This condition is repeated eight times: twice per static object. The first check
			// chooses the RemoveFromManagers argument and the second chooses between nulling and
			// MakeOneWay. For example, with UnloadsContentManagerWhenDestroyed true and a name of
			// "Level7", both checks take the first branch.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
			{
				// This branch only runs when ContentManagerName is not "Global", so the inner
				// expression always evaluates to true here. The else branch passes false.
				Past.RemoveFromManagers(ContentManagerName != "Global");
			}
			else
			{
				Past.RemoveFromManagers(false);
			}
			// Decides whether the shared static Past reference is dropped or kept for the next
			// instance of this screen.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
			{
				// After this, GetFile("Past") returns null until a later LoadStaticContent call
				// loads the scene again, which the next Initialize does.
				Past = null;
			}
			else
			{
				// On this path the static reference survives, and MakeOneWay is called on it
				// instead. A later instance of the screen then works with this same Scene object.
				Past.MakeOneWay();
			}
			// Present goes through the same two-step pattern: remove from managers, then either
			// null the static field or call MakeOneWay.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
			{
				Present.RemoveFromManagers(ContentManagerName != "Global");
			}
			else
			{
				Present.RemoveFromManagers(false);
			}
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
			{
				Present = null;
			}
			else
			{
				Present.MakeOneWay();
			}
			// PastCollision follows the same pattern as the scenes, so all four static objects
			// share one lifetime rule.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
			{
				PastCollision.RemoveFromManagers(ContentManagerName != "Global");
			}
			else
			{
				PastCollision.RemoveFromManagers(false);
			}
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
			{
				PastCollision = null;
			}
			else
			{
				PastCollision.MakeOneWay();
			}
			// PresentCollision is the last static object released, still before the direction
			// changers are destroyed.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
			{
				PresentCollision.RemoveFromManagers(ContentManagerName != "Global");
			}
			else
			{
				PresentCollision.RemoveFromManagers(false);
			}
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
			{
				PresentCollision = null;
			}
			else
			{
				PresentCollision.MakeOneWay();
			}
			// These null guards protect the only entities this method destroys explicitly. Destroy
			// runs before Detach on each.
			if (DirectionChangeInstance != null)
			{
				DirectionChangeInstance.Destroy();
				DirectionChangeInstance.Detach();
			}
			if (DirectionChangeInstance2 != null)
			{
				DirectionChangeInstance2.Destroy();
				DirectionChangeInstance2.Detach();
			}

			// The base teardown runs only after the static content and direction changers have
			// been handled.
			base.Destroy();
			// Runs last, after everything else in the screen has been torn down.
			CustomDestroy();
		}

        /// <summary>
        /// Places the hero and every entity and sets each entity's level-specific properties. While
        /// this runs, ShapeManager's suppress flag is forced on, and it is restored at the end.
        /// </summary>
        public override void PostInitialize ()
        {
            // Saves the global flag so it can be restored at the end. Without the save, this
            // method would leave the flag true for all later code.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            // While the flag is true, ShapeManager does not add shapes when their visibility
            // becomes true. This covers any visibility changes made during base.PostInitialize and
            // the property writes below.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // The base runs first, and the hero and entity placements come after it, so these
            // values win over anything the base sets.
            base.PostInitialize();
            // Every placement uses this pattern. An unattached object gets world X and Y; an
            // attached one gets RelativeX and RelativeY, because an attached object's world
            // position is recomputed from its parent.
            if (HeroInstance.Parent == null)
            {
                // The hero's start is (-22.86109, 1.584974). AddToManagersBottomUp writes the same
                // pair through mHeroInstance, so both places must change together.
                HeroInstance.X = -22.86109f;
            }
            else
            {
                HeroInstance.RelativeX = -22.86109f;
            }

            if (HeroInstance.Parent == null)
            {
                HeroInstance.Y = 1.584974f;
            }
            else
            {
                HeroInstance.RelativeY = 1.584974f;
            }
            // The entity is registered in LevelObjects before it is positioned. Every entity
            // except the two DirectionChange objects goes into this base list.
            LevelObjects.Add(LoosePlatformInstance);

            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.X = -20.75596f;
            }
            else
            {
                LoosePlatformInstance.RelativeX = -20.75596f;
            }

            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.Y = -14.29361f;
            }
            else
            {
                LoosePlatformInstance.RelativeY = -14.29361f;
            }
            // Assigned after the position is set. Only five platforms get PresentLarge, and
            // AddToManagersBottomUp repeats this assignment.
            LoosePlatformInstance.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance5);

            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.X = -21.11323f;
            }
            else
            {
                LoosePlatformInstance5.RelativeX = -21.11323f;
            }

            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.Y = -10.67701f;
            }
            else
            {
                LoosePlatformInstance5.RelativeY = -10.67701f;
            }
            LoosePlatformInstance5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance3);

            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.X = -16.46816f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = -16.46816f;
            }

            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.Y = -3.145574f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = -3.145574f;
            }
            LoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance1);

            if (LoosePlatformInstance1.Parent == null)
            {
                LoosePlatformInstance1.X = -7.216263f;
            }
            else
            {
                LoosePlatformInstance1.RelativeX = -7.216263f;
            }

            if (LoosePlatformInstance1.Parent == null)
            {
                LoosePlatformInstance1.Y = -3.145574f;
            }
            else
            {
                LoosePlatformInstance1.RelativeY = -3.145574f;
            }
            LoosePlatformInstance1.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance6);

            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = -2.680762f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = -2.680762f;
            }

            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -1.010993f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -1.010993f;
            }
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // LoosePlatformInstance2 is positioned but not given a state, unlike the five
            // platforms placed before it.
            LevelObjects.Add(LoosePlatformInstance2);

            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.X = -6.019904f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = -6.019904f;
            }

            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.Y = 3.410359f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = 3.410359f;
            }
            LevelObjects.Add(LoosePlatformInstance7);

            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.X = 16.97331f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = 16.97331f;
            }

            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.Y = 7.126305f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = 7.126305f;
            }
            LevelObjects.Add(LoosePlatformInstance4);

            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.X = -8.298079f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = -8.298079f;
            }

            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.Y = 2.512896f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = 2.512896f;
            }
            LevelObjects.Add(PortalInstance);

            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = -2.68797f;
            }
            else
            {
                PortalInstance.RelativeX = -2.68797f;
            }

            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 2.712684f;
            }
            else
            {
                PortalInstance.RelativeY = 2.712684f;
            }
            // FinishStone's Speed 5 and RollLeft false are set before its position. Its Activated
            // false is set after its position.
            LevelObjects.Add(FinishStone);
            FinishStone.Speed = 5f;
            FinishStone.RollLeft = false;

            if (FinishStone.Parent == null)
            {
                FinishStone.X = -22.02784f;
            }
            else
            {
                FinishStone.RelativeX = -22.02784f;
            }

            if (FinishStone.Parent == null)
            {
                FinishStone.Y = 14.57207f;
            }
            else
            {
                FinishStone.RelativeY = 14.57207f;
            }
            // Starts inactive. SwitchInstance's ConnectedEntities "FinishStone" names this trap.
            FinishStone.Activated = false;
            LevelObjects.Add(StoneTrap);
            // Rolls the other way from FinishStone. No Speed is written for this trap in either
            // placement pass.
            StoneTrap.RollLeft = true;

            if (StoneTrap.Parent == null)
            {
                StoneTrap.X = 4.489946f;
            }
            else
            {
                StoneTrap.RelativeX = 4.489946f;
            }

            if (StoneTrap.Parent == null)
            {
                StoneTrap.Y = 12.36423f;
            }
            else
            {
                StoneTrap.RelativeY = 12.36423f;
            }
            StoneTrap.Activated = false;
            LevelObjects.Add(SwitchInstance);

            if (SwitchInstance.Parent == null)
            {
                SwitchInstance.X = -14.67201f;
            }
            else
            {
                SwitchInstance.RelativeX = -14.67201f;
            }

            if (SwitchInstance.Parent == null)
            {
                SwitchInstance.Y = 13.65878f;
            }
            else
            {
                SwitchInstance.RelativeY = 13.65878f;
            }
            // The target string equals the Name assigned to FinishStone in Initialize.
            SwitchInstance.ConnectedEntities = "FinishStone";
            LevelObjects.Add(SwitchInstance1);

            if (SwitchInstance1.Parent == null)
            {
                SwitchInstance1.X = 1.98973f;
            }
            else
            {
                SwitchInstance1.RelativeX = 1.98973f;
            }

            if (SwitchInstance1.Parent == null)
            {
                SwitchInstance1.Y = 8.640336f;
            }
            else
            {
                SwitchInstance1.RelativeY = 8.640336f;
            }
            SwitchInstance1.ConnectedEntities = "StoneTrap";
            // SwitchInstance1 is the only switch with Invisible set to true. AddToManagersBottomUp
            // sets it again.
            SwitchInstance1.Invisible = true;
            LevelObjects.Add(SwitchInstance2);

            if (SwitchInstance2.Parent == null)
            {
                SwitchInstance2.X = -11.87542f;
            }
            else
            {
                SwitchInstance2.RelativeX = -11.87542f;
            }

            if (SwitchInstance2.Parent == null)
            {
                SwitchInstance2.Y = -8.531808f;
            }
            else
            {
                SwitchInstance2.RelativeY = -8.531808f;
            }
            SwitchInstance2.ConnectedEntities = "Door4";
            LevelObjects.Add(SwitchInstance5);

            if (SwitchInstance5.Parent == null)
            {
                SwitchInstance5.X = 21.00605f;
            }
            else
            {
                SwitchInstance5.RelativeX = 21.00605f;
            }

            if (SwitchInstance5.Parent == null)
            {
                SwitchInstance5.Y = 7.311854f;
            }
            else
            {
                SwitchInstance5.RelativeY = 7.311854f;
            }
            // Two target names in one string, separated by a semicolon, so this one switch refers
            // to both Door31 and Door32.
            SwitchInstance5.ConnectedEntities = "Door31;Door32";
            LevelObjects.Add(SwitchInstance4);

            if (SwitchInstance4.Parent == null)
            {
                SwitchInstance4.X = 1.872357f;
            }
            else
            {
                SwitchInstance4.RelativeX = 1.872357f;
            }

            if (SwitchInstance4.Parent == null)
            {
                SwitchInstance4.Y = -8.923987f;
            }
            else
            {
                SwitchInstance4.RelativeY = -8.923987f;
            }
            SwitchInstance4.ConnectedEntities = "Door2";
            LevelObjects.Add(SwitchInstance3);

            if (SwitchInstance3.Parent == null)
            {
                SwitchInstance3.X = -12.82943f;
            }
            else
            {
                SwitchInstance3.RelativeX = -12.82943f;
            }

            if (SwitchInstance3.Parent == null)
            {
                SwitchInstance3.Y = -12.21299f;
            }
            else
            {
                SwitchInstance3.RelativeY = -12.21299f;
            }
            // SwitchInstance3 is the only switch whose target string names a statue instead of a
            // stone or a door.
            SwitchInstance3.ConnectedEntities = "Statuegate1";
            LevelObjects.Add(ArrowTrapInstance);

            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.X = -18.3714f;
            }
            else
            {
                ArrowTrapInstance.RelativeX = -18.3714f;
            }

            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.Y = -6.866031f;
            }
            else
            {
                ArrowTrapInstance.RelativeY = -6.866031f;
            }

            // Rotation follows the same parent check as the position: world RotationZ when
            // unattached, RelativeRotationZ when attached.
            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance.RelativeRotationZ = -1.570796f;
            }
            // The two values agree: -90 × π / 180 ≈ -1.570796, the RotationZ written just above.
            // Changing one without the other would make them disagree.
            ArrowTrapInstance.DegreeToRad = -90f;
            LevelObjects.Add(ArrowTrapInstance6);

            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.X = -5.376707f;
            }
            else
            {
                ArrowTrapInstance6.RelativeX = -5.376707f;
            }

            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.Y = -6.866031f;
            }
            else
            {
                ArrowTrapInstance6.RelativeY = -6.866031f;
            }

            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance6.RelativeRotationZ = 1.570796f;
            }
            // This trap mirrors ArrowTrapInstance: +90 degrees here with RotationZ 1.570796,
            // versus -90 degrees and -1.570796 there, on the same Y.
            ArrowTrapInstance6.DegreeToRad = 90f;
            LevelObjects.Add(Arrow20);

            if (Arrow20.Parent == null)
            {
                Arrow20.X = -0.7376538f;
            }
            else
            {
                Arrow20.RelativeX = -0.7376538f;
            }

            if (Arrow20.Parent == null)
            {
                Arrow20.Y = 16.16473f;
            }
            else
            {
                Arrow20.RelativeY = 16.16473f;
            }

            if (Arrow20.Parent == null)
            {
                Arrow20.RotationZ = 3.141593f;
            }
            else
            {
                Arrow20.RelativeRotationZ = 3.141593f;
            }
            // All twenty arrows in the row share FireRate 1.5. Only their X and ProjectileTimer
            // differ.
            Arrow20.FireRate = 1.5f;
            Arrow20.DegreeToRad = 180f;
            // Arrow20 starts the ProjectileTimer sequence at 0. Each following arrow (Arrow19,
            // Arrow18, …) adds 0.1.
            Arrow20.ProjectileTimer = 0f;
            LevelObjects.Add(Arrow19);

            if (Arrow19.Parent == null)
            {
                Arrow19.X = -0.4724965f;
            }
            else
            {
                Arrow19.RelativeX = -0.4724965f;
            }

            if (Arrow19.Parent == null)
            {
                Arrow19.Y = 16.16473f;
            }
            else
            {
                Arrow19.RelativeY = 16.16473f;
            }

            if (Arrow19.Parent == null)
            {
                Arrow19.RotationZ = 3.141593f;
            }
            else
            {
                Arrow19.RelativeRotationZ = 3.141593f;
            }
            Arrow19.FireRate = 1.5f;
            Arrow19.DegreeToRad = 180f;
            // The second step in the sequence: Arrow20 has 0, Arrow19 has 0.1, Arrow18 will have
            // 0.2.
            Arrow19.ProjectileTimer = 0.1f;
            LevelObjects.Add(Arrow18);

            if (Arrow18.Parent == null)
            {
                Arrow18.X = -0.2011459f;
            }
            else
            {
                Arrow18.RelativeX = -0.2011459f;
            }

            if (Arrow18.Parent == null)
            {
                Arrow18.Y = 16.16473f;
            }
            else
            {
                Arrow18.RelativeY = 16.16473f;
            }

            if (Arrow18.Parent == null)
            {
                Arrow18.RotationZ = 3.141593f;
            }
            else
            {
                Arrow18.RelativeRotationZ = 3.141593f;
            }
            Arrow18.FireRate = 1.5f;
            Arrow18.DegreeToRad = 180f;
            Arrow18.ProjectileTimer = 0.2f;
            LevelObjects.Add(Arrow17);

            if (Arrow17.Parent == null)
            {
                Arrow17.X = 0.07319894f;
            }
            else
            {
                Arrow17.RelativeX = 0.07319894f;
            }

            if (Arrow17.Parent == null)
            {
                Arrow17.Y = 16.16473f;
            }
            else
            {
                Arrow17.RelativeY = 16.16473f;
            }

            if (Arrow17.Parent == null)
            {
                Arrow17.RotationZ = 3.141593f;
            }
            else
            {
                Arrow17.RelativeRotationZ = 3.141593f;
            }
            Arrow17.FireRate = 1.5f;
            Arrow17.DegreeToRad = 180f;
            Arrow17.ProjectileTimer = 0.3f;
            LevelObjects.Add(Arrow16);

            if (Arrow16.Parent == null)
            {
                Arrow16.X = 0.3415965f;
            }
            else
            {
                Arrow16.RelativeX = 0.3415965f;
            }

            if (Arrow16.Parent == null)
            {
                Arrow16.Y = 16.16473f;
            }
            else
            {
                Arrow16.RelativeY = 16.16473f;
            }

            if (Arrow16.Parent == null)
            {
                Arrow16.RotationZ = 3.141593f;
            }
            else
            {
                Arrow16.RelativeRotationZ = 3.141593f;
            }
            Arrow16.FireRate = 1.5f;
            Arrow16.DegreeToRad = 180f;
            Arrow16.ProjectileTimer = 0.4f;
            LevelObjects.Add(Arrow15);

            if (Arrow15.Parent == null)
            {
                Arrow15.X = 0.6146135f;
            }
            else
            {
                Arrow15.RelativeX = 0.6146135f;
            }

            if (Arrow15.Parent == null)
            {
                Arrow15.Y = 16.16473f;
            }
            else
            {
                Arrow15.RelativeY = 16.16473f;
            }

            if (Arrow15.Parent == null)
            {
                Arrow15.RotationZ = 3.141593f;
            }
            else
            {
                Arrow15.RelativeRotationZ = 3.141593f;
            }
            Arrow15.FireRate = 1.5f;
            Arrow15.DegreeToRad = 180f;
            Arrow15.ProjectileTimer = 0.5f;
            LevelObjects.Add(Arrow14);

            if (Arrow14.Parent == null)
            {
                Arrow14.X = 0.8868875f;
            }
            else
            {
                Arrow14.RelativeX = 0.8868875f;
            }

            if (Arrow14.Parent == null)
            {
                Arrow14.Y = 16.16473f;
            }
            else
            {
                Arrow14.RelativeY = 16.16473f;
            }

            if (Arrow14.Parent == null)
            {
                Arrow14.RotationZ = 3.141593f;
            }
            else
            {
                Arrow14.RelativeRotationZ = 3.141593f;
            }
            Arrow14.FireRate = 1.5f;
            Arrow14.DegreeToRad = 180f;
            Arrow14.ProjectileTimer = 0.6f;
            LevelObjects.Add(Arrow13);

            if (Arrow13.Parent == null)
            {
                Arrow13.X = 1.160032f;
            }
            else
            {
                Arrow13.RelativeX = 1.160032f;
            }

            if (Arrow13.Parent == null)
            {
                Arrow13.Y = 16.16473f;
            }
            else
            {
                Arrow13.RelativeY = 16.16473f;
            }

            if (Arrow13.Parent == null)
            {
                Arrow13.RotationZ = 3.141593f;
            }
            else
            {
                Arrow13.RelativeRotationZ = 3.141593f;
            }
            Arrow13.FireRate = 1.5f;
            Arrow13.DegreeToRad = 180f;
            Arrow13.ProjectileTimer = 0.7f;
            LevelObjects.Add(Arrow12);

            if (Arrow12.Parent == null)
            {
                Arrow12.X = 1.430752f;
            }
            else
            {
                Arrow12.RelativeX = 1.430752f;
            }

            if (Arrow12.Parent == null)
            {
                Arrow12.Y = 16.16473f;
            }
            else
            {
                Arrow12.RelativeY = 16.16473f;
            }

            if (Arrow12.Parent == null)
            {
                Arrow12.RotationZ = 3.141593f;
            }
            else
            {
                Arrow12.RelativeRotationZ = 3.141593f;
            }
            Arrow12.FireRate = 1.5f;
            Arrow12.DegreeToRad = 180f;
            Arrow12.ProjectileTimer = 0.8f;
            LevelObjects.Add(Arrow11);

            if (Arrow11.Parent == null)
            {
                Arrow11.X = 1.70632f;
            }
            else
            {
                Arrow11.RelativeX = 1.70632f;
            }

            if (Arrow11.Parent == null)
            {
                Arrow11.Y = 16.16473f;
            }
            else
            {
                Arrow11.RelativeY = 16.16473f;
            }

            if (Arrow11.Parent == null)
            {
                Arrow11.RotationZ = 3.141593f;
            }
            else
            {
                Arrow11.RelativeRotationZ = 3.141593f;
            }
            Arrow11.FireRate = 1.5f;
            Arrow11.DegreeToRad = 180f;
            Arrow11.ProjectileTimer = 0.9f;
            LevelObjects.Add(Arrow10);

            if (Arrow10.Parent == null)
            {
                Arrow10.X = 1.977928f;
            }
            else
            {
                Arrow10.RelativeX = 1.977928f;
            }

            if (Arrow10.Parent == null)
            {
                Arrow10.Y = 16.16473f;
            }
            else
            {
                Arrow10.RelativeY = 16.16473f;
            }

            if (Arrow10.Parent == null)
            {
                Arrow10.RotationZ = 3.141593f;
            }
            else
            {
                Arrow10.RelativeRotationZ = 3.141593f;
            }
            Arrow10.FireRate = 1.5f;
            Arrow10.DegreeToRad = 180f;
            // Arrow10 is the midpoint of the sequence with timer 1, which is the eleventh value
            // counted from 0 on Arrow20.
            Arrow10.ProjectileTimer = 1f;
            LevelObjects.Add(Arrow9);

            if (Arrow9.Parent == null)
            {
                Arrow9.X = 2.249612f;
            }
            else
            {
                Arrow9.RelativeX = 2.249612f;
            }

            if (Arrow9.Parent == null)
            {
                Arrow9.Y = 16.16473f;
            }
            else
            {
                Arrow9.RelativeY = 16.16473f;
            }

            if (Arrow9.Parent == null)
            {
                Arrow9.RotationZ = 3.141593f;
            }
            else
            {
                Arrow9.RelativeRotationZ = 3.141593f;
            }
            Arrow9.FireRate = 1.5f;
            Arrow9.DegreeToRad = 180f;
            Arrow9.ProjectileTimer = 1.1f;
            LevelObjects.Add(Arrow8);

            if (Arrow8.Parent == null)
            {
                Arrow8.X = 2.516248f;
            }
            else
            {
                Arrow8.RelativeX = 2.516248f;
            }

            if (Arrow8.Parent == null)
            {
                Arrow8.Y = 16.16473f;
            }
            else
            {
                Arrow8.RelativeY = 16.16473f;
            }

            if (Arrow8.Parent == null)
            {
                Arrow8.RotationZ = 3.141593f;
            }
            else
            {
                Arrow8.RelativeRotationZ = 3.141593f;
            }
            Arrow8.FireRate = 1.5f;
            Arrow8.DegreeToRad = 180f;
            Arrow8.ProjectileTimer = 1.2f;
            LevelObjects.Add(Arrow7);

            if (Arrow7.Parent == null)
            {
                Arrow7.X = 2.786365f;
            }
            else
            {
                Arrow7.RelativeX = 2.786365f;
            }

            if (Arrow7.Parent == null)
            {
                Arrow7.Y = 16.16473f;
            }
            else
            {
                Arrow7.RelativeY = 16.16473f;
            }

            if (Arrow7.Parent == null)
            {
                Arrow7.RotationZ = 3.141593f;
            }
            else
            {
                Arrow7.RelativeRotationZ = 3.141593f;
            }
            Arrow7.FireRate = 1.5f;
            Arrow7.DegreeToRad = 180f;
            Arrow7.ProjectileTimer = 1.3f;
            LevelObjects.Add(Arrow6);

            if (Arrow6.Parent == null)
            {
                Arrow6.X = 3.055919f;
            }
            else
            {
                Arrow6.RelativeX = 3.055919f;
            }

            if (Arrow6.Parent == null)
            {
                Arrow6.Y = 16.16473f;
            }
            else
            {
                Arrow6.RelativeY = 16.16473f;
            }

            if (Arrow6.Parent == null)
            {
                Arrow6.RotationZ = 3.141593f;
            }
            else
            {
                Arrow6.RelativeRotationZ = 3.141593f;
            }
            Arrow6.FireRate = 1.5f;
            Arrow6.DegreeToRad = 180f;
            Arrow6.ProjectileTimer = 1.4f;
            LevelObjects.Add(Arrow5);

            if (Arrow5.Parent == null)
            {
                Arrow5.X = 3.325275f;
            }
            else
            {
                Arrow5.RelativeX = 3.325275f;
            }

            if (Arrow5.Parent == null)
            {
                Arrow5.Y = 16.16473f;
            }
            else
            {
                Arrow5.RelativeY = 16.16473f;
            }

            if (Arrow5.Parent == null)
            {
                Arrow5.RotationZ = 3.141593f;
            }
            else
            {
                Arrow5.RelativeRotationZ = 3.141593f;
            }
            Arrow5.FireRate = 1.5f;
            Arrow5.DegreeToRad = 180f;
            Arrow5.ProjectileTimer = 1.5f;
            LevelObjects.Add(Arrow4);

            if (Arrow4.Parent == null)
            {
                Arrow4.X = 3.594829f;
            }
            else
            {
                Arrow4.RelativeX = 3.594829f;
            }

            if (Arrow4.Parent == null)
            {
                Arrow4.Y = 16.16473f;
            }
            else
            {
                Arrow4.RelativeY = 16.16473f;
            }

            if (Arrow4.Parent == null)
            {
                Arrow4.RotationZ = 3.141593f;
            }
            else
            {
                Arrow4.RelativeRotationZ = 3.141593f;
            }
            Arrow4.FireRate = 1.5f;
            Arrow4.DegreeToRad = 180f;
            Arrow4.ProjectileTimer = 1.6f;
            LevelObjects.Add(Arrow3);

            if (Arrow3.Parent == null)
            {
                Arrow3.X = 3.86833f;
            }
            else
            {
                Arrow3.RelativeX = 3.86833f;
            }

            if (Arrow3.Parent == null)
            {
                Arrow3.Y = 16.16473f;
            }
            else
            {
                Arrow3.RelativeY = 16.16473f;
            }

            if (Arrow3.Parent == null)
            {
                Arrow3.RotationZ = 3.141593f;
            }
            else
            {
                Arrow3.RelativeRotationZ = 3.141593f;
            }
            Arrow3.FireRate = 1.5f;
            Arrow3.DegreeToRad = 180f;
            Arrow3.ProjectileTimer = 1.7f;
            LevelObjects.Add(Arrow2);

            if (Arrow2.Parent == null)
            {
                Arrow2.X = 4.139647f;
            }
            else
            {
                Arrow2.RelativeX = 4.139647f;
            }

            if (Arrow2.Parent == null)
            {
                Arrow2.Y = 16.16473f;
            }
            else
            {
                Arrow2.RelativeY = 16.16473f;
            }

            if (Arrow2.Parent == null)
            {
                Arrow2.RotationZ = 3.141593f;
            }
            else
            {
                Arrow2.RelativeRotationZ = 3.141593f;
            }
            Arrow2.FireRate = 1.5f;
            Arrow2.DegreeToRad = 180f;
            Arrow2.ProjectileTimer = 1.8f;
            LevelObjects.Add(Arrow1);

            if (Arrow1.Parent == null)
            {
                Arrow1.X = 4.410459f;
            }
            else
            {
                Arrow1.RelativeX = 4.410459f;
            }

            if (Arrow1.Parent == null)
            {
                Arrow1.Y = 16.16473f;
            }
            else
            {
                Arrow1.RelativeY = 16.16473f;
            }

            if (Arrow1.Parent == null)
            {
                Arrow1.RotationZ = 3.141593f;
            }
            else
            {
                Arrow1.RelativeRotationZ = 3.141593f;
            }
            Arrow1.FireRate = 1.5f;
            Arrow1.DegreeToRad = 180f;
            // Arrow1 ends the sequence at 1.9, that is 19 steps of 0.1 after Arrow20's 0.
            Arrow1.ProjectileTimer = 1.9f;
            LevelObjects.Add(ArrowTrapInstance3);

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = -10.56959f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = -10.56959f;
            }

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.Y = -12.87092f;
            }
            else
            {
                ArrowTrapInstance3.RelativeY = -12.87092f;
            }

            // ArrowTrapInstance3 uses the same 180-degree facing as the row (RotationZ 3.141593
            // with DegreeToRad 180) but sits at (-10.56959, -12.87092).
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance3.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance3.DegreeToRad = 180f;
            // ArrowTrapInstance3 gets a ProjectileTimer but no FireRate, so its firing rate is the
            // entity's own default.
            ArrowTrapInstance3.ProjectileTimer = 1.5f;
            LevelObjects.Add(ArrowTrapInstance2);

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -18.96279f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -18.96279f;
            }

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.Y = -16.18316f;
            }
            else
            {
                ArrowTrapInstance2.RelativeY = -16.18316f;
            }
            // DegreeToRad is 0, and no RotationZ is written for this trap, so its rotation stays
            // at the constructor value.
            ArrowTrapInstance2.DegreeToRad = 0f;
            LevelObjects.Add(SpikeTrapInstance);

            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.X = 0.1974612f;
            }
            else
            {
                SpikeTrapInstance.RelativeX = 0.1974612f;
            }

            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.Y = -12.08788f;
            }
            else
            {
                SpikeTrapInstance.RelativeY = -12.08788f;
            }
            // recurring and SpikeNatural are the only settings besides position for this trap, and
            // both are written again in AddToManagersBottomUp.
            SpikeTrapInstance.recurring = 23;
            SpikeTrapInstance.SpikeNatural = true;
            LevelObjects.Add(SkeletonInstance);

            if (SkeletonInstance.Parent == null)
            {
                SkeletonInstance.X = -14.01089f;
            }
            else
            {
                SkeletonInstance.RelativeX = -14.01089f;
            }

            if (SkeletonInstance.Parent == null)
            {
                SkeletonInstance.Y = -15.255f;
            }
            else
            {
                SkeletonInstance.RelativeY = -15.255f;
            }
            // Both skeletons get DestroyedTime 1. Elsewhere in this screen, SpiderInstance1 and
            // StatueGate1 get -1 instead.
            SkeletonInstance.DestroyedTime = 1;
            LevelObjects.Add(SkeletonInstance2);

            if (SkeletonInstance2.Parent == null)
            {
                SkeletonInstance2.X = -3.047266f;
            }
            else
            {
                SkeletonInstance2.RelativeX = -3.047266f;
            }

            if (SkeletonInstance2.Parent == null)
            {
                SkeletonInstance2.Y = -15.22006f;
            }
            else
            {
                SkeletonInstance2.RelativeY = -15.22006f;
            }
            SkeletonInstance2.DestroyedTime = 1;
            LevelObjects.Add(SpiderInstance);

            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.X = 4.306141f;
            }
            else
            {
                SpiderInstance.RelativeX = 4.306141f;
            }

            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.Y = -7.379181f;
            }
            else
            {
                SpiderInstance.RelativeY = -7.379181f;
            }
            // SpiderInstance only sets SpittingSpider false; it has no DestroyedTime or WalkLeft
            // assignment.
            SpiderInstance.SpittingSpider = false;
            LevelObjects.Add(SpiderInstance1);

            if (SpiderInstance1.Parent == null)
            {
                SpiderInstance1.X = 2.291982f;
            }
            else
            {
                SpiderInstance1.RelativeX = 2.291982f;
            }

            if (SpiderInstance1.Parent == null)
            {
                SpiderInstance1.Y = -4.059293f;
            }
            else
            {
                SpiderInstance1.RelativeY = -4.059293f;
            }
            // SpiderInstance1 is the only spider with DestroyedTime, WalkLeft and SpittingSpider
            // true all set.
            SpiderInstance1.DestroyedTime = -1;
            SpiderInstance1.WalkLeft = false;
            SpiderInstance1.SpittingSpider = true;
            LevelObjects.Add(StatueInstance);

            if (StatueInstance.Parent == null)
            {
                StatueInstance.X = -17.80304f;
            }
            else
            {
                StatueInstance.RelativeX = -17.80304f;
            }

            if (StatueInstance.Parent == null)
            {
                StatueInstance.Y = -0.796784f;
            }
            else
            {
                StatueInstance.RelativeY = -0.796784f;
            }
            // StatueInstance waits 3.5 between attacks, about four times longer than StatueGate1's
            // 0.9.
            StatueInstance.AttackPause = 3.5f;
            StatueInstance.Activated = true;
            StatueInstance.FaceLeft = false;
            LevelObjects.Add(StatueGate1);

            if (StatueGate1.Parent == null)
            {
                StatueGate1.X = 5.819537f;
            }
            else
            {
                StatueGate1.RelativeX = 5.819537f;
            }

            if (StatueGate1.Parent == null)
            {
                StatueGate1.Y = -3.684048f;
            }
            else
            {
                StatueGate1.RelativeY = -3.684048f;
            }
            // StatueGate1 also takes DestroyedTime -1, a setting StatueInstance does not get.
            StatueGate1.DestroyedTime = -1;
            StatueGate1.AttackPause = 0.9f;
            StatueGate1.Activated = true;
            StatueGate1.FaceLeft = false;
            // The four checkpoints receive only X and Y. No other property is set on them here or
            // in AddToManagersBottomUp.
            LevelObjects.Add(CheckpointInstance);

            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = -11.87805f;
            }
            else
            {
                CheckpointInstance.RelativeX = -11.87805f;
            }

            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = -5.7992f;
            }
            else
            {
                CheckpointInstance.RelativeY = -5.7992f;
            }
            LevelObjects.Add(CheckpointInstance4);

            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.X = -13.18994f;
            }
            else
            {
                CheckpointInstance4.RelativeX = -13.18994f;
            }

            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.Y = 14.48607f;
            }
            else
            {
                CheckpointInstance4.RelativeY = 14.48607f;
            }
            LevelObjects.Add(CheckpointInstance3);

            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = -0.9009885f;
            }
            else
            {
                CheckpointInstance3.RelativeX = -0.9009885f;
            }

            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = 5.410185f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 5.410185f;
            }
            LevelObjects.Add(CheckpointInstance2);

            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = 9.450287f;
            }
            else
            {
                CheckpointInstance2.RelativeX = 9.450287f;
            }

            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = -4.233917f;
            }
            else
            {
                CheckpointInstance2.RelativeY = -4.233917f;
            }
            // Door2 gets position only. SwitchInstance4's target string "Door2" equals its Name.
            LevelObjects.Add(Door2);

            if (Door2.Parent == null)
            {
                Door2.X = -2.313061f;
            }
            else
            {
                Door2.RelativeX = -2.313061f;
            }

            if (Door2.Parent == null)
            {
                Door2.Y = 5.72567f;
            }
            else
            {
                Door2.RelativeY = 5.72567f;
            }
            LevelObjects.Add(Door31);

            if (Door31.Parent == null)
            {
                Door31.X = -12.80381f;
            }
            else
            {
                Door31.RelativeX = -12.80381f;
            }

            if (Door31.Parent == null)
            {
                Door31.Y = -0.357183f;
            }
            else
            {
                Door31.RelativeY = -0.357183f;
            }

            // Door31 and Door32 have rotation 0 written explicitly, through the same parent check
            // used for positions.
            if (Door31.Parent == null)
            {
                Door31.RotationZ = 0f;
            }
            else
            {
                Door31.RelativeRotationZ = 0f;
            }
            LevelObjects.Add(Door32);

            if (Door32.Parent == null)
            {
                Door32.X = -10.95359f;
            }
            else
            {
                Door32.RelativeX = -10.95359f;
            }

            if (Door32.Parent == null)
            {
                Door32.Y = -0.3525009f;
            }
            else
            {
                Door32.RelativeY = -0.3525009f;
            }

            if (Door32.Parent == null)
            {
                Door32.RotationZ = 0f;
            }
            else
            {
                Door32.RelativeRotationZ = 0f;
            }
            LevelObjects.Add(Door4);

            if (Door4.Parent == null)
            {
                Door4.X = -3.970242f;
            }
            else
            {
                Door4.RelativeX = -3.970242f;
            }

            if (Door4.Parent == null)
            {
                Door4.Y = 14.51075f;
            }
            else
            {
                Door4.RelativeY = 14.51075f;
            }
            // Door4 is the only door whose state is changed, to Large. AddToManagersBottomUp
            // repeats this.
            Door4.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            LevelObjects.Add(GateInstance);

            if (GateInstance.Parent == null)
            {
                GateInstance.X = 23.02087f;
            }
            else
            {
                GateInstance.RelativeX = 23.02087f;
            }

            if (GateInstance.Parent == null)
            {
                GateInstance.Y = 1.74436f;
            }
            else
            {
                GateInstance.RelativeY = 1.74436f;
            }
            // The direction changers are positioned but, unlike every other entity, are not added
            // to LevelObjects.
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.X = -10.56959f;
            }
            else
            {
                DirectionChangeInstance.RelativeX = -10.56959f;
            }

            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.Y = -15.88171f;
            }
            else
            {
                DirectionChangeInstance.RelativeY = -15.88171f;
            }
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.X = -18.77611f;
            }
            else
            {
                DirectionChangeInstance2.RelativeX = -18.77611f;
            }

            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.Y = -15.86741f;
            }
            else
            {
                DirectionChangeInstance2.RelativeY = -15.86741f;
            }
            // StartTime is set to 1 here and again at the end of AddToManagersBottomUp.
            StartTime = 1;
            // Restores the value saved at the start, so the flag leaves this method as it came in.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        /// <summary>
        /// Adds the shared content and each entity to the managers on mLayer, then writes the same
        /// positions and properties as PostInitialize. The two methods must be kept in sync.
        /// </summary>
        public override void AddToManagersBottomUp ()
        {
            // The base adds its own objects first. This screen's scenes and entities are added
            // after.
            base.AddToManagersBottomUp();
            // These are the static objects. On the path where Destroy kept them, the same Scene
            // and ShapeCollection instances are added again by the next screen instance.
            Past.AddToManagers(mLayer);
			Present.AddToManagers(mLayer);
			PastCollision.AddToManagers(mLayer);
			PresentCollision.AddToManagers(mLayer);
            // Writes the hero start through the mHeroInstance field, with the same coordinates
            // that PostInitialize writes through HeroInstance.
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.X = -22.86109f;
            }
            else
            {
                mHeroInstance.RelativeX = -22.86109f;
            }

            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.Y = 1.584974f;
            }
            else
            {
                mHeroInstance.RelativeY = 1.584974f;
            }
			// Each entity is added to the managers on mLayer before its position and properties
			// are written again. Every value below repeats a value from PostInitialize.
			LoosePlatformInstance.AddToManagers(mLayer);

            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.X = -20.75596f;
            }
            else
            {
                LoosePlatformInstance.RelativeX = -20.75596f;
            }

            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.Y = -14.29361f;
            }
            else
            {
                LoosePlatformInstance.RelativeY = -14.29361f;
            }
            LoosePlatformInstance.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
			LoosePlatformInstance5.AddToManagers(mLayer);

            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.X = -21.11323f;
            }
            else
            {
                LoosePlatformInstance5.RelativeX = -21.11323f;
            }

            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.Y = -10.67701f;
            }
            else
            {
                LoosePlatformInstance5.RelativeY = -10.67701f;
            }
            LoosePlatformInstance5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
			LoosePlatformInstance3.AddToManagers(mLayer);

            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.X = -16.46816f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = -16.46816f;
            }

            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.Y = -3.145574f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = -3.145574f;
            }
            LoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
			LoosePlatformInstance1.AddToManagers(mLayer);

            if (LoosePlatformInstance1.Parent == null)
            {
                LoosePlatformInstance1.X = -7.216263f;
            }
            else
            {
                LoosePlatformInstance1.RelativeX = -7.216263f;
            }

            if (LoosePlatformInstance1.Parent == null)
            {
                LoosePlatformInstance1.Y = -3.145574f;
            }
            else
            {
                LoosePlatformInstance1.RelativeY = -3.145574f;
            }
            LoosePlatformInstance1.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
			LoosePlatformInstance6.AddToManagers(mLayer);

            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = -2.680762f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = -2.680762f;
            }

            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -1.010993f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -1.010993f;
            }
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
			LoosePlatformInstance2.AddToManagers(mLayer);

            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.X = -6.019904f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = -6.019904f;
            }

            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.Y = 3.410359f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = 3.410359f;
            }
			LoosePlatformInstance7.AddToManagers(mLayer);

            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.X = 16.97331f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = 16.97331f;
            }

            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.Y = 7.126305f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = 7.126305f;
            }
			LoosePlatformInstance4.AddToManagers(mLayer);

            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.X = -8.298079f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = -8.298079f;
            }

            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.Y = 2.512896f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = 2.512896f;
            }
			PortalInstance.AddToManagers(mLayer);

            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = -2.68797f;
            }
            else
            {
                PortalInstance.RelativeX = -2.68797f;
            }

            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 2.712684f;
            }
            else
            {
                PortalInstance.RelativeY = 2.712684f;
            }
			FinishStone.AddToManagers(mLayer);
            FinishStone.Speed = 5f;
			FinishStone.RollLeft = false;

            if (FinishStone.Parent == null)
            {
                FinishStone.X = -22.02784f;
            }
            else
            {
                FinishStone.RelativeX = -22.02784f;
            }

            if (FinishStone.Parent == null)
            {
                FinishStone.Y = 14.57207f;
            }
            else
            {
                FinishStone.RelativeY = 14.57207f;
            }
			FinishStone.Activated = false;
			StoneTrap.AddToManagers(mLayer);
			StoneTrap.RollLeft = true;

            if (StoneTrap.Parent == null)
            {
                StoneTrap.X = 4.489946f;
            }
            else
            {
                StoneTrap.RelativeX = 4.489946f;
            }

            if (StoneTrap.Parent == null)
            {
                StoneTrap.Y = 12.36423f;
            }
            else
            {
                StoneTrap.RelativeY = 12.36423f;
            }
			StoneTrap.Activated = false;
			SwitchInstance.AddToManagers(mLayer);

            if (SwitchInstance.Parent == null)
            {
                SwitchInstance.X = -14.67201f;
            }
            else
            {
                SwitchInstance.RelativeX = -14.67201f;
            }

            if (SwitchInstance.Parent == null)
            {
                SwitchInstance.Y = 13.65878f;
            }
            else
            {
                SwitchInstance.RelativeY = 13.65878f;
            }
			// Repeats the target string from PostInitialize. A name change must be made in both
			// places, and in Initialize.
			SwitchInstance.ConnectedEntities = "FinishStone";
			SwitchInstance1.AddToManagers(mLayer);

            if (SwitchInstance1.Parent == null)
            {
                SwitchInstance1.X = 1.98973f;
            }
            else
            {
                SwitchInstance1.RelativeX = 1.98973f;
            }

            if (SwitchInstance1.Parent == null)
            {
                SwitchInstance1.Y = 8.640336f;
            }
            else
            {
                SwitchInstance1.RelativeY = 8.640336f;
            }
			SwitchInstance1.ConnectedEntities = "StoneTrap";
			SwitchInstance1.Invisible = true;
			SwitchInstance2.AddToManagers(mLayer);

            if (SwitchInstance2.Parent == null)
            {
                SwitchInstance2.X = -11.87542f;
            }
            else
            {
                SwitchInstance2.RelativeX = -11.87542f;
            }

            if (SwitchInstance2.Parent == null)
            {
                SwitchInstance2.Y = -8.531808f;
            }
            else
            {
                SwitchInstance2.RelativeY = -8.531808f;
            }
			SwitchInstance2.ConnectedEntities = "Door4";
			SwitchInstance5.AddToManagers(mLayer);

            if (SwitchInstance5.Parent == null)
            {
                SwitchInstance5.X = 21.00605f;
            }
            else
            {
                SwitchInstance5.RelativeX = 21.00605f;
            }

            if (SwitchInstance5.Parent == null)
            {
                SwitchInstance5.Y = 7.311854f;
            }
            else
            {
                SwitchInstance5.RelativeY = 7.311854f;
            }
			// Same semicolon-separated pair as in PostInitialize, naming both doors that
			// SwitchInstance5 drives.
			SwitchInstance5.ConnectedEntities = "Door31;Door32";
			SwitchInstance4.AddToManagers(mLayer);

            if (SwitchInstance4.Parent == null)
            {
                SwitchInstance4.X = 1.872357f;
            }
            else
            {
                SwitchInstance4.RelativeX = 1.872357f;
            }

            if (SwitchInstance4.Parent == null)
            {
                SwitchInstance4.Y = -8.923987f;
            }
            else
            {
                SwitchInstance4.RelativeY = -8.923987f;
            }
			SwitchInstance4.ConnectedEntities = "Door2";
			SwitchInstance3.AddToManagers(mLayer);

            if (SwitchInstance3.Parent == null)
            {
                SwitchInstance3.X = -12.82943f;
            }
            else
            {
                SwitchInstance3.RelativeX = -12.82943f;
            }

            if (SwitchInstance3.Parent == null)
            {
                SwitchInstance3.Y = -12.21299f;
            }
            else
            {
                SwitchInstance3.RelativeY = -12.21299f;
            }
			SwitchInstance3.ConnectedEntities = "Statuegate1";
			ArrowTrapInstance.AddToManagers(mLayer);

            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.X = -18.3714f;
            }
            else
            {
                ArrowTrapInstance.RelativeX = -18.3714f;
            }

            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.Y = -6.866031f;
            }
            else
            {
                ArrowTrapInstance.RelativeY = -6.866031f;
            }

            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance.RelativeRotationZ = -1.570796f;
            }
			ArrowTrapInstance.DegreeToRad = -90f;
			ArrowTrapInstance6.AddToManagers(mLayer);

            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.X = -5.376707f;
            }
            else
            {
                ArrowTrapInstance6.RelativeX = -5.376707f;
            }

            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.Y = -6.866031f;
            }
            else
            {
                ArrowTrapInstance6.RelativeY = -6.866031f;
            }

            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance6.RelativeRotationZ = 1.570796f;
            }
			ArrowTrapInstance6.DegreeToRad = 90f;
			Arrow20.AddToManagers(mLayer);

            if (Arrow20.Parent == null)
            {
                Arrow20.X = -0.7376538f;
            }
            else
            {
                Arrow20.RelativeX = -0.7376538f;
            }

            if (Arrow20.Parent == null)
            {
                Arrow20.Y = 16.16473f;
            }
            else
            {
                Arrow20.RelativeY = 16.16473f;
            }

            if (Arrow20.Parent == null)
            {
                Arrow20.RotationZ = 3.141593f;
            }
            else
            {
                Arrow20.RelativeRotationZ = 3.141593f;
            }
			Arrow20.FireRate = 1.5f;
			Arrow20.DegreeToRad = 180f;
			// The ProjectileTimer sequence from 0 on Arrow20 to 1.9 on Arrow1 is written again
			// here in the same order.
			Arrow20.ProjectileTimer = 0f;
			Arrow19.AddToManagers(mLayer);

            if (Arrow19.Parent == null)
            {
                Arrow19.X = -0.4724965f;
            }
            else
            {
                Arrow19.RelativeX = -0.4724965f;
            }

            if (Arrow19.Parent == null)
            {
                Arrow19.Y = 16.16473f;
            }
            else
            {
                Arrow19.RelativeY = 16.16473f;
            }

            if (Arrow19.Parent == null)
            {
                Arrow19.RotationZ = 3.141593f;
            }
            else
            {
                Arrow19.RelativeRotationZ = 3.141593f;
            }
			Arrow19.FireRate = 1.5f;
			Arrow19.DegreeToRad = 180f;
			Arrow19.ProjectileTimer = 0.1f;
			Arrow18.AddToManagers(mLayer);

            if (Arrow18.Parent == null)
            {
                Arrow18.X = -0.2011459f;
            }
            else
            {
                Arrow18.RelativeX = -0.2011459f;
            }

            if (Arrow18.Parent == null)
            {
                Arrow18.Y = 16.16473f;
            }
            else
            {
                Arrow18.RelativeY = 16.16473f;
            }

            if (Arrow18.Parent == null)
            {
                Arrow18.RotationZ = 3.141593f;
            }
            else
            {
                Arrow18.RelativeRotationZ = 3.141593f;
            }
			Arrow18.FireRate = 1.5f;
			Arrow18.DegreeToRad = 180f;
			Arrow18.ProjectileTimer = 0.2f;
			Arrow17.AddToManagers(mLayer);

            if (Arrow17.Parent == null)
            {
                Arrow17.X = 0.07319894f;
            }
            else
            {
                Arrow17.RelativeX = 0.07319894f;
            }

            if (Arrow17.Parent == null)
            {
                Arrow17.Y = 16.16473f;
            }
            else
            {
                Arrow17.RelativeY = 16.16473f;
            }

            if (Arrow17.Parent == null)
            {
                Arrow17.RotationZ = 3.141593f;
            }
            else
            {
                Arrow17.RelativeRotationZ = 3.141593f;
            }
			Arrow17.FireRate = 1.5f;
			Arrow17.DegreeToRad = 180f;
			Arrow17.ProjectileTimer = 0.3f;
			Arrow16.AddToManagers(mLayer);

            if (Arrow16.Parent == null)
            {
                Arrow16.X = 0.3415965f;
            }
            else
            {
                Arrow16.RelativeX = 0.3415965f;
            }

            if (Arrow16.Parent == null)
            {
                Arrow16.Y = 16.16473f;
            }
            else
            {
                Arrow16.RelativeY = 16.16473f;
            }

            if (Arrow16.Parent == null)
            {
                Arrow16.RotationZ = 3.141593f;
            }
            else
            {
                Arrow16.RelativeRotationZ = 3.141593f;
            }
			Arrow16.FireRate = 1.5f;
			Arrow16.DegreeToRad = 180f;
			Arrow16.ProjectileTimer = 0.4f;
			Arrow15.AddToManagers(mLayer);

            if (Arrow15.Parent == null)
            {
                Arrow15.X = 0.6146135f;
            }
            else
            {
                Arrow15.RelativeX = 0.6146135f;
            }

            if (Arrow15.Parent == null)
            {
                Arrow15.Y = 16.16473f;
            }
            else
            {
                Arrow15.RelativeY = 16.16473f;
            }

            if (Arrow15.Parent == null)
            {
                Arrow15.RotationZ = 3.141593f;
            }
            else
            {
                Arrow15.RelativeRotationZ = 3.141593f;
            }
			Arrow15.FireRate = 1.5f;
			Arrow15.DegreeToRad = 180f;
			Arrow15.ProjectileTimer = 0.5f;
			Arrow14.AddToManagers(mLayer);

            if (Arrow14.Parent == null)
            {
                Arrow14.X = 0.8868875f;
            }
            else
            {
                Arrow14.RelativeX = 0.8868875f;
            }

            if (Arrow14.Parent == null)
            {
                Arrow14.Y = 16.16473f;
            }
            else
            {
                Arrow14.RelativeY = 16.16473f;
            }

            if (Arrow14.Parent == null)
            {
                Arrow14.RotationZ = 3.141593f;
            }
            else
            {
                Arrow14.RelativeRotationZ = 3.141593f;
            }
			Arrow14.FireRate = 1.5f;
			Arrow14.DegreeToRad = 180f;
			Arrow14.ProjectileTimer = 0.6f;
			Arrow13.AddToManagers(mLayer);

            if (Arrow13.Parent == null)
            {
                Arrow13.X = 1.160032f;
            }
            else
            {
                Arrow13.RelativeX = 1.160032f;
            }

            if (Arrow13.Parent == null)
            {
                Arrow13.Y = 16.16473f;
            }
            else
            {
                Arrow13.RelativeY = 16.16473f;
            }

            if (Arrow13.Parent == null)
            {
                Arrow13.RotationZ = 3.141593f;
            }
            else
            {
                Arrow13.RelativeRotationZ = 3.141593f;
            }
			Arrow13.FireRate = 1.5f;
			Arrow13.DegreeToRad = 180f;
			Arrow13.ProjectileTimer = 0.7f;
			Arrow12.AddToManagers(mLayer);

            if (Arrow12.Parent == null)
            {
                Arrow12.X = 1.430752f;
            }
            else
            {
                Arrow12.RelativeX = 1.430752f;
            }

            if (Arrow12.Parent == null)
            {
                Arrow12.Y = 16.16473f;
            }
            else
            {
                Arrow12.RelativeY = 16.16473f;
            }

            if (Arrow12.Parent == null)
            {
                Arrow12.RotationZ = 3.141593f;
            }
            else
            {
                Arrow12.RelativeRotationZ = 3.141593f;
            }
			Arrow12.FireRate = 1.5f;
			Arrow12.DegreeToRad = 180f;
			Arrow12.ProjectileTimer = 0.8f;
			Arrow11.AddToManagers(mLayer);

            if (Arrow11.Parent == null)
            {
                Arrow11.X = 1.70632f;
            }
            else
            {
                Arrow11.RelativeX = 1.70632f;
            }

            if (Arrow11.Parent == null)
            {
                Arrow11.Y = 16.16473f;
            }
            else
            {
                Arrow11.RelativeY = 16.16473f;
            }

            if (Arrow11.Parent == null)
            {
                Arrow11.RotationZ = 3.141593f;
            }
            else
            {
                Arrow11.RelativeRotationZ = 3.141593f;
            }
			Arrow11.FireRate = 1.5f;
			Arrow11.DegreeToRad = 180f;
			Arrow11.ProjectileTimer = 0.9f;
			Arrow10.AddToManagers(mLayer);

            if (Arrow10.Parent == null)
            {
                Arrow10.X = 1.977928f;
            }
            else
            {
                Arrow10.RelativeX = 1.977928f;
            }

            if (Arrow10.Parent == null)
            {
                Arrow10.Y = 16.16473f;
            }
            else
            {
                Arrow10.RelativeY = 16.16473f;
            }

            if (Arrow10.Parent == null)
            {
                Arrow10.RotationZ = 3.141593f;
            }
            else
            {
                Arrow10.RelativeRotationZ = 3.141593f;
            }
			Arrow10.FireRate = 1.5f;
			Arrow10.DegreeToRad = 180f;
			Arrow10.ProjectileTimer = 1f;
			Arrow9.AddToManagers(mLayer);

            if (Arrow9.Parent == null)
            {
                Arrow9.X = 2.249612f;
            }
            else
            {
                Arrow9.RelativeX = 2.249612f;
            }

            if (Arrow9.Parent == null)
            {
                Arrow9.Y = 16.16473f;
            }
            else
            {
                Arrow9.RelativeY = 16.16473f;
            }

            if (Arrow9.Parent == null)
            {
                Arrow9.RotationZ = 3.141593f;
            }
            else
            {
                Arrow9.RelativeRotationZ = 3.141593f;
            }
			Arrow9.FireRate = 1.5f;
			Arrow9.DegreeToRad = 180f;
			Arrow9.ProjectileTimer = 1.1f;
			Arrow8.AddToManagers(mLayer);

            if (Arrow8.Parent == null)
            {
                Arrow8.X = 2.516248f;
            }
            else
            {
                Arrow8.RelativeX = 2.516248f;
            }

            if (Arrow8.Parent == null)
            {
                Arrow8.Y = 16.16473f;
            }
            else
            {
                Arrow8.RelativeY = 16.16473f;
            }

            if (Arrow8.Parent == null)
            {
                Arrow8.RotationZ = 3.141593f;
            }
            else
            {
                Arrow8.RelativeRotationZ = 3.141593f;
            }
			Arrow8.FireRate = 1.5f;
			Arrow8.DegreeToRad = 180f;
			Arrow8.ProjectileTimer = 1.2f;
			Arrow7.AddToManagers(mLayer);

            if (Arrow7.Parent == null)
            {
                Arrow7.X = 2.786365f;
            }
            else
            {
                Arrow7.RelativeX = 2.786365f;
            }

            if (Arrow7.Parent == null)
            {
                Arrow7.Y = 16.16473f;
            }
            else
            {
                Arrow7.RelativeY = 16.16473f;
            }

            if (Arrow7.Parent == null)
            {
                Arrow7.RotationZ = 3.141593f;
            }
            else
            {
                Arrow7.RelativeRotationZ = 3.141593f;
            }
			Arrow7.FireRate = 1.5f;
			Arrow7.DegreeToRad = 180f;
			Arrow7.ProjectileTimer = 1.3f;
			Arrow6.AddToManagers(mLayer);

            if (Arrow6.Parent == null)
            {
                Arrow6.X = 3.055919f;
            }
            else
            {
                Arrow6.RelativeX = 3.055919f;
            }

            if (Arrow6.Parent == null)
            {
                Arrow6.Y = 16.16473f;
            }
            else
            {
                Arrow6.RelativeY = 16.16473f;
            }

            if (Arrow6.Parent == null)
            {
                Arrow6.RotationZ = 3.141593f;
            }
            else
            {
                Arrow6.RelativeRotationZ = 3.141593f;
            }
			Arrow6.FireRate = 1.5f;
			Arrow6.DegreeToRad = 180f;
			Arrow6.ProjectileTimer = 1.4f;
			Arrow5.AddToManagers(mLayer);

            if (Arrow5.Parent == null)
            {
                Arrow5.X = 3.325275f;
            }
            else
            {
                Arrow5.RelativeX = 3.325275f;
            }

            if (Arrow5.Parent == null)
            {
                Arrow5.Y = 16.16473f;
            }
            else
            {
                Arrow5.RelativeY = 16.16473f;
            }

            if (Arrow5.Parent == null)
            {
                Arrow5.RotationZ = 3.141593f;
            }
            else
            {
                Arrow5.RelativeRotationZ = 3.141593f;
            }
			Arrow5.FireRate = 1.5f;
			Arrow5.DegreeToRad = 180f;
			Arrow5.ProjectileTimer = 1.5f;
			Arrow4.AddToManagers(mLayer);

            if (Arrow4.Parent == null)
            {
                Arrow4.X = 3.594829f;
            }
            else
            {
                Arrow4.RelativeX = 3.594829f;
            }

            if (Arrow4.Parent == null)
            {
                Arrow4.Y = 16.16473f;
            }
            else
            {
                Arrow4.RelativeY = 16.16473f;
            }

            if (Arrow4.Parent == null)
            {
                Arrow4.RotationZ = 3.141593f;
            }
            else
            {
                Arrow4.RelativeRotationZ = 3.141593f;
            }
			Arrow4.FireRate = 1.5f;
			Arrow4.DegreeToRad = 180f;
			Arrow4.ProjectileTimer = 1.6f;
			Arrow3.AddToManagers(mLayer);

            if (Arrow3.Parent == null)
            {
                Arrow3.X = 3.86833f;
            }
            else
            {
                Arrow3.RelativeX = 3.86833f;
            }

            if (Arrow3.Parent == null)
            {
                Arrow3.Y = 16.16473f;
            }
            else
            {
                Arrow3.RelativeY = 16.16473f;
            }

            if (Arrow3.Parent == null)
            {
                Arrow3.RotationZ = 3.141593f;
            }
            else
            {
                Arrow3.RelativeRotationZ = 3.141593f;
            }
			Arrow3.FireRate = 1.5f;
			Arrow3.DegreeToRad = 180f;
			Arrow3.ProjectileTimer = 1.7f;
			Arrow2.AddToManagers(mLayer);

            if (Arrow2.Parent == null)
            {
                Arrow2.X = 4.139647f;
            }
            else
            {
                Arrow2.RelativeX = 4.139647f;
            }

            if (Arrow2.Parent == null)
            {
                Arrow2.Y = 16.16473f;
            }
            else
            {
                Arrow2.RelativeY = 16.16473f;
            }

            if (Arrow2.Parent == null)
            {
                Arrow2.RotationZ = 3.141593f;
            }
            else
            {
                Arrow2.RelativeRotationZ = 3.141593f;
            }
			Arrow2.FireRate = 1.5f;
			Arrow2.DegreeToRad = 180f;
			Arrow2.ProjectileTimer = 1.8f;
			Arrow1.AddToManagers(mLayer);

            if (Arrow1.Parent == null)
            {
                Arrow1.X = 4.410459f;
            }
            else
            {
                Arrow1.RelativeX = 4.410459f;
            }

            if (Arrow1.Parent == null)
            {
                Arrow1.Y = 16.16473f;
            }
            else
            {
                Arrow1.RelativeY = 16.16473f;
            }

            if (Arrow1.Parent == null)
            {
                Arrow1.RotationZ = 3.141593f;
            }
            else
            {
                Arrow1.RelativeRotationZ = 3.141593f;
            }
			Arrow1.FireRate = 1.5f;
			Arrow1.DegreeToRad = 180f;
			Arrow1.ProjectileTimer = 1.9f;
			ArrowTrapInstance3.AddToManagers(mLayer);

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = -10.56959f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = -10.56959f;
            }

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.Y = -12.87092f;
            }
            else
            {
                ArrowTrapInstance3.RelativeY = -12.87092f;
            }

            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance3.RelativeRotationZ = 3.141593f;
            }
			ArrowTrapInstance3.DegreeToRad = 180f;
			ArrowTrapInstance3.ProjectileTimer = 1.5f;
			ArrowTrapInstance2.AddToManagers(mLayer);

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -18.96279f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -18.96279f;
            }

            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.Y = -16.18316f;
            }
            else
            {
                ArrowTrapInstance2.RelativeY = -16.18316f;
            }
			ArrowTrapInstance2.DegreeToRad = 0f;
			SpikeTrapInstance.AddToManagers(mLayer);

            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.X = 0.1974612f;
            }
            else
            {
                SpikeTrapInstance.RelativeX = 0.1974612f;
            }

            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.Y = -12.08788f;
            }
            else
            {
                SpikeTrapInstance.RelativeY = -12.08788f;
            }
			SpikeTrapInstance.recurring = 23;
			SpikeTrapInstance.SpikeNatural = true;
			SkeletonInstance.AddToManagers(mLayer);

            if (SkeletonInstance.Parent == null)
            {
                SkeletonInstance.X = -14.01089f;
            }
            else
            {
                SkeletonInstance.RelativeX = -14.01089f;
            }

            if (SkeletonInstance.Parent == null)
            {
                SkeletonInstance.Y = -15.255f;
            }
            else
            {
                SkeletonInstance.RelativeY = -15.255f;
            }
			SkeletonInstance.DestroyedTime = 1;
			SkeletonInstance2.AddToManagers(mLayer);

            if (SkeletonInstance2.Parent == null)
            {
                SkeletonInstance2.X = -3.047266f;
            }
            else
            {
                SkeletonInstance2.RelativeX = -3.047266f;
            }

            if (SkeletonInstance2.Parent == null)
            {
                SkeletonInstance2.Y = -15.22006f;
            }
            else
            {
                SkeletonInstance2.RelativeY = -15.22006f;
            }
			SkeletonInstance2.DestroyedTime = 1;
			SpiderInstance.AddToManagers(mLayer);

            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.X = 4.306141f;
            }
            else
            {
                SpiderInstance.RelativeX = 4.306141f;
            }

            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.Y = -7.379181f;
            }
            else
            {
                SpiderInstance.RelativeY = -7.379181f;
            }
			SpiderInstance.SpittingSpider = false;
			SpiderInstance1.AddToManagers(mLayer);

            if (SpiderInstance1.Parent == null)
            {
                SpiderInstance1.X = 2.291982f;
            }
            else
            {
                SpiderInstance1.RelativeX = 2.291982f;
            }

            if (SpiderInstance1.Parent == null)
            {
                SpiderInstance1.Y = -4.059293f;
            }
            else
            {
                SpiderInstance1.RelativeY = -4.059293f;
            }
			SpiderInstance1.DestroyedTime = -1;
			SpiderInstance1.WalkLeft = false;
			SpiderInstance1.SpittingSpider = true;
			StatueInstance.AddToManagers(mLayer);

            if (StatueInstance.Parent == null)
            {
                StatueInstance.X = -17.80304f;
            }
            else
            {
                StatueInstance.RelativeX = -17.80304f;
            }

            if (StatueInstance.Parent == null)
            {
                StatueInstance.Y = -0.796784f;
            }
            else
            {
                StatueInstance.RelativeY = -0.796784f;
            }
			StatueInstance.AttackPause = 3.5f;
			StatueInstance.Activated = true;
			StatueInstance.FaceLeft = false;
			StatueGate1.AddToManagers(mLayer);

            if (StatueGate1.Parent == null)
            {
                StatueGate1.X = 5.819537f;
            }
            else
            {
                StatueGate1.RelativeX = 5.819537f;
            }

            if (StatueGate1.Parent == null)
            {
                StatueGate1.Y = -3.684048f;
            }
            else
            {
                StatueGate1.RelativeY = -3.684048f;
            }
			StatueGate1.DestroyedTime = -1;
			StatueGate1.AttackPause = 0.9f;
			StatueGate1.Activated = true;
			StatueGate1.FaceLeft = false;
			CheckpointInstance.AddToManagers(mLayer);

            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = -11.87805f;
            }
            else
            {
                CheckpointInstance.RelativeX = -11.87805f;
            }

            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = -5.7992f;
            }
            else
            {
                CheckpointInstance.RelativeY = -5.7992f;
            }
			CheckpointInstance4.AddToManagers(mLayer);

            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.X = -13.18994f;
            }
            else
            {
                CheckpointInstance4.RelativeX = -13.18994f;
            }

            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.Y = 14.48607f;
            }
            else
            {
                CheckpointInstance4.RelativeY = 14.48607f;
            }
			CheckpointInstance3.AddToManagers(mLayer);

            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = -0.9009885f;
            }
            else
            {
                CheckpointInstance3.RelativeX = -0.9009885f;
            }

            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = 5.410185f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 5.410185f;
            }
			CheckpointInstance2.AddToManagers(mLayer);

            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = 9.450287f;
            }
            else
            {
                CheckpointInstance2.RelativeX = 9.450287f;
            }

            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = -4.233917f;
            }
            else
            {
                CheckpointInstance2.RelativeY = -4.233917f;
            }
			Door2.AddToManagers(mLayer);

            if (Door2.Parent == null)
            {
                Door2.X = -2.313061f;
            }
            else
            {
                Door2.RelativeX = -2.313061f;
            }

            if (Door2.Parent == null)
            {
                Door2.Y = 5.72567f;
            }
            else
            {
                Door2.RelativeY = 5.72567f;
            }
			Door31.AddToManagers(mLayer);

            if (Door31.Parent == null)
            {
                Door31.X = -12.80381f;
            }
            else
            {
                Door31.RelativeX = -12.80381f;
            }

            if (Door31.Parent == null)
            {
                Door31.Y = -0.357183f;
            }
            else
            {
                Door31.RelativeY = -0.357183f;
            }

            if (Door31.Parent == null)
            {
                Door31.RotationZ = 0f;
            }
            else
            {
                Door31.RelativeRotationZ = 0f;
            }
			Door32.AddToManagers(mLayer);

            if (Door32.Parent == null)
            {
                Door32.X = -10.95359f;
            }
            else
            {
                Door32.RelativeX = -10.95359f;
            }

            if (Door32.Parent == null)
            {
                Door32.Y = -0.3525009f;
            }
            else
            {
                Door32.RelativeY = -0.3525009f;
            }

            if (Door32.Parent == null)
            {
                Door32.RotationZ = 0f;
            }
            else
            {
                Door32.RelativeRotationZ = 0f;
            }
			Door4.AddToManagers(mLayer);

            if (Door4.Parent == null)
            {
                Door4.X = -3.970242f;
            }
            else
            {
                Door4.RelativeX = -3.970242f;
            }

            if (Door4.Parent == null)
            {
                Door4.Y = 14.51075f;
            }
            else
            {
                Door4.RelativeY = 14.51075f;
            }
			Door4.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
			GateInstance.AddToManagers(mLayer);

            if (GateInstance.Parent == null)
            {
                GateInstance.X = 23.02087f;
            }
            else
            {
                GateInstance.RelativeX = 23.02087f;
            }

            if (GateInstance.Parent == null)
            {
                GateInstance.Y = 1.74436f;
            }
            else
            {
                GateInstance.RelativeY = 1.74436f;
            }
			// The direction changers are added to the managers like the other entities, even
			// though they are not in LevelObjects.
			DirectionChangeInstance.AddToManagers(mLayer);

            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.X = -10.56959f;
            }
            else
            {
                DirectionChangeInstance.RelativeX = -10.56959f;
            }

            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.Y = -15.88171f;
            }
            else
            {
                DirectionChangeInstance.RelativeY = -15.88171f;
            }
			DirectionChangeInstance2.AddToManagers(mLayer);

            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.X = -18.77611f;
            }
            else
            {
                DirectionChangeInstance2.RelativeX = -18.77611f;
            }

            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.Y = -15.86741f;
            }
            else
            {
                DirectionChangeInstance2.RelativeY = -15.86741f;
            }
			// Repeats the StartTime value written at the end of PostInitialize.
			StartTime = 1;
		}
		
		/// <summary>
		/// Base conversion comes first, then the two direction changers. They are converted here
		/// explicitly because this class owns their lifecycle.
		/// </summary>
		public override void  ConvertToManuallyUpdated()
		{
			base.ConvertToManuallyUpdated();
			// Only the DirectionChange objects are converted by this override; other entities are
			// left to the base.
			DirectionChangeInstance.ConvertToManuallyUpdated();
			DirectionChangeInstance2.ConvertToManuallyUpdated();
		}
        /// <summary>
        /// Declared static new, so it hides LevelBase.LoadStaticContent. A call through Level7
        /// reaches this version, which calls the base version itself.
        /// </summary>
        public static new void LoadStaticContent (string contentManagerName)
        {
            // A null or empty name throws ArgumentException before any loading, so the static
            // fields keep their previous values.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
			// The base content is loaded first, with the same content manager name.
			LevelBase.LoadStaticContent(contentManagerName);

			
			FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level7/past.scnx", contentManagerName);

			// Each Load overwrites the shared static field, so calling this again with another
			// manager name rebinds all instances to the newly loaded objects.
			Past = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level7/past.scnx", contentManagerName);
			FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level7/present.scnx", contentManagerName);

			Present = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level7/present.scnx", contentManagerName);
			FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level7/pastcollision.shcx", contentManagerName);

			PastCollision = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level7/pastcollision.shcx", contentManagerName);
			FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level7/presentcollision.shcx", contentManagerName);

			PresentCollision = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level7/presentcollision.shcx", contentManagerName);
			// Loads the DirectionChange content explicitly. This matches the two DirectionChange
			// instances built in Initialize.
			EvnoTor.Entities.Activators.DirectionChange.LoadStaticContent(contentManagerName);

            // Runs after all four level files are loaded, so custom code here can read Past,
            // Present and both collision collections.
            CustomLoadStaticContent(contentManagerName);

        }
        /// <summary>
        /// Marked obsolete in favor of GetFile, which returns the same four objects for the same
        /// keys.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static new object GetStaticMember (string memberName)
        {
            // C# switches on strings match case-sensitively and exactly. For example, "past" or
            // "Past " falls through to the null return.
            switch(memberName)
            {
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
                case  "PastCollision":
                    return PastCollision;
                case  "PresentCollision":
                    return PresentCollision;
            }
            // An unknown key returns null, the same value a known key returns after the unload
            // path of Destroy has cleared that field.
            return null;
        }
		/// <summary>
		/// Looks up one of the four static content objects by its field name and returns it as
		/// object, so callers must cast to Scene or ShapeCollection.
		/// </summary>
		public static new object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "Past":
					return Past;
				case  "Present":
					return Present;
				case  "PastCollision":
					return PastCollision;
				case  "PresentCollision":
					return PresentCollision;
			}
			return null;
		}
		/// <summary>
		/// A private instance version of the same lookup. It returns the same shared static
		/// objects, not per-instance copies.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "Past":
					return Past;
				case  "Present":
					return Present;
				case  "PastCollision":
					return PastCollision;
				case  "PresentCollision":
					return PresentCollision;
			}
			return null;
		}

        #endregion

    }
}
