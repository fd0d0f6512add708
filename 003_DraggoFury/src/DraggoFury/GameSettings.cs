/*
 * Keeps the game's saved settings in one static Persistant object, Current, and moves it between
 * memory and a file in the user's application-data folder. The static constructor runs first: it
 * sets the start screen to the menu, then loads Current from the file, or creates defaults if
 * there is no file or loading fails. Load and Save use XML or BinaryFormatter depending on the
 * Encrypt flag, and a binder limits binary reads to the two settings types. SaveLastScreen and
 * IsHardMode work on Current, which the static constructor has already set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using FlatRedBall.IO;

namespace DraggoFury {
    public sealed class GameSettings {
        public enum Difficulty {
            Easy,
            Hard,
        }

        /// <summary>
        /// Picks both the file format and the file extension, so changing it makes Load look for a
        /// different file instead of reading the existing one in a new format.
        /// </summary>
        private static bool Encrypt = false;

        public static Persistant Current;

        public static List<Type> ScreenTypes = new List<Type> { typeof(Screens.Screen11)
, typeof(Screens.Screen3)
, typeof(Screens.Screen2)
 };
		/// <summary>
		/// Holds the same three screen types, in the same order, as ScreenTypes.
		/// </summary>
		public static List<Type> ScreenTypeRegistry = new List<Type> { typeof(Screens.Screen11)
, typeof(Screens.Screen3)
, typeof(Screens.Screen2)
 };

		public static int LastMenuIndex;

        private static int startScreen;
        private static bool active;

        /// <summary>
        /// Any failure here is reported rather than thrown, and Current then gets the defaults, as
        /// it does when there is no file.
        /// </summary>
        static GameSettings() {
            try {
                // This runs before any file access, so the start screen is the menu even when
                // loading throws.
                SetStartScreen(ExitMode.Menu);
                String filePath = GetFilePath();
                if (FileManager.FileExists(filePath)) {
                    Load();
                } else {
                    Current = new Persistant();
                }
            } catch (Exception ex) {
                ErrorReporter.LogError(ex);
                Current = new Persistant();
            }
        }

        #region Public Methods & Functions
        #region Settings

        public static int GetStartScreen() {
            return startScreen;
        }

        public static void SetStartScreen(int value) {
            startScreen = value;
        }
		
		
		public static bool IsActive() {
            return active;
        }

        public static void SetActive(bool value) {
            active = value;
        }

        #endregion

        public static void Load() {
            String filePath = GetFilePath();
            // If the file is missing, Load returns and leaves Current as it was.
            if (!FileManager.FileExists(GetFilePath())) return;
                if (Encrypt) {
                    Current = FileManager.XmlDeserialize<Persistant>(filePath);
                } else {
                    var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open);
                    var bf = new BinaryFormatter();
                    // Without this binder, the file could name any serializable type; with it, an
                    // unexpected type throws, and at startup that throw ends in the defaults.
                    bf.Binder = new PersistantBinder();
                    Current = (Persistant)bf.Deserialize(fs);
                    fs.Close ();
                }
        }
		
		
		private static string GetSaveFolder() {
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringTable.bly(341913444);
		}
		
        private static String GetFilePath() {
            String folder = GetSaveFolder();
            // The path is the save folder plus a file name plus one of two extensions, so the XML
            // and binary saves never overwrite each other.
            return folder + StringTable.bly(341913374) + (Encrypt ? StringTable.bly(341913403) : StringTable.bly(341913356));
        }

        public static void Save() {
            System.IO.FileStream fs = null;
            try {
                String filePath = GetFilePath();
                if (Encrypt) {
                    FileManager.XmlSerialize(Current, filePath);
                } else {
                    // Serialized to memory first, so a failure leaves the previous file as it was;
                    // FileMode.Create then fully replaces the previous contents.
                    var bf = new BinaryFormatter();
                    var ms = new System.IO.MemoryStream();
                    bf.Serialize(ms, Current);
                    fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
                    ms.WriteTo(fs);
                }
            } catch (Exception ex) {
                ErrorReporter.LogError(ex);
            } finally {
                // fs is still null if serializing failed before the file was opened, so only an
                // opened stream is closed.
                if (fs != null) fs.Close();
            }
        }
		public static void SaveLastScreen(int screen) {
            try {
				// Current changes in memory before the save, so the new screen stays in effect
				// even if writing fails; any error is logged, not thrown.
				Current.SetLastScreen(screen);
				Save();
			} catch (Exception ex) {
                ErrorReporter.LogError(ex);
            }
        }

		public static bool IsHardMode() {
				return Current.GetDifficulty() == GameSettings.Difficulty.Hard;
					
		}
        #endregion

        private sealed class PersistantBinder : SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                // Only the full type name is compared, and assemblyName is ignored, so a file
                // still loads after the assembly's name or version changes.
                if (typeName == typeof(Persistant).FullName) return typeof(Persistant);
                if (typeName == typeof(Difficulty).FullName) return typeof(Difficulty);
                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }
    }
}
