/*
 * Holds the level's state: static fields for its two scenes and two collision sets, shared by
 * every Level6 instance, and one private field for each placed entity. It also declares four empty
 * hooks that the screen's lifecycle methods call at fixed points: CustomInitialize after
 * base.AddToManagers, CustomActivity each frame while activity is unfinished, CustomDestroy after
 * base.Destroy, and CustomLoadStaticContent at the end of LoadStaticContent.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Screens;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using EvnoTor.Entities.Activators;
using EvnoTor.Entities.Activators.Puzzle;
using EvnoTor.Entities.Activators.Traps;
using EvnoTor.Entities.Activators.StateChanger;
using EvnoTor.Entities.Character.Enemies;
using EvnoTor.Factories;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Gui;
using Microsoft.Xna.Framework.Input;

namespace EvnoTor.Screens
{
    public partial class Level6 : LevelBase
    {
        // This is made global so that static lazy-loaded content can access it.
        protected static FlatRedBall.Scene Past;
        // This is made global so that static lazy-loaded content can access it.
        protected static FlatRedBall.Scene Present;
        // This is made global so that static lazy-loaded content can access it.
        protected static FlatRedBall.Math.Geometry.ShapeCollection PresentCollision;
        // This is made global so that static lazy-loaded content can access it.
        protected static FlatRedBall.Math.Geometry.ShapeCollection PastCollision;
        /// <summary>
        /// Entity fields are per-instance, unlike the four static files above. They stay null until
        /// Initialize assigns every one of them.
        /// </summary>
        private LoosePlatform LoosePlatformInstance;
        private Skeleton SkeletonInstance;
        private Skeleton SkeletonInstance2;
        private Skeleton SkeletonInstance3;
        private Statue StatueInstance;
        private Statue StatueInstance2;
        private Statue StatueInstance3;
        private DirectionChange DirectionChangeInstance3;
        private DirectionChange DirectionChangeInstance4;
        private LoosePlatform LoosePlatformInstance2;
        private LoosePlatform LoosePlatformInstance3;
        private LoosePlatform LoosePlatformInstance4;
        private LoosePlatform LoosePlatformInstance5;
        private Door Door1;
        private Door Door2;
        private Door Door3;
        private Door Door4;
        private Portal PortalInstance;
        private Gate GateInstance;
        private LoosePlatform LoosePlatformInstance6;
        private SpikeTrap SpikeTrapInstance;
        private Switch Switch1;
        private Switch Switch2;
        private Switch Switch3;
        private Switch Switch4;
        /// <summary>
        /// The field and its type share the name StoneTrap, which C# allows. Initialize writes the
        /// type's full namespace in its constructor call.
        /// </summary>
        private StoneTrap StoneTrap;
        private Spider SpiderInstance3;
        private Spider SpiderInstance4;
        private Spider SpiderInstance5;
        private DirectionChange DirectionChangeInstance5;
        private DirectionChange DirectionChangeInstance6;
        private DirectionChange DirectionChangeInstance7;
        private DirectionChange DirectionChangeInstance8;
        private ArrowTrap ArrowP1;
        private ArrowTrap ArrowTrapInstance2;
        private ArrowTrap ArrowTrapInstance3;
        private ArrowTrap ArrowTrapInstance4;
        private ArrowTrap ArrowTrapInstance5;
        private ArrowTrap ArrowTrapInstance6;
        private ArrowTrap ArrowTrapInstance7;
        private ArrowTrap ArrowTrapInstance8;
        private Switch SwitchStone;
        private Switch SwitchDoorTopLeftFailsafe;
        private Door DoorTopLeft;
        private Checkpoint CheckpointInstance;
        private Checkpoint CheckpointInstance2;
        private Checkpoint CheckpointInstance3;
        private Checkpoint CheckpointInstance4;
        private Checkpoint CheckpointInstance5;
        private DirectionChange DirectionChangeInstance9;
        private Spider SpiderInstance;
        private SpikeTrap SpikeTrapInstance2;
        /// <summary>
        /// Runs from AddToManagers only after base.AddToManagers returns.
        /// </summary>
        void CustomInitialize()
        {


        }

        /// <summary>
        /// Runs after base.Activity and only while IsActivityFinished is false; the layouts'
        /// ManageAll calls follow it.
        /// </summary>
        void CustomActivity(bool firstTimeCalled)
        {


        }

        /// <summary>
        /// Runs as Destroy's last step. The static files may already be null when the content
        /// manager was unloaded and is not Global.
        /// </summary>
        void CustomDestroy()
        {


        }

        /// <summary>
        /// Static and called last by LoadStaticContent with the same name, so it can reach the
        /// static files but not the entity fields.
        /// </summary>
        static void CustomLoadStaticContent(string contentManagerName)
        {


        }
    }
}
