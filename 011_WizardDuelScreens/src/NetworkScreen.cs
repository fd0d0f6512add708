#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
using Color = Microsoft.Xna.Framework.Color;
#elif FRB_MDX
using Axiom.Math;
using Keys = Microsoft.DirectX.DirectInput.Key;
using Texture2D = Microsoft.DirectX.Direct3D.Texture;
#endif
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Screens;
using Wizard_Duel.Entities;

using System;
using System.Collections.Generic;

using TomShane.Neoforce.Controls;
using EventArgs = TomShane.Neoforce.Controls.EventArgs;
using EventHandler = TomShane.Neoforce.Controls.EventHandler;
using Keyboard = FlatRedBall.Input.Keyboard;
using InputManager = FlatRedBall.Input.InputManager;
using Mouse = FlatRedBall.Input.Mouse;
using Button = TomShane.Neoforce.Controls.Button;
using TextBox = TomShane.Neoforce.Controls.TextBox;
using Lidgren.Network;
namespace Wizard_Duel.Screens
{
	public class NetworkScreen : Screen
	{
        public static NetPeerConfiguration config { get; set; }
        public static NetServer server { get; set; }
        public static NetClient client { get; set; }
        public static bool isHost { get; set; }
        public static bool isClient { get; set; }
        
        private int count;
        int top = 5;
        
        private Manager manager;
        private Sprite background;
        private Sprite cursor;

        //Server and Client Stuff
        TextBox manaRegenTxt;
        TextBox ipTxt;
        TextBox attractorTxt;
        TextBox attractorDurationTxt;
        TextBox fireballSpeedTxt;
        TextBox fireballDamageTxt;
        TextBox wizardSpeedTxt;
        TextBox lightningDamageTxt;
        TextBox lightningSpeedTxt;
        TextBox startingHealthTxt;
        TextBox startingManaTxt;

        Label label;
        Window window;
        Button button;
        Button button2;
        AxisAlignedRectangle rectangle;
        AxisAlignedRectangle rectangle2;
        AxisAlignedRectangle cursorrec;


		public NetworkScreen()
			: base("NetworkScreen")
		{
		}

		public override void Initialize(bool addToManagers)
		{
            background = SpriteManager.AddSprite("Menu.jpg");
            background.PixelSize = .0173f;

            rectangle = ShapeManager.AddAxisAlignedRectangle();
            rectangle.ScaleX = 5;
            rectangle.ScaleY = 2;
            rectangle.Y = 5;
            rectangle.Visible = false;

            rectangle2 = ShapeManager.AddAxisAlignedRectangle();
            rectangle2.ScaleX = 5;
            rectangle2.ScaleY = 2;
            rectangle2.Y = -3;
            rectangle2.Visible = false;

            cursor = SpriteManager.AddSprite("cursor.png");
            cursor.PixelSize = .015f;
            cursorrec = ShapeManager.AddAxisAlignedRectangle();
            cursorrec.SetScale(cursor);
            cursorrec.AttachTo(cursor, false);
            cursor.X = InputManager.Mouse.WorldXAt(0);
            cursor.Y = InputManager.Mouse.WorldYAt(0);
            cursorrec.Visible = false;

            if (addToManagers)
            {
                AddToManagers();
            }
		}

		public override void AddToManagers()
		{
		}

