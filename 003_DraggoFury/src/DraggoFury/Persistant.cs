/*
 * Holds the saved player values: effects and music volume, difficulty, level reached and last
 * screen, each behind a plain get/set pair with no range checks.
 */
using System;

namespace DraggoFury {
    /// <summary>
    /// BinaryFormatter stores these private fields by name, so renaming one stops older binary
    /// saves from restoring it.
    /// </summary>
    [System.SerializableAttribute]
    public sealed class Persistant {
		/// <summary>
		/// Despite its name, this field holds the effects volume.
		/// </summary>
		private int LevelMaxUnlocked;
		private int MusicVolume;
		private GameSettings.Difficulty SelectedDifficulty;
		/// <summary>
		/// Holds the level reached; the constructor leaves it at 0.
		/// </summary>
		private int numOfAttempts;
		/// <summary>
		/// Holds the last screen, an int set to ExitMode.Menu by default.
		/// </summary>
		private int LevelAttempts;
		
		
		/// <summary>
		/// The defaults used when no save file exists are effects volume 5, music volume 4, Easy
		/// difficulty and the menu as the start screen.
		/// </summary>
		public Persistant() {
            SetEffectsVolume(5);
			SetMusicVolume(4);
			SetDifficulty(GameSettings.Difficulty.Easy);
			SetLastScreen(ExitMode.Menu);
		}

		
		public int GetEffectsVolume() {
            return LevelMaxUnlocked;
        }

        public void SetEffectsVolume(int value) {
            LevelMaxUnlocked = value;
        }
		public int GetMusicVolume() {
            return MusicVolume;
        }

        public void SetMusicVolume(int value) {
            MusicVolume = value;
        }

        public GameSettings.Difficulty GetDifficulty() {
            return SelectedDifficulty;
        }

        public void SetDifficulty(GameSettings.Difficulty value) {
            SelectedDifficulty = value;
        }
	
		public int GetLevelReached() {
            return numOfAttempts;
        }
		public void SetLevelReached(int value) {
            numOfAttempts = value;
        }
		
		public int GetLastScreen() {
			return LevelAttempts;
		}
		
		public void SetLastScreen(int value) {
			LevelAttempts = value;
		}
		
    }
}
