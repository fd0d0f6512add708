/*
 * Sets up and runs one level screen. Four files are loaded into static fields: two scenes and two
 * shape collections. Those objects are handed to the LevelBase fields for the present and past
 * layouts and their collision, and forty-four entities are created at fixed coordinates.
 * Initialize loads that content, builds and names every entity, then sets the next screen.
 * PostInitialize and AddToManagersBottomUp apply the same positions and settings, the second one
 * after registering each entity on mLayer. Activity drives the one entity kept outside
 * LevelObjects and manages both layouts every frame, and Destroy releases the static content
 * depending on the content manager's name.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.TileGraphics;
using FlatRedBall.Gui;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector4 = Microsoft.Xna.Framework.Vector4;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
using Color = Microsoft.Xna.Framework.Color;
using EvnoTor.Entities;
using EvnoTor.Factories;
using EvnoTor.Screens;
using EvnoTor.Entities.Activators;
using EvnoTor.Entities.Activators.StateChanger;
using EvnoTor.Entities.Activators.Puzzle;
using EvnoTor.Entities.Activators.Traps;
using EvnoTor.Entities.Character.Enemies;
namespace EvnoTor.Screens
{
    /// <summary>
    /// Declares no fields for the layouts, collisions, LevelObjects, NextScreen, StartTime or the
    /// hero; those come from LevelBase. This class fills them in from its own static content and
    /// entity fields, so a new entity needs a field here and matching lines in Initialize,
    /// PostInitialize and AddToManagersBottomUp.
    /// </summary>
    public class Level5 : LevelBase
    {
        // This is made global so that static lazy-loaded content can access it.
        protected static FlatRedBall.Scene Past;
        // This is made global so that static lazy-loaded content can access it.
        protected static FlatRedBall.Scene Present;
        // This is made global so that static lazy-loaded content can access it.
        protected static FlatRedBall.Math.Geometry.ShapeCollection PastCollision;
        // This is made global so that static lazy-loaded content can access it.
        protected static FlatRedBall.Math.Geometry.ShapeCollection PresentCollision;
        /// <summary>
        /// There are four switches, and PostInitialize and AddToManagersBottomUp give each one
        /// ConnectedEntities text. SwitchS1 names StoneTrap, SwitchS2 names ArrowS2, SwitchS3 names
        /// both doors and SwitchS4 names ArrowS4. Those strings are exactly the Name values
        /// assigned in Initialize, so renaming one side without the other leaves the texts no
        /// longer equal.
        /// </summary>
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchS1;
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchS2;
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchS3;
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchS4;
        /// <summary>
        /// There are four arrow traps. Each gets a position, a RotationZ and a DegreeToRad value.
        /// FireRate is set only on ArrowS2 and ArrowS4, and ProjectileTimer only on ArrowS31,
        /// ArrowS32 and ArrowS4, so the rest keep whatever value their own class starts them with.
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowS2;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowS31;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowS32;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowS4;
        /// <summary>
        /// The field name and the Name string "StoneTrap" are both the exact text SwitchS1 carries
        /// in its ConnectedEntities.
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.StoneTrap StoneTrap;
        /// <summary>
        /// Both doors are put in Door.VariableState.Large. They are the two names listed, separated
        /// by a semicolon, in SwitchS3's ConnectedEntities.
        /// </summary>
        private EvnoTor.Entities.Activators.Puzzle.Door DoorS31;
        private EvnoTor.Entities.Activators.Puzzle.Door DoorS32;
        /// <summary>
        /// The gate sits at (-39.74654, -20.88636), the lowest Y and lowest X of any entity field
        /// here. It is the only entity given FlipHorizontal.
        /// </summary>
        private EvnoTor.Entities.Activators.StateChanger.Gate GateInstance;
        /// <summary>
        /// Only a position, (6.527673, 1.48491), is assigned to the portal in this class; every
        /// other property keeps its class value.
        /// </summary>
        private EvnoTor.Entities.Activators.StateChanger.Portal PortalInstance;
        /// <summary>
        /// Both spike traps receive recurring = 17 and SpikeNatural = true. The lower-case
        /// recurring is used exactly as the entity class spells it.
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance;
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance2;
        /// <summary>
        /// There are fifteen large loose platforms, all set to the PresentLarge state. Instances 1
        /// to 6 run with X rising from 21.46667 to 36.58405 and Y falling from 17.39882 to
        /// 12.39707, and get DestroyedTime 2. Instances 7 to 15 lie between X -19.22219 and
        /// -8.325805 and get no DestroyedTime here.
        /// </summary>
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance2;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance3;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance4;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance5;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance6;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance7;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance8;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance9;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance10;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance11;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance12;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance13;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance14;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance15;
        /// <summary>
        /// These are five more LoosePlatform objects, set to the PresentSmall state. The first gets
        /// DestroyedTime 0 and the other four get 2. Instances 2 to 5 climb in steps of about 1.3
        /// in both X and Y, for example from (21.13777, 6.836814) to (22.43927, 8.17023).
        /// </summary>
        private EvnoTor.Entities.Activators.LoosePlatform SmallLoosePlatformInstance;
        private EvnoTor.Entities.Activators.LoosePlatform SmallLoosePlatformInstance2;
        private EvnoTor.Entities.Activators.LoosePlatform SmallLoosePlatformInstance3;
        private EvnoTor.Entities.Activators.LoosePlatform SmallLoosePlatformInstance4;
        private EvnoTor.Entities.Activators.LoosePlatform SmallLoosePlatformInstance5;
        /// <summary>
        /// There are three skeletons, configured with a position only. Two sit near Y -6.3, at X
        /// -4.363013 and 13.28587, and the third is at (1.217149, 6.645891).
        /// </summary>
        private EvnoTor.Entities.Character.Enemies.Skeleton SkeletonInstance;
        private EvnoTor.Entities.Character.Enemies.Skeleton SkeletonInstance2;
        private EvnoTor.Entities.Character.Enemies.Skeleton SkeletonInstance3;
        /// <summary>
        /// There are five checkpoints. CheckpointInstance5 is declared, created and added right
        /// after CheckpointInstance and before 2, 3 and 4, so it is the second checkpoint in
        /// LevelObjects. Only CheckpointInstance4 gets a DestroyedTime.
        /// </summary>
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance5;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance2;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance3;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance4;
        /// <summary>
        /// This is the only entity never added to LevelObjects. This class itself calls its
        /// Activity, Destroy, Detach, ConvertToManuallyUpdated and static content loading, and does
        /// none of these for the other forty-three entities.
        /// </summary>
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance;
        /// <summary>
        /// Empty hook called by AddToManagers after base.AddToManagers has returned, so anything
        /// placed here runs after the base registration call has finished.
        /// </summary>
        private void CustomInitialize()
        {
        }
        /// <summary>
        /// Empty hook called from Activity after base.Activity, and only while IsActivityFinished
        /// is false. The firstTimeCalled flag is passed through unchanged from Activity.
        /// </summary>
        private void CustomActivity(bool firstTimeCalled)
        {
        }
        /// <summary>
        /// Empty hook called last in Destroy, after base.Destroy. By then the static Past, Present,
        /// PastCollision and PresentCollision may already be null, so code added here should not
        /// read them without checking.
        /// </summary>
        private void CustomDestroy()
        {
        }
        /// <summary>
        /// Empty hook called at the very end of LoadStaticContent, once all four static fields and
        /// DirectionChange's static content are loaded for the same contentManagerName.
        /// </summary>
        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
        /// <summary>
        /// Performs no set-up, so every entity field stays null until Initialize runs. Calling
        /// Activity, PostInitialize or AddToManagersBottomUp before Initialize would dereference
        /// null fields.
        /// </summary>
        public Level5()
        {
        }
        /// <summary>
        /// Loads static content, points the LevelBase layout and collision fields at it, and
        /// creates each entity with its Name. NextScreen is set next, and base.Initialize is called
        /// last, so every field is populated before the base call is entered.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            // This call must come before the four assignments below. They copy the static fields,
            // which are null after a Destroy that unloaded them, and would otherwise be copied as
            // null.
            LoadStaticContent(ContentManagerName);
            // The LevelBase fields receive references to the same objects the statics hold. That
            // is why Activity's ManageAll calls on PresentLayout and PastLayout act on the scenes
            // loaded here.
            LevelPresentCollision = PresentCollision;
            PresentLayout = Present;
            PastLayout = Past;
            LevelPastCollision = PastCollision;
            // Each entity is built with this screen's ContentManagerName and false as its second
            // argument. Registration on mLayer happens later, through the AddToManagers(mLayer)
            // calls in AddToManagersBottomUp.
            SwitchS1 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            // Each Name equals its field name. The switches' ConnectedEntities strings quote these
            // exact texts, for example "DoorS31;DoorS32", so a Name change has to be carried over
            // there too.
            SwitchS1.Name = "SwitchS1";
            SwitchS2 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchS2.Name = "SwitchS2";
            SwitchS3 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchS3.Name = "SwitchS3";
            SwitchS4 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchS4.Name = "SwitchS4";
            ArrowS2 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowS2.Name = "ArrowS2";
            ArrowS31 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowS31.Name = "ArrowS31";
            ArrowS32 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowS32.Name = "ArrowS32";
            ArrowS4 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowS4.Name = "ArrowS4";
            // Created after the four arrow traps and before the doors; this order is repeated when
            // the entities are added to LevelObjects in PostInitialize.
            StoneTrap = new EvnoTor.Entities.Activators.Traps.StoneTrap(ContentManagerName, false);
            StoneTrap.Name = "StoneTrap";
            DoorS31 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
            DoorS31.Name = "DoorS31";
            DoorS32 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
            DoorS32.Name = "DoorS32";
            GateInstance = new EvnoTor.Entities.Activators.StateChanger.Gate(ContentManagerName, false);
            GateInstance.Name = "GateInstance";
            PortalInstance = new EvnoTor.Entities.Activators.StateChanger.Portal(ContentManagerName, false);
            PortalInstance.Name = "PortalInstance";
            SpikeTrapInstance = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance.Name = "SpikeTrapInstance";
            SpikeTrapInstance2 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance2.Name = "SpikeTrapInstance2";
            // All twenty loose platforms, large and small, are the same LoosePlatform type. Only
            // the CurrentState and DestroyedTime values assigned later tell the two groups apart.
            LoosePlatformInstance = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance.Name = "LoosePlatformInstance";
            LoosePlatformInstance2 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance2.Name = "LoosePlatformInstance2";
            LoosePlatformInstance3 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance3.Name = "LoosePlatformInstance3";
            LoosePlatformInstance4 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance4.Name = "LoosePlatformInstance4";
            LoosePlatformInstance5 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance5.Name = "LoosePlatformInstance5";
            LoosePlatformInstance6 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance6.Name = "LoosePlatformInstance6";
            LoosePlatformInstance7 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance7.Name = "LoosePlatformInstance7";
            LoosePlatformInstance8 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance8.Name = "LoosePlatformInstance8";
            LoosePlatformInstance9 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance9.Name = "LoosePlatformInstance9";
            LoosePlatformInstance10 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance10.Name = "LoosePlatformInstance10";
            LoosePlatformInstance11 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance11.Name = "LoosePlatformInstance11";
            LoosePlatformInstance12 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance12.Name = "LoosePlatformInstance12";
            LoosePlatformInstance13 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance13.Name = "LoosePlatformInstance13";
            LoosePlatformInstance14 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance14.Name = "LoosePlatformInstance14";
            LoosePlatformInstance15 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance15.Name = "LoosePlatformInstance15";
            SmallLoosePlatformInstance = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            SmallLoosePlatformInstance.Name = "SmallLoosePlatformInstance";
            SmallLoosePlatformInstance2 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            SmallLoosePlatformInstance2.Name = "SmallLoosePlatformInstance2";
            SmallLoosePlatformInstance3 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            SmallLoosePlatformInstance3.Name = "SmallLoosePlatformInstance3";
            SmallLoosePlatformInstance4 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            SmallLoosePlatformInstance4.Name = "SmallLoosePlatformInstance4";
            SmallLoosePlatformInstance5 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            SmallLoosePlatformInstance5.Name = "SmallLoosePlatformInstance5";
            SkeletonInstance = new EvnoTor.Entities.Character.Enemies.Skeleton(ContentManagerName, false);
            SkeletonInstance.Name = "SkeletonInstance";
            SkeletonInstance2 = new EvnoTor.Entities.Character.Enemies.Skeleton(ContentManagerName, false);
            SkeletonInstance2.Name = "SkeletonInstance2";
            SkeletonInstance3 = new EvnoTor.Entities.Character.Enemies.Skeleton(ContentManagerName, false);
            SkeletonInstance3.Name = "SkeletonInstance3";
            // CheckpointInstance5 is constructed second among the checkpoints, between
            // CheckpointInstance and CheckpointInstance2, matching its place in the field
            // declarations.
            CheckpointInstance = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance.Name = "CheckpointInstance";
            CheckpointInstance5 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance5.Name = "CheckpointInstance5";
            CheckpointInstance2 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance2.Name = "CheckpointInstance2";
            CheckpointInstance3 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance3.Name = "CheckpointInstance3";
            CheckpointInstance4 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance4.Name = "CheckpointInstance4";
            // Constructed last. It is never added to LevelObjects, and this class calls its
            // per-frame Activity itself.
            DirectionChangeInstance = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance.Name = "DirectionChangeInstance";
            // Stores Level6's full type name, namespace included, as a string. Because it is taken
            // from the type, the string follows a rename of that class.
            NextScreen = typeof(Level6).FullName;
            // Called once every entity exists, but before any entity has a position or settings.
            // Those are applied in PostInitialize and AddToManagersBottomUp.
            base.Initialize(addToManagers);
        }
        /// <summary>
        /// Lets the base class do its registration first and calls CustomInitialize afterwards.
        /// Custom set-up therefore runs only once base.AddToManagers has returned.
        /// </summary>
        public override void AddToManagers()
        {
            base.AddToManagers();
            CustomInitialize();
        }
        /// <summary>
        /// Per-frame update, in this order: DirectionChangeInstance (skipped while paused), then
        /// base.Activity, then CustomActivity (skipped once IsActivityFinished is true), then
        /// ManageAll on both layouts. The two ManageAll calls run every frame, even when paused or
        /// finished.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            // IsPaused gates only DirectionChangeInstance in this method. The entities in
            // LevelObjects receive no Activity call here.
            if (!IsPaused)
            {
                DirectionChangeInstance.Activity();
            }
            base.Activity(firstTimeCalled);
            // Read after base.Activity has run, so if IsActivityFinished becomes true during the
            // base call, CustomActivity is already skipped in that same frame.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            // Both scenes are managed each frame, whatever IsPaused and IsActivityFinished say.
            // PresentLayout and PastLayout were assigned in Initialize from the loaded statics,
            // and clearing the statics in Destroy does not clear these fields.
            PresentLayout.ManageAll();
            PastLayout.ManageAll();
        }
        /// <summary>
        /// Tears down in this order: projectiles via ProjectileFactory, the four static content
        /// objects, DirectionChangeInstance, then base.Destroy and CustomDestroy. Each static
        /// object goes through two tests of one condition: UnloadsContentManagerWhenDestroyed is
        /// true and ContentManagerName is not "Global". When it holds, the object is removed and
        /// its static nulled; otherwise it is removed with false and made one-way.
        /// </summary>
        public override void Destroy()
        {
            // Runs before any static content is touched, so projectiles are dealt with while the
            // scenes and collision shapes are still registered.
            EvnoTor.Factories.ProjectileFactory.Destroy();
            // Inside this branch ContentManagerName is already known to differ from "Global", so
            // the argument passed below always evaluates to true. With unloading on and any
            // non-Global manager, the call is RemoveFromManagers(true).
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                // We've loaded these as static members, so we want to unload them to 
                // avoid using more memory than we need.
                Past.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                // Reached when unloading is off or the content manager is "Global"; the scene is
                // removed from the managers with false.
                Past.RemoveFromManagers(false);
            }
            // Same condition as the test above. When it holds, the static is set to null, so the
            // next LoadStaticContent assigns it again; otherwise the object keeps its static
            // reference and MakeOneWay is called on it.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Past = null;
            }
            else
            {
                // Only this branch keeps Past in the static field. After it, GetFile("Past") still
                // returns the object rather than null.
                Past.MakeOneWay();
            }
            // Present is handled with the same removal test as Past. The order Past, Present,
            // PastCollision, PresentCollision matches the order LoadStaticContent loads them in.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                // We've loaded these as static members, so we want to unload them to 
                // avoid using more memory than we need.
                Present.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                // Present is removed with false when unloading is off or the content manager is
                // "Global".
                Present.RemoveFromManagers(false);
            }
            // Present is nulled only in the unloading case; in every other case it stays
            // referenced and is made one-way.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Present = null;
            }
            else
            {
                Present.MakeOneWay();
            }
            // The past collision shapes, a ShapeCollection rather than a Scene, go through the
            // same removal test as the two scenes.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                // We've loaded these as static members, so we want to unload them to 
                // avoid using more memory than we need.
                PastCollision.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                // Removed with false when unloading is off or the manager is "Global".
                PastCollision.RemoveFromManagers(false);
            }
            // Nulled only when unloading a non-Global manager, leaving GetFile("PastCollision")
            // returning null until the next LoadStaticContent.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                PastCollision = null;
            }
            else
            {
                PastCollision.MakeOneWay();
            }
            // The present collision shapes are the last static object handled; the test is the
            // same as for the other three.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                // We've loaded these as static members, so we want to unload them to 
                // avoid using more memory than we need.
                PresentCollision.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                PresentCollision.RemoveFromManagers(false);
            }
            // After this step, in the unloading case, all four statics are null. Any static use of
            // them before LoadStaticContent runs again would see null.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                PresentCollision = null;
            }
            else
            {
                PresentCollision.MakeOneWay();
            }
            // The null check covers a Destroy that runs before Initialize has created the entity.
            // Destroy runs before Detach, and the field itself is left holding the object.
            if ((DirectionChangeInstance != null))
            {
                DirectionChangeInstance.Destroy();
                DirectionChangeInstance.Detach();
            }
            // Called after the statics may have been nulled. This method does not clear
            // PresentLayout, PastLayout, LevelPresentCollision or LevelPastCollision, so they
            // still refer to the loaded objects at this point.
            base.Destroy();
            CustomDestroy();
        }
        /// <summary>
        /// Places the hero and forty-three entities and adds each of those to LevelObjects in
        /// declaration order, then assigns their settings. It also positions
        /// DirectionChangeInstance without adding it and sets StartTime to 1. The global
        /// ShapeManager flag is held at true for the whole method and restored at the end.
        /// </summary>
        public override void PostInitialize()
        {
            // Saves the global ShapeManager flag so it can be put back as found. It is set to true
            // before base.PostInitialize, so the base code and everything below run with the flag
            // on.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            // Every position below follows this pattern. With no Parent, the absolute X and Y are
            // set; with a Parent, the same numbers go into RelativeX and RelativeY as offsets from
            // it. An unattached hero therefore starts at (-39.27793, 7.771342).
            if ((HeroInstance.Parent == null))
            {
                HeroInstance.X = -39.27793f;
            }
            else
            {
                HeroInstance.RelativeX = -39.27793f;
            }
            if ((HeroInstance.Parent == null))
            {
                HeroInstance.Y = 7.771342f;
            }
            else
            {
                HeroInstance.RelativeY = 7.771342f;
            }
            // Each entity is added to LevelObjects before its position is set. The list receives
            // the switches first, then the arrow traps, StoneTrap, doors, gate, portal, spikes,
            // platforms, skeletons and checkpoints.
            LevelObjects.Add(SwitchS1);
            if ((SwitchS1.Parent == null))
            {
                SwitchS1.X = 26.74177f;
            }
            else
            {
                SwitchS1.RelativeX = 26.74177f;
            }
            if ((SwitchS1.Parent == null))
            {
                SwitchS1.Y = 5.702455f;
            }
            else
            {
                SwitchS1.RelativeY = 5.702455f;
            }
            // Among the switches, only SwitchS1 gets DestroyedTime and Invisible; SwitchS2 to
            // SwitchS4 keep their class values for both.
            SwitchS1.DestroyedTime = 1;
            // This text equals StoneTrap.Name from Initialize.
            SwitchS1.ConnectedEntities = "StoneTrap";
            SwitchS1.Invisible = false;
            LevelObjects.Add(SwitchS2);
            if ((SwitchS2.Parent == null))
            {
                SwitchS2.X = -27.66001f;
            }
            else
            {
                SwitchS2.RelativeX = -27.66001f;
            }
            if ((SwitchS2.Parent == null))
            {
                SwitchS2.Y = -8.564539f;
            }
            else
            {
                SwitchS2.RelativeY = -8.564539f;
            }
            // Equals ArrowS2.Name, so this switch and that arrow trap are linked through the same
            // string.
            SwitchS2.ConnectedEntities = "ArrowS2";
            LevelObjects.Add(SwitchS3);
            if ((SwitchS3.Parent == null))
            {
                SwitchS3.X = 39.98058f;
            }
            else
            {
                SwitchS3.RelativeX = 39.98058f;
            }
            if ((SwitchS3.Parent == null))
            {
                SwitchS3.Y = 9.66068f;
            }
            else
            {
                SwitchS3.RelativeY = 9.66068f;
            }
            // Two names, separated by a semicolon with no spaces, equal to DoorS31.Name and
            // DoorS32.Name.
            SwitchS3.ConnectedEntities = "DoorS31;DoorS32";
            LevelObjects.Add(SwitchS4);
            if ((SwitchS4.Parent == null))
            {
                SwitchS4.X = 11.46859f;
            }
            else
            {
                SwitchS4.RelativeX = 11.46859f;
            }
            if ((SwitchS4.Parent == null))
            {
                SwitchS4.Y = 18.63798f;
            }
            else
            {
                SwitchS4.RelativeY = 18.63798f;
            }
            // Equals ArrowS4.Name. ArrowS4 is the one arrow trap given both FireRate and
            // ProjectileTimer.
            SwitchS4.ConnectedEntities = "ArrowS4";
            LevelObjects.Add(ArrowS2);
            if ((ArrowS2.Parent == null))
            {
                ArrowS2.X = -8.827518f;
            }
            else
            {
                ArrowS2.RelativeX = -8.827518f;
            }
            if ((ArrowS2.Parent == null))
            {
                ArrowS2.Y = -8.950079f;
            }
            else
            {
                ArrowS2.RelativeY = -8.950079f;
            }
            // RotationZ is in radians. 3.141593 is π, a half turn, and the DegreeToRad value 180
            // below equals that angle in degrees, since 180 × π / 180 = π.
            if ((ArrowS2.Parent == null))
            {
                ArrowS2.RotationZ = 3.141593f;
            }
            else
            {
                ArrowS2.RelativeRotationZ = 3.141593f;
            }
            // ArrowS2 gets FireRate 0.2 but no ProjectileTimer. ArrowS31 and ArrowS32 get
            // ProjectileTimer 0.05 and 0.1 but no FireRate.
            ArrowS2.FireRate = 0.2f;
            ArrowS2.DegreeToRad = 180f;
            LevelObjects.Add(ArrowS31);
            if ((ArrowS31.Parent == null))
            {
                ArrowS31.X = 19.20734f;
            }
            else
            {
                ArrowS31.RelativeX = 19.20734f;
            }
            if ((ArrowS31.Parent == null))
            {
                ArrowS31.Y = 22.22357f;
            }
            else
            {
                ArrowS31.RelativeY = 22.22357f;
            }
            // ArrowS31 gets the same half-turn rotation and the same DegreeToRad 180 as ArrowS2.
            if ((ArrowS31.Parent == null))
            {
                ArrowS31.RotationZ = 3.141593f;
            }
            else
            {
                ArrowS31.RelativeRotationZ = 3.141593f;
            }
            ArrowS31.DegreeToRad = 180f;
            // The smallest ProjectileTimer here; ArrowS32 gets 0.1 and ArrowS4 gets 0.15.
            ArrowS31.ProjectileTimer = 0.05f;
            LevelObjects.Add(ArrowS32);
            if ((ArrowS32.Parent == null))
            {
                ArrowS32.X = -18.1305f;
            }
            else
            {
                ArrowS32.RelativeX = -18.1305f;
            }
            if ((ArrowS32.Parent == null))
            {
                ArrowS32.Y = -3.646597f;
            }
            else
            {
                ArrowS32.RelativeY = -3.646597f;
            }
            if ((ArrowS32.Parent == null))
            {
                ArrowS32.RotationZ = 3.141593f;
            }
            else
            {
                ArrowS32.RelativeRotationZ = 3.141593f;
            }
            ArrowS32.DegreeToRad = 180f;
            ArrowS32.ProjectileTimer = 0.1f;
            LevelObjects.Add(ArrowS4);
            if ((ArrowS4.Parent == null))
            {
                ArrowS4.X = 5.352328f;
            }
            else
            {
                ArrowS4.RelativeX = 5.352328f;
            }
            if ((ArrowS4.Parent == null))
            {
                ArrowS4.Y = -7.41279f;
            }
            else
            {
                ArrowS4.RelativeY = -7.41279f;
            }
            // ArrowS4 is turned -1.570796 radians, which is -π/2, a negative quarter turn. Its
            // DegreeToRad of -90 gives the same angle, since -90 × π / 180 = -1.570796.
            if ((ArrowS4.Parent == null))
            {
                ArrowS4.RotationZ = -1.570796f;
            }
            else
            {
                ArrowS4.RelativeRotationZ = -1.570796f;
            }
            ArrowS4.FireRate = 0.2f;
            ArrowS4.DegreeToRad = -90f;
            ArrowS4.ProjectileTimer = 0.15f;
            // For StoneTrap, Speed and RollLeft are set before the position, while on every other
            // entity the position comes first.
            LevelObjects.Add(StoneTrap);
            StoneTrap.Speed = 5f;
            StoneTrap.RollLeft = true;
            if ((StoneTrap.Parent == null))
            {
                StoneTrap.X = 39.26403f;
            }
            else
            {
                StoneTrap.RelativeX = 39.26403f;
            }
            if ((StoneTrap.Parent == null))
            {
                StoneTrap.Y = 10.57448f;
            }
            else
            {
                StoneTrap.RelativeY = 10.57448f;
            }
            // Starts with Activated false. SwitchS1's ConnectedEntities names this trap.
            StoneTrap.Activated = false;
            LevelObjects.Add(DoorS31);
            if ((DoorS31.Parent == null))
            {
                DoorS31.X = 13.48877f;
            }
            else
            {
                DoorS31.RelativeX = 13.48877f;
            }
            if ((DoorS31.Parent == null))
            {
                DoorS31.Y = 20.55548f;
            }
            else
            {
                DoorS31.RelativeY = 20.55548f;
            }
            // Both doors start in the Large state; no other door state is used in this class.
            DoorS31.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            LevelObjects.Add(DoorS32);
            if ((DoorS32.Parent == null))
            {
                DoorS32.X = -25.42602f;
            }
            else
            {
                DoorS32.RelativeX = -25.42602f;
            }
            if ((DoorS32.Parent == null))
            {
                DoorS32.Y = -6.826126f;
            }
            else
            {
                DoorS32.RelativeY = -6.826126f;
            }
            DoorS32.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            LevelObjects.Add(GateInstance);
            if ((GateInstance.Parent == null))
            {
                GateInstance.X = -39.74654f;
            }
            else
            {
                GateInstance.RelativeX = -39.74654f;
            }
            if ((GateInstance.Parent == null))
            {
                GateInstance.Y = -20.88636f;
            }
            else
            {
                GateInstance.RelativeY = -20.88636f;
            }
            // FlipHorizontal is the only property besides position that this class sets on the
            // gate.
            GateInstance.FlipHorizontal = true;
            LevelObjects.Add(PortalInstance);
            if ((PortalInstance.Parent == null))
            {
                PortalInstance.X = 6.527673f;
            }
            else
            {
                PortalInstance.RelativeX = 6.527673f;
            }
            if ((PortalInstance.Parent == null))
            {
                PortalInstance.Y = 1.48491f;
            }
            else
            {
                PortalInstance.RelativeY = 1.48491f;
            }
            // The portal above gets a position only; the spike traps below each get two extra
            // settings.
            LevelObjects.Add(SpikeTrapInstance);
            if ((SpikeTrapInstance.Parent == null))
            {
                SpikeTrapInstance.X = -24.93381f;
            }
            else
            {
                SpikeTrapInstance.RelativeX = -24.93381f;
            }
            if ((SpikeTrapInstance.Parent == null))
            {
                SpikeTrapInstance.Y = -3.107796f;
            }
            else
            {
                SpikeTrapInstance.RelativeY = -3.107796f;
            }
            // Both spike traps share recurring 17 and SpikeNatural true, so they are configured
            // identically apart from position.
            SpikeTrapInstance.recurring = 17;
            SpikeTrapInstance.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstance2);
            if ((SpikeTrapInstance2.Parent == null))
            {
                SpikeTrapInstance2.X = 9.104766f;
            }
            else
            {
                SpikeTrapInstance2.RelativeX = 9.104766f;
            }
            if ((SpikeTrapInstance2.Parent == null))
            {
                SpikeTrapInstance2.Y = 2.452583f;
            }
            else
            {
                SpikeTrapInstance2.RelativeY = 2.452583f;
            }
            SpikeTrapInstance2.recurring = 17;
            SpikeTrapInstance2.SpikeNatural = true;
            LevelObjects.Add(LoosePlatformInstance);
            if ((LoosePlatformInstance.Parent == null))
            {
                LoosePlatformInstance.X = 21.46667f;
            }
            else
            {
                LoosePlatformInstance.RelativeX = 21.46667f;
            }
            if ((LoosePlatformInstance.Parent == null))
            {
                LoosePlatformInstance.Y = 17.39882f;
            }
            else
            {
                LoosePlatformInstance.RelativeY = 17.39882f;
            }
            // Platforms 1 to 6 get DestroyedTime 2 in addition to their state.
            LoosePlatformInstance.DestroyedTime = 2;
            LoosePlatformInstance.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance2);
            if ((LoosePlatformInstance2.Parent == null))
            {
                LoosePlatformInstance2.X = 24.10204f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = 24.10204f;
            }
            if ((LoosePlatformInstance2.Parent == null))
            {
                LoosePlatformInstance2.Y = 16.09711f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = 16.09711f;
            }
            LoosePlatformInstance2.DestroyedTime = 2;
            LoosePlatformInstance2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance3);
            if ((LoosePlatformInstance3.Parent == null))
            {
                LoosePlatformInstance3.X = 26.72524f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = 26.72524f;
            }
            if ((LoosePlatformInstance3.Parent == null))
            {
                LoosePlatformInstance3.Y = 14.77353f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = 14.77353f;
            }
            LoosePlatformInstance3.DestroyedTime = 2;
            LoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance4);
            if ((LoosePlatformInstance4.Parent == null))
            {
                LoosePlatformInstance4.X = 30.00318f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = 30.00318f;
            }
            if ((LoosePlatformInstance4.Parent == null))
            {
                LoosePlatformInstance4.Y = 13.45632f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = 13.45632f;
            }
            LoosePlatformInstance4.DestroyedTime = 2;
            LoosePlatformInstance4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance5);
            if ((LoosePlatformInstance5.Parent == null))
            {
                LoosePlatformInstance5.X = 33.30938f;
            }
            else
            {
                LoosePlatformInstance5.RelativeX = 33.30938f;
            }
            if ((LoosePlatformInstance5.Parent == null))
            {
                LoosePlatformInstance5.Y = 12.39825f;
            }
            else
            {
                LoosePlatformInstance5.RelativeY = 12.39825f;
            }
            LoosePlatformInstance5.DestroyedTime = 2;
            LoosePlatformInstance5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance6);
            if ((LoosePlatformInstance6.Parent == null))
            {
                LoosePlatformInstance6.X = 36.58405f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = 36.58405f;
            }
            if ((LoosePlatformInstance6.Parent == null))
            {
                LoosePlatformInstance6.Y = 12.39707f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = 12.39707f;
            }
            LoosePlatformInstance6.DestroyedTime = 2;
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance7);
            if ((LoosePlatformInstance7.Parent == null))
            {
                LoosePlatformInstance7.X = -13.51068f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = -13.51068f;
            }
            if ((LoosePlatformInstance7.Parent == null))
            {
                LoosePlatformInstance7.Y = 2.724255f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = 2.724255f;
            }
            // From LoosePlatformInstance7 on, only the state is set, so DestroyedTime keeps the
            // value the class gives it.
            LoosePlatformInstance7.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance8);
            if ((LoosePlatformInstance8.Parent == null))
            {
                LoosePlatformInstance8.X = -16.27889f;
            }
            else
            {
                LoosePlatformInstance8.RelativeX = -16.27889f;
            }
            if ((LoosePlatformInstance8.Parent == null))
            {
                LoosePlatformInstance8.Y = 1.406067f;
            }
            else
            {
                LoosePlatformInstance8.RelativeY = 1.406067f;
            }
            LoosePlatformInstance8.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance9);
            if ((LoosePlatformInstance9.Parent == null))
            {
                LoosePlatformInstance9.X = -8.325805f;
            }
            else
            {
                LoosePlatformInstance9.RelativeX = -8.325805f;
            }
            if ((LoosePlatformInstance9.Parent == null))
            {
                LoosePlatformInstance9.Y = 4.987144f;
            }
            else
            {
                LoosePlatformInstance9.RelativeY = 4.987144f;
            }
            LoosePlatformInstance9.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance10);
            if ((LoosePlatformInstance10.Parent == null))
            {
                LoosePlatformInstance10.X = -11.18188f;
            }
            else
            {
                LoosePlatformInstance10.RelativeX = -11.18188f;
            }
            if ((LoosePlatformInstance10.Parent == null))
            {
                LoosePlatformInstance10.Y = 3.844714f;
            }
            else
            {
                LoosePlatformInstance10.RelativeY = 3.844714f;
            }
            LoosePlatformInstance10.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance11);
            if ((LoosePlatformInstance11.Parent == null))
            {
                LoosePlatformInstance11.X = -9.252873f;
            }
            else
            {
                LoosePlatformInstance11.RelativeX = -9.252873f;
            }
            if ((LoosePlatformInstance11.Parent == null))
            {
                LoosePlatformInstance11.Y = -5.324128f;
            }
            else
            {
                LoosePlatformInstance11.RelativeY = -5.324128f;
            }
            LoosePlatformInstance11.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance12);
            if ((LoosePlatformInstance12.Parent == null))
            {
                LoosePlatformInstance12.X = -19.22219f;
            }
            else
            {
                LoosePlatformInstance12.RelativeX = -19.22219f;
            }
            if ((LoosePlatformInstance12.Parent == null))
            {
                LoosePlatformInstance12.Y = 0.2038416f;
            }
            else
            {
                LoosePlatformInstance12.RelativeY = 0.2038416f;
            }
            LoosePlatformInstance12.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance13);
            if ((LoosePlatformInstance13.Parent == null))
            {
                LoosePlatformInstance13.X = -14.22198f;
            }
            else
            {
                LoosePlatformInstance13.RelativeX = -14.22198f;
            }
            if ((LoosePlatformInstance13.Parent == null))
            {
                LoosePlatformInstance13.Y = -2.551309f;
            }
            else
            {
                LoosePlatformInstance13.RelativeY = -2.551309f;
            }
            LoosePlatformInstance13.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance14);
            if ((LoosePlatformInstance14.Parent == null))
            {
                LoosePlatformInstance14.X = -11.7119f;
            }
            else
            {
                LoosePlatformInstance14.RelativeX = -11.7119f;
            }
            if ((LoosePlatformInstance14.Parent == null))
            {
                LoosePlatformInstance14.Y = -3.909754f;
            }
            else
            {
                LoosePlatformInstance14.RelativeY = -3.909754f;
            }
            LoosePlatformInstance14.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance15);
            if ((LoosePlatformInstance15.Parent == null))
            {
                LoosePlatformInstance15.X = -16.68322f;
            }
            else
            {
                LoosePlatformInstance15.RelativeX = -16.68322f;
            }
            if ((LoosePlatformInstance15.Parent == null))
            {
                LoosePlatformInstance15.Y = -1.07981f;
            }
            else
            {
                LoosePlatformInstance15.RelativeY = -1.07981f;
            }
            LoosePlatformInstance15.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(SmallLoosePlatformInstance);
            if ((SmallLoosePlatformInstance.Parent == null))
            {
                SmallLoosePlatformInstance.X = 12.56839f;
            }
            else
            {
                SmallLoosePlatformInstance.RelativeX = 12.56839f;
            }
            if ((SmallLoosePlatformInstance.Parent == null))
            {
                SmallLoosePlatformInstance.Y = 5.444963f;
            }
            else
            {
                SmallLoosePlatformInstance.RelativeY = 5.444963f;
            }
            // The only platform given DestroyedTime 0; the other four small ones get 2.
            SmallLoosePlatformInstance.DestroyedTime = 0;
            SmallLoosePlatformInstance.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            LevelObjects.Add(SmallLoosePlatformInstance2);
            if ((SmallLoosePlatformInstance2.Parent == null))
            {
                SmallLoosePlatformInstance2.X = 21.13777f;
            }
            else
            {
                SmallLoosePlatformInstance2.RelativeX = 21.13777f;
            }
            if ((SmallLoosePlatformInstance2.Parent == null))
            {
                SmallLoosePlatformInstance2.Y = 6.836814f;
            }
            else
            {
                SmallLoosePlatformInstance2.RelativeY = 6.836814f;
            }
            SmallLoosePlatformInstance2.DestroyedTime = 2;
            SmallLoosePlatformInstance2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            LevelObjects.Add(SmallLoosePlatformInstance3);
            if ((SmallLoosePlatformInstance3.Parent == null))
            {
                SmallLoosePlatformInstance3.X = 22.43927f;
            }
            else
            {
                SmallLoosePlatformInstance3.RelativeX = 22.43927f;
            }
            if ((SmallLoosePlatformInstance3.Parent == null))
            {
                SmallLoosePlatformInstance3.Y = 8.17023f;
            }
            else
            {
                SmallLoosePlatformInstance3.RelativeY = 8.17023f;
            }
            SmallLoosePlatformInstance3.DestroyedTime = 2;
            SmallLoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            LevelObjects.Add(SmallLoosePlatformInstance4);
            if ((SmallLoosePlatformInstance4.Parent == null))
            {
                SmallLoosePlatformInstance4.X = 23.75277f;
            }
            else
            {
                SmallLoosePlatformInstance4.RelativeX = 23.75277f;
            }
            if ((SmallLoosePlatformInstance4.Parent == null))
            {
                SmallLoosePlatformInstance4.Y = 9.473906f;
            }
            else
            {
                SmallLoosePlatformInstance4.RelativeY = 9.473906f;
            }
            SmallLoosePlatformInstance4.DestroyedTime = 2;
            SmallLoosePlatformInstance4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            LevelObjects.Add(SmallLoosePlatformInstance5);
            if ((SmallLoosePlatformInstance5.Parent == null))
            {
                SmallLoosePlatformInstance5.X = 25.07194f;
            }
            else
            {
                SmallLoosePlatformInstance5.RelativeX = 25.07194f;
            }
            if ((SmallLoosePlatformInstance5.Parent == null))
            {
                SmallLoosePlatformInstance5.Y = 10.78932f;
            }
            else
            {
                SmallLoosePlatformInstance5.RelativeY = 10.78932f;
            }
            SmallLoosePlatformInstance5.DestroyedTime = 2;
            SmallLoosePlatformInstance5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            // Skeletons receive only a position in this class.
            LevelObjects.Add(SkeletonInstance);
            if ((SkeletonInstance.Parent == null))
            {
                SkeletonInstance.X = -4.363013f;
            }
            else
            {
                SkeletonInstance.RelativeX = -4.363013f;
            }
            if ((SkeletonInstance.Parent == null))
            {
                SkeletonInstance.Y = -6.331951f;
            }
            else
            {
                SkeletonInstance.RelativeY = -6.331951f;
            }
            LevelObjects.Add(SkeletonInstance2);
            if ((SkeletonInstance2.Parent == null))
            {
                SkeletonInstance2.X = 13.28587f;
            }
            else
            {
                SkeletonInstance2.RelativeX = 13.28587f;
            }
            if ((SkeletonInstance2.Parent == null))
            {
                SkeletonInstance2.Y = -6.2658f;
            }
            else
            {
                SkeletonInstance2.RelativeY = -6.2658f;
            }
            LevelObjects.Add(SkeletonInstance3);
            if ((SkeletonInstance3.Parent == null))
            {
                SkeletonInstance3.X = 1.217149f;
            }
            else
            {
                SkeletonInstance3.RelativeX = 1.217149f;
            }
            if ((SkeletonInstance3.Parent == null))
            {
                SkeletonInstance3.Y = 6.645891f;
            }
            else
            {
                SkeletonInstance3.RelativeY = 6.645891f;
            }
            LevelObjects.Add(CheckpointInstance);
            if ((CheckpointInstance.Parent == null))
            {
                CheckpointInstance.X = 2.65433f;
            }
            else
            {
                CheckpointInstance.RelativeX = 2.65433f;
            }
            if ((CheckpointInstance.Parent == null))
            {
                CheckpointInstance.Y = -13.45492f;
            }
            else
            {
                CheckpointInstance.RelativeY = -13.45492f;
            }
            // CheckpointInstance5 is added to LevelObjects right after CheckpointInstance, ahead
            // of checkpoints 2, 3 and 4.
            LevelObjects.Add(CheckpointInstance5);
            if ((CheckpointInstance5.Parent == null))
            {
                CheckpointInstance5.X = 40.03069f;
            }
            else
            {
                CheckpointInstance5.RelativeX = 40.03069f;
            }
            if ((CheckpointInstance5.Parent == null))
            {
                CheckpointInstance5.Y = 10.56493f;
            }
            else
            {
                CheckpointInstance5.RelativeY = 10.56493f;
            }
            LevelObjects.Add(CheckpointInstance2);
            if ((CheckpointInstance2.Parent == null))
            {
                CheckpointInstance2.X = -27.64134f;
            }
            else
            {
                CheckpointInstance2.RelativeX = -27.64134f;
            }
            if ((CheckpointInstance2.Parent == null))
            {
                CheckpointInstance2.Y = -7.668187f;
            }
            else
            {
                CheckpointInstance2.RelativeY = -7.668187f;
            }
            LevelObjects.Add(CheckpointInstance3);
            if ((CheckpointInstance3.Parent == null))
            {
                CheckpointInstance3.X = -22.18372f;
            }
            else
            {
                CheckpointInstance3.RelativeX = -22.18372f;
            }
            if ((CheckpointInstance3.Parent == null))
            {
                CheckpointInstance3.Y = 1.296607f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 1.296607f;
            }
            LevelObjects.Add(CheckpointInstance4);
            if ((CheckpointInstance4.Parent == null))
            {
                CheckpointInstance4.X = 26.74096f;
            }
            else
            {
                CheckpointInstance4.RelativeX = 26.74096f;
            }
            if ((CheckpointInstance4.Parent == null))
            {
                CheckpointInstance4.Y = 6.630914f;
            }
            else
            {
                CheckpointInstance4.RelativeY = 6.630914f;
            }
            // CheckpointInstance4 is the only checkpoint with a DestroyedTime, set to 1, the same
            // value SwitchS1 receives.
            CheckpointInstance4.DestroyedTime = 1;
            // DirectionChangeInstance is positioned here without being added to LevelObjects.
            if ((DirectionChangeInstance.Parent == null))
            {
                DirectionChangeInstance.X = 20.6735f;
            }
            else
            {
                DirectionChangeInstance.RelativeX = 20.6735f;
            }
            if ((DirectionChangeInstance.Parent == null))
            {
                DirectionChangeInstance.Y = 4.730844f;
            }
            else
            {
                DirectionChangeInstance.RelativeY = 4.730844f;
            }
            // StartTime is assigned last, to the same value in this method and in
            // AddToManagersBottomUp.
            StartTime = 1;
            // Restores the saved flag, so code running after PostInitialize sees the value from
            // before it, not the true used here.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        /// <summary>
        /// Registers the static layouts and every entity on mLayer after the base registration. It
        /// then reapplies the hero position and each entity's settings with the same numbers
        /// PostInitialize uses. A value changed in one method must be changed in the other, or the
        /// result depends on which ran last.
        /// </summary>
        public override void AddToManagersBottomUp()
        {
            base.AddToManagersBottomUp();
            // The four static objects are added to mLayer in the order Past, Present,
            // PastCollision, PresentCollision. They are non-null only if LoadStaticContent has run
            // since the last unloading Destroy.
            Past.AddToManagers(mLayer);
            Present.AddToManagers(mLayer);
            PastCollision.AddToManagers(mLayer);
            PresentCollision.AddToManagers(mLayer);
            // This method uses mHeroInstance where PostInitialize uses HeroInstance; both receive
            // (-39.27793, 7.771342).
            if ((mHeroInstance.Parent == null))
            {
                mHeroInstance.X = -39.27793f;
            }
            else
            {
                mHeroInstance.RelativeX = -39.27793f;
            }
            if ((mHeroInstance.Parent == null))
            {
                mHeroInstance.Y = 7.771342f;
            }
            else
            {
                mHeroInstance.RelativeY = 7.771342f;
            }
            // From here, each entity is first added to mLayer and then positioned and configured.
            // PostInitialize does it the other way round: LevelObjects.Add comes first, with no
            // manager call.
            SwitchS1.AddToManagers(mLayer);
            if ((SwitchS1.Parent == null))
            {
                SwitchS1.X = 26.74177f;
            }
            else
            {
                SwitchS1.RelativeX = 26.74177f;
            }
            if ((SwitchS1.Parent == null))
            {
                SwitchS1.Y = 5.702455f;
            }
            else
            {
                SwitchS1.RelativeY = 5.702455f;
            }
            SwitchS1.DestroyedTime = 1;
            // The same ConnectedEntities text as in PostInitialize, still equal to StoneTrap.Name.
            SwitchS1.ConnectedEntities = "StoneTrap";
            SwitchS1.Invisible = false;
            SwitchS2.AddToManagers(mLayer);
            if ((SwitchS2.Parent == null))
            {
                SwitchS2.X = -27.66001f;
            }
            else
            {
                SwitchS2.RelativeX = -27.66001f;
            }
            if ((SwitchS2.Parent == null))
            {
                SwitchS2.Y = -8.564539f;
            }
            else
            {
                SwitchS2.RelativeY = -8.564539f;
            }
            SwitchS2.ConnectedEntities = "ArrowS2";
            SwitchS3.AddToManagers(mLayer);
            if ((SwitchS3.Parent == null))
            {
                SwitchS3.X = 39.98058f;
            }
            else
            {
                SwitchS3.RelativeX = 39.98058f;
            }
            if ((SwitchS3.Parent == null))
            {
                SwitchS3.Y = 9.66068f;
            }
            else
            {
                SwitchS3.RelativeY = 9.66068f;
            }
            // Same semicolon-separated pair of door names as in PostInitialize.
            SwitchS3.ConnectedEntities = "DoorS31;DoorS32";
            SwitchS4.AddToManagers(mLayer);
            if ((SwitchS4.Parent == null))
            {
                SwitchS4.X = 11.46859f;
            }
            else
            {
                SwitchS4.RelativeX = 11.46859f;
            }
            if ((SwitchS4.Parent == null))
            {
                SwitchS4.Y = 18.63798f;
            }
            else
            {
                SwitchS4.RelativeY = 18.63798f;
            }
            SwitchS4.ConnectedEntities = "ArrowS4";
            ArrowS2.AddToManagers(mLayer);
            if ((ArrowS2.Parent == null))
            {
                ArrowS2.X = -8.827518f;
            }
            else
            {
                ArrowS2.RelativeX = -8.827518f;
            }
            if ((ArrowS2.Parent == null))
            {
                ArrowS2.Y = -8.950079f;
            }
            else
            {
                ArrowS2.RelativeY = -8.950079f;
            }
            if ((ArrowS2.Parent == null))
            {
                ArrowS2.RotationZ = 3.141593f;
            }
            else
            {
                ArrowS2.RelativeRotationZ = 3.141593f;
            }
            // Arrow trap settings are repeated exactly as in PostInitialize.
            ArrowS2.FireRate = 0.2f;
            ArrowS2.DegreeToRad = 180f;
            ArrowS31.AddToManagers(mLayer);
            if ((ArrowS31.Parent == null))
            {
                ArrowS31.X = 19.20734f;
            }
            else
            {
                ArrowS31.RelativeX = 19.20734f;
            }
            if ((ArrowS31.Parent == null))
            {
                ArrowS31.Y = 22.22357f;
            }
            else
            {
                ArrowS31.RelativeY = 22.22357f;
            }
            if ((ArrowS31.Parent == null))
            {
                ArrowS31.RotationZ = 3.141593f;
            }
            else
            {
                ArrowS31.RelativeRotationZ = 3.141593f;
            }
            ArrowS31.DegreeToRad = 180f;
            ArrowS31.ProjectileTimer = 0.05f;
            ArrowS32.AddToManagers(mLayer);
            if ((ArrowS32.Parent == null))
            {
                ArrowS32.X = -18.1305f;
            }
            else
            {
                ArrowS32.RelativeX = -18.1305f;
            }
            if ((ArrowS32.Parent == null))
            {
                ArrowS32.Y = -3.646597f;
            }
            else
            {
                ArrowS32.RelativeY = -3.646597f;
            }
            if ((ArrowS32.Parent == null))
            {
                ArrowS32.RotationZ = 3.141593f;
            }
            else
            {
                ArrowS32.RelativeRotationZ = 3.141593f;
            }
            ArrowS32.DegreeToRad = 180f;
            ArrowS32.ProjectileTimer = 0.1f;
            ArrowS4.AddToManagers(mLayer);
            if ((ArrowS4.Parent == null))
            {
                ArrowS4.X = 5.352328f;
            }
            else
            {
                ArrowS4.RelativeX = 5.352328f;
            }
            if ((ArrowS4.Parent == null))
            {
                ArrowS4.Y = -7.41279f;
            }
            else
            {
                ArrowS4.RelativeY = -7.41279f;
            }
            if ((ArrowS4.Parent == null))
            {
                ArrowS4.RotationZ = -1.570796f;
            }
            else
            {
                ArrowS4.RelativeRotationZ = -1.570796f;
            }
            ArrowS4.FireRate = 0.2f;
            ArrowS4.DegreeToRad = -90f;
            ArrowS4.ProjectileTimer = 0.15f;
            // StoneTrap again receives Speed and RollLeft before its position and Activated false
            // after it.
            StoneTrap.AddToManagers(mLayer);
            StoneTrap.Speed = 5f;
            StoneTrap.RollLeft = true;
            if ((StoneTrap.Parent == null))
            {
                StoneTrap.X = 39.26403f;
            }
            else
            {
                StoneTrap.RelativeX = 39.26403f;
            }
            if ((StoneTrap.Parent == null))
            {
                StoneTrap.Y = 10.57448f;
            }
            else
            {
                StoneTrap.RelativeY = 10.57448f;
            }
            StoneTrap.Activated = false;
            DoorS31.AddToManagers(mLayer);
            if ((DoorS31.Parent == null))
            {
                DoorS31.X = 13.48877f;
            }
            else
            {
                DoorS31.RelativeX = 13.48877f;
            }
            if ((DoorS31.Parent == null))
            {
                DoorS31.Y = 20.55548f;
            }
            else
            {
                DoorS31.RelativeY = 20.55548f;
            }
            // Door states are reapplied as Large.
            DoorS31.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            DoorS32.AddToManagers(mLayer);
            if ((DoorS32.Parent == null))
            {
                DoorS32.X = -25.42602f;
            }
            else
            {
                DoorS32.RelativeX = -25.42602f;
            }
            if ((DoorS32.Parent == null))
            {
                DoorS32.Y = -6.826126f;
            }
            else
            {
                DoorS32.RelativeY = -6.826126f;
            }
            DoorS32.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            GateInstance.AddToManagers(mLayer);
            if ((GateInstance.Parent == null))
            {
                GateInstance.X = -39.74654f;
            }
            else
            {
                GateInstance.RelativeX = -39.74654f;
            }
            if ((GateInstance.Parent == null))
            {
                GateInstance.Y = -20.88636f;
            }
            else
            {
                GateInstance.RelativeY = -20.88636f;
            }
            // The gate's horizontal flip is reapplied after registration.
            GateInstance.FlipHorizontal = true;
            PortalInstance.AddToManagers(mLayer);
            if ((PortalInstance.Parent == null))
            {
                PortalInstance.X = 6.527673f;
            }
            else
            {
                PortalInstance.RelativeX = 6.527673f;
            }
            if ((PortalInstance.Parent == null))
            {
                PortalInstance.Y = 1.48491f;
            }
            else
            {
                PortalInstance.RelativeY = 1.48491f;
            }
            SpikeTrapInstance.AddToManagers(mLayer);
            if ((SpikeTrapInstance.Parent == null))
            {
                SpikeTrapInstance.X = -24.93381f;
            }
            else
            {
                SpikeTrapInstance.RelativeX = -24.93381f;
            }
            if ((SpikeTrapInstance.Parent == null))
            {
                SpikeTrapInstance.Y = -3.107796f;
            }
            else
            {
                SpikeTrapInstance.RelativeY = -3.107796f;
            }
            // Spike trap settings are repeated with recurring 17 and SpikeNatural true.
            SpikeTrapInstance.recurring = 17;
            SpikeTrapInstance.SpikeNatural = true;
            SpikeTrapInstance2.AddToManagers(mLayer);
            if ((SpikeTrapInstance2.Parent == null))
            {
                SpikeTrapInstance2.X = 9.104766f;
            }
            else
            {
                SpikeTrapInstance2.RelativeX = 9.104766f;
            }
            if ((SpikeTrapInstance2.Parent == null))
            {
                SpikeTrapInstance2.Y = 2.452583f;
            }
            else
            {
                SpikeTrapInstance2.RelativeY = 2.452583f;
            }
            SpikeTrapInstance2.recurring = 17;
            SpikeTrapInstance2.SpikeNatural = true;
            LoosePlatformInstance.AddToManagers(mLayer);
            if ((LoosePlatformInstance.Parent == null))
            {
                LoosePlatformInstance.X = 21.46667f;
            }
            else
            {
                LoosePlatformInstance.RelativeX = 21.46667f;
            }
            if ((LoosePlatformInstance.Parent == null))
            {
                LoosePlatformInstance.Y = 17.39882f;
            }
            else
            {
                LoosePlatformInstance.RelativeY = 17.39882f;
            }
            // Large platforms 1 to 6 receive DestroyedTime 2 again.
            LoosePlatformInstance.DestroyedTime = 2;
            LoosePlatformInstance.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance2.AddToManagers(mLayer);
            if ((LoosePlatformInstance2.Parent == null))
            {
                LoosePlatformInstance2.X = 24.10204f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = 24.10204f;
            }
            if ((LoosePlatformInstance2.Parent == null))
            {
                LoosePlatformInstance2.Y = 16.09711f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = 16.09711f;
            }
            LoosePlatformInstance2.DestroyedTime = 2;
            LoosePlatformInstance2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance3.AddToManagers(mLayer);
            if ((LoosePlatformInstance3.Parent == null))
            {
                LoosePlatformInstance3.X = 26.72524f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = 26.72524f;
            }
            if ((LoosePlatformInstance3.Parent == null))
            {
                LoosePlatformInstance3.Y = 14.77353f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = 14.77353f;
            }
            LoosePlatformInstance3.DestroyedTime = 2;
            LoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance4.AddToManagers(mLayer);
            if ((LoosePlatformInstance4.Parent == null))
            {
                LoosePlatformInstance4.X = 30.00318f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = 30.00318f;
            }
            if ((LoosePlatformInstance4.Parent == null))
            {
                LoosePlatformInstance4.Y = 13.45632f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = 13.45632f;
            }
            LoosePlatformInstance4.DestroyedTime = 2;
            LoosePlatformInstance4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance5.AddToManagers(mLayer);
            if ((LoosePlatformInstance5.Parent == null))
            {
                LoosePlatformInstance5.X = 33.30938f;
            }
            else
            {
                LoosePlatformInstance5.RelativeX = 33.30938f;
            }
            if ((LoosePlatformInstance5.Parent == null))
            {
                LoosePlatformInstance5.Y = 12.39825f;
            }
            else
            {
                LoosePlatformInstance5.RelativeY = 12.39825f;
            }
            LoosePlatformInstance5.DestroyedTime = 2;
            LoosePlatformInstance5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance6.AddToManagers(mLayer);
            if ((LoosePlatformInstance6.Parent == null))
            {
                LoosePlatformInstance6.X = 36.58405f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = 36.58405f;
            }
            if ((LoosePlatformInstance6.Parent == null))
            {
                LoosePlatformInstance6.Y = 12.39707f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = 12.39707f;
            }
            LoosePlatformInstance6.DestroyedTime = 2;
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance7.AddToManagers(mLayer);
            if ((LoosePlatformInstance7.Parent == null))
            {
                LoosePlatformInstance7.X = -13.51068f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = -13.51068f;
            }
            if ((LoosePlatformInstance7.Parent == null))
            {
                LoosePlatformInstance7.Y = 2.724255f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = 2.724255f;
            }
            // Large platforms 7 to 15 again receive only their PresentLarge state.
            LoosePlatformInstance7.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance8.AddToManagers(mLayer);
            if ((LoosePlatformInstance8.Parent == null))
            {
                LoosePlatformInstance8.X = -16.27889f;
            }
            else
            {
                LoosePlatformInstance8.RelativeX = -16.27889f;
            }
            if ((LoosePlatformInstance8.Parent == null))
            {
                LoosePlatformInstance8.Y = 1.406067f;
            }
            else
            {
                LoosePlatformInstance8.RelativeY = 1.406067f;
            }
            LoosePlatformInstance8.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance9.AddToManagers(mLayer);
            if ((LoosePlatformInstance9.Parent == null))
            {
                LoosePlatformInstance9.X = -8.325805f;
            }
            else
            {
                LoosePlatformInstance9.RelativeX = -8.325805f;
            }
            if ((LoosePlatformInstance9.Parent == null))
            {
                LoosePlatformInstance9.Y = 4.987144f;
            }
            else
            {
                LoosePlatformInstance9.RelativeY = 4.987144f;
            }
            LoosePlatformInstance9.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance10.AddToManagers(mLayer);
            if ((LoosePlatformInstance10.Parent == null))
            {
                LoosePlatformInstance10.X = -11.18188f;
            }
            else
            {
                LoosePlatformInstance10.RelativeX = -11.18188f;
            }
            if ((LoosePlatformInstance10.Parent == null))
            {
                LoosePlatformInstance10.Y = 3.844714f;
            }
            else
            {
                LoosePlatformInstance10.RelativeY = 3.844714f;
            }
            LoosePlatformInstance10.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance11.AddToManagers(mLayer);
            if ((LoosePlatformInstance11.Parent == null))
            {
                LoosePlatformInstance11.X = -9.252873f;
            }
            else
            {
                LoosePlatformInstance11.RelativeX = -9.252873f;
            }
            if ((LoosePlatformInstance11.Parent == null))
            {
                LoosePlatformInstance11.Y = -5.324128f;
            }
            else
            {
                LoosePlatformInstance11.RelativeY = -5.324128f;
            }
            LoosePlatformInstance11.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance12.AddToManagers(mLayer);
            if ((LoosePlatformInstance12.Parent == null))
            {
                LoosePlatformInstance12.X = -19.22219f;
            }
            else
            {
                LoosePlatformInstance12.RelativeX = -19.22219f;
            }
            if ((LoosePlatformInstance12.Parent == null))
            {
                LoosePlatformInstance12.Y = 0.2038416f;
            }
            else
            {
                LoosePlatformInstance12.RelativeY = 0.2038416f;
            }
            LoosePlatformInstance12.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance13.AddToManagers(mLayer);
            if ((LoosePlatformInstance13.Parent == null))
            {
                LoosePlatformInstance13.X = -14.22198f;
            }
            else
            {
                LoosePlatformInstance13.RelativeX = -14.22198f;
            }
            if ((LoosePlatformInstance13.Parent == null))
            {
                LoosePlatformInstance13.Y = -2.551309f;
            }
            else
            {
                LoosePlatformInstance13.RelativeY = -2.551309f;
            }
            LoosePlatformInstance13.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance14.AddToManagers(mLayer);
            if ((LoosePlatformInstance14.Parent == null))
            {
                LoosePlatformInstance14.X = -11.7119f;
            }
            else
            {
                LoosePlatformInstance14.RelativeX = -11.7119f;
            }
            if ((LoosePlatformInstance14.Parent == null))
            {
                LoosePlatformInstance14.Y = -3.909754f;
            }
            else
            {
                LoosePlatformInstance14.RelativeY = -3.909754f;
            }
            LoosePlatformInstance14.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance15.AddToManagers(mLayer);
            if ((LoosePlatformInstance15.Parent == null))
            {
                LoosePlatformInstance15.X = -16.68322f;
            }
            else
            {
                LoosePlatformInstance15.RelativeX = -16.68322f;
            }
            if ((LoosePlatformInstance15.Parent == null))
            {
                LoosePlatformInstance15.Y = -1.07981f;
            }
            else
            {
                LoosePlatformInstance15.RelativeY = -1.07981f;
            }
            LoosePlatformInstance15.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            SmallLoosePlatformInstance.AddToManagers(mLayer);
            if ((SmallLoosePlatformInstance.Parent == null))
            {
                SmallLoosePlatformInstance.X = 12.56839f;
            }
            else
            {
                SmallLoosePlatformInstance.RelativeX = 12.56839f;
            }
            if ((SmallLoosePlatformInstance.Parent == null))
            {
                SmallLoosePlatformInstance.Y = 5.444963f;
            }
            else
            {
                SmallLoosePlatformInstance.RelativeY = 5.444963f;
            }
            // SmallLoosePlatformInstance again gets DestroyedTime 0 while the other small
            // platforms get 2.
            SmallLoosePlatformInstance.DestroyedTime = 0;
            SmallLoosePlatformInstance.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            SmallLoosePlatformInstance2.AddToManagers(mLayer);
            if ((SmallLoosePlatformInstance2.Parent == null))
            {
                SmallLoosePlatformInstance2.X = 21.13777f;
            }
            else
            {
                SmallLoosePlatformInstance2.RelativeX = 21.13777f;
            }
            if ((SmallLoosePlatformInstance2.Parent == null))
            {
                SmallLoosePlatformInstance2.Y = 6.836814f;
            }
            else
            {
                SmallLoosePlatformInstance2.RelativeY = 6.836814f;
            }
            SmallLoosePlatformInstance2.DestroyedTime = 2;
            SmallLoosePlatformInstance2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            SmallLoosePlatformInstance3.AddToManagers(mLayer);
            if ((SmallLoosePlatformInstance3.Parent == null))
            {
                SmallLoosePlatformInstance3.X = 22.43927f;
            }
            else
            {
                SmallLoosePlatformInstance3.RelativeX = 22.43927f;
            }
            if ((SmallLoosePlatformInstance3.Parent == null))
            {
                SmallLoosePlatformInstance3.Y = 8.17023f;
            }
            else
            {
                SmallLoosePlatformInstance3.RelativeY = 8.17023f;
            }
            SmallLoosePlatformInstance3.DestroyedTime = 2;
            SmallLoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            SmallLoosePlatformInstance4.AddToManagers(mLayer);
            if ((SmallLoosePlatformInstance4.Parent == null))
            {
                SmallLoosePlatformInstance4.X = 23.75277f;
            }
            else
            {
                SmallLoosePlatformInstance4.RelativeX = 23.75277f;
            }
            if ((SmallLoosePlatformInstance4.Parent == null))
            {
                SmallLoosePlatformInstance4.Y = 9.473906f;
            }
            else
            {
                SmallLoosePlatformInstance4.RelativeY = 9.473906f;
            }
            SmallLoosePlatformInstance4.DestroyedTime = 2;
            SmallLoosePlatformInstance4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            SmallLoosePlatformInstance5.AddToManagers(mLayer);
            if ((SmallLoosePlatformInstance5.Parent == null))
            {
                SmallLoosePlatformInstance5.X = 25.07194f;
            }
            else
            {
                SmallLoosePlatformInstance5.RelativeX = 25.07194f;
            }
            if ((SmallLoosePlatformInstance5.Parent == null))
            {
                SmallLoosePlatformInstance5.Y = 10.78932f;
            }
            else
            {
                SmallLoosePlatformInstance5.RelativeY = 10.78932f;
            }
            SmallLoosePlatformInstance5.DestroyedTime = 2;
            SmallLoosePlatformInstance5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentSmall;
            // Skeletons are registered and positioned with no other settings.
            SkeletonInstance.AddToManagers(mLayer);
            if ((SkeletonInstance.Parent == null))
            {
                SkeletonInstance.X = -4.363013f;
            }
            else
            {
                SkeletonInstance.RelativeX = -4.363013f;
            }
            if ((SkeletonInstance.Parent == null))
            {
                SkeletonInstance.Y = -6.331951f;
            }
            else
            {
                SkeletonInstance.RelativeY = -6.331951f;
            }
            SkeletonInstance2.AddToManagers(mLayer);
            if ((SkeletonInstance2.Parent == null))
            {
                SkeletonInstance2.X = 13.28587f;
            }
            else
            {
                SkeletonInstance2.RelativeX = 13.28587f;
            }
            if ((SkeletonInstance2.Parent == null))
            {
                SkeletonInstance2.Y = -6.2658f;
            }
            else
            {
                SkeletonInstance2.RelativeY = -6.2658f;
            }
            SkeletonInstance3.AddToManagers(mLayer);
            if ((SkeletonInstance3.Parent == null))
            {
                SkeletonInstance3.X = 1.217149f;
            }
            else
            {
                SkeletonInstance3.RelativeX = 1.217149f;
            }
            if ((SkeletonInstance3.Parent == null))
            {
                SkeletonInstance3.Y = 6.645891f;
            }
            else
            {
                SkeletonInstance3.RelativeY = 6.645891f;
            }
            CheckpointInstance.AddToManagers(mLayer);
            if ((CheckpointInstance.Parent == null))
            {
                CheckpointInstance.X = 2.65433f;
            }
            else
            {
                CheckpointInstance.RelativeX = 2.65433f;
            }
            if ((CheckpointInstance.Parent == null))
            {
                CheckpointInstance.Y = -13.45492f;
            }
            else
            {
                CheckpointInstance.RelativeY = -13.45492f;
            }
            // CheckpointInstance5 is registered second among the checkpoints, the same position it
            // has in the other methods.
            CheckpointInstance5.AddToManagers(mLayer);
            if ((CheckpointInstance5.Parent == null))
            {
                CheckpointInstance5.X = 40.03069f;
            }
            else
            {
                CheckpointInstance5.RelativeX = 40.03069f;
            }
            if ((CheckpointInstance5.Parent == null))
            {
                CheckpointInstance5.Y = 10.56493f;
            }
            else
            {
                CheckpointInstance5.RelativeY = 10.56493f;
            }
            CheckpointInstance2.AddToManagers(mLayer);
            if ((CheckpointInstance2.Parent == null))
            {
                CheckpointInstance2.X = -27.64134f;
            }
            else
            {
                CheckpointInstance2.RelativeX = -27.64134f;
            }
            if ((CheckpointInstance2.Parent == null))
            {
                CheckpointInstance2.Y = -7.668187f;
            }
            else
            {
                CheckpointInstance2.RelativeY = -7.668187f;
            }
            CheckpointInstance3.AddToManagers(mLayer);
            if ((CheckpointInstance3.Parent == null))
            {
                CheckpointInstance3.X = -22.18372f;
            }
            else
            {
                CheckpointInstance3.RelativeX = -22.18372f;
            }
            if ((CheckpointInstance3.Parent == null))
            {
                CheckpointInstance3.Y = 1.296607f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 1.296607f;
            }
            CheckpointInstance4.AddToManagers(mLayer);
            if ((CheckpointInstance4.Parent == null))
            {
                CheckpointInstance4.X = 26.74096f;
            }
            else
            {
                CheckpointInstance4.RelativeX = 26.74096f;
            }
            if ((CheckpointInstance4.Parent == null))
            {
                CheckpointInstance4.Y = 6.630914f;
            }
            else
            {
                CheckpointInstance4.RelativeY = 6.630914f;
            }
            // Only CheckpointInstance4 gets a DestroyedTime, as in PostInitialize.
            CheckpointInstance4.DestroyedTime = 1;
            // DirectionChangeInstance is added to mLayer like the rest, although it is in no
            // LevelObjects list.
            DirectionChangeInstance.AddToManagers(mLayer);
            if ((DirectionChangeInstance.Parent == null))
            {
                DirectionChangeInstance.X = 20.6735f;
            }
            else
            {
                DirectionChangeInstance.RelativeX = 20.6735f;
            }
            if ((DirectionChangeInstance.Parent == null))
            {
                DirectionChangeInstance.Y = 4.730844f;
            }
            else
            {
                DirectionChangeInstance.RelativeY = 4.730844f;
            }
            // The same StartTime value as PostInitialize.
            StartTime = 1;
        }
        /// <summary>
        /// After the base conversion, DirectionChangeInstance is converted on its own; no other
        /// entity is converted in this method.
        /// </summary>
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            DirectionChangeInstance.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Loads this level's four content files from contentManagerName, after LevelBase's static
        /// content and before DirectionChange's and the custom hook's. The results go into static
        /// fields, so every Level5 instance reads the same objects until Destroy clears them.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // Rejects null and "" alike with ArgumentException before anything is loaded. A
            // whitespace-only name passes this test.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            // LevelBase's content is loaded first, so an exception there leaves the four statics
            // as they were.
            LevelBase.LoadStaticContent(contentManagerName);
            #region Past
            // IsLoaded is queried first. Past then holds whatever Load returns for this path and
            // content manager.
            bool PastExisted = FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level5/past.scnx", contentManagerName);
            Past = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level5/past.scnx", contentManagerName);
            #endregion
            #region Present
            bool PresentExisted = FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level5/present.scnx", contentManagerName);
            // The present scene comes from its own .scnx file under the same level folder as the
            // past scene.
            Present = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level5/present.scnx", contentManagerName);
            #endregion
            #region PastCollision
            bool PastCollisionExisted = FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level5/pastcollision.shcx", contentManagerName);
            // Collision for the past is loaded as a ShapeCollection from a .shcx file rather than
            // as a Scene.
            PastCollision = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level5/pastcollision.shcx", contentManagerName);
            #endregion
            #region PresentCollision
            bool PresentCollisionExisted = FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level5/presentcollision.shcx", contentManagerName);
            // The last of the four files. After this line all four statics are non-null, unless
            // Load itself returned null.
            PresentCollision = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level5/presentcollision.shcx", contentManagerName);
            #endregion
            // DirectionChange is the only entity type whose static content this method loads.
            EvnoTor.Entities.Activators.DirectionChange.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Marked Obsolete; callers are pointed to GetFile, which maps the same four names to the
        /// same objects.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static new object GetStaticMember(string memberName)
        {
            // Names are matched exactly and case-sensitively. An unknown name, a differently cased
            // one or null falls through to return null, as does a known name whose static Destroy
            // has cleared.
            switch (memberName)
            {
                case "Past":
                    return Past;
                case "Present":
                    return Present;
                case "PastCollision":
                    return PastCollision;
                case "PresentCollision":
                    return PresentCollision;
            }
            return null;
        }
        /// <summary>
        /// Declared with new, so it hides LevelBase's member of the same name, and a call through
        /// LevelBase does not reach this mapping. It returns null for these names before
        /// LoadStaticContent or after an unloading Destroy.
        /// </summary>
        public static new object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "Past":
                    return Past;
                case "Present":
                    return Present;
                case "PastCollision":
                    return PastCollision;
                case "PresentCollision":
                    return PresentCollision;
            }
            return null;
        }
        /// <summary>
        /// Private instance lookup over the same four cases. It reads the statics, so every Level5
        /// instance returns the same objects.
        /// </summary>
        object GetMember(string memberName)
        {
            switch (memberName)
            {
                case "Past":
                    return Past;
                case "Present":
                    return Present;
                case "PastCollision":
                    return PastCollision;
                case "PresentCollision":
                    return PresentCollision;
            }
            return null;
        }
    }
}
