/*
 * Two hero-triggered activators that act once: a gate that advances the level and a trigger that
 * shows a tutorial message. Each handles its own AfterActivatedSet. The inherited delivered flag
 * stops a later touch from acting again, and after delivery each disables its body. The message
 * trigger also follows level time changes, staying disabled once delivered or in its destroyed
 * era.
 */
using System;
using EvnoTor.Mechanics;

namespace EvnoTor.Entities.Activators.StateChanger
{
    /// <summary>The exit of a level: the hero touching it ends the level.</summary>
    public class Gate : Activator
    {
        public enum VariableState
        {
            Uninitialized,
            Unknown,
            GoalLvl1
        }

        public Gate(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public VariableState CurrentState { get; set; }

        public override void PostInitialize()
        {
            base.PostInitialize();
            Width = 1f;
            Height = 2f;
            // Hero contact, through Activator.OnCollision, sets Activated and so runs
            // Gate_AfterActivatedSet.
            ActivateByHero = true;
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagers(layerToAddTo);
            AfterActivatedSet += Gate_AfterActivatedSet;
        }

        void Gate_AfterActivatedSet(object sender, EventArgs e)
        {
            // Activated is set again on each contact; delivered limits AdvanceLevel to a single
            // call.
            if (Activated && !delivered)
            {
                delivered = true;
                Disable();
                CurrentLevel.AdvanceLevel();
            }
        }
    }

    /// <summary>A tutorial trigger: the hero touching it shows the message MessageID once.</summary>
    public class Message : Activator
    {
        public Message(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public string MessageID { get; set; }

        public override void PostInitialize()
        {
            base.PostInitialize();
            Width = 1f;
            Height = 2f;
            ActivateByHero = true;
            // The trigger draws nothing; its body still detects the hero.
            Sprite.Visible = false;
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagers(layerToAddTo);
            AfterActivatedSet += Message_AfterActivatedSet;
            CurrentLevel.OnTimeChanged += Message_TimeChanged;
        }

        void Message_TimeChanged(WorldTime time)
        {
            // A time change re-enables an undelivered message unless this era destroys it; a
            // delivered one stays disabled.
            if (IsDestroyedTime() || delivered)
                Disable();
            else
                Enable();
        }

        void Message_AfterActivatedSet(object sender, EventArgs e)
        {
            if (Activated && !delivered)
            {
                delivered = true;
                Disable();
                // Replaces the level's current state with a StateMessage carrying MessageID.
                CurrentLevel.CurrentState = new Mechanics.States.StateMessage(CurrentLevel, MessageID);
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            CurrentLevel.OnTimeChanged -= Message_TimeChanged;
        }
    }
}
