/*
 * Runs one networked two-player wizard duel. Both machines run this screen: the host controls
 * wizard1 and the client controls wizard2. Each frame, Activity first applies the peer's queued
 * messages, then handles local movement, collisions, the health and mana bars, and spell casting.
 * Every local move or cast is also sent to the peer as a message that starts with a MessageTypes
 * byte followed by fields in a fixed order, which server_routine and client_routine read back.
 * Timers are absolute TimeManager.CurrentTime deadlines. When a wizard's health drops below 1,
 * GameOver shows the winner and reloads the screen five seconds later.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Audio;
using Wizard_Duel;
using FlatRedBall.Math;
using FlatRedBall_XNA;
using FlatRedBall.Math.Geometry;
using Lidgren.Network;
using Point = FlatRedBall.Math.Geometry.Point;
using Mouse = FlatRedBall.Input.Mouse;

namespace Wizard_Duel.Screens
{
    /// <summary>
    /// Field initializers read GameSettings, GameSettings2 and NetworkScreen values when the screen
    /// object is constructed, so later changes to those value fields do not reach an existing
    /// screen.
    /// </summary>
    public class GameScreen : Screen
        {
		/// <summary>
		/// Balance values read from GameSettings. startingMana also caps mana, and startingHealth
		/// and startingMana set the full bar lengths in world units.
		/// </summary>
		private float attractorPower = GameSettings.attractorPower;
		private float fireballSpeed = GameSettings.fireballSpeed;
		private float fireballDamage = GameSettings.fireballDamage;
		private float attractorDuration = GameSettings.attractorDuration;
		private float wizardSpeed = GameSettings.wizardSpeed;
		private float lightningDamage = GameSettings.lightningDamage;
		private float lightningSpeed = GameSettings.lightningSpeed;
		private float startingHealth = GameSettings.startingHealth;
		private float startingMana = GameSettings.startingMana;
		
		private float manaPerSecond = GameSettings.manaRegen;
		
		/// <summary>
		/// Cooldowns in seconds. Each successful cast sets the matching recharge deadline below to
		/// CurrentTime plus this value.
		/// </summary>
		private float fireballRechargeTime = 1f;
		private float lightningRechargeTime = 5f;
		private float attractorRechargeTime = 10f;
		private float impRechargeTime;
		/// <summary>
		/// Absolute times before which the matching spell is refused. They start at 0, so every
		/// spell can be cast on the first frame.
		/// </summary>
		private double impRecharge;
		private double fireballRecharge;
		private double lightningRecharge;
		private double attractorRecharge;
		/// <summary>
		/// Time of the next stepped mana tick. Starting at 0 makes the first tick fire on the first
		/// frame.
		/// </summary>
		private double timeForManaRegen;
		private double timeToExecute;
		/// <summary>
		/// Stop deadlines double as flags: attractor_stop treats 0 as nothing in flight and resets
		/// them to 0 after stopping an attractor.
		/// </summary>
		private double timeForAttractorStop;
		private double timeForEnemyAttractorStop;
		private double timeForAttractorExpiration;
		private double timeForEnemyAttractorExpiration;
		/// <summary>
		/// Hide deadlines for the two warning texts. TextDestroy_Update hides each text once
		/// CurrentTime reaches its deadline.
		/// </summary>
		private double timeForManaTextExpiration;
		private double timeForSpellTextExpiration;
		
		/// <summary>
		/// Character choice indices that wizard_init maps to a texture and a pixel size.
		/// </summary>
		private int player1wizard = GameSettings2.player1wizard;
		private int player2wizard = GameSettings2.player2wizard;
		
		/// <summary>
		/// Role flags read once from the network screen. routine_init, move_update,
		/// collision_update and the spell methods all branch on isHost.
		/// </summary>
		private bool isHost = NetworkScreen.isHost;
		private bool isClient = NetworkScreen.isClient;
		private bool gameEnded = false;
		/// <summary>
		/// True while no vertical (W/S) or horizontal (A/D) move is active. A press then sends only
		/// one message, and the release re-arms the flag.
		/// </summary>
		private bool vert_check = true;
		private bool hor_check = true;
		
		/// <summary>
		/// Lidgren objects taken from the network screen. The host addresses only the first entry
		/// of server.Connections.
		/// </summary>
		NetPeerConfiguration config = NetworkScreen.config;
		NetServer server = NetworkScreen.server;
		NetClient client = NetworkScreen.client;
		
		/// <summary>
		/// Mana bars for wizard1 and wizard2. Their right-edge x is rewritten every frame to the
		/// bar value, so 1 mana is 1 world unit of width.
		/// </summary>
		Polygon manapol = Polygon.CreateRectangle(10f, 1f);
		Polygon manapol2 = Polygon.CreateRectangle(10f, 1f);
		
		/// <summary>
		/// Corners of the initial 1-unit-wide mana rectangles, relative to each polygon's position.
		/// mana_init wires them in as points 0 to 4.
		/// </summary>
		Point topLeftMana = new Point(0f, 1f);
		Point topRightMana = new Point(1f, 1f);
		Point bottomLeftMana = new Point(0f, -1f);
		Point bottomRightMana = new Point(1f, -1f);
		
		Point topLeftMana2 = new Point(0f, 1f);
		Point topRightMana2 = new Point(1f, 1f);
		Point bottomLeftMana2 = new Point(0f, -1f);
		Point bottomRightMana2 = new Point(1f, -1f);
		
		Sprite cursor;
		Sprite background;
		
		/// <summary>
		/// The most recently cast attractor of each side, kept so attractor_stop can halt it at the
		/// end of its path.
		/// </summary>
		Attractor currentAttractor;
		Attractor currentEnemyAttractor;
		
		Wizard wizard1;
		Wizard wizard2;
		
		Text gameOverText;
		Text notEnoughManaText;
		Text spellIsRechargingText;
		Text manaText;
		Text manaText2;
		
		/// <summary>
		/// Live projectiles, attractors and imps. Every loop over them in this screen walks from
		/// the last index down to 0.
		/// </summary>
		PositionedObjectList<Fireball> fireballs = new PositionedObjectList<Fireball>();
		PositionedObjectList<Lightning> lightnings = new PositionedObjectList<Lightning>();
		PositionedObjectList<Attractor> attractors = new PositionedObjectList<Attractor>();
		PositionedObjectList<Imp> imps = new PositionedObjectList<Imp>();
		
		/// <summary>
		/// Four thin rectangles fencing the arena. Projectiles touching one are destroyed, and
		/// wizards are collided against them every frame.
		/// </summary>
		AxisAlignedRectangle border1;
		AxisAlignedRectangle border2;
		AxisAlignedRectangle border3;
		AxisAlignedRectangle border4;
		

        public GameScreen()
            : base("GameScreen")
        {
        }

        /// <summary>
        /// Builds the visual objects once, in an order the helpers rely on. The texts must exist
        /// before mana_init styles manaText, and the wizards must exist before health_init gives
        /// them bars and mList_init registers those bars. The system mouse pointer is hidden and
        /// replaced by a reticule sprite that cursor_update moves.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
			background = SpriteManager.AddSprite("Emerald Theta Space.jpg");
			background.PixelSize = 0.025f;
			
			gameOverText = TextManager.AddText(string.Empty);
			notEnoughManaText = TextManager.AddText(string.Empty);
			spellIsRechargingText = TextManager.AddText(string.Empty);
			manaText = TextManager.AddText(string.Empty);
			manaText2 = TextManager.AddText(string.Empty);
			border_init();
			wizard_init();
			health_init();
			mana_init();
			mList_init();
			
			FlatRedBallServices.Game.IsMouseVisible = false;
			cursor = SpriteManager.AddSprite("reticule.png");
			
            if (addToManagers)
            {
                AddToManagers();
            }
		}

        public override void AddToManagers()
        {
        }

        /// <summary>
        /// Per-frame update. Peer messages are applied first, so the peer's moves, spawns and
        /// health reports count in this frame's collisions. Projectile acceleration is cleared
        /// before collision_update rebuilds it, and the spell methods run after movement and the
        /// bars are updated.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
			routine_init();
			
			// Fireball and lightning acceleration is rebuilt every frame: it is cleared here, then
			// collision_update adds the pull of each attractor a shot currently overlaps.
			// Without this reset the pull would keep adding up from frame to frame.
			for (int i = fireballs.Count -1; i> -1; i--)
			{
				fireballs[i].Acceleration = new Vector3(0,0,0);
			}
			for (int i = lightnings.Count -1; i> -1; i--)
			{
				lightnings[i].Acceleration = new Vector3(0,0,0);
			}
			
			// The cursor is placed before collisions and spells because every aimed spell and each
			// imp placement reads its position in this same frame.
			cursor_update();
			collision_update();
			move_update();
			health_update();
			mana_update();
			TextDestroy_Update();
			
			// Spells run after collision_update, so a projectile spawned this frame is first
			// tested against borders, attractors and wizards on the next frame.
			shoot_fireballs();
			shoot_lightning();
			shoot_attractor();
			attractor_stop();
			imp_movement();
			summon_imp();
			
		}

        public override void Destroy()
        {
			base.Destroy();
        }

		/// <summary>
		/// Reads all messages queued from the peer this frame, using the server on the host and the
		/// client otherwise.
		/// </summary>
		private void routine_init()
		{
			if(isHost)
			{
				server_routine();
			}
			else if(isClient)
			{
				client_routine();
			}
			
			
		}
		
		
		
		/// <summary>
		/// Scale is a half-size, so the bars form a 46 by 34 frame centred on the origin. The side
		/// walls sit at x = ±23 and span y from -17 to 17; the top and bottom sit at y = ±17 and
		/// span x from -23 to 23.
		/// </summary>
		private void border_init()
		{
			border1 = ShapeManager.AddAxisAlignedRectangle();
			border2 = ShapeManager.AddAxisAlignedRectangle();
			border3 = ShapeManager.AddAxisAlignedRectangle();
			border4 = ShapeManager.AddAxisAlignedRectangle();
			
			border1.ScaleX = 0.1f;
			border1.ScaleY = 17f;
			border2.ScaleX = 23f;
			border2.ScaleY = 0.1f;
			border3.ScaleX = 0.1f;
			border3.ScaleY = 17f;
			border4.ScaleX = 23f;
			border4.ScaleY = 0.1f;
			
			border1.X = -23f;
			border2.Y = 17f;
			border3.X = 23f;
			border4.Y = -17f;
		}
		
		/// <summary>
		/// Builds both wizards from their choice indices; indices 0 and 10 give the same texture
		/// and size. Both start with full health and mana, at x = -15 and x = 15.
		/// </summary>
		private void wizard_init()
		{
			
			switch(player1wizard)
			{
				case 0: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Wizard2.png", 0.02f);
						break;
				case 1: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Hovering Wizard.png", 0.036f);
						break;
				case 2: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Green Wizard.png", 0.025f);
						break;
				case 3: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Hooded Wizard.png", 0.045f);
						break;
				case 4: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "KH Wizard.png", 0.030f);
						break;
				case 5: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Maple Wizard.png", 0.035f);
						break;
				case 6: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Caped Wizard.png", 0.042f);
						break;
				case 7: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Old Wizard.png", 0.048f);
						break;
				case 8: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Tall Wizard.png", 0.037f);
						break;
				case 9: wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "wizard.png", 0.02f);
						break;
				case 10:wizard1 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Wizard2.png", 0.02f);
						break;
				default: break;
			}
			
			// healthbar is the drawn bar length. It starts equal to health so no shrinking
			// animation plays at the start.
			wizard1.X = -15;
			wizard1.health = startingHealth;
			wizard1.healthbar = startingHealth;
			wizard1.mana = startingMana;
			
			switch(player2wizard)
			{
				case 0: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Wizard2.png", 0.02f);
						break;
				case 1: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Hovering Wizard.png", 0.036f);
						break;
				case 2: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Green Wizard.png", 0.025f);
						break;
				case 3: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Hooded Wizard.png", 0.045f);
						break;
				case 4: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "KH Wizard.png", 0.030f);
						break;
				case 5: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Maple Wizard.png", 0.035f);
						break;
				case 6: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Caped Wizard.png", 0.042f);
						break;
				case 7: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Old Wizard.png", 0.048f);
						break;
				case 8: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Tall Wizard.png", 0.037f);
						break;
				case 9: wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "wizard.png", 0.02f);
						break;
				case 10:wizard2 = new FlatRedBall_XNA.Wizard(FlatRedBallServices.GlobalContentManager, "Wizard2.png", 0.02f);
						break;
				default: break;
			}
			wizard2.X = 15;
			wizard2.health = startingHealth;
			wizard2.healthbar = startingHealth;
			wizard2.mana = startingMana;
			 
		}
		
		/// <summary>
		/// Creates each wizard's health bar as a closed rectangle spanning x 0 to startingHealth
		/// and y -1 to 1, relative to the polygon's position. The width in units therefore equals
		/// the health value. Example: with startingHealth 10, wizard1's bar runs from x -20 to -10
		/// at y 15.
		/// </summary>
		private void health_init()
		{
			wizard1.healthpol = Polygon.CreateRectangle(10f, 1f);
			wizard1.topLeftHealth = new Point(0f, 1f);
			wizard1.topRightHealth = new Point(startingHealth, 1f);
			wizard1.bottomLeftHealth = new Point(0f, -1f);
			wizard1.bottomRightHealth = new Point(startingHealth, -1f);
		
			wizard2.healthpol = Polygon.CreateRectangle(10f, 1f);
			wizard2.topLeftHealth = new Point(0f, 1f);
			wizard2.topRightHealth = new Point(startingHealth, 1f);
			wizard2.bottomLeftHealth = new Point(0f, -1f);
			wizard2.bottomRightHealth = new Point(startingHealth, -1f);
		
			// Point 4 repeats point 0 to close the outline. healthbar_redraw later moves only
			// points 1 and 2, the right edge.
			wizard1.healthpol.SetPoint(0, wizard1.topLeftHealth);
			wizard1.healthpol.SetPoint(1, wizard1.topRightHealth);
			wizard1.healthpol.SetPoint(2, wizard1.bottomRightHealth);
			wizard1.healthpol.SetPoint(3, wizard1.bottomLeftHealth);
			wizard1.healthpol.SetPoint(4, wizard1.topLeftHealth);
			wizard1.healthpol.X = -20;
			wizard1.healthpol.Y = 15;
		
			wizard2.healthpol.SetPoint(0, wizard2.topLeftHealth);
			wizard2.healthpol.SetPoint(1, wizard2.topRightHealth);
			wizard2.healthpol.SetPoint(2, wizard2.bottomRightHealth);
			wizard2.healthpol.SetPoint(3, wizard2.bottomLeftHealth);
			wizard2.healthpol.SetPoint(4, wizard2.topLeftHealth);
			wizard2.healthpol.X = 10;
			wizard2.healthpol.Y = 15;
		
		
			ShapeManager.AddPolygon(wizard1.healthpol);
			ShapeManager.AddPolygon(wizard2.healthpol);
		
			wizard1.healthpol.Color = Color.Green;
			wizard2.healthpol.Color = Color.Green;
		
			// The health numbers sit beside each bar. They show health itself, not the animated
			// healthbar length.
			wizard1.healthText = TextManager.AddText(string.Empty);
			wizard2.healthText = TextManager.AddText(string.Empty);
		
			wizard1.healthText.DisplayText = wizard1.health.ToString();
			wizard2.healthText.DisplayText = wizard2.health.ToString();
		
			wizard1.healthText.Scale = 0.5f;
			wizard1.healthText.Spacing = 0.7f;
			wizard1.healthText.X = -15.5f;
			wizard1.healthText.Y = 15;
			wizard1.healthText.Red = 1f;
			wizard1.healthText.Green = 0.25f;
			wizard1.healthText.Blue = 0.25f;
		
			wizard2.healthText.Scale = 0.5f;
			wizard2.healthText.Spacing = 0.7f;
			wizard2.healthText.X = 14.5f;
			wizard2.healthText.Y = 15;
			wizard2.healthText.Red = 1f;
			wizard2.healthText.Green = 0.25f;
			wizard2.healthText.Blue = 0.25f;
			
		}
		
		private void mana_init()
		{
			// Same five-point layout as the health bars. Only points 1 and 2 are moved later, by
			// mana_update.
			manapol.SetPoint(0,topLeftMana);
			manapol.SetPoint(1,topRightMana);
			manapol.SetPoint(2,bottomRightMana);
			manapol.SetPoint(3,bottomLeftMana);
			manapol.SetPoint(4,topLeftMana);
			// The mana bars sit 2.1 units below the health bars at the same x.
			manapol.X = -20f;
			manapol.Y = 12.9f;
			
			manapol2.SetPoint(0,topLeftMana2);
			manapol2.SetPoint(1,topRightMana2);
			manapol2.SetPoint(2,bottomRightMana2);
			manapol2.SetPoint(3,bottomLeftMana2);
			manapol2.SetPoint(4,topLeftMana2);
			manapol2.X = 10f;
			manapol2.Y = 12.9f;
			
			ShapeManager.AddPolygon(manapol);
			ShapeManager.AddPolygon(manapol2);
			
			manapol.Color = Color.Blue;
			manapol2.Color = Color.Blue;
			
			manaText.Scale = 0.5f;
			manaText.Spacing = 0.7f;
			manaText.X = -15.5f;
			manaText.Y = 12.9f;
			manaText.Red = 1f;
			manaText.Green = 0.25f;
			manaText.Blue = 0.25f;
			
			manaText2.Scale = 0.5f;
			manaText2.Spacing = 0.7f;
			manaText2.X = 14.5f;
			manaText2.Y = 12.9f;
			manaText2.Red = 1f;
			manaText2.Green = 0.25f;
			manaText2.Blue = 0.25f;
			
		}
		
		private void mList_init()
		{
			mTexts.Add(gameOverText);
			mTexts.Add(notEnoughManaText);
			mTexts.Add(spellIsRechargingText);
			mSprites.Add(cursor);
			mSprites.Add(background);
			mPolygons.Add(wizard1.healthpol);
			mPolygons.Add(wizard2.healthpol);
			mPolygons.Add(manapol);
			mPolygons.Add(manapol2);
		}
		
		/// <summary>
		/// Mouse world position on the z = 0 plane, where the wizards and projectiles move. All aim
		/// vectors and imp positions are built from it.
		/// </summary>
		private void cursor_update()
		{
			cursor.X = InputManager.Mouse.WorldXAt(0);
			cursor.Y = InputManager.Mouse.WorldYAt(0);
		}
		
		/// <summary>
		/// Local movement: the client drives wizard2 and the host drives wizard1. Each change is
		/// also sent to the peer, which applies it to the same wizard in its message routine.
		/// Velocities are set rather than positions, so both machines move the wizard on their own
		/// between messages. ReliableOrdered delivery keeps a stop from arriving before the move it
		/// ends.
		/// </summary>
		private void move_update()
		{
			
			if(isHost == false)
			{
				//New W press
				if(InputManager.Keyboard.KeyDown(Keys.W) && vert_check == true)
				{
					wizard2.YVelocity = wizardSpeed;
					
					NetOutgoingMessage outgoing = client.CreateMessage();
					outgoing.Write((byte)MessageTypes.MOVE_UP);
					client.SendMessage(outgoing, NetDeliveryMethod.ReliableOrdered);
					vert_check = false;
					
				}
				//New S press
				else if(InputManager.Keyboard.KeyDown(Keys.S) && vert_check == true)
				{
					wizard2.YVelocity = -wizardSpeed;
					
					NetOutgoingMessage outgoing = client.CreateMessage();
					outgoing.Write((byte)MessageTypes.MOVE_DOWN);
					client.SendMessage(outgoing, NetDeliveryMethod.ReliableOrdered);
					vert_check = false;
				}
			
				//W or S release
				if(InputManager.Keyboard.KeyReleased(Keys.W) || InputManager.Keyboard.KeyReleased(Keys.S))
				{
					
					// Releasing either key stops vertical motion and re-arms vert_check. Example:
					// with W and S both held, releasing W stops the wizard, and on the next frame
					// the held S starts it moving down.
					wizard2.YVelocity = 0;
					
					NetOutgoingMessage outgoing = client.CreateMessage();
					outgoing.Write((byte)MessageTypes.VERTICAL_STOP);
					client.SendMessage(outgoing, NetDeliveryMethod.ReliableOrdered);
					vert_check = true;
				}
			
				//New A press
				if(InputManager.Keyboard.KeyDown(Keys.A) && hor_check == true)
				{
					
					wizard2.XVelocity = -wizardSpeed;
					
					NetOutgoingMessage outgoing = client.CreateMessage();
					outgoing.Write((byte)MessageTypes.MOVE_LEFT);
					client.SendMessage(outgoing, NetDeliveryMethod.ReliableOrdered);
					hor_check = false;
				}
			
				//New D press
				else if(InputManager.Keyboard.KeyDown(Keys.D) && hor_check == true)
				{
					
					wizard2.XVelocity = wizardSpeed;
					
					NetOutgoingMessage outgoing = client.CreateMessage();
					outgoing.Write((byte)MessageTypes.MOVE_RIGHT);
					client.SendMessage(outgoing, NetDeliveryMethod.ReliableOrdered);
					hor_check = false;
				}
			
				//A or D release
				if(InputManager.Keyboard.KeyReleased(Keys.A) || InputManager.Keyboard.KeyReleased(Keys.D))
				{
					
					wizard2.XVelocity = 0;
					
					NetOutgoingMessage outgoing = client.CreateMessage();
					outgoing.Write((byte)MessageTypes.HORIZONTAL_STOP);
					client.SendMessage(outgoing, NetDeliveryMethod.ReliableOrdered);
					hor_check = true;
				}
			}
			
			else if(isHost == true)
			{
				if(isHost == true)
				{
					
					//New W press
					if(InputManager.Keyboard.KeyDown(Keys.W) && vert_check == true)
					{
						
						wizard1.YVelocity = wizardSpeed;
						
						// Host messages go to the first entry of server.Connections, the single
						// peer this screen talks to.
						NetConnection recipient = server.Connections[0];
						NetOutgoingMessage outgoing = server.CreateMessage();
						outgoing.Write((byte)MessageTypes.MOVE_UP);
						server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableOrdered);
					
						vert_check = false;
					}
					
					//New S press
					if(InputManager.Keyboard.KeyDown(Keys.S) && vert_check == true)
					{
						
						wizard1.YVelocity = -wizardSpeed;
						
						NetConnection recipient = server.Connections[0];
						NetOutgoingMessage outgoing = server.CreateMessage();
						outgoing.Write((byte)MessageTypes.MOVE_DOWN);
						server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableOrdered);
					
						vert_check = false;
					}
					
					//W or S release
					if(InputManager.Keyboard.KeyReleased(Keys.W) || InputManager.Keyboard.KeyReleased(Keys.S))
					{
						
						wizard1.YVelocity = 0;
						
						NetConnection recipient = server.Connections[0];
						NetOutgoingMessage outgoing = server.CreateMessage();
						outgoing.Write((byte)MessageTypes.VERTICAL_STOP);
						server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableOrdered);
					
						vert_check = true;
					}
					
					//New A press
					if(InputManager.Keyboard.KeyDown(Keys.A) && hor_check == true)
					{
						
						wizard1.XVelocity = -wizardSpeed;
						
						NetConnection recipient = server.Connections[0];
						NetOutgoingMessage outgoing = server.CreateMessage();
						outgoing.Write((byte)MessageTypes.MOVE_LEFT);
						server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableOrdered);
					
						hor_check = false;
					}
					
					//New D press
					else if(InputManager.Keyboard.KeyDown(Keys.D) && hor_check == true)
					{
						
						wizard1.XVelocity = wizardSpeed;
						
						NetConnection recipient = server.Connections[0];
						NetOutgoingMessage outgoing = server.CreateMessage();
						outgoing.Write((byte)MessageTypes.MOVE_RIGHT);
						server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableOrdered);
					
						hor_check = false;
					}
					
					//A or D release
					if(InputManager.Keyboard.KeyReleased(Keys.A) || InputManager.Keyboard.KeyReleased(Keys.D))
					{
						
						wizard1.XVelocity = 0;
						
						NetConnection recipient = server.Connections[0];
						NetOutgoingMessage outgoing = server.CreateMessage();
						outgoing.Write((byte)MessageTypes.HORIZONTAL_STOP);
						server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableOrdered);
					
						hor_check = true;
					}
					
				}
			}
		}
        		
		/// <summary>
		/// Checks for a defeat, then eases each drawn bar toward the real health at 1 unit per
		/// second. Example: health drops from 10 to 7, so healthbar falls by SecondDifference each
		/// frame and the bar takes about 3 s to shrink.
		/// </summary>
		private void health_update()
		{
            // Below 1 counts as dead, so 0.5 health ends the game, and health is clamped to 0.
            // GameOver is called again on every later frame while this holds, which is how it
            // reaches its delayed restart. The name passed is the winner's.
            if (wizard1.health < 1)
			{
				wizard1.health = 0;
				GameOver("Wizard 2");
			}

			if (wizard2.health < 1)
			{
				wizard2.health = 0;
				GameOver("Wizard 1");
			}

			//Wizard 1 Health
            if (wizard1.healthbar < wizard1.health)
			{
				wizard1.healthbar += 1f * TimeManager.SecondDifference;
				
				healthbar_redraw(wizard1);
			}
			else if (wizard1.healthbar > wizard1.health)
			{
				wizard1.healthbar -= 1f * TimeManager.SecondDifference;
				
				healthbar_redraw(wizard1);
			}

			//Wizard 2 Health
            if (wizard2.healthbar < wizard2.health)
			{
				wizard2.healthbar += 1f * TimeManager.SecondDifference;
				
				healthbar_redraw(wizard2);
			}
			else if (wizard2.healthbar > wizard2.health)
			{
				wizard2.healthbar -= 1f * TimeManager.SecondDifference;
				
				healthbar_redraw(wizard2);
			}


		}
		
		//Redraw's health bar as players take damage
		private void healthbar_redraw(Wizard player)
		{
			// The right edge's x equals the bar value, so 1 health is 1 world unit of width.
			player.topRightHealth = new Point(player.healthbar, 1f);
			player.bottomRightHealth = new Point(player.healthbar, -1f);
			player.healthpol.SetPoint(1, player.topRightHealth);
			player.healthpol.SetPoint(2, player.bottomRightHealth);
			player.healthText.DisplayText = player.health.ToString();
		}
		
		/// <summary>
		/// Mana has two values. mana, the spendable amount, rises in steps; manabar, the drawn
		/// length, rises smoothly between steps. Each tick, due every 1/manaPerSecond seconds, adds
		/// manaPerSecond to both wizards, caps at startingMana and snaps manabar to mana. Example:
		/// with manaPerSecond 2, a tick every 0.5 s adds 2, while manabar creeps up 2 units per
		/// second in between.
		/// </summary>
		private void mana_update()
		{
			if(TimeManager.CurrentTime >= timeForManaRegen)
			{
				// The next tick is scheduled from now, not from the previous deadline, so a long
				// frame delays later ticks rather than firing several at once.
				timeForManaRegen = TimeManager.CurrentTime + (1 / manaPerSecond);
				wizard1.mana += manaPerSecond;
				wizard2.mana += manaPerSecond;
				if(wizard1.mana > startingMana)
				{
					wizard1.mana = startingMana;
				}
				if(wizard2.mana > startingMana)
				{
					wizard2.mana = startingMana;
				}
				wizard1.manabar = wizard1.mana;
				wizard2.manabar = wizard2.mana;
			}
			
			// Between ticks the bar grows on its own, capped at startingMana so a full bar stays
			// full.
			wizard1.manabar += manaPerSecond * TimeManager.SecondDifference;
			wizard2.manabar += manaPerSecond * TimeManager.SecondDifference;
			if(wizard1.manabar > startingMana)
			{
				wizard1.manabar = startingMana;
			}
			if(wizard2.manabar > startingMana)
			{
				wizard2.manabar = startingMana;
			}
			
			// The bar's right edge sits at x = manabar, so bar width equals mana units. The text
			// shows mana, the value the spell checks compare against.
			Point rightTop = new Point(wizard1.manabar, 1);
			Point rightBottom = new Point(wizard1.manabar, -1);
				
			manapol.SetPoint(1, rightTop);
			manapol.SetPoint(2, rightBottom);
			manaText.DisplayText = wizard1.mana.ToString();
			
			Point rightTop2 = new Point(wizard2.manabar, 1);
			Point rightBottom2 = new Point(wizard2.manabar, -1);
			
			manapol2.SetPoint(1, rightTop2);
			manapol2.SetPoint(2, rightBottom2);
			manaText2.DisplayText = wizard2.mana.ToString();
		}
		
		
		/// <summary>
		/// Resolves projectiles against the borders, the attractors and the wizards. Each machine
		/// applies damage only to its own wizard (wizard1 on the host, wizard2 on the client) and
		/// reports the new health with HEALTH_UPDATE. A hit on the other wizard only destroys the
		/// projectile locally, and the peer applies that damage. Attractor pull adds to the
		/// acceleration that Activity cleared.
		/// </summary>
		private void collision_update()
		{
			for(int i = fireballs.Count -1; i> -1; i--)
			{
				Fireball fireball = fireballs[i];
				
				//Remove Fireballs
				if(fireball.Collision.CollideAgainst(border1) || fireball.Collision.CollideAgainst(border2)
					|| fireball.Collision.CollideAgainst(border3) || fireball.Collision.CollideAgainst(border4))
				{
					fireball.Destroy();
				}
				
			}
			
			for(int i = lightnings.Count -1; i> -1; i--)
			{
				Lightning lightning = lightnings[i];
				//Remove Lightnings
				if(lightning.Collision.CollideAgainst(border1) || lightning.Collision.CollideAgainst(border2)
					|| lightning.Collision.CollideAgainst(border3) || lightning.Collision.CollideAgainst(border4))
				{
					lightning.Destroy();
				}
			}
			
			//Creates bounce so you can't move wizards past border
			wizard1.Collision.CollideAgainstBounce(border1, 0, 1, 0);
			wizard2.Collision.CollideAgainstBounce(border1, 0, 1, 0);
			wizard1.Collision.CollideAgainstBounce(border2, 0, 1, 0);
			wizard2.Collision.CollideAgainstBounce(border2, 0, 1, 0);
			wizard1.Collision.CollideAgainstBounce(border3, 0, 1, 0);
			wizard2.Collision.CollideAgainstBounce(border3, 0, 1, 0);
			wizard1.Collision.CollideAgainstBounce(border4, 0, 1, 0);
			wizard2.Collision.CollideAgainstBounce(border4, 0, 1, 0);
			
			if(isHost == true)
			{
				for(int i = fireballs.Count -1; i> -1; i--)
				{
					Fireball fireball = fireballs[i];
					
					//Fireball and attractor collision
					for(int j = attractors.Count -1; j> -1; j--)
					{
						// Pulls the shot toward the attractor's centre while it overlaps, with
						// strength 2.5 × attractorPower / distance. Example: attractorPower 2 at
						// distance 5 adds 1 unit/s² toward the centre, and at distance 1 it adds
						// 5, so the pull grows as the shot nears the middle.
						if(fireball.Collision.CollideAgainst(attractors[j].Collision))
						{
							Vector3 fireballPosition = fireball.Position;
							Vector3 positionOther = new Vector3(attractors[j].X, attractors[j].Y, 0.0f);
							
							Vector3 fireballDirection = positionOther - fireballPosition;
							
							float distance = fireballDirection.Length();
							
							// Guards the division below when the shot sits exactly on the
							// attractor's centre.
							if(distance == 0)
							{
								distance = 0.000000001f;
							}
							
							float magnitude = 2.5f / distance;
							
							magnitude *= attractorPower;
							
							fireballDirection.Normalize();
							fireballDirection = fireballDirection * magnitude;
							
							fireball.Acceleration = fireball.Acceleration + fireballDirection;
						}
					}
					
					// On the host, a shot owned by wizard2 came from the client, so hitting
					// wizard1 costs fireballDamage and the new health is sent to the client.
					if(fireball.owner == wizard2)
					{
						if(fireball.Collision.CollideAgainst(wizard1.Collision))
						{
							fireball.Destroy();
							wizard1.health = wizard1.health - fireballDamage;
						
							NetConnection recipient = server.Connections[0];
							NetOutgoingMessage outgoing = server.CreateMessage();
							outgoing.Write((byte)MessageTypes.HEALTH_UPDATE);
							outgoing.Write(wizard1.health);
							server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableUnordered);
						}
					}
					else
					{
						// The host's own fireball: touching wizard2 just removes it. colliding
						// starts true at cast while the ball overlaps wizard1 and is cleared once
						// the ball is clear of wizard1. Only after that can it hit wizard1, so a
						// shot curved back by an attractor can hurt its caster.
						if(fireball.Collision.CollideAgainst(wizard2.Collision))
						{
							fireball.Destroy();
						}
						if(!fireball.Collision.CollideAgainst(wizard1.Collision))
						{
							fireball.colliding = false;
						}
						if(fireball.colliding == false)
						{
							if(fireball.Collision.CollideAgainst(wizard1.Collision))
							{
								fireball.Destroy();
								wizard1.health = wizard1.health - fireballDamage;
						
								NetConnection recipient = server.Connections[0];
								NetOutgoingMessage outgoing = server.CreateMessage();
								outgoing.Write((byte)MessageTypes.HEALTH_UPDATE);
								outgoing.Write(wizard1.health);
								server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableUnordered);
							}
						}
					}
				}
				
				for(int i = lightnings.Count -1; i> -1; i--)
				{
					Lightning lightning = lightnings[i];
					
					//Lightning and attractor collision
					for(int j = attractors.Count -1; j> -1; j--)
					{
						if(lightning.Collision.CollideAgainst(attractors[j].Collision))
						{
							Vector3 fireballPosition = lightning.Position;
							Vector3 positionOther = new Vector3(attractors[j].X, attractors[j].Y, 0.0f);
							
							Vector3 fireballDirection = positionOther - fireballPosition;
							
							float distance = fireballDirection.Length();
							
							if(distance == 0)
							{
								distance = 0.000000001f;
							}
							
							float magnitude = 2.5f / distance;
							
							magnitude *= attractorPower;
							
							fireballDirection.Normalize();
							fireballDirection = fireballDirection * magnitude;
							
							lightning.Acceleration = lightning.Acceleration + fireballDirection;
						}
					}
					
					// Only the enemy's bolts damage wizard1 here. The host's own bolt is removed
					// when it reaches wizard2 and never tests against its caster.
					if(lightning.owner == wizard2)
					{
						if(lightning.Collision.CollideAgainst(wizard1.Collision))
						{
							lightning.Destroy();
							wizard1.health = wizard1.health - lightningDamage;
							
							NetConnection recipient = server.Connections[0];
							NetOutgoingMessage outgoing = server.CreateMessage();
							outgoing.Write((byte)MessageTypes.HEALTH_UPDATE);
							outgoing.Write(wizard1.health);
							server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableUnordered);
						}
					}
					else
					{
						if(lightning.Collision.CollideAgainst(wizard2.Collision))
						{
							lightning.Destroy();
						}
					}
				}
			}
			else
			{
				// Client side: the mirror of the host branch with the roles swapped. wizard2 is
				// the local wizard, whose health this machine changes and reports.
				for(int i = fireballs.Count -1; i> -1; i--)
				{
					Fireball fireball = fireballs[i];
					
					//Fireball and attractor collision
					for(int j = attractors.Count -1; j> -1; j--)
					{
						if(fireball.Collision.CollideAgainst(attractors[j].Collision))
						{
							Vector3 fireballPosition = fireball.Position;
							Vector3 positionOther = new Vector3(attractors[j].X, attractors[j].Y, 0.0f);
							
							Vector3 fireballDirection = positionOther - fireballPosition;
							
							float distance = fireballDirection.Length();
							
							if(distance == 0)
							{
								distance = 0.000000001f;
							}
							
							float magnitude = 2.5f / distance;
							
							magnitude *= attractorPower;
							
							fireballDirection.Normalize();
							fireballDirection = fireballDirection * magnitude;
							
							fireball.Acceleration = fireball.Acceleration + fireballDirection;
						}
					}
					
					// Fireballs owned by wizard1 were received from the host. Hitting wizard2
					// applies fireballDamage and sends the new health to the host.
					if(fireball.owner == wizard1)
					{
						if(fireball.Collision.CollideAgainst(wizard2.Collision))
						{
							fireball.Destroy();
							wizard2.health = wizard2.health - fireballDamage;
							
							NetOutgoingMessage outgoing = client.CreateMessage();
							outgoing.Write((byte)MessageTypes.HEALTH_UPDATE);
							outgoing.Write(wizard2.health);
							client.SendMessage(outgoing, NetDeliveryMethod.ReliableUnordered);
						}
						if(!fireball.Collision.CollideAgainst(wizard2.Collision))
						{
							fireball.colliding = false;
						}
						if(fireball.colliding == false)
						{
							if(fireball.Collision.CollideAgainst(wizard2.Collision))
							{
								fireball.Destroy();
							}
						}
					}
					else
					{
						// The client's own fireball: touching wizard1 removes it. Once it has left
						// wizard2, it can come back and hit wizard2 for damage, as on the host.
						if(fireball.Collision.CollideAgainst(wizard1.Collision))
						{
							fireball.Destroy();
						}
						if(!fireball.Collision.CollideAgainst(wizard2.Collision))
						{
							fireball.colliding = false;
						}
						if(fireball.colliding == false)
						{
							if(fireball.Collision.CollideAgainst(wizard2.Collision))
							{
								fireball.Destroy();
								wizard2.health = wizard2.health - fireballDamage;
							
								NetOutgoingMessage outgoing = client.CreateMessage();
								outgoing.Write((byte)MessageTypes.HEALTH_UPDATE);
								outgoing.Write(wizard2.health);
								client.SendMessage(outgoing, NetDeliveryMethod.ReliableUnordered);
							}
						}
					}
				}
				
				for(int i = lightnings.Count -1; i> -1; i--)
				{
					Lightning lightning = lightnings[i];
					
					//Lightning and attractor collision
					for(int j = attractors.Count -1; j> -1; j--)
					{
						if(lightning.Collision.CollideAgainst(attractors[j].Collision))
						{
							Vector3 fireballPosition = lightning.Position;
							Vector3 positionOther = new Vector3(attractors[j].X, attractors[j].Y, 0.0f);
							
							Vector3 fireballDirection = positionOther - fireballPosition;
							
							float distance = fireballDirection.Length();
							
							if(distance == 0)
							{
								distance = 0.000000001f;
							}
							
							float magnitude = 2.5f / distance;
							
							magnitude *= attractorPower;
							
							fireballDirection.Normalize();
							fireballDirection = fireballDirection * magnitude;
							
							lightning.Acceleration = lightning.Acceleration + fireballDirection;
						}
					}
					
					if(lightning.owner == wizard1)
					{
						if(lightning.Collision.CollideAgainst(wizard2.Collision))
						{
							lightning.Destroy();
							wizard2.health = wizard2.health - lightningDamage;
							
							NetOutgoingMessage outgoing = client.CreateMessage();
							outgoing.Write((byte)MessageTypes.HEALTH_UPDATE);
							outgoing.Write(wizard2.health);
							client.SendMessage(outgoing, NetDeliveryMethod.ReliableUnordered);
						}
					}
					else
					{
						if(lightning.Collision.CollideAgainst(wizard1.Collision))
						{
							lightning.Destroy();
						}
					}
				}
			}
			
			
		}
		
		/// <summary>
		/// Left click casts a fireball from the local wizard toward the cursor for 1 mana, with a 1
		/// s cooldown. Mana is checked before the cooldown, so with too little mana only the mana
		/// warning shows. Nothing is cast once gameEnded is set.
		/// </summary>
		private void shoot_fireballs()
		{
			if(InputManager.Mouse.ButtonPushed(Mouse.MouseButtons.LeftButton) && gameEnded == false)
			{
				if(isHost == true)
				{
					if(wizard1.mana >= 1)
					{
						if(TimeManager.CurrentTime >= fireballRecharge)
						{
							// The deadline is set only on a successful cast, so a refused click
							// does not restart the cooldown.
							fireballRecharge = TimeManager.CurrentTime + fireballRechargeTime;
							AudioManager.PlaySound("fireball");
							Fireball fireball = new Fireball(FlatRedBallServices.GlobalContentManager);
							fireball.X = wizard1.X;
							fireball.Y = wizard1.Y;
							fireball.owner = wizard1;
							wizard1.mana = wizard1.mana - 1;
							wizard1.manabar = wizard1.manabar - 1;
							fireballs.Add(fireball);
							// Set true at spawn, while the ball still overlaps its caster, so
							// collision_update does not count that first overlap as a hit.
							fireball.colliding = true;
										
							Vector3 fireballPosition = fireball.Position;
							Vector3 cursorPosition = new Vector3(cursor.X, cursor.Y, 0.0f);
										
							// The aim vector is normalized and then scaled, so the speed is
							// fireballSpeed whatever the cursor distance. This same vector is sent
							// as the velocity.
							Vector3 fireballDirection = cursorPosition - fireballPosition;
							fireballDirection.Normalize();
							fireballDirection = fireballDirection * fireballSpeed;
										
							fireball.Velocity = fireballDirection;
						
							// Message layout: type byte, x, y, velocity x, velocity y, mana,
							// manabar, matching the read order in the peer's NEW_FIREBALL case.
							// Sending mana and manabar keeps the peer's copy of this wizard's mana
							// in step.
							NetConnection recipient = server.Connections[0];
							NetOutgoingMessage outgoing = server.CreateMessage();
							outgoing.Write((byte)MessageTypes.NEW_FIREBALL);
							outgoing.Write(fireball.X);
							outgoing.Write(fireball.Y);
							outgoing.Write(fireballDirection.X);
							outgoing.Write(fireballDirection.Y);
							outgoing.Write(wizard1.mana);
							outgoing.Write(wizard1.manabar);
							server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableUnordered);
						}
						else
						{
							spellIsRecharging();
						}
					}
					else
					{
						notEnoughMana();
					}
				}
				else
				{
					if(wizard2.mana >= 1)
					{
						if(TimeManager.CurrentTime >= fireballRecharge)
						{
							fireballRecharge = TimeManager.CurrentTime + fireballRechargeTime;
							
							AudioManager.PlaySound("fireball");
							Fireball fireball = new Fireball(FlatRedBallServices.GlobalContentManager);
							fireball.X = wizard2.X;
							fireball.Y = wizard2.Y;
							fireball.owner = wizard2;
							wizard2.mana = wizard2.mana - 1;
							wizard2.manabar = wizard2.manabar - 1;
							fireballs.Add(fireball);
							fireball.colliding = true;
							
							Vector3 fireballPosition = fireball.Position;
							Vector3 cursorPosition = new Vector3(cursor.X, cursor.Y, 0.0f);
										
							Vector3 fireballDirection = cursorPosition - fireballPosition;
							fireballDirection.Normalize();
							fireballDirection = fireballDirection * fireballSpeed;
										
							fireball.Velocity = fireballDirection;
						
							NetOutgoingMessage outgoing = client.CreateMessage();
							outgoing.Write((byte)MessageTypes.NEW_FIREBALL);
							outgoing.Write(fireball.X);
							outgoing.Write(fireball.Y);
							outgoing.Write(fireballDirection.X);
							outgoing.Write(fireballDirection.Y);
							outgoing.Write(wizard2.mana);
							outgoing.Write(wizard2.manabar);
							client.SendMessage(outgoing, NetDeliveryMethod.ReliableUnordered);
						}
						else
						{
							spellIsRecharging();
						}
					}
					else
					{
						notEnoughMana();
					}
				
				}
				
			}
			
		}
		
		/// <summary>
		/// Right click casts lightning. It follows the fireball's flow but costs 5 mana, recharges
		/// for 5 s and flies at lightningSpeed, with the same message layout under NEW_LIGHTNING.
		/// </summary>
		private void shoot_lightning()
		{
			if(InputManager.Mouse.ButtonPushed(Mouse.MouseButtons.RightButton) && gameEnded == false)
			{
				if(isHost == true)
				{
					if(wizard1.mana >= 5)
					{
						if(TimeManager.CurrentTime >= lightningRecharge)
						{
							AudioManager.PlaySound("lightning");
							lightningRecharge = TimeManager.CurrentTime + lightningRechargeTime;
							Lightning lightning = new Lightning(FlatRedBallServices.GlobalContentManager);
							lightning.owner = wizard1;
							lightning.X = wizard1.X;
							lightning.Y = wizard1.Y;
							wizard1.mana = wizard1.mana - 5;
							wizard1.manabar = wizard1.manabar - 5;
							lightnings.Add(lightning);
										
							Vector3 lightningPosition = lightning.Position;
							Vector3 cursorPosition = new Vector3(cursor.X, cursor.Y, 0.0f);
										
							Vector3 lightningDirection = cursorPosition - lightningPosition;
							lightningDirection.Normalize();
							lightningDirection = lightningDirection * lightningSpeed;
										
							lightning.Velocity = lightningDirection;
										
							NetConnection recipient = server.Connections[0];
							NetOutgoingMessage outgoing = server.CreateMessage();
							outgoing.Write((byte)MessageTypes.NEW_LIGHTNING);
							outgoing.Write(lightning.X);
							outgoing.Write(lightning.Y);
							outgoing.Write(lightningDirection.X);
							outgoing.Write(lightningDirection.Y);
							outgoing.Write(wizard1.mana);
							outgoing.Write(wizard1.manabar);
							server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableUnordered);
						}
						else
						{
							spellIsRecharging();
						}
					}
					else
					{
						notEnoughMana();
					}
				}
				else
				{
					if(wizard2.mana >= 5)
					{
						if(TimeManager.CurrentTime >= lightningRecharge)
						{
							AudioManager.PlaySound("lightning");
							lightningRecharge = TimeManager.CurrentTime + lightningRechargeTime;
							Lightning lightning = new Lightning(FlatRedBallServices.GlobalContentManager);
							lightning.owner = wizard2;
							lightning.X = wizard2.X;
							lightning.Y = wizard2.Y;
							wizard2.mana = wizard2.mana - 5;
							wizard2.manabar = wizard2.manabar - 5;
							lightnings.Add(lightning);
										
							Vector3 lightningPosition = lightning.Position;
							Vector3 cursorPosition = new Vector3(cursor.X, cursor.Y, 0.0f);
										
							Vector3 lightningDirection = cursorPosition - lightningPosition;
							lightningDirection.Normalize();
							lightningDirection = lightningDirection * lightningSpeed;
										
							lightning.Velocity = lightningDirection;
										
							NetOutgoingMessage outgoing = client.CreateMessage();
							outgoing.Write((byte)MessageTypes.NEW_LIGHTNING);
							outgoing.Write(lightning.X);
							outgoing.Write(lightning.Y);
							outgoing.Write(lightningDirection.X);
							outgoing.Write(lightningDirection.Y);
							outgoing.Write(wizard2.mana);
							outgoing.Write(wizard2.manabar);
							client.SendMessage(outgoing, NetDeliveryMethod.ReliableUnordered);
						}
						else
						{
							spellIsRecharging();
						}
					}
					else
					{
						notEnoughMana();
					}
				}
			}
			
		}
		
		/// <summary>
		/// Middle click launches an attractor for 5 mana with a 10 s cooldown. It travels toward
		/// the cursor at fireballSpeed and is scheduled to stop where the cursor was, then expires
		/// attractorDuration after the cast.
		/// </summary>
		private void shoot_attractor()
		{
			if(InputManager.Mouse.ButtonPushed(Mouse.MouseButtons.MiddleButton) && gameEnded == false)
			{
				if(isHost == true)
				{
					if(wizard1.mana >= 5)
					{
						if(TimeManager.CurrentTime >= attractorRecharge)
						{
							AudioManager.PlaySound("blurp");
							attractorRecharge = TimeManager.CurrentTime + attractorRechargeTime;
							Attractor attractor = new Attractor(FlatRedBallServices.GlobalContentManager);
							// Tracked so attractor_stop can halt this attractor when its stop time
							// arrives.
							currentAttractor = attractor;
							attractor.X = wizard1.X;
							attractor.Y = wizard1.Y;
							wizard1.mana = wizard1.mana - 5;
							wizard1.manabar = wizard1.manabar - 5;
							attractors.Add(attractor);
										
							Vector3 attractorPosition = attractor.Position;
							Vector3 cursorPosition = new Vector3(cursor.X, cursor.Y, 0.0f);
										
							Vector3 attractorDirection = cursorPosition - attractorPosition;
							// Travel time to the cursor is distance divided by speed. Example: a
							// cursor 10 units away with fireballSpeed 20 gives a stop 0.5 s after
							// the cast.
							double distanceBetweenCursorAndPlayer = attractorDirection.Length();
										
							attractorDirection.Normalize();
							attractorDirection = attractorDirection * fireballSpeed;
										
							attractor.Velocity = attractorDirection;
						
							timeForAttractorStop = (TimeManager.CurrentTime + (distanceBetweenCursorAndPlayer / fireballSpeed));
							timeForAttractorExpiration = TimeManager.CurrentTime + attractorDuration;
						
							NetConnection recipient = server.Connections[0];
							NetOutgoingMessage outgoing = server.CreateMessage();
							outgoing.Write((byte)MessageTypes.NEW_ATTRACTOR);
							outgoing.Write(attractor.X);
							outgoing.Write(attractor.Y);
							outgoing.Write(attractorDirection.X);
							outgoing.Write(attractorDirection.Y);
							// Sends the travel time as a double rather than an absolute stop time,
							// and the receiver adds its own CurrentTime. The peer reads it with
							// ReadDouble, between the velocity and the mana fields.
							outgoing.Write(distanceBetweenCursorAndPlayer / fireballSpeed);
							outgoing.Write(wizard1.mana);
							outgoing.Write(wizard1.manabar);
							server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableUnordered);
						}
						else
						{
							spellIsRecharging();
						}
					}
					else
					{
						notEnoughMana();
					}
				}
				else
				{
					if(wizard2.mana >= 5)
					{
						if(TimeManager.CurrentTime >= attractorRecharge)
						{
							AudioManager.PlaySound("blurp");
							attractorRecharge = TimeManager.CurrentTime + attractorRechargeTime;
							Attractor attractor = new Attractor(FlatRedBallServices.GlobalContentManager);
							currentAttractor = attractor;
							attractor.X = wizard2.X;
							attractor.Y = wizard2.Y;
							wizard2.mana = wizard2.mana - 5;
							wizard2.manabar = wizard2.manabar - 5;
							attractors.Add(attractor);
										
							Vector3 attractorPosition = attractor.Position;
							Vector3 cursorPosition = new Vector3(cursor.X, cursor.Y, 0.0f);
										
							Vector3 attractorDirection = cursorPosition - attractorPosition;
							double distanceBetweenCursorAndPlayer = attractorDirection.Length();
										
							attractorDirection.Normalize();
							attractorDirection = attractorDirection * fireballSpeed;
										
							attractor.Velocity = attractorDirection;
						
							timeForAttractorStop = (TimeManager.CurrentTime + (distanceBetweenCursorAndPlayer / fireballSpeed));
							timeForAttractorExpiration = TimeManager.CurrentTime + attractorDuration;
						
							NetOutgoingMessage outgoing = client.CreateMessage();
							outgoing.Write((byte)MessageTypes.NEW_ATTRACTOR);
							outgoing.Write(attractor.X);
							outgoing.Write(attractor.Y);
							outgoing.Write(attractorDirection.X);
							outgoing.Write(attractorDirection.Y);
							outgoing.Write(distanceBetweenCursorAndPlayer / fireballSpeed);
							outgoing.Write(wizard2.mana);
							outgoing.Write(wizard2.manabar);
							client.SendMessage(outgoing, NetDeliveryMethod.ReliableUnordered);
						}
						else
						{
							spellIsRecharging();
						}
					}
					else
					{
						notEnoughMana();
					}
				}
			}
			
			// This machine's own attractors (no owner) share the deadline of its latest cast; the
			// peer's share the deadline of the latest one received. Once it is reached, those are
			// destroyed.
			for(int i = attractors.Count -1; i> -1; i--)
			{
				Attractor attractor = attractors[i];
				if(TimeManager.CurrentTime >= (attractor.owner == null ? timeForAttractorExpiration : timeForEnemyAttractorExpiration))
				{
					attractor.Destroy();
				}
			}
		}
		
		/// <summary>
		/// Q summons an imp for 6 mana, limited by impRecharge. The message carries only the imp's
		/// position and the caster's mana and manabar.
		/// </summary>
		private void summon_imp()
		{
			if(InputManager.Keyboard.KeyPushed(Keys.Q))
			{
				if(isHost == true)
				{
					if(wizard1.mana >= 6)
					{
						if(TimeManager.CurrentTime >= impRecharge)
						{
							impRecharge = TimeManager.CurrentTime + impRechargeTime;
							Imp imp = new Imp(FlatRedBallServices.GlobalContentManager);
							// The imp appears at the cursor itself, not at the caster.
							imp.X = cursor.X;
							imp.Y = cursor.Y;
							imp.owner = wizard1;
							wizard1.mana = wizard1.mana - 6;
							wizard1.manabar = wizard1.manabar - 6;
							imps.Add(imp);
										
							NetConnection recipient = server.Connections[0];
							NetOutgoingMessage outgoing = server.CreateMessage();
							outgoing.Write((byte)MessageTypes.NEW_IMP);
							outgoing.Write(imp.X);
							outgoing.Write(imp.Y);
							outgoing.Write(wizard1.mana);
							outgoing.Write(wizard1.manabar);
							server.SendMessage(outgoing, recipient, NetDeliveryMethod.ReliableUnordered);
						}
						else
						{
							spellIsRecharging();
						}
					}
					else
					{
						notEnoughMana();
					}
				}
				else
				{
					if(wizard2.mana >= 6)
					{
						if(TimeManager.CurrentTime >= impRecharge)
						{
							impRecharge = TimeManager.CurrentTime + impRechargeTime;
							Imp imp = new Imp(FlatRedBallServices.GlobalContentManager);
							imp.X = cursor.X;
							imp.Y = cursor.Y;
							imp.owner = wizard2;
							wizard2.mana = wizard2.mana - 6;
							wizard2.manabar = wizard2.manabar - 6;
							imps.Add(imp);
										
							NetOutgoingMessage outgoing = client.CreateMessage();
							outgoing.Write((byte)MessageTypes.NEW_IMP);
							outgoing.Write(imp.X);
							outgoing.Write(imp.Y);
							outgoing.Write(wizard2.mana);
							outgoing.Write(wizard2.manabar);
							client.SendMessage(outgoing, NetDeliveryMethod.ReliableUnordered);
						}
						else
						{
							spellIsRecharging();
						}
					}
					else
					{
						notEnoughMana();
					}
				}
			}
		}
		
		/// <summary>
		/// Imps patrol vertically at 5 units/s between y -15 and 15. An imp with YVelocity 0 starts
		/// upward, one at or below -15 turns up, and one at or above 15 turns down. Each machine
		/// moves the imps itself, with no messages.
		/// </summary>
		private void imp_movement()
		{
			for(int i = imps.Count -1; i> -1; i--)
			{
				Imp imp = imps[i];
				
				if(imp.YVelocity == 0 || imp.Y <= -15)
				{
					imp.YVelocity = 5;
				}
				else if(imp.Y >= 15)
				{
					imp.YVelocity = -5;
				}
			}
		}
		
		//Error message when player tries to cast while not having enough mana
		private void notEnoughMana()
		{
			// Each refused cast pushes the hide time to 1 s from now, so repeated clicks keep the
			// message up.
			timeForManaTextExpiration = TimeManager.CurrentTime + 1;
			// Styling is applied only while the text differs from the warning, which is on the
			// first call. Later calls only make it visible again.
			if(notEnoughManaText.DisplayText != "You need more mana!")
			{
				notEnoughManaText.DisplayText = "You need more mana!";
				notEnoughManaText.Scale = 0.5f;
				notEnoughManaText.Spacing = 0.7f;
				notEnoughManaText.HorizontalAlignment = HorizontalAlignment.Center;
				notEnoughManaText.Y = 15;
				notEnoughManaText.Red = 1f;
				notEnoughManaText.Green = 0.25f;
				notEnoughManaText.Blue = 0.25f;
				notEnoughManaText.Visible = true;
			}
			else
			{
				if(notEnoughManaText.Visible == false)
				{
					notEnoughManaText.Visible = true;
				}
			}
		}
		
		/// <summary>
		/// Same pattern as notEnoughMana, for the cooldown warning. Both warnings are centred at y
		/// = 15.
		/// </summary>
		private void spellIsRecharging()
		{
			timeForSpellTextExpiration = TimeManager.CurrentTime + 1;
			if(spellIsRechargingText.DisplayText != "That spell is still recharging!")
			{
				spellIsRechargingText.DisplayText = "That spell is still recharging!";
				spellIsRechargingText.Scale = 0.5f;
				spellIsRechargingText.Spacing = 0.7f;
				spellIsRechargingText.HorizontalAlignment = HorizontalAlignment.Center;
				spellIsRechargingText.Y = 15;
				spellIsRechargingText.Red = 1f;
				spellIsRechargingText.Green = 0.25f;
				spellIsRechargingText.Blue = 0.25f;
				spellIsRechargingText.Visible = true;
			}
			else
			{
				if(spellIsRechargingText.Visible == false)
				{
					spellIsRechargingText.Visible = true;
				}
			}
		}
		
		//Make Text disappear 1 second after appearance
		private void TextDestroy_Update()
		{
			// Both deadlines start at 0, so both warnings are hidden from the first frame until a
			// refused cast.
			if(TimeManager.CurrentTime >= timeForManaTextExpiration)
			{
				notEnoughManaText.Visible = false;
			}
			if(TimeManager.CurrentTime >= timeForSpellTextExpiration)
			{
				spellIsRechargingText.Visible = false;
			}
		}
		
		//Stops attractor's movement and acceleration when it ends its path
		private void attractor_stop()
		{
			// The > 0 test skips this when nothing is pending. After stopping, the reference is
			// dropped and the deadline reset to 0, so each stop runs once.
			if(TimeManager.CurrentTime >= timeForAttractorStop && timeForAttractorStop > 0)
			{
				currentAttractor.Velocity = new Vector3(0, 0, 0);
				currentAttractor.Acceleration = new Vector3(0, 0, 0);
				currentAttractor = null;
				timeForAttractorStop = 0;
			}
			if(TimeManager.CurrentTime >= timeForEnemyAttractorStop && timeForEnemyAttractorStop > 0)
			{
				currentEnemyAttractor.Velocity = new Vector3(0, 0, 0);
				currentEnemyAttractor.Acceleration = new Vector3(0, 0, 0);
				currentEnemyAttractor = null;
				timeForEnemyAttractorStop = 0;
			}
		}
		
		/// <summary>
		/// Two-phase end of game, driven by health_update calling this every frame once a wizard is
		/// down. The first call sets gameEnded, destroys the loser, shows the winner in large text
		/// and sets timeToExecute five seconds ahead. Later calls wait for that time, then remove
		/// the screen's objects and load GameScreen again.
		/// </summary>
		private void GameOver(string wizardName)
		{
			if(gameEnded == false)
			{
				gameEnded = true;
				// wizardName names the winner, so "Wizard 1" destroys wizard2.
				if(wizardName == "Wizard 1")
				{
					wizard2.Destroy();
					gameOverText.DisplayText = "Wizard 1 wins!";
				}
				else
				{
					wizard1.Destroy();
					gameOverText.DisplayText = "Wizard 2 wins!";
				}
				gameOverText.Font = new BitmapFont("Content\\Kristen_32", "Content\\Kristen_32.fnt", FlatRedBallServices.GlobalContentManager);
				gameOverText.HorizontalAlignment = HorizontalAlignment.Center;
				gameOverText.ColorOperation = ColorOperation.Modulate;
				gameOverText.Scale = 1.5f;
				gameOverText.Spacing = 2;
				gameOverText.Red = 1f;
				gameOverText.Green = 0.25f;
				gameOverText.Blue = 0.25f;
			
				timeToExecute = TimeManager.CurrentTime + 5;
			}
			// This cannot pass on the first call, since timeToExecute was just set five seconds
			// ahead.
			if(TimeManager.CurrentTime >= timeToExecute)
			{
				wizard1.Destroy();
				wizard2.Destroy();
				
				TextManager.RemoveText(gameOverText);
				TextManager.RemoveText(notEnoughManaText);
				TextManager.RemoveText(spellIsRechargingText);
				TextManager.RemoveText(manaText);
				TextManager.RemoveText(manaText2);
				TextManager.RemoveText(wizard1.healthText);
				TextManager.RemoveText(wizard2.healthText);
				
				SpriteManager.RemoveSprite(cursor);
				SpriteManager.RemoveSprite(background);
				
				ShapeManager.Remove(manapol);
				ShapeManager.Remove(manapol2);
				ShapeManager.Remove(border1);
				ShapeManager.Remove(border2);
				ShapeManager.Remove(border3);
				ShapeManager.Remove(border4);
				
				for(int i = fireballs.Count -1; i> -1; i--)
				{
					Fireball fireball = fireballs[i];
					fireball.Destroy();
				}
				
				for(int i = lightnings.Count -1; i> -1; i--)
				{
					Lightning lightning = lightnings[i];
					lightning.Destroy();
				}
				
				for(int i = attractors.Count -1; i> -1; i--)
				{
					Attractor attractor = attractors[i];
					attractor.Destroy();
				}
				
				this.MoveToScreen(typeof(GameScreen).FullName);
			}
		}
		
		/// <summary>
		/// Host side of the protocol: reads every queued message this frame and applies each one to
		/// wizard2, the client's wizard. Messages that are not Data are skipped. Each case reads
		/// fields in exactly the order the client's send code wrote them, so a layout change on one
		/// side needs the same change here.
		/// </summary>
		public void server_routine()
		{
			NetIncomingMessage incoming;
            while ((incoming = server.ReadMessage()) != null)
            {
				//Check the type of the message
				if (incoming.MessageType == NetIncomingMessageType.Data)
				{	
					// The first byte of every Data message is a MessageTypes value, and the fields
					// that follow depend on it. A value with no case reads nothing more.
					MessageTypes message = (MessageTypes)incoming.ReadByte();
					switch(message)
					{
						case MessageTypes.MOVE_UP:
							wizard2.YVelocity = wizardSpeed;
							break;
							
						case MessageTypes.MOVE_DOWN:
							wizard2.YVelocity = -wizardSpeed;
							break;
						
						case MessageTypes.MOVE_LEFT:
							wizard2.XVelocity = -wizardSpeed;
							break;
							
						case MessageTypes.MOVE_RIGHT:
							wizard2.XVelocity = wizardSpeed;
							break;
						
						case MessageTypes.HORIZONTAL_STOP:
							wizard2.XVelocity = 0;
							break;
							
						case MessageTypes.VERTICAL_STOP:
							wizard2.YVelocity = 0;
							break;
							
						// The direction fields already include the sender's fireballSpeed, so they
						// are applied directly as the velocity.
						case MessageTypes.NEW_FIREBALL:
							float X = incoming.ReadFloat();
							float Y = incoming.ReadFloat();
							float directionX = incoming.ReadFloat();
							float directionY = incoming.ReadFloat();
							wizard2.mana = incoming.ReadFloat();
							wizard2.manabar = incoming.ReadFloat();
							Fireball server_fireball = new Fireball(FlatRedBallServices.GlobalContentManager);
							server_fireball.X = X;
							server_fireball.Y = Y;
							server_fireball.owner = wizard2;
							fireballs.Add(server_fireball);
							server_fireball.Velocity = new Vector3(directionX, directionY, 0.0f);
							break;
						
						case MessageTypes.NEW_LIGHTNING:
							float X_z = incoming.ReadFloat();
							float Y_z = incoming.ReadFloat();
							float directionX_z = incoming.ReadFloat();
							float directionY_z = incoming.ReadFloat();
							wizard2.mana = incoming.ReadFloat();
							wizard2.manabar = incoming.ReadFloat();
							Lightning server_lightning = new Lightning(FlatRedBallServices.GlobalContentManager);
							server_lightning.X = X_z;
							server_lightning.Y = Y_z;
							server_lightning.owner = wizard2;
							lightnings.Add(server_lightning);
							server_lightning.Velocity = new Vector3(directionX_z, directionY_z, 0.0f);
							break;
							
						case MessageTypes.NEW_IMP:
							Imp new_imp = new Imp(FlatRedBallServices.GlobalContentManager);
							new_imp.X = incoming.ReadFloat();
							new_imp.Y = incoming.ReadFloat();
							wizard2.mana = incoming.ReadFloat();
							wizard2.manabar = incoming.ReadFloat();
							new_imp.owner = wizard2;
							imps.Add(new_imp);
							break;
							
						// The client reports its own wizard's health after a hit. health_update
						// then eases the drawn bar toward it.
						case MessageTypes.HEALTH_UPDATE:
							float newHealth = incoming.ReadFloat();
							wizard2.health = newHealth;
							break;
						
						case MessageTypes.NEW_ATTRACTOR:
							float X_a = incoming.ReadFloat();
							float Y_a = incoming.ReadFloat();
							float velocityX = incoming.ReadFloat();
							float velocityY = incoming.ReadFloat();
							// Travel time in seconds, turned into a local stop deadline below. The
							// received attractor gets an owner, which routes its expiry to
							// timeForEnemyAttractorExpiration in shoot_attractor.
							double enemy_attractor_stop = incoming.ReadDouble();
							wizard2.mana = incoming.ReadFloat();
							wizard2.manabar = incoming.ReadFloat();
							Attractor enemy_attractor = new Attractor(FlatRedBallServices.GlobalContentManager);
							enemy_attractor.X = X_a;
							enemy_attractor.Y = Y_a;
							enemy_attractor.owner = wizard2;
							attractors.Add(enemy_attractor);
							enemy_attractor.Velocity = new Vector3(velocityX, velocityY, 0.0f);
							currentEnemyAttractor = enemy_attractor;
							timeForEnemyAttractorStop = TimeManager.CurrentTime + enemy_attractor_stop;
							timeForEnemyAttractorExpiration = TimeManager.CurrentTime + attractorDuration;
							break;
					}
				}
			}
		}
		
		/// <summary>
		/// Client mirror of server_routine, with the same message layouts applied to wizard1, the
		/// host's wizard.
		/// </summary>
		public void client_routine()
		{
			NetIncomingMessage incoming;
            while ((incoming = client.ReadMessage()) != null)
            {
				//Check the type of the message
				if (incoming.MessageType == NetIncomingMessageType.Data)
				{	
					MessageTypes message = (MessageTypes)incoming.ReadByte();
					switch(message)
					{
						
						case MessageTypes.MOVE_UP:
							wizard1.YVelocity = wizardSpeed;
							break;
							
						case MessageTypes.MOVE_DOWN:
							wizard1.YVelocity = -wizardSpeed;
							break;
						
						case MessageTypes.MOVE_LEFT:
							wizard1.XVelocity = -wizardSpeed;
							break;
							
						case MessageTypes.MOVE_RIGHT:
							wizard1.XVelocity = wizardSpeed;
							break;
						
						case MessageTypes.HORIZONTAL_STOP:
							wizard1.XVelocity = 0;
							break;
							
						case MessageTypes.VERTICAL_STOP:
							wizard1.YVelocity = 0;
							break;
							
						case MessageTypes.NEW_FIREBALL:
							float X = incoming.ReadFloat();
							float Y = incoming.ReadFloat();
							float directionX = incoming.ReadFloat();
							float directionY = incoming.ReadFloat();
							wizard1.mana = incoming.ReadFloat();
							wizard1.manabar = incoming.ReadFloat();
							Fireball client_fireball = new Fireball(FlatRedBallServices.GlobalContentManager);
							client_fireball.X = X;
							client_fireball.Y = Y;
							client_fireball.owner = wizard1;
							fireballs.Add(client_fireball);
							client_fireball.Velocity = new Vector3(directionX, directionY, 0.0f);
							break;
						
						case MessageTypes.NEW_LIGHTNING:
							float X_z = incoming.ReadFloat();
							float Y_z = incoming.ReadFloat();
							float directionX_z = incoming.ReadFloat();
							float directionY_z = incoming.ReadFloat();
							wizard1.mana = incoming.ReadFloat();
							wizard1.manabar = incoming.ReadFloat();
							Lightning client_lightning = new Lightning(FlatRedBallServices.GlobalContentManager);
							client_lightning.X = X_z;
							client_lightning.Y = Y_z;
							client_lightning.owner = wizard1;
							lightnings.Add(client_lightning);
							client_lightning.Velocity = new Vector3(directionX_z, directionY_z, 0.0f);
							break;
							
						case MessageTypes.NEW_IMP:
							Imp new_imp = new Imp(FlatRedBallServices.GlobalContentManager);
							new_imp.X = incoming.ReadFloat();
							new_imp.Y = incoming.ReadFloat();
							wizard1.mana = incoming.ReadFloat();
							wizard1.manabar = incoming.ReadFloat();
							new_imp.owner = wizard1;
							imps.Add(new_imp);
							break;
							
						case MessageTypes.HEALTH_UPDATE:
							float newHealth = incoming.ReadFloat();
							wizard1.health = newHealth;
							break;
						
						case MessageTypes.NEW_ATTRACTOR:
							float X_a = incoming.ReadFloat();
							float Y_a = incoming.ReadFloat();
							float velocityX = incoming.ReadFloat();
							float velocityY = incoming.ReadFloat();
							double enemy_attractor_stop = incoming.ReadDouble();
							wizard1.mana = incoming.ReadFloat();
							wizard1.manabar = incoming.ReadFloat();
							Attractor enemy_attractor = new Attractor(FlatRedBallServices.GlobalContentManager);
							enemy_attractor.X = X_a;
							enemy_attractor.Y = Y_a;
							enemy_attractor.owner = wizard1;
							attractors.Add(enemy_attractor);
							enemy_attractor.Velocity = new Vector3(velocityX, velocityY, 0.0f);
							currentEnemyAttractor = enemy_attractor;
							timeForEnemyAttractorStop = TimeManager.CurrentTime + enemy_attractor_stop;
							timeForEnemyAttractorExpiration = TimeManager.CurrentTime + attractorDuration;
							break;
					}
				}
			}
		}
    }
}
