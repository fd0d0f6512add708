// Stand-in for the FlatRedBall engine (see README): sounds by name (the games' XACT banks are not shipped,
// so a named sound plays the file of that name under the sound folder if there is one, else a silent one)
// and songs through MonoGame's MediaPlayer.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace FlatRedBall.Audio
{
    public class Sound
    {
        readonly SoundEffectInstance mInstance;
        public string Name { get; }
        public Sound(string name, SoundEffect effect) { Name = name; mInstance = effect.CreateInstance(); }
        public bool IsPlaying => mInstance.State == SoundState.Playing;
        public void Play() { try { mInstance.Play(); } catch (Exception) { } }
        public void Stop() => mInstance.Stop();
    }

    public static partial class AudioManager
    {
        static string mSoundFolder = "Content/Sound";
        public static bool AreSoundEffectsEnabled { get; set; } = true;
        public static bool AreSongsEnabled { get; set; } = true;
        public static Song CurrentlyPlayingSong { get; private set; }

        /// <summary>Takes the folder of the XACT sound bank as the folder of the named sounds.</summary>
        public static void Initialize(string settingsFile, string waveBankFile, string soundBankFile)
        {
            mSoundFolder = System.IO.Path.GetDirectoryName(soundBankFile.Replace('\\', '/'));
        }

        public static Sound GetSound(string cueName) =>
            new Sound(cueName, FlatRedBallServices.Load<SoundEffect>(mSoundFolder + "/" + cueName, FlatRedBallServices.GlobalContentManager));

        public static void PlaySound(string cueName)
        {
            if (!AreSoundEffectsEnabled) return;
            GetSound(cueName).Play();
        }

        public static void PlaySong(Song song, bool forceRestart, bool isSongGlobalContent)
        {
            if (song == null || !AreSongsEnabled) { CurrentlyPlayingSong = song; return; }
            if (CurrentlyPlayingSong == song && !forceRestart) return;
            CurrentlyPlayingSong = song;
            try { MediaPlayer.Play(song); } catch (Exception) { }
        }

        public static void StopSong()
        {
            CurrentlyPlayingSong = null;
            try { MediaPlayer.Stop(); } catch (Exception) { }
        }
    }
}
