/*
 * Runs one timed round of a bomb game on a tile map. Initialize builds the entity lists and HUD
 * objects, and AddToManagers hands the lists to the factories before CustomInitialize loads the
 * level named by GameData.AvailableLevelInfo.Name and fills it with spawners, players and an AI
 * node network. Each frame, Activity updates the entities and then CustomActivity resolves player
 * and bomb collisions, updates the timer and camera, and checks whether the round is over. When
 * pause-adjusted time reaches RoundLengthInSeconds, DoEndGame freezes play, marks the players with
 * the fewest deaths and fades in a dimming sprite; Start or A then moves to LevelSelectScreen.
 */
using System;
using System.Linq;
using FlatRedBall;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Audio;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.IO.Csv;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using FlatRedBall.TileCollisions;
using FlatRedBall.TileGraphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using SuperGrumpOff.DataTypes;
using SuperGrumpOff.Entities;
using SuperGrumpOff.Factories;

namespace SuperGrumpOff.Screens
{
	/// <summary>
	/// The constructor passes "Global" to the base Screen, so ContentManagerName and every load
	/// made through it use the global content manager.
	/// </summary>
	public class GameScreen : Screen
	{
		/// <summary>
		/// Spacing in world units of the AI node grid. AddNodes steps exactly this far in each
		/// direction and finds neighbours by exact Vector3 keys, so every node lies at the start
		/// position plus whole multiples of 15.
		/// </summary>
		private const float Increment = 15;

		#region Fields

		/// <summary>
		/// Compared against PauseAdjustedSecondsSince(0) by HudActivity and EndLevelActivity.
		/// AddToManagersBottomUp sets it back to 90.
		/// </summary>
		public float RoundLengthInSeconds = 90f;

		/// <summary>
		/// CreatePlayers maps slot i to AiOn(i+1). A slot gets a player when it has joined or its
		/// flag is on, and the AI wiring is applied only when the slot has not joined.
		/// AddToManagersBottomUp sets all four to false before CustomInitialize runs.
		/// </summary>
		public bool AiOn1 = false;
		public bool AiOn2 = false;
		public bool AiOn3 = false;
		public bool AiOn4 = false;

        /// <summary>
        /// Set once by DoEndGame. After that the timer shows "Round Over", player movement and
        /// player-versus-bomb checks stop, and EndLevelActivity waits for Start or A instead of
        /// checking the clock.
        /// </summary>
        bool mHasGameEnded = false;

		/// <summary>
		/// CreateDeathCollision copies this into DeathZone.Visible. AddToManagersBottomUp resets it
		/// to false before CreateDeathCollision reads it.
		/// </summary>
		public bool DeathZoneVisible = false;

        /// <summary>
        /// Work queue for the flood fill in AddNodes. It is cleared at the start of each call and
        /// reused to avoid allocating per call.
        /// </summary>
        private readonly System.Collections.Generic.List<Vector3> _toProcess = new System.Collections.Generic.List<Vector3>();
        /// <summary>
        /// Maps each accepted grid position to its node. AddNodes uses it to skip positions already
        /// visited and, in its second pass, to find the four neighbours to link.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<Vector3, PositionedNode> _existingNodes = new System.Collections.Generic.Dictionary<Vector3, PositionedNode>();
        /// <summary>
        /// A 10 by 10 probe that AddNodes moves onto each candidate point to test for overlap with
        /// solid tiles.
        /// </summary>
        private readonly AxisAlignedRectangle _testRect = new AxisAlignedRectangle(10f, 10f);

        #region Instances

        /// <summary>
        /// Built only once, by the first AI player that CreatePlayers sets up. Every AI player then
        /// shares this same network.
        /// </summary>
        FlatRedBall.AI.Pathfinding.NodeNetwork NodeNetworkInstance;

        /// <summary>
        /// Pixel-coordinate layer that holds the bomb displays, the timer text, the dimming sprite
        /// and the winner icons.
        /// </summary>
        private FlatRedBall.Graphics.Layer HudLayer;
        /// <summary>
        /// Filled by BombFactory once AddToManagers has initialized the factory with this list.
        /// BombActivity and PlayerVsBombs read it every frame.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<Bomb> BombList;
        private FlatRedBall.Math.PositionedObjectList<Player> PlayerList;
        /// <summary>
        /// Solid level collision built from the map and LevelInfo. It also supplies the bounding
        /// box for the AI node grid, the blocking test for node placement, and the rectangles that
        /// bombs bounce off.
        /// </summary>
        private FlatRedBall.TileCollisions.TileShapeCollection TileShapeCollectionInstance;
        private FlatRedBall.Math.PositionedObjectList<BombExplosion> BombExplosionList;
        /// <summary>
        /// The position in this list equals the player index: PostInitialize adds BombDisplay1 to
        /// BombDisplay4 in order, and CreatePlayers indexes the list with slot i.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<BombDisplay> BombDisplayList;
        private BombDisplay BombDisplay1;
        private BombDisplay BombDisplay2;
        private BombDisplay BombDisplay3;
        private BombDisplay BombDisplay4;
        private CameraController CameraControllerInstance;
        private FlatRedBall.Math.PositionedObjectList<BombSpawner> BombSpawnerList;
        private FlatRedBall.Math.PositionedObjectList<PlayerSpawner> PlayerSpawnerList;
        private TextObject TimeLeftText;
        private FlatRedBall.Sprite DimmingSprite;
        /// <summary>
        /// Indexed by PlayerIndex in DoEndGame. The four icons are added in order in PostInitialize
        /// and start hidden.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<WinnerIcon> WinnerIconList;
        private WinnerIcon WinnerIconInstance;
        private WinnerIcon WinnerIconInstance2;
        private WinnerIcon WinnerIconInstance3;
        private WinnerIcon WinnerIconInstance4;
        /// <summary>
        /// Built from the map's "DeathZones" layer. A live player whose collision overlaps it dies
        /// in PlayerActivity.
        /// </summary>
        private FlatRedBall.TileCollisions.TileShapeCollection DeathZone;

        #endregion

        #endregion

        #region Cache Fields For File Searches

        /// <summary>
        /// Each cached map is paired with the content manager name recorded when it loaded. A
        /// getter reloads when the map is null or the recorded name differs, and Destroy nulls the
        /// maps so the next screen reloads them.
        /// </summary>
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel1;
		private static string mLastContentManagerForLevel1;
		private static FlatRedBall.TileGraphics.LayeredTileMap mLevel2;
		private static string mLastContentManagerForLevel2;
		private static FlatRedBall.TileGraphics.LayeredTileMap mLevel3;
		private static string mLastContentManagerForLevel3;
		private static FlatRedBall.TileGraphics.LayeredTileMap mLevel4;
		private static string mLastContentManagerForLevel4;
		private static FlatRedBall.TileGraphics.LayeredTileMap mLevel5;
		private static string mLastContentManagerForLevel5;
		private static FlatRedBall.TileGraphics.LayeredTileMap mLevel6;
		private static string mLastContentManagerForLevel6;

		#endregion

		#region State Interpolation

		  /// <summary>
		  /// Rows of levelinfo.csv. LoadStaticContent reads them only while this is null,
		  /// CreateLevel passes them to AddCollisionFrom, and Destroy resets the field to null.
		  /// </summary>
		  protected static System.Collections.Generic.List<SuperGrumpOff.DataTypes.TileMapInfo> LevelInfo;

		  /// <summary>
		  /// Reloaded on every LoadStaticContent call, played by InitializeAudio, and released in
		  /// Destroy after the song is stopped.
		  /// </summary>
		  protected static Microsoft.Xna.Framework.Media.Song HeyImGrumpSong;





		/// <summary>
		/// Stored as an int so the CurrentEndGameState getter can report a value outside the enum
		/// as Unknown instead of casting it blindly.
		/// </summary>
		protected int mCurrentEndGameState = (int)EndGame.Uninitialized;

		#endregion


		#region Properties



