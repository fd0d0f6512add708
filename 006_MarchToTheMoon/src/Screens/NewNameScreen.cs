/*
 * Builds a hero name from the keys pushed this frame. On accept, it replaces the chosen save slot
 * with a fresh hero of that name, saves and moves to the outfit screen. The single button redraws
 * the name each frame.
 */
using Microsoft.Xna.Framework.Input;

namespace MarchToTheMoon.Screens
{
    /// <summary>Names a new hero: letters and digits typed, backspace deletes, accept makes the hero in the chosen slot and goes on to the outfit; cancel goes back.</summary>
    public class NewNameScreen : MenuScreen
    {
        const int MaxLength = 12;
        public string HeroName { get; private set; } = "";

        public NewNameScreen()
            : base("NewNameScreen")
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        protected override void CustomInitialize()
        {
            AddButton("Name: ");
        }

        protected override void CustomActivity()
        {
            // Keys are walked in enum order, from Back (8) up to Z (90), so several keys pushed in
            // one frame are applied in that order, not in typing order.
            for (Keys key = Keys.Back; key <= Keys.Z; key++)
            {
                if (!FlatRedBall.Input.InputManager.Keyboard.KeyPushed(key))
                {
                    continue;
                }
                if (key == Keys.Back && HeroName.Length > 0)
                {
                    HeroName = HeroName.Substring(0, HeroName.Length - 1);
                }
                else if (HeroName.Length < MaxLength && key >= Keys.A && key <= Keys.Z)
                {
                    // Letters always come out upper case whatever the shift state, so typing a
                    // then 1 gives "A1".
                    HeroName += (char)('A' + (key - Keys.A));
                }
                else if (HeroName.Length < MaxLength && key >= Keys.D0 && key <= Keys.D9)
                {
                    HeroName += (char)('0' + (key - Keys.D0));
                }
            }
            Buttons[0].TextDisplayDisplayText = "Name: " + HeroName;
            // Cancel is checked first, so pushing both cancel and accept leaves without creating a
            // hero.
            if (Controls.Input_Cancel(Controls.ButtonMethod.Pushed))
            {
                GlobalData.audio.AddSFX("back");
                MoveToScreen(typeof(TitleScreen).FullName);
            }
            else if (Controls.Input_Accept(Controls.ButtonMethod.Pushed))
            {
                if (HeroName.Length == 0)
                {
                    GlobalData.audio.AddSFX("error");
                    return;
                }
                GlobalData.audio.AddSFX("accept");
                // The new HeroSave replaces the whole slot with level 1 and other defaults,
                // dropping any hero stored there.
                GlobalData.saveData.HeroData[GlobalData.currHeroID] = new HeroSave { name = HeroName };
                GlobalData.Save();
                MoveToScreen(typeof(OutfitSelectScreen).FullName);
            }
        }
    }
}
