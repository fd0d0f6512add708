/*
 * Turns the skull into a one-time delivery point: when its Activated becomes true, it disables
 * itself, shows the bare skull texture, starts a fade and a message state, activates the level
 * object named SkullPortal and gives the hero a hat. While the level's time is Past,
 * CustomActivity keeps that portal activated.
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
using EvnoTor.Mechanics;
using EvnoTor.Mechanics.States;
namespace EvnoTor.Entities.Activators.StateChanger
{
    public partial class Skull : Activator
    {
        Activator skullPortal;
        private void CustomInitialize()
        {
            Placer.Visible = false;
            AfterActivatedSet += Skull_AfterActivatedSet;
            // This is null when the level has no such object or it is not an Activator; both uses
            // below check for that.
            skullPortal = CurrentLevel.getObjectByName("SkullPortal") as Activator;
        }

        void Skull_AfterActivatedSet(object sender, EventArgs e)
        {
            if (Activated && !delivered)
            {
                // Set before anything else, so later changes to Activated skip this block.
                delivered = true;
                this.Disable();
                Sprite.Texture = skull;
                CurrentLevel.addEffect(new FxColorTransition(10, false, Color.Black));
                CurrentLevel.CurrentState = new StateMessage(CurrentLevel, "SkullRecieve");
                if (skullPortal != null)
                {
                    skullPortal.Activated = true;
                    collision.CollidesWith = FarseerPhysics.Dynamics.Category.None;
                }
                CurrentLevel.HeroInstance.HasHat = true;
            }
        }

        private void CustomActivity()
        {
            // This sets the portal's Activated on every frame spent in the Past, not only once.
            if (Time == WorldTime.Past && skullPortal != null)
                skullPortal.Activated = true;
        }

	    private void CustomDestroy()
	    {


	    }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }
    }
}
