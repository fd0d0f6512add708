/*
 * Loads the animation lists and csv tables that screens read, and serves them through static
 * fields or by name. Initialize uses reflection to fill every public static AnimationChainList
 * field from a file named after it. It then parses the csv tables through ReadCsv, which splits
 * each line with SplitCsvLine and sets a row's fields by header name. GetStaticMember looks in the
 * level scripts first and then falls back to a public static field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using MarchToTheMoon.DataTypes;

namespace MarchToTheMoon
{
    /// <summary>
    /// Content shared by every screen: the enemy animations, and the csv tables under
    /// content/globalcontent (collision flags, abilities, enemies, skill sets and the level scripts lvl0..lvl95).
    /// </summary>
    public static class GlobalContent
    {
        const string Folder = "content/globalcontent/";

        public static AnimationChainList Rat;
        public static AnimationChainList FastRat;
        public static AnimationChainList SpitRat;
        public static AnimationChainList Bat;
        public static AnimationChainList Gator;
        public static AnimationChainList ROUS;
        public static AnimationChainList SnakeWizard;
        public static AnimationChainList PlasmaRat;
        public static AnimationChainList RatMaker;
        public static AnimationChainList Goblin;
        public static AnimationChainList HulkGoblin;
        public static AnimationChainList FireGob;
        public static AnimationChainList SwordGob;
        public static AnimationChainList NegaGoblin;

        public static List<DataTypes.Collision> Collision;
        public static List<AbilityData> Abilities;
        public static List<EnemyData> EnemyData;
        public static List<SkillData> Skills;
        static Dictionary<string, List<LevelData>> mLevels = new Dictionary<string, List<LevelData>>();


        public static void Initialize()
        {
            // A field's name picks its file, so FastRat loads content/globalcontent/fastrat.achx,
            // and a new field of this type needs a matching file.
            foreach (FieldInfo field in typeof(GlobalContent).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.FieldType == typeof(AnimationChainList))
                {
                    field.SetValue(null, FlatRedBallServices.Load<AnimationChainList>(Folder + field.Name.ToLowerInvariant() + ".achx", FlatRedBallServices.GlobalContentManager));
                }
            }
            Collision = ReadCsv<DataTypes.Collision>("collision.csv");
            Abilities = ReadCsv<AbilityData>("abilities.csv");
            EnemyData = ReadCsv<EnemyData>("enemydata.csv");
            Skills = ReadCsv<SkillData>("skills.csv");
            // Clearing first drops scripts whose file is gone when Initialize runs again.
            mLevels.Clear();
            for (int i = 0; i < 96; i++)
            {
                // Missing level files are skipped, so GetStaticMember("lvl7") returns null when
                // lvl7.csv is absent, because no field has that name.
                if (File.Exists(FullPath("lvl" + i + ".csv")))
                {
                    mLevels["lvl" + i] = ReadCsv<LevelData>("lvl" + i + ".csv");
                }
            }
        }

        /// <summary>Returns a level script by its name ("lvl0".."lvl95"), or an animation list by its field name.</summary>
        public static object GetStaticMember(string memberName)
        {
            List<LevelData> level;
            if (mLevels.TryGetValue(memberName, out level))
            {
                return level;
            }
            FieldInfo field = typeof(GlobalContent).GetField(memberName, BindingFlags.Public | BindingFlags.Static);
            return field == null ? null : field.GetValue(null);
        }

        static string FullPath(string file)
        {
            // Csv tables are read from the Content folder under the application's base directory,
            // not through the content manager used for animations.
            return Path.Combine(AppContext.BaseDirectory, "Content", "globalcontent", file);
        }

        /// <summary>Reads a csv whose first line names the fields of T; an empty cell keeps the field's default.</summary>
        static List<T> ReadCsv<T>(string file) where T : new()
        {
            List<T> rows = new List<T>();
            string[] lines = File.ReadAllLines(FullPath(file));
            // The file must have a header line, and each header cell must be the exact name of a
            // public field of T, matched after trimming.
            List<string> header = SplitCsvLine(lines[0]);
            for (int l = 1; l < lines.Length; l++)
            {
                if (lines[l].Trim().Length == 0) continue;
                List<string> cells = SplitCsvLine(lines[l]);
                T row = new T();
                // Cells past the header's width are ignored, and a short row leaves its last
                // fields at their defaults.
                for (int c = 0; c < header.Count && c < cells.Count; c++)
                {
                    if (cells[c].Length == 0) continue;
                    FieldInfo field = typeof(T).GetField(header[c].Trim());
                    // A header that names no public field of T leaves field null, and SetValue
                    // then throws. Invariant culture keeps "1.5" parsing as one and a half on any
                    // system locale.
                    field.SetValue(row, Convert.ChangeType(cells[c], field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
                rows.Add(row);
            }
            return rows;
        }

        static List<string> SplitCsvLine(string line)
        {
            List<string> cells = new List<string>();
            System.Text.StringBuilder cell = new System.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (ch == '"')
                {
                    // Inside quotes, a doubled quote is a literal quote, so the line a,"b,c",""""
                    // yields a, then b,c, then a single quote character.
                    if (quoted && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
                    else quoted = !quoted;
                }
                else if (ch == ',' && !quoted) { cells.Add(cell.ToString()); cell.Clear(); }
                else cell.Append(ch);
            }
            // The last cell has no comma after it, so it is added here, and a trailing comma
            // yields a final empty cell.
            cells.Add(cell.ToString());
            return cells;
        }
    }
}