        public override void Activity(bool firstTimeCalled)
        {
            cursor.X = InputManager.Mouse.WorldXAt(0) + 2.1f;
            cursor.Y = InputManager.Mouse.WorldYAt(0) + 1.2f;
            manager = Game1.Manager;


            if (count != 1)
            if (InputManager.Mouse.ButtonPushed(Mouse.MouseButtons.LeftButton))
                if (rectangle.CollideAgainst(cursorrec))
                {
                    FlatRedBallServices.Game.IsMouseVisible = true;
                    count++;

                    //Create Form
                    window = new Window(manager);
                    window.Init();
                    window.Text = "Network Menu";
                    window.Top = 150;
                    window.Left = 250;
                    window.Width = 350;
                    window.Height = 350;
                    manager.Add(window);

                    //Create Buttons
                    button = new Button(manager);
                    button.Init();
                    button.Text = "Host";
                    button.Width = 72;
                    button.Height = 24;
                    button.Left = window.ClientWidth / 2 - button.Width / 2 - 40;
                    button.Top = window.ClientHeight - button.Height - 8;
                    button.Anchor = Anchors.Bottom;
                    button.Parent = window;
                    button.Click += new EventHandler(host_Click);

                    
                }

            if (count != 1)
            if (InputManager.Mouse.ButtonPushed(Mouse.MouseButtons.LeftButton))
                if (rectangle2.CollideAgainst(cursorrec))
                {
                    FlatRedBallServices.Game.IsMouseVisible = true;
                    count++;

                    //Create Form
                    window = new Window(manager);
                    window.Init();
                    window.Text = "Network Menu";
                    window.Top = 150;
                    window.Left = 250;
                    window.Width = 350;
                    window.Height = 350;
                    manager.Add(window);

                    //Create Buttons
                    button2 = new Button(manager);
                    button2.Init();
                    button2.Text = "Join";
                    button2.Width = 72;
                    button2.Height = 24;
                    button2.Left = window.ClientWidth / 2 - button2.Width / 2 + 40;
                    button2.Top = window.ClientHeight - button2.Height - 8;
                    button2.Anchor = Anchors.Bottom;
                    button2.Parent = window;
                    button2.Click += new EventHandler(join_Click);

                    //Create IP Text field
                    ipTxt = new TextBox(manager);
                    ipTxt.Init();
                    ipTxt.Parent = window;
                    ipTxt.Left = 5;
                    ipTxt.Top = 250;
                    ipTxt.Width = window.ClientWidth;
                    ipTxt.Height = 20;
                    ipTxt.Anchor = Anchors.All;
                    ipTxt.Text = "localhost";


                    wizardSpeedTxt = new TextBox(manager);
                    textFieldCreate(wizardSpeedTxt, "8");

                    label = new Label(manager);
                    LabelCreate("Wizard Speed");

                    attractorTxt = new TextBox(manager);
                    textFieldCreate(attractorTxt, "95");

                    label = new Label(manager);
                    LabelCreate("Attractor Power");

                    attractorDurationTxt = new TextBox(manager);
                    textFieldCreate(attractorDurationTxt, "20");

                    label = new Label(manager);
                    LabelCreate("Attractor Duration");

                    fireballSpeedTxt = new TextBox(manager);
                    textFieldCreate(fireballSpeedTxt, "15");

                    label = new Label(manager);
                    LabelCreate("Fireball Speed");

                    fireballDamageTxt = new TextBox(manager);
                    textFieldCreate(fireballDamageTxt, "1");

                    label = new Label(manager);
                    LabelCreate("Fireball Damage");

                    


                    lightningDamageTxt = new TextBox(manager);
                    textFieldCreate(lightningDamageTxt, "3");

                    label = new Label(manager);
                    LabelCreate("Lightning Damage");



                    lightningSpeedTxt = new TextBox(manager);
                    textFieldCreate(lightningSpeedTxt, "20");

                    label = new Label(manager);
                    LabelCreate("Lightning Speed");



                    startingHealthTxt = new TextBox(manager);
                    textFieldCreate(startingHealthTxt, "10");

                    label = new Label(manager);
                    LabelCreate("Starting Health");

                    startingManaTxt = new TextBox(manager);
                    textFieldCreate(startingManaTxt, "10");

                    label = new Label(manager);
                    LabelCreate("Starting Mana");
                    
                    manaRegenTxt = new TextBox(manager);
                    textFieldCreate(manaRegenTxt, "1");

                    label = new Label(manager);
                    LabelCreate("Mana Per Second");
                }
            base.Activity(firstTimeCalled);

            #region Server and Client Refactor
            if (isHost)
            {
                server_routine();
            }
            else if (isClient)
            {
                client_routine();
            }
            #endregion

        }

        public void textFieldCreate(TextBox textname, string text)
        {
            textname.Init();
            textname.Parent = window;
            textname.Left = 5;
            textname.Top = top;
            textname.Width = 50;
            textname.Height = 20;
            textname.Anchor = Anchors.All;
            textname.Text = text;
        }

