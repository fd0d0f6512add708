/*
 * Loads and exposes assets shared by the whole game: a level-info dictionary read from CSV, a
 * texture and eleven sound effects, all loaded under the "Global" content manager. Initialize
 * loads them one after another and then sets IsInitialized. GetFile and the obsolete
 * GetStaticMember map a member name to the loaded object, returning null for an unknown name or
 * for an asset not yet loaded. Reload refills only the level dictionary, and does it in place, so
 * code holding the dictionary sees the new rows.
 */
using FlatRedBall;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using SuperGrumpOff.DataTypes;



namespace SuperGrumpOff
{
	public static class GlobalContent
	{

		private static string ContentManagerName = "Global";
        /// <summary>
        /// Keyed by string; GameData looks up the "Level1" entry here, so that key must be present
        /// in the CSV.
        /// </summary>
        static public Dictionary<string, AvailableLevelInfo> AvailableLevelInfo { get; set; } 
        static public Texture2D StretchedFishSprites { get; set; }
        static public SoundEffect die { get; set; }
        static public SoundEffect splode_1 { get; set; }
        static public SoundEffect splode_2 { get; set; }
        static public SoundEffect splode_3 { get; set; }
        static public SoundEffect splode_4 { get; set; }
        static public SoundEffect splode_5 { get; set; }
        static public SoundEffect toss_1 { get; set; }
        static public SoundEffect toss_2 { get; set; }
        static public SoundEffect toss_3 { get; set; }
        static public SoundEffect toss_4 { get; set; }
        static public SoundEffect toss_5 { get; set; }

        /// <summary>
        /// Returns exactly what GetFile returns for every name.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
			switch(memberName)
			{
				case  "AvailableLevelInfo":
					return AvailableLevelInfo;
				case  "StretchedFishSprites":
					return StretchedFishSprites;
				case  "die":
					return die;
				case  "splode_1":
					return splode_1;
				case  "splode_2":
					return splode_2;
				case  "splode_3":
					return splode_3;
				case  "splode_4":
					return splode_4;
				case  "splode_5":
					return splode_5;
				case  "toss_1":
					return toss_1;
				case  "toss_2":
					return toss_2;
				case  "toss_3":
					return toss_3;
				case  "toss_4":
					return toss_4;
				case  "toss_5":
					return toss_5;
			}
			return null;
		}

		/// <summary>
		/// Names are matched case-sensitively, so "Die" returns null rather than the die sound.
		/// </summary>
		public static object GetFile(string memberName)
		{
			switch(memberName)
			{
				case  "AvailableLevelInfo":
					return AvailableLevelInfo;
				case  "StretchedFishSprites":
					return StretchedFishSprites;
				case  "die":
					return die;
				case  "splode_1":
					return splode_1;
				case  "splode_2":
					return splode_2;
				case  "splode_3":
					return splode_3;
				case  "splode_4":
					return splode_4;
				case  "splode_5":
					return splode_5;
				case  "toss_1":
					return toss_1;
				case  "toss_2":
					return toss_2;
				case  "toss_3":
					return toss_3;
				case  "toss_4":
					return toss_4;
				case  "toss_5":
					return toss_5;
			}
			return null;
		}
        public static bool IsInitialized { get; private set; }
        public static bool ShouldStopLoading { get; set; }
		public static void Initialize()
		{
			{
                // Skips the CSV read when the dictionary already exists, so a second Initialize
                // keeps the current level data but still runs every asset load below.
                if (AvailableLevelInfo == null)
                {
                    // The delimiter is a static setting shared by all CSV reads, so it is switched
                    // to a comma only for this file and then put back for other callers.
                    char oldDelimiter = FlatRedBall.IO.Csv.CsvFileManager.Delimiter;
                    FlatRedBall.IO.Csv.CsvFileManager.Delimiter = ',';
                    // Rows go into a local dictionary and are assigned only after the read
                    // completes, so the property stays null until the dictionary is fully filled.
                    var availableLevelInfoForFlatRedBallDictionary = new Dictionary<string, SuperGrumpOff.DataTypes.AvailableLevelInfo>();
                    FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeDictionary<string,SuperGrumpOff.DataTypes.AvailableLevelInfo>("content/globalcontent/availablelevelinfo.csv", availableLevelInfoForFlatRedBallDictionary);
                    FlatRedBall.IO.Csv.CsvFileManager.Delimiter = oldDelimiter;
                    AvailableLevelInfo = availableLevelInfoForFlatRedBallDictionary;
                }
			}
			{
                StretchedFishSprites = FlatRedBall.FlatRedBallServices.Load<Texture2D>(@"content/globalcontent/stretchedfishsprites.png", ContentManagerName);
			}
			{
                die = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/die", ContentManagerName);
			}
			{
                splode_1 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/splode_1", ContentManagerName);
			}
			{
                splode_2 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/splode_2", ContentManagerName);
			}
			{
                splode_3 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/splode_3", ContentManagerName);
			}
			{
                splode_4 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/splode_4", ContentManagerName);
			}
			{
                splode_5 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/splode_5", ContentManagerName);
			}
			{
                toss_1 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/toss_1", ContentManagerName);
			}
			{
                toss_2 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/toss_2", ContentManagerName);
			}
			{
                toss_3 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/toss_3", ContentManagerName);
			}
			{
                toss_4 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/toss_4", ContentManagerName);
			}
			{
                toss_5 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/sound/toss_5", ContentManagerName);
			}

            // Set only after every load above returns, so an exception from any load leaves it
            // false.
            IsInitialized = true;

		}


        public static void Reload(object whatToReload)
        {
            // Reference comparison: only the exact dictionary instance triggers a reload; any
            // other object, including a single AvailableLevelInfo entry, is ignored.
            if(whatToReload == AvailableLevelInfo)
            {
                char oldDelimiter = FlatRedBall.IO.Csv.CsvFileManager.Delimiter;
                FlatRedBall.IO.Csv.CsvFileManager.Delimiter = ',';
                // Cleared and refilled rather than replaced, so references to the dictionary stay
                // valid. Entries already taken out of it, such as the one GameData stores, keep
                // pointing at the old objects.
                AvailableLevelInfo.Clear();
                FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeDictionary<string,SuperGrumpOff.DataTypes.AvailableLevelInfo>("content/globalcontent/availablelevelinfo.csv", AvailableLevelInfo);
                FlatRedBall.IO.Csv.CsvFileManager.Delimiter = oldDelimiter;
            }
        }


	}
}
