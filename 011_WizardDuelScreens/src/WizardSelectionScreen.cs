/*
 * Lets each networked side choose a wizard index and swap choices with its peer before the duel.
 * Initialize builds a title text and a preview sprite, and Show redraws both whenever the choice
 * or the picked flag changes. Each frame, Activity handles keys until Enter locks the choice, then
 * sends it through the server or the client, depending on the role read from NetworkScreen. It
 * also drains incoming messages for the peer's choice. Once both are known, it stores them by role
 * in GameSettings2 and moves to GameScreen.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using Lidgren.Network;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Wizard_Duel.Screens
{
    /// <summary>
    /// Each side picks one of the eleven wizards GameScreen knows (0 to 10) with Left/Right or A/D and
    /// Enter, and tells the peer. The host's pick is player 1's, the client's player 2's. Once a side
    /// holds both picks it starts the duel. A pick is sent again every second while the peer's is
    /// missing, because the peer may still have been in the lobby when the first one arrived.
    /// </summary>
    public class WizardSelectionScreen : Screen
    {
        /// <summary>
        /// The choice is an index into this array, and that index is what gets sent.
        /// </summary>
        static readonly string[] wizardTextures = { "Wizard2.png", "Hovering Wizard.png", "Green Wizard.png",
            "Hooded Wizard.png", "KH Wizard.png", "Maple Wizard.png", "Caped Wizard.png", "Old Wizard.png",
            "Tall Wizard.png", "wizard.png", "Wizard2.png" };

        /// <summary>
        /// Read once when the screen is constructed, so NetworkScreen.isHost must already be set by
        /// then.
        /// </summary>
        bool isHost = NetworkScreen.isHost;
        int choice;
        bool picked;
        bool sent;
        /// <summary>
        /// -1 means the peer's choice has not arrived yet; any received byte is 0 to 255.
        /// </summary>
        int peerChoice = -1;
        /// <summary>
        /// Starts at 0, so the first send happens on the same frame Enter is pressed.
        /// </summary>
        double timeToResend;

        Text title;
        Sprite preview;

        public WizardSelectionScreen()
            : base("WizardSelectionScreen")
        {
        }

        public override void Initialize(bool addToManagers)
        {
            title = TextManager.AddText(string.Empty);
            title.Scale = 0.7f;
            title.Spacing = 0.7f;
            title.Y = 10;
            title.HorizontalAlignment = HorizontalAlignment.Center;
            mTexts.Add(title);

            // Show needs both the title and the preview to exist, so it is called only after they
            // are created.
            preview = SpriteManager.AddSprite(wizardTextures[choice]);
            preview.PixelSize = 0.03f;
            mSprites.Add(preview);
            Show();
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            FlatRedBall.Input.Keyboard keyboard = InputManager.Keyboard;
            if (!picked)
            {
                if (keyboard.KeyPushed(Keys.Left) || keyboard.KeyPushed(Keys.A))
                {
                    // Adding Length keeps the left operand non-negative, because C#'s % keeps the
                    // sign; from 0 this gives (0 + 11 - 1) % 11 = 10.
                    choice = (choice + wizardTextures.Length - 1) % wizardTextures.Length;
                    Show();
                }
                else if (keyboard.KeyPushed(Keys.Right) || keyboard.KeyPushed(Keys.D))
                {
                    choice = (choice + 1) % wizardTextures.Length;
                    Show();
                }
                else if (keyboard.KeyPushed(Keys.Enter))
                {
                    picked = true;
                    Show();
                }
            }

            // Once the choice is locked, it is sent at most once a second, and only until the
            // peer's choice is known; the !sent clause forces the very first send.
            if (picked && (!sent || peerChoice < 0) && TimeManager.CurrentTime >= timeToResend)
            {
                sent = true;
                timeToResend = TimeManager.CurrentTime + 1;
                // The layout is one type byte, then the choice byte, which the peer reads back in
                // that order.
                NetOutgoingMessage outgoing = CreateMessage();
                outgoing.Write((byte)MessageTypes2.WIZARD_SELECTED);
                outgoing.Write((byte)choice);
                if (isHost)
                    NetworkScreen.server.SendMessage(outgoing, NetworkScreen.server.Connections[0], NetDeliveryMethod.ReliableUnordered);
                else
                    NetworkScreen.client.SendMessage(outgoing, NetDeliveryMethod.ReliableUnordered);
            }

            // Reading stops once both picks are in: what follows belongs to the duel.
            NetIncomingMessage incoming;
            while (!(picked && peerChoice >= 0) && (incoming = ReadMessage()) != null)
            {
                // Non-data messages and data of other types are consumed and dropped; the
                // short-circuit && skips ReadByte for non-data messages.
                if (incoming.MessageType == NetIncomingMessageType.Data &&
                    (MessageTypes2)incoming.ReadByte() == MessageTypes2.WIZARD_SELECTED)
                {
                    peerChoice = incoming.ReadByte();
                }
            }

            if (picked && peerChoice >= 0)
            {
                GameSettings2.player1wizard = isHost ? choice : peerChoice;
                GameSettings2.player2wizard = isHost ? peerChoice : choice;
                MoveToScreen(typeof(GameScreen).FullName);
            }
        }

        NetOutgoingMessage CreateMessage() => isHost ? NetworkScreen.server.CreateMessage() : NetworkScreen.client.CreateMessage();

        NetIncomingMessage ReadMessage() => isHost ? NetworkScreen.server.ReadMessage() : NetworkScreen.client.ReadMessage();

        void Show()
        {
            preview.Texture = FlatRedBallServices.Load<Texture2D>(wizardTextures[choice]);
            title.DisplayText = picked ? "Wizard " + choice + " - waiting for the other wizard..."
                : "Choose your wizard: < " + choice + " > (Enter)";
        }
    }
}
