using System.Collections.Generic;
using MarchToTheMoon.Entities;

namespace MarchToTheMoon.Screens
{
    /// <summary>
    /// What the menu screens share: a column of buttons walked with up/down (wrapping), the one
    /// under the cursor Active, and accept/cancel handed to the screen.
    /// </summary>
    public abstract class MenuScreen : Screen
    {
        protected readonly List<TitleButton> Buttons = new List<TitleButton>();
        public int Cursor { get; protected set; }

        protected MenuScreen(string contentManagerName)
            : base(contentManagerName)
        {
        }

        public override void Initialize(bool addToManagers)
        {
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
        }

        public override void AddToManagers()
        {
            base.AddToManagers();
            CustomInitialize();
            Refresh();
        }

        /// <summary>Adds a button under the others.</summary>
        protected TitleButton AddButton(string text)
        {
            TitleButton button = new TitleButton(ContentManagerName, false);
            button.TextDisplayDisplayText = text;
            button.Y = 150 - 60 * Buttons.Count;
            button.AddToManagers(mLayer);
            Buttons.Add(button);
            return button;
        }

        public override void Activity(bool firstTimeCalled)
        {
            // A popup (the skill popup) takes the input while it is open, and in the frame it closes.
            bool popupOpen = GlobalData.paused;
            base.Activity(firstTimeCalled);
            if (IsActivityFinished || popupOpen || GlobalData.paused)
            {
                return;
            }
            if (Controls.Input_Up_Repeat() || Controls.Input_Down_Repeat())
            {
                int step = Controls.Input_Up_Repeat() ? -1 : 1;
                Cursor = (Cursor + step + Buttons.Count) % Buttons.Count;
                GlobalData.audio.AddSFX("click");
                Refresh();
            }
            CustomActivity();
        }

        protected void Refresh()
        {
            for (int i = 0; i < Buttons.Count; i++)
            {
                Buttons[i].CurrentState = i == Cursor ? TitleButton.VariableState.Active : TitleButton.VariableState.Inactive;
            }
        }

        public override void Destroy()
        {
            for (int i = Buttons.Count - 1; i >= 0; i--)
            {
                Buttons[i].Destroy();
            }
            base.Destroy();
        }

        protected abstract void CustomInitialize();
        protected abstract void CustomActivity();
    }
}
