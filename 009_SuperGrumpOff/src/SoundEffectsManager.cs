/*
 * Plays short sound effects from global content through one shared instance. Each play picks a
 * random variation and a random volume, and at most 15 instances are tracked at once. Update must
 * be called regularly: it disposes stopped instances and drops them from the list. Without it the
 * list stays full and new requests are ignored. Dispose stops everything and marks the instance
 * disposed, after which Instance creates a fresh one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace SuperGrumpOff
{
    public class SoundEffectsManager : IDisposable
    {
        public enum SoundType
        { 
            Death,
            Explosion,
            Throw
        }

        private const int SimultaneousAllowedSounds = 15;
        private const int ExplosionVariations = 5;
        private const int TossVariations = 5;

        /// <summary>
        /// One of these is chosen at random for every play, before any per-type multiplier is
        /// applied.
        /// </summary>
        private float[] VolumeLevels = new float[] { 
            0.35f,
            0.65f,
            0.85f,
            1.0f
        };

        private static SoundEffectsManager mInstance;
        private List<SoundEffectInstance> mPlayingSounds;

        public bool IsDisposed;

        private SoundEffectsManager() 
        {
            mPlayingSounds = new List<SoundEffectInstance>();
            IsDisposed = false;
        }

        public static SoundEffectsManager Instance
        {
            get
            {
                // A disposed instance has a null sound list, so the getter replaces it instead of
                // returning it.
                if (mInstance == null || mInstance.IsDisposed)
                {
                    mInstance = new SoundEffectsManager();
                }

                return mInstance;
            }
        }

        public void RequestPlaySound(SoundType type)
        {
            // A request made while 15 instances are tracked is dropped, not queued.
            if (mPlayingSounds.Count < SimultaneousAllowedSounds)
            {
                int variation = 1;
                switch (type)
                {
                    case SoundType.Death:
                        PlaySound("die");
                        break;
                    case SoundType.Explosion:
                        // The upper bound of Random.Next is exclusive, so the value falls between
                        // 1 and 5 inclusive.
                        variation = FlatRedBall.FlatRedBallServices.Random.Next(1, ExplosionVariations + 1);
                        // Explosions play at half volume. For example, with level 0.85 the volume
                        // is 0.85 × 0.5 = 0.425.
                        PlaySound("splode_" + variation, 0.5f);
                        break;
                    case SoundType.Throw:
                        variation = FlatRedBall.FlatRedBallServices.Random.Next(1, TossVariations + 1);
                        PlaySound("toss_" + variation);
                        break;
                }
            }
        }

        private void PlaySound(string name, float soundMultiplier = 1.0f)
        {
            int volIndex = FlatRedBall.FlatRedBallServices.Random.Next(0, VolumeLevels.Length);

            var sound = (SoundEffect)GlobalContent.GetFile(name);
            // A name missing from global content plays nothing and adds nothing to the tracked
            // list.
            if (sound != null)
            {
                var instance = sound.CreateInstance();
                mPlayingSounds.Add(instance);

                instance.Volume = VolumeLevels[volIndex] * soundMultiplier;
                instance.Play();
            }
        }

        public void Update()
        { 
            // The loop walks backwards so that removing an item does not skip the one after it.
            for(int i = mPlayingSounds.Count - 1; i > -1; i--)
            {
                var sound = mPlayingSounds[i];
                if (sound.State == SoundState.Stopped)
                {
                    sound.Dispose();
                    mPlayingSounds.Remove(sound);
                }
            }
        }

        public void Dispose()
        {
            for (int i = mPlayingSounds.Count - 1; i > -1; i--)
            {
                var sound = mPlayingSounds[i];
                sound.Stop();
                sound.Dispose();
                mPlayingSounds.Remove(sound);
            }
            mPlayingSounds = null;
            IsDisposed = true;
        }
    }
}
