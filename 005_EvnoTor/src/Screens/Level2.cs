/*
 * Builds and runs one level screen that has two layouts of the same space, a past and a present,
 * each with its own scene and collision shapes. LoadStaticContent fills four static fields from
 * content files, and Initialize copies them into the LevelBase layout and collision properties,
 * then creates the traps, gate, portal, skull, checkpoints, bats and messages. PostInitialize and
 * AddToManagersBottomUp both place and configure those objects with the same values, and each
 * frame Activity updates the bats and the two messages. Destroy either unloads the static content
 * and clears the fields, or keeps it loaded, depending on the content manager.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Math.Collision;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Paths;
using FlatRedBall.Math.Splines;
using FlatRedBall.Math.Statistics;
using Microsoft.Xna.Framework;
using EvnoTor.Entities;
using EvnoTor.Factories;
using EvnoTor.Entities.Activators.Traps;
using EvnoTor.Entities.Activators.StateChanger;
using EvnoTor.Entities.Extra;
using EvnoTor.Entities.Activators;
namespace EvnoTor.Screens
{
    /// <summary>
    /// Level screen whose scene and collision data live in static fields, so they can outlast one
    /// instance. The next screen is Level3, and the level starts with the past layout showing and
    /// the present one hidden.
    /// </summary>
    public class Level2 : LevelBase
    {
        // This is made static so that static lazy-loaded content can access it.
        protected static ShapeCollection CollisionPast;
        // This is made static so that static lazy-loaded content can access it.
        protected static ShapeCollection CollisionPresent;
        // This is made static so that static lazy-loaded content can access it.
        protected static FlatRedBall.Scene Past;
        // This is made static so that static lazy-loaded content can access it.
        protected static FlatRedBall.Scene Present;
        /// <summary>
        /// Entities owned by this screen, each created in Initialize under its own field name. Only
        /// BatsInstance, MessagePast and MessageCheckpoint get Activity, ConvertToManuallyUpdated
        /// and Destroy calls from this class; the rest are added to LevelObjects in PostInitialize
        /// and are not called directly anywhere else in this class.
        /// </summary>
        EvnoTor.Entities.Activators.StateChanger.Portal SkullPortal;
        EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeBottom;
        EvnoTor.Entities.Activators.StateChanger.Gate GateInstance;
        EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance2;
        EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance6;
        EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance5;
        EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance4;
        EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance3;
        EvnoTor.Entities.Activators.StateChanger.Skull SkullInstance;
        EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance;
        EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance2;
        EvnoTor.Entities.Extra.Bats BatsInstance;
        EvnoTor.Entities.Activators.StateChanger.Message MessagePast;
        EvnoTor.Entities.Activators.StateChanger.Message MessageCheckpoint;
        /// <summary>
        /// Hook for per-level setup, run from AddToManagers after base.AddToManagers has returned.
        /// It is empty here.
        /// </summary>
        private void CustomInitialize()
        {
        }
        /// <summary>
        /// Hook for per-frame logic. Activity calls it only while IsActivityFinished is false,
        /// after the base activity and before the layouts are managed.
        /// </summary>
        private void CustomActivity(bool firstTimeCalled)
        {
        }
        /// <summary>
        /// Hook for per-level teardown. Destroy calls it last, after base.Destroy has run, so the
        /// static content may already be null by then.
        /// </summary>
        private void CustomDestroy()
        {
        }
        /// <summary>
        /// Hook for extra content loading, called at the end of LoadStaticContent with the same
        /// content manager name. Being static, it can reach the static fields but none of the
        /// entity fields.
        /// </summary>
        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
        /// <summary>
        /// Does no setup. All construction work waits for Initialize, so a new Level2 has null
        /// entity fields until then.
        /// </summary>
        public Level2()
        {
        }
        /// <summary>
        /// Loads content, builds every entity and sets the next screen before handing over to the
        /// base class. This step must come before PostInitialize and AddToManagersBottomUp, which
        /// dereference every entity field with no null checks.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            // Must run first, because the four static fields are null until it loads them, or
            // cleared after a Destroy that unloaded the content, and the next four lines copy them
            // into the LevelBase properties.
            LoadStaticContent(ContentManagerName);
            LevelPresentCollision = CollisionPresent;
            PresentLayout = Present;
            PastLayout = Past;
            LevelPastCollision = CollisionPast;
            // Each entity gets the screen's content manager name and false as its second
            // constructor argument. Name is set to match the field name, so each object can be
            // told apart by name at runtime.
            SkullPortal = new EvnoTor.Entities.Activators.StateChanger.Portal(ContentManagerName, false);
            SkullPortal.Name = "SkullPortal";
            SpikeBottom = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeBottom.Name = "SpikeBottom";
            GateInstance = new EvnoTor.Entities.Activators.StateChanger.Gate(ContentManagerName, false);
            GateInstance.Name = "GateInstance";
            ArrowTrapInstance2 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance2.Name = "ArrowTrapInstance2";
            ArrowTrapInstance6 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance6.Name = "ArrowTrapInstance6";
            ArrowTrapInstance5 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance5.Name = "ArrowTrapInstance5";
            ArrowTrapInstance4 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance4.Name = "ArrowTrapInstance4";
            ArrowTrapInstance3 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance3.Name = "ArrowTrapInstance3";
            SkullInstance = new EvnoTor.Entities.Activators.StateChanger.Skull(ContentManagerName, false);
            SkullInstance.Name = "SkullInstance";
            CheckpointInstance = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance.Name = "CheckpointInstance";
            CheckpointInstance2 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance2.Name = "CheckpointInstance2";
            BatsInstance = new EvnoTor.Entities.Extra.Bats(ContentManagerName, false);
            BatsInstance.Name = "BatsInstance";
            MessagePast = new EvnoTor.Entities.Activators.StateChanger.Message(ContentManagerName, false);
            MessagePast.Name = "MessagePast";
            MessageCheckpoint = new EvnoTor.Entities.Activators.StateChanger.Message(ContentManagerName, false);
            MessageCheckpoint.Name = "MessageCheckpoint";
            
            
            // The full type name of Level3, something like EvnoTor.Screens.Level3, is stored as a
            // string rather than as a type, and it is set before base.Initialize runs.
            NextScreen = typeof(Level3).FullName;
            // Called last, so the base class sees the layouts, collision shapes and NextScreen
            // already filled in.
            base.Initialize(addToManagers);
        }
        /// <summary>
        /// Adds the base screen objects first and only then runs CustomInitialize, so any custom
        /// setup finds them already registered.
        /// </summary>
        public override void AddToManagers ()
        {
            base.AddToManagers();
            CustomInitialize();
        }
        /// <summary>
        /// Per-frame update. The three entities below advance only while the screen is not paused,
        /// but both layouts are managed on every call, paused or finished or not.
        /// </summary>
        public override void Activity (bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                // Only these three entities are stepped here. The traps, gate, portal, skull and
                // checkpoints get no Activity call from this method.
                BatsInstance.Activity();
                MessagePast.Activity();
                MessageCheckpoint.Activity();
            }
            base.Activity(firstTimeCalled);
            // IsActivityFinished is checked after base.Activity, so a base update that finishes
            // the screen this frame already stops CustomActivity from running.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            // ManageAll runs on both layouts every frame, including the hidden one. In the
            // starting state that is PresentLayout, which PostInitialize sets invisible.
            PresentLayout.ManageAll();
            PastLayout.ManageAll();
        }
        /// <summary>
        /// Tears the screen down in a fixed order: first the projectile factory, then the four
        /// static content objects, then the three entities that get per-frame updates, then the
        /// base class and the custom hook.
        /// </summary>
        public override void Destroy()
        {
            // Projectiles come from a shared factory, so they are cleared here before any scene or
            // collision content is released.
            EvnoTor.Factories.ProjectileFactory.Destroy();
			
			// Every static content object goes through the same two-part rule. If the screen
			// unloads its content manager and that manager is not the one named "Global", the
			// object is removed from the managers and its static field is set to null, so the next
			// LoadStaticContent loads it fresh. Otherwise it is removed without that flag and made
			// one-way, and the field keeps the loaded object for reuse.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                // Inside this branch ContentManagerName != "Global" is already known to be true,
                // so this call always passes true.
                CollisionPast.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                // Reached when content stays loaded, either because
                // UnloadsContentManagerWhenDestroyed is false or because the manager is "Global".
                // The false argument is passed in both cases.
                CollisionPast.RemoveFromManagers(false);
            }
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                CollisionPast = null;
            }
            else
            {
                // MakeOneWay is applied only to content that stays in the static field, and it is
                // done after the object has been removed from the managers.
                CollisionPast.MakeOneWay();
            }
			// Same remove-then-clear-or-keep rule as CollisionPast, applied to the present-time
			// collision shapes.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                CollisionPresent.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                CollisionPresent.RemoveFromManagers(false);
            }
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                CollisionPresent = null;
            }
            else
            {
                CollisionPresent.MakeOneWay();
            }
			// Same rule for the past scene. Setting Past to null here leaves PastLayout, which was
			// assigned from it in Initialize, still pointing at the old scene.
			if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Past.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                Past.RemoveFromManagers(false);
            }
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Past = null;
            }
            else
            {
                Past.MakeOneWay();
            }
			// Same rule for the present scene, the last of the four static content objects.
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
            // Only these three entities are destroyed and detached here, each after a null check.
            // Destroy runs before Detach for each of them.
            if (BatsInstance != null)
            {
                BatsInstance.Destroy();
                BatsInstance.Detach();
            }
            if (MessagePast != null)
            {
                MessagePast.Destroy();
                MessagePast.Detach();
            }
            if (MessageCheckpoint != null)
            {
                MessageCheckpoint.Destroy();
                MessageCheckpoint.Detach();
            }
            // base.Destroy runs before CustomDestroy, so the custom hook sees a screen the base
            // class has already torn down.
            base.Destroy();
            CustomDestroy();
        }
        /// <summary>
        /// Sets up the start state for every object: position, rotation, flags, timers and layout
        /// visibility. AddToManagersBottomUp repeats the same values after adding each object to
        /// the managers.
        /// </summary>
        public override void PostInitialize ()
        {
            // The old flag value is saved so it can be put back on the last line. While the flag
            // is true, making a shape visible does not add it to the ShapeManager on its own, so
            // the visibility changes below cannot register shapes before AddToManagersBottomUp
            // does.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            // Every placement in this class follows this pattern. An object with no parent gets
            // absolute X and Y; an attached object gets RelativeX and RelativeY, so the same
            // numbers become an offset from its parent.
            if (HeroInstance.Parent == null)
            {
                HeroInstance.X = -8.486292f;
                HeroInstance.Y = -5.521653f;
            }
            else
            {
                HeroInstance.RelativeX = -8.486292f;
                HeroInstance.RelativeY = -5.521653f;
            }
            // The hero starts this level with HasHat set to false.
            HeroInstance.HasHat = false;
            // Each object is added to LevelObjects before it is configured. The three entities
            // with their own per-frame calls are not added to this list.
            LevelObjects.Add(SkullPortal);
            if (SkullPortal.Parent == null)
            {
                SkullPortal.X = -5.116319f;
                SkullPortal.Y = 2.947166f;
            }
            else
            {
                SkullPortal.RelativeX = -5.116319f;
                SkullPortal.RelativeY = 2.947166f;
            }
            // The portal starts with Activated set to false.
            SkullPortal.Activated = false;
            LevelObjects.Add(SpikeBottom);
            if (SpikeBottom.Parent == null)
            {
                SpikeBottom.X = -4;
                SpikeBottom.Y = -6.876553f;
            }
            else
            {
                SpikeBottom.RelativeX = -4;
                SpikeBottom.RelativeY = -6.876553f;
            }
            // SpikeBottom gets recurring set to 50 and SpikeNatural set to true. These values are
            // passed to the trap as they are.
            SpikeBottom.recurring = 50;
            SpikeBottom.SpikeNatural = true;
            LevelObjects.Add(GateInstance);
            if (GateInstance.Parent == null)
            {
                GateInstance.X = -8.84376f;
                GateInstance.Y = 8.51719f;
            }
            else
            {
                GateInstance.RelativeX = -8.84376f;
                GateInstance.RelativeY = 8.51719f;
            }
            // The gate is mirrored with FlipHorizontal set to true.
            GateInstance.FlipHorizontal = true;
            // The five arrow traps all sit at a Y of about 10, spread from an X of about -6.2 to
            // about 15.4. Each one gets DestroyedTime 1, a rotation and a DegreeToRad value of
            // 180.
            LevelObjects.Add(ArrowTrapInstance2);
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -6.204837f;
                ArrowTrapInstance2.Y = 9.999518f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -6.204837f;
                ArrowTrapInstance2.RelativeY = 9.999518f;
            }
            ArrowTrapInstance2.DestroyedTime = 1;
            // 3.141593 radians is a half turn, 180 degrees, so each arrow trap is rotated upside
            // down. Like position, the rotation is absolute without a parent and relative with
            // one.
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance2.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance2.DegreeToRad = 180f;
            // ProjectileTimer falls by 0.6 from one trap to the next, from left to right: 2.4 at
            // x≈-6.2, 1.8 at x≈-0.28, 1.2 at x≈4.47 and 0.6 at x≈11.49.
            ArrowTrapInstance2.ProjectileTimer = 2.4f;
            LevelObjects.Add(ArrowTrapInstance6);
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.X = -0.2841813f;
                ArrowTrapInstance6.Y = 10.00152f;
            }
            else
            {
                ArrowTrapInstance6.RelativeX = -0.2841813f;
                ArrowTrapInstance6.RelativeY = 10.00152f;
            }
            ArrowTrapInstance6.DestroyedTime = 1;
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance6.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance6.DegreeToRad = 180f;
            ArrowTrapInstance6.ProjectileTimer = 1.8f;
            LevelObjects.Add(ArrowTrapInstance5);
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.X = 4.467662f;
                ArrowTrapInstance5.Y = 10.00403f;
            }
            else
            {
                ArrowTrapInstance5.RelativeX = 4.467662f;
                ArrowTrapInstance5.RelativeY = 10.00403f;
            }
            ArrowTrapInstance5.DestroyedTime = 1;
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance5.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance5.DegreeToRad = 180f;
            ArrowTrapInstance5.ProjectileTimer = 1.2f;
            LevelObjects.Add(ArrowTrapInstance4);
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.X = 11.4875f;
                ArrowTrapInstance4.Y = 10.0027f;
            }
            else
            {
                ArrowTrapInstance4.RelativeX = 11.4875f;
                ArrowTrapInstance4.RelativeY = 10.0027f;
            }
            ArrowTrapInstance4.DestroyedTime = 1;
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance4.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance4.DegreeToRad = 180f;
            ArrowTrapInstance4.ProjectileTimer = 0.6f;
            LevelObjects.Add(ArrowTrapInstance3);
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = 15.40953f;
                ArrowTrapInstance3.Y = 10.00828f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = 15.40953f;
                ArrowTrapInstance3.RelativeY = 10.00828f;
            }
            ArrowTrapInstance3.DestroyedTime = 1;
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance3.RelativeRotationZ = 3.141593f;
            }
            // ArrowTrapInstance3, the rightmost trap, gets no ProjectileTimer here, so it keeps
            // whatever value its own class gives it.
            ArrowTrapInstance3.DegreeToRad = 180f;
            LevelObjects.Add(SkullInstance);
            if (SkullInstance.Parent == null)
            {
                SkullInstance.X = -7.700871f;
                SkullInstance.Y = 0.6049368f;
            }
            else
            {
                SkullInstance.RelativeX = -7.700871f;
                SkullInstance.RelativeY = 0.6049368f;
            }
            // The two checkpoints are placed but get no other settings, so they keep their class
            // defaults.
            LevelObjects.Add(CheckpointInstance);
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = 16.81616f;
                CheckpointInstance.Y = 8.037697f;
            }
            else
            {
                CheckpointInstance.RelativeX = 16.81616f;
                CheckpointInstance.RelativeY = 8.037697f;
            }
            LevelObjects.Add(CheckpointInstance2);
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = 10.64414f;
                CheckpointInstance2.Y = 1.199142f;
            }
            else
            {
                CheckpointInstance2.RelativeX = 10.64414f;
                CheckpointInstance2.RelativeY = 1.199142f;
            }
            // The level starts with the present layout hidden and the past layout shown, and the
            // past collision shapes are hidden as well. These visibility changes happen while
            // ShapeManager suppression is still on.
            PresentLayout.Visible = false;
            PastLayout.Visible = true;
            LevelPastCollision.Visible = false;
            // The bats, unlike the objects above, are not added to LevelObjects. They are placed
            // and given a NumberOfBats of 5.
            if (BatsInstance.Parent == null)
            {
                BatsInstance.X = 0.04305686f;
                BatsInstance.Y = -3.229362f;
            }
            else
            {
                BatsInstance.RelativeX = 0.04305686f;
                BatsInstance.RelativeY = -3.229362f;
            }
            BatsInstance.NumberOfBats = 5;
            if (MessagePast.Parent == null)
            {
                MessagePast.X = -5.163985f;
                MessagePast.Y = 1.816958f;
            }
            else
            {
                MessagePast.RelativeX = -5.163985f;
                MessagePast.RelativeY = 1.816958f;
            }
            MessagePast.DestroyedTime = 1;
            // MessageID picks which message each message object shows: "FirstPast" for the one
            // near the portal and "CheckpointTut" for the one near CheckpointInstance2.
            MessagePast.MessageID = "FirstPast";
            if (MessageCheckpoint.Parent == null)
            {
                MessageCheckpoint.X = 8.702267f;
                MessageCheckpoint.Y = 1.848835f;
            }
            else
            {
                MessageCheckpoint.RelativeX = 8.702267f;
                MessageCheckpoint.RelativeY = 1.848835f;
            }
            MessageCheckpoint.DestroyedTime = 1;
            MessageCheckpoint.MessageID = "CheckpointTut";
            // StartTime is set to 1 in both PostInitialize and AddToManagersBottomUp.
            StartTime = 1;
            // Puts back the saved flag value, so the suppression affects only this setup and not
            // later code.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        /// <summary>
        /// Adds the static content and every entity to mLayer, then sets on each the same values
        /// PostInitialize set. Setting them again after each AddToManagers makes the added objects
        /// end up in the intended start state even if adding them changed any of those values.
        /// </summary>
        public override void AddToManagersBottomUp ()
        {
            base.AddToManagersBottomUp();
            // The four content objects go onto mLayer before any entity, and only after
            // base.AddToManagersBottomUp has run. This relies on Initialize having loaded them.
            CollisionPast.AddToManagers(mLayer);
            CollisionPresent.AddToManagers(mLayer);
            Past.AddToManagers(mLayer);
            Present.AddToManagers(mLayer);
            // The hero is not added to the managers in this method; only its start position and
            // HasHat flag are set again here.
            if (HeroInstance.Parent == null)
            {
                HeroInstance.X = -8.486292f;
                HeroInstance.Y = -5.521653f;
            }
            else
            {
                HeroInstance.RelativeX = -8.486292f;
                HeroInstance.RelativeY = -5.521653f;
            }
            HeroInstance.HasHat = false;
            // Each entity is added to mLayer first and configured right after that. The placement
            // uses the same parent check and the same numbers as in PostInitialize.
            SkullPortal.AddToManagers(mLayer);
            if (SkullPortal.Parent == null)
            {
                SkullPortal.X = -5.116319f;
                SkullPortal.Y = 2.947166f;
            }
            else
            {
                SkullPortal.RelativeX = -5.116319f;
                SkullPortal.RelativeY = 2.947166f;
            }
            SkullPortal.Activated = false;
            SpikeBottom.AddToManagers(mLayer);
            if (SpikeBottom.Parent == null)
            {
                SpikeBottom.X = -4;
                SpikeBottom.Y = -6.876553f;
            }
            else
            {
                SpikeBottom.RelativeX = -4;
                SpikeBottom.RelativeY = -6.876553f;
            }
            SpikeBottom.recurring = 50;
            SpikeBottom.SpikeNatural = true;
            GateInstance.AddToManagers(mLayer);
            if (GateInstance.Parent == null)
            {
                GateInstance.X = -8.84376f;
                GateInstance.Y = 8.51719f;
            }
            else
            {
                GateInstance.RelativeX = -8.84376f;
                GateInstance.RelativeY = 8.51719f;
            }
            GateInstance.FlipHorizontal = true;
            ArrowTrapInstance2.AddToManagers(mLayer);
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -6.204837f;
                ArrowTrapInstance2.Y = 9.999518f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -6.204837f;
                ArrowTrapInstance2.RelativeY = 9.999518f;
            }
            ArrowTrapInstance2.DestroyedTime = 1;
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance2.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance2.DegreeToRad = 180f;
            ArrowTrapInstance2.ProjectileTimer = 2.4f;
            ArrowTrapInstance6.AddToManagers(mLayer);
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.X = -0.2841813f;
                ArrowTrapInstance6.Y = 10.00152f;
            }
            else
            {
                ArrowTrapInstance6.RelativeX = -0.2841813f;
                ArrowTrapInstance6.RelativeY = 10.00152f;
            }
            ArrowTrapInstance6.DestroyedTime = 1;
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance6.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance6.DegreeToRad = 180f;
            ArrowTrapInstance6.ProjectileTimer = 1.8f;
            ArrowTrapInstance5.AddToManagers(mLayer);
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.X = 4.467662f;
                ArrowTrapInstance5.Y = 10.00403f;
            }
            else
            {
                ArrowTrapInstance5.RelativeX = 4.467662f;
                ArrowTrapInstance5.RelativeY = 10.00403f;
            }
            ArrowTrapInstance5.DestroyedTime = 1;
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance5.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance5.DegreeToRad = 180f;
            ArrowTrapInstance5.ProjectileTimer = 1.2f;
            ArrowTrapInstance4.AddToManagers(mLayer);
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.X = 11.4875f;
                ArrowTrapInstance4.Y = 10.0027f;
            }
            else
            {
                ArrowTrapInstance4.RelativeX = 11.4875f;
                ArrowTrapInstance4.RelativeY = 10.0027f;
            }
            ArrowTrapInstance4.DestroyedTime = 1;
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance4.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance4.DegreeToRad = 180f;
            ArrowTrapInstance4.ProjectileTimer = 0.6f;
            ArrowTrapInstance3.AddToManagers(mLayer);
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = 15.40953f;
                ArrowTrapInstance3.Y = 10.00828f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = 15.40953f;
                ArrowTrapInstance3.RelativeY = 10.00828f;
            }
            ArrowTrapInstance3.DestroyedTime = 1;
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance3.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance3.DegreeToRad = 180f;
            SkullInstance.AddToManagers(mLayer);
            if (SkullInstance.Parent == null)
            {
                SkullInstance.X = -7.700871f;
                SkullInstance.Y = 0.6049368f;
            }
            else
            {
                SkullInstance.RelativeX = -7.700871f;
                SkullInstance.RelativeY = 0.6049368f;
            }
            CheckpointInstance.AddToManagers(mLayer);
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = 16.81616f;
                CheckpointInstance.Y = 8.037697f;
            }
            else
            {
                CheckpointInstance.RelativeX = 16.81616f;
                CheckpointInstance.RelativeY = 8.037697f;
            }
            CheckpointInstance2.AddToManagers(mLayer);
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = 10.64414f;
                CheckpointInstance2.Y = 1.199142f;
            }
            else
            {
                CheckpointInstance2.RelativeX = 10.64414f;
                CheckpointInstance2.RelativeY = 1.199142f;
            }
            // The same starting visibility is applied again, but here ShapeManager suppression is
            // not turned on, so making a shape visible behaves as the ShapeManager normally
            // handles it.
            PresentLayout.Visible = false;
            PastLayout.Visible = true;
            LevelPastCollision.Visible = false;
            BatsInstance.AddToManagers(mLayer);
            if (BatsInstance.Parent == null)
            {
                BatsInstance.X = 0.04305686f;
                BatsInstance.Y = -3.229362f;
            }
            else
            {
                BatsInstance.RelativeX = 0.04305686f;
                BatsInstance.RelativeY = -3.229362f;
            }
            BatsInstance.NumberOfBats = 5;
            MessagePast.AddToManagers(mLayer);
            if (MessagePast.Parent == null)
            {
                MessagePast.X = -5.163985f;
                MessagePast.Y = 1.816958f;
            }
            else
            {
                MessagePast.RelativeX = -5.163985f;
                MessagePast.RelativeY = 1.816958f;
            }
            MessagePast.DestroyedTime = 1;
            MessagePast.MessageID = "FirstPast";
            MessageCheckpoint.AddToManagers(mLayer);
            if (MessageCheckpoint.Parent == null)
            {
                MessageCheckpoint.X = 8.702267f;
                MessageCheckpoint.Y = 1.848835f;
            }
            else
            {
                MessageCheckpoint.RelativeX = 8.702267f;
                MessageCheckpoint.RelativeY = 1.848835f;
            }
            MessageCheckpoint.DestroyedTime = 1;
            MessageCheckpoint.MessageID = "CheckpointTut";
            StartTime = 1;
        }
        /// <summary>
        /// Converts the base screen and the same three entities that Activity steps each frame. The
        /// other entities are not converted by this method.
        /// </summary>
        public override void ConvertToManuallyUpdated ()
        {
            base.ConvertToManuallyUpdated();
            this.BatsInstance.ConvertToManuallyUpdated();
            this.MessagePast.ConvertToManuallyUpdated();
            this.MessageCheckpoint.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Loads this level's static content under the given content manager name. It must run
        /// before Initialize copies the static fields, and Initialize calls it itself.
        /// </summary>
        public static void LoadStaticContent (string contentManagerName)
        {
            // A null or empty name throws ArgumentException before anything is loaded, so a bad
            // name leaves the static fields as they were.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // The base level content is loaded first, then this level's four files.
            LevelBase.LoadStaticContent(contentManagerName);
            // The result of each IsLoaded call is discarded, and Load runs whether or not the file
            // was already loaded.
            FlatRedBall.FlatRedBallServices.IsLoaded<ShapeCollection>(@"content/screens/level2/collisionpast.shcx", contentManagerName);
            CollisionPast = FlatRedBall.FlatRedBallServices.Load<ShapeCollection>(@"content/screens/level2/collisionpast.shcx", contentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<ShapeCollection>(@"content/screens/level2/collisionpresent.shcx", contentManagerName);
            CollisionPresent = FlatRedBall.FlatRedBallServices.Load<ShapeCollection>(@"content/screens/level2/collisionpresent.shcx", contentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level2/past.scnx", contentManagerName);
            Past = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level2/past.scnx", contentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level2/present.scnx", contentManagerName);
            Present = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level2/present.scnx", contentManagerName);
            // Only Bats and Message load static content from here. The other entity types this
            // screen uses are not loaded in this method.
            EvnoTor.Entities.Extra.Bats.LoadStaticContent(contentManagerName);
            EvnoTor.Entities.Activators.StateChanger.Message.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Looks up one of the four static content objects by field name. Any other name returns
        /// null, and the match is exact and case-sensitive. The new modifier hides a member of the
        /// same name from the base class, so a call made through the LevelBase type does not reach
        /// this version.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static new object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case  "CollisionPast":
                    return CollisionPast;
                case  "CollisionPresent":
                    return CollisionPresent;
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
            }
            return null;
        }
        /// <summary>
        /// Same lookup as GetStaticMember with the same four names. An unknown name returns null,
        /// and so does a known name whose field was cleared by Destroy.
        /// </summary>
        public static object GetFile (string memberName)
        {
            switch(memberName)
            {
                case  "CollisionPast":
                    return CollisionPast;
                case  "CollisionPresent":
                    return CollisionPresent;
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
            }
            return null;
        }
        /// <summary>
        /// Private instance form of the same lookup. It reads the static fields, so every Level2
        /// instance returns the same objects.
        /// </summary>
        object GetMember (string memberName)
        {
            switch(memberName)
            {
                case  "CollisionPast":
                    return CollisionPast;
                case  "CollisionPresent":
                    return CollisionPresent;
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
            }
            return null;
        }
    }
}
