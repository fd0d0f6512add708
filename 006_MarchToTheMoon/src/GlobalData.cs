using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Input;

namespace MarchToTheMoon
{
    /// <summary>One hero slot of the save: name, level and experience, the two skill sets with
    /// their points, the abilities bound to A/B/X/Y, the outfit and the levels cleared.</summary>
    public class HeroSave
    {
        public string name = "";
        public int level = 1;
        public int experience;
        public int skill1 = -1;
        public int skill2 = -1;
        public List<int> skillPoints1 = new List<int>();
        public List<int> skillPoints2 = new List<int>();
        public int abilityPoints = 3;
        public int abilityA = -1;
        public int abilityB = -1;
        public int abilityX = -1;
        public int abilityY = -1;
        public int head;
        public int body;
        public int legs;
        public int color;
        /// <summary>One entry per level cleared, by level id: the tokens won (1 cleared, 2 all killed, 4 no damage).</summary>
        public List<int> LevelProgress = new List<int>();
    }

    /// <summary>What is written to the save file: bindings, hero slots, unlocked outfit parts and display settings.</summary>
    public class SaveData
    {
        public Keys[] KeyBindings;
        public ButtonBinding[] ButtonBindings;
        public HeroSave[] HeroData = { new HeroSave(), new HeroSave(), new HeroSave() };
        public int furthestBackground;
        public bool FullScreen;
        public List<int> UnlockedHeads = new List<int>();
        public List<int> UnlockedBodies = new List<int>();
        public List<int> UnlockedLegs = new List<int>();
    }

    public static class GlobalData
    {
        public static float movementSpeed = -60f;
        public static Random rand = new Random();
        public static int currHeroID;
        public static int currLevelID;
        public static bool gameplay;
        public static bool paused;
        public static bool BindAbilityMode;
        public static bool ExitGame;
        public static bool RestartLevel;
        public static string BindButton = "";
        public static int OrthWidth;
        public static int OrthHeight;
        public static Audio audio;
        public static SaveData saveData;

        /// <summary>Folder of save.xml and config.txt; MARCHTOTHEMOON_SAVE_DIR moves it (a test's own folder).</summary>
        public static string SaveFolder = Environment.GetEnvironmentVariable("MARCHTOTHEMOON_SAVE_DIR") ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MarchToTheMoon");

        static string SavePath { get { return Path.Combine(SaveFolder, "save.xml"); } }

        public static void Save()
        {
            Directory.CreateDirectory(SaveFolder);
            using (FileStream stream = File.Create(SavePath))
            {
                new XmlSerializer(typeof(SaveData)).Serialize(stream, saveData);
            }
        }

        /// <summary>Reads the save; with none yet, three empty hero slots and the default bindings.</summary>
        public static void Load()
        {
            if (File.Exists(SavePath))
            {
                using (FileStream stream = File.OpenRead(SavePath))
                {
                    saveData = (SaveData)new XmlSerializer(typeof(SaveData)).Deserialize(stream);
                }
            }
            else
            {
                saveData = new SaveData();
                Controls.LoadDefaultBindings();
            }
        }

        /// <summary>Reads the view size ("width height") from config.txt; without it the sizes stay 0 (unset).</summary>
        public static void LoadConfig()
        {
            string path = Path.Combine(SaveFolder, "config.txt");
            if (File.Exists(path))
            {
                string[] parts = File.ReadAllText(path).Split(new[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                OrthWidth = int.Parse(parts[0]);
                OrthHeight = int.Parse(parts[1]);
            }
        }
    }
}
