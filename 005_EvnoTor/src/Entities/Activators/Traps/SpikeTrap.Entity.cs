/*
 * Builds a spike trap whose sprite and physics body stretch to repeat the texture `recurring`
 * times side by side. It picks one of four shared textures from SpikeNatural and the current
 * WorldTime, and shows or hides itself whenever activation or level time changes. CustomInitialize
 * runs from AddToManagers and swaps in the wider collision body. It also subscribes to
 * CurrentLevel.OnTimeChanged and AfterActivatedSet. CustomDestroy removes the time subscription
 * again.
 */
using System;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math;
using Microsoft.Xna.Framework.Graphics;
using EvnoTor.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace EvnoTor.Entities.Activators.Traps
{
    public partial class SpikeTrap : Activator, FlatRedBall.Graphics.IDestroyable
    {
        protected static Texture2D stachelWrap;
        protected static Texture2D stachel_G_Wrap;
        protected static Texture2D stacheln_V_N_Wrap;
        protected static Texture2D stacheln_G_N_Wrap;
        /// <summary>
        /// Describe the sound played when the spike rises up out of the ground.
        /// </summary>
        protected static SoundEffect SFX_SpikeAppear;
        private SoundEffectInstance sound;


        #region Custom Variables 

        bool mSpikeNatural;
        public virtual bool SpikeNatural
        {
            get { return mSpikeNatural; }
            set { mSpikeNatural = value; }
        }

        /// <summary>
        /// Repeats the spike lenght times.
        /// </summary>
        public virtual int recurring
        {
            get { return mrecurring; } set { mrecurring = value; } }
        int mrecurring = 1;
        #endregion Custom Variables



        #region Custom Methods 
        void CustomInitialize()
        {
            // ScaleX is half the sprite width, so this shift keeps the left edge in place while
            // the body grows rightward. With ScaleX 0.5 and recurring 3, X moves by 1.0, the body
            // below is 3 wide, and its left edge stays at the old X - 0.5.
            X += Sprite.ScaleX * (recurring - 1);
            // The old body is taken out of the world first, so only the replacement body collides.
            Mechanics.Physics.World.RemoveBody(collision);
            // The body has density 0 and carries this entity as user data, so collision code can
            // find the trap from the body.
            collision = FarseerPhysics.Factories.BodyFactory.CreateRectangle(Mechanics.Physics.World,
                Sprite.ScaleX*2f*recurring, Sprite.ScaleY*2,0f, new Vector2(X,Y),this);
            // With Wrap addressing set next, a right texture coordinate equal to recurring tiles
            // the image that many times across the sprite.
            Sprite.RightTextureCoordinate = recurring;
            Sprite.TextureAddressMode = Microsoft.Xna.Framework.Graphics.TextureAddressMode.Wrap;
            CurrentLevel.OnTimeChanged += SpikeTrap_TimeChanged;
            AfterActivatedSet += SpikeTrap_AfterActivatedSet;
            // One sound instance is created per trap and passed by ref for every replay.
            sound = SFX_SpikeAppear.CreateInstance();
        }
        /// <summary>
        /// The trap is visible only while activated and not in its destroyed time. Only non-natural
        /// spikes play the appear sound.
        /// </summary>
        void SpikeTrap_AfterActivatedSet(object sender, EventArgs e)
        {
            if (!IsDestroyedTime() && Activated)
            {
                if (!SpikeNatural)
                    EvnoTor.Mechanics.AudioOptions.PlayPositionedSfx(ref sound,
                        ref CurrentLevel.HeroInstance.Position,ref Position);

                Show();
            }
            else
                Hide();
        }
        /// <summary>
        /// The texture is switched before visibility is decided. Natural spikes stay visible across
        /// time changes even when not activated.
        /// </summary>
        void SpikeTrap_TimeChanged(Mechanics.WorldTime time)
        {
            this.switchTexture();
            if (!IsDestroyedTime() && (Activated || SpikeNatural))
                Show();
            else Hide();
        }
        void CustomActivity()
        {
            return;
        }


        /// <summary>
        /// Chooses among the four static textures. The Present time gets the _G_ variants, and any
        /// other time gets the rest.
        /// </summary>
        void switchTexture()
        {
            if (SpikeNatural)
            {
                if (Time == Mechanics.WorldTime.Present)
                    this.Sprite.Texture = stacheln_G_N_Wrap;
                else
                    this.Sprite.Texture = stacheln_V_N_Wrap;
            }
            else
            {
                if (Time == Mechanics.WorldTime.Present)
                    this.Sprite.Texture = stachel_G_Wrap;
                else
                    this.Sprite.Texture = stachelWrap;
            }
        }
        void CustomDestroy()
        {
            CurrentLevel.OnTimeChanged -= SpikeTrap_TimeChanged;
        }
        
        private static void CustomLoadStaticContent(string contentManagerName)
        {
            return;
        }
        #endregion Custom Methods
    }
}
