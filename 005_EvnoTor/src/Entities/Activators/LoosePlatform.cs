using EvnoTor.Mechanics;
using System;
#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#else
using Keys = System.Windows.Input.Key;
using Texture2D = System.Windows.Media.Imaging.BitmapImage;
#endif
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Collision;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Particle;
using FlatRedBall.Math.Splines;
using FlatRedBall.Screens;
using FarseerPhysics.Factories;
using EvnoTor.Entities;

// Generated Usings
using EvnoTor.Performance;
using EvnoTor.Mechanics;
using EvnoTor.TileCollisions;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision;
using EvnoTor.Screens;
using EvnoTor.Entities;
using EvnoTor.Entities.Collectables;
using EvnoTor.Entities.Activators.Switches;
namespace EvnoTor.Entities.Activators
{
	public partial class LoosePlatform : Activator
	{
        float timer;
        bool falling;
        Vector2 initialPosition;
        Microsoft.Xna.Framework.Audio.SoundEffectInstance sound;
       
        void CustomInitialize()
		{
            CurrentLevel.OnTimeChanged += LoosePlatform_TimeChanged;
            initialPosition = new Vector2(Position.X, Position.Y);
            AfterCurrentStateSet+=LoosePlatform_AfterCurrentStateSet;
            sound = plattformSound.CreateInstance();
            sound.IsLooped = true;
		}

       

        void LoosePlatform_AfterCurrentStateSet(object sender, EventArgs e)
        {
            if(collision!=null)
                Physics.World.RemoveBody(collision);
            initCollision();
        }


        public override void ResetEntity()
        {
            base.ResetEntity();

            sound.Stop();
            falling = false;
            collision.CollidesWith = Category.All;
            timer = 0;
        }

        protected override bool OnCollision(Fixture fixtureThis, Fixture fixtureOther, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {

            if (ActivateByHero && !Activated)
            {
                Vector2 normal;
                FarseerPhysics.Common.FixedArray2<Vector2> location;
                contact.GetWorldManifold(out normal, out location);
                if (Math.Round(normal.Y, 1) != 0 && location[0].Y>collision.Position.Y)
                {
                    Activated = true;
                    AudioOptions.PlayPositionedSfx(ref sound,ref CurrentLevel.HeroInstance.Position, ref Position);
                }
            }
            return true;
        }
        void LoosePlatform_TimeChanged(WorldTime time)
        {
            sound.Stop();
            if (IsDestroyedTime())
            {
                this.Hide();
                return;
            }
            else
            {
                this.Show();
                resetPlatform();
            }

            if (time == WorldTime.Present)
            {
                if (CurrentState == VariableState.PastLarge)
                    CurrentState = VariableState.PresentLarge;
                else if (CurrentState == VariableState.PastSmall)
                    CurrentState = VariableState.PresentSmall;
            }
            else
            {
                if (CurrentState == VariableState.PresentLarge)
                    CurrentState = VariableState.PastLarge;
                else if (CurrentState == VariableState.PresentSmall)
                    CurrentState = VariableState.PastSmall;
            }
        }

        void resetPlatform()
        {
            this.sound.Stop();
            this.Activated = false;
            this.falling = false;
            this.timer = 0;
            this.collision.Position = initialPosition;
            this.collision.CollidesWith = Category.All;
            this.Position.X = this.initialPosition.X;
            this.Position.Y = initialPosition.Y;
            this.collision.LinearVelocity = new Vector2();
        }

        void CustomActivity()
        {
            if (Activated && !IsDestroyedTime())
            {

                if (timer < FallTime && !falling)
                {
                    this.timer += TimeManager.SecondDifference;
                    
                    
                    // Shaking
                    this.Sprite.RelativeX = (float)FlatRedBallServices.Random.NextDouble() * 0.05f - 0.0025f;
                    this.Sprite.RelativeY = (float)FlatRedBallServices.Random.NextDouble() * 0.05f - 0.0025f;
                    AudioOptions.SetVolumeAndPan(ref sound, ref CurrentLevel.HeroInstance.Position, ref Position);
                    return;
                }

                if (!falling)
                {
                    falling = true;
                    this.sound.Stop();

                    this.timer = 0;
                    this.collision.LinearVelocity = new Vector2(0,-FallSpeed);
                    this.collision.CollidesWith = Category.None;
                }
                else if (falling  )
                {
                    this.timer += TimeManager.SecondDifference;

                    //Respawn
                    if (this.timer >= RespawnTime)
                    {
                        resetPlatform();
                        Show();
                    }
                }
            }
        }

		void CustomDestroy()
		{
            CurrentLevel.OnTimeChanged -= LoosePlatform_TimeChanged;
            sound.Stop();
            sound.Dispose();
		}

        static void CustomLoadStaticContent(string contentManagerName)
        {
			
        }

	}
}
