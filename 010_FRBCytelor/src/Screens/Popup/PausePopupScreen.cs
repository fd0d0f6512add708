/*
 * Shows a dimmed layer and a centred "Paused" caption at the camera's position, then waits for a
 * button on the first gamepad to close itself and restart the engine that the level paused.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FRBCytelor.DataTypes;
using FRBCytelor.Sprites;

namespace FRBCytelor.Screens.Popup
{
    /// <summary>
    /// Shown over the paused level. A, Start, B or Back closes it and unpauses the engine; the push
    /// that opened it, in its first frame, is not taken as a close.
    /// </summary>
    public class PausePopupScreen : Screen
    {
        public PausePopupScreen() : base("PausePopupScreen") { }

        public override void Initialize()
        {
            // Placed at the camera's position, so the overlay covers the view wherever the level's
            // camera is.
            mSprites.Add(SpriteHelper.SpriteFactory(@"Content/Image/Menu/black_transparent", SpriteManager.Camera.X, SpriteManager.Camera.Y, false));
            Text text = TextManager.AddText("Paused");
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.X = SpriteManager.Camera.X;
            text.Y = SpriteManager.Camera.Y;
            // Concatenating the enum gives its name, so the files read are
            // Content\Font\Verdana_40px and Content\Font\Verdana_40px.fnt.
            text.Font = new BitmapFont(@"Content\Font\" + Enumerator.FontType.Verdana_40px, @"Content\Font\" + Enumerator.FontType.Verdana_40px + ".fnt", FlatRedBallServices.GlobalContentManager);
            // The same enum member's numeric value sets both Scale and Spacing.
            text.Scale = text.Spacing = (int)Enumerator.FontType.Verdana_40px;
            mTexts.Add(text);
            base.Initialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            Xbox360GamePad gamePad = InputManager.Xbox360GamePads[0];
            if (!firstTimeCalled && (gamePad.ButtonPushed(Xbox360GamePad.Button.A) || gamePad.ButtonPushed(Xbox360GamePad.Button.Start) ||
                gamePad.ButtonPushed(Xbox360GamePad.Button.B) || gamePad.ButtonPushed(Xbox360GamePad.Button.Back)))
            {
                Destroy();
                // The popup runs inside the level's base.Activity, after the level has already
                // checked its buttons for this frame, so the Start push that closes the popup does
                // not reopen it.
                InstructionManager.UnpauseEngine();
            }
            base.Activity(firstTimeCalled);
        }

        public override void Destroy()
        {
            IsActivityFinished = true;
            base.Destroy();
        }
    }
}