        public void LabelCreate(string text)
        {
            label.Init();
            label.Parent = window;
            label.Left = 70;
            label.Top = top;
            label.Height = 16;
            label.Width = 100;
            label.Text = text;
            top += 20;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public void host_Click(object source, EventArgs e)
        {
            //Remove the button to prevent repeated clicks
            window.Remove(button);

            //Configure and start Lidgren
            config = new NetPeerConfiguration("WizardNetConfig");
            config.Port = 14242;

            //Increase max connect
            config.MaximumConnections = 100;

            server = new NetServer(config);
            server.Start();

            //Set Host Flag
            isHost = true;
            window.Text = "Waiting for connection...";
        }

        public void join_Click(object source, EventArgs e)
        {
            //Keep the form until every setting is a number
            float value;
            foreach (TextBox box in new TextBox[] { wizardSpeedTxt, attractorTxt, attractorDurationTxt, fireballDamageTxt, fireballSpeedTxt, lightningDamageTxt, lightningSpeedTxt, startingHealthTxt, startingManaTxt, manaRegenTxt })
                if (!float.TryParse(box.Text, out value))
                {
                    window.Text = "Settings must be numbers";
                    return;
                }

            //Remove the button to prevent repeated clicks
            window.Remove(button2);
            window.Remove(ipTxt);
            window.Text = "Attempting to connect...";

            //Retrieve the data submitted from the form
            float attPower = float.Parse(attractorTxt.Text);



            //Configure and start Lidgren
            NetPeerConfiguration config = new NetPeerConfiguration("WizardNetConfig");
            client = new NetClient(config);
            client.Start();
            NetOutgoingMessage hail = client.CreateMessage();

            string ip = ipTxt.Text;

            client.Connect(ip, 14242);

            isHost = false;
            isClient = true;
        }

        public void server_routine()
        {
            NetIncomingMessage inc;
            //this will run until there are no more incoming messages
            while ((inc = server.ReadMessage()) != null)
            {
                switch (inc.MessageType)
                {
                    case NetIncomingMessageType.VerboseDebugMessage:
                    case NetIncomingMessageType.DebugMessage:
                    case NetIncomingMessageType.WarningMessage:
                    case NetIncomingMessageType.ErrorMessage:
                        string text = inc.ReadString();
                        break;
                    case NetIncomingMessageType.StatusChanged:
                        NetConnectionStatus status = (NetConnectionStatus)inc.ReadByte();
                        if (status == NetConnectionStatus.Connected)
                        {
                        }
                        break;
                    case NetIncomingMessageType.Data:
                        MessageTypes2 meessagetype2 = (MessageTypes2)inc.ReadByte();
                        
                        //React to the message
                        if (meessagetype2 == MessageTypes2.CHANGE_SETTINGS)
                        {
                            window.Visible = false;
                            SpriteManager.RemoveSprite(cursor);
                            ShapeManager.Remove(cursorrec);
                            ShapeManager.Remove(rectangle);
                            ShapeManager.Remove(rectangle2);
                            SpriteManager.RemoveSprite(background);
                            //------------Changed Game Settings--------
                            GameSettings.wizardSpeed = inc.ReadFloat();
                            GameSettings.attractorPower = inc.ReadFloat();
                            GameSettings.attractorDuration = inc.ReadFloat();
                            GameSettings.fireballDamage = inc.ReadFloat();
                            GameSettings.fireballSpeed = inc.ReadFloat();
                            GameSettings.lightningDamage = inc.ReadFloat();
                            GameSettings.lightningSpeed = inc.ReadFloat();
                            GameSettings.startingHealth = inc.ReadFloat();
                            GameSettings.startingMana = inc.ReadFloat();
                            GameSettings.manaRegen = inc.ReadFloat();

                            NetConnection p2 = server.Connections[0];

                            NetOutgoingMessage msg = server.CreateMessage();
                            msg.Write((byte)2);

                            server.SendMessage(msg, p2, NetDeliveryMethod.ReliableUnordered);
                            MoveToScreen(typeof(WizardSelectionScreen).FullName);
                        }
                        break;
                }
            }

        }

        public void client_routine()
        {
            NetIncomingMessage inc;
            while ((inc = client.ReadMessage()) != null)
            {
                switch (inc.MessageType)
                {
                    case NetIncomingMessageType.StatusChanged:
                        NetConnectionStatus status = (NetConnectionStatus)inc.ReadByte();
                        if (status == NetConnectionStatus.Connected)
                        {
                            NetOutgoingMessage outMessage = client.CreateMessage();
                            outMessage.Write((byte)MessageTypes2.CHANGE_SETTINGS);
                            outMessage.Write(float.Parse(wizardSpeedTxt.Text));
                            outMessage.Write(float.Parse(attractorTxt.Text));
                            outMessage.Write(float.Parse(attractorDurationTxt.Text));
                            outMessage.Write(float.Parse(fireballDamageTxt.Text));
                            outMessage.Write(float.Parse(fireballSpeedTxt.Text));
                            outMessage.Write(float.Parse(lightningDamageTxt.Text));
                            outMessage.Write(float.Parse(lightningSpeedTxt.Text));
                            outMessage.Write(float.Parse(startingHealthTxt.Text));
                            outMessage.Write(float.Parse(startingManaTxt.Text));
                            outMessage.Write(float.Parse(manaRegenTxt.Text));


                            GameSettings.attractorPower = float.Parse(attractorTxt.Text);
                            GameSettings.attractorDuration = float.Parse(attractorDurationTxt.Text);
                            GameSettings.fireballDamage = float.Parse(fireballDamageTxt.Text);
                            GameSettings.fireballSpeed = float.Parse(fireballSpeedTxt.Text);
                            GameSettings.wizardSpeed = float.Parse(wizardSpeedTxt.Text);
                            GameSettings.lightningDamage = float.Parse(lightningDamageTxt.Text);
                            GameSettings.lightningSpeed = float.Parse(lightningSpeedTxt.Text);
                            GameSettings.startingHealth = float.Parse(startingHealthTxt.Text);
                            GameSettings.startingMana = float.Parse(startingManaTxt.Text);
                            GameSettings.manaRegen = float.Parse(manaRegenTxt.Text);


                                
                            client.SendMessage(outMessage, NetDeliveryMethod.ReliableUnordered);
                        }
                        break;
                    case NetIncomingMessageType.Data:
                        MessageTypes2 messagetype2 = (MessageTypes2)inc.ReadByte();

                        //React to the message
                        if (messagetype2 == MessageTypes2.BEGIN_GAME)
                        {
                            window.Visible = false;
                            SpriteManager.RemoveSprite(cursor);
                            ShapeManager.Remove(cursorrec);
                            ShapeManager.Remove(rectangle);
                            ShapeManager.Remove(rectangle2);
                            SpriteManager.RemoveSprite(background);
                            MoveToScreen(typeof(WizardSelectionScreen).FullName);
                        }
                        break;
                }
            }
        }

        


	}
}
