/*
 * Builds one level screen on top of LevelBase. It holds two scenes and two collision shape
 * collections in static fields, loaded once per content manager, and thirty entity instances:
 * spike and arrow traps, loose platforms, switches, portals, spiders, checkpoints, a message and
 * direction changers. Initialize loads the static content and creates and names every entity
 * without registering it, then hands control to the base class. PostInitialize adds each entity to
 * LevelObjects and gives it its position and settings. AddToManagersBottomUp adds the static
 * content and entities to mLayer and applies the same values again. Destroy takes the static
 * content back out of the managers.
 */
namespace EvnoTor.Screens
{
    /// <summary>
    /// Every placement and property value appears twice, once in PostInitialize and once in
    /// AddToManagersBottomUp, with identical numbers. Changing a position or setting in only one of
    /// them makes the level look different depending on which path ran last.
    /// </summary>
    public class Level4_old : LevelBase
    {
        /// <summary>
        /// Static, so every instance of this screen shares the same two scenes. LoadStaticContent
        /// replaces them, and Destroy either clears them to null or calls MakeOneWay on them,
        /// depending on how the content manager is handled.
        /// </summary>
        protected static FlatRedBall.Scene Present;
        protected static FlatRedBall.Scene Past;
        /// <summary>
        /// Collision shapes for the past and present views, loaded next to the two scenes and
        /// released in Destroy in the same remove-then-clear pattern.
        /// </summary>
        protected static FlatRedBall.Math.Geometry.ShapeCollection CollisionPast;
        protected static FlatRedBall.Math.Geometry.ShapeCollection CollisionPresent;
        /// <summary>
        /// Per-instance entities. Initialize creates each of them, and none is usable before then:
        /// PostInitialize and AddToManagersBottomUp dereference every one without a null check.
        /// </summary>
        private EvnoTor.Entities.Activators.Traps.SpikeTrap BottomSpikes;
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance2;
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance3;
        private EvnoTor.Entities.Activators.Traps.SpikeTrap SpikeTrapInstance4;
        private EvnoTor.Entities.Activators.StateChanger.Gate GateInstance;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance7;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap GateTrap1;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap GateTrap2;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance6;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance3;
        private EvnoTor.Entities.Activators.LoosePlatform LoosePlatformInstance2;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap ArrowTrapInstance3;
        /// <summary>
        /// The two switches do not hold references to the traps they control. They get a
        /// semicolon-separated string of entity names, assigned in PostInitialize and
        /// AddToManagersBottomUp.
        /// </summary>
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchGateTrap;
        private EvnoTor.Entities.Activators.StateChanger.Portal PortalInstance;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance3;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance5;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance4;
        private EvnoTor.Entities.Character.Enemies.Spider SpiderInstance2;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance2;
        private EvnoTor.Entities.Activators.StateChanger.Message MessageInstance;
        private EvnoTor.Entities.Activators.StateChanger.Checkpoint CheckpointInstance3;
        private EvnoTor.Entities.Activators.StateChanger.Portal PortalInstance2;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap GateTrap3;
        private EvnoTor.Entities.Activators.Traps.ArrowTrap GateTrap4;
        private EvnoTor.Entities.Activators.Puzzle.Switch SwitchGateTrap2;
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance;
        private EvnoTor.Entities.Activators.DirectionChange DirectionChangeInstance2;
        
        /// <summary>
        /// Empty hook. AddToManagers calls it once, after base.AddToManagers has run.
        /// </summary>
        private void CustomInitialize()
        {
        }
        /// <summary>
        /// Empty per-frame hook. Activity passes firstTimeCalled through unchanged and skips the
        /// call once IsActivityFinished is true.
        /// </summary>
        private void CustomActivity(bool firstTimeCalled)
        {
        }
        /// <summary>
        /// Empty hook. It runs last in Destroy, after base.Destroy, so by then the static scenes
        /// and collisions may already be null.
        /// </summary>
        private void CustomDestroy()
        {
        }
        /// <summary>
        /// Empty hook. LoadStaticContent calls it with the same content manager name, after all
        /// four static files are assigned.
        /// </summary>
        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
        /// <summary>
        /// Does nothing. No entities exist until Initialize runs, so members must not be touched
        /// between construction and Initialize.
        /// </summary>
        public Level4_old()
        {
        }
        /// <summary>
        /// Loads the shared content, creates all thirty entities, then passes addToManagers on to
        /// base.Initialize. This screen only creates objects here; positions and settings are
        /// applied in PostInitialize and AddToManagersBottomUp.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            // Runs before any entity is created so the static scenes and collision shapes exist
            // for the rest of setup. It throws ArgumentException if ContentManagerName is null or
            // empty.
            LoadStaticContent(ContentManagerName);
            // The false second argument keeps the entity out of the managers for now;
            // AddToManagersBottomUp adds it to mLayer later.
            BottomSpikes = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            // Name strings match the field names. The switches refer to traps by these strings
            // through ConnectedEntities.
            BottomSpikes.Name = "BottomSpikes";
            SpikeTrapInstance2 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance2.Name = "SpikeTrapInstance2";
            SpikeTrapInstance3 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance3.Name = "SpikeTrapInstance3";
            SpikeTrapInstance4 = new EvnoTor.Entities.Activators.Traps.SpikeTrap(ContentManagerName, false);
            SpikeTrapInstance4.Name = "SpikeTrapInstance4";
            GateInstance = new EvnoTor.Entities.Activators.StateChanger.Gate(ContentManagerName, false);
            GateInstance.Name = "GateInstance";
            LoosePlatformInstance7 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance7.Name = "LoosePlatformInstance7";
            // "GateTrap1" and "GateTrap2" are the exact strings listed in
            // SwitchGateTrap.ConnectedEntities. If either name changes, the switch string must
            // change with it to keep matching.
            GateTrap1 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            GateTrap1.Name = "GateTrap1";
            GateTrap2 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            GateTrap2.Name = "GateTrap2";
            LoosePlatformInstance6 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance6.Name = "LoosePlatformInstance6";
            LoosePlatformInstance3 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance3.Name = "LoosePlatformInstance3";
            LoosePlatformInstance2 = new EvnoTor.Entities.Activators.LoosePlatform(ContentManagerName, false);
            LoosePlatformInstance2.Name = "LoosePlatformInstance2";
            ArrowTrapInstance = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance.Name = "ArrowTrapInstance";
            ArrowTrapInstance3 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            ArrowTrapInstance3.Name = "ArrowTrapInstance3";
            // The switch is created after the four gate traps it names. Its link to them is only
            // the text in ConnectedEntities, not an object reference.
            SwitchGateTrap = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchGateTrap.Name = "SwitchGateTrap";
            PortalInstance = new EvnoTor.Entities.Activators.StateChanger.Portal(ContentManagerName, false);
            PortalInstance.Name = "PortalInstance";
            SpiderInstance = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance.Name = "SpiderInstance";
            SpiderInstance3 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance3.Name = "SpiderInstance3";
            SpiderInstance5 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance5.Name = "SpiderInstance5";
            SpiderInstance4 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance4.Name = "SpiderInstance4";
            SpiderInstance2 = new EvnoTor.Entities.Character.Enemies.Spider(ContentManagerName, false);
            SpiderInstance2.Name = "SpiderInstance2";
            CheckpointInstance = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance.Name = "CheckpointInstance";
            CheckpointInstance2 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance2.Name = "CheckpointInstance2";
            MessageInstance = new EvnoTor.Entities.Activators.StateChanger.Message(ContentManagerName, false);
            MessageInstance.Name = "MessageInstance";
            CheckpointInstance3 = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            CheckpointInstance3.Name = "CheckpointInstance3";
            PortalInstance2 = new EvnoTor.Entities.Activators.StateChanger.Portal(ContentManagerName, false);
            PortalInstance2.Name = "PortalInstance2";
            // "GateTrap3" and "GateTrap4" are the names listed in
            // SwitchGateTrap2.ConnectedEntities.
            GateTrap3 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            GateTrap3.Name = "GateTrap3";
            GateTrap4 = new EvnoTor.Entities.Activators.Traps.ArrowTrap(ContentManagerName, false);
            GateTrap4.Name = "GateTrap4";
            SwitchGateTrap2 = new EvnoTor.Entities.Activators.Puzzle.Switch(ContentManagerName, false);
            SwitchGateTrap2.Name = "SwitchGateTrap2";
            DirectionChangeInstance = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance.Name = "DirectionChangeInstance";
            DirectionChangeInstance2 = new EvnoTor.Entities.Activators.DirectionChange(ContentManagerName, false);
            DirectionChangeInstance2.Name = "DirectionChangeInstance2";
            
