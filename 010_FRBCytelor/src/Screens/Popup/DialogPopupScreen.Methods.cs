/*
 * Shows a dialog popup over the current screen, stepping through a list of strings. The
 * constructor takes the list from the current screen, and Initialize builds the text box
 * background, a button prompt sprite, and then the first line of text. Each frame, a fresh push of
 * A on the first gamepad moves index forward. After the last string, or at once if the list is
 * empty, the popup destroys itself and unpauses the engine through InstructionManager.
 * ConvertSymbol swaps placeholders for key or button letters and sets lines, which UpdateDialog
 * reads to place the text vertically.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FRBCytelor.DataTypes;
using FRBCytelor.Sprites;

namespace FRBCytelor.Screens.Popup
{
    public class DialogPopupScreen : Screen
    {
        List<string> dialogs;
        Text currentDialog;
        Sprite buttonA;
        int index;
        int lines;

        public DialogPopupScreen() : base("DialogPopupScreen")
        {
            // The list is read once, here, from whichever screen is current, so it must be filled
            // before this popup is constructed.
            dialogs = ScreenManager.CurrentScreen.Dialogs;
        }

        public override void Initialize()
        {
            CreateBackground();
            CreateDialog();
            base.Initialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            HandleDialogInput();
            base.Activity(firstTimeCalled);
        }

        public override void Destroy()
        {
            // The screen is flagged finished before the base cleanup runs; CloseDialog reaches
            // this path.
            IsActivityFinished = true;
            base.Destroy();
        }

        public void CreateBackground()
        {
            Sprite textBox = SpriteHelper.SpriteFactory("Content/Image/Dialog/TextBox", SpriteManager.Camera.X, GameConstant.HalfHeight / 6, false);
            mSprites.Add(textBox);
            // The prompt image is chosen only once, at creation: the keyboard key when the first
            // pad is disconnected, else the pad button; ConvertSymbol repeats this check on every
            // update.
            if (!InputManager.Xbox360GamePads[0].IsConnected)
            {
                buttonA = SpriteHelper.SpriteFactory("Content/Image/HUD/Keyboard_Keys/Key_Z", false);
            }
            else
            {
                buttonA = SpriteHelper.SpriteFactory("Content/Image/HUD/White_Button/White_A", false);
            }
            buttonA.PixelSize = GameConstant.PixelSize;
            // Y is fixed here, replacing the centred Y from the factory; X is set later in
            // UpdateDialog.
            buttonA.Y = 30;
            mSprites.Add(buttonA);
        }

        private void CreateDialog()
        {
            // An empty list closes the popup at once, since UpdateDialog would otherwise read
            // dialogs[0].
            if (dialogs.Count > 0)
            {
                UpdateDialog();
                Enumerator.FontType fontType = Enumerator.FontType.Verdana_20px;
                var font = new BitmapFont("Content\\Font\\" + fontType + "", "Content\\Font\\" + fontType + ".fnt", FlatRedBallServices.GlobalContentManager);
                currentDialog.Font = font;
                // Scale and Spacing both take the FontType enum's numeric value.
                currentDialog.Scale = currentDialog.Spacing = (int)fontType;
                BlackText();
                mTexts.Add(currentDialog);
            }
            else
            {
                CloseDialog();
            }
        }

        private void HandleDialogInput()
        {
            var player1 = InputManager.Xbox360GamePads[0];
            // ButtonPushed is true only on the frame the button goes down, so holding A does not
            // skip several lines.
            if (player1.ButtonPushed(Xbox360GamePad.Button.A))
            {
                NextDialog();
            }
        }

        private void NextDialog()
        {
            // With 3 strings, a push at index 0 or 1 advances, and a push at index 2 closes.
            if (index >= dialogs.Count - 1)
            {
                CloseDialog();
                return;
            }
            index++;
            UpdateDialog();
        }

        private void CloseDialog()
        {
            Destroy();
            InstructionManager.UnpauseEngine();
        }

        private void UpdateDialog()
        {
            float offsetX = -75;
            float offsetY = 35;
            float lineOffset = 12;

            // The first call creates the Text through TextManager; later calls only swap
            // DisplayText and reposition it.
            if (currentDialog == null)
            {
                currentDialog = TextManager.AddText(ConvertSymbol(dialogs[index]));
                currentDialog.X = SpriteManager.Camera.X - GameConstant.DialogOffset - offsetX;
                // ConvertSymbol in the line above has already set lines, so this Y uses the
                // current string: 1 block subtracts 0, 3 blocks subtract 24.
                currentDialog.Y = GameConstant.HalfHeight / 6 + offsetY - (lines - 1) * lineOffset;
            }
            else
            {
                currentDialog.DisplayText = ConvertSymbol(dialogs[index]);
                currentDialog.X = SpriteManager.Camera.X - GameConstant.DialogOffset - offsetX;
                currentDialog.Y = GameConstant.HalfHeight / 6 + offsetY - (lines - 1) * lineOffset;
            }
            // The prompt sits offsetY / 3 (about 11.7) to the right of the camera-relative dialog
            // offset.
            buttonA.X = SpriteManager.Camera.X + GameConstant.DialogOffset + offsetY / 3;
        }

        private string ConvertSymbol(string text)
        {
            // lines counts blocks split by double breaks only: "a<br><br>b" gives 2, "a<br>b"
            // gives 1.
            lines = text.Replace("<br><br>", "|").Split('|').Length;

            if (!InputManager.Xbox360GamePads[0].IsConnected)
            {
                text = text.Replace("##", "Z").Replace("$$", "X");
            }
            else
            {
                text = text.Replace("##", "A").Replace("$$", "B");
            }

            // Single breaks left after the symbol swap become newlines for display.
            return text.Replace("<br>", "\n");
        }

        private void BlackText()
        {
            currentDialog.Blue = 0.1f;
            currentDialog.Green = 0.1f;
            currentDialog.Red = 0.1f;
        }
    }
}
