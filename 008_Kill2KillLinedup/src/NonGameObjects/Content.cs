namespace Kill2Kill_Linedup.NonGameObjects
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;

	using Microsoft.Xna.Framework.Graphics;

	using FlatRedBall;
	using FlatRedBall.Audio;
	using FlatRedBall.Graphics;
	using FlatRedBall.Graphics.Animation;
	using FlatRedBall.Graphics.Particle;
	using FlatRedBall.IO;

	/// <summary>
	/// Class loading and holding all graphics, animations, fonts, sounds and levels
	/// </summary>
	public class Content
	{
		// Directories
		public const string strADDTORELATIVEDIRECTORY = "Content/";
		private const string strGRAPHICSDIRECTORY = "Graphics/";
		private const string strLEVELSDIRECTORY = "Levels/";
		private const string strFONTDIRECTORY = "Fonts/";
		private const string strSOUNDDIRECTORY = "Sound/";

		// Levels
		public const string strLVL_KILLBASE = "lvlKillbase.xml";

		// Relative directory before the content directory was added
		private string strOriginalRelativeDirectory;

		// Character
		public Texture2D texSinglePixel;
		public Texture2D texChaBodyIdle;
		public Texture2D texChaLegsIdle;
		public AnimationChain[] aniChaLegsRun;
		public Texture2D texChaFrontArmPistol;
		public Texture2D texChaPistol;
		public Texture2D texChaBackArmPistol;
		public AnimationChain[] aniChaFrontArmPistolFire;
		public AnimationChain[] aniChaPistolFire;
		public AnimationChain[] aniChaBackArmPistolFire;
		public Texture2D texChaFrontArmMachinegun;
		public Texture2D texChaMachinegun;
		public Texture2D texChaBackArmMachinegun;
		public AnimationChain[] aniChaFrontArmMachinegunFire;
		public AnimationChain[] aniChaMachinegunFire;
		public AnimationChain[] aniChaBackArmMachinegunFire;
		public Texture2D texChaFrontArmShotgun;
		public Texture2D texChaShotgun;
		public Texture2D texChaBackArmShotgun;
		public AnimationChain[] aniChaFrontArmShotgunFire;
		public AnimationChain[] aniChaShotgunFire;
		public AnimationChain[] aniChaBackArmShotgunFire;
		public AnimationChain[] aniChaRespawn;
		public AnimationChain[] aniChaDieFront;
		public AnimationChain[] aniChaDieBack;

		// World
		public Texture2D texTileSet;
		public Texture2D texBack1;
		public Texture2D texBack2;
		public Texture2D texWorldWall;
		public Texture2D texWorldWall1;
		public Texture2D texWorldWall2;
		public Texture2D texWorldWall3;
		public Texture2D texWorldWall4;
		public Texture2D texBullet;
		public Texture2D texPickupMachinegun;
		public Texture2D texPickupShotgun;
		public Texture2D texPickupHealth;

		// Effects
		public Texture2D texWeaponFlame0;
		public Texture2D texWeaponFlame1;
		public Texture2D texWeaponFlame2;

		// HUD
		public Texture2D texHUDPistol;
		public Texture2D texHUDMachinegun;
		public Texture2D texHUDShotgun;

		// Menu and titles
		public Texture2D texMenuK2KLogo;
		public Texture2D texExpertGuide;
		public Texture2D texTitleFRB;
		public Texture2D texTitleObraNia;

		// Particles
		public EmitterList objEmitterList;

		// Fonts
		public BitmapFont fntHUD1;
		public BitmapFont fntMenu1_32;
		public BitmapFont fntMenu1_26;
		public BitmapFont fntMenu1_52;

		/// <summary>
		/// Relative directory before the content directory was added
		/// </summary>
		public string OriginalRelativeDirectory { get { return strOriginalRelativeDirectory; } }

		/// <summary>
		/// Initializes the content and moves the relative directory into the content directory
		/// </summary>
		public Content()
		{
			// The original directory is kept so sound, which is addressed from it, can be loaded
			// later.
			strOriginalRelativeDirectory = FileManager.RelativeDirectory;
			// From here on all loads in this class are relative to the content directory.
			FileManager.RelativeDirectory += strADDTORELATIVEDIRECTORY;
		}

		/// <summary>
		/// Loads a level from its XML file
		/// </summary>
		/// <param name="strFile">File name inside the levels directory</param>
		/// <returns>Loaded level data</returns>
		public LevelData LoadLevel(string strFile)
		{
			XmlSerializer objSerializer = new XmlSerializer(typeof(LevelData));

			// No DTDs and no external resources
			XmlReaderSettings objSettings = new XmlReaderSettings();
			// DTD processing is prohibited and no resolver is set, so the level file cannot pull
			// in external entities or files.
			objSettings.DtdProcessing = DtdProcessing.Prohibit;
			objSettings.XmlResolver = null;

			// The path is built with the content folder prefix again, so it is resolved against
			// the process working directory, not FileManager.RelativeDirectory.
			using (FileStream objStream = new FileStream(strADDTORELATIVEDIRECTORY + strLEVELSDIRECTORY + strFile, FileMode.Open))
			using (XmlReader objReader = XmlReader.Create(objStream, objSettings))
			{
				return (LevelData)objSerializer.Deserialize(objReader);
			}
		}

		/// <summary>
		/// Loads all content needed for the game
		/// </summary>
		/// <returns>True if the content was loaded</returns>
		public bool LoadGameContent()
		{
			return LoadContent("ApplicationContentManager", "Game");
		}

		/// <summary>
		/// Loads the content of a screen into a content manager
		/// </summary>
		/// <param name="strContentManager">Content manager to load into</param>
		/// <param name="strScreen">Screen the content belongs to</param>
		/// <returns>True if content for the screen exists and was loaded</returns>
		public bool LoadContent(string strContentManager, string strScreen)
		{
			// Only the "Game" screen has content; any other name loads nothing and returns false.
			if (strScreen.Equals("Game"))
			{
				// Character
				LoadTexture(ref texSinglePixel, "tex1Pixel", strContentManager);
				LoadTexture(ref texChaBodyIdle, "Character/texChaBody_Idle", strContentManager);
				LoadTexture(ref texChaLegsIdle, "Character/texChaLegs_Idle", strContentManager);
				LoadAnimation(ref aniChaLegsRun, "Character/aniChaLegs_Run", "Character/aniChaLegs_Run_L", strContentManager);

				// Pistol
				LoadTexture(ref texChaFrontArmPistol, "Character/Weaponry/Pistol/texChaFrontArmPistol", strContentManager);
				LoadTexture(ref texChaPistol, "Character/Weaponry/Pistol/texChaPistol", strContentManager);
				LoadTexture(ref texChaBackArmPistol, "Character/Weaponry/Pistol/texChaBackArmPistol", strContentManager);
				LoadAnimation(ref aniChaFrontArmPistolFire, "Character/Weaponry/Pistol/aniChaFrontArmPistolFire", "Character/Weaponry/Pistol/aniChaFrontArmPistolFire_L", strContentManager);
				LoadAnimation(ref aniChaBackArmPistolFire, "Character/Weaponry/Pistol/aniChaBackArmPistolFire", "Character/Weaponry/Pistol/aniChaBackArmPistolFire_L", strContentManager);
				LoadAnimation(ref aniChaPistolFire, "Character/Weaponry/Pistol/aniChaPistolFire", "Character/Weaponry/Pistol/aniChaPistolFire_L", strContentManager);

				// Machinegun
				LoadTexture(ref texChaFrontArmMachinegun, "Character/Weaponry/Machinegun/texChaFrontArmMachinegun", strContentManager);
				LoadTexture(ref texChaMachinegun, "Character/Weaponry/Machinegun/texChaMachinegun", strContentManager);
				LoadTexture(ref texChaBackArmMachinegun, "Character/Weaponry/Machinegun/texChaBackArmMachinegun", strContentManager);
				LoadAnimation(ref aniChaFrontArmMachinegunFire, "Character/Weaponry/Machinegun/aniChaFrontArmMachinegunFire", "Character/Weaponry/Machinegun/aniChaFrontArmMachinegunFire_L", strContentManager);
				LoadAnimation(ref aniChaBackArmMachinegunFire, "Character/Weaponry/Machinegun/aniChaBackArmMachinegunFire", "Character/Weaponry/Machinegun/aniChaBackArmMachinegunFire_L", strContentManager);
				LoadAnimation(ref aniChaMachinegunFire, "Character/Weaponry/Machinegun/aniChaMachinegunFire", "Character/Weaponry/Machinegun/aniChaMachinegunFire_L", strContentManager);

				// Shotgun
				LoadTexture(ref texChaFrontArmShotgun, "Character/Weaponry/Shotgun/texChaFrontArmShotgun", strContentManager);
				LoadTexture(ref texChaShotgun, "Character/Weaponry/Shotgun/texChaShotgun", strContentManager);
				LoadTexture(ref texChaBackArmShotgun, "Character/Weaponry/Shotgun/texChaBackArmShotgun", strContentManager);
				LoadAnimation(ref aniChaFrontArmShotgunFire, "Character/Weaponry/Shotgun/aniChaFrontArmShotgunFire", "Character/Weaponry/Shotgun/aniChaFrontArmShotgunFire_L", strContentManager);
				LoadAnimation(ref aniChaBackArmShotgunFire, "Character/Weaponry/Shotgun/aniChaBackArmShotgunFire", "Character/Weaponry/Shotgun/aniChaBackArmShotgunFire_L", strContentManager);
				LoadAnimation(ref aniChaShotgunFire, "Character/Weaponry/Shotgun/aniChaShotgunFire", "Character/Weaponry/Shotgun/aniChaShotgunFire_L", strContentManager);

				// Respawn and dying
				LoadAnimation(ref aniChaRespawn, "Character/aniChaRespawn", "Character/aniChaRespawn", strContentManager);
				LoadAnimation(ref aniChaDieFront, "Character/aniChaDieFront", "Character/aniChaDieFront_L", strContentManager);
				LoadAnimation(ref aniChaDieBack, "Character/aniChaDieBack", "Character/aniChaDieBack_L", strContentManager);

				// World
				LoadTexture(ref texTileSet, "World/texTileSet", strContentManager);
				LoadTexture(ref texBack1, "World/texBack1", strContentManager);
				LoadTexture(ref texWorldWall, "World/texWall", strContentManager);
				LoadTexture(ref texWorldWall1, "World/texWall1", strContentManager);
				LoadTexture(ref texWorldWall2, "World/texWall2", strContentManager);
				LoadTexture(ref texWorldWall3, "World/texWall3", strContentManager);
				LoadTexture(ref texWorldWall4, "World/texWall4", strContentManager);
				LoadTexture(ref texBullet, "Bullet/texBullet", strContentManager);
				LoadTexture(ref texPickupMachinegun, "World/texPickupMachinegun", strContentManager);
				LoadTexture(ref texPickupShotgun, "World/texPickupShotgun", strContentManager);
				LoadTexture(ref texPickupHealth, "World/texPickupHealth", strContentManager);

				// Effects
				LoadTexture(ref texWeaponFlame0, "Effects/texWeaponFlame0", strContentManager);
				LoadTexture(ref texWeaponFlame1, "Effects/texWeaponFlame1", strContentManager);
				LoadTexture(ref texWeaponFlame2, "Effects/texWeaponFlame2", strContentManager);

				// HUD
				LoadTexture(ref texHUDPistol, "HUD/texHUDPistol", strContentManager);
				LoadTexture(ref texHUDMachinegun, "HUD/texHUDMachinegun", strContentManager);
				LoadTexture(ref texHUDShotgun, "HUD/texHUDShotgun", strContentManager);

				// Menu and titles
				LoadTexture(ref texMenuK2KLogo, "Menu/texK2KLogo", strContentManager);
				LoadTexture(ref texExpertGuide, "Menu/texExpertGuide", strContentManager);
				LoadTexture(ref texTitleFRB, "texTitleFRB", strContentManager);
				LoadTexture(ref texTitleObraNia, "texTitleObraNia", strContentManager);

				// Runs after texBack1 is loaded, because it registers that texture in the
				// background list.
				LoadBackgrounds();

				// Particles
				objEmitterList = FlatRedBallServices.Load<EmitterList>(strGRAPHICSDIRECTORY + "Effects/parGameParticles", strContentManager);

				// Fonts
				fntHUD1 = new BitmapFont(strFONTDIRECTORY + "fntHUD1.tga", strFONTDIRECTORY + "fntHUD1.fnt", strContentManager);
				fntMenu1_32 = new BitmapFont(strFONTDIRECTORY + "fntMenu1_32.tga", strFONTDIRECTORY + "fntMenu1_32.fnt", strContentManager);
				fntMenu1_26 = new BitmapFont(strFONTDIRECTORY + "fntMenu1_26.tga", strFONTDIRECTORY + "fntMenu1_26.fnt", strContentManager);
				fntMenu1_52 = new BitmapFont(strFONTDIRECTORY + "fntMenu1_52.tga", strFONTDIRECTORY + "fntMenu1_52.fnt", strContentManager);

				// Sound, loaded from the original relative directory
				FileManager.RelativeDirectory = strOriginalRelativeDirectory;
				AudioManager.Initialize(strADDTORELATIVEDIRECTORY + strSOUNDDIRECTORY + "SoundProject.xgs", strADDTORELATIVEDIRECTORY + strSOUNDDIRECTORY + "WaveBank01.xwb", strADDTORELATIVEDIRECTORY + strSOUNDDIRECTORY + "SoundBank01.xsb");
				FileManager.RelativeDirectory += strADDTORELATIVEDIRECTORY;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Refills the list of selectable backgrounds
		/// </summary>
		public void LoadBackgrounds()
		{
			// The list is cleared first so reloading content does not add the same key twice,
			// which the add would reject.
			Info.hshBackgrounds.Clear();
			Info.hshBackgrounds.Add("Background 1", texBack1);
		}

		/// <summary>
		/// Loads a texture from the graphics directory
		/// </summary>
		/// <param name="texTarget">Texture to be filled</param>
		/// <param name="strSprite">File inside the graphics directory</param>
		/// <param name="strContentManager">Content manager to load into</param>
		public void LoadTexture(ref Texture2D texTarget, string strSprite, string strContentManager)
		{
			texTarget = FlatRedBallServices.Load<Texture2D>(strGRAPHICSDIRECTORY + strSprite, strContentManager);
		}

		/// <summary>
		/// Loads an animation facing right and one facing left from the graphics directory
		/// </summary>
		/// <param name="aniTarget">Animation pair to be filled, index 0 right and index 1 left</param>
		/// <param name="strAnimation">File of the right facing animation</param>
		/// <param name="strAnimationLeft">File of the left facing animation</param>
		/// <param name="strContentManager">Content manager to load into</param>
		public void LoadAnimation(ref AnimationChain[] aniTarget, string strAnimation, string strAnimationLeft, string strContentManager)
		{
			AnimationChain[] arrAnimations = new AnimationChain[2];
			// Only the first chain of each file is used; index 0 is the right facing chain and
			// index 1 the left facing one.
			arrAnimations[0] = FlatRedBallServices.Load<AnimationChainList>(strGRAPHICSDIRECTORY + strAnimation, strContentManager)[0];
			arrAnimations[1] = FlatRedBallServices.Load<AnimationChainList>(strGRAPHICSDIRECTORY + strAnimationLeft, strContentManager)[0];
			// The target is assigned only after both loads succeed, so a failed load leaves the
			// previous pair in place.
			aniTarget = arrAnimations;
		}
	}
}
