/*
 * Builds level 6 as a screen with two parallel time layouts, past and present, each with its own
 * scene and collision shapes, plus the enemies, traps, switches, doors and checkpoints placed in
 * them. LoadStaticContent loads the four level files into static fields, and Initialize copies
 * them into the level's layout slots and constructs every entity without registering it.
 * PostInitialize adds each entity to LevelObjects and positions and configures it.
 * AddToManagersBottomUp registers the files and each entity on mLayer and reapplies the same
 * values. Activity updates both layouts every frame, and Destroy releases the files depending on
 * how the content manager is handled.
 */
namespace EvnoTor.Screens
{
    using FlatRedBall;
    using FlatRedBall.Audio;
    using FlatRedBall.Graphics;
    using FlatRedBall.Graphics.Animation;
    using FlatRedBall.Graphics.Particle;
    using FlatRedBall.Input;
    using FlatRedBall.Instructions;
    using FlatRedBall.Math;
    using FlatRedBall.Math.Geometry;
    using FlatRedBall.Math.Splines;
    using FlatRedBall.Screens;
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    public partial class Level6 : LevelBase
    {
        
        #region Fields
        
        #endregion
        
        #region Initialize

        /// <summary>
        /// Prepares the screen before anything is registered. The static files load first, every
        /// entity is constructed and named, the follow-up screen is recorded, and base.Initialize
        /// runs last with the caller's flag. Each entity gets false as its second constructor
        /// argument, and AddToManagersBottomUp is the method that later calls AddToManagers(mLayer)
        /// on each one.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            // This call must stay first. LoadStaticContent fills Past, Present, PresentCollision
            // and PastCollision, and the four assignments below would copy null without it. It
            // throws ArgumentException for a null or empty ContentManagerName, so Initialize
            // cannot get past this point without a named content manager.
            LoadStaticContent(ContentManagerName);

            // The slot receives a reference to the same ShapeCollection object as the static
            // field, not a copy. Destroy may later set the static field to null, but
            // LevelPresentCollision keeps pointing at the collection.
            LevelPresentCollision = PresentCollision;

            // Activity calls ManageAll through PresentLayout and PastLayout rather than through
            // the static fields. The per-frame work therefore keeps using the scene objects
            // captured here, even after Destroy has nulled a static field.
            PresentLayout = Present;
            PastLayout = Past;

            // This mirrors the present-time assignment, giving the level one collision set per
            // time layout; both slots are filled before any entity exists.
            LevelPastCollision = PastCollision;

            // Every entity is built against the screen's ContentManagerName, so its content goes
            // into the same content manager the level files use. Each entity then receives a Name
            // identical to its field name.
            LoosePlatformInstance = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            // These Name strings are the same text the switches' ConnectedEntities values use. For
            // example, Switch1 lists "ArrowP1" and SwitchStone lists
            // "StoneTrap;Door1;DoorTopLeft". Renaming an entity therefore means changing the
            // matching ConnectedEntities text in both PostInitialize and AddToManagersBottomUp.
            LoosePlatformInstance.Name = "LoosePlatformInstance";
            // The three Skeleton instances are created in a row. Later, each receives only a
            // position and a DestroyedTime.
            SkeletonInstance = new EvnoTor.Entities.Character.Enemies.Skeleton(ContentManagerName, false);
            SkeletonInstance.Name = "SkeletonInstance";
            SkeletonInstance2 = new EvnoTor.Entities.Character.Enemies.Skeleton(ContentManagerName, false);
            SkeletonInstance2.Name = "SkeletonInstance2";
            SkeletonInstance3 = new EvnoTor.Entities.Character.Enemies.Skeleton(ContentManagerName, false);
            SkeletonInstance3.Name = "SkeletonInstance3";
            // Three Statue traps are created here. The AttackPause and FaceLeft values that
            // distinguish them are set in PostInitialize and again in AddToManagersBottomUp.
            StatueInstance = new EvnoTor.Entities.Activators.Traps.Statue(ContentManagerName, false);
            StatueInstance.Name = "StatueInstance";
            StatueInstance2 = new EvnoTor.Entities.Activators.Traps.Statue(ContentManagerName, false);
            StatueInstance2.Name = "StatueInstance2";
            StatueInstance3 = new EvnoTor.Entities.Activators.Traps.Statue(ContentManagerName, false);
            StatueInstance3.Name = "StatueInstance3";
            // DirectionChange entities in this level carry the suffixes 3 to 9. Apart from
            // position, neither configuration method gives any of them a setting.
            DirectionChangeInstance3 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance3.Name = "DirectionChangeInstance3";
            DirectionChangeInstance4 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance4.Name = "DirectionChangeInstance4";
            // LoosePlatformInstance2 to 5, together with LoosePlatformInstance6 further down, are
            // later switched to the PresentLarge state. The unnumbered LoosePlatformInstance is
            // positioned but never given a state here.
            LoosePlatformInstance2 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance2.Name = "LoosePlatformInstance2";
            LoosePlatformInstance3 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance3.Name = "LoosePlatformInstance3";
            LoosePlatformInstance4 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance4.Name = "LoosePlatformInstance4";
            LoosePlatformInstance5 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance5.Name = "LoosePlatformInstance5";
            // The four numbered doors are all set to the Large state later. DoorTopLeft, created
            // further down, is set up differently: it is rotated, pre-activated and put in the
            // OneBar state.
            Door1 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
            Door1.Name = "Door1";
            Door2 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
            Door2.Name = "Door2";
            Door3 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
            Door3.Name = "Door3";
            Door4 = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
            Door4.Name = "Door4";
            // The portal and the gate receive positions only. Neither configuration method sets
            // any other property on them.
            PortalInstance = new EvnoTor.Entities.Activators.StateChanger.Portal(ContentManagerName, false);
            PortalInstance.Name = "PortalInstance";
            GateInstance = new EvnoTor.Entities.Activators.StateChanger.Gate(ContentManagerName, false);
            GateInstance.Name = "GateInstance";
            LoosePlatformInstance6 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance6.Name = "LoosePlatformInstance6";
            // The first spike trap is created here; the second, SpikeTrapInstance2, is created
            // last of all entities and is configured differently.
            SpikeTrapInstance = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance.Name = "SpikeTrapInstance";
            // The four numbered switches each later get a single ConnectedEntities target:
            // ArrowP1, Door2, Door3 and Door4 respectively. Door1 is therefore named only in
            // SwitchStone's list.
            Switch1 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            Switch1.Name = "Switch1";
            Switch2 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            Switch2.Name = "Switch2";
            Switch3 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            Switch3.Name = "Switch3";
            Switch4 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            Switch4.Name = "Switch4";
            // The string "StoneTrap" is also the first name in SwitchStone's ConnectedEntities
            // list. The trap starts with Activated set to false.
            StoneTrap = new EvnoTor.Entities.Activators.Traps.StoneTrap(ContentManagerName, false);
            StoneTrap.Name = "StoneTrap";
            // Spiders numbered 3 to 5 are created together and later share a DestroyedTime of 2.
            // The unnumbered SpiderInstance is created near the end and configured separately.
            SpiderInstance3 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance3.Name = "SpiderInstance3";
            SpiderInstance4 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance4.Name = "SpiderInstance4";
            SpiderInstance5 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance5.Name = "SpiderInstance5";
            DirectionChangeInstance5 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance5.Name = "DirectionChangeInstance5";
            DirectionChangeInstance6 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance6.Name = "DirectionChangeInstance6";
            DirectionChangeInstance7 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance7.Name = "DirectionChangeInstance7";
            DirectionChangeInstance8 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance8.Name = "DirectionChangeInstance8";
            // Eight ArrowTrap entities are created. ArrowP1 is the only one whose name appears in
            // a switch's target list and the only one given a FireRate later.
            ArrowP1 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowP1.Name = "ArrowP1";
            ArrowTrapInstance2 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance2.Name = "ArrowTrapInstance2";
            ArrowTrapInstance3 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance3.Name = "ArrowTrapInstance3";
            ArrowTrapInstance4 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance4.Name = "ArrowTrapInstance4";
            ArrowTrapInstance5 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance5.Name = "ArrowTrapInstance5";
            ArrowTrapInstance6 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance6.Name = "ArrowTrapInstance6";
            ArrowTrapInstance7 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance7.Name = "ArrowTrapInstance7";
            ArrowTrapInstance8 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance8.Name = "ArrowTrapInstance8";
            // SwitchStone and SwitchDoorTopLeftFailsafe are both Switch entities, and both later
            // list DoorTopLeft among their targets. Only the failsafe switch is flagged Invisible.
            SwitchStone = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchStone.Name = "SwitchStone";
            SwitchDoorTopLeftFailsafe = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchDoorTopLeftFailsafe.Name = "SwitchDoorTopLeftFailsafe";
            // DoorTopLeft is constructed like the other doors; its rotation, Activated flag and
            // OneBar state are applied during configuration.
            DoorTopLeft = new EvnoTor.Entities.Activators.Puzzle.Door(ContentManagerName, false);
            DoorTopLeft.Name = "DoorTopLeft";
            // The five checkpoints are configured with positions only, in both configuration
            // methods.
            CheckpointInstance = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance.Name = "CheckpointInstance";
            CheckpointInstance2 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance2.Name = "CheckpointInstance2";
            CheckpointInstance3 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance3.Name = "CheckpointInstance3";
            CheckpointInstance4 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance4.Name = "CheckpointInstance4";
            CheckpointInstance5 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance5.Name = "CheckpointInstance5";
            DirectionChangeInstance9 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance9.Name = "DirectionChangeInstance9";
            // SpiderInstance is the only spider later given WalkLeft = false; the others keep
            // their constructed value.
            SpiderInstance = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance.Name = "SpiderInstance";
            // This is the last entity constructed, and every configuration pass handles it last as
            // well.
            SpikeTrapInstance2 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance2.Name = "SpikeTrapInstance2";
            
            // The next screen is stored as a fully qualified type-name string. Going through
            // typeof keeps the value correct if Level7 is renamed or moved, since the compiler
            // then rejects a stale reference.
            NextScreen = typeof(Level7).FullName;

            // base.Initialize runs only after every entity exists and NextScreen is set. The
            // addToManagers flag is passed through unchanged.
            base.Initialize(addToManagers);
        }
        #endregion
        /// <summary>
        /// Registers the screen through the base class first, then runs CustomInitialize. The
        /// hand-written setup hook therefore runs only after base.AddToManagers has returned.
        /// </summary>
        public override void AddToManagers ()
        {
            base.AddToManagers();
            CustomInitialize();
        }
        /// <summary>
        /// Runs the per-frame update. base.Activity runs first, CustomActivity runs only while
        /// IsActivityFinished is false, and both layout scenes get ManageAll on every call, whether
        /// paused or finished.
        /// </summary>
        public override void Activity (bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                
            }
            else
            {
            }
            // Because this comes before the finished check, if base.Activity sets
            // IsActivityFinished, CustomActivity is skipped in that same call.
            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            // Both layouts are managed every frame, not only one of them, so the past and present
            // scenes are updated side by side. These are the references captured in Initialize,
            // not the static fields.
            PresentLayout.ManageAll();
            PastLayout.ManageAll();


        }

        /// <summary>
        /// Tears the screen down. The projectile factory goes first. Then each of the four level
        /// files, in the order Past, Present, PresentCollision, PastCollision, is removed from the
        /// managers and either nulled or made one-way. base.Destroy and finally CustomDestroy
        /// follow. Which branch runs depends on UnloadsContentManagerWhenDestroyed and on whether
        /// ContentManagerName equals "Global".
        /// </summary>
        public override void Destroy ()
        {
            // The static ProjectileFactory is destroyed before any scene file or base teardown is
            // touched.
            Factories.ProjectileFactory.Destroy();
            
                    // There are three cases for each file. If the manager is unloaded and its name
                    // is anything other than "Global", the file is removed with argument true. If
                    // the manager is "Global" while unloading, or the manager is kept, the file is
                    // removed with false. The argument is therefore true in exactly the first
                    // case.
                    if (UnloadsContentManagerWhenDestroyed)
                    {
                        // Inside this branch, ContentManagerName != "Global" has just tested true,
                        // so the expression passed as the argument is always true here.
                        if (ContentManagerName != "Global" )
                        Past.RemoveFromManagers(ContentManagerName != "Global");
                        else
                        Past.RemoveFromManagers(false);
                        
                    }
                    else
                    {
                        // When the content manager is kept, Past is removed with false, the same
                        // call the Global case makes.
                        Past.RemoveFromManagers(false);
                    }
                    
                    // This is the second step for Past. With an unloaded, non-Global manager, the
                    // static field is set to null, and the next LoadStaticContent call assigns it
                    // afresh. In every other case the object is kept and MakeOneWay is called on
                    // it instead.
                    if (UnloadsContentManagerWhenDestroyed)
                    {
                        // Nulling only the static field leaves PastLayout, copied in Initialize,
                        // still pointing at the same scene object.
                        if (ContentManagerName != "Global" )
                        Past = null;
                        else
                        Past.MakeOneWay();
                        
                    }
                    else
                    {
                        // If the content manager is not unloaded, the scene object survives in the
                        // static field, so MakeOneWay is called on it in place.
                        Past.MakeOneWay();
                    }
                    
                    // Present follows the same two steps as Past: removal first, then null or
                    // MakeOneWay. Removal must come first, because calling RemoveFromManagers on a
                    // field already set to null would throw NullReferenceException.
                    if (UnloadsContentManagerWhenDestroyed)
                    {
                        if (ContentManagerName != "Global" )
                        Present.RemoveFromManagers(ContentManagerName != "Global");
                        else
                        Present.RemoveFromManagers(false);
                        
                    }
                    else
                    {
                        Present.RemoveFromManagers(false);
                    }
                    
                    // This Global test matches the one in the removal step above, so Present is
                    // nulled exactly when it was removed with argument true.
                    if (UnloadsContentManagerWhenDestroyed)
                    {
                        if (ContentManagerName != "Global" )
                        Present = null;
                        else
                        Present.MakeOneWay();
                        
                    }
                    else
                    {
                        // As with Past, the kept Present scene is made one-way whenever the
                        // content manager stays loaded.
                        Present.MakeOneWay();
                    }
                    
                    // Collision shapes get the same treatment as the scenes.
                    // LevelPresentCollision, assigned in Initialize, still refers to this
                    // collection after the static field is nulled.
                    if (UnloadsContentManagerWhenDestroyed)
                    {
                        if (ContentManagerName != "Global" )
                        PresentCollision.RemoveFromManagers(ContentManagerName != "Global");
                        else
                        PresentCollision.RemoveFromManagers(false);
                        
                    }
                    else
                    {
                        PresentCollision.RemoveFromManagers(false);
                    }
                    
                    // Nulling is reserved for the unloaded, non-Global case, matching the removal
                    // branch just above.
                    if (UnloadsContentManagerWhenDestroyed)
                    {
                        if (ContentManagerName != "Global" )
                        PresentCollision = null;
                        else
                        PresentCollision.MakeOneWay();
                        
                    }
                    else
                    {
                        PresentCollision.MakeOneWay();
                    }
                    
                    // PastCollision is handled last of the four files, the same position it has
                    // when AddToManagersBottomUp registers them.
                    if (UnloadsContentManagerWhenDestroyed)
                    {
                        if (ContentManagerName != "Global" )
                        PastCollision.RemoveFromManagers(ContentManagerName != "Global");
                        else
                        PastCollision.RemoveFromManagers(false);
                        
                    }
                    else
                    {
                        PastCollision.RemoveFromManagers(false);
                    }
                    
                    // After this step, with an unloaded, non-Global manager, all four static
                    // fields are null until LoadStaticContent runs again.
                    if (UnloadsContentManagerWhenDestroyed)
                    {
                        if (ContentManagerName != "Global" )
                        PastCollision = null;
                        else
                        PastCollision.MakeOneWay();
                        
                    }
                    else
                    {
                        // With a kept content manager, all four files survive Destroy as one-way
                        // objects held in the static fields.
                        PastCollision.MakeOneWay();
                    }
                    // base.Destroy runs only after the level's own files have been handled.
                    base.Destroy();
                    // CustomDestroy comes last, after base.Destroy, so hand-written cleanup runs
                    // once the base teardown has finished.
                    CustomDestroy();


        }

        /// <summary>
        /// Places and configures every level entity. In the order Initialize created them, each is
        /// added to LevelObjects, positioned, and given its per-instance settings.
        /// AddToManagersBottomUp applies identical values again, so any change to a coordinate or
        /// setting here needs the same change there. The ShapeManager suppression flag is held true
        /// for the whole method.
        /// </summary>
        public override void PostInitialize ()
        {
            // Saves the caller's value so the last line can restore it exactly, whether it was
            // true or false, rather than forcing it back to a fixed value.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            // While this flag is true, shapes made visible during the setup below are not added to
            // the ShapeManager merely because their visibility changed.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Runs under the suppression and before any placement, so the values set below
            // overwrite anything base.PostInitialize assigns to the same properties.
            base.PostInitialize();
            
            // Every coordinate follows the same pattern. An object without a parent takes an
            // absolute X or Y, while an attached object takes RelativeX or RelativeY, because its
            // absolute position is derived from the parent plus that offset. The hero starts at
            // (-21.93607, -13.23075).
            if (HeroInstance.Parent == null)
            {
                HeroInstance.X = -21.93607f;
            }
            else
            {
                HeroInstance.RelativeX = -21.93607f;
            }
            
            if (HeroInstance.Parent == null)
            {
                HeroInstance.Y = -13.23075f;
            }
            else
            {
                HeroInstance.RelativeY = -13.23075f;
            }
            // Each entity joins LevelObjects just before it is placed. LoosePlatformInstance
            // starts at (-17.41012, -13.64261), which is 4.52595 units right of the hero's start
            // and 0.41186 below it.
            LevelObjects.Add(LoosePlatformInstance);
            
            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.X = -17.41012f;
            }
            else
            {
                LoosePlatformInstance.RelativeX = -17.41012f;
            }
            
            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.Y = -13.64261f;
            }
            else
            {
                LoosePlatformInstance.RelativeY = -13.64261f;
            }
            // The three skeletons get DestroyedTime 1, while the three numbered spiders further
            // down use 2.
            LevelObjects.Add(SkeletonInstance);
            
            if (SkeletonInstance.Parent == null)
            {
                SkeletonInstance.X = 0.1718251f;
            }
            else
            {
                SkeletonInstance.RelativeX = 0.1718251f;
            }
            
            if (SkeletonInstance.Parent == null)
            {
                SkeletonInstance.Y = -7.87717f;
            }
            else
            {
                SkeletonInstance.RelativeY = -7.87717f;
            }
            // The value 1 appears here as an integer literal and as 1f in AddToManagersBottomUp.
            // It is the same number either way, converted to the property's type.
            SkeletonInstance.DestroyedTime = 1;
            // SkeletonInstance2 and SkeletonInstance3 sit at nearly the same height, Y -10.79086
            // and -10.81155, with -5.395486 - (-12.48498) = 7.089494 units between them in X.
            LevelObjects.Add(SkeletonInstance2);
            
            if (SkeletonInstance2.Parent == null)
            {
                SkeletonInstance2.X = -5.395486f;
            }
            else
            {
                SkeletonInstance2.RelativeX = -5.395486f;
            }
            
            if (SkeletonInstance2.Parent == null)
            {
                SkeletonInstance2.Y = -10.79086f;
            }
            else
            {
                SkeletonInstance2.RelativeY = -10.79086f;
            }
            SkeletonInstance2.DestroyedTime = 1;
            LevelObjects.Add(SkeletonInstance3);
            
            if (SkeletonInstance3.Parent == null)
            {
                SkeletonInstance3.X = -12.48498f;
            }
            else
            {
                SkeletonInstance3.RelativeX = -12.48498f;
            }
            
            if (SkeletonInstance3.Parent == null)
            {
                SkeletonInstance3.Y = -10.81155f;
            }
            else
            {
                SkeletonInstance3.RelativeY = -10.81155f;
            }
            SkeletonInstance3.DestroyedTime = 1;
            // StatueInstance keeps its constructed facing, because only the second and third
            // statues set FaceLeft. Its AttackPause is 4.5.
            LevelObjects.Add(StatueInstance);
            
            if (StatueInstance.Parent == null)
            {
                StatueInstance.X = 12.4546f;
            }
            else
            {
                StatueInstance.RelativeX = 12.4546f;
            }
            
            if (StatueInstance.Parent == null)
            {
                StatueInstance.Y = 1.942176f;
            }
            else
            {
                StatueInstance.RelativeY = 1.942176f;
            }
            // AttackPause is the only setting this first statue receives besides its position.
            StatueInstance.AttackPause = 4.5f;
            LevelObjects.Add(StatueInstance2);
            
            if (StatueInstance2.Parent == null)
            {
                StatueInstance2.X = 22.55163f;
            }
            else
            {
                StatueInstance2.RelativeX = 22.55163f;
            }
            
            if (StatueInstance2.Parent == null)
            {
                StatueInstance2.Y = 4.57864f;
            }
            else
            {
                StatueInstance2.RelativeY = 4.57864f;
            }
            // StatueInstance2 shares the 4.5 AttackPause of the first statue but is turned with
            // FaceLeft.
            StatueInstance2.AttackPause = 4.5f;
            StatueInstance2.FaceLeft = true;
            LevelObjects.Add(StatueInstance3);
            
            if (StatueInstance3.Parent == null)
            {
                StatueInstance3.X = 10.94765f;
            }
            else
            {
                StatueInstance3.RelativeX = 10.94765f;
            }
            
            if (StatueInstance3.Parent == null)
            {
                StatueInstance3.Y = 9.864425f;
            }
            else
            {
                StatueInstance3.RelativeY = 9.864425f;
            }
            // StatueInstance3 has the shortest AttackPause of the three, 3 against 4.5, and it
            // also faces left.
            StatueInstance3.AttackPause = 3f;
            StatueInstance3.FaceLeft = true;
            // DirectionChangeInstance3 at (21.49672, 4.352156) sits 1.05491 left of
            // StatueInstance2 at (22.55163, 4.57864) and 0.226484 lower.
            LevelObjects.Add(DirectionChangeInstance3);
            
            if (DirectionChangeInstance3.Parent == null)
            {
                DirectionChangeInstance3.X = 21.49672f;
            }
            else
            {
                DirectionChangeInstance3.RelativeX = 21.49672f;
            }
            
            if (DirectionChangeInstance3.Parent == null)
            {
                DirectionChangeInstance3.Y = 4.352156f;
            }
            else
            {
                DirectionChangeInstance3.RelativeY = 4.352156f;
            }
            // DirectionChangeInstance4 at (12.10446, 8.979097) lies 1.15681 right of
            // StatueInstance3 at (10.94765, 9.864425) and 0.885328 lower.
            LevelObjects.Add(DirectionChangeInstance4);
            
            if (DirectionChangeInstance4.Parent == null)
            {
                DirectionChangeInstance4.X = 12.10446f;
            }
            else
            {
                DirectionChangeInstance4.RelativeX = 12.10446f;
            }
            
            if (DirectionChangeInstance4.Parent == null)
            {
                DirectionChangeInstance4.Y = 8.979097f;
            }
            else
            {
                DirectionChangeInstance4.RelativeY = 8.979097f;
            }
            LevelObjects.Add(LoosePlatformInstance2);
            
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.X = 15.86982f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = 15.86982f;
            }
            
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.Y = 1.405416f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = 1.405416f;
            }
            // The state is assigned after the position. LoosePlatformInstance2 to 6 all take
            // PresentLarge, while LoosePlatformInstance keeps whatever state it was constructed
            // with.
            LoosePlatformInstance2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // LoosePlatformInstance3 is almost directly above LoosePlatformInstance2: its X of
            // 15.88804 differs by 0.01822, and its Y is 6.673685 - 1.405416 = 5.268269 higher.
            LevelObjects.Add(LoosePlatformInstance3);
            
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.X = 15.88804f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = 15.88804f;
            }
            
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.Y = 6.673685f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = 6.673685f;
            }
            LoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // LoosePlatformInstance4 at (-9.040703, -11.91463) lies between
            // DirectionChangeInstance7 and DirectionChangeInstance8 in X, both of which are placed
            // at Y about -11.51.
            LevelObjects.Add(LoosePlatformInstance4);
            
            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.X = -9.040703f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = -9.040703f;
            }
            
            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.Y = -11.91463f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = -11.91463f;
            }
            LoosePlatformInstance4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // LoosePlatformInstance5 at Y -6.364213 and LoosePlatformInstance6 at Y -6.365483 lie
            // almost level with each other, 10.851013 apart in X.
            LevelObjects.Add(LoosePlatformInstance5);
            
            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.X = -2.236477f;
            }
            else
            {
                LoosePlatformInstance5.RelativeX = -2.236477f;
            }
            
            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.Y = -6.364213f;
            }
            else
            {
                LoosePlatformInstance5.RelativeY = -6.364213f;
            }
            LoosePlatformInstance5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // Door1 and Door2 share a height of about 11.4 and stand 1.960527 - (-0.1846323) =
            // 2.1451593 apart. Switch2's X of 0.8996817 falls between them.
            LevelObjects.Add(Door1);
            
            if (Door1.Parent == null)
            {
                Door1.X = -0.1846323f;
            }
            else
            {
                Door1.RelativeX = -0.1846323f;
            }
            
            if (Door1.Parent == null)
            {
                Door1.Y = 11.39178f;
            }
            else
            {
                Door1.RelativeY = 11.39178f;
            }
            // The four numbered doors all use the Large state. DoorTopLeft is the only door given
            // OneBar.
            Door1.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            LevelObjects.Add(Door2);
            
            if (Door2.Parent == null)
            {
                Door2.X = 1.960527f;
            }
            else
            {
                Door2.RelativeX = 1.960527f;
            }
            
            if (Door2.Parent == null)
            {
                Door2.Y = 11.40155f;
            }
            else
            {
                Door2.RelativeY = 11.40155f;
            }
            Door2.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            // Door3 and Door4 share a height of about -4.16 and stand 18.05002 - 11.63908 =
            // 6.41094 apart. Switch3 and Switch4 respectively list them as targets.
            LevelObjects.Add(Door3);
            
            if (Door3.Parent == null)
            {
                Door3.X = 11.63908f;
            }
            else
            {
                Door3.RelativeX = 11.63908f;
            }
            
            if (Door3.Parent == null)
            {
                Door3.Y = -4.150111f;
            }
            else
            {
                Door3.RelativeY = -4.150111f;
            }
            Door3.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            LevelObjects.Add(Door4);
            
            if (Door4.Parent == null)
            {
                Door4.X = 18.05002f;
            }
            else
            {
                Door4.RelativeX = 18.05002f;
            }
            
            if (Door4.Parent == null)
            {
                Door4.Y = -4.166836f;
            }
            else
            {
                Door4.RelativeY = -4.166836f;
            }
            Door4.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            // The portal receives only a position in this method; no other property is set on it.
            LevelObjects.Add(PortalInstance);
            
            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = -0.8734049f;
            }
            else
            {
                PortalInstance.RelativeX = -0.8734049f;
            }
            
            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 1.226074f;
            }
            else
            {
                PortalInstance.RelativeY = 1.226074f;
            }
            // GateInstance at (22.22698, -3.805123) is 22.22698 - 18.05002 = 4.17696 to the right
            // of Door4 and nearly level with it.
            LevelObjects.Add(GateInstance);
            
            if (GateInstance.Parent == null)
            {
                GateInstance.X = 22.22698f;
            }
            else
            {
                GateInstance.RelativeX = 22.22698f;
            }
            
            if (GateInstance.Parent == null)
            {
                GateInstance.Y = -3.805123f;
            }
            else
            {
                GateInstance.RelativeY = -3.805123f;
            }
            // LoosePlatformInstance6 joins the other numbered platforms in the PresentLarge state
            // once positioned.
            LevelObjects.Add(LoosePlatformInstance6);
            
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = -13.08749f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = -13.08749f;
            }
            
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -6.365483f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -6.365483f;
            }
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // SpikeTrapInstance sits at (-15.54677, -8.654573), about 2.14 units left of
            // DirectionChangeInstance5's X of -13.73662.
            LevelObjects.Add(SpikeTrapInstance);
            
            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.X = -15.54677f;
            }
            else
            {
                SpikeTrapInstance.RelativeX = -15.54677f;
            }
            
            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.Y = -8.654573f;
            }
            else
            {
                SpikeTrapInstance.RelativeY = -8.654573f;
            }
            // The lowercase recurring member is set to 7 here and to 4 on SpikeTrapInstance2.
            // SpikeTrapInstance2 is also the only trap set to SpikeNatural.
            SpikeTrapInstance.recurring = 7;
            LevelObjects.Add(Switch1);
            
            if (Switch1.Parent == null)
            {
                Switch1.X = 2.743497f;
            }
            else
            {
                Switch1.RelativeX = 2.743497f;
            }
            
            if (Switch1.Parent == null)
            {
                Switch1.Y = -14.38487f;
            }
            else
            {
                Switch1.RelativeY = -14.38487f;
            }
            // Switch1's target is the arrow trap named ArrowP1, not a door. The string is the same
            // text as that trap's Name set in Initialize.
            Switch1.ConnectedEntities = "ArrowP1";
            LevelObjects.Add(Switch2);
            
            if (Switch2.Parent == null)
            {
                Switch2.X = 0.8996817f;
            }
            else
            {
                Switch2.RelativeX = 0.8996817f;
            }
            
            if (Switch2.Parent == null)
            {
                Switch2.Y = 9.498479f;
            }
            else
            {
                Switch2.RelativeY = 9.498479f;
            }
            // Switch2 targets Door2 alone; Door1 next to it is reached only through SwitchStone's
            // list.
            Switch2.ConnectedEntities = "Door2";
            LevelObjects.Add(Switch3);
            
            if (Switch3.Parent == null)
            {
                Switch3.X = 18.46457f;
            }
            else
            {
                Switch3.RelativeX = 18.46457f;
            }
            
            if (Switch3.Parent == null)
            {
                Switch3.Y = 9.495393f;
            }
            else
            {
                Switch3.RelativeY = 9.495393f;
            }
            // Switch3 at (18.46457, 9.495393) targets Door3, which is placed far below it at Y
            // -4.150111, so a target does not need to be near its switch.
            Switch3.ConnectedEntities = "Door3";
            LevelObjects.Add(Switch4);
            
            if (Switch4.Parent == null)
            {
                Switch4.X = 10.56629f;
            }
            else
            {
                Switch4.RelativeX = 10.56629f;
            }
            
            if (Switch4.Parent == null)
            {
                Switch4.Y = 3.143182f;
            }
            else
            {
                Switch4.RelativeY = 3.143182f;
            }
            // Switch4 targets Door4, so each of Door2 to Door4 has exactly one switch naming it in
            // this screen.
            Switch4.ConnectedEntities = "Door4";
            // StoneTrap is the first of the three names SwitchStone lists.
            LevelObjects.Add(StoneTrap);
            
            if (StoneTrap.Parent == null)
            {
                StoneTrap.X = -12.10875f;
            }
            else
            {
                StoneTrap.RelativeX = -12.10875f;
            }
            
            if (StoneTrap.Parent == null)
            {
                StoneTrap.Y = 13.29821f;
            }
            else
            {
                StoneTrap.RelativeY = 13.29821f;
            }
            // StoneTrap starts with Activated false. DoorTopLeft is the only other entity whose
            // Activated flag is set here, and it is set to true.
            StoneTrap.Activated = false;
            LevelObjects.Add(SpiderInstance3);
            
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.X = -3.941581f;
            }
            else
            {
                SpiderInstance3.RelativeX = -3.941581f;
            }
            
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.Y = -11.43722f;
            }
            else
            {
                SpiderInstance3.RelativeY = -11.43722f;
            }
            // Spiders 3 to 5 all use DestroyedTime 2, twice the skeletons' value of 1.
            SpiderInstance3.DestroyedTime = 2;
            LevelObjects.Add(SpiderInstance4);
            
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.X = -1.079886f;
            }
            else
            {
                SpiderInstance4.RelativeX = -1.079886f;
            }
            
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.Y = -8.549497f;
            }
            else
            {
                SpiderInstance4.RelativeY = -8.549497f;
            }
            SpiderInstance4.DestroyedTime = 2;
            LevelObjects.Add(SpiderInstance5);
            
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.X = -11.14864f;
            }
            else
            {
                SpiderInstance5.RelativeX = -11.14864f;
            }
            
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.Y = -11.46091f;
            }
            else
            {
                SpiderInstance5.RelativeY = -11.46091f;
            }
            SpiderInstance5.DestroyedTime = 2;
            // DirectionChangeInstance5 at (-13.73662, -6.728477) lies 0.363 units below
            // LoosePlatformInstance6 at Y -6.365483.
            LevelObjects.Add(DirectionChangeInstance5);
            
            if (DirectionChangeInstance5.Parent == null)
            {
                DirectionChangeInstance5.X = -13.73662f;
            }
            else
            {
                DirectionChangeInstance5.RelativeX = -13.73662f;
            }
            
            if (DirectionChangeInstance5.Parent == null)
            {
                DirectionChangeInstance5.Y = -6.728477f;
            }
            else
            {
                DirectionChangeInstance5.RelativeY = -6.728477f;
            }
            LevelObjects.Add(DirectionChangeInstance6);
            
            if (DirectionChangeInstance6.Parent == null)
            {
                DirectionChangeInstance6.X = -1.539086f;
            }
            else
            {
                DirectionChangeInstance6.RelativeX = -1.539086f;
            }
            
            if (DirectionChangeInstance6.Parent == null)
            {
                DirectionChangeInstance6.Y = -6.761388f;
            }
            else
            {
                DirectionChangeInstance6.RelativeY = -6.761388f;
            }
            // DirectionChangeInstance7 and DirectionChangeInstance8 share a height of about -11.51
            // and stand -8.419732 - (-9.701364) = 1.281632 apart in X.
            LevelObjects.Add(DirectionChangeInstance7);
            
            if (DirectionChangeInstance7.Parent == null)
            {
                DirectionChangeInstance7.X = -8.419732f;
            }
            else
            {
                DirectionChangeInstance7.RelativeX = -8.419732f;
            }
            
            if (DirectionChangeInstance7.Parent == null)
            {
                DirectionChangeInstance7.Y = -11.51289f;
            }
            else
            {
                DirectionChangeInstance7.RelativeY = -11.51289f;
            }
            LevelObjects.Add(DirectionChangeInstance8);
            
            if (DirectionChangeInstance8.Parent == null)
            {
                DirectionChangeInstance8.X = -9.701364f;
            }
            else
            {
                DirectionChangeInstance8.RelativeX = -9.701364f;
            }
            
            if (DirectionChangeInstance8.Parent == null)
            {
                DirectionChangeInstance8.Y = -11.50981f;
            }
            else
            {
                DirectionChangeInstance8.RelativeY = -11.50981f;
            }
            // ArrowP1 is the first of eight arrow traps configured here and the only one also
            // given a FireRate.
            LevelObjects.Add(ArrowP1);
            
            if (ArrowP1.Parent == null)
            {
                ArrowP1.X = 11.49522f;
            }
            else
            {
                ArrowP1.RelativeX = 11.49522f;
            }
            
            if (ArrowP1.Parent == null)
            {
                ArrowP1.Y = 1.185618f;
            }
            else
            {
                ArrowP1.RelativeY = 1.185618f;
            }
            
            // Rotation follows the same parent rule as position: RotationZ when the object is
            // unattached, RelativeRotationZ when it is attached.
            if (ArrowP1.Parent == null)
            {
                ArrowP1.RotationZ = 3.141593f;
            }
            else
            {
                ArrowP1.RelativeRotationZ = 3.141593f;
            }
            // Only ArrowP1 gets a FireRate here, 0.2. The other arrow traps keep the value they
            // were constructed with.
            ArrowP1.FireRate = 0.2f;
            // The rotation above, 3.141593 radians, is π, which is 180 degrees, the number stored
            // here. Each arrow trap pairs its RotationZ with a DegreeToRad value for the same
            // angle, so changing one without the other leaves them describing different angles.
            ArrowP1.DegreeToRad = 180f;
            LevelObjects.Add(ArrowTrapInstance2);
            
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -2.749054f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -2.749054f;
            }
            
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.Y = 0.06420568f;
            }
            else
            {
                ArrowTrapInstance2.RelativeY = 0.06420568f;
            }
            
            // ArrowTrapInstance2 is rotated π/2, that is 1.570796 radians or 90 degrees, matching
            // its DegreeToRad of 90.
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance2.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance2.DegreeToRad = 90f;
            // ArrowTrapInstance3 and ArrowTrapInstance6 both sit at about Y 11.49 with rotation π.
            // They stand -12.22265 - (-15.58817) = 3.36552 apart in X.
            LevelObjects.Add(ArrowTrapInstance3);
            
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = -12.22265f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = -12.22265f;
            }
            
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.Y = 11.4889f;
            }
            else
            {
                ArrowTrapInstance3.RelativeY = 11.4889f;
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
            LevelObjects.Add(ArrowTrapInstance4);
            
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.X = -23.02997f;
            }
            else
            {
                ArrowTrapInstance4.RelativeX = -23.02997f;
            }
            
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.Y = 1.08333f;
            }
            else
            {
                ArrowTrapInstance4.RelativeY = 1.08333f;
            }
            
            // A rotation of -1.570796 radians is -90 degrees. The stored DegreeToRad of 270 names
            // the same direction, since -90 + 360 = 270.
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance4.RelativeRotationZ = -1.570796f;
            }
            ArrowTrapInstance4.DegreeToRad = 270f;
            // ArrowTrapInstance5 repeats ArrowTrapInstance4's X of about -23.02 and its -π/2
            // rotation, placed 1.08333 - (-1.921583) = 3.004913 lower.
            LevelObjects.Add(ArrowTrapInstance5);
            
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.X = -23.02257f;
            }
            else
            {
                ArrowTrapInstance5.RelativeX = -23.02257f;
            }
            
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.Y = -1.921583f;
            }
            else
            {
                ArrowTrapInstance5.RelativeY = -1.921583f;
            }
            
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance5.RelativeRotationZ = -1.570796f;
            }
            ArrowTrapInstance5.DegreeToRad = 270f;
            LevelObjects.Add(ArrowTrapInstance6);
            
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.X = -15.58817f;
            }
            else
            {
                ArrowTrapInstance6.RelativeX = -15.58817f;
            }
            
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.Y = 11.49993f;
            }
            else
            {
                ArrowTrapInstance6.RelativeY = 11.49993f;
            }
            
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance6.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance6.DegreeToRad = 180f;
            // ArrowTrapInstance2, 7 and 8 form a column at X about -2.75, at heights 0.064, 1.824
            // and 2.804, all rotated π/2 with DegreeToRad 90.
            LevelObjects.Add(ArrowTrapInstance7);
            
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.X = -2.748323f;
            }
            else
            {
                ArrowTrapInstance7.RelativeX = -2.748323f;
            }
            
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.Y = 2.803845f;
            }
            else
            {
                ArrowTrapInstance7.RelativeY = 2.803845f;
            }
            
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance7.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance7.DegreeToRad = 90f;
            LevelObjects.Add(ArrowTrapInstance8);
            
            if (ArrowTrapInstance8.Parent == null)
            {
                ArrowTrapInstance8.X = -2.752037f;
            }
            else
            {
                ArrowTrapInstance8.RelativeX = -2.752037f;
            }
            
            if (ArrowTrapInstance8.Parent == null)
            {
                ArrowTrapInstance8.Y = 1.824049f;
            }
            else
            {
                ArrowTrapInstance8.RelativeY = 1.824049f;
            }
            
            if (ArrowTrapInstance8.Parent == null)
            {
                ArrowTrapInstance8.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance8.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance8.DegreeToRad = 90f;
            // SwitchStone at (-6.402096, 9.488792) sits at almost the same height as Switch2 and
            // Switch3, about 9.49 to 9.50.
            LevelObjects.Add(SwitchStone);
            
            if (SwitchStone.Parent == null)
            {
                SwitchStone.X = -6.402096f;
            }
            else
            {
                SwitchStone.RelativeX = -6.402096f;
            }
            
            if (SwitchStone.Parent == null)
            {
                SwitchStone.Y = 9.488792f;
            }
            else
            {
                SwitchStone.RelativeY = 9.488792f;
            }
            // The value is a semicolon-separated list of three entity names: StoneTrap, Door1 and
            // DoorTopLeft. It is the only switch here with more than one target.
            SwitchStone.ConnectedEntities = "StoneTrap;Door1;DoorTopLeft";
            LevelObjects.Add(SwitchDoorTopLeftFailsafe);
            
            if (SwitchDoorTopLeftFailsafe.Parent == null)
            {
                SwitchDoorTopLeftFailsafe.X = 5.275104f;
            }
            else
            {
                SwitchDoorTopLeftFailsafe.RelativeX = 5.275104f;
            }
            
            if (SwitchDoorTopLeftFailsafe.Parent == null)
            {
                SwitchDoorTopLeftFailsafe.Y = 7.357964f;
            }
            else
            {
                SwitchDoorTopLeftFailsafe.RelativeY = 7.357964f;
            }
            // The failsafe switch names only DoorTopLeft, which SwitchStone also lists, so two
            // switches share that door.
            SwitchDoorTopLeftFailsafe.ConnectedEntities = "DoorTopLeft";
            // Invisible is set only on this switch; every other switch is left as constructed.
            SwitchDoorTopLeftFailsafe.Invisible = true;
            LevelObjects.Add(DoorTopLeft);
            
            if (DoorTopLeft.Parent == null)
            {
                DoorTopLeft.X = -3.842121f;
            }
            else
            {
                DoorTopLeft.RelativeX = -3.842121f;
            }
            
            if (DoorTopLeft.Parent == null)
            {
                DoorTopLeft.Y = 9.318448f;
            }
            else
            {
                DoorTopLeft.RelativeY = 9.318448f;
            }
            // DoorTopLeft is the only door set Activated, and it receives that flag before its
            // rotation and state.
            DoorTopLeft.Activated = true;
            
            if (DoorTopLeft.Parent == null)
            {
                // This is 1.570796 radians, which is π/2 or 90 degrees. No other door is rotated,
                // and doors have no DegreeToRad counterpart.
                DoorTopLeft.RotationZ = 1.570796f;
            }
            else
            {
                DoorTopLeft.RelativeRotationZ = 1.570796f;
            }
            // OneBar is used only by this door; Door1 to Door4 all use Large.
            DoorTopLeft.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.OneBar;
            // Checkpoints receive positions only. CheckpointInstance sits at (2.65433, -13.45492),
            // 0.09 left of Switch1 and 0.93 units higher.
            LevelObjects.Add(CheckpointInstance);
            
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = 2.65433f;
            }
            else
            {
                CheckpointInstance.RelativeX = 2.65433f;
            }
            
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = -13.45492f;
            }
            else
            {
                CheckpointInstance.RelativeY = -13.45492f;
            }
            LevelObjects.Add(CheckpointInstance2);
            
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = 18.46727f;
            }
            else
            {
                CheckpointInstance2.RelativeX = 18.46727f;
            }
            
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = 10.41854f;
            }
            else
            {
                CheckpointInstance2.RelativeY = 10.41854f;
            }
            // CheckpointInstance3 and CheckpointInstance4 stand 12.36114 - 10.61491 = 1.74623
            // apart at almost the same height, Y 4.102777 against 4.059407.
            LevelObjects.Add(CheckpointInstance3);
            
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = 10.61491f;
            }
            else
            {
                CheckpointInstance3.RelativeX = 10.61491f;
            }
            
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = 4.102777f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 4.102777f;
            }
            LevelObjects.Add(CheckpointInstance4);
            
            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.X = 12.36114f;
            }
            else
            {
                CheckpointInstance4.RelativeX = 12.36114f;
            }
            
            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.Y = 4.059407f;
            }
            else
            {
                CheckpointInstance4.RelativeY = 4.059407f;
            }
            LevelObjects.Add(CheckpointInstance5);
            
            if (CheckpointInstance5.Parent == null)
            {
                CheckpointInstance5.X = -4.865237f;
            }
            else
            {
                CheckpointInstance5.RelativeX = -4.865237f;
            }
            
            if (CheckpointInstance5.Parent == null)
            {
                CheckpointInstance5.Y = 7.255507f;
            }
            else
            {
                CheckpointInstance5.RelativeY = 7.255507f;
            }
            // DirectionChangeInstance9 at (10.64676, 10.46112) lies 0.30089 left of
            // StatueInstance3 and 0.596695 higher.
            LevelObjects.Add(DirectionChangeInstance9);
            
            if (DirectionChangeInstance9.Parent == null)
            {
                DirectionChangeInstance9.X = 10.64676f;
            }
            else
            {
                DirectionChangeInstance9.RelativeX = 10.64676f;
            }
            
            if (DirectionChangeInstance9.Parent == null)
            {
                DirectionChangeInstance9.Y = 10.46112f;
            }
            else
            {
                DirectionChangeInstance9.RelativeY = 10.46112f;
            }
            LevelObjects.Add(SpiderInstance);
            
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.X = 22.47688f;
            }
            else
            {
                SpiderInstance.RelativeX = 22.47688f;
            }
            
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.Y = 6.05278f;
            }
            else
            {
                SpiderInstance.RelativeY = 6.05278f;
            }
            // SpiderInstance is the only spider with WalkLeft set, and it is set to false; it
            // starts at (22.47688, 6.05278) near StatueInstance2.
            SpiderInstance.WalkLeft = false;
            LevelObjects.Add(SpikeTrapInstance2);
            
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.X = -22.88939f;
            }
            else
            {
                SpikeTrapInstance2.RelativeX = -22.88939f;
            }
            
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.Y = 12.55327f;
            }
            else
            {
                SpikeTrapInstance2.RelativeY = 12.55327f;
            }
            // SpikeTrapInstance2 recurs at 4 against the first trap's 7 and is the only one marked
            // SpikeNatural.
            SpikeTrapInstance2.recurring = 4;
            SpikeTrapInstance2.SpikeNatural = true;
            // StartTime is set after every entity has been placed; AddToManagersBottomUp repeats
            // the same assignment as its final step.
            StartTime = 1;

            // Restores the caller's suppression value saved at the top, so the flag is changed
            // only for the duration of this method.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        } // PostInitialize
        /// <summary>
        /// Registers the level on mLayer: base first, then the four level files, then
        /// AddToManagers(mLayer) on each entity followed by the same position and settings
        /// PostInitialize applies. Because the values are reapplied right after each registration,
        /// an entity is put back at these coordinates whenever this method runs. The hero is
        /// positioned here but is not passed to AddToManagers.
        /// </summary>
        public override void AddToManagersBottomUp ()
        {
            // The base registration runs before any of this level's files or entities are added.
            base.AddToManagersBottomUp();
            
            // Scenery and collision go onto mLayer before any entity, in the same order Destroy
            // later removes them.
            Past.AddToManagers(mLayer);
            
            Present.AddToManagers(mLayer);
            
            PresentCollision.AddToManagers(mLayer);
            
            PastCollision.AddToManagers(mLayer);
            
            // This method reads the mHeroInstance member, whereas PostInitialize reads
            // HeroInstance, but the start point is the same (-21.93607, -13.23075).
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.X = -21.93607f;
            }
            else
            {
                mHeroInstance.RelativeX = -21.93607f;
            }
            
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.Y = -13.23075f;
            }
            else
            {
                mHeroInstance.RelativeY = -13.23075f;
            }
            
            // Here each entity is registered before it is positioned, which reverses
            // PostInitialize, where LevelObjects.Add comes before placement. The coordinates
            // themselves are identical.
            LoosePlatformInstance.AddToManagers(mLayer);
            
            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.X = -17.41012f;
            }
            else
            {
                LoosePlatformInstance.RelativeX = -17.41012f;
            }
            
            if (LoosePlatformInstance.Parent == null)
            {
                LoosePlatformInstance.Y = -13.64261f;
            }
            else
            {
                LoosePlatformInstance.RelativeY = -13.64261f;
            }
            
            SkeletonInstance.AddToManagers(mLayer);
            
            if (SkeletonInstance.Parent == null)
            {
                SkeletonInstance.X = 0.1718251f;
            }
            else
            {
                SkeletonInstance.RelativeX = 0.1718251f;
            }
            
            if (SkeletonInstance.Parent == null)
            {
                SkeletonInstance.Y = -7.87717f;
            }
            else
            {
                SkeletonInstance.RelativeY = -7.87717f;
            }
            // 1f here and 1 in PostInitialize are the same value. Keep the two in step when tuning
            // a skeleton.
            SkeletonInstance.DestroyedTime = 1f;
            SkeletonInstance2.AddToManagers(mLayer);
            
            if (SkeletonInstance2.Parent == null)
            {
                SkeletonInstance2.X = -5.395486f;
            }
            else
            {
                SkeletonInstance2.RelativeX = -5.395486f;
            }
            
            if (SkeletonInstance2.Parent == null)
            {
                SkeletonInstance2.Y = -10.79086f;
            }
            else
            {
                SkeletonInstance2.RelativeY = -10.79086f;
            }
            SkeletonInstance2.DestroyedTime = 1f;
            SkeletonInstance3.AddToManagers(mLayer);
            
            if (SkeletonInstance3.Parent == null)
            {
                SkeletonInstance3.X = -12.48498f;
            }
            else
            {
                SkeletonInstance3.RelativeX = -12.48498f;
            }
            
            if (SkeletonInstance3.Parent == null)
            {
                SkeletonInstance3.Y = -10.81155f;
            }
            else
            {
                SkeletonInstance3.RelativeY = -10.81155f;
            }
            SkeletonInstance3.DestroyedTime = 1f;
            StatueInstance.AddToManagers(mLayer);
            
            if (StatueInstance.Parent == null)
            {
                StatueInstance.X = 12.4546f;
            }
            else
            {
                StatueInstance.RelativeX = 12.4546f;
            }
            
            if (StatueInstance.Parent == null)
            {
                StatueInstance.Y = 1.942176f;
            }
            else
            {
                StatueInstance.RelativeY = 1.942176f;
            }
            // StatueInstance's AttackPause of 4.5 must match the value in PostInitialize, or the
            // value in effect depends on which method ran last.
            StatueInstance.AttackPause = 4.5f;
            StatueInstance2.AddToManagers(mLayer);
            
            if (StatueInstance2.Parent == null)
            {
                StatueInstance2.X = 22.55163f;
            }
            else
            {
                StatueInstance2.RelativeX = 22.55163f;
            }
            
            if (StatueInstance2.Parent == null)
            {
                StatueInstance2.Y = 4.57864f;
            }
            else
            {
                StatueInstance2.RelativeY = 4.57864f;
            }
            StatueInstance2.AttackPause = 4.5f;
            StatueInstance2.FaceLeft = true;
            StatueInstance3.AddToManagers(mLayer);
            
            if (StatueInstance3.Parent == null)
            {
                StatueInstance3.X = 10.94765f;
            }
            else
            {
                StatueInstance3.RelativeX = 10.94765f;
            }
            
            if (StatueInstance3.Parent == null)
            {
                StatueInstance3.Y = 9.864425f;
            }
            else
            {
                StatueInstance3.RelativeY = 9.864425f;
            }
            StatueInstance3.AttackPause = 3f;
            // StatueInstance3 again faces left with the shorter AttackPause of 3, as in
            // PostInitialize.
            StatueInstance3.FaceLeft = true;
            DirectionChangeInstance3.AddToManagers(mLayer);
            
            if (DirectionChangeInstance3.Parent == null)
            {
                DirectionChangeInstance3.X = 21.49672f;
            }
            else
            {
                DirectionChangeInstance3.RelativeX = 21.49672f;
            }
            
            if (DirectionChangeInstance3.Parent == null)
            {
                DirectionChangeInstance3.Y = 4.352156f;
            }
            else
            {
                DirectionChangeInstance3.RelativeY = 4.352156f;
            }
            DirectionChangeInstance4.AddToManagers(mLayer);
            
            if (DirectionChangeInstance4.Parent == null)
            {
                DirectionChangeInstance4.X = 12.10446f;
            }
            else
            {
                DirectionChangeInstance4.RelativeX = 12.10446f;
            }
            
            if (DirectionChangeInstance4.Parent == null)
            {
                DirectionChangeInstance4.Y = 8.979097f;
            }
            else
            {
                DirectionChangeInstance4.RelativeY = 8.979097f;
            }
            LoosePlatformInstance2.AddToManagers(mLayer);
            
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.X = 15.86982f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = 15.86982f;
            }
            
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.Y = 1.405416f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = 1.405416f;
            }
            // Reapplying PresentLarge after registration puts LoosePlatformInstance2 back in that
            // state each time this method runs.
            LoosePlatformInstance2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance3.AddToManagers(mLayer);
            
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.X = 15.88804f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = 15.88804f;
            }
            
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.Y = 6.673685f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = 6.673685f;
            }
            LoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance4.AddToManagers(mLayer);
            
            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.X = -9.040703f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = -9.040703f;
            }
            
            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.Y = -11.91463f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = -11.91463f;
            }
            LoosePlatformInstance4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance5.AddToManagers(mLayer);
            
            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.X = -2.236477f;
            }
            else
            {
                LoosePlatformInstance5.RelativeX = -2.236477f;
            }
            
            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.Y = -6.364213f;
            }
            else
            {
                LoosePlatformInstance5.RelativeY = -6.364213f;
            }
            LoosePlatformInstance5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            Door1.AddToManagers(mLayer);
            
            if (Door1.Parent == null)
            {
                Door1.X = -0.1846323f;
            }
            else
            {
                Door1.RelativeX = -0.1846323f;
            }
            
            if (Door1.Parent == null)
            {
                Door1.Y = 11.39178f;
            }
            else
            {
                Door1.RelativeY = 11.39178f;
            }
            // Door1 is reset to Large here, alongside Door2 to Door4 below.
            Door1.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            Door2.AddToManagers(mLayer);
            
            if (Door2.Parent == null)
            {
                Door2.X = 1.960527f;
            }
            else
            {
                Door2.RelativeX = 1.960527f;
            }
            
            if (Door2.Parent == null)
            {
                Door2.Y = 11.40155f;
            }
            else
            {
                Door2.RelativeY = 11.40155f;
            }
            Door2.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            Door3.AddToManagers(mLayer);
            
            if (Door3.Parent == null)
            {
                Door3.X = 11.63908f;
            }
            else
            {
                Door3.RelativeX = 11.63908f;
            }
            
            if (Door3.Parent == null)
            {
                Door3.Y = -4.150111f;
            }
            else
            {
                Door3.RelativeY = -4.150111f;
            }
            Door3.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            Door4.AddToManagers(mLayer);
            
            if (Door4.Parent == null)
            {
                Door4.X = 18.05002f;
            }
            else
            {
                Door4.RelativeX = 18.05002f;
            }
            
            if (Door4.Parent == null)
            {
                Door4.Y = -4.166836f;
            }
            else
            {
                Door4.RelativeY = -4.166836f;
            }
            Door4.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.Large;
            PortalInstance.AddToManagers(mLayer);
            
            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = -0.8734049f;
            }
            else
            {
                PortalInstance.RelativeX = -0.8734049f;
            }
            
            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 1.226074f;
            }
            else
            {
                PortalInstance.RelativeY = 1.226074f;
            }
            // The gate, like the portal above, gets only coordinates after registration.
            GateInstance.AddToManagers(mLayer);
            
            if (GateInstance.Parent == null)
            {
                GateInstance.X = 22.22698f;
            }
            else
            {
                GateInstance.RelativeX = 22.22698f;
            }
            
            if (GateInstance.Parent == null)
            {
                GateInstance.Y = -3.805123f;
            }
            else
            {
                GateInstance.RelativeY = -3.805123f;
            }
            LoosePlatformInstance6.AddToManagers(mLayer);
            
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = -13.08749f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = -13.08749f;
            }
            
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -6.365483f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -6.365483f;
            }
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            SpikeTrapInstance.AddToManagers(mLayer);
            
            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.X = -15.54677f;
            }
            else
            {
                SpikeTrapInstance.RelativeX = -15.54677f;
            }
            
            if (SpikeTrapInstance.Parent == null)
            {
                SpikeTrapInstance.Y = -8.654573f;
            }
            else
            {
                SpikeTrapInstance.RelativeY = -8.654573f;
            }
            // The spike recurrence of 7 is reapplied here. SpikeTrapInstance2's value of 4 is
            // reapplied near the end of the method.
            SpikeTrapInstance.recurring = 7;
            Switch1.AddToManagers(mLayer);
            
            if (Switch1.Parent == null)
            {
                Switch1.X = 2.743497f;
            }
            else
            {
                Switch1.RelativeX = 2.743497f;
            }
            
            if (Switch1.Parent == null)
            {
                Switch1.Y = -14.38487f;
            }
            else
            {
                Switch1.RelativeY = -14.38487f;
            }
            // The ConnectedEntities text is reassigned on every run of this method, with the same
            // names as in PostInitialize.
            Switch1.ConnectedEntities = "ArrowP1";
            Switch2.AddToManagers(mLayer);
            
            if (Switch2.Parent == null)
            {
                Switch2.X = 0.8996817f;
            }
            else
            {
                Switch2.RelativeX = 0.8996817f;
            }
            
            if (Switch2.Parent == null)
            {
                Switch2.Y = 9.498479f;
            }
            else
            {
                Switch2.RelativeY = 9.498479f;
            }
            Switch2.ConnectedEntities = "Door2";
            Switch3.AddToManagers(mLayer);
            
            if (Switch3.Parent == null)
            {
                Switch3.X = 18.46457f;
            }
            else
            {
                Switch3.RelativeX = 18.46457f;
            }
            
            if (Switch3.Parent == null)
            {
                Switch3.Y = 9.495393f;
            }
            else
            {
                Switch3.RelativeY = 9.495393f;
            }
            Switch3.ConnectedEntities = "Door3";
            Switch4.AddToManagers(mLayer);
            
            if (Switch4.Parent == null)
            {
                Switch4.X = 10.56629f;
            }
            else
            {
                Switch4.RelativeX = 10.56629f;
            }
            
            if (Switch4.Parent == null)
            {
                Switch4.Y = 3.143182f;
            }
            else
            {
                Switch4.RelativeY = 3.143182f;
            }
            // Switch4's single target Door4 is restored here, completing the one-switch-per-door
            // links for Door2 to Door4.
            Switch4.ConnectedEntities = "Door4";
            StoneTrap.AddToManagers(mLayer);
            
            if (StoneTrap.Parent == null)
            {
                StoneTrap.X = -12.10875f;
            }
            else
            {
                StoneTrap.RelativeX = -12.10875f;
            }
            
            if (StoneTrap.Parent == null)
            {
                StoneTrap.Y = 13.29821f;
            }
            else
            {
                StoneTrap.RelativeY = 13.29821f;
            }
            // StoneTrap is put back to Activated false after registration, the same starting
            // condition PostInitialize sets.
            StoneTrap.Activated = false;
            SpiderInstance3.AddToManagers(mLayer);
            
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.X = -3.941581f;
            }
            else
            {
                SpiderInstance3.RelativeX = -3.941581f;
            }
            
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.Y = -11.43722f;
            }
            else
            {
                SpiderInstance3.RelativeY = -11.43722f;
            }
            // The 2f DestroyedTime matches the integer 2 used for this spider in PostInitialize.
            SpiderInstance3.DestroyedTime = 2f;
            SpiderInstance4.AddToManagers(mLayer);
            
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.X = -1.079886f;
            }
            else
            {
                SpiderInstance4.RelativeX = -1.079886f;
            }
            
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.Y = -8.549497f;
            }
            else
            {
                SpiderInstance4.RelativeY = -8.549497f;
            }
            SpiderInstance4.DestroyedTime = 2f;
            SpiderInstance5.AddToManagers(mLayer);
            
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.X = -11.14864f;
            }
            else
            {
                SpiderInstance5.RelativeX = -11.14864f;
            }
            
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.Y = -11.46091f;
            }
            else
            {
                SpiderInstance5.RelativeY = -11.46091f;
            }
            SpiderInstance5.DestroyedTime = 2f;
            DirectionChangeInstance5.AddToManagers(mLayer);
            
            if (DirectionChangeInstance5.Parent == null)
            {
                DirectionChangeInstance5.X = -13.73662f;
            }
            else
            {
                DirectionChangeInstance5.RelativeX = -13.73662f;
            }
            
            if (DirectionChangeInstance5.Parent == null)
            {
                DirectionChangeInstance5.Y = -6.728477f;
            }
            else
            {
                DirectionChangeInstance5.RelativeY = -6.728477f;
            }
            DirectionChangeInstance6.AddToManagers(mLayer);
            
            if (DirectionChangeInstance6.Parent == null)
            {
                DirectionChangeInstance6.X = -1.539086f;
            }
            else
            {
                DirectionChangeInstance6.RelativeX = -1.539086f;
            }
            
            if (DirectionChangeInstance6.Parent == null)
            {
                DirectionChangeInstance6.Y = -6.761388f;
            }
            else
            {
                DirectionChangeInstance6.RelativeY = -6.761388f;
            }
            DirectionChangeInstance7.AddToManagers(mLayer);
            
            if (DirectionChangeInstance7.Parent == null)
            {
                DirectionChangeInstance7.X = -8.419732f;
            }
            else
            {
                DirectionChangeInstance7.RelativeX = -8.419732f;
            }
            
            if (DirectionChangeInstance7.Parent == null)
            {
                DirectionChangeInstance7.Y = -11.51289f;
            }
            else
            {
                DirectionChangeInstance7.RelativeY = -11.51289f;
            }
            DirectionChangeInstance8.AddToManagers(mLayer);
            
            if (DirectionChangeInstance8.Parent == null)
            {
                DirectionChangeInstance8.X = -9.701364f;
            }
            else
            {
                DirectionChangeInstance8.RelativeX = -9.701364f;
            }
            
            if (DirectionChangeInstance8.Parent == null)
            {
                DirectionChangeInstance8.Y = -11.50981f;
            }
            else
            {
                DirectionChangeInstance8.RelativeY = -11.50981f;
            }
            // ArrowP1 is registered and then receives its π rotation, 0.2 FireRate and 180
            // DegreeToRad again.
            ArrowP1.AddToManagers(mLayer);
            
            if (ArrowP1.Parent == null)
            {
                ArrowP1.X = 11.49522f;
            }
            else
            {
                ArrowP1.RelativeX = 11.49522f;
            }
            
            if (ArrowP1.Parent == null)
            {
                ArrowP1.Y = 1.185618f;
            }
            else
            {
                ArrowP1.RelativeY = 1.185618f;
            }
            
            if (ArrowP1.Parent == null)
            {
                ArrowP1.RotationZ = 3.141593f;
            }
            else
            {
                ArrowP1.RelativeRotationZ = 3.141593f;
            }
            ArrowP1.FireRate = 0.2f;
            ArrowP1.DegreeToRad = 180f;
            ArrowTrapInstance2.AddToManagers(mLayer);
            
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -2.749054f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -2.749054f;
            }
            
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.Y = 0.06420568f;
            }
            else
            {
                ArrowTrapInstance2.RelativeY = 0.06420568f;
            }
            
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance2.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance2.DegreeToRad = 90f;
            ArrowTrapInstance3.AddToManagers(mLayer);
            
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = -12.22265f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = -12.22265f;
            }
            
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.Y = 11.4889f;
            }
            else
            {
                ArrowTrapInstance3.RelativeY = 11.4889f;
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
            ArrowTrapInstance4.AddToManagers(mLayer);
            
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.X = -23.02997f;
            }
            else
            {
                ArrowTrapInstance4.RelativeX = -23.02997f;
            }
            
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.Y = 1.08333f;
            }
            else
            {
                ArrowTrapInstance4.RelativeY = 1.08333f;
            }
            
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance4.RelativeRotationZ = -1.570796f;
            }
            // As in PostInitialize, 270 degrees pairs with -1.570796 radians, the same direction
            // since -90 + 360 = 270.
            ArrowTrapInstance4.DegreeToRad = 270f;
            ArrowTrapInstance5.AddToManagers(mLayer);
            
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.X = -23.02257f;
            }
            else
            {
                ArrowTrapInstance5.RelativeX = -23.02257f;
            }
            
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.Y = -1.921583f;
            }
            else
            {
                ArrowTrapInstance5.RelativeY = -1.921583f;
            }
            
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance5.RelativeRotationZ = -1.570796f;
            }
            ArrowTrapInstance5.DegreeToRad = 270f;
            ArrowTrapInstance6.AddToManagers(mLayer);
            
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.X = -15.58817f;
            }
            else
            {
                ArrowTrapInstance6.RelativeX = -15.58817f;
            }
            
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.Y = 11.49993f;
            }
            else
            {
                ArrowTrapInstance6.RelativeY = 11.49993f;
            }
            
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance6.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance6.DegreeToRad = 180f;
            ArrowTrapInstance7.AddToManagers(mLayer);
            
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.X = -2.748323f;
            }
            else
            {
                ArrowTrapInstance7.RelativeX = -2.748323f;
            }
            
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.Y = 2.803845f;
            }
            else
            {
                ArrowTrapInstance7.RelativeY = 2.803845f;
            }
            
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance7.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance7.DegreeToRad = 90f;
            ArrowTrapInstance8.AddToManagers(mLayer);
            
            if (ArrowTrapInstance8.Parent == null)
            {
                ArrowTrapInstance8.X = -2.752037f;
            }
            else
            {
                ArrowTrapInstance8.RelativeX = -2.752037f;
            }
            
            if (ArrowTrapInstance8.Parent == null)
            {
                ArrowTrapInstance8.Y = 1.824049f;
            }
            else
            {
                ArrowTrapInstance8.RelativeY = 1.824049f;
            }
            
            if (ArrowTrapInstance8.Parent == null)
            {
                ArrowTrapInstance8.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance8.RelativeRotationZ = 1.570796f;
            }
            // ArrowTrapInstance8 completes the π/2 column at X about -2.75 with the same
            // DegreeToRad of 90 as its two neighbours.
            ArrowTrapInstance8.DegreeToRad = 90f;
            SwitchStone.AddToManagers(mLayer);
            
            if (SwitchStone.Parent == null)
            {
                SwitchStone.X = -6.402096f;
            }
            else
            {
                SwitchStone.RelativeX = -6.402096f;
            }
            
            if (SwitchStone.Parent == null)
            {
                SwitchStone.Y = 9.488792f;
            }
            else
            {
                SwitchStone.RelativeY = 9.488792f;
            }
            // The three-name target list is reassigned with identical text and order: StoneTrap,
            // Door1, DoorTopLeft.
            SwitchStone.ConnectedEntities = "StoneTrap;Door1;DoorTopLeft";
            SwitchDoorTopLeftFailsafe.AddToManagers(mLayer);
            
            if (SwitchDoorTopLeftFailsafe.Parent == null)
            {
                SwitchDoorTopLeftFailsafe.X = 5.275104f;
            }
            else
            {
                SwitchDoorTopLeftFailsafe.RelativeX = 5.275104f;
            }
            
            if (SwitchDoorTopLeftFailsafe.Parent == null)
            {
                SwitchDoorTopLeftFailsafe.Y = 7.357964f;
            }
            else
            {
                SwitchDoorTopLeftFailsafe.RelativeY = 7.357964f;
            }
            SwitchDoorTopLeftFailsafe.ConnectedEntities = "DoorTopLeft";
            // The failsafe switch is re-marked Invisible every time this method runs.
            SwitchDoorTopLeftFailsafe.Invisible = true;
            DoorTopLeft.AddToManagers(mLayer);
            
            if (DoorTopLeft.Parent == null)
            {
                DoorTopLeft.X = -3.842121f;
            }
            else
            {
                DoorTopLeft.RelativeX = -3.842121f;
            }
            
            if (DoorTopLeft.Parent == null)
            {
                DoorTopLeft.Y = 9.318448f;
            }
            else
            {
                DoorTopLeft.RelativeY = 9.318448f;
            }
            // DoorTopLeft's Activated flag, rotation and OneBar state are reapplied in the same
            // order as in PostInitialize.
            DoorTopLeft.Activated = true;
            
            if (DoorTopLeft.Parent == null)
            {
                DoorTopLeft.RotationZ = 1.570796f;
            }
            else
            {
                DoorTopLeft.RelativeRotationZ = 1.570796f;
            }
            DoorTopLeft.CurrentState = EvnoTor.Entities.Activators.Puzzle.Door.VariableState.OneBar;
            // Checkpoints again receive positions only after registration.
            CheckpointInstance.AddToManagers(mLayer);
            
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = 2.65433f;
            }
            else
            {
                CheckpointInstance.RelativeX = 2.65433f;
            }
            
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = -13.45492f;
            }
            else
            {
                CheckpointInstance.RelativeY = -13.45492f;
            }
            CheckpointInstance2.AddToManagers(mLayer);
            
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = 18.46727f;
            }
            else
            {
                CheckpointInstance2.RelativeX = 18.46727f;
            }
            
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = 10.41854f;
            }
            else
            {
                CheckpointInstance2.RelativeY = 10.41854f;
            }
            CheckpointInstance3.AddToManagers(mLayer);
            
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = 10.61491f;
            }
            else
            {
                CheckpointInstance3.RelativeX = 10.61491f;
            }
            
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = 4.102777f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 4.102777f;
            }
            CheckpointInstance4.AddToManagers(mLayer);
            
            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.X = 12.36114f;
            }
            else
            {
                CheckpointInstance4.RelativeX = 12.36114f;
            }
            
            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.Y = 4.059407f;
            }
            else
            {
                CheckpointInstance4.RelativeY = 4.059407f;
            }
            CheckpointInstance5.AddToManagers(mLayer);
            
            if (CheckpointInstance5.Parent == null)
            {
                CheckpointInstance5.X = -4.865237f;
            }
            else
            {
                CheckpointInstance5.RelativeX = -4.865237f;
            }
            
            if (CheckpointInstance5.Parent == null)
            {
                CheckpointInstance5.Y = 7.255507f;
            }
            else
            {
                CheckpointInstance5.RelativeY = 7.255507f;
            }
            DirectionChangeInstance9.AddToManagers(mLayer);
            
            if (DirectionChangeInstance9.Parent == null)
            {
                DirectionChangeInstance9.X = 10.64676f;
            }
            else
            {
                DirectionChangeInstance9.RelativeX = 10.64676f;
            }
            
            if (DirectionChangeInstance9.Parent == null)
            {
                DirectionChangeInstance9.Y = 10.46112f;
            }
            else
            {
                DirectionChangeInstance9.RelativeY = 10.46112f;
            }
            SpiderInstance.AddToManagers(mLayer);
            
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.X = 22.47688f;
            }
            else
            {
                SpiderInstance.RelativeX = 22.47688f;
            }
            
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.Y = 6.05278f;
            }
            else
            {
                SpiderInstance.RelativeY = 6.05278f;
            }
            // SpiderInstance's WalkLeft is reset to false after registration.
            SpiderInstance.WalkLeft = false;
            SpikeTrapInstance2.AddToManagers(mLayer);
            
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.X = -22.88939f;
            }
            else
            {
                SpikeTrapInstance2.RelativeX = -22.88939f;
            }
            
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.Y = 12.55327f;
            }
            else
            {
                SpikeTrapInstance2.RelativeY = 12.55327f;
            }
            SpikeTrapInstance2.recurring = 4;
            SpikeTrapInstance2.SpikeNatural = true;
            // StartTime is the final assignment here, as it is in PostInitialize.
            StartTime = 1;
        }
        /// <summary>
        /// Adds nothing to the base behaviour. The base conversion runs, and no entity or level
        /// file of this screen is touched here.
        /// </summary>
        public override void ConvertToManuallyUpdated ()
        {
            base.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// Loads this level's four files into the static fields for the named content manager. The
        /// new modifier hides LevelBase.LoadStaticContent, so the base version runs only through
        /// the explicit call below. The sequence is: validation, base content, the four files, then
        /// CustomLoadStaticContent.
        /// </summary>
        public static new void LoadStaticContent (string contentManagerName)
        {
            // A null or empty name is rejected before the base loads anything, so a bad argument
            // leaves every static field as it was.
            if (string.IsNullOrEmpty(contentManagerName))
            {
               throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }

            // Base content is loaded before this level's files, so any shared level content
            // already exists by the time the scenes load.
            LevelBase.LoadStaticContent(contentManagerName);
            #region Load Screen Files
            
            // Each file is loaded by path into the named content manager and stored in its static
            // field. The two .scnx files become Scene objects and the two .shcx files become
            // ShapeCollections, matching the field types.
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level6/past.scnx", contentManagerName);
            Past = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level6/past.scnx", contentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level6/present.scnx", contentManagerName);
            Present = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level6/present.scnx", contentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level6/presentcollision.shcx", contentManagerName);
            PresentCollision = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level6/presentcollision.shcx", contentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level6/pastcollision.shcx", contentManagerName);
            PastCollision = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level6/pastcollision.shcx", contentManagerName);

            #endregion

            #region Load States
            #endregion


            // The custom hook runs only after all four static fields have been assigned.
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Callers that compile against this get an obsolete warning pointing them to GetFile,
        /// which returns exactly the same values for the same names.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            // Names are matched exactly and case-sensitively, as a C# string switch does, so
            // "past" falls through to null.
            switch(memberName)
            {
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
                case  "PresentCollision":
                    return PresentCollision;
                case  "PastCollision":
                    return PastCollision;
            }
            // Any other name, including null, returns null rather than throwing an exception.
            return null;
        }
        /// <summary>
        /// Maps the four file names to their static objects. The result is null if
        /// LoadStaticContent has not run, or if Destroy has nulled the field.
        /// </summary>
        public static object GetFile (string memberName)
        {
            switch(memberName)
            {
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
                case  "PresentCollision":
                    return PresentCollision;
                case  "PastCollision":
                    return PastCollision;
            }
            return null;
        }
        /// <summary>
        /// This instance method uses the same four-name mapping, still returning the static objects
        /// shared by every Level6 instance.
        /// </summary>
        object GetMember (string memberName)
        {
            switch(memberName)
            {
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
                case  "PresentCollision":
                    return PresentCollision;
                case  "PastCollision":
                    return PastCollision;
            }
            return null;
        }
    }
}