            // The base call comes after every entity field is assigned. Overrides reached from it,
            // such as PostInitialize, dereference those fields.
            base.Initialize(addToManagers);
        }
        /// <summary>
        /// Registers through the base class first, then runs CustomInitialize. Custom setup
        /// therefore sees a screen that is already in the managers.
        /// </summary>
        public override void AddToManagers()
        {
            base.AddToManagers();
            // Placed after base.AddToManagers so custom code can rely on the base registration
            // being done.
            CustomInitialize();
        }
        /// <summary>
        /// Runs the base frame logic, then the custom hook only while the screen is still active.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            // The check follows base.Activity, so if the base finishes the screen in this frame,
            // CustomActivity is skipped in that same frame.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
        }
        /// <summary>
        /// Tears down in this order: the projectile factory, then the four static assets one by
        /// one, then base.Destroy, then CustomDestroy. Each static asset is handled in two steps:
        /// it is removed from the managers, then either set to null or made one-way.
        /// </summary>
        public override void Destroy()
        {
            // Runs before the static content is released. Projectiles go first, whatever the
            // content manager setting.
            EvnoTor.Factories.ProjectileFactory.Destroy();
            // True only when the content manager will be unloaded and it is not the one named
            // "Global". Each of the eight conditions below tests exactly this.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                // Inside this branch ContentManagerName != "Global" has already been checked, so
                // the argument is always true here.
                Present.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                // Reached when the content stays loaded, either because
                // UnloadsContentManagerWhenDestroyed is false or because the manager is "Global".
                // The object is removed with false because it lives on.
                Present.RemoveFromManagers(false);
            }
            // When the content manager is unloaded, the static reference is dropped so a later
            // LoadStaticContent starts fresh. Otherwise the loaded object is kept and only made
            // one-way.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Present = null;
            }
            else
            {
                // Keeps the static Present scene alive for reuse after removing it from the
                // managers. The next AddToManagersBottomUp adds this same object again.
                Present.MakeOneWay();
            }
            // Same two-step pattern as Present: remove from managers, then either null the field
            // or call MakeOneWay.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Past.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                Past.RemoveFromManagers(false);
            }
            // After this branch sets Past to null, touching Past again before LoadStaticContent
            // would throw NullReferenceException.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                Past = null;
            }
            else
            {
                Past.MakeOneWay();
            }
            // The collision collections follow the same rule as the scenes. The choice of true or
            // false again depends only on the shared condition.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                CollisionPast.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                CollisionPast.RemoveFromManagers(false);
            }
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                CollisionPast = null;
            }
            else
            {
                CollisionPast.MakeOneWay();
            }
            // Last of the four static assets. All four use the same condition, so either all of
            // them end up null or all are made one-way.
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
            
            // Called after the statics are released, so the base teardown no longer sees this
            // screen's scenes or collisions in the managers.
            base.Destroy();
            
            // Runs after the base teardown, so anything base.Destroy clears is already gone when
            // it runs.
            CustomDestroy();
        }
        /// <summary>
        /// Adds every entity to LevelObjects and assigns its position and properties. The shape
        /// manager's SuppressAddingOnVisibilityTrue flag is switched on for the whole method and
        /// restored at the end.
        /// </summary>
        public override void PostInitialize()
        {
            // Saves the caller's flag so it can be put back exactly, whatever it was.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            // Shapes made visible during this setup are not added to the shape manager
            // automatically; AddToManagersBottomUp adds them explicitly.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            // Every placement uses this same pattern. With no parent, X and Y are world
            // coordinates. With a parent, the same numbers become offsets from that parent through
            // RelativeX and RelativeY.
            if (HeroInstance.Parent == null)
            {
                // Hero start is (-40.26815, 9.621275). AddToManagersBottomUp sets the same point
                // again on mHeroInstance.
                HeroInstance.X = -40.26815f;
            }
            else
            {
                HeroInstance.RelativeX = -40.26815f;
            }
            if (HeroInstance.Parent == null)
            {
                HeroInstance.Y = 9.621275f;
            }
            else
            {
                HeroInstance.RelativeY = 9.621275f;
            }
            // Each entity is added to LevelObjects before it is positioned. The list order follows
            // the order of these blocks, not the order of the field declarations.
            LevelObjects.Add(BottomSpikes);
            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.X = 14.00177f;
            }
            else
            {
                BottomSpikes.RelativeX = 14.00177f;
            }
            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.Y = -18.45506f;
            }
            else
            {
                BottomSpikes.RelativeY = -18.45506f;
            }
            // BottomSpikes sets recurring to 200. The other three spike traps set 20, 20 and 25,
            // and they also set DestroyedTime to 1, which BottomSpikes leaves at its default.
            BottomSpikes.Activated = true;
            BottomSpikes.recurring = 200;
            BottomSpikes.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstance2);
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.X = 14.43748f;
            }
            else
            {
                SpikeTrapInstance2.RelativeX = 14.43748f;
            }
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.Y = -11.29147f;
            }
            else
            {
                SpikeTrapInstance2.RelativeY = -11.29147f;
            }
            // DestroyedTime is set here on some entities and left at its default on others.
            // Spiders use 1 or 2, and the remaining entities leave it unset.
            SpikeTrapInstance2.DestroyedTime = 1;
            SpikeTrapInstance2.Activated = true;
            SpikeTrapInstance2.recurring = 20;
            SpikeTrapInstance2.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstance3);
            if (SpikeTrapInstance3.Parent == null)
            {
                SpikeTrapInstance3.X = 37.80429f;
            }
            else
            {
                SpikeTrapInstance3.RelativeX = 37.80429f;
            }
            if (SpikeTrapInstance3.Parent == null)
            {
                SpikeTrapInstance3.Y = -11.27642f;
            }
            else
            {
                SpikeTrapInstance3.RelativeY = -11.27642f;
            }
            SpikeTrapInstance3.DestroyedTime = 1;
            SpikeTrapInstance3.Activated = true;
            SpikeTrapInstance3.recurring = 20;
            SpikeTrapInstance3.SpikeNatural = true;
            LevelObjects.Add(SpikeTrapInstance4);
            if (SpikeTrapInstance4.Parent == null)
            {
                SpikeTrapInstance4.X = 21.43192f;
            }
            else
            {
                SpikeTrapInstance4.RelativeX = 21.43192f;
            }
            if (SpikeTrapInstance4.Parent == null)
            {
                SpikeTrapInstance4.Y = -8.230023f;
            }
            else
            {
                SpikeTrapInstance4.RelativeY = -8.230023f;
            }
            SpikeTrapInstance4.DestroyedTime = 1;
            SpikeTrapInstance4.Activated = true;
            // This trap alone among the three smaller spike traps uses recurring 25 instead of 20.
            SpikeTrapInstance4.recurring = 25;
            SpikeTrapInstance4.SpikeNatural = true;
            // The gate sits at (-4.922428, -16.45681). It gets only a position, with no other
            // properties set.
            LevelObjects.Add(GateInstance);
            if (GateInstance.Parent == null)
            {
                GateInstance.X = -4.922428f;
            }
            else
            {
                GateInstance.RelativeX = -4.922428f;
            }
            if (GateInstance.Parent == null)
            {
                GateInstance.Y = -16.45681f;
            }
            else
            {
                GateInstance.RelativeY = -16.45681f;
            }
            // The four loose platforms share Y -3.519779. Their X values are 16.50461, 19.91593,
            // 23.35498 and 26.70623, steps of about 3.41, 3.44 and 3.35.
            LevelObjects.Add(LoosePlatformInstance7);
            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.X = 16.50461f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = 16.50461f;
            }
            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.Y = -3.519779f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = -3.519779f;
            }
            // Each loose platform is given the PresentLarge state of the
            // LoosePlatform.VariableState enum.
            LoosePlatformInstance7.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(GateTrap1);
            if (GateTrap1.Parent == null)
            {
                GateTrap1.X = -4.881088f;
            }
            else
            {
                GateTrap1.RelativeX = -4.881088f;
            }
            if (GateTrap1.Parent == null)
            {
                GateTrap1.Y = -5.828094f;
            }
            else
            {
                GateTrap1.RelativeY = -5.828094f;
            }
            // 1.570796 is π/2 radians, a quarter turn. It matches DegreeToRad = 90 two lines
            // below. GateTrap2 uses the negative of both, so the pair points in opposite
            // directions.
            if (GateTrap1.Parent == null)
            {
                GateTrap1.RotationZ = 1.570796f;
            }
            else
            {
                GateTrap1.RelativeRotationZ = 1.570796f;
            }
            // FireRate 0.3 is set on all four gate traps. ArrowTrapInstance and ArrowTrapInstance3
            // leave FireRate at its default.
            GateTrap1.FireRate = 0.3f;
            // The rotation is stored twice, in radians through RotationZ and in degrees here. Both
            // must change together to stay consistent.
            GateTrap1.DegreeToRad = 90f;
            LevelObjects.Add(GateTrap2);
            if (GateTrap2.Parent == null)
            {
                // GateTrap2 sits at the same Y as GateTrap1, about 2.23 units further left
                // (-7.10694 against -4.881088).
                GateTrap2.X = -7.10694f;
            }
            else
            {
                GateTrap2.RelativeX = -7.10694f;
            }
            if (GateTrap2.Parent == null)
            {
                GateTrap2.Y = -5.828094f;
            }
            else
            {
                GateTrap2.RelativeY = -5.828094f;
            }
            if (GateTrap2.Parent == null)
            {
                GateTrap2.RotationZ = -1.570796f;
            }
            else
            {
                GateTrap2.RelativeRotationZ = -1.570796f;
            }
            GateTrap2.FireRate = 0.3f;
            GateTrap2.DegreeToRad = -90f;
            LevelObjects.Add(LoosePlatformInstance6);
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = 19.91593f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = 19.91593f;
            }
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -3.519779f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -3.519779f;
            }
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance3);
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.X = 23.35498f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = 23.35498f;
            }
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.Y = -3.519779f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = -3.519779f;
            }
            LoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LevelObjects.Add(LoosePlatformInstance2);
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.X = 26.70623f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = 26.70623f;
            }
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.Y = -3.519779f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = -3.519779f;
            }
            LoosePlatformInstance2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            // This trap and ArrowTrapInstance3 form an opposed pair like the gate traps (+90 and
            // -90), but no switch string lists their names.
            LevelObjects.Add(ArrowTrapInstance);
            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.X = -23.95562f;
            }
            else
            {
                ArrowTrapInstance.RelativeX = -23.95562f;
            }
            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.Y = -16.69221f;
            }
            else
            {
                ArrowTrapInstance.RelativeY = -16.69221f;
            }
            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance.DegreeToRad = 90f;
            LevelObjects.Add(ArrowTrapInstance3);
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = -23.11356f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = -23.11356f;
            }
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.Y = -10.85538f;
            }
            else
            {
                ArrowTrapInstance3.RelativeY = -10.85538f;
            }
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance3.RelativeRotationZ = -1.570796f;
            }
            // As with the gate traps, -90 here matches the -1.570796 radian rotation just above.
            ArrowTrapInstance3.DegreeToRad = -90f;
            LevelObjects.Add(SwitchGateTrap);
            if (SwitchGateTrap.Parent == null)
            {
                SwitchGateTrap.X = -1.634961f;
            }
            else
            {
                SwitchGateTrap.RelativeX = -1.634961f;
            }
            if (SwitchGateTrap.Parent == null)
            {
                SwitchGateTrap.Y = -5.663281f;
            }
            else
            {
                SwitchGateTrap.RelativeY = -5.663281f;
            }
            // Only this switch sets DestroyedTime. SwitchGateTrap2 leaves it at its default.
            SwitchGateTrap.DestroyedTime = 1;
            // A semicolon-separated list of entity Name values. Here it names the two arrow traps
            // created in Initialize as "GateTrap1" and "GateTrap2".
            SwitchGateTrap.ConnectedEntities = "GateTrap1;GateTrap2";
            // The first portal has no properties besides position.
            LevelObjects.Add(PortalInstance);
            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = 10.69404f;
            }
            else
            {
                PortalInstance.RelativeX = 10.69404f;
            }
            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 10.30586f;
            }
            else
            {
                PortalInstance.RelativeY = 10.30586f;
            }
            // SpiderInstance and SpiderInstance2 use DestroyedTime 2. SpiderInstance3, 4 and 5 use
            // 1 and also set SpittingSpider.
            LevelObjects.Add(SpiderInstance);
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.X = -18.86525f;
            }
            else
            {
                SpiderInstance.RelativeX = -18.86525f;
            }
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.Y = 4.407412f;
            }
            else
            {
                SpiderInstance.RelativeY = 4.407412f;
            }
            SpiderInstance.DestroyedTime = 2;
            // WalkLeft is set to true on four spiders. SpiderInstance2 leaves it at its default.
            SpiderInstance.WalkLeft = true;
            LevelObjects.Add(SpiderInstance3);
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.X = 38.33766f;
            }
            else
            {
                SpiderInstance3.RelativeX = 38.33766f;
            }
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.Y = -0.001648098f;
            }
            else
            {
                SpiderInstance3.RelativeY = -0.001648098f;
            }
            SpiderInstance3.DestroyedTime = 1;
            SpiderInstance3.WalkLeft = true;
            // SpittingSpider is true only on SpiderInstance3, SpiderInstance5 and SpiderInstance4.
            SpiderInstance3.SpittingSpider = true;
            LevelObjects.Add(SpiderInstance5);
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.X = 35.25179f;
            }
            else
            {
                SpiderInstance5.RelativeX = 35.25179f;
            }
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.Y = 1.462381f;
            }
            else
            {
                SpiderInstance5.RelativeY = 1.462381f;
            }
            SpiderInstance5.DestroyedTime = 1;
            SpiderInstance5.WalkLeft = true;
            SpiderInstance5.SpittingSpider = true;
            LevelObjects.Add(SpiderInstance4);
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.X = -34.45354f;
            }
            else
            {
                SpiderInstance4.RelativeX = -34.45354f;
            }
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.Y = -13.99745f;
            }
            else
            {
                SpiderInstance4.RelativeY = -13.99745f;
            }
            SpiderInstance4.DestroyedTime = 1;
            SpiderInstance4.WalkLeft = true;
            SpiderInstance4.SpittingSpider = true;
            // The only spider that sets neither WalkLeft nor SpittingSpider, so both keep the
            // entity's defaults.
            LevelObjects.Add(SpiderInstance2);
            if (SpiderInstance2.Parent == null)
            {
                SpiderInstance2.X = -23.24817f;
            }
            else
            {
                SpiderInstance2.RelativeX = -23.24817f;
            }
            if (SpiderInstance2.Parent == null)
            {
                SpiderInstance2.Y = 5.74553f;
            }
            else
            {
                SpiderInstance2.RelativeY = 5.74553f;
            }
            SpiderInstance2.DestroyedTime = 2;
            // The three checkpoints get positions only. Their order in LevelObjects follows this
            // block order, not their field names.
            LevelObjects.Add(CheckpointInstance);
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = 13.86356f;
            }
            else
            {
                CheckpointInstance.RelativeX = 13.86356f;
            }
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = -2.47234f;
            }
            else
            {
                CheckpointInstance.RelativeY = -2.47234f;
            }
            LevelObjects.Add(CheckpointInstance2);
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = -6.80128f;
            }
            else
            {
                CheckpointInstance2.RelativeX = -6.80128f;
            }
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = -9.872835f;
            }
            else
            {
                CheckpointInstance2.RelativeY = -9.872835f;
            }
            LevelObjects.Add(MessageInstance);
            if (MessageInstance.Parent == null)
            {
                MessageInstance.X = 31.50419f;
            }
            else
            {
                MessageInstance.RelativeX = 31.50419f;
            }
            if (MessageInstance.Parent == null)
            {
                MessageInstance.Y = 2.810835f;
            }
            else
            {
                MessageInstance.RelativeY = 2.810835f;
            }
            // "ShootingHint" is a string key passed to the Message entity. It must match whatever
            // the Message entity looks up by that ID.
            MessageInstance.MessageID = "ShootingHint";
            LevelObjects.Add(CheckpointInstance3);
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = 28.09663f;
            }
            else
            {
                CheckpointInstance3.RelativeX = 28.09663f;
            }
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = 2.793072f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 2.793072f;
            }
            // The second portal sits at (-40.76615, -2.050472), about 0.5 units left of the hero's
            // start X and below it.
            LevelObjects.Add(PortalInstance2);
            if (PortalInstance2.Parent == null)
            {
                PortalInstance2.X = -40.76615f;
            }
            else
            {
                PortalInstance2.RelativeX = -40.76615f;
            }
            if (PortalInstance2.Parent == null)
            {
                PortalInstance2.Y = -2.050472f;
            }
            else
            {
                PortalInstance2.RelativeY = -2.050472f;
            }
            // The second gate-trap pair is placed at X 13.061 and 10.8084. Their Y values differ
            // slightly (7.723705 against 7.723636), with the same opposed ±90 setup as the first
            // pair.
            LevelObjects.Add(GateTrap3);
            if (GateTrap3.Parent == null)
            {
                GateTrap3.X = 13.061f;
            }
            else
            {
                GateTrap3.RelativeX = 13.061f;
            }
            if (GateTrap3.Parent == null)
            {
                GateTrap3.Y = 7.723705f;
            }
            else
            {
                GateTrap3.RelativeY = 7.723705f;
            }
            if (GateTrap3.Parent == null)
            {
                GateTrap3.RotationZ = 1.570796f;
            }
            else
            {
                GateTrap3.RelativeRotationZ = 1.570796f;
            }
            GateTrap3.FireRate = 0.3f;
            GateTrap3.DegreeToRad = 90f;
            LevelObjects.Add(GateTrap4);
            if (GateTrap4.Parent == null)
            {
                GateTrap4.X = 10.8084f;
            }
            else
            {
                GateTrap4.RelativeX = 10.8084f;
            }
            if (GateTrap4.Parent == null)
            {
                GateTrap4.Y = 7.723636f;
            }
            else
            {
                GateTrap4.RelativeY = 7.723636f;
            }
            if (GateTrap4.Parent == null)
            {
                GateTrap4.RotationZ = -1.570796f;
            }
            else
            {
                GateTrap4.RelativeRotationZ = -1.570796f;
            }
            GateTrap4.FireRate = 0.3f;
            GateTrap4.DegreeToRad = -90f;
            // SwitchGateTrap2 sits at (9.003187, 8.429277), just left of GateTrap4.
            LevelObjects.Add(SwitchGateTrap2);
            if (SwitchGateTrap2.Parent == null)
            {
                SwitchGateTrap2.X = 9.003187f;
            }
            else
            {
                SwitchGateTrap2.RelativeX = 9.003187f;
            }
            if (SwitchGateTrap2.Parent == null)
            {
                SwitchGateTrap2.Y = 8.429277f;
            }
            else
            {
                SwitchGateTrap2.RelativeY = 8.429277f;
            }
            // Lists the second pair by the Name strings "GateTrap3" and "GateTrap4" set in
            // Initialize.
            SwitchGateTrap2.ConnectedEntities = "GateTrap3;GateTrap4";
            // The two direction changers get positions only; all their other settings stay at
            // their defaults.
            LevelObjects.Add(DirectionChangeInstance);
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.X = -41.43134f;
            }
            else
            {
                DirectionChangeInstance.RelativeX = -41.43134f;
            }
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.Y = 8.398471f;
            }
            else
            {
                DirectionChangeInstance.RelativeY = 8.398471f;
            }
            LevelObjects.Add(DirectionChangeInstance2);
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.X = -20.29941f;
            }
            else
            {
                DirectionChangeInstance2.RelativeX = -20.29941f;
            }
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.Y = 5.739229f;
            }
            else
            {
                DirectionChangeInstance2.RelativeY = 5.739229f;
            }


            // Assigned after all entities are configured. AddToManagersBottomUp ends with the same
            // assignment.
            StartTime = 1;
            // Restores the saved flag so the suppression does not outlast this setup.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        /// <summary>
        /// Adds the four static assets and every entity to mLayer, then reapplies every position
        /// and property from PostInitialize. The static assets are added first, right after the
        /// base call, so they go in before any entity.
        /// </summary>
        public override void AddToManagersBottomUp()
        {
            base.AddToManagersBottomUp();
            // The static scene is added again each time this runs. After Destroy without
            // unloading, the same object kept by MakeOneWay is re-added here.
            Present.AddToManagers(mLayer);
            Past.AddToManagers(mLayer);
            // Throws NullReferenceException if Destroy nulled the field and LoadStaticContent has
            // not run again since.
            CollisionPast.AddToManagers(mLayer);
            CollisionPresent.AddToManagers(mLayer);
            // The hero is reached here through mHeroInstance, while PostInitialize uses
            // HeroInstance. Both get the start point (-40.26815, 9.621275).
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.X = -40.26815f;
            }
            else
            {
                mHeroInstance.RelativeX = -40.26815f;
            }
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.Y = 9.621275f;
            }
            else
            {
                mHeroInstance.RelativeY = 9.621275f;
            }
            // Each entity is added to the layer before its position is set, so the values below
            // override any placement done while it was being added.
            BottomSpikes.AddToManagers(mLayer);
            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.X = 14.00177f;
            }
            else
            {
                BottomSpikes.RelativeX = 14.00177f;
            }
            if (BottomSpikes.Parent == null)
            {
                BottomSpikes.Y = -18.45506f;
            }
            else
            {
                BottomSpikes.RelativeY = -18.45506f;
            }
            // Same spike settings as in PostInitialize: Activated, recurring 200 and SpikeNatural.
            BottomSpikes.Activated = true;
            BottomSpikes.recurring = 200;
            BottomSpikes.SpikeNatural = true;
            SpikeTrapInstance2.AddToManagers(mLayer);
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.X = 14.43748f;
            }
            else
            {
                SpikeTrapInstance2.RelativeX = 14.43748f;
            }
            if (SpikeTrapInstance2.Parent == null)
            {
                SpikeTrapInstance2.Y = -11.29147f;
            }
            else
            {
                SpikeTrapInstance2.RelativeY = -11.29147f;
            }
            SpikeTrapInstance2.DestroyedTime = 1;
            SpikeTrapInstance2.Activated = true;
            SpikeTrapInstance2.recurring = 20;
            SpikeTrapInstance2.SpikeNatural = true;
            SpikeTrapInstance3.AddToManagers(mLayer);
            if (SpikeTrapInstance3.Parent == null)
            {
                SpikeTrapInstance3.X = 37.80429f;
            }
            else
            {
                SpikeTrapInstance3.RelativeX = 37.80429f;
            }
            if (SpikeTrapInstance3.Parent == null)
            {
                SpikeTrapInstance3.Y = -11.27642f;
            }
            else
            {
                SpikeTrapInstance3.RelativeY = -11.27642f;
            }
            SpikeTrapInstance3.DestroyedTime = 1;
            SpikeTrapInstance3.Activated = true;
            SpikeTrapInstance3.recurring = 20;
            SpikeTrapInstance3.SpikeNatural = true;
            SpikeTrapInstance4.AddToManagers(mLayer);
            if (SpikeTrapInstance4.Parent == null)
            {
                SpikeTrapInstance4.X = 21.43192f;
            }
            else
            {
                SpikeTrapInstance4.RelativeX = 21.43192f;
            }
            if (SpikeTrapInstance4.Parent == null)
            {
                SpikeTrapInstance4.Y = -8.230023f;
            }
            else
            {
                SpikeTrapInstance4.RelativeY = -8.230023f;
            }
            SpikeTrapInstance4.DestroyedTime = 1;
            SpikeTrapInstance4.Activated = true;
            SpikeTrapInstance4.recurring = 25;
            SpikeTrapInstance4.SpikeNatural = true;
            // Gate placement repeats (-4.922428, -16.45681) from PostInitialize.
            GateInstance.AddToManagers(mLayer);
            if (GateInstance.Parent == null)
            {
                GateInstance.X = -4.922428f;
            }
            else
            {
                GateInstance.RelativeX = -4.922428f;
            }
            if (GateInstance.Parent == null)
            {
                GateInstance.Y = -16.45681f;
            }
            else
            {
                GateInstance.RelativeY = -16.45681f;
            }
            LoosePlatformInstance7.AddToManagers(mLayer);
            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.X = 16.50461f;
            }
            else
            {
                LoosePlatformInstance7.RelativeX = 16.50461f;
            }
            if (LoosePlatformInstance7.Parent == null)
            {
                LoosePlatformInstance7.Y = -3.519779f;
            }
            else
            {
                LoosePlatformInstance7.RelativeY = -3.519779f;
            }
            // The loose platform state is set again after AddToManagers, so it stays PresentLarge
            // after registration.
            LoosePlatformInstance7.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            GateTrap1.AddToManagers(mLayer);
            if (GateTrap1.Parent == null)
            {
                GateTrap1.X = -4.881088f;
            }
            else
            {
                GateTrap1.RelativeX = -4.881088f;
            }
            if (GateTrap1.Parent == null)
            {
                GateTrap1.Y = -5.828094f;
            }
            else
            {
                GateTrap1.RelativeY = -5.828094f;
            }
            if (GateTrap1.Parent == null)
            {
                GateTrap1.RotationZ = 1.570796f;
            }
            else
            {
                GateTrap1.RelativeRotationZ = 1.570796f;
            }
            // Gate-trap fire rates and angles repeat the PostInitialize values. Keep both copies
            // identical.
            GateTrap1.FireRate = 0.3f;
            GateTrap1.DegreeToRad = 90f;
            GateTrap2.AddToManagers(mLayer);
            if (GateTrap2.Parent == null)
            {
                GateTrap2.X = -7.10694f;
            }
            else
            {
                GateTrap2.RelativeX = -7.10694f;
            }
            if (GateTrap2.Parent == null)
            {
                GateTrap2.Y = -5.828094f;
            }
            else
            {
                GateTrap2.RelativeY = -5.828094f;
            }
            if (GateTrap2.Parent == null)
            {
                GateTrap2.RotationZ = -1.570796f;
            }
            else
            {
                GateTrap2.RelativeRotationZ = -1.570796f;
            }
            GateTrap2.FireRate = 0.3f;
            GateTrap2.DegreeToRad = -90f;
            LoosePlatformInstance6.AddToManagers(mLayer);
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.X = 19.91593f;
            }
            else
            {
                LoosePlatformInstance6.RelativeX = 19.91593f;
            }
            if (LoosePlatformInstance6.Parent == null)
            {
                LoosePlatformInstance6.Y = -3.519779f;
            }
            else
            {
                LoosePlatformInstance6.RelativeY = -3.519779f;
            }
            LoosePlatformInstance6.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance3.AddToManagers(mLayer);
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.X = 23.35498f;
            }
            else
            {
                LoosePlatformInstance3.RelativeX = 23.35498f;
            }
            if (LoosePlatformInstance3.Parent == null)
            {
                LoosePlatformInstance3.Y = -3.519779f;
            }
            else
            {
                LoosePlatformInstance3.RelativeY = -3.519779f;
            }
            LoosePlatformInstance3.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            LoosePlatformInstance2.AddToManagers(mLayer);
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.X = 26.70623f;
            }
            else
            {
                LoosePlatformInstance2.RelativeX = 26.70623f;
            }
            if (LoosePlatformInstance2.Parent == null)
            {
                LoosePlatformInstance2.Y = -3.519779f;
            }
            else
            {
                LoosePlatformInstance2.RelativeY = -3.519779f;
            }
            LoosePlatformInstance2.CurrentState = EvnoTor.Entities.Activators.LoosePlatform.VariableState.PresentLarge;
            ArrowTrapInstance.AddToManagers(mLayer);
            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.X = -23.95562f;
            }
            else
            {
                ArrowTrapInstance.RelativeX = -23.95562f;
            }
            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.Y = -16.69221f;
            }
            else
            {
                ArrowTrapInstance.RelativeY = -16.69221f;
            }
            if (ArrowTrapInstance.Parent == null)
            {
                ArrowTrapInstance.RotationZ = 1.570796f;
            }
            else
            {
                ArrowTrapInstance.RelativeRotationZ = 1.570796f;
            }
            ArrowTrapInstance.DegreeToRad = 90f;
            ArrowTrapInstance3.AddToManagers(mLayer);
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.X = -23.11356f;
            }
            else
            {
                ArrowTrapInstance3.RelativeX = -23.11356f;
            }
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.Y = -10.85538f;
            }
            else
            {
                ArrowTrapInstance3.RelativeY = -10.85538f;
            }
            if (ArrowTrapInstance3.Parent == null)
            {
                ArrowTrapInstance3.RotationZ = -1.570796f;
            }
            else
            {
                ArrowTrapInstance3.RelativeRotationZ = -1.570796f;
            }
            ArrowTrapInstance3.DegreeToRad = -90f;
            SwitchGateTrap.AddToManagers(mLayer);
            if (SwitchGateTrap.Parent == null)
            {
                SwitchGateTrap.X = -1.634961f;
            }
            else
            {
                SwitchGateTrap.RelativeX = -1.634961f;
            }
            if (SwitchGateTrap.Parent == null)
            {
                SwitchGateTrap.Y = -5.663281f;
            }
            else
            {
                SwitchGateTrap.RelativeY = -5.663281f;
            }
            SwitchGateTrap.DestroyedTime = 1;
            // The switch-to-trap link is set again here. It must list the same names as in
            // PostInitialize.
            SwitchGateTrap.ConnectedEntities = "GateTrap1;GateTrap2";
            PortalInstance.AddToManagers(mLayer);
            if (PortalInstance.Parent == null)
            {
                PortalInstance.X = 10.69404f;
            }
            else
            {
                PortalInstance.RelativeX = 10.69404f;
            }
            if (PortalInstance.Parent == null)
            {
                PortalInstance.Y = 10.30586f;
            }
            else
            {
                PortalInstance.RelativeY = 10.30586f;
            }
            SpiderInstance.AddToManagers(mLayer);
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.X = -18.86525f;
            }
            else
            {
                SpiderInstance.RelativeX = -18.86525f;
            }
            if (SpiderInstance.Parent == null)
            {
                SpiderInstance.Y = 4.407412f;
            }
            else
            {
                SpiderInstance.RelativeY = 4.407412f;
            }
            SpiderInstance.DestroyedTime = 2;
            SpiderInstance.WalkLeft = true;
            SpiderInstance3.AddToManagers(mLayer);
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.X = 38.33766f;
            }
            else
            {
                SpiderInstance3.RelativeX = 38.33766f;
            }
            if (SpiderInstance3.Parent == null)
            {
                SpiderInstance3.Y = -0.001648098f;
            }
            else
            {
                SpiderInstance3.RelativeY = -0.001648098f;
            }
            SpiderInstance3.DestroyedTime = 1;
            SpiderInstance3.WalkLeft = true;
            SpiderInstance3.SpittingSpider = true;
            SpiderInstance5.AddToManagers(mLayer);
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.X = 35.25179f;
            }
            else
            {
                SpiderInstance5.RelativeX = 35.25179f;
            }
            if (SpiderInstance5.Parent == null)
            {
                SpiderInstance5.Y = 1.462381f;
            }
            else
            {
                SpiderInstance5.RelativeY = 1.462381f;
            }
            SpiderInstance5.DestroyedTime = 1;
            SpiderInstance5.WalkLeft = true;
            SpiderInstance5.SpittingSpider = true;
            SpiderInstance4.AddToManagers(mLayer);
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.X = -34.45354f;
            }
            else
            {
                SpiderInstance4.RelativeX = -34.45354f;
            }
            if (SpiderInstance4.Parent == null)
            {
                SpiderInstance4.Y = -13.99745f;
            }
            else
            {
                SpiderInstance4.RelativeY = -13.99745f;
            }
            SpiderInstance4.DestroyedTime = 1;
            SpiderInstance4.WalkLeft = true;
            SpiderInstance4.SpittingSpider = true;
            SpiderInstance2.AddToManagers(mLayer);
            if (SpiderInstance2.Parent == null)
            {
                SpiderInstance2.X = -23.24817f;
            }
            else
            {
                SpiderInstance2.RelativeX = -23.24817f;
            }
            if (SpiderInstance2.Parent == null)
            {
                SpiderInstance2.Y = 5.74553f;
            }
            else
            {
                SpiderInstance2.RelativeY = 5.74553f;
            }
            SpiderInstance2.DestroyedTime = 2;
            CheckpointInstance.AddToManagers(mLayer);
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.X = 13.86356f;
            }
            else
            {
                CheckpointInstance.RelativeX = 13.86356f;
            }
            if (CheckpointInstance.Parent == null)
            {
                CheckpointInstance.Y = -2.47234f;
            }
            else
            {
                CheckpointInstance.RelativeY = -2.47234f;
            }
            CheckpointInstance2.AddToManagers(mLayer);
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.X = -6.80128f;
            }
            else
            {
                CheckpointInstance2.RelativeX = -6.80128f;
            }
            if (CheckpointInstance2.Parent == null)
            {
                CheckpointInstance2.Y = -9.872835f;
            }
            else
            {
                CheckpointInstance2.RelativeY = -9.872835f;
            }
            MessageInstance.AddToManagers(mLayer);
            if (MessageInstance.Parent == null)
            {
                MessageInstance.X = 31.50419f;
            }
            else
            {
                MessageInstance.RelativeX = 31.50419f;
            }
            if (MessageInstance.Parent == null)
            {
                MessageInstance.Y = 2.810835f;
            }
            else
            {
                MessageInstance.RelativeY = 2.810835f;
            }
            // The message ID is reassigned to the same "ShootingHint" key.
            MessageInstance.MessageID = "ShootingHint";
            CheckpointInstance3.AddToManagers(mLayer);
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.X = 28.09663f;
            }
            else
            {
                CheckpointInstance3.RelativeX = 28.09663f;
            }
            if (CheckpointInstance3.Parent == null)
            {
                CheckpointInstance3.Y = 2.793072f;
            }
            else
            {
                CheckpointInstance3.RelativeY = 2.793072f;
            }
            PortalInstance2.AddToManagers(mLayer);
            if (PortalInstance2.Parent == null)
            {
                PortalInstance2.X = -40.76615f;
            }
            else
            {
                PortalInstance2.RelativeX = -40.76615f;
            }
            if (PortalInstance2.Parent == null)
            {
                PortalInstance2.Y = -2.050472f;
            }
            else
            {
                PortalInstance2.RelativeY = -2.050472f;
            }
            GateTrap3.AddToManagers(mLayer);
            if (GateTrap3.Parent == null)
            {
                GateTrap3.X = 13.061f;
            }
            else
            {
                GateTrap3.RelativeX = 13.061f;
            }
            if (GateTrap3.Parent == null)
            {
                GateTrap3.Y = 7.723705f;
            }
            else
            {
                GateTrap3.RelativeY = 7.723705f;
            }
            if (GateTrap3.Parent == null)
            {
                GateTrap3.RotationZ = 1.570796f;
            }
            else
            {
                GateTrap3.RelativeRotationZ = 1.570796f;
            }
            GateTrap3.FireRate = 0.3f;
            GateTrap3.DegreeToRad = 90f;
            GateTrap4.AddToManagers(mLayer);
            if (GateTrap4.Parent == null)
            {
                GateTrap4.X = 10.8084f;
            }
            else
            {
                GateTrap4.RelativeX = 10.8084f;
            }
            if (GateTrap4.Parent == null)
            {
                GateTrap4.Y = 7.723636f;
            }
            else
            {
                GateTrap4.RelativeY = 7.723636f;
            }
            if (GateTrap4.Parent == null)
            {
                GateTrap4.RotationZ = -1.570796f;
            }
            else
            {
                GateTrap4.RelativeRotationZ = -1.570796f;
            }
            GateTrap4.FireRate = 0.3f;
            GateTrap4.DegreeToRad = -90f;
            SwitchGateTrap2.AddToManagers(mLayer);
            if (SwitchGateTrap2.Parent == null)
            {
                SwitchGateTrap2.X = 9.003187f;
            }
            else
            {
                SwitchGateTrap2.RelativeX = 9.003187f;
            }
            if (SwitchGateTrap2.Parent == null)
            {
                SwitchGateTrap2.Y = 8.429277f;
            }
            else
            {
                SwitchGateTrap2.RelativeY = 8.429277f;
            }
            // Same names as in PostInitialize: "GateTrap3;GateTrap4".
            SwitchGateTrap2.ConnectedEntities = "GateTrap3;GateTrap4";
            DirectionChangeInstance.AddToManagers(mLayer);
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.X = -41.43134f;
            }
            else
            {
                DirectionChangeInstance.RelativeX = -41.43134f;
            }
            if (DirectionChangeInstance.Parent == null)
            {
                DirectionChangeInstance.Y = 8.398471f;
            }
            else
            {
                DirectionChangeInstance.RelativeY = 8.398471f;
            }
            DirectionChangeInstance2.AddToManagers(mLayer);
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.X = -20.29941f;
            }
            else
            {
                DirectionChangeInstance2.RelativeX = -20.29941f;
            }
            if (DirectionChangeInstance2.Parent == null)
            {
                DirectionChangeInstance2.Y = 5.739229f;
            }
            else
            {
                DirectionChangeInstance2.RelativeY = 5.739229f;
            }

            
            // Same StartTime value as PostInitialize.
            StartTime = 1;
        }
        /// <summary>
        /// Adds nothing beyond the base behavior. The static scenes and entities here get no extra
        /// handling.
        /// </summary>
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Hides LevelBase.LoadStaticContent with "new". Calls through a LevelBase reference
        /// therefore reach the base version, not this one. It loads the four files into the shared
        /// static fields, replacing any earlier references.
        /// </summary>
        public static new void LoadStaticContent(string contentManagerName)
        {
            // Both null and "" are rejected before anything is loaded, so no static field is
            // changed on this failure.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            // The base static content is loaded first and with the same content manager as this
            // screen's files.
            LevelBase.LoadStaticContent(contentManagerName);
            // Each path is loaded into the named content manager. What Destroy does later depends
            // on whether that manager is "Global" and whether it gets unloaded.
            Present = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level4_old/present.scnx", contentManagerName);
            Past = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/level4_old/past.scnx", contentManagerName);
            CollisionPast = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level4_old/collisionpast.shcx", contentManagerName);
            CollisionPresent = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/screens/level4_old/collisionpresent.shcx", contentManagerName);
            // Runs last, so custom loading can use all four static fields.
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Marked obsolete in favor of GetFile. It uses the same name-to-field mapping.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            // Matching is exact and case-sensitive. For example, "present" matches no case and
            // falls through to null.
            switch(memberName)
            {
                case  "Present":
                    return Present;
                case  "Past":
                    return Past;
                case  "CollisionPast":
                    return CollisionPast;
                case  "CollisionPresent":
                    return CollisionPresent;
            }
            // Any unknown name, and also a null memberName, returns null instead of throwing.
            return null;
        }
        /// <summary>
        /// Maps the four exact field names to the current static values. It returns null for
        /// unknown names, and also for a field that Destroy has set to null.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "Present":
                    return Present;
                case  "Past":
                    return Past;
                case  "CollisionPast":
                    return CollisionPast;
                case  "CollisionPresent":
                    return CollisionPresent;
            }
            return null;
        }
        /// <summary>
        /// Instance-level copy of the same lookup. It reads the same static fields, so every
        /// instance of this screen returns the same objects.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "Present":
                    return Present;
                case  "Past":
                    return Past;
                case  "CollisionPast":
                    return CollisionPast;
                case  "CollisionPresent":
                    return CollisionPresent;
            }
            return null;
        }
    }
}
