/*
 * Background music player. LoadStaticContent must run first to load the shared sound;
 * AddToManagers then starts a looped instance at the music volume. Activity copies the option
 * volume each frame, so changes apply while playing. Destroy stops the instance.
 */
using EvnoTor.Mechanics;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace EvnoTor.Entities.Audio
{
    /// <summary>Plays the level music in a loop at the music volume of the options.</summary>
    public class AudioController : PositionedObject, IDestroyable
    {
        /// <summary>
        /// Shared by all controllers and must be loaded before AddToManagers calls CreateInstance
        /// on it.
        /// </summary>
        static SoundEffect music;
        SoundEffectInstance instance;

        public AudioController(string contentManagerName, bool addToManagers)
        {
            if (addToManagers)
                AddToManagers(null);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            music = FlatRedBallServices.Load<SoundEffect>("content/entities/audio/music", contentManagerName);
        }

        public void AddToManagers(Layer layerToAddTo)
        {
            instance = music.CreateInstance();
            instance.IsLooped = true;
            instance.Volume = AudioOptions.MasterMusicVolume;
            instance.Play();
        }

        public void Activity()
        {
            // instance is null until AddToManagers, so a controller made without managers can
            // still run Activity and Destroy.
            if (instance != null)
                instance.Volume = AudioOptions.MasterMusicVolume;
        }

        public void Destroy()
        {
            if (instance != null)
                instance.Stop();
        }

        public void ConvertToManuallyUpdated()
        {
        }
    }
}