        /// <summary>
        /// The setter stores the value and then applies it at once: InGame sets the dimming alpha
        /// to 0 and EndGame sets it to 0.8, while Uninitialized and Unknown leave the alpha alone.
        /// Any int that is not a defined EndGame member reads back as Unknown.
        /// </summary>
        public EndGame CurrentEndGameState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(EndGame), mCurrentEndGameState))
				{
					return (EndGame)mCurrentEndGameState;
				}
				else
				{
					return EndGame.Unknown;
				}
			}
			set
			{
				mCurrentEndGameState = (int)value;
				switch(CurrentEndGameState)
				{
								case EndGame.Uninitialized:
								{
									break;
								}
								case EndGame.Unknown:
								{
									break;
								}
								case EndGame.InGame:
								{
									DimmingSpriteAlpha = 0f;
									break;
								}
								case EndGame.EndGame:
								{
									DimmingSpriteAlpha = .8f;
									break;
								}
				}
			}
		}



        /// <summary>
        /// Loads the map on first read from the reduced .tilb file through the "Global" content
        /// manager. The check compares against the constant "GameScreen", so later reads return the
        /// cached map until Destroy sets the field back to null.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level1
		{
			get
			{
				if (mLevel1 == null || mLastContentManagerForLevel1 != "GameScreen")
				{
					mLastContentManagerForLevel1 = "GameScreen";
					// We use the reduced file for better performance:
					mLevel1 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/level1.tilb", "Global");
				}
				return mLevel1;
			}
		}
		/// <summary>
		/// Follows the same load-once pattern as Level1, using level2.tilb. Level3 to Level6 below
		/// each follow it with their own file and cache pair.
		/// </summary>
		public static FlatRedBall.TileGraphics.LayeredTileMap Level2
		{
			get
			{
				if (mLevel2 == null || mLastContentManagerForLevel2 != "GameScreen")
				{
					mLastContentManagerForLevel2 = "GameScreen";
					// We use the reduced file for better performance:
					mLevel2 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/level2.tilb", "Global");
				}
				return mLevel2;
			}
		}
		public static FlatRedBall.TileGraphics.LayeredTileMap Level3
		{
			get
			{
				if (mLevel3 == null || mLastContentManagerForLevel3 != "GameScreen")
				{
					mLastContentManagerForLevel3 = "GameScreen";
					// We use the reduced file for better performance:
					mLevel3 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/level3.tilb", "Global");
				}
				return mLevel3;
			}
		}
		public static FlatRedBall.TileGraphics.LayeredTileMap Level4
		{
			get
			{
				if (mLevel4 == null || mLastContentManagerForLevel4 != "GameScreen")
				{
					mLastContentManagerForLevel4 = "GameScreen";
					// We use the reduced file for better performance:
					mLevel4 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/level4.tilb", "Global");
				}
				return mLevel4;
			}
		}
		public static FlatRedBall.TileGraphics.LayeredTileMap Level5
		{
			get
			{
				if (mLevel5 == null || mLastContentManagerForLevel5 != "GameScreen")
				{
					mLastContentManagerForLevel5 = "GameScreen";
					// We use the reduced file for better performance:
					mLevel5 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/level5.tilb", "Global");
				}
				return mLevel5;
			}
		}
		public static FlatRedBall.TileGraphics.LayeredTileMap Level6
		{
			get
			{
				if (mLevel6 == null || mLastContentManagerForLevel6 != "GameScreen")
				{
					mLastContentManagerForLevel6 = "GameScreen";
					// We use the reduced file for better performance:
					mLevel6 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/level6.tilb", "Global");
				}
				return mLevel6;
			}
		}
		public int TimeLeft
		{
			get
			{
                throw new Exception();
			}

			set
			{
				// Shows a count of seconds as minutes and seconds. For example, 75 gives 75/60 = 1
				// and 75%60 = 15, shown as "1:15"; 5 gives "0:05"; and 600 gives "10:00", because
				// D1 only sets a minimum of one digit.
				TimeLeftText.Text = String.Format("{0}:{1}", (value/60).ToString("D1"), (value%60).ToString("D2"));
			}
		}
		/// <summary>
		/// Passes straight through to DimmingSprite.Alpha. The state setter and InterpolateBetween
		/// write the dimming through this property.
		/// </summary>
		public float DimmingSpriteAlpha
		{
			get
			{
				return DimmingSprite.Alpha;
			}

			set
			{
				DimmingSprite.Alpha = value;
			}
		}
		#endregion

		#region Event Virtual Functions

		/// <summary>
		/// Looks up the level by name through GetFile. The name must be one of Level1 to Level6,
		/// because any other key leaves the "as" cast null, or a non-map object, by the time
		/// CreateLevel calls map.AddToManagers.
		/// </summary>
		private void CustomInitialize()
		{
		    var lvl = GameData.AvailableLevelInfo.Name;
            CreateLevel(GetFile(lvl) as LayeredTileMap, LevelInfo);
            InitializeAudio();
		}

        /// <summary>
        /// Plays the song once without looping, and passes true as the last argument only when the
        /// screen uses the "Global" content manager. Any exception from playback is caught and
        /// discarded, so the round still starts without music.
        /// </summary>
        private void InitializeAudio()
        {
            try
            {
                AudioManager.PlaySong(HeyImGrumpSong, false, ContentManagerName == "Global");
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The steps run in this order: show the map, build the solid collision from the map and
        /// LevelInfo, and hide that collision. Then spawners are created from the map's marker
        /// layers, players are created on those spawners, the camera is pointed at the players, and
        /// finally the optional death-zone layer is converted. The map must contain both
        /// "BombSpawners" and "PlayerSpawners" layers, because CreateSpawners reads QuadCount
        /// without a null check.
        /// </summary>
        private void CreateLevel(LayeredTileMap map, System.Collections.Generic.List<TileMapInfo> info)
        {
            map.AddToManagers();

            TileShapeCollectionInstance.AddCollisionFrom(map, info);
            TileShapeCollectionInstance.SortAxis = Axis.X;
            TileShapeCollectionInstance.Visible = false;

            // Moves the tile map one unit back on Z, behind entities that sit at Z 0.
            map.Z = -1;

            CreateSpawners(map.MapLayers.FirstOrDefault(item => item.Name == "BombSpawners"), new BombSpawnerFactory());
            CreateSpawners(map.MapLayers.FirstOrDefault(item => item.Name == "PlayerSpawners"), new PlayerSpawnerFactory());


            //You HAVE to create players after creating the bomb and player spawners or this will get null pointer exceptions
            //because you need both to create a player. 
            CreatePlayers();
            InitializeCamera();
            
            CreateDeathCollision(map.MapLayers.FirstOrDefault(item => item.Name == "DeathZones"));

        }

        /// <summary>
        /// The tile size is the X distance between the first two vertices of the layer. If those
        /// sit at x 0 and x 16, the grid size is 16 and each collision tile is centred at its
        /// bottom-left corner plus 8. A missing or empty layer leaves DeathZone empty, and the
        /// drawn layer is removed so death tiles appear only as collision, and only when
        /// DeathZoneVisible is set.
        /// </summary>
        private void CreateDeathCollision(MapDrawableBatch mapDrawableBatch)
        {
            if (mapDrawableBatch != null && mapDrawableBatch.QuadCount != 0)
            {

                var dimension = mapDrawableBatch.Vertices[1].Position.X - mapDrawableBatch.Vertices[0].Position.X;
                DeathZone.GridSize = dimension;
                for (var i = 0; i < mapDrawableBatch.QuadCount; i++)
                {
                    float worldX, worldY;
                    mapDrawableBatch.GetBottomLeftWorldCoordinateForOrderedTile(i, out worldX, out worldY);
                    DeathZone.AddCollisionAtWorld(worldX + dimension/2f, worldY + dimension/2f);
                }

                SpriteManager.RemoveDrawableBatch(mapDrawableBatch);
                DeathZone.Visible = DeathZoneVisible;
                DeathZone.SortAxis = Axis.X;
            }
        }

        /// <summary>
        /// Creates one entity per tile in a marker layer and centres it on that tile, then removes
        /// the layer from drawing. With the default quadSize of 16, a tile whose bottom-left corner
        /// is at (32, -48) places its spawner at (40, -40). The factories passed in were
        /// initialized with BombSpawnerList and PlayerSpawnerList in AddToManagers, which is how
        /// the created spawners reach those lists.
        /// </summary>
        private void CreateSpawners(MapDrawableBatch spawnerLayer, ToJam10.Performance.IEntityFactory factory, int quadSize = 16)
        {
            var halfQuadSize = quadSize/2;
            for (var i = 0; i < spawnerLayer.QuadCount; i++)
            {
                float worldX, worldY;
                spawnerLayer.GetBottomLeftWorldCoordinateForOrderedTile(i, out worldX, out worldY);

                var positionedObject = (PositionedObject)factory.CreateNew();

                positionedObject.Position.X = worldX + halfQuadSize;
                positionedObject.Position.Y = worldY + halfQuadSize;
            }

            SpriteManager.RemoveDrawableBatch(spawnerLayer);

        }


        /// <summary>
        /// Hides every bomb display, then shows only the displays of slots that get a player. Each
        /// player starts with 12 bombs and 0 deaths and is placed at a random spawner. Slot i
        /// indexes BombDisplayList, which holds four entries, so GameData.Joined must have no more
        /// than four slots. For a slot past index 3 the switch leaves aiActive false.
        /// </summary>
        private void CreatePlayers()
        {
            foreach (var bombDisplay in BombDisplayList)
            {
                bombDisplay.Visible = false;
            }

            for (var i = 0; i < GameData.Joined.Length; i++)
            {
                var aiActive = false;

                switch (i)
                {
                    case 0:
                        {
                            aiActive = AiOn1;
                            break;
                        }
                    case 1:
                        {
                            aiActive = AiOn2;
                            break;
                        }
                    case 2:
                        {
                            aiActive = AiOn3;
                            break;
                        }
                    case 3:
                        {
                            aiActive = AiOn4;
                            break;
                        }
                }


                if (GameData.Joined[i] || aiActive)
                {
                    var player = PlayerFactory.CreateNew();
                    
                    player.PlayerIndex = i;
                    player.BombDisplayInstance = BombDisplayList[i];
                    BombDisplayList[i].Visible = true;
                    BombDisplayList[i].PlayerIndex = i;
                    
                    player.BombInventory = 12;
                    player.Deaths = 0;
                    
                    // Placement goes through RespawnPlayer, and the same method is subscribed to
                    // the player's Respawn event, so later respawns also pick a random spawner.
                    RespawnPlayer(player);
                    player.Respawn += RespawnPlayer;

                    // AI wiring is applied only to slots that have not joined. A joined slot stays
                    // human-controlled even when its AiOn flag is set.
                    if (!GameData.Joined[i])
                    {
                        // The network is grown from the first AI player's spawn position and
                        // bounded by the extent of the solid tiles.
                        if (NodeNetworkInstance == null)
                        {
                            NodeNetworkInstance = new NodeNetwork();
                            AddNodes(NodeNetworkInstance, player.Position, GetMaxes(TileShapeCollectionInstance), player.Position);
                            NodeNetwork.VisibleCoefficient = 5;
                        }
                        player.Players = PlayerList;
                        player.Bombs = BombList;
                        player.NodeNetwork = NodeNetworkInstance;
                        player.LevelCollision = TileShapeCollectionInstance;
                        player.IsAiEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Packs the extents of the solid tiles as X = greatest right, Y = least left, Z = greatest
        /// top and W = least bottom, which is the order AddNodes reads them in. Tiles spanning 0 to
        /// 320 across and -240 to 0 vertically give (320, 0, 0, -240). An empty collection gives X
        /// and Z = MinValue and Y and W = MaxValue, so AddNodes rejects every point and adds no
        /// nodes.
        /// </summary>
        private Vector4 GetMaxes(TileShapeCollection tiles)
        {
            var maxTop = float.MinValue;
            var maxRight = float.MinValue;
            var minBottom = float.MaxValue;
            var minLeft = float.MaxValue;

            foreach (var tile in tiles.Rectangles)
            {
                if (tile.Top > maxTop)
                {
                    maxTop = tile.Top;
                }
                if (tile.Right > maxRight)
                {
                    maxRight = tile.Right;
                }
                if (tile.Bottom < minBottom)
                {
                    minBottom = tile.Bottom;
                }
                if (tile.Left < minLeft)
                {
                    minLeft = tile.Left;
                }
            }

            

            return new Vector4(maxRight, minLeft, maxTop, minBottom);
        }

        /// <summary>
        /// Breadth-first flood fill on a grid of Increment spacing, starting from position. A point
        /// is dropped if it lies outside the bounds, already has a node, or is solid, except for
        /// the very first point, which always gets a node. Each accepted point queues its four
        /// neighbours. A second pass then links every node to whichever of its four neighbours
        /// exist.
        /// </summary>
        void AddNodes(NodeNetwork nodeNetworkInstance, Vector3 position, Vector4 maxFromOrigin, Vector3 origin)
        {

            _toProcess.Clear();
            _existingNodes.Clear();
            _toProcess.Add(position);

            while (_toProcess.Count > 0)
            {
                var p = _toProcess[0];
                // Compares against the Vector4 layout from GetMaxes: X is the right edge, Y the
                // left, Z the top and W the bottom.
                if (p.X > maxFromOrigin.X || p.X < maxFromOrigin.Y || p.Y > maxFromOrigin.Z || p.Y < maxFromOrigin.W)
                {
                    _toProcess.RemoveAt(0);
                    continue;
                }
                 
                if (_existingNodes.ContainsKey(p))
                {
                    _toProcess.RemoveAt(0);
                    continue;
                }

                _testRect.Position = p;

                // The _existingNodes.Count > 0 condition lets the starting point become a node
                // even when it overlaps a solid tile, so the fill always has a seed to grow from.
                if (TileShapeCollectionInstance.CollideAgainstSolid(_testRect) && _existingNodes.Count > 0)
                {
                    _toProcess.RemoveAt(0);
                    continue;
                }

                PositionedNode node = null;

                node = nodeNetworkInstance.AddNode();

                node.Position = p;

                _existingNodes.Add(p, node);

                // Neighbours are built by adding or subtracting the same constant, so a point
                // revisited from another direction produces an equal Vector3 and the dictionary
                // lookup matches it.
                var up = new Vector3(p.X, p.Y + Increment, 0);
                _toProcess.Add(up);

                var down = new Vector3(p.X, p.Y - Increment, 0);
                _toProcess.Add(down);

                var left = new Vector3(p.X - Increment, p.Y, 0);
                _toProcess.Add(left);

                var right = new Vector3(p.X + Increment, p.Y, 0);
                _toProcess.Add(right);
                
            }

            // Each node links to its existing neighbours, with a cost of 10000 minus the
            // neighbour's absolute Y. A neighbour at Y = -30 costs 9970 and one at Y = 0 costs
            // 10000, so links into nodes farther from Y 0 are cheaper. Both endpoints of a pair
            // run this loop, so each pair is linked once from each side.
            foreach (var p in _existingNodes.Keys)
            {
                var up = new Vector3(p.X, p.Y + Increment, 0);
                if (_existingNodes.ContainsKey(up))
                {
                    _existingNodes[p].LinkTo(_existingNodes[up], 10000 - Math.Abs(_existingNodes[up].Y));
                }

                var down = new Vector3(p.X, p.Y - Increment, 0);
                _toProcess.Add(down);
                if (_existingNodes.ContainsKey(down))
                {
                    _existingNodes[p].LinkTo(_existingNodes[down], 10000 - Math.Abs(_existingNodes[down].Y));
                }

                var left = new Vector3(p.X - Increment, p.Y, 0);
                _toProcess.Add(left);
                if (_existingNodes.ContainsKey(left))
                {
                    _existingNodes[p].LinkTo(_existingNodes[left], 10000 - Math.Abs(_existingNodes[left].Y));
                }

                var right = new Vector3(p.X + Increment, p.Y, 0);
                _toProcess.Add(right);
                if (_existingNodes.ContainsKey(right))
                {
                    _existingNodes[p].LinkTo(_existingNodes[right], 10000 - Math.Abs(_existingNodes[right].Y));
                }
            }
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so the index lies between 0 and Count - 1. At
        /// least one PlayerSpawner must exist, because with none Next(0, 0) returns 0 and the list
        /// lookup throws. Vector3 is a struct, so the player receives a copy of the spawner's
        /// position, and clearing the velocity stops leftover motion carrying across a respawn.
        /// </summary>
        private void RespawnPlayer(Player player)
        {
            var randomSpawn = FlatRedBallServices.Random.Next(0, PlayerSpawnerList.Count);
            var spawn = PlayerSpawnerList[randomSpawn];

            player.Position = spawn.Position;
            player.Velocity = Vector3.Zero;
        }

        /// <summary>
        /// The camera controller is given PlayerList itself, so it follows the same list the screen
        /// adds players to and sorts at the end of the round.
        /// </summary>
        private void InitializeCamera()
        {
            CameraControllerInstance.Targets = PlayerList;

            InitializeHud();
        }

        /// <summary>
        /// Shows the full round length before the first frame: 90 seconds is displayed as "1:30".
        /// </summary>
        private void InitializeHud()
        {
            TimeLeft = MathFunctions.RoundToInt(RoundLengthInSeconds);
        }

		/// <summary>
		/// Camera LateUpdate runs after players and bombs have moved, so it follows this frame's
		/// positions. The end check runs last, so the frame on which time runs out still plays out
		/// in full.
		/// </summary>
		void CustomActivity(bool firstTimeCalled)
		{
            PlayerActivity();

            BombActivity();
            
            HudActivity();
            
            CameraControllerInstance.LateUpdate();
            
            EndLevelActivity();
		}

        /// <summary>
        /// The remaining time is 1 plus the round length minus elapsed seconds, truncated to an
        /// int. At 30.4 seconds elapsed this gives (int)60.6 = 60, shown as "1:00". At 89.5 seconds
        /// it gives (int)1.5 = 1, shown as "0:01", so the count reaches 0 only at the moment the
        /// round ends.
        /// </summary>
        private void HudActivity()
        {
            if (!mHasGameEnded)
            {
                TimeLeft = (int)( 1 + RoundLengthInSeconds - PauseAdjustedSecondsSince(0));
            }
            else
            {
                TimeLeftText.Text = "Round Over";
            }
        }

        /// <summary>
        /// DoEndGame fires on the first frame where elapsed time reaches the round length, because
        /// mHasGameEnded blocks it from firing again. From then on, every connected Xbox 360 pad is
        /// polled, and Start or A on any of them leaves for LevelSelectScreen.
        /// </summary>
        private void EndLevelActivity()
        {
            if (!mHasGameEnded && PauseAdjustedSecondsSince(0) >= RoundLengthInSeconds)
            {
                DoEndGame();
            }
            else if (mHasGameEnded)
            {
                foreach (var gamePad in InputManager.Xbox360GamePads)
                {
                    if (gamePad.ButtonPushed(Xbox360GamePad.Button.Start) || gamePad.ButtonPushed(Xbox360GamePad.Button.A))
                    {
						MoveToScreen(typeof(LevelSelectScreen));
                    }
                }
            }
        }

        /// <summary>
        /// Stops bomb spawning, sets the ended flag and disables input. Players are then sorted by
        /// ascending Deaths, so index 0 holds the fewest, and every player tied with that count
        /// gets the winner icon at their PlayerIndex. For deaths of P0 = 3, P2 = 1 and P3 = 1, the
        /// icons for slots 2 and 3 are shown. In every case the dimming fades toward EndGame over
        /// one second.
        /// </summary>
        private void DoEndGame()
        {
            foreach (var spawner in BombSpawnerList)
            {
                spawner.IsActive = false;
            }

            mHasGameEnded = true;

            foreach (var player in PlayerList)
            {
                player.InputEnabled = false;
            }

            PlayerList.Sort((first, second) => first.Deaths.CompareTo(second.Deaths));

            // A round that nobody joined ends with no winner.
            if (PlayerList.Count == 0)
            {
                InterpolateToState(EndGame.EndGame, 1);
                return;
            }

            var playerId = PlayerList[0].PlayerIndex;
            var deaths = PlayerList[0].Deaths;

            WinnerIconList[playerId].Visible = true;

            for (var i = 1; i < PlayerList.Count; i++)
            {
                if (PlayerList[i].Deaths == deaths)
                {
                    WinnerIconList[PlayerList[i].PlayerIndex].Visible = true;
                }
            }

            InterpolateToState(EndGame.EndGame, 1);
        }

        /// <summary>
        /// For each bomb, this bounces its circle off every solid rectangle, then off each later
        /// bomb in the list. Starting j at i+1 tests each pair only once, and only when the first
        /// bomb of the pair can collide. Finally, every active explosion is applied to the bomb.
        /// </summary>
        private void BombActivity()
        {
            for (int i = 0; i < BombList.Count; i ++)
            {
                var bomb = BombList[i];

                for (int j = 0; j < TileShapeCollectionInstance.Rectangles.Count; j++)
                {
                    bomb.CircleInstance.CollideAgainstBounce(TileShapeCollectionInstance.Rectangles[j], 0, 1, Bomb.BounceElasticity);
                }
                if (bomb.CanCollide)
                {
                    for (int j = i+1; j < BombList.Count; j++)
                    {
                        var secondBomb = BombList[j];
                        bomb.CollideAgainstBounce(secondBomb, 1, 1, .95f);
                    }
                }

                for (int j = 0; j < BombExplosionList.Count; j++)
                {
                    ApplyExplosion(BombExplosionList[j], bomb);
                }
            }
        }

        /// <summary>
        /// Damages the bomb when it overlaps the damage shape. When it overlaps the force shape,
        /// its velocity is replaced by a push directly away from the explosion. A bomb at (13, 4)
        /// hit by an explosion at (10, 0) gets direction (3, 4), normalized to (0.6, 0.8) and
        /// multiplied by ExplosionForce.
        /// </summary>
        private static void ApplyExplosion(BombExplosion exploding, Bomb victim)
        {
            if (exploding.DamageCollision.CollideAgainst(victim.CircleInstance))
            {
                victim.TakeDamage();
            }
            if (exploding.ForceCollision.CollideAgainst(victim.CircleInstance))
            {
                var direction = victim.Position - exploding.Position;

                direction.Z = 0;

                // Normalize divides by the vector's length, so a bomb exactly on the explosion
                // centre would get NaN components. Setting X to 1 pushes it to the right instead.
                if (direction.X == 0 && direction.Y == 0)
                {
                    direction.X = 1;
                }

                direction.Normalize();

                direction *= BombExplosion.ExplosionForce;

                victim.Velocity = direction;
            }
        }

        /// <summary>
        /// Only live players collide with tiles and the death zone, and they read movement input
        /// only while the round lasts. The bomb and explosion checks below run for every player
        /// until the round ends, whether or not IsDead is set. Touching the death zone calls
        /// Die(true), while explosions call Die(false).
        /// </summary>
        void PlayerActivity()
        {
            foreach (var player in PlayerList)
            {
                if (!player.IsDead)
                {
                    player.CollideAgainst(() => TileShapeCollectionInstance.CollideAgainstSolid(player.Collision), false);

                    if (!mHasGameEnded)
                    {
                        player.DetermineMovementValues();
                    }

                    if (DeathZone.CollideAgainst(player.Collision))
                    {
                        player.Die(true);
                    }
                }

                if (!mHasGameEnded)
                {
                    PlayerVsBombs(player);
                    PlayerVsExplosions(player);
                }
            }
        }

        /// <summary>
        /// Die(false) is called once for each explosion whose damage shape overlaps the player, so
        /// two overlapping blasts call it twice in the same frame.
        /// </summary>
        private void PlayerVsExplosions(Player player)
        {
            for (var i = 0; i < BombExplosionList.Count; i++)
            {
                if (player.Collision.CollideAgainst(BombExplosionList[i].DamageCollision))
                {
                    player.Die(false);
                }
            }
        }

        /// <summary>
        /// Separates the given player from every other player with equal masses of 1 and 1. The
        /// reference check stops a player from being tested against itself.
        /// </summary>
        private void PlayerVsOtherPlayers(Player player)
        {
            foreach (var otherPlayer in PlayerList)
            {
                if (player != otherPlayer)
                {
                    player.Collision.CollideAgainstMove(otherPlayer.Collision, 1, 1);
                }
            }
        }

        /// <summary>
        /// Touching an unlit, collidable bomb picks it up: inventory rises by one and the bomb is
        /// destroyed. A lit bomb is not picked up but bounced against the player, with masses of 2
        /// and 1 and an elasticity of 0.8.
        /// </summary>
        private void PlayerVsBombs(Player player)
        {
            for (var i = 0; i < BombList.Count; i++)
            {
                var bomb = BombList[i];

                if (bomb.CanCollide)
                {
                    if (player.Collision.CollideAgainst(bomb.CircleInstance))
                    {
                        if (bomb.CurrentFuseState == Bomb.Fuse.Unlit)
                        {
                            player.BombInventory++;
                            bomb.Destroy();
                            // The destroyed bomb left the list, so the next one now stands at i.
                            i--;
                        }
                        else
                        {
                            player.Collision.CollideAgainstBounce(bomb.CircleInstance, 2, 1, .8f);

                        }
                    }
                }
            }
        }

		/// <summary>
		/// Called last in Destroy, after base.Destroy.
		/// </summary>
		void CustomDestroy()
		{


		}

        /// <summary>
        /// Called last in LoadStaticContent, after the song and the entity content have loaded.
        /// </summary>
        static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// Blends the dimming alpha linearly between the alphas of the two states. Going from
        /// InGame (0) to EndGame (0.8) at 0.25 gives 0 × 0.75 + 0.8 × 0.25 = 0.2. A state without a
        /// case contributes 0. The state field is written directly rather than through the setter,
        /// so the blended alpha is not snapped back to the state's value. A NaN interpolation value
        /// throws.
        /// </summary>
        public void InterpolateBetween(EndGame firstState, EndGame secondState, float interpolationValue)
		{
			if (float.IsNaN(interpolationValue))
			{
				throw new System.Exception("interpolationValue cannot be NaN");
			}
			
			bool setdimmingSpriteAlpha = true;


			float dimmingSpriteAlphaFirstValue= 0;
			float dimmingSpriteAlphaSecondValue= 0;


			// First value for each variable:
			
			switch(firstState)
			{
				case EndGame.InGame:
					{
					dimmingSpriteAlphaFirstValue = 0f;
					break;
					}
				case EndGame.EndGame:
					{
					dimmingSpriteAlphaFirstValue = .8f;
					break;
					}
			}

			// End first values


			// Second value for each variable:
			
			switch(secondState)
			{
				case EndGame.InGame:
					{
					dimmingSpriteAlphaSecondValue = 0f;
					break;
					}
				case EndGame.EndGame:
					{
					dimmingSpriteAlphaSecondValue = .8f;
					break;
					}
			}

			// End second values

			if (setdimmingSpriteAlpha)
			{
				DimmingSpriteAlpha = dimmingSpriteAlphaFirstValue * (1 - interpolationValue)+ 
					dimmingSpriteAlphaSecondValue * interpolationValue;
			}
			
			// We set the current state here so that objects and behaviors can perform different logic based on the state, including
			// using the StateInterpolationPlay which sets the state interpolation to play to near the end of the state.
			if (interpolationValue < 1)
			{
				mCurrentEndGameState = (int)firstState;
			}
			else
			{
				mCurrentEndGameState = (int)secondState;
			}
		}
		/// <summary>
		/// Sets AlphaRate so the alpha reaches the target after secondsToTake. For example, going
		/// from 0 to 0.8 over 1 second gives a rate of 0.8 per second. secondsToTake must be
		/// positive, because the rate divides by it. An instruction is queued for the current time
		/// plus secondsToTake and then calls StopStateInterpolation; it is queued even for states
		/// that have no case.
		/// </summary>
		public Instruction InterpolateToState (EndGame stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case EndGame.InGame:
					{
					DimmingSprite.AlphaRate = (0f - DimmingSprite.Alpha) / (float)secondsToTake;
					break;
					}
				case EndGame.EndGame:
					{
					DimmingSprite.AlphaRate = (.8f - DimmingSprite.Alpha) / (float)secondsToTake;
					break;
					}
			}


			var instruction = new DelegateInstruction<EndGame>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			FlatRedBall.Instructions.InstructionManager.Add(instruction);
			
			return instruction;
		}




		/// <summary>
		/// Sets the rate to zero and then assigns the state through its setter. The setter writes
		/// the exact alpha for InGame or EndGame, which replaces any amount the per-frame rate
		/// overshot or fell short by.
		/// </summary>
		public void StopStateInterpolation (EndGame stateToStop)
		{
			// First, do logic on a state-by-state basis
			switch(stateToStop)
			{
				case EndGame.InGame:
					{
					DimmingSprite.AlphaRate = 0;
					break;
					}
				case EndGame.EndGame:
					{
					DimmingSprite.AlphaRate = 0;
					break;
					}
			}

			// Then, set the state.
			CurrentEndGameState = stateToStop;
			
		}

		#endregion

        /// <summary>
        /// A plain mutable holder for horizontal and vertical extents. Nothing in it enforces that
        /// a minimum stays at or below its maximum.
        /// </summary>
        public class GrixBoundaries
        {
            private float maxHorizontal;
            public float MaxHorizontal
            {
                get { return maxHorizontal; }
                set { maxHorizontal = value; }
            }
            private float minHorizontal;
            public float MinHorizontal
            {
                get { return minHorizontal; }
                set { minHorizontal = value; }
            }
            private float maxVertical;
            public float MaxVertical
            {
                get { return maxVertical; }
                set { maxVertical = value; }
            }
            private float minVertical;
            public float MinVertical
            {
                get { return minVertical; }
                set { minVertical = value; }
            }
        }
	
		#region Custom Code
		
		 /// <summary>
		 /// Set when LoadStaticContent receives the global content manager. Any later load through
		 /// a different manager then throws.
		 /// </summary>
		 static bool HasBeenLoadedWithGlobalContentManager = false;
		public GameScreen()  : 
				base("Global")
		{
		}
		
		/// <summary>
		/// LoadStaticContent runs first, so the static content exists before any object that uses
		/// it is created. PostInitialize then fills the display and icon lists and attaches the HUD
		/// objects to the camera. Adding to managers happens only when addToManagers is true.
		/// </summary>
		public override void Initialize (bool addToManagers)
		{
			// Going in reverse order to create things that don't rely upon
			// other objects.  Therefore we populate from the bottom up
			LoadStaticContent(ContentManagerName);
			HudLayer = new Layer();
			HudLayer.Name = "HudLayer";

			BombList = new FlatRedBall.Math.PositionedObjectList<Bomb>();
			PlayerList = new FlatRedBall.Math.PositionedObjectList<Player>();
			TileShapeCollectionInstance = new FlatRedBall.TileCollisions.TileShapeCollection();
			BombExplosionList = new FlatRedBall.Math.PositionedObjectList<BombExplosion>();
			BombDisplayList = new FlatRedBall.Math.PositionedObjectList<BombDisplay>();
			BombDisplay1 = new BombDisplay(ContentManagerName, false);
			BombDisplay1.Name = "BombDisplay1";
			BombDisplay2 = new BombDisplay(ContentManagerName, false);
			BombDisplay2.Name = "BombDisplay2";
			BombDisplay3 = new BombDisplay(ContentManagerName, false);
			BombDisplay3.Name = "BombDisplay3";
			BombDisplay4 = new BombDisplay(ContentManagerName, false);
			BombDisplay4.Name = "BombDisplay4";
            CameraControllerInstance = new CameraController(ContentManagerName, false);
            CameraControllerInstance.Name = "CameraControllerInstance";
			BombSpawnerList = new FlatRedBall.Math.PositionedObjectList<BombSpawner>();
			PlayerSpawnerList = new FlatRedBall.Math.PositionedObjectList<PlayerSpawner>();
			TimeLeftText = new TextObject(ContentManagerName, false);
			TimeLeftText.Name = "TimeLeftText";
			DimmingSprite = new Sprite();
			WinnerIconList = new FlatRedBall.Math.PositionedObjectList<WinnerIcon>();
			WinnerIconInstance = new WinnerIcon(ContentManagerName, false);
			WinnerIconInstance.Name = "WinnerIconInstance";
			WinnerIconInstance2 = new WinnerIcon(ContentManagerName, false);
			WinnerIconInstance2.Name = "WinnerIconInstance2";
			WinnerIconInstance3 = new WinnerIcon(ContentManagerName, false);
			WinnerIconInstance3.Name = "WinnerIconInstance3";
			WinnerIconInstance4 = new WinnerIcon(ContentManagerName, false);
			WinnerIconInstance4.Name = "WinnerIconInstance4";
			DeathZone = new TileShapeCollection();
			
			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
				AddToManagers();
			}
		}
		/// <summary>
		/// The HUD layer uses pixel coordinates and, for an orthogonal camera, copies the camera's
		/// size. The factories receive their lists before CustomInitialize, because CreateSpawners
		/// and CreatePlayers create entities through them. AddToManagersBottomUp runs before
		/// CustomInitialize and resets the screen variables that CustomInitialize then reads.
		/// </summary>
		public override void AddToManagers ()
		{
			SpriteManager.AddLayer(HudLayer);
			HudLayer.UsePixelCoordinates();
			if (FlatRedBall.SpriteManager.Camera.Orthogonal)
			{
				HudLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
				HudLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
			}
			BombFactory.Initialize(BombList, ContentManagerName);
			PlayerFactory.Initialize(PlayerList, ContentManagerName);
			BombExplosionFactory.Initialize(BombExplosionList, ContentManagerName);
			BombSpawnerFactory.Initialize(BombSpawnerList, ContentManagerName);
			PlayerSpawnerFactory.Initialize(PlayerSpawnerList, ContentManagerName);
			base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
		}
		/// <summary>
		/// Entity updates are skipped while the screen is paused, but CustomActivity still runs.
		/// The round clock is pause-adjusted, so the timer does not advance while paused.
		/// CustomActivity is skipped once IsActivityFinished is set, for example after
		/// MoveToScreen.
		/// </summary>
		public override void Activity (bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				for (int i = BombList.Count - 1; i > -1; i--)
				{
					if (i < BombList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						BombList[i].Activity();
					}
				}
				for (int i = PlayerList.Count - 1; i > -1; i--)
				{
					if (i < PlayerList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						PlayerList[i].Activity();
					}
				}
				for (int i = BombExplosionList.Count - 1; i > -1; i--)
				{
					if (i < BombExplosionList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						BombExplosionList[i].Activity();
					}
				}
				for (int i = BombDisplayList.Count - 1; i > -1; i--)
				{
					if (i < BombDisplayList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						BombDisplayList[i].Activity();
					}
				}
				CameraControllerInstance.Activity();
				for (int i = BombSpawnerList.Count - 1; i > -1; i--)
				{
					if (i < BombSpawnerList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						BombSpawnerList[i].Activity();
					}
				}
				for (int i = PlayerSpawnerList.Count - 1; i > -1; i--)
				{
					if (i < PlayerSpawnerList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						PlayerSpawnerList[i].Activity();
					}
				}
				TimeLeftText.Activity();
				for (int i = WinnerIconList.Count - 1; i > -1; i--)
				{
					if (i < WinnerIconList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						WinnerIconList[i].Activity();
					}
				}
			}
			else
			{
			}
			base.Activity(firstTimeCalled);
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}
		}
		/// <summary>
		/// Destroys the factories, destroys and nulls the cached maps, clears LevelInfo, and stops
		/// and drops the song, so the next screen reloads all static content. The lists are
		/// switched to one-way while their entities are destroyed and switched back to two-way
		/// afterwards.
		/// </summary>
		public override void Destroy ()
		{
			BombFactory.Destroy();
			PlayerFactory.Destroy();
			BombExplosionFactory.Destroy();
			BombSpawnerFactory.Destroy();
			PlayerSpawnerFactory.Destroy();
			if (mLevel1 != null)
			{
				mLevel1.Destroy();
				mLevel1 = null;
			}
            LevelInfo = null;
			if (mLevel2 != null)
			{
				mLevel2.Destroy();
				mLevel2 = null;
			}
			if (mLevel3 != null)
			{
				mLevel3.Destroy();
				mLevel3 = null;
			}
			FlatRedBall.Audio.AudioManager.StopSong();
		    HeyImGrumpSong = null;
			if (mLevel4 != null)
			{
				mLevel4.Destroy();
				mLevel4 = null;
			}
			if (mLevel5 != null)
			{
				mLevel5.Destroy();
				mLevel5 = null;
			}
			if (mLevel6 != null)
			{
				mLevel6.Destroy();
				mLevel6 = null;
			}
			// MakeOneWay is a FlatRedBall list method that stops the list's members from treating
			// it as a two-way list, so destroying an entity in the backward loops below does not
			// remove it from the list being walked.
			BombList.MakeOneWay();
			PlayerList.MakeOneWay();
			BombExplosionList.MakeOneWay();
			BombDisplayList.MakeOneWay();
			BombSpawnerList.MakeOneWay();
			PlayerSpawnerList.MakeOneWay();
			WinnerIconList.MakeOneWay();
			if (HudLayer != null)
			{
				SpriteManager.RemoveLayer(HudLayer);
			}
			for (int i = BombList.Count - 1; i > -1; i--)
			{
				BombList[i].Destroy();
			}
			for (int i = PlayerList.Count - 1; i > -1; i--)
			{
				PlayerList[i].Destroy();
			}
			if (TileShapeCollectionInstance != null)
			{
				TileShapeCollectionInstance.Visible = false;
			}
			for (int i = BombExplosionList.Count - 1; i > -1; i--)
			{
				BombExplosionList[i].Destroy();
			}
			for (int i = BombDisplayList.Count - 1; i > -1; i--)
			{
				BombDisplayList[i].Destroy();
			}
			if (CameraControllerInstance != null)
			{
				CameraControllerInstance.Destroy();
				CameraControllerInstance.Detach();
			}
			for (int i = BombSpawnerList.Count - 1; i > -1; i--)
			{
				BombSpawnerList[i].Destroy();
			}
			for (int i = PlayerSpawnerList.Count - 1; i > -1; i--)
			{
				PlayerSpawnerList[i].Destroy();
			}
			if (TimeLeftText != null)
			{
				TimeLeftText.Destroy();
				TimeLeftText.Detach();
			}
			if (DimmingSprite != null)
			{
				DimmingSprite.Detach();
				FlatRedBall.SpriteManager.RemoveSprite(DimmingSprite);
			}
			for (int i = WinnerIconList.Count - 1; i > -1; i--)
			{
				WinnerIconList[i].Destroy();
			}
			if (DeathZone != null)
			{
				DeathZone.Visible = false;
			}
			BombList.MakeTwoWay();
			PlayerList.MakeTwoWay();
			BombExplosionList.MakeTwoWay();
			BombDisplayList.MakeTwoWay();
			BombSpawnerList.MakeTwoWay();
			PlayerSpawnerList.MakeTwoWay();
			WinnerIconList.MakeTwoWay();
			base.Destroy();
			CustomDestroy();
		}
		/// <summary>
		/// Shape-manager auto-adding is suppressed during setup and restored at the end. Each HUD
		/// object without a parent is attached to the camera with its relative Z moved by -40, so
		/// it moves with the view. Bomb displays sit at X = -200, -75, 75 and 200 with Y = 150, and
		/// winner icons use the same X values with Y = 100.
		/// </summary>
		public virtual void PostInitialize ()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			this.BombDisplayList.Add(BombDisplay1);
			// Once AttachTo has run, Parent is non-null, so the position checks that follow take
			// the Relative branch and place the display relative to the camera.
			if (BombDisplay1.Parent == null)
			{
				BombDisplay1.CopyAbsoluteToRelative();
				BombDisplay1.RelativeZ += -40;
				BombDisplay1.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (BombDisplay1.Parent == null)
			{
				BombDisplay1.X = -200f;
			}
			else
			{
				BombDisplay1.RelativeX = -200f;
			}
			if (BombDisplay1.Parent == null)
			{
				BombDisplay1.Y = 150f;
			}
			else
			{
				BombDisplay1.RelativeY = 150f;
			}
			this.BombDisplayList.Add(BombDisplay2);
			if (BombDisplay2.Parent == null)
			{
				BombDisplay2.CopyAbsoluteToRelative();
				BombDisplay2.RelativeZ += -40;
				BombDisplay2.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (BombDisplay2.Parent == null)
			{
				BombDisplay2.X = -75f;
			}
			else
			{
				BombDisplay2.RelativeX = -75f;
			}
			if (BombDisplay2.Parent == null)
			{
				BombDisplay2.Y = 150f;
			}
			else
			{
				BombDisplay2.RelativeY = 150f;
			}
			this.BombDisplayList.Add(BombDisplay3);
			if (BombDisplay3.Parent == null)
			{
				BombDisplay3.CopyAbsoluteToRelative();
				BombDisplay3.RelativeZ += -40;
				BombDisplay3.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (BombDisplay3.Parent == null)
			{
				BombDisplay3.X = 75f;
			}
			else
			{
				BombDisplay3.RelativeX = 75f;
			}
			if (BombDisplay3.Parent == null)
			{
				BombDisplay3.Y = 150f;
			}
			else
			{
				BombDisplay3.RelativeY = 150f;
			}
			this.BombDisplayList.Add(BombDisplay4);
			if (BombDisplay4.Parent == null)
			{
				BombDisplay4.CopyAbsoluteToRelative();
				BombDisplay4.RelativeZ += -40;
				BombDisplay4.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (BombDisplay4.Parent == null)
			{
				BombDisplay4.X = 200f;
			}
			else
			{
				BombDisplay4.RelativeX = 200f;
			}
			if (BombDisplay4.Parent == null)
			{
				BombDisplay4.Y = 150f;
			}
			else
			{
				BombDisplay4.RelativeY = 150f;
			}
			if (TimeLeftText.Parent == null)
			{
				TimeLeftText.CopyAbsoluteToRelative();
				TimeLeftText.RelativeZ += -40;
				TimeLeftText.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (TimeLeftText.Parent == null)
			{
				TimeLeftText.Y = 110f;
			}
			else
			{
				TimeLeftText.RelativeY = 110f;
			}
			// A placeholder value; InitializeHud replaces it with the real round length.
			TimeLeftText.Text = "2:00";
			TimeLeftText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			if (DimmingSprite.Parent == null)
			{
				DimmingSprite.CopyAbsoluteToRelative();
				DimmingSprite.RelativeZ += -40;
				DimmingSprite.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			// The 2000 by 2000 tint sits 0.8 farther from the camera than the other HUD items.
			// With the Color operation it draws as a flat colour whose Alpha the EndGame state
			// controls.
			DimmingSprite.Height = 2000f;
			DimmingSprite.Width = 2000f;
			if (DimmingSprite.Parent == null)
			{
				DimmingSprite.Z = -.8f;
			}
			else
			{
				DimmingSprite.RelativeZ = -40.8f;
			}
			DimmingSprite.Alpha = 0f;
			DimmingSprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Color;
			this.WinnerIconList.Add(WinnerIconInstance);
			if (WinnerIconInstance.Parent == null)
			{
				WinnerIconInstance.CopyAbsoluteToRelative();
				WinnerIconInstance.RelativeZ += -40;
				WinnerIconInstance.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (WinnerIconInstance.Parent == null)
			{
				WinnerIconInstance.X = -200f;
			}
			else
			{
				WinnerIconInstance.RelativeX = -200f;
			}
			if (WinnerIconInstance.Parent == null)
			{
				WinnerIconInstance.Y = 100f;
			}
			else
			{
				WinnerIconInstance.RelativeY = 100f;
			}
			WinnerIconInstance.Visible = false;
			this.WinnerIconList.Add(WinnerIconInstance2);
			if (WinnerIconInstance2.Parent == null)
			{
				WinnerIconInstance2.CopyAbsoluteToRelative();
				WinnerIconInstance2.RelativeZ += -40;
				WinnerIconInstance2.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (WinnerIconInstance2.Parent == null)
			{
				WinnerIconInstance2.X = -75f;
			}
			else
			{
				WinnerIconInstance2.RelativeX = -75f;
			}
			if (WinnerIconInstance2.Parent == null)
			{
				WinnerIconInstance2.Y = 100f;
			}
			else
			{
				WinnerIconInstance2.RelativeY = 100f;
			}
			WinnerIconInstance2.Visible = false;
			this.WinnerIconList.Add(WinnerIconInstance3);
			if (WinnerIconInstance3.Parent == null)
			{
				WinnerIconInstance3.CopyAbsoluteToRelative();
				WinnerIconInstance3.RelativeZ += -40;
				WinnerIconInstance3.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (WinnerIconInstance3.Parent == null)
			{
				WinnerIconInstance3.X = 75f;
			}
			else
			{
				WinnerIconInstance3.RelativeX = 75f;
			}
			if (WinnerIconInstance3.Parent == null)
			{
				WinnerIconInstance3.Y = 100f;
			}
			else
			{
				WinnerIconInstance3.RelativeY = 100f;
			}
			WinnerIconInstance3.Visible = false;
			this.WinnerIconList.Add(WinnerIconInstance4);
			if (WinnerIconInstance4.Parent == null)
			{
				WinnerIconInstance4.CopyAbsoluteToRelative();
				WinnerIconInstance4.RelativeZ += -40;
				WinnerIconInstance4.AttachTo(FlatRedBall.SpriteManager.Camera, false);
			}
			if (WinnerIconInstance4.Parent == null)
			{
				WinnerIconInstance4.X = 200f;
			}
			else
			{
				WinnerIconInstance4.RelativeX = 200f;
			}
			if (WinnerIconInstance4.Parent == null)
			{
				WinnerIconInstance4.Y = 100f;
			}
			else
			{
				WinnerIconInstance4.RelativeY = 100f;
			}
			WinnerIconInstance4.Visible = false;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		/// <summary>
		/// Resets the camera, adds each HUD object to HudLayer and reapplies the same positions as
		/// PostInitialize. The camera controller goes on the screen's own layer, mLayer. The
		/// closing assignments put the screen variables back to their defaults before
		/// CustomInitialize runs; TimeLeft = 0 shows "0:00" until InitializeHud writes the round
		/// length.
		/// </summary>
		public virtual void AddToManagersBottomUp ()
		{
			CameraSetup.ResetCamera(SpriteManager.Camera);
			BombDisplay1.AddToManagers(HudLayer);
			if (BombDisplay1.Parent == null)
			{
				BombDisplay1.X = -200f;
			}
			else
			{
				BombDisplay1.RelativeX = -200f;
			}
			if (BombDisplay1.Parent == null)
			{
				BombDisplay1.Y = 150f;
			}
			else
			{
				BombDisplay1.RelativeY = 150f;
			}
			BombDisplay2.AddToManagers(HudLayer);
			if (BombDisplay2.Parent == null)
			{
				BombDisplay2.X = -75f;
			}
			else
			{
				BombDisplay2.RelativeX = -75f;
			}
			if (BombDisplay2.Parent == null)
			{
				BombDisplay2.Y = 150f;
			}
			else
			{
				BombDisplay2.RelativeY = 150f;
			}
			BombDisplay3.AddToManagers(HudLayer);
			if (BombDisplay3.Parent == null)
			{
				BombDisplay3.X = 75f;
			}
			else
			{
				BombDisplay3.RelativeX = 75f;
			}
			if (BombDisplay3.Parent == null)
			{
				BombDisplay3.Y = 150f;
			}
			else
			{
				BombDisplay3.RelativeY = 150f;
			}
			BombDisplay4.AddToManagers(HudLayer);
			if (BombDisplay4.Parent == null)
			{
				BombDisplay4.X = 200f;
			}
			else
			{
				BombDisplay4.RelativeX = 200f;
			}
			if (BombDisplay4.Parent == null)
			{
				BombDisplay4.Y = 150f;
			}
			else
			{
				BombDisplay4.RelativeY = 150f;
			}
			CameraControllerInstance.AddToManagers(mLayer);
			TimeLeftText.AddToManagers(HudLayer);
			if (TimeLeftText.Parent == null)
			{
				TimeLeftText.Y = 110f;
			}
			else
			{
				TimeLeftText.RelativeY = 110f;
			}
			TimeLeftText.Text = "2:00";
			TimeLeftText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			SpriteManager.AddToLayer(DimmingSprite, HudLayer);
			DimmingSprite.Height = 2000f;
			DimmingSprite.Width = 2000f;
			if (DimmingSprite.Parent == null)
			{
				DimmingSprite.Z = -.8f;
			}
			else
			{
				DimmingSprite.RelativeZ = -40.8f;
			}
			DimmingSprite.Alpha = 0f;
			DimmingSprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Color;
			WinnerIconInstance.AddToManagers(HudLayer);
			if (WinnerIconInstance.Parent == null)
			{
				WinnerIconInstance.X = -200f;
			}
			else
			{
				WinnerIconInstance.RelativeX = -200f;
			}
			if (WinnerIconInstance.Parent == null)
			{
				WinnerIconInstance.Y = 100f;
			}
			else
			{
				WinnerIconInstance.RelativeY = 100f;
			}
			WinnerIconInstance.Visible = false;
			WinnerIconInstance2.AddToManagers(HudLayer);
			if (WinnerIconInstance2.Parent == null)
			{
				WinnerIconInstance2.X = -75f;
			}
			else
			{
				WinnerIconInstance2.RelativeX = -75f;
			}
			if (WinnerIconInstance2.Parent == null)
			{
				WinnerIconInstance2.Y = 100f;
			}
			else
			{
				WinnerIconInstance2.RelativeY = 100f;
			}
			WinnerIconInstance2.Visible = false;
			WinnerIconInstance3.AddToManagers(HudLayer);
			if (WinnerIconInstance3.Parent == null)
			{
				WinnerIconInstance3.X = 75f;
			}
			else
			{
				WinnerIconInstance3.RelativeX = 75f;
			}
			if (WinnerIconInstance3.Parent == null)
			{
				WinnerIconInstance3.Y = 100f;
			}
			else
			{
				WinnerIconInstance3.RelativeY = 100f;
			}
			WinnerIconInstance3.Visible = false;
			WinnerIconInstance4.AddToManagers(HudLayer);
			if (WinnerIconInstance4.Parent == null)
			{
				WinnerIconInstance4.X = 200f;
			}
			else
			{
				WinnerIconInstance4.RelativeX = 200f;
			}
			if (WinnerIconInstance4.Parent == null)
			{
				WinnerIconInstance4.Y = 100f;
			}
			else
			{
				WinnerIconInstance4.RelativeY = 100f;
			}
			WinnerIconInstance4.Visible = false;
			this.RoundLengthInSeconds = 90f;
			this.TimeLeft = 0;
			this.DimmingSpriteAlpha = 0f;
			this.AiOn1 = false;
			this.AiOn2 = false;
			this.AiOn3 = false;
			this.AiOn4 = false;
			this.DeathZoneVisible = false;
		}
		/// <summary>
		/// Passes the call on to every entity, the text object and the dimming sprite the screen
		/// owns.
		/// </summary>
		public virtual void ConvertToManuallyUpdated ()
		{
			for (int i = 0; i < BombList.Count; i++)
			{
				BombList[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < PlayerList.Count; i++)
			{
				PlayerList[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < BombExplosionList.Count; i++)
			{
				BombExplosionList[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < BombDisplayList.Count; i++)
			{
				BombDisplayList[i].ConvertToManuallyUpdated();
			}
			CameraControllerInstance.ConvertToManuallyUpdated();
			for (int i = 0; i < BombSpawnerList.Count; i++)
			{
				BombSpawnerList[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < PlayerSpawnerList.Count; i++)
			{
				PlayerSpawnerList[i].ConvertToManuallyUpdated();
			}
			TimeLeftText.ConvertToManuallyUpdated();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(DimmingSprite);
			for (int i = 0; i < WinnerIconList.Count; i++)
			{
				WinnerIconList[i].ConvertToManuallyUpdated();
			}
		}
		/// <summary>
		/// A null or empty manager name throws. The CSV delimiter is set to ',' only for the
		/// LevelInfo read and restored afterwards, and LevelInfo is read only while it is null. The
		/// song and the static content of the camera controller and text object load on every call.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
				HasBeenLoadedWithGlobalContentManager = true;
			}
			else if (HasBeenLoadedWithGlobalContentManager)
			{
				throw new System.Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
			}
			if (LevelInfo == null)
			{
				// Set the delimiter for CSV Files.  This will be the "," character
				char oldDelimiter = CsvFileManager.Delimiter;
				CsvFileManager.Delimiter = ',';
				
				var temporaryInterpolationInstructions = new System.Collections.Generic.List<SuperGrumpOff.DataTypes.TileMapInfo>();
				FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(SuperGrumpOff.DataTypes.TileMapInfo), "content/screens/gamescreen/levelinfo.csv", temporaryInterpolationInstructions);
				LevelInfo = temporaryInterpolationInstructions;
				CsvFileManager.Delimiter = oldDelimiter;
			}
			HeyImGrumpSong = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Media.Song>("content/screens/gamescreen/heyimgrumpsong", contentManagerName);
			SuperGrumpOff.Entities.CameraController.LoadStaticContent(contentManagerName);
			SuperGrumpOff.Entities.TextObject.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}
		/// <summary>
		/// Same lookup as GetFile, kept under the old name and marked obsolete.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "Level1":
					return Level1;
				case  "LevelInfo":
					return LevelInfo;
				case  "Level2":
					return Level2;
				case  "Level3":
					return Level3;
				case  "HeyImGrumpSong":
					return HeyImGrumpSong;
				case  "Level4":
					return Level4;
				case  "Level5":
					return Level5;
				case  "Level6":
					return Level6;
			}
			return null;
		}
		/// <summary>
		/// Maps a member name to its static content. Level names go through their getters, so
		/// asking for a level loads it if it is not cached. Any unknown name returns null.
		/// </summary>
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "Level1":
					return Level1;
				case  "LevelInfo":
					return LevelInfo;
				case  "Level2":
					return Level2;
				case  "Level3":
					return Level3;
				case  "HeyImGrumpSong":
					return HeyImGrumpSong;
				case  "Level4":
					return Level4;
				case  "Level5":
					return Level5;
				case  "Level6":
					return Level6;
			}
			return null;
		}
		/// <summary>
		/// An instance form of the same name-to-content lookup as GetFile.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "Level1":
					return Level1;
				case  "LevelInfo":
					return LevelInfo;
				case  "Level2":
					return Level2;
				case  "Level3":
					return Level3;
				case  "HeyImGrumpSong":
					return HeyImGrumpSong;
				case  "Level4":
					return Level4;
				case  "Level5":
					return Level5;
				case  "Level6":
					return Level6;
			}
			return null;
		}

		#region State Interpolation Enums


		/// <summary>
		/// The implicit values continue from Unknown: InGame is 2 and EndGame is 3. The state field
		/// starts at Uninitialized, and only InGame and EndGame change the dimming alpha.
		/// </summary>
		public enum EndGame
		{
			Uninitialized= 0, 
			Unknown= 1, 
			InGame, 
			EndGame, 

		}
		#endregion

		#endregion
	}
}
