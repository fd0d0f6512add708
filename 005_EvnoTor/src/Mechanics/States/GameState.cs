using System;
using System.IO;
using System.Collections.Generic;
using EvnoTor.Entities.Character;
using EvnoTor.Entities.GUI;
using EvnoTor.Mechanics.Fx;
using EvnoTor.Screens;
using FlatRedBall;
using FlatRedBall.Input;
using Microsoft.Xna.Framework;

namespace EvnoTor.Mechanics.States
{
    /// <summary>What a level does each frame; LevelBase.CurrentState holds the one in force.</summary>
    public abstract class GameState
    {
        protected readonly LevelBase level;

        protected GameState(LevelBase level)
        {
            this.level = level;
        }

        public abstract void Activity();
    }

    /// <summary>
    /// Play: pad 1 steers the hero and the physics world is stepped. Start opens the pause menu
    /// (and closes it again); its Resume closes it, its Options opens the options menu, whose Back
    /// returns to the pause menu.
    /// </summary>
    public class StateGamePlay : GameState
    {
        // Set when Resume closes the pause menu, so the push that picked it does not reach the hero too.
        bool resuming;

        public StateGamePlay(LevelBase level) : base(level)
        {
            level.GameMenu.OnButtonPressed -= GameMenu_OnButtonPressed;
            level.GameMenu.OnButtonPressed += GameMenu_OnButtonPressed;
            level.OptionGUI.OnButtonPressed -= OptionGUI_OnButtonPressed;
            level.OptionGUI.OnButtonPressed += OptionGUI_OnButtonPressed;
        }

        public bool Paused { get { return level.GameMenu.Active || level.OptionGUI.Active; } }

        void GameMenu_OnButtonPressed(object sender, EventArgs e)
        {
            if (level.CurrentState != this) return;
            if (sender == level.GameMenu.Resume)
            {
                level.GameMenu.Active = false;
                resuming = true;
            }
            else if (sender == level.GameMenu.Options)
            {
                level.GameMenu.Active = false;
                level.OptionGUI.Active = true;
            }
        }

        void OptionGUI_OnButtonPressed(object sender, EventArgs e)
        {
            if (level.CurrentState != this || sender != level.OptionGUI.Back) return;
            level.OptionGUI.Active = false;
            level.GameMenu.Active = true;
        }

        public override void Activity()
        {
            Xbox360GamePad pad = InputManager.Xbox360GamePads[0];
            if (pad.ButtonPushed(Xbox360GamePad.Button.Start) && !level.OptionGUI.Active)
            {
                level.GameMenu.Active = !level.GameMenu.Active;
                return;
            }
            if (Paused || resuming)
            {
                resuming = false;
                return;
            }
            level.HeroInstance.ControlHero(ref pad);
            Physics.Step(TimeManager.SecondDifference);
        }
    }

    /// <summary>The hero died: a short fade, then the current checkpoint restores what it holds.</summary>
    public class StateHeroDeath : GameState
    {
        public const float FadeTime = 1f;
        readonly FxColorTransition fade = new FxColorTransition(FadeTime, true, Color.Black);

        public StateHeroDeath(LevelBase level) : base(level)
        {
            level.addEffect(fade);
        }

        public override void Activity()
        {
            if (!fade.Finished)
                return;
            level.removeEffect(fade);
            level.CurrentCheckpoint.RestoreCheckpoint();
            level.addEffect(new FxColorTransition(FadeTime, false, Color.Black));
            level.CurrentState = new StateGamePlay(level);
        }
    }

    /// <summary>The hero reached the gate: fade out, then the loading screen brings the next
    /// level (the main menu after the last one) with a new physics world.</summary>
    public class StateLevelFinished : GameState
    {
        public const float FadeTime = 1f;
        readonly FxColorTransition fade = new FxColorTransition(FadeTime, true, Color.Black);
        readonly Hero hero;
        bool done;

        public StateLevelFinished(LevelBase level, Hero hero) : base(level)
        {
            this.hero = hero;
            level.addEffect(fade);
        }

        public override void Activity()
        {
            if (done || !fade.Finished)
                return;
            done = true;
            LoadingScreen.resetPhysics = true;
            LoadingScreen.NextScreenToLoad = level.NextScreen ?? typeof(MainMenu).FullName;
            level.MoveToScreen(typeof(LoadingScreen));
        }
    }

    /// <summary>Shows a message in the speech bubble; play stops until A is pushed.</summary>
    public class StateMessage : GameState
    {
        static Dictionary<string, string> texts;

        public StateMessage(LevelBase level, string messageId) : base(level)
        {
            MessageId = messageId;
            level.SpeachBubble.Show(GetText(messageId));
        }

        public string MessageId { get; private set; }

        /// <summary>The text of a message id from content/messages.txt (lines "Id=Text").</summary>
        public static string GetText(string messageId)
        {
            if (texts == null)
            {
                texts = new Dictionary<string, string>();
                string path = Path.Combine(AppContext.BaseDirectory, "Content", "messages.txt");
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int split = line.IndexOf('=');
                        if (split > 0)
                            texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                    }
            }
            string text;
            return texts.TryGetValue(messageId, out text) ? text : messageId;
        }

        public override void Activity()
        {
            if (InputManager.Xbox360GamePads[0].ButtonPushed(Xbox360GamePad.Button.A))
            {
                level.SpeachBubble.Hide();
                level.CurrentState = new StateGamePlay(level);
            }
        }
    }
}
