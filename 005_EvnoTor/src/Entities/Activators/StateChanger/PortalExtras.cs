/*
 * Makes the portal a timed trigger: when the hero touches it and the cooldown has run out, it
 * plays effects, switches the level's time and plays a sound. CustomInitialize hooks the collision
 * and activation events, CustomActivity counts the cooldown down each frame, and the activation
 * handler keeps the particle emitters and visibility in step with Activated.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Localization;
using FlatRedBall.Utilities;
using FlatRedBall.Graphics.Animation;
using EvnoTor.Entities.Level;
using EvnoTor.Mechanics.Fx;
using EvnoTor.Mechanics.States;
using EvnoTor.Entities.Character;
namespace EvnoTor.Entities.Activators.StateChanger
{
    public partial class Portal : Activator
    {
        /// <summary>
        /// Seconds left before the portal can fire again; it starts at 0, so the first touch fires
        /// at once.
        /// </summary>
        private float lastActivation;
        private void CustomInitialize()
        {
            collision.OnCollision += collision_OnCollision;
            ActivateByHero = false;
            // emitterEnabled starts true, so when Activated is true here this call returns without
            // touching the emitters.
            changeEmitterState(Activated);
            AfterActivatedSet += new EventHandler(Portal_AfterActivatedSet);
        }

        bool emitterEnabled = true;
        void Portal_AfterActivatedSet(object sender, EventArgs e)
        {
            changeEmitterState(Activated);
            if (Activated)
                Show();
            else
                Hide();
        }

        void changeEmitterState(bool enabled)
        {
            if (enabled == emitterEnabled)
                return;
            emitterEnabled = enabled;
            foreach (var t in PortalEmitter)
                t.TimedEmission = enabled;
        }

        public float PortalCooldown = 1;

        /// <summary>
        /// Returning false makes Farseer ignore the contact, so the hero passes through the portal
        /// instead of bumping into it.
        /// </summary>
        bool collision_OnCollision(FarseerPhysics.Dynamics.Fixture fixtureA, FarseerPhysics.Dynamics.Fixture fixtureB, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            if (fixtureB.UserData is Hero && lastActivation <= 0)
            {
                lastActivation = PortalCooldown;
                CurrentLevel.addEffect(new FxColorTransition(1, false, new Microsoft.Xna.Framework.Color(42,255,0)));
                CurrentLevel.addEffect(new FxPortalEffect(1));
                CurrentLevel.ChangeTime();
                SFX_Portal_StrangeSound.Play();
            }
            return false;
        }

        private void CustomActivity()
        {
            // With PortalCooldown at 1 and 60 frames per second, this reaches 0 after about 60
            // frames.
            if (lastActivation > 0)
                lastActivation -= TimeManager.SecondDifference;
        }

	    private void CustomDestroy()
	    {


	    }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }
    }
}
