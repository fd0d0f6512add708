/*
 * Builds and runs one level screen: it loads two scene layouts and two collision shape sets into
 * static fields, creates the level's traps, switches, loose platforms, enemies, checkpoints, gate,
 * portal and direction markers, places each one at fixed coordinates, and tears everything down
 * again. The calls run in this order: LoadStaticContent, then Initialize, which creates the
 * entities and hands the layouts and collision sets to LevelBase, then PostInitialize and
 * AddToManagersBottomUp, which both apply the same placement values, then Activity once per frame,
 * then Destroy. Switches find their targets through Name strings assigned in Initialize. Nine
 * spiders and the four checkpoints are ticked, destroyed and converted by this class itself, while
 * every other entity is added to the base LevelObjects list instead.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Screens;
using FlatRedBall.Math;
using EvnoTor.Entities;
using Microsoft.Xna.Framework.Graphics;
using EvnoTor.Entities.Activators.StateChanger;
using FlatRedBall.Graphics;
using EvnoTor.Entities.Activators.Traps;
using EvnoTor.Entities.Activators;
using EvnoTor.Entities.Activators.Puzzle;
using EvnoTor.Entities.Character.Enemies;

namespace EvnoTor.Screens
{
    /// <summary>
    /// Screen for the fourth level, built on LevelBase, which supplies the layout and collision
    /// fields, HeroInstance, LevelObjects, mLayer, StartTime, NextScreen and the pause and finish
    /// flags used below.
    /// </summary>
    public class Level4 : LevelBase
    {
        /// <summary>
        /// Scene loaded from past.scnx by LoadStaticContent. Because the field is static, every
        /// Level4 instance shares this one object. Initialize copies it into the base PastLayout
        /// field, and Activity manages it through that field. Destroy either sets it to null or
        /// keeps it loaded, depending on the content manager name and the unload flag.
        /// </summary>
        protected static FlatRedBall.Scene Past;
        /// <summary>
        /// Scene loaded from present.scnx. It follows the same life cycle as Past: it is loaded
        /// statically, copied to PresentLayout in Initialize, managed each frame through that copy,
        /// and nulled or kept loaded by Destroy.
        /// </summary>
        protected static FlatRedBall.Scene Present;
        /// <summary>
        /// Shape collection loaded from pastcollisionfile.shcx and handed to LevelBase as
        /// LevelPastCollision. Once Destroy's unload branch has set it to null, it stays null until
        /// LoadStaticContent runs again.
        /// </summary>
        protected static FlatRedBall.Math.Geometry.ShapeCollection PastCollisionFile;
        /// <summary>
        /// Shape collection loaded from presentcollisionfile.shcx. Initialize hands it to LevelBase
        /// as LevelPresentCollision, and it is released the same way as PastCollisionFile.
        /// </summary>
        protected static FlatRedBall.Math.Geometry.ShapeCollection PresentCollisionFile;
        /// <summary>
        /// This arrow trap is placed with Activated true, FireRate 0.2 and a half-turn rotation.
        /// FirstSwitch refers to it by the text "ArrowFirstTrap", so its Name must keep that exact
        /// spelling.
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowFirstTrap;
        /// <summary>
        /// This arrow trap is the target of SwitchActivateFinish, which refers to it by the text
        /// "ArrowFinishUpper".
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowFinishUpper;
        /// <summary>
        /// This arrow trap is the target of SwitchDeactivteFinish, which refers to it by the text
        /// "ArrowFinish".
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowFinish;
        /// <summary>
        /// There are four switches. Each one names its target in a ConnectedEntities string rather
        /// than holding a field reference, so a link holds only while that string matches the
        /// target's Name set in Initialize.
        /// </summary>
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchFinishSpike;
        private EvnoTor.Entities.Activators.Puzzle.Switch FirstSwitch;
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchDeactivteFinish;
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchActivateFinish;
        /// <summary>
        /// This is the one spike trap given Activated true and recurring 8, and it is not marked
        /// SpikeNatural. SwitchFinishSpike targets it by the text "SpikeTrapFinishSwitch".
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapFinishSwitch;
        /// <summary>
        /// The first three spiders. They are placed in PostInitialize and also added to
        /// LevelObjects there, unlike spiders 4 through 12.
        /// </summary>
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance3;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance2;
        /// <summary>
        /// Six arrow traps. Five of them sit at Y near -1.49 and are turned pi radians.
        /// ArrowTrapInstance6 sits lower and is turned -pi/2 instead. Traps 9, 4, 5 and 7 get
        /// ProjectileTimer values that step up by 0.6.
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance6;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance2;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance9;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance4;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance5;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance7;
        /// <summary>
        /// The portal is placed at about (2.32, 11.70) and added to LevelObjects; no other property
        /// is set on it in this class.
        /// </summary>
        private EvnoTor.Entities.Activators.StateChanger.Portal PortalInstance;
        /// <summary>
        /// Four spike traps, each set SpikeNatural true with recurring values of 36, 36, 80 and 50
        /// (for traps 5, 4, 3 and 2 respectively).
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance5;
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance4;
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance3;
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance2;
        /// <summary>
        /// Eleven large loose platforms, each put into the PresentLarge state after placement.
        /// Eight of them form a row at Y about -10.62, spaced about 1.33 apart in X: 0.47, 1.81,
        /// 3.14, 4.47, 5.80, 7.12, 8.45 and 9.77.
        /// </summary>
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform11;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform10;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform9;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform8;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform7;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform5;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform6;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform4;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform3;
        private EvnoTor.Entities.Activators.LoosePlatform LargeLoosePlatform2;
        /// <summary>
        /// Ten plain loose platforms that keep the state their constructor gives them. Instances 9,
        /// 7, 6 and 5 get DestroyedTime 2. Instances 11, 10, 2 and 3 share Y about -5.34.
        /// </summary>
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance10;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance11;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance9;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance8;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance7;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance6;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance5;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance4;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance3;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance2;
        /// <summary>
        /// The gate is placed at about (21.79, 3.88) and added to LevelObjects with no other
        /// property set here.
        /// </summary>
        private EvnoTor.Entities.Activators.StateChanger.Gate GateInstance;
        /// <summary>
        /// Six direction-change markers. Each gets only a position and a place in LevelObjects.
        /// </summary>
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance;
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance2;
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance3;
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance4;
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance5;
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance6;
        /// <summary>
        /// Spiders 4 through 12 are created in Initialize like the rest but are not added to
        /// LevelObjects. Instead, this class calls their Activity, Destroy, Detach and
        /// ConvertToManuallyUpdated directly, so a new spider of this kind must be added to all
        /// four of those places.
        /// </summary>
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance4;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance5;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance6;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance7;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance8;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance9;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance10;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance11;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance12;
        /// <summary>
        /// The four checkpoints are handled like spiders 4 through 12: this class places them and
        /// ticks, destroys and converts them itself. CheckpointInstance2 is the only one given a
        /// DestroyedTime.
        /// </summary>
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance4;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance3;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance2;

        /// <summary>
        /// Hook run once by AddToManagers, directly after base.AddToManagers has returned. Code
        /// added here therefore sees the level's objects after the base has registered them.
        /// </summary>
        private void CustomInitialize()
        {


        }

        /// <summary>
        /// Per-frame hook run from Activity after base.Activity. It is skipped on any frame where
        /// IsActivityFinished is true, and it receives firstTimeCalled unchanged.
        /// </summary>
        private void CustomActivity(bool firstTimeCalled)
        {


        }

        /// <summary>
        /// Hook run as the very last step of Destroy, after base.Destroy and after the static
        /// assets may already have been set to null. Code added here must not assume Past, Present
        /// or the collision files still exist.
        /// </summary>
        private void CustomDestroy()
        {


        }

        /// <summary>
        /// Static hook run at the end of LoadStaticContent, after the four asset files and the
        /// Spider and Checkpoint content are loaded. Because it is static, it can reach only static
        /// state.
        /// </summary>
        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// The constructor creates nothing; every entity field stays null until Initialize runs.
        /// Activity, PostInitialize or Destroy called before Initialize would therefore dereference
        /// null fields.
        /// </summary>
        public Level4()
        {

        }

        /// <summary>
        /// Initialize sets the level up in this order: it loads the static content, passes the
        /// layouts and collision sets to the base, creates and names every entity, sets the next
        /// screen, and finally calls base.Initialize.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            // Content must be loaded first because the four assignments below read the static
            // fields. After a Destroy that set those fields to null, skipping this call would hand
            // null layouts and collision sets to LevelBase.
            LoadStaticContent(ContentManagerName);
            // From here on LevelBase holds its own references. Activity calls ManageAll through
            // PresentLayout and PastLayout, not through the statics, so those base fields must be
            // set before the first frame runs.
            LevelPresentCollision = PresentCollisionFile;
            PresentLayout = Present;
            PastLayout = Past;
            LevelPastCollision = PastCollisionFile;
            // Every entity is built with this screen's content manager and false as the second
            // argument. AddToManagersBottomUp later calls AddToManagers(mLayer) on each one
            // explicitly. Each entity is then given a Name equal to its field name.
            ArrowFirstTrap = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowFirstTrap.Name = "ArrowFirstTrap";
            ArrowFinishUpper = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowFinishUpper.Name = "ArrowFinishUpper";
            ArrowFinish = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowFinish.Name = "ArrowFinish";
            // The switch Names are not what links them to their targets. What matters is each
            // switch's own ConnectedEntities text, which must match the target Names assigned in
            // this method.
            SwitchFinishSpike = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchFinishSpike.Name = "SwitchFinishSpike";
            FirstSwitch = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            FirstSwitch.Name = "FirstSwitch";
            SwitchDeactivteFinish = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchDeactivteFinish.Name = "SwitchDeactivteFinish";
            SwitchActivateFinish = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchActivateFinish.Name = "SwitchActivateFinish";
            // The Name set on this trap is the exact text that SwitchFinishSpike stores in its
            // ConnectedEntities.
            SpikeTrapFinishSwitch = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapFinishSwitch.Name = "SpikeTrapFinishSwitch";
            // These three spiders go into LevelObjects during PostInitialize; the base list then
            // carries them, rather than the explicit calls in Activity.
            SpiderInstance = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance.Name = "SpiderInstance";
            SpiderInstance3 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance3.Name = "SpiderInstance3";
            SpiderInstance2 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance2.Name = "SpiderInstance2";
            // The arrow traps that no switch refers to still get Names, consistent with every
            // other entity created in this method.
            ArrowTrapInstance6 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance6.Name = "ArrowTrapInstance6";
            ArrowTrapInstance2 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance2.Name = "ArrowTrapInstance2";
            ArrowTrapInstance9 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance9.Name = "ArrowTrapInstance9";
            ArrowTrapInstance4 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance4.Name = "ArrowTrapInstance4";
            ArrowTrapInstance5 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance5.Name = "ArrowTrapInstance5";
            ArrowTrapInstance7 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance7.Name = "ArrowTrapInstance7";
            // There is a single portal, placed in PostInitialize near the upper middle of the
            // level at about (2.32, 11.70).
            PortalInstance = new EvnoTor.Entities.Activators.StateChanger.Portal(ContentManagerName, false);
            PortalInstance.Name = "PortalInstance";
            // The four SpikeNatural spike traps are created here; PostInitialize gives each one
            // its own recurring value.
            SpikeTrapInstance5 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance5.Name = "SpikeTrapInstance5";
            SpikeTrapInstance4 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance4.Name = "SpikeTrapInstance4";
            SpikeTrapInstance3 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance3.Name = "SpikeTrapInstance3";
            SpikeTrapInstance2 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance2.Name = "SpikeTrapInstance2";
            // Large and plain loose platforms share one class and differ only in the values set on
            // them later. The large ones get CurrentState PresentLarge during placement.
            LargeLoosePlatform = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform.Name = "LargeLoosePlatform";
            LargeLoosePlatform11 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform11.Name = "LargeLoosePlatform11";
            LargeLoosePlatform10 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform10.Name = "LargeLoosePlatform10";
            LargeLoosePlatform9 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform9.Name = "LargeLoosePlatform9";
            LargeLoosePlatform8 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform8.Name = "LargeLoosePlatform8";
            LargeLoosePlatform7 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform7.Name = "LargeLoosePlatform7";
            LargeLoosePlatform5 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform5.Name = "LargeLoosePlatform5";
            LargeLoosePlatform6 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform6.Name = "LargeLoosePlatform6";
            LargeLoosePlatform4 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform4.Name = "LargeLoosePlatform4";
            LargeLoosePlatform3 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform3.Name = "LargeLoosePlatform3";
            LargeLoosePlatform2 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LargeLoosePlatform2.Name = "LargeLoosePlatform2";
            LoosePlatformInstance10 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance10.Name = "LoosePlatformInstance10";
            LoosePlatformInstance11 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance11.Name = "LoosePlatformInstance11";
            LoosePlatformInstance9 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance9.Name = "LoosePlatformInstance9";
            LoosePlatformInstance8 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance8.Name = "LoosePlatformInstance8";
            LoosePlatformInstance7 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance7.Name = "LoosePlatformInstance7";
            LoosePlatformInstance6 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance6.Name = "LoosePlatformInstance6";
            LoosePlatformInstance5 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance5.Name = "LoosePlatformInstance5";
            LoosePlatformInstance4 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance4.Name = "LoosePlatformInstance4";
            LoosePlatformInstance3 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance3.Name = "LoosePlatformInstance3";
            LoosePlatformInstance2 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance2.Name = "LoosePlatformInstance2";
            // The gate is created with the same constructor pattern as the other entities; no
            // Gate-specific value is set on it in this class.
            GateInstance = new EvnoTor.Entities.Activators.StateChanger.Gate(ContentManagerName, false);
            GateInstance.Name = "GateInstance";
            // The direction-change markers are created here and, like most entities, are added to
            // LevelObjects in PostInitialize.
            DirectionChangeInstance = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance.Name = "DirectionChangeInstance";
            DirectionChangeInstance2 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance2.Name = "DirectionChangeInstance2";
            DirectionChangeInstance3 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance3.Name = "DirectionChangeInstance3";
            DirectionChangeInstance4 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance4.Name = "DirectionChangeInstance4";
            DirectionChangeInstance5 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance5.Name = "DirectionChangeInstance5";
            DirectionChangeInstance6 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance6.Name = "DirectionChangeInstance6";
            // These nine spiders are the ones that Activity, Destroy and ConvertToManuallyUpdated
            // handle by name. Creating one here without adding it to those methods leaves it
            // without a per-frame Activity call.
            SpiderInstance4 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance4.Name = "SpiderInstance4";
            SpiderInstance5 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance5.Name = "SpiderInstance5";
            SpiderInstance6 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance6.Name = "SpiderInstance6";
            SpiderInstance7 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance7.Name = "SpiderInstance7";
            SpiderInstance8 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance8.Name = "SpiderInstance8";
            SpiderInstance9 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance9.Name = "SpiderInstance9";
            SpiderInstance10 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance10.Name = "SpiderInstance10";
            SpiderInstance11 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance11.Name = "SpiderInstance11";
            SpiderInstance12 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance12.Name = "SpiderInstance12";
            // The checkpoints are handled by name in the same methods as spiders 4 through 12, so
            // adding or removing one means editing Initialize, PostInitialize,
            // AddToManagersBottomUp, Activity, Destroy and ConvertToManuallyUpdated together.
            CheckpointInstance = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance.Name = "CheckpointInstance";
            CheckpointInstance4 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance4.Name = "CheckpointInstance4";
            CheckpointInstance3 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance3.Name = "CheckpointInstance3";
            CheckpointInstance2 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance2.Name = "CheckpointInstance2";


            // Stores Level5's full type name as a string. Using typeof keeps the reference checked
            // at build time, so renaming Level5 shows up as a build error rather than a wrong name
            // at run time.
            NextScreen = typeof(Level5).FullName;

            // The base Initialize is called last, once the statics, the base layout and collision
            // fields, every entity field and NextScreen have all been set.
            base.Initialize(addToManagers);
        }

        /// <summary>
        /// Registration runs in two stages: the base registers its objects first, and only then
        /// does the screen's own initialization hook run.
        /// </summary>
        public override void AddToManagers()
        {
            base.AddToManagers();
            // The hook runs after base.AddToManagers so that anything it changes is not
            // overwritten by the base's own registration step.
            CustomInitialize();
        }


        /// <summary>
        /// Per-frame update. The directly owned spiders and checkpoints advance only when the
        /// screen is not paused, the base update runs every frame, the custom hook runs while
        /// activity is unfinished, and both scene layouts are managed on every call.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            // While IsPaused is true, none of the thirteen directly owned entities advance, so
            // they freeze in place even though the base Activity below still runs.
            if (!IsPaused)
            {
                // The spiders are ticked in field order, 4 through 12. Spider order only matters
                // if one spider's Activity reads another's state.
                SpiderInstance4.Activity();
                SpiderInstance5.Activity();
                SpiderInstance6.Activity();
                SpiderInstance7.Activity();
                SpiderInstance8.Activity();
                SpiderInstance9.Activity();
                SpiderInstance10.Activity();
                SpiderInstance11.Activity();
                SpiderInstance12.Activity();
                // The checkpoints are ticked in field order rather than by number:
                // CheckpointInstance, 4, 3, then 2.
                CheckpointInstance.Activity();
                CheckpointInstance4.Activity();
                CheckpointInstance3.Activity();
                CheckpointInstance2.Activity();
            }
            
            // The base update is called outside the pause check, so whatever LevelBase does per
            // frame still happens while paused.
            base.Activity(firstTimeCalled);

            // Once the screen reports its activity as finished, only the custom hook is skipped;
            // the scene management below still runs.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }


            // Both layouts are managed on every frame, regardless of the pause or finished state.
            // Because these are the base copies set in Initialize, Activity must not run before
            // Initialize.
            PresentLayout.ManageAll();
            PastLayout.ManageAll();
        }

        /// <summary>
        /// Teardown runs in this order: the projectile factory is cleared first, then the four
        /// static assets, then the thirteen directly owned entities, then the base, and finally the
        /// custom hook.
        /// </summary>
        public override void Destroy()
        {
            // The factory's static Destroy is called before any level object is removed, as the
            // first step of teardown.
            EvnoTor.Factories.ProjectileFactory.Destroy();
                
            // Each static asset goes through the same pair of checks. For example, with
            // UnloadsContentManagerWhenDestroyed true and a content manager name other than
            // "Global", the first branch runs. With the name "Global", or with the flag false, the
            // else branch runs instead.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                // Inside this branch the argument ContentManagerName != "Global" has already been
                // tested, so it is always true here.
                Past.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                // On the keep path the scene is removed from the managers with false, and the
                // static reference survives for the next screen that uses it.
                Past.RemoveFromManagers(false);
            }
            // On the unload path the static reference is cleared, so the next Initialize must
            // reload it through LoadStaticContent.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Past = null;
            }
            else
            {
                // On the keep path MakeOneWay is called on the scene that stays loaded, while the
                // static field keeps pointing at it.
                Past.MakeOneWay ();
            }
            // The Present scene follows the same two checks as Past, with the same argument values
            // in each branch.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Present.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                Present.RemoveFromManagers(false);
            }
            // Clearing Present also leaves the base PresentLayout field pointing at the old scene
            // until Initialize assigns it again.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Present = null;
            }
            else
            {
                Present.MakeOneWay ();
            }
            // The past collision set is removed with the same rule as the scenes: the argument is
            // true on the unload path and false otherwise.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                PastCollisionFile.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                PastCollisionFile.RemoveFromManagers(false);
            }
            // On the unload path the field is set to null. The base LevelPastCollision field keeps
            // whatever reference Initialize gave it.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                PastCollisionFile = null;
            }
            else
            {
                PastCollisionFile.MakeOneWay ();
            }
            // The present collision set is removed with the same rule, evaluated in the same order
            // as the three assets before it.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                PresentCollisionFile.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                PresentCollisionFile.RemoveFromManagers(false);
            }
            // This is the last of the four static assets. After this step, the unload path has
            // left every static field null.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                PresentCollisionFile = null;
            }
            else
            {
                PresentCollisionFile.MakeOneWay ();
            }
            // Each directly owned entity is destroyed and then detached, guarded by a null check.
            // The check lets Destroy run on a screen where Initialize never created the entity.
            if (SpiderInstance4 != null)
            {
                SpiderInstance4.Destroy();
                SpiderInstance4.Detach();
            }
            if (SpiderInstance5 != null)
            {
                SpiderInstance5.Destroy();
                SpiderInstance5.Detach();
            }
            if (SpiderInstance6 != null)
            {
                SpiderInstance6.Destroy();
                SpiderInstance6.Detach();
            }
            if (SpiderInstance7 != null)
            {
                SpiderInstance7.Destroy();
                SpiderInstance7.Detach();
            }
            if (SpiderInstance8 != null)
            {
                SpiderInstance8.Destroy();
                SpiderInstance8.Detach();
            }
            if (SpiderInstance9 != null)
            {
                SpiderInstance9.Destroy();
                SpiderInstance9.Detach();
            }
            if (SpiderInstance10 != null)
            {
                SpiderInstance10.Destroy();
                SpiderInstance10.Detach();
            }
            if (SpiderInstance11 != null)
            {
                SpiderInstance11.Destroy();
                SpiderInstance11.Detach();
            }
            if (SpiderInstance12 != null)
            {
                SpiderInstance12.Destroy();
                SpiderInstance12.Detach();
            }
            // The checkpoints are released the same way as the spiders, in field order:
            // CheckpointInstance, 4, 3, then 2.
            if (CheckpointInstance != null)
            {
                CheckpointInstance.Destroy();
                CheckpointInstance.Detach();
            }
            if (CheckpointInstance4 != null)
            {
                CheckpointInstance4.Destroy();
                CheckpointInstance4.Detach();
            }
            if (CheckpointInstance3 != null)
            {
                CheckpointInstance3.Destroy();
                CheckpointInstance3.Detach();
            }
            if (CheckpointInstance2 != null)
            {
                CheckpointInstance2.Destroy();
                CheckpointInstance2.Detach();
            }

            // The base teardown runs after this class has released its own assets and entities.
            base.Destroy();

            // The custom hook runs last, when the static assets may already be null and the base
            // has finished its teardown.
            CustomDestroy();

        }

        /// <summary>
        /// PostInitialize places every object at its starting position and sets its properties, and
        /// adds all entities except spiders 4 through 12 and the checkpoints to LevelObjects.
        /// AddToManagersBottomUp repeats the same values, so a changed position or property must be
        /// edited in both methods or the two will disagree.
        /// </summary>
        public override void PostInitialize()
        {
            // The global ShapeManager flag is saved here and switched on for the whole method, and
            // the saved value is restored at the end. Any early return added between these points
            // would leave the flag switched on for the rest of the program.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // The base PostInitialize also runs while the flag is switched on, so shapes it makes
            // visible are not added to the ShapeManager either.
            base.PostInitialize();
            // FlatRedBall positions an attached object from its parent plus its Relative values,
            // so writing X on an attached object would not hold. Each placement in this method
            // therefore writes X or Y when Parent is null, and RelativeX or RelativeY otherwise.
            if (HeroInstance.Parent == null)
            {
                HeroInstance.X = -45.47084f;
            }
            else
            {
                HeroInstance.RelativeX = -45.47084f;
            }
            if (HeroInstance.Parent == null)
            {
                HeroInstance.Y = -7.801143f;
            }
            else
            {
                HeroInstance.RelativeY = -7.801143f;
            }
                        // The trap is added to LevelObjects before its position is set. The list
                        // holds the object itself, so the values set afterwards are the ones it
                        // sees.
                        LevelObjects.Add(ArrowFirstTrap);
            if (ArrowFirstTrap.Parent == null)
            {
                ArrowFirstTrap.X = -20.40798f;
            }
            else
            {
                ArrowFirstTrap.RelativeX = -20.40798f;
            }
            if (ArrowFirstTrap.Parent == null)
            {
                ArrowFirstTrap.Y = -3.865667f;
            }
            else
            {
                ArrowFirstTrap.RelativeY = -3.865667f;
            }
            // Activated true and FireRate 0.2 are set only on the three arrow traps that the
            // switches refer to. The six other arrow traps keep their constructor values for both
            // properties.
            ArrowFirstTrap.Activated = true;
            // 3.141593 is pi rounded, so the trap is turned half a turn. It pairs with DegreeToRad
            // 180 two lines below (180 × pi / 180 = 3.141593), so the two values must be changed
            // together.
            if (ArrowFirstTrap.Parent == null)
            {
                ArrowFirstTrap.RotationZ = 3.141593f;
            }
            else
            {
                ArrowFirstTrap.RelativeRotationZ = 3.141593f;
            }
            // DegreeToRad holds the same angle as RotationZ, written in degrees.
            ArrowFirstTrap.FireRate = 0.2f;
            ArrowFirstTrap.DegreeToRad = 180f;
            // ArrowFinishUpper is set up exactly like ArrowFirstTrap except for its position,
            // about (22.88, 8.77).
            LevelObjects.Add(ArrowFinishUpper);
            if (ArrowFinishUpper.Parent == null)
            {
                ArrowFinishUpper.X = 22.87827f;
            }
            else
            {
                ArrowFinishUpper.RelativeX = 22.87827f;
            }
            if (ArrowFinishUpper.Parent == null)
            {
                ArrowFinishUpper.Y = 8.770156f;
            }
            else
            {
                ArrowFinishUpper.RelativeY = 8.770156f;
            }
            ArrowFinishUpper.Activated = true;
            if (ArrowFinishUpper.Parent == null)
            {
                ArrowFinishUpper.RotationZ = 3.141593f;
            }
            else
            {
                ArrowFinishUpper.RelativeRotationZ = 3.141593f;
            }
            ArrowFinishUpper.FireRate = 0.2f;
            ArrowFinishUpper.DegreeToRad = 180f;
            // ArrowFinish sits at about (19.60, 5.57), roughly 3.3 to the left of and 3.2 below
            // ArrowFinishUpper, with the same rotation and FireRate.
            LevelObjects.Add(ArrowFinish);
            if (ArrowFinish.Parent == null)
            {
                ArrowFinish.X = 19.60256f;
            }
            else
            {
                ArrowFinish.RelativeX = 19.60256f;
            }
            if (ArrowFinish.Parent == null)
            {
                ArrowFinish.Y = 5.565366f;
            }
            else
            {
                ArrowFinish.RelativeY = 5.565366f;
            }
            ArrowFinish.Activated = true;
            if (ArrowFinish.Parent == null)
            {
                ArrowFinish.RotationZ = 3.141593f;
            }
            else
            {
                ArrowFinish.RelativeRotationZ = 3.141593f;
            }
            ArrowFinish.FireRate = 0.2f;
            ArrowFinish.DegreeToRad = 180f;
            // SwitchFinishSpike is placed at about (8.41, 11.53). Its target,
            // SpikeTrapFinishSwitch, sits at about (5.67, 9.29).
            LevelObjects.Add(SwitchFinishSpike);
            if (SwitchFinishSpike.Parent == null)
            {
                SwitchFinishSpike.X = 8.41494f;
            }
            else
            {
                SwitchFinishSpike.RelativeX = 8.41494f;
            }
            if (SwitchFinishSpike.Parent == null)
            {
                SwitchFinishSpike.Y = 11.5284f;
            }
            else
            {
                SwitchFinishSpike.RelativeY = 11.5284f;
            }
            // This text must equal the Name given to SpikeTrapFinishSwitch in Initialize; a typo
            // or rename on either side breaks the link without any error.
            SwitchFinishSpike.ConnectedEntities = "SpikeTrapFinishSwitch";
            // FirstSwitch sits about 0.66 left of ArrowFirstTrap and about 0.38 above it: (-21.07,
            // -3.49) against (-20.41, -3.87).
            LevelObjects.Add(FirstSwitch);
            if (FirstSwitch.Parent == null)
            {
                FirstSwitch.X = -21.06953f;
            }
            else
            {
                FirstSwitch.RelativeX = -21.06953f;
            }
            if (FirstSwitch.Parent == null)
            {
                FirstSwitch.Y = -3.487952f;
            }
            else
            {
                FirstSwitch.RelativeY = -3.487952f;
            }
            // This must match ArrowFirstTrap's Name exactly.
            FirstSwitch.ConnectedEntities = "ArrowFirstTrap";
            // SwitchDeactivteFinish is placed at about (21.14, 9.15), about 2.4 to the left of
            // SwitchActivateFinish at almost the same height.
            LevelObjects.Add(SwitchDeactivteFinish);
            if (SwitchDeactivteFinish.Parent == null)
            {
                SwitchDeactivteFinish.X = 21.13514f;
            }
            else
            {
                SwitchDeactivteFinish.RelativeX = 21.13514f;
            }
            if (SwitchDeactivteFinish.Parent == null)
            {
                SwitchDeactivteFinish.Y = 9.148693f;
            }
            else
            {
                SwitchDeactivteFinish.RelativeY = 9.148693f;
            }
            // Although it is placed closer in X to ArrowFinishUpper, this switch targets
            // ArrowFinish; the link comes from this text, not from distance.
            SwitchDeactivteFinish.ConnectedEntities = "ArrowFinish";
            // SwitchActivateFinish sits at about (23.54, 9.15), near ArrowFinishUpper at (22.88,
            // 8.77).
            LevelObjects.Add(SwitchActivateFinish);
            if (SwitchActivateFinish.Parent == null)
            {
                SwitchActivateFinish.X = 23.54187f;
            }
            else
            {
                SwitchActivateFinish.RelativeX = 23.54187f;
            }
            if (SwitchActivateFinish.Parent == null)
            {
                SwitchActivateFinish.Y = 9.147985f;
            }
            else
            {
                SwitchActivateFinish.RelativeY = 9.147985f;
            }
            // This is the only switch whose Activated value is set here, explicitly to false. The
            // other three switches keep whatever their constructor gives them.
            SwitchActivateFinish.Activated = false;
            SwitchActivateFinish.ConnectedEntities = "ArrowFinishUpper";
            // SpikeTrapFinishSwitch is placed at about (5.67, 9.29), below and to the left of the
            // switch that refers to it.
            LevelObjects.Add(SpikeTrapFinishSwitch);
            if (SpikeTrapFinishSwitch.Parent == null)
            {
                SpikeTrapFinishSwitch.X = 5.670609f;
            }
            else
            {
                SpikeTrapFinishSwitch.RelativeX = 5.670609f;
            }
            if (SpikeTrapFinishSwitch.Parent == null)
            {
                SpikeTrapFinishSwitch.Y = 9.29429f;
            }
            else
            {
                SpikeTrapFinishSwitch.RelativeY = 9.29429f;
            }
            // This spike trap is given Activated true and the smallest recurring value used on
            // this level, 8, and is not marked SpikeNatural. The other four spike traps use 36 to
            // 80 and are marked SpikeNatural.
            SpikeTrapFinishSwitch.Activated = true;
            SpikeTrapFinishSwitch.recurring = 8;
            // Spiders 1, 3 and 2 are added to LevelObjects here in that order. Spider 1 is near
            // the hero's start, and spiders 3 and 2 sit about 2.6 apart at Y about -5.14.
            LevelObjects.Add(SpiderInstance);
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.X = -36.47454f;
            }
            else
            {
                SpiderInstance.RelativeX = -36.47454f;
            }
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.Y = -8.413224f;
            }
            else
            {
                SpiderInstance.RelativeY = -8.413224f;
            }
            LevelObjects.Add(SpiderInstance3);
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.X = 6.352439f;
            }
            else
            {
                SpiderInstance3.RelativeX = 6.352439f;
            }
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.Y = -5.138929f;
            }
            else
            {
                SpiderInstance3.RelativeY = -5.138929f;
            }
            LevelObjects.Add(SpiderInstance2);
            if (SpiderInstance2.Parent == null)
            {
                SpiderInstance2.X = 3.773042f;
            }
            else
            {
                SpiderInstance2.RelativeX = 3.773042f;
            }
            if (SpiderInstance2.Parent == null)
            {
                SpiderInstance2.Y = -5.146288f;
            }
            else
            {
                SpiderInstance2.RelativeY = -5.146288f;
            }
            // ArrowTrapInstance6 is placed at about (-27.07, -7.24), lower and further left than
            // the row of five arrow traps near Y -1.49.
            LevelObjects.Add(ArrowTrapInstance6);
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.X = -27.07299f;
            }
            else
            {
                ArrowTrapInstance6.RelativeX = -27.07299f;
            }
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.Y = -7.236328f;
            }
            else
            {
                ArrowTrapInstance6.RelativeY = -7.236328f;
            }
            // -1.570796 is -pi/2, a quarter turn. It pairs with DegreeToRad -90 (-90 × pi / 180 =
            // -1.570796).
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance6.RelativeRotationZ = -1.570796f;
            }
            // Keep this value consistent with RotationZ above, as with the 180 and pi pairs on the
            // other traps.
            ArrowTrapInstance6.DegreeToRad = -90f;
            // ArrowTrapInstance2 lies between traps 9 and 4 in X, yet it is the only one of the
            // five in the row that gets no ProjectileTimer here.
            LevelObjects.Add(ArrowTrapInstance2);
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -9.822142f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -9.822142f;
            }
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.Y = -1.482029f;
            }
            else
            {
                ArrowTrapInstance2.RelativeY = -1.482029f;
            }
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance2.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance2.DegreeToRad = 180f;
            // Trap 9 is the leftmost of the row of five: X positions run -12.25, -9.82, -7.64,
            // -5.59, -3.23 for traps 9, 2, 4, 5 and 7.
            LevelObjects.Add(ArrowTrapInstance9);
            if (ArrowTrapInstance9.Parent == null)
            {
                ArrowTrapInstance9.X = -12.24572f;
            }
            else
            {
                ArrowTrapInstance9.RelativeX = -12.24572f;
            }
            if (ArrowTrapInstance9.Parent == null)
            {
                ArrowTrapInstance9.Y = -1.499687f;
            }
            else
            {
                ArrowTrapInstance9.RelativeY = -1.499687f;
            }
            if (ArrowTrapInstance9.Parent == null)
            {
                ArrowTrapInstance9.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance9.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance9.DegreeToRad = 180f;
            // The ProjectileTimer values step up by 0.6 from left to right across traps 9, 4, 5
            // and 7: 0.6, 1.2, 1.8, 2.4.
            ArrowTrapInstance9.ProjectileTimer = 0.6f;
            LevelObjects.Add(ArrowTrapInstance4);
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.X = -7.643389f;
            }
            else
            {
                ArrowTrapInstance4.RelativeX = -7.643389f;
            }
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.Y = -1.494052f;
            }
            else
            {
                ArrowTrapInstance4.RelativeY = -1.494052f;
            }
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance4.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance4.DegreeToRad = 180f;
            // This is the second step of the 0.6 sequence.
            ArrowTrapInstance4.ProjectileTimer = 1.2f;
            LevelObjects.Add(ArrowTrapInstance5);
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.X = -5.593903f;
            }
            else
            {
                ArrowTrapInstance5.RelativeX = -5.593903f;
            }
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.Y = -1.495807f;
            }
            else
            {
                ArrowTrapInstance5.RelativeY = -1.495807f;
            }
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance5.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance5.DegreeToRad = 180f;
            // This is the third step of the sequence, 3 × 0.6.
            ArrowTrapInstance5.ProjectileTimer = 1.8f;
            LevelObjects.Add(ArrowTrapInstance7);
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.X = -3.234437f;
            }
            else
            {
                ArrowTrapInstance7.RelativeX = -3.234437f;
            }
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.Y = -1.48502f;
            }
            else
            {
                ArrowTrapInstance7.RelativeY = -1.48502f;
            }
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance7.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance7.DegreeToRad = 180f;
            // This is the last step, 4 × 0.6, on the rightmost trap of the row.
            ArrowTrapInstance7.ProjectileTimer = 2.4f;
            // The portal sits at about (2.32, 11.70), near the large loose platform at (4.09,
            // 13.20) and the checkpoint at (0.92, 10.06).
            LevelObjects.Add(PortalInstance);
            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = 2.316891f;
            }
            else
            {
                PortalInstance.RelativeX = 2.316891f;
            }
            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 11.69525f;
            }
            else
            {
                PortalInstance.RelativeY = 11.69525f;
            }
            // The four SpikeNatural traps lie low in the level, between Y -9.15 and -15.15.
            LevelObjects.Add(SpikeTrapInstance5);
            if (SpikeTrapInstance5.Parent == null)
            {
                SpikeTrapInstance5.X = 21.29305f;
            }
            else
            {
                SpikeTrapInstance5.RelativeX = 21.29305f;
            }
            if (SpikeTrapInstance5.Parent == null)
            {
                SpikeTrapInstance5.Y = -9.154122f;
            }
            else
            {
                SpikeTrapInstance5.RelativeY = -9.154122f;
            }
            // recurring and SpikeNatural are set together on each of these four traps. Traps 5 and
            // 4 share 36, trap 3 uses 80 and trap 2 uses 50.
            SpikeTrapInstance5.recurring = 36;
            SpikeTrapInstance5.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstance4);
            if (SpikeTrapInstance4.Parent == null)
            {
                SpikeTrapInstance4.X = -0.0029893f;
            }
            else
            {
                SpikeTrapInstance4.RelativeX = -0.0029893f;
            }
            if (SpikeTrapInstance4.Parent == null)
            {
                SpikeTrapInstance4.Y = -13.3245f;
            }
            else
            {
                SpikeTrapInstance4.RelativeY = -13.3245f;
            }
            SpikeTrapInstance4.recurring = 36;
            SpikeTrapInstance4.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstance3);
            if (SpikeTrapInstance3.Parent == null)
            {
                SpikeTrapInstance3.X = 14.78034f;
            }
            else
            {
                SpikeTrapInstance3.RelativeX = 14.78034f;
            }
            if (SpikeTrapInstance3.Parent == null)
            {
                SpikeTrapInstance3.Y = -14.31625f;
            }
            else
            {
                SpikeTrapInstance3.RelativeY = -14.31625f;
            }
            // This is the largest recurring value set on any spike trap in this class.
            SpikeTrapInstance3.recurring = 80;
            SpikeTrapInstance3.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstance2);
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.X = -40.40416f;
            }
            else
            {
                SpikeTrapInstance2.RelativeX = -40.40416f;
            }
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.Y = -15.15142f;
            }
            else
            {
                SpikeTrapInstance2.RelativeY = -15.15142f;
            }
            SpikeTrapInstance2.recurring = 50;
            SpikeTrapInstance2.SpikeNatural = true;
            // LargeLoosePlatform sits apart from the row of eight, at about (8.63, 2.36).
            LevelObjects.Add(LargeLoosePlatform);
            if (LargeLoosePlatform.Parent == null)
            {
                LargeLoosePlatform.X = 8.632191f;
            }
            else
            {
                LargeLoosePlatform.RelativeX = 8.632191f;
            }
            if (LargeLoosePlatform.Parent == null)
            {
                LargeLoosePlatform.Y = 2.358367f;
            }
            else
            {
                LargeLoosePlatform.RelativeY = 2.358367f;
            }
            // DestroyedTime 2 is set on this platform and on LargeLoosePlatform5 among the large
            // ones; the other nine large platforms keep their constructor value.
            LargeLoosePlatform.DestroyedTime = 2;
            // The state is set after the position. Every large loose platform gets PresentLarge
            // this way, and the plain loose platforms are never given a state here.
            LargeLoosePlatform.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // LargeLoosePlatform11 belongs to the row at Y about -10.62, sitting between 7 (5.80)
            // and 9 (8.45).
            LevelObjects.Add(LargeLoosePlatform11);
            if (LargeLoosePlatform11.Parent == null)
            {
                LargeLoosePlatform11.X = 7.120412f;
            }
            else
            {
                LargeLoosePlatform11.RelativeX = 7.120412f;
            }
            if (LargeLoosePlatform11.Parent == null)
            {
                LargeLoosePlatform11.Y = -10.62084f;
            }
            else
            {
                LargeLoosePlatform11.RelativeY = -10.62084f;
            }
            LargeLoosePlatform11.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LargeLoosePlatform10);
            if (LargeLoosePlatform10.Parent == null)
            {
                LargeLoosePlatform10.X = 4.468153f;
            }
            else
            {
                LargeLoosePlatform10.RelativeX = 4.468153f;
            }
            if (LargeLoosePlatform10.Parent == null)
            {
                LargeLoosePlatform10.Y = -10.62407f;
            }
            else
            {
                LargeLoosePlatform10.RelativeY = -10.62407f;
            }
            LargeLoosePlatform10.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LargeLoosePlatform9);
            if (LargeLoosePlatform9.Parent == null)
            {
                LargeLoosePlatform9.X = 8.446185f;
            }
            else
            {
                LargeLoosePlatform9.RelativeX = 8.446185f;
            }
            if (LargeLoosePlatform9.Parent == null)
            {
                LargeLoosePlatform9.Y = -10.62084f;
            }
            else
            {
                LargeLoosePlatform9.RelativeY = -10.62084f;
            }
            LargeLoosePlatform9.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LargeLoosePlatform8);
            if (LargeLoosePlatform8.Parent == null)
            {
                LargeLoosePlatform8.X = 9.770825f;
            }
            else
            {
                LargeLoosePlatform8.RelativeX = 9.770825f;
            }
            if (LargeLoosePlatform8.Parent == null)
            {
                LargeLoosePlatform8.Y = -10.62074f;
            }
            else
            {
                LargeLoosePlatform8.RelativeY = -10.62074f;
            }
            LargeLoosePlatform8.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LargeLoosePlatform7);
            if (LargeLoosePlatform7.Parent == null)
            {
                LargeLoosePlatform7.X = 5.795611f;
            }
            else
            {
                LargeLoosePlatform7.RelativeX = 5.795611f;
            }
            if (LargeLoosePlatform7.Parent == null)
            {
                LargeLoosePlatform7.Y = -10.62107f;
            }
            else
            {
                LargeLoosePlatform7.RelativeY = -10.62107f;
            }
            LargeLoosePlatform7.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // LargeLoosePlatform5 sits high on the left at about (-27.03, 6.57) and is the second
            // large platform with DestroyedTime 2.
            LevelObjects.Add(LargeLoosePlatform5);
            if (LargeLoosePlatform5.Parent == null)
            {
                LargeLoosePlatform5.X = -27.03463f;
            }
            else
            {
                LargeLoosePlatform5.RelativeX = -27.03463f;
            }
            if (LargeLoosePlatform5.Parent == null)
            {
                LargeLoosePlatform5.Y = 6.565269f;
            }
            else
            {
                LargeLoosePlatform5.RelativeY = 6.565269f;
            }
            LargeLoosePlatform5.DestroyedTime = 2;
            LargeLoosePlatform5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LargeLoosePlatform6);
            if (LargeLoosePlatform6.Parent == null)
            {
                LargeLoosePlatform6.X = 3.135896f;
            }
            else
            {
                LargeLoosePlatform6.RelativeX = 3.135896f;
            }
            if (LargeLoosePlatform6.Parent == null)
            {
                LargeLoosePlatform6.Y = -10.62358f;
            }
            else
            {
                LargeLoosePlatform6.RelativeY = -10.62358f;
            }
            LargeLoosePlatform6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // LargeLoosePlatform4 is the highest large platform, at Y 13.20, near the portal and
            // DirectionChangeInstance4.
            LevelObjects.Add(LargeLoosePlatform4);
            if (LargeLoosePlatform4.Parent == null)
            {
                LargeLoosePlatform4.X = 4.091403f;
            }
            else
            {
                LargeLoosePlatform4.RelativeX = 4.091403f;
            }
            if (LargeLoosePlatform4.Parent == null)
            {
                LargeLoosePlatform4.Y = 13.20063f;
            }
            else
            {
                LargeLoosePlatform4.RelativeY = 13.20063f;
            }
            LargeLoosePlatform4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LargeLoosePlatform3);
            if (LargeLoosePlatform3.Parent == null)
            {
                LargeLoosePlatform3.X = 1.807097f;
            }
            else
            {
                LargeLoosePlatform3.RelativeX = 1.807097f;
            }
            if (LargeLoosePlatform3.Parent == null)
            {
                LargeLoosePlatform3.Y = -10.62334f;
            }
            else
            {
                LargeLoosePlatform3.RelativeY = -10.62334f;
            }
            LargeLoosePlatform3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LargeLoosePlatform2);
            if (LargeLoosePlatform2.Parent == null)
            {
                LargeLoosePlatform2.X = 0.4700056f;
            }
            else
            {
                LargeLoosePlatform2.RelativeX = 0.4700056f;
            }
            if (LargeLoosePlatform2.Parent == null)
            {
                LargeLoosePlatform2.Y = -10.62058f;
            }
            else
            {
                LargeLoosePlatform2.RelativeY = -10.62058f;
            }
            LargeLoosePlatform2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // Plain platforms 11, 10, 2 and 3 form a short row at Y about -5.34, with X values
            // -4.46, -3.79, -2.47 and -1.80: two pairs about 0.67 apart, separated by a gap of
            // about 1.32.
            LevelObjects.Add(LoosePlatformInstance10);
            if (LoosePlatformInstance10.Parent == null)
            {
                LoosePlatformInstance10.X = -3.790737f;
            }
            else
            {
                LoosePlatformInstance10.RelativeX = -3.790737f;
            }
            if (LoosePlatformInstance10.Parent == null)
            {
                LoosePlatformInstance10.Y = -5.33954f;
            }
            else
            {
                LoosePlatformInstance10.RelativeY = -5.33954f;
            }
            LevelObjects.Add(LoosePlatformInstance11);
            if (LoosePlatformInstance11.Parent == null)
            {
                LoosePlatformInstance11.X = -4.459387f;
            }
            else
            {
                LoosePlatformInstance11.RelativeX = -4.459387f;
            }
            if (LoosePlatformInstance11.Parent == null)
            {
                LoosePlatformInstance11.Y = -5.337906f;
            }
            else
            {
                LoosePlatformInstance11.RelativeY = -5.337906f;
            }
            // LoosePlatformInstance9 is one of four plain platforms with DestroyedTime 2.
            // Instances 9, 7 and 5 sit on the far right near X 42 to 45, and instance 6 sits at
            // about X 31.
            LevelObjects.Add(LoosePlatformInstance9);
            if (LoosePlatformInstance9.Parent == null)
            {
                LoosePlatformInstance9.X = 43.08844f;
            }
            else
            {
                LoosePlatformInstance9.RelativeX = 43.08844f;
            }
            if (LoosePlatformInstance9.Parent == null)
            {
                LoosePlatformInstance9.Y = 4.013155f;
            }
            else
            {
                LoosePlatformInstance9.RelativeY = 4.013155f;
            }
            LoosePlatformInstance9.DestroyedTime = 2;
            LevelObjects.Add(LoosePlatformInstance8);
            if (LoosePlatformInstance8.Parent == null)
            {
                LoosePlatformInstance8.X = 10.61891f;
            }
            else
            {
                LoosePlatformInstance8.RelativeX = 10.61891f;
            }
            if (LoosePlatformInstance8.Parent == null)
            {
                LoosePlatformInstance8.Y = -5.871404f;
            }
            else
            {
                LoosePlatformInstance8.RelativeY = -5.871404f;
            }
            LevelObjects.Add(LoosePlatformInstance7);
            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.X = 42.20659f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = 42.20659f;
            }
            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.Y = 2.906698f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = 2.906698f;
            }
            LoosePlatformInstance7.DestroyedTime = 2;
            LevelObjects.Add(LoosePlatformInstance6);
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = 31.09305f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = 31.09305f;
            }
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -2.378381f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -2.378381f;
            }
            LoosePlatformInstance6.DestroyedTime = 2;
            LevelObjects.Add(LoosePlatformInstance5);
            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.X = 44.89067f;
            }
            else
            {
                LoosePlatformInstance5.RelativeX = 44.89067f;
            }
            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.Y = 6.238642f;
            }
            else
            {
                LoosePlatformInstance5.RelativeY = 6.238642f;
            }
            LoosePlatformInstance5.DestroyedTime = 2;
            LevelObjects.Add(LoosePlatformInstance4);
            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.X = 11.88394f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = 11.88394f;
            }
            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.Y = -7.291117f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = -7.291117f;
            }
            LevelObjects.Add(LoosePlatformInstance3);
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.X = -1.803712f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = -1.803712f;
            }
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.Y = -5.336777f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = -5.336777f;
            }
            LevelObjects.Add(LoosePlatformInstance2);
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.X = -2.471621f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = -2.471621f;
            }
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.Y = -5.338976f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = -5.338976f;
            }
            // The gate is placed at about (21.79, 3.88), between ArrowFinish and
            // DirectionChangeInstance5.
            LevelObjects.Add(GateInstance);
            if (GateInstance.Parent == null)
            {
                GateInstance.X = 21.7885f;
            }
            else
            {
                GateInstance.RelativeX = 21.7885f;
            }
            if (GateInstance.Parent == null)
            {
                GateInstance.Y = 3.880633f;
            }
            else
            {
                GateInstance.RelativeY = 3.880633f;
            }
            // The six markers span the level from X -45.67 to 34.50 and are added to LevelObjects
            // before being placed.
            LevelObjects.Add(DirectionChangeInstance);
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.X = -45.66544f;
            }
            else
            {
                DirectionChangeInstance.RelativeX = -45.66544f;
            }
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.Y = 5.868502f;
            }
            else
            {
                DirectionChangeInstance.RelativeY = 5.868502f;
            }
            LevelObjects.Add(DirectionChangeInstance2);
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.X = -28.7337f;
            }
            else
            {
                DirectionChangeInstance2.RelativeX = -28.7337f;
            }
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.Y = 5.777927f;
            }
            else
            {
                DirectionChangeInstance2.RelativeY = 5.777927f;
            }
            LevelObjects.Add(DirectionChangeInstance3);
            if (DirectionChangeInstance3.Parent == null)
            {
                DirectionChangeInstance3.X = -7.067576f;
            }
            else
            {
                DirectionChangeInstance3.RelativeX = -7.067576f;
            }
            if (DirectionChangeInstance3.Parent == null)
            {
                DirectionChangeInstance3.Y = 12.62532f;
            }
            else
            {
                DirectionChangeInstance3.RelativeY = 12.62532f;
            }
            LevelObjects.Add(DirectionChangeInstance4);
            if (DirectionChangeInstance4.Parent == null)
            {
                DirectionChangeInstance4.X = -0.08142746f;
            }
            else
            {
                DirectionChangeInstance4.RelativeX = -0.08142746f;
            }
            if (DirectionChangeInstance4.Parent == null)
            {
                DirectionChangeInstance4.Y = 13.04458f;
            }
            else
            {
                DirectionChangeInstance4.RelativeY = 13.04458f;
            }
            LevelObjects.Add(DirectionChangeInstance5);
            if (DirectionChangeInstance5.Parent == null)
            {
                DirectionChangeInstance5.X = 23.21985f;
            }
            else
            {
                DirectionChangeInstance5.RelativeX = 23.21985f;
            }
            if (DirectionChangeInstance5.Parent == null)
            {
                DirectionChangeInstance5.Y = 2.776659f;
            }
            else
            {
                DirectionChangeInstance5.RelativeY = 2.776659f;
            }
            LevelObjects.Add(DirectionChangeInstance6);
            if (DirectionChangeInstance6.Parent == null)
            {
                DirectionChangeInstance6.X = 34.5038f;
            }
            else
            {
                DirectionChangeInstance6.RelativeX = 34.5038f;
            }
            if (DirectionChangeInstance6.Parent == null)
            {
                DirectionChangeInstance6.Y = 4.086039f;
            }
            else
            {
                DirectionChangeInstance6.RelativeY = 4.086039f;
            }
            // From here on, the spiders and checkpoints are placed but not added to LevelObjects,
            // because Activity and Destroy handle them directly.
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.X = -42.90294f;
            }
            else
            {
                SpiderInstance4.RelativeX = -42.90294f;
            }
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.Y = 5.895177f;
            }
            else
            {
                SpiderInstance4.RelativeY = 5.895177f;
            }
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.X = -33.19746f;
            }
            else
            {
                SpiderInstance5.RelativeX = -33.19746f;
            }
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.Y = 6.211857f;
            }
            else
            {
                SpiderInstance5.RelativeY = 6.211857f;
            }
            if (SpiderInstance6.Parent == null)
            {
                SpiderInstance6.X = -19.87467f;
            }
            else
            {
                SpiderInstance6.RelativeX = -19.87467f;
            }
            if (SpiderInstance6.Parent == null)
            {
                SpiderInstance6.Y = 7.192676f;
            }
            else
            {
                SpiderInstance6.RelativeY = 7.192676f;
            }
            if (SpiderInstance7.Parent == null)
            {
                SpiderInstance7.X = -2.955535f;
            }
            else
            {
                SpiderInstance7.RelativeX = -2.955535f;
            }
            if (SpiderInstance7.Parent == null)
            {
                SpiderInstance7.Y = 13.45902f;
            }
            else
            {
                SpiderInstance7.RelativeY = 13.45902f;
            }
            if (SpiderInstance8.Parent == null)
            {
                SpiderInstance8.X = 28.25409f;
            }
            else
            {
                SpiderInstance8.RelativeX = 28.25409f;
            }
            if (SpiderInstance8.Parent == null)
            {
                SpiderInstance8.Y = 9.599073f;
            }
            else
            {
                SpiderInstance8.RelativeY = 9.599073f;
            }
            if (SpiderInstance9.Parent == null)
            {
                SpiderInstance9.X = 42.6527f;
            }
            else
            {
                SpiderInstance9.RelativeX = 42.6527f;
            }
            if (SpiderInstance9.Parent == null)
            {
                SpiderInstance9.Y = 8.652686f;
            }
            else
            {
                SpiderInstance9.RelativeY = 8.652686f;
            }
            if (SpiderInstance10.Parent == null)
            {
                SpiderInstance10.X = 0.9369433f;
            }
            else
            {
                SpiderInstance10.RelativeX = 0.9369433f;
            }
            if (SpiderInstance10.Parent == null)
            {
                SpiderInstance10.Y = 2.908779f;
            }
            else
            {
                SpiderInstance10.RelativeY = 2.908779f;
            }
            if (SpiderInstance11.Parent == null)
            {
                SpiderInstance11.X = 29.13288f;
            }
            else
            {
                SpiderInstance11.RelativeX = 29.13288f;
            }
            if (SpiderInstance11.Parent == null)
            {
                SpiderInstance11.Y = 4.52914f;
            }
            else
            {
                SpiderInstance11.RelativeY = 4.52914f;
            }
            if (SpiderInstance12.Parent == null)
            {
                SpiderInstance12.X = -15.17677f;
            }
            else
            {
                SpiderInstance12.RelativeX = -15.17677f;
            }
            if (SpiderInstance12.Parent == null)
            {
                SpiderInstance12.Y = -0.5078822f;
            }
            else
            {
                SpiderInstance12.RelativeY = -0.5078822f;
            }
            // The checkpoints are placed in field order. CheckpointInstance4 sits low at Y -3.46,
            // and the other three sit between Y 6.8 and 11.2.
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = 0.9186643f;
            }
            else
            {
                CheckpointInstance.RelativeX = 0.9186643f;
            }
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = 10.06363f;
            }
            else
            {
                CheckpointInstance.RelativeY = 10.06363f;
            }
            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.X = 0.405219f;
            }
            else
            {
                CheckpointInstance4.RelativeX = 0.405219f;
            }
            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.Y = -3.461699f;
            }
            else
            {
                CheckpointInstance4.RelativeY = -3.461699f;
            }
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = 21.26719f;
            }
            else
            {
                CheckpointInstance3.RelativeX = 21.26719f;
            }
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = 6.843874f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 6.843874f;
            }
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = -11.67916f;
            }
            else
            {
                CheckpointInstance2.RelativeX = -11.67916f;
            }
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = 11.1555f;
            }
            else
            {
                CheckpointInstance2.RelativeY = 11.1555f;
            }
            // CheckpointInstance2 is the only checkpoint given a DestroyedTime value in this
            // class.
            CheckpointInstance2.DestroyedTime = 1;
            // StartTime is a base field, set to 1 after every object has been placed.
            StartTime = 1;

            // The ShapeManager flag is restored to the value saved at the top, so later screens
            // see the same setting they had before.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;

        }

        /// <summary>
        /// This method registers the scenes, collision sets and every entity with the managers on
        /// mLayer, and re-applies each placement value from PostInitialize right after that
        /// object's AddToManagers call.
        /// </summary>
        public override void AddToManagersBottomUp()
        {
            // The base registration runs first, so objects the base owns exist on the managers
            // before this level's assets and entities join them.
            base.AddToManagersBottomUp();
            // Both scenes are added to the same layer as every entity below.
            Past.AddToManagers(mLayer);
            Present.AddToManagers(mLayer);
            // The collision sets are added to the managers here as well as being handed to
            // LevelBase in Initialize.
            PastCollisionFile.AddToManagers(mLayer);
            PresentCollisionFile.AddToManagers(mLayer);
            // The hero is placed through the base's mHeroInstance field at the same start point,
            // (-45.47, -7.80), that PostInitialize gives HeroInstance.
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.X = -45.47084f;
            }
            else
            {
                mHeroInstance.RelativeX = -45.47084f;
            }
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.Y = -7.801143f;
            }
            else
            {
                mHeroInstance.RelativeY = -7.801143f;
            }
            // Each entity is added to mLayer before its values are reapplied, and each position is
            // written again in case AddToManagers or anything run since PostInitialize moved it.
            // The numbers match PostInitialize value for value.
            ArrowFirstTrap.AddToManagers(mLayer);
            if (ArrowFirstTrap.Parent == null)
            {
                ArrowFirstTrap.X = -20.40798f;
            }
            else
            {
                ArrowFirstTrap.RelativeX = -20.40798f;
            }
            if (ArrowFirstTrap.Parent == null)
            {
                ArrowFirstTrap.Y = -3.865667f;
            }
            else
            {
                ArrowFirstTrap.RelativeY = -3.865667f;
            }
            ArrowFirstTrap.Activated = true;
            if (ArrowFirstTrap.Parent == null)
            {
                ArrowFirstTrap.RotationZ = 3.141593f;
            }
            else
            {
                ArrowFirstTrap.RelativeRotationZ = 3.141593f;
            }
            ArrowFirstTrap.FireRate = 0.2f;
            ArrowFirstTrap.DegreeToRad = 180f;
            ArrowFinishUpper.AddToManagers(mLayer);
            if (ArrowFinishUpper.Parent == null)
            {
                ArrowFinishUpper.X = 22.87827f;
            }
            else
            {
                ArrowFinishUpper.RelativeX = 22.87827f;
            }
            if (ArrowFinishUpper.Parent == null)
            {
                ArrowFinishUpper.Y = 8.770156f;
            }
            else
            {
                ArrowFinishUpper.RelativeY = 8.770156f;
            }
            ArrowFinishUpper.Activated = true;
            if (ArrowFinishUpper.Parent == null)
            {
                ArrowFinishUpper.RotationZ = 3.141593f;
            }
            else
            {
                ArrowFinishUpper.RelativeRotationZ = 3.141593f;
            }
            ArrowFinishUpper.FireRate = 0.2f;
            ArrowFinishUpper.DegreeToRad = 180f;
            ArrowFinish.AddToManagers(mLayer);
            if (ArrowFinish.Parent == null)
            {
                ArrowFinish.X = 19.60256f;
            }
            else
            {
                ArrowFinish.RelativeX = 19.60256f;
            }
            if (ArrowFinish.Parent == null)
            {
                ArrowFinish.Y = 5.565366f;
            }
            else
            {
                ArrowFinish.RelativeY = 5.565366f;
            }
            ArrowFinish.Activated = true;
            if (ArrowFinish.Parent == null)
            {
                ArrowFinish.RotationZ = 3.141593f;
            }
            else
            {
                ArrowFinish.RelativeRotationZ = 3.141593f;
            }
            ArrowFinish.FireRate = 0.2f;
            ArrowFinish.DegreeToRad = 180f;
            SwitchFinishSpike.AddToManagers(mLayer);
            if (SwitchFinishSpike.Parent == null)
            {
                SwitchFinishSpike.X = 8.41494f;
            }
            else
            {
                SwitchFinishSpike.RelativeX = 8.41494f;
            }
            if (SwitchFinishSpike.Parent == null)
            {
                SwitchFinishSpike.Y = 11.5284f;
            }
            else
            {
                SwitchFinishSpike.RelativeY = 11.5284f;
            }
            // This switch-to-target text must stay identical to both the PostInitialize copy and
            // the Name set in Initialize.
            SwitchFinishSpike.ConnectedEntities = "SpikeTrapFinishSwitch";
            FirstSwitch.AddToManagers(mLayer);
            if (FirstSwitch.Parent == null)
            {
                FirstSwitch.X = -21.06953f;
            }
            else
            {
                FirstSwitch.RelativeX = -21.06953f;
            }
            if (FirstSwitch.Parent == null)
            {
                FirstSwitch.Y = -3.487952f;
            }
            else
            {
                FirstSwitch.RelativeY = -3.487952f;
            }
            FirstSwitch.ConnectedEntities = "ArrowFirstTrap";
            SwitchDeactivteFinish.AddToManagers(mLayer);
            if (SwitchDeactivteFinish.Parent == null)
            {
                SwitchDeactivteFinish.X = 21.13514f;
            }
            else
            {
                SwitchDeactivteFinish.RelativeX = 21.13514f;
            }
            if (SwitchDeactivteFinish.Parent == null)
            {
                SwitchDeactivteFinish.Y = 9.148693f;
            }
            else
            {
                SwitchDeactivteFinish.RelativeY = 9.148693f;
            }
            SwitchDeactivteFinish.ConnectedEntities = "ArrowFinish";
            SwitchActivateFinish.AddToManagers(mLayer);
            if (SwitchActivateFinish.Parent == null)
            {
                SwitchActivateFinish.X = 23.54187f;
            }
            else
            {
                SwitchActivateFinish.RelativeX = 23.54187f;
            }
            if (SwitchActivateFinish.Parent == null)
            {
                SwitchActivateFinish.Y = 9.147985f;
            }
            else
            {
                SwitchActivateFinish.RelativeY = 9.147985f;
            }
            // Activated false is reapplied here, matching PostInitialize, so this switch starts in
            // the same state whichever method ran last.
            SwitchActivateFinish.Activated = false;
            SwitchActivateFinish.ConnectedEntities = "ArrowFinishUpper";
            SpikeTrapFinishSwitch.AddToManagers(mLayer);
            if (SpikeTrapFinishSwitch.Parent == null)
            {
                SpikeTrapFinishSwitch.X = 5.670609f;
            }
            else
            {
                SpikeTrapFinishSwitch.RelativeX = 5.670609f;
            }
            if (SpikeTrapFinishSwitch.Parent == null)
            {
                SpikeTrapFinishSwitch.Y = 9.29429f;
            }
            else
            {
                SpikeTrapFinishSwitch.RelativeY = 9.29429f;
            }
            SpikeTrapFinishSwitch.Activated = true;
            SpikeTrapFinishSwitch.recurring = 8;
            SpiderInstance.AddToManagers(mLayer);
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.X = -36.47454f;
            }
            else
            {
                SpiderInstance.RelativeX = -36.47454f;
            }
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.Y = -8.413224f;
            }
            else
            {
                SpiderInstance.RelativeY = -8.413224f;
            }
            SpiderInstance3.AddToManagers(mLayer);
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.X = 6.352439f;
            }
            else
            {
                SpiderInstance3.RelativeX = 6.352439f;
            }
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.Y = -5.138929f;
            }
            else
            {
                SpiderInstance3.RelativeY = -5.138929f;
            }
            SpiderInstance2.AddToManagers(mLayer);
            if (SpiderInstance2.Parent == null)
            {
                SpiderInstance2.X = 3.773042f;
            }
            else
            {
                SpiderInstance2.RelativeX = 3.773042f;
            }
            if (SpiderInstance2.Parent == null)
            {
                SpiderInstance2.Y = -5.146288f;
            }
            else
            {
                SpiderInstance2.RelativeY = -5.146288f;
            }
            ArrowTrapInstance6.AddToManagers(mLayer);
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.X = -27.07299f;
            }
            else
            {
                ArrowTrapInstance6.RelativeX = -27.07299f;
            }
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.Y = -7.236328f;
            }
            else
            {
                ArrowTrapInstance6.RelativeY = -7.236328f;
            }
            // The quarter-turn rotation and -90 degrees appear here again and must change together
            // with their PostInitialize copies.
            if (ArrowTrapInstance6.Parent == null)
            {
                ArrowTrapInstance6.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance6.RelativeRotationZ = -1.570796f;
            }
            ArrowTrapInstance6.DegreeToRad = -90f;
            ArrowTrapInstance2.AddToManagers(mLayer);
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.X = -9.822142f;
            }
            else
            {
                ArrowTrapInstance2.RelativeX = -9.822142f;
            }
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.Y = -1.482029f;
            }
            else
            {
                ArrowTrapInstance2.RelativeY = -1.482029f;
            }
            if (ArrowTrapInstance2.Parent == null)
            {
                ArrowTrapInstance2.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance2.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance2.DegreeToRad = 180f;
            ArrowTrapInstance9.AddToManagers(mLayer);
            if (ArrowTrapInstance9.Parent == null)
            {
                ArrowTrapInstance9.X = -12.24572f;
            }
            else
            {
                ArrowTrapInstance9.RelativeX = -12.24572f;
            }
            if (ArrowTrapInstance9.Parent == null)
            {
                ArrowTrapInstance9.Y = -1.499687f;
            }
            else
            {
                ArrowTrapInstance9.RelativeY = -1.499687f;
            }
            if (ArrowTrapInstance9.Parent == null)
            {
                ArrowTrapInstance9.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance9.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance9.DegreeToRad = 180f;
            // The staggered 0.6, 1.2, 1.8 and 2.4 timer values are repeated in this method on the
            // same four traps.
            ArrowTrapInstance9.ProjectileTimer = 0.6f;
            ArrowTrapInstance4.AddToManagers(mLayer);
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.X = -7.643389f;
            }
            else
            {
                ArrowTrapInstance4.RelativeX = -7.643389f;
            }
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.Y = -1.494052f;
            }
            else
            {
                ArrowTrapInstance4.RelativeY = -1.494052f;
            }
            if (ArrowTrapInstance4.Parent == null)
            {
                ArrowTrapInstance4.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance4.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance4.DegreeToRad = 180f;
            ArrowTrapInstance4.ProjectileTimer = 1.2f;
            ArrowTrapInstance5.AddToManagers(mLayer);
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.X = -5.593903f;
            }
            else
            {
                ArrowTrapInstance5.RelativeX = -5.593903f;
            }
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.Y = -1.495807f;
            }
            else
            {
                ArrowTrapInstance5.RelativeY = -1.495807f;
            }
            if (ArrowTrapInstance5.Parent == null)
            {
                ArrowTrapInstance5.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance5.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance5.DegreeToRad = 180f;
            ArrowTrapInstance5.ProjectileTimer = 1.8f;
            ArrowTrapInstance7.AddToManagers(mLayer);
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.X = -3.234437f;
            }
            else
            {
                ArrowTrapInstance7.RelativeX = -3.234437f;
            }
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.Y = -1.48502f;
            }
            else
            {
                ArrowTrapInstance7.RelativeY = -1.48502f;
            }
            if (ArrowTrapInstance7.Parent == null)
            {
                ArrowTrapInstance7.RotationZ = 3.141593f;
            }
            else
            {
                ArrowTrapInstance7.RelativeRotationZ = 3.141593f;
            }
            ArrowTrapInstance7.DegreeToRad = 180f;
            ArrowTrapInstance7.ProjectileTimer = 2.4f;
            PortalInstance.AddToManagers(mLayer);
            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = 2.316891f;
            }
            else
            {
                PortalInstance.RelativeX = 2.316891f;
            }
            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 11.69525f;
            }
            else
            {
                PortalInstance.RelativeY = 11.69525f;
            }
            SpikeTrapInstance5.AddToManagers(mLayer);
            if (SpikeTrapInstance5.Parent == null)
            {
                SpikeTrapInstance5.X = 21.29305f;
            }
            else
            {
                SpikeTrapInstance5.RelativeX = 21.29305f;
            }
            if (SpikeTrapInstance5.Parent == null)
            {
                SpikeTrapInstance5.Y = -9.154122f;
            }
            else
            {
                SpikeTrapInstance5.RelativeY = -9.154122f;
            }
            SpikeTrapInstance5.recurring = 36;
            SpikeTrapInstance5.SpikeNatural = true;
            SpikeTrapInstance4.AddToManagers(mLayer);
            if (SpikeTrapInstance4.Parent == null)
            {
                SpikeTrapInstance4.X = -0.0029893f;
            }
            else
            {
                SpikeTrapInstance4.RelativeX = -0.0029893f;
            }
            if (SpikeTrapInstance4.Parent == null)
            {
                SpikeTrapInstance4.Y = -13.3245f;
            }
            else
            {
                SpikeTrapInstance4.RelativeY = -13.3245f;
            }
            SpikeTrapInstance4.recurring = 36;
            SpikeTrapInstance4.SpikeNatural = true;
            SpikeTrapInstance3.AddToManagers(mLayer);
            if (SpikeTrapInstance3.Parent == null)
            {
                SpikeTrapInstance3.X = 14.78034f;
            }
            else
            {
                SpikeTrapInstance3.RelativeX = 14.78034f;
            }
            if (SpikeTrapInstance3.Parent == null)
            {
                SpikeTrapInstance3.Y = -14.31625f;
            }
            else
            {
                SpikeTrapInstance3.RelativeY = -14.31625f;
            }
            SpikeTrapInstance3.recurring = 80;
            SpikeTrapInstance3.SpikeNatural = true;
            SpikeTrapInstance2.AddToManagers(mLayer);
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.X = -40.40416f;
            }
            else
            {
                SpikeTrapInstance2.RelativeX = -40.40416f;
            }
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.Y = -15.15142f;
            }
            else
            {
                SpikeTrapInstance2.RelativeY = -15.15142f;
            }
            SpikeTrapInstance2.recurring = 50;
            SpikeTrapInstance2.SpikeNatural = true;
            // The large platforms are re-registered in the same order as in PostInitialize, each
            // setting CurrentState after its position.
            LargeLoosePlatform.AddToManagers(mLayer);
            if (LargeLoosePlatform.Parent == null)
            {
                LargeLoosePlatform.X = 8.632191f;
            }
            else
            {
                LargeLoosePlatform.RelativeX = 8.632191f;
            }
            if (LargeLoosePlatform.Parent == null)
            {
                LargeLoosePlatform.Y = 2.358367f;
            }
            else
            {
                LargeLoosePlatform.RelativeY = 2.358367f;
            }
            LargeLoosePlatform.DestroyedTime = 2;
            LargeLoosePlatform.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform11.AddToManagers(mLayer);
            if (LargeLoosePlatform11.Parent == null)
            {
                LargeLoosePlatform11.X = 7.120412f;
            }
            else
            {
                LargeLoosePlatform11.RelativeX = 7.120412f;
            }
            if (LargeLoosePlatform11.Parent == null)
            {
                LargeLoosePlatform11.Y = -10.62084f;
            }
            else
            {
                LargeLoosePlatform11.RelativeY = -10.62084f;
            }
            LargeLoosePlatform11.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform10.AddToManagers(mLayer);
            if (LargeLoosePlatform10.Parent == null)
            {
                LargeLoosePlatform10.X = 4.468153f;
            }
            else
            {
                LargeLoosePlatform10.RelativeX = 4.468153f;
            }
            if (LargeLoosePlatform10.Parent == null)
            {
                LargeLoosePlatform10.Y = -10.62407f;
            }
            else
            {
                LargeLoosePlatform10.RelativeY = -10.62407f;
            }
            LargeLoosePlatform10.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform9.AddToManagers(mLayer);
            if (LargeLoosePlatform9.Parent == null)
            {
                LargeLoosePlatform9.X = 8.446185f;
            }
            else
            {
                LargeLoosePlatform9.RelativeX = 8.446185f;
            }
            if (LargeLoosePlatform9.Parent == null)
            {
                LargeLoosePlatform9.Y = -10.62084f;
            }
            else
            {
                LargeLoosePlatform9.RelativeY = -10.62084f;
            }
            LargeLoosePlatform9.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform8.AddToManagers(mLayer);
            if (LargeLoosePlatform8.Parent == null)
            {
                LargeLoosePlatform8.X = 9.770825f;
            }
            else
            {
                LargeLoosePlatform8.RelativeX = 9.770825f;
            }
            if (LargeLoosePlatform8.Parent == null)
            {
                LargeLoosePlatform8.Y = -10.62074f;
            }
            else
            {
                LargeLoosePlatform8.RelativeY = -10.62074f;
            }
            LargeLoosePlatform8.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform7.AddToManagers(mLayer);
            if (LargeLoosePlatform7.Parent == null)
            {
                LargeLoosePlatform7.X = 5.795611f;
            }
            else
            {
                LargeLoosePlatform7.RelativeX = 5.795611f;
            }
            if (LargeLoosePlatform7.Parent == null)
            {
                LargeLoosePlatform7.Y = -10.62107f;
            }
            else
            {
                LargeLoosePlatform7.RelativeY = -10.62107f;
            }
            LargeLoosePlatform7.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform5.AddToManagers(mLayer);
            if (LargeLoosePlatform5.Parent == null)
            {
                LargeLoosePlatform5.X = -27.03463f;
            }
            else
            {
                LargeLoosePlatform5.RelativeX = -27.03463f;
            }
            if (LargeLoosePlatform5.Parent == null)
            {
                LargeLoosePlatform5.Y = 6.565269f;
            }
            else
            {
                LargeLoosePlatform5.RelativeY = 6.565269f;
            }
            LargeLoosePlatform5.DestroyedTime = 2;
            LargeLoosePlatform5.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform6.AddToManagers(mLayer);
            if (LargeLoosePlatform6.Parent == null)
            {
                LargeLoosePlatform6.X = 3.135896f;
            }
            else
            {
                LargeLoosePlatform6.RelativeX = 3.135896f;
            }
            if (LargeLoosePlatform6.Parent == null)
            {
                LargeLoosePlatform6.Y = -10.62358f;
            }
            else
            {
                LargeLoosePlatform6.RelativeY = -10.62358f;
            }
            LargeLoosePlatform6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform4.AddToManagers(mLayer);
            if (LargeLoosePlatform4.Parent == null)
            {
                LargeLoosePlatform4.X = 4.091403f;
            }
            else
            {
                LargeLoosePlatform4.RelativeX = 4.091403f;
            }
            if (LargeLoosePlatform4.Parent == null)
            {
                LargeLoosePlatform4.Y = 13.20063f;
            }
            else
            {
                LargeLoosePlatform4.RelativeY = 13.20063f;
            }
            LargeLoosePlatform4.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform3.AddToManagers(mLayer);
            if (LargeLoosePlatform3.Parent == null)
            {
                LargeLoosePlatform3.X = 1.807097f;
            }
            else
            {
                LargeLoosePlatform3.RelativeX = 1.807097f;
            }
            if (LargeLoosePlatform3.Parent == null)
            {
                LargeLoosePlatform3.Y = -10.62334f;
            }
            else
            {
                LargeLoosePlatform3.RelativeY = -10.62334f;
            }
            LargeLoosePlatform3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LargeLoosePlatform2.AddToManagers(mLayer);
            if (LargeLoosePlatform2.Parent == null)
            {
                LargeLoosePlatform2.X = 0.4700056f;
            }
            else
            {
                LargeLoosePlatform2.RelativeX = 0.4700056f;
            }
            if (LargeLoosePlatform2.Parent == null)
            {
                LargeLoosePlatform2.Y = -10.62058f;
            }
            else
            {
                LargeLoosePlatform2.RelativeY = -10.62058f;
            }
            LargeLoosePlatform2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance10.AddToManagers(mLayer);
            if (LoosePlatformInstance10.Parent == null)
            {
                LoosePlatformInstance10.X = -3.790737f;
            }
            else
            {
                LoosePlatformInstance10.RelativeX = -3.790737f;
            }
            if (LoosePlatformInstance10.Parent == null)
            {
                LoosePlatformInstance10.Y = -5.33954f;
            }
            else
            {
                LoosePlatformInstance10.RelativeY = -5.33954f;
            }
            LoosePlatformInstance11.AddToManagers(mLayer);
            if (LoosePlatformInstance11.Parent == null)
            {
                LoosePlatformInstance11.X = -4.459387f;
            }
            else
            {
                LoosePlatformInstance11.RelativeX = -4.459387f;
            }
            if (LoosePlatformInstance11.Parent == null)
            {
                LoosePlatformInstance11.Y = -5.337906f;
            }
            else
            {
                LoosePlatformInstance11.RelativeY = -5.337906f;
            }
            LoosePlatformInstance9.AddToManagers(mLayer);
            if (LoosePlatformInstance9.Parent == null)
            {
                LoosePlatformInstance9.X = 43.08844f;
            }
            else
            {
                LoosePlatformInstance9.RelativeX = 43.08844f;
            }
            if (LoosePlatformInstance9.Parent == null)
            {
                LoosePlatformInstance9.Y = 4.013155f;
            }
            else
            {
                LoosePlatformInstance9.RelativeY = 4.013155f;
            }
            LoosePlatformInstance9.DestroyedTime = 2;
            LoosePlatformInstance8.AddToManagers(mLayer);
            if (LoosePlatformInstance8.Parent == null)
            {
                LoosePlatformInstance8.X = 10.61891f;
            }
            else
            {
                LoosePlatformInstance8.RelativeX = 10.61891f;
            }
            if (LoosePlatformInstance8.Parent == null)
            {
                LoosePlatformInstance8.Y = -5.871404f;
            }
            else
            {
                LoosePlatformInstance8.RelativeY = -5.871404f;
            }
            LoosePlatformInstance7.AddToManagers(mLayer);
            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.X = 42.20659f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = 42.20659f;
            }
            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.Y = 2.906698f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = 2.906698f;
            }
            LoosePlatformInstance7.DestroyedTime = 2;
            LoosePlatformInstance6.AddToManagers(mLayer);
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = 31.09305f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = 31.09305f;
            }
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -2.378381f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -2.378381f;
            }
            LoosePlatformInstance6.DestroyedTime = 2;
            LoosePlatformInstance5.AddToManagers(mLayer);
            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.X = 44.89067f;
            }
            else
            {
                LoosePlatformInstance5.RelativeX = 44.89067f;
            }
            if (LoosePlatformInstance5.Parent == null)
            {
                LoosePlatformInstance5.Y = 6.238642f;
            }
            else
            {
                LoosePlatformInstance5.RelativeY = 6.238642f;
            }
            LoosePlatformInstance5.DestroyedTime = 2;
            LoosePlatformInstance4.AddToManagers(mLayer);
            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.X = 11.88394f;
            }
            else
            {
                LoosePlatformInstance4.RelativeX = 11.88394f;
            }
            if (LoosePlatformInstance4.Parent == null)
            {
                LoosePlatformInstance4.Y = -7.291117f;
            }
            else
            {
                LoosePlatformInstance4.RelativeY = -7.291117f;
            }
            LoosePlatformInstance3.AddToManagers(mLayer);
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.X = -1.803712f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = -1.803712f;
            }
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.Y = -5.336777f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = -5.336777f;
            }
            LoosePlatformInstance2.AddToManagers(mLayer);
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.X = -2.471621f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = -2.471621f;
            }
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.Y = -5.338976f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = -5.338976f;
            }
            GateInstance.AddToManagers(mLayer);
            if (GateInstance.Parent == null)
            {
                GateInstance.X = 21.7885f;
            }
            else
            {
                GateInstance.RelativeX = 21.7885f;
            }
            if (GateInstance.Parent == null)
            {
                GateInstance.Y = 3.880633f;
            }
            else
            {
                GateInstance.RelativeY = 3.880633f;
            }
            DirectionChangeInstance.AddToManagers(mLayer);
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.X = -45.66544f;
            }
            else
            {
                DirectionChangeInstance.RelativeX = -45.66544f;
            }
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.Y = 5.868502f;
            }
            else
            {
                DirectionChangeInstance.RelativeY = 5.868502f;
            }
            DirectionChangeInstance2.AddToManagers(mLayer);
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.X = -28.7337f;
            }
            else
            {
                DirectionChangeInstance2.RelativeX = -28.7337f;
            }
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.Y = 5.777927f;
            }
            else
            {
                DirectionChangeInstance2.RelativeY = 5.777927f;
            }
            DirectionChangeInstance3.AddToManagers(mLayer);
            if (DirectionChangeInstance3.Parent == null)
            {
                DirectionChangeInstance3.X = -7.067576f;
            }
            else
            {
                DirectionChangeInstance3.RelativeX = -7.067576f;
            }
            if (DirectionChangeInstance3.Parent == null)
            {
                DirectionChangeInstance3.Y = 12.62532f;
            }
            else
            {
                DirectionChangeInstance3.RelativeY = 12.62532f;
            }
            DirectionChangeInstance4.AddToManagers(mLayer);
            if (DirectionChangeInstance4.Parent == null)
            {
                DirectionChangeInstance4.X = -0.08142746f;
            }
            else
            {
                DirectionChangeInstance4.RelativeX = -0.08142746f;
            }
            if (DirectionChangeInstance4.Parent == null)
            {
                DirectionChangeInstance4.Y = 13.04458f;
            }
            else
            {
                DirectionChangeInstance4.RelativeY = 13.04458f;
            }
            DirectionChangeInstance5.AddToManagers(mLayer);
            if (DirectionChangeInstance5.Parent == null)
            {
                DirectionChangeInstance5.X = 23.21985f;
            }
            else
            {
                DirectionChangeInstance5.RelativeX = 23.21985f;
            }
            if (DirectionChangeInstance5.Parent == null)
            {
                DirectionChangeInstance5.Y = 2.776659f;
            }
            else
            {
                DirectionChangeInstance5.RelativeY = 2.776659f;
            }
            DirectionChangeInstance6.AddToManagers(mLayer);
            if (DirectionChangeInstance6.Parent == null)
            {
                DirectionChangeInstance6.X = 34.5038f;
            }
            else
            {
                DirectionChangeInstance6.RelativeX = 34.5038f;
            }
            if (DirectionChangeInstance6.Parent == null)
            {
                DirectionChangeInstance6.Y = 4.086039f;
            }
            else
            {
                DirectionChangeInstance6.RelativeY = 4.086039f;
            }
            // Spiders 4 through 12 are added to the managers here like the rest; the difference
            // from the other entities is only that they are not in LevelObjects.
            SpiderInstance4.AddToManagers(mLayer);
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.X = -42.90294f;
            }
            else
            {
                SpiderInstance4.RelativeX = -42.90294f;
            }
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.Y = 5.895177f;
            }
            else
            {
                SpiderInstance4.RelativeY = 5.895177f;
            }
            SpiderInstance5.AddToManagers(mLayer);
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.X = -33.19746f;
            }
            else
            {
                SpiderInstance5.RelativeX = -33.19746f;
            }
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.Y = 6.211857f;
            }
            else
            {
                SpiderInstance5.RelativeY = 6.211857f;
            }
            SpiderInstance6.AddToManagers(mLayer);
            if (SpiderInstance6.Parent == null)
            {
                SpiderInstance6.X = -19.87467f;
            }
            else
            {
                SpiderInstance6.RelativeX = -19.87467f;
            }
            if (SpiderInstance6.Parent == null)
            {
                SpiderInstance6.Y = 7.192676f;
            }
            else
            {
                SpiderInstance6.RelativeY = 7.192676f;
            }
            SpiderInstance7.AddToManagers(mLayer);
            if (SpiderInstance7.Parent == null)
            {
                SpiderInstance7.X = -2.955535f;
            }
            else
            {
                SpiderInstance7.RelativeX = -2.955535f;
            }
            if (SpiderInstance7.Parent == null)
            {
                SpiderInstance7.Y = 13.45902f;
            }
            else
            {
                SpiderInstance7.RelativeY = 13.45902f;
            }
            SpiderInstance8.AddToManagers(mLayer);
            if (SpiderInstance8.Parent == null)
            {
                SpiderInstance8.X = 28.25409f;
            }
            else
            {
                SpiderInstance8.RelativeX = 28.25409f;
            }
            if (SpiderInstance8.Parent == null)
            {
                SpiderInstance8.Y = 9.599073f;
            }
            else
            {
                SpiderInstance8.RelativeY = 9.599073f;
            }
            SpiderInstance9.AddToManagers(mLayer);
            if (SpiderInstance9.Parent == null)
            {
                SpiderInstance9.X = 42.6527f;
            }
            else
            {
                SpiderInstance9.RelativeX = 42.6527f;
            }
            if (SpiderInstance9.Parent == null)
            {
                SpiderInstance9.Y = 8.652686f;
            }
            else
            {
                SpiderInstance9.RelativeY = 8.652686f;
            }
            SpiderInstance10.AddToManagers(mLayer);
            if (SpiderInstance10.Parent == null)
            {
                SpiderInstance10.X = 0.9369433f;
            }
            else
            {
                SpiderInstance10.RelativeX = 0.9369433f;
            }
            if (SpiderInstance10.Parent == null)
            {
                SpiderInstance10.Y = 2.908779f;
            }
            else
            {
                SpiderInstance10.RelativeY = 2.908779f;
            }
            SpiderInstance11.AddToManagers(mLayer);
            if (SpiderInstance11.Parent == null)
            {
                SpiderInstance11.X = 29.13288f;
            }
            else
            {
                SpiderInstance11.RelativeX = 29.13288f;
            }
            if (SpiderInstance11.Parent == null)
            {
                SpiderInstance11.Y = 4.52914f;
            }
            else
            {
                SpiderInstance11.RelativeY = 4.52914f;
            }
            SpiderInstance12.AddToManagers(mLayer);
            if (SpiderInstance12.Parent == null)
            {
                SpiderInstance12.X = -15.17677f;
            }
            else
            {
                SpiderInstance12.RelativeX = -15.17677f;
            }
            if (SpiderInstance12.Parent == null)
            {
                SpiderInstance12.Y = -0.5078822f;
            }
            else
            {
                SpiderInstance12.RelativeY = -0.5078822f;
            }
            // The checkpoints are registered last, followed by CheckpointInstance2's DestroyedTime
            // and the StartTime value, exactly as at the end of PostInitialize.
            CheckpointInstance.AddToManagers(mLayer);
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = 0.9186643f;
            }
            else
            {
                CheckpointInstance.RelativeX = 0.9186643f;
            }
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = 10.06363f;
            }
            else
            {
                CheckpointInstance.RelativeY = 10.06363f;
            }
            CheckpointInstance4.AddToManagers(mLayer);
            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.X = 0.405219f;
            }
            else
            {
                CheckpointInstance4.RelativeX = 0.405219f;
            }
            if (CheckpointInstance4.Parent == null)
            {
                CheckpointInstance4.Y = -3.461699f;
            }
            else
            {
                CheckpointInstance4.RelativeY = -3.461699f;
            }
            CheckpointInstance3.AddToManagers(mLayer);
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = 21.26719f;
            }
            else
            {
                CheckpointInstance3.RelativeX = 21.26719f;
            }
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = 6.843874f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 6.843874f;
            }
            CheckpointInstance2.AddToManagers(mLayer);
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = -11.67916f;
            }
            else
            {
                CheckpointInstance2.RelativeX = -11.67916f;
            }
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = 11.1555f;
            }
            else
            {
                CheckpointInstance2.RelativeY = 11.1555f;
            }
            CheckpointInstance2.DestroyedTime = 1;
            StartTime = 1;

        }

        /// <summary>
        /// Converts the screen for manual updating: the base first, then the same thirteen entities
        /// that Activity ticks by name.
        /// </summary>
        public override void ConvertToManuallyUpdated()
        {
            // The entities in LevelObjects are not listed in this method; only the directly owned
            // spiders and checkpoints are converted here.
            base.ConvertToManuallyUpdated();
            // The spiders are converted in the same order Activity ticks them.
            SpiderInstance4.ConvertToManuallyUpdated();
            SpiderInstance5.ConvertToManuallyUpdated();
            SpiderInstance6.ConvertToManuallyUpdated();
            SpiderInstance7.ConvertToManuallyUpdated();
            SpiderInstance8.ConvertToManuallyUpdated();
            SpiderInstance9.ConvertToManuallyUpdated();
            SpiderInstance10.ConvertToManuallyUpdated();
            SpiderInstance11.ConvertToManuallyUpdated();
            SpiderInstance12.ConvertToManuallyUpdated();
            CheckpointInstance.ConvertToManuallyUpdated();
            CheckpointInstance4.ConvertToManuallyUpdated();
            CheckpointInstance3.ConvertToManuallyUpdated();
            CheckpointInstance2.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Loads everything this screen needs into static fields under the given content manager.
        /// Initialize calls it on every start, which is what restores the assets after Destroy's
        /// unload path has set them to null.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // A null or empty name throws ArgumentException before anything is loaded.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            // The base static content is loaded first, then this level's own files.
            LevelBase.LoadStaticContent(contentManagerName);

            FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level4/past.scnx", contentManagerName);
            // The scene from past.scnx is loaded through FlatRedBallServices under
            // contentManagerName and stored in the shared static field.
            Past = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level4/past.scnx", contentManagerName);
            FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/level4/present.scnx", contentManagerName);
            Present = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level4/present.scnx", contentManagerName);
            FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level4/pastcollisionfile.shcx", contentManagerName);
            // The two .shcx files load as ShapeCollection objects rather than scenes, for the
            // collision fields.
            PastCollisionFile = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level4/pastcollisionfile.shcx", contentManagerName);
            FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level4/presentcollisionfile.shcx", contentManagerName);
            PresentCollisionFile = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level4/presentcollisionfile.shcx", contentManagerName);
            // Only the Spider and Checkpoint types have their static content loaded here, matching
            // the two entity types this class ticks and destroys by name.
            EvnoTor.Entities.Character.Enemies.Spider.LoadStaticContent(contentManagerName);
            EvnoTor.Entities.Activators.StateChanger.Checkpoint.LoadStaticContent(contentManagerName);


            // The custom hook runs after every other load in this method, so it can rely on all
            // four static fields being set.
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Returns the same results as GetFile for the same names; the attribute marks GetFile as
        /// the one to call.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            // The switch matches the field name exactly and is case sensitive: "Past" matches,
            // "past" does not.
            switch(memberName)
            {
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
                case  "PastCollisionFile":
                    return PastCollisionFile;
                case  "PresentCollisionFile":
                    return PresentCollisionFile;
            }
            // Unknown names, including null, reach this line, and the method returns null rather
            // than throwing.
            return null;
        }
        /// <summary>
        /// Looks up one of the four static assets by its exact field name and returns it as object,
        /// so callers must cast to Scene or ShapeCollection themselves.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
                case  "PastCollisionFile":
                    return PastCollisionFile;
                case  "PresentCollisionFile":
                    return PresentCollisionFile;
            }
            // A name that matches no case, or null, gives null. A matching name can also give null
            // if the asset has not been loaded yet or was cleared by Destroy.
            return null;
        }
        /// <summary>
        /// This instance form of the same lookup is private, since it has no access modifier. It
        /// still returns the shared static objects, not anything specific to this instance.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "Past":
                    return Past;
                case  "Present":
                    return Present;
                case  "PastCollisionFile":
                    return PastCollisionFile;
                case  "PresentCollisionFile":
                    return PresentCollisionFile;
            }
            // As in the two static lookups, an unmatched name returns null instead of throwing.
            return null;
        }
    }
}
