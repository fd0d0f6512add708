/*
 * Holds the options menu's settings as static state. Muting works in the getters: both master
 * volumes read 0 while Sound is off, but the stored levels stay, so turning Sound on again
 * restores them. Full screen changes take effect only when UpdateOptions is called.
 */
using System;
using FlatRedBall;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace EvnoTor.Mechanics
{
    /// <summary>Sound settings of the options menu and the positioned sound effects.</summary>
    public static class AudioOptions
    {
        // Sounds farther than this from the hero are silent.
        const float HearingDistance = 15f;
        static float sfxVolume = 1f, musicVolume = 1f;

        public static bool Sound { get; set; } = true;

        /// <summary>Effects volume, 0..1; 0 while Sound is off.</summary>
        public static float MasterSfxVolume
        {
            get { return Sound ? sfxVolume : 0f; }
            set { sfxVolume = MathHelper.Clamp(value, 0f, 1f); }
        }

        /// <summary>Music volume, 0..1; 0 while Sound is off.</summary>
        public static float MasterMusicVolume
        {
            get { return Sound ? musicVolume : 0f; }
            set { musicVolume = MathHelper.Clamp(value, 0f, 1f); }
        }

        public static float GetRandomPitch()
        {
            // NextDouble lies in [0, 1), so the offset lies in [-0.1, 0.1).
            return (float)(FlatRedBallServices.Random.NextDouble() * 0.2 - 0.1);
        }

        public static void PlayPositionedSfx(ref SoundEffectInstance sound, ref Vector3 listener, ref Vector3 source)
        {
            SetVolumeAndPan(ref sound, ref listener, ref source);
            sound.Stop();
            sound.Play();
        }

        public static void SetVolumeAndPan(ref SoundEffectInstance sound, ref Vector3 listener, ref Vector3 source)
        {
            float distance = Vector3.Distance(listener, source);
            // Linear fall-off: at distance 6 the factor is 1 - 6/15 = 0.6, and from 15 on it is
            // clamped to 0.
            sound.Volume = MasterSfxVolume * MathHelper.Clamp(1f - distance / HearingDistance, 0f, 1f);
            // Only the X offset pans: a source 7.5 to the right gives 0.5, and 15 or more to
            // either side gives full -1 or 1.
            sound.Pan = MathHelper.Clamp((source.X - listener.X) / HearingDistance, -1f, 1f);
        }
    }

    /// <summary>Video settings of the options menu.</summary>
    public static class VideoOptions
    {
        public static bool Fullscreen { get; set; }

        public static void UpdateOptions()
        {
            GraphicsDeviceManager graphics = EvnoTor.Game1.Graphics;
            // The null check covers calls made before a Game1 exists.
            if (graphics != null && graphics.IsFullScreen != Fullscreen)
            {
                graphics.IsFullScreen = Fullscreen;
                graphics.ApplyChanges();
            }
        }
    }
}
