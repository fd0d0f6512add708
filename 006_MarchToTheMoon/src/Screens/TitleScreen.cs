namespace MarchToTheMoon.Screens
{
    /// <summary>
    /// The title: the three hero slots (an empty one starts a new hero: name, then outfit; a
    /// used one goes to the level select), the options, and quit (through the purchase page).
    /// </summary>
    public class TitleScreen : MenuScreen
    {
        const int HeroSlots = 3;

        public TitleScreen()
            : base("TitleScreen")
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        protected override void CustomInitialize()
        {
            GlobalData.gameplay = false;
            GlobalData.audio.PlayMusic(Audio.SongName.Title);
            for (int i = 0; i < HeroSlots; i++)
            {
                HeroSave hero = GlobalData.saveData.HeroData[i];
                AddButton(hero.name.Length == 0 ? "New Hero" : hero.name + "  Lv " + hero.level);
            }
            AddButton("Options");
            AddButton("Quit");
        }

        protected override void CustomActivity()
        {
            if (!Controls.Input_Accept(Controls.ButtonMethod.Pushed))
            {
                return;
            }
            GlobalData.audio.AddSFX("accept");
            Controls.ClearDirectInputGamepads();
            if (Cursor < HeroSlots)
            {
                GlobalData.currHeroID = Cursor;
                bool newHero = GlobalData.saveData.HeroData[Cursor].name.Length == 0;
                MoveToScreen(newHero ? typeof(NewNameScreen).FullName : typeof(LevelSelect).FullName);
            }
            else if (Cursor == HeroSlots)
            {
                MoveToScreen(typeof(OptionsScreen).FullName);
            }
            else
            {
                MoveToScreen(typeof(PurchaseScreen).FullName);
            }
        }
    }
}
