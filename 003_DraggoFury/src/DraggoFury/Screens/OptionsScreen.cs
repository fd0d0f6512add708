/*
 * Edits sound-effect volume, music volume and difficulty on a scene-based options page built on
 * TitleScreen. Initialize finds the label and value texts in the scene. CustomInitialize groups
 * them into three OptionsMenu rows, fills the values from GameSettings.Current and attaches left
 * and right selector indicators. Each frame the menu handles keyboard navigation, and releasing
 * Left or Right changes the selected row through OnLeftRight. Volume changes reach the playlist at
 * once, but all values are written to the settings and saved only in OnEscape.
 */
namespace DraggoFury.Screens
{
    using Microsoft.Xna.Framework.Graphics;
	using FlatRedBall;
	using FlatRedBall.Input;
	using FlatRedBall.Instructions;
	using FlatRedBall.Gui;
	using System;
	using System.Collections.Generic;
	using FlatRedBall.Graphics.Animation;
	using FlatRedBall.Graphics.Model;
	using FlatRedBall.Graphics.Particle;
	using FlatRedBall.Graphics;
	using FlatRedBall.Input;
	using FlatRedBall.IO;
	using FlatRedBall.Math;
	using FlatRedBall.Math.Geometry;
	using FlatRedBall.Math.Splines;
	using FlatRedBall.Audio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
	using Keys = Microsoft.Xna.Framework.Input.Keys;
public class OptionsScreen : TitleScreen
	{
		
		FlatRedBall.Scene OptionsScene;
		Text soundFxTXT;
		Text soundFxLabel;
		Text musicVolumeLabel;
		Text musicVolumeTXT;
		Sprite cursorSprite;
		Text gameDifficultyLabel;
		Text gameDifficultyTXT;
		OptionsMenu optionsMenu;
		SelectorIndicator leftIndicator;
		SelectorIndicator rightIndicator;
    
        
        public  OptionsScreen ()
        {
		}

        #region //Methods    
        
        public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(GetContentManagerName());
			OptionsScene = FlatRedBallServices.Load<FlatRedBall.Scene>(StringTable.Get(341922890), GetContentManagerName());
			soundFxTXT = OptionsScene.Texts.FindByName(StringTable.Get(341922841));
			soundFxTXT.AdjustPositionForPixelPerfectDrawing = true;
			soundFxLabel = OptionsScene.Texts.FindByName(StringTable.Get(341922864));
			soundFxLabel.AdjustPositionForPixelPerfectDrawing = true;
			musicVolumeLabel = OptionsScene.Texts.FindByName(StringTable.Get(341922855));
			musicVolumeLabel.AdjustPositionForPixelPerfectDrawing = true;
			musicVolumeTXT = OptionsScene.Texts.FindByName(StringTable.Get(341923802));
			musicVolumeTXT.AdjustPositionForPixelPerfectDrawing = true;
			cursorSprite = OptionsScene.Sprites.FindByName(StringTable.Get(341915126));
			gameDifficultyLabel = OptionsScene.Texts.FindByName(StringTable.Get(341923826));
			gameDifficultyLabel.AdjustPositionForPixelPerfectDrawing = true;
			gameDifficultyTXT = OptionsScene.Texts.FindByName(StringTable.Get(341923811));
			gameDifficultyTXT.AdjustPositionForPixelPerfectDrawing = true;
			
			base.Initialize(addToManagers);
		}

		public override void AddToManagers()
		{

            base.AddToManagers();
            // CustomInitialize builds the rows from texts found in Initialize, so it must run
            // after Initialize.
            CustomInitialize();
		}
		
		public override void Activity(bool firstTimeCalled)
		{
			base.Activity (firstTimeCalled);
			if (!IsActivityFinished())
			{
				
				CustomActivity(firstTimeCalled);
			}
			OptionsScene.ManageAll();
			
		}

		public override void Destroy()
		{
			if (UnloadsContentManagerWhenDestroyed())
			{
				// Content is unloaded only when this screen unloads its content manager and the
				// manager's name differs from the string-table name.
				OptionsScene.RemoveFromManagers(GetContentManagerName() != StringTable.Get(341905506));
			}
			else
			{
				OptionsScene.RemoveFromManagers(false);
			}
			if (soundFxTXT != null)
			{
				soundFxTXT.Detach();
				TextManager.RemoveText(soundFxTXT);
			}
			if (soundFxLabel != null)
			{
				soundFxLabel.Detach();
				TextManager.RemoveText(soundFxLabel);
			}
			if (musicVolumeLabel != null)
			{
				musicVolumeLabel.Detach();
				TextManager.RemoveText(musicVolumeLabel);
			}
			if (musicVolumeTXT != null)
			{
				musicVolumeTXT.Detach();
				TextManager.RemoveText(musicVolumeTXT);
			}
			if (cursorSprite != null)
			{
				cursorSprite.Detach();
				SpriteManager.RemoveSprite(cursorSprite);
			}
			if (gameDifficultyLabel != null)
			{
				gameDifficultyLabel.Detach();
				TextManager.RemoveText(gameDifficultyLabel);
			}
			if (gameDifficultyTXT != null)
			{
				gameDifficultyTXT.Detach();
				TextManager.RemoveText(gameDifficultyTXT);
			}

			base.Destroy();
			CustomDestroy();
		}
		public override void PostInitialize()
		{
            base.PostInitialize();
        }
		
		public override void AddToManagersBottomUp()
		{
			base.AddToManagersBottomUp();
			OptionsScene.AddToManagers(mLayer);
}
        public override void ConvertToManuallyUpdated()
        {
			base.ConvertToManuallyUpdated();
			OptionsScene.ConvertToManuallyUpdated();
			TextManager.ConvertToManuallyUpdated(soundFxTXT);
			TextManager.ConvertToManuallyUpdated(soundFxLabel);
			TextManager.ConvertToManuallyUpdated(musicVolumeLabel);
			TextManager.ConvertToManuallyUpdated(musicVolumeTXT);
			SpriteManager.ConvertToManuallyUpdated(cursorSprite);
			TextManager.ConvertToManuallyUpdated(gameDifficultyLabel);
			TextManager.ConvertToManuallyUpdated(gameDifficultyTXT);
        }
		public static void LoadStaticContent(string contentManagerName)
		{
			CustomLoadStaticContent(contentManagerName);
		}

		private void CustomInitialize()
		{
			List<OptionsMenu.OptionRow> rows = new List<OptionsMenu.OptionRow>();
			rows.Add(new OptionsMenu.OptionRow { Label = soundFxLabel, Value = soundFxTXT });
			rows.Add(new OptionsMenu.OptionRow { Label = musicVolumeLabel, Value = musicVolumeTXT });
			rows.Add(new OptionsMenu.OptionRow { Label = gameDifficultyLabel, Value = gameDifficultyTXT });

			// Row order fixes SelectedIndex: 0 is sound effects, 1 is music volume, 2 is
			// difficulty. OnLeftRight reads the row at SelectedIndex.
			optionsMenu = new OptionsMenu(rows, cursorSprite, null);
			optionsMenu.SetOffset(0, 130);
			// The cursor is shifted 100 units further along -X after the menu has applied its
			// offset.
			cursorSprite.X -= 100f;

			// Loads the stored settings into the texts and the playlist before the indicators are
			// created.
			SetVariables(false);

			GetMessageText().DisplayText = StringTable.Get(341923732);
			GetLevelText().Visible = false;
			GetScoreText().Visible = false;
			GetTimerText().DisplayText = StringTable.Get(341923718);

			CreateIndicators();
		}

		private void CreateIndicators()
		{
			leftIndicator = new SelectorIndicator(StringTable.Get(341905506));
			rightIndicator = new SelectorIndicator(StringTable.Get(341905506));
			optionsMenu.SetLeftAnchor(leftIndicator);
			optionsMenu.SetRightAnchor(rightIndicator);
			optionsMenu.ChangeBehaviorSetSelected();
		}

		private void CustomActivity(bool firstTimeCalled)
		{
			optionsMenu.HandleKeyboardNavigation();
			// KeyReleased fires once per release, so holding an arrow key changes the value by
			// only one step.
			if (InputManager.Keyboard.KeyReleased(Keys.Left) || InputManager.Keyboard.KeyReleased(Keys.Right))
			{
				OnLeftRight();
			}
		}

		private void CustomDestroy()
		{
			// The indicators are created in CreateIndicators and destroyed here, after
			// base.Destroy.
			leftIndicator.Destroy();
			rightIndicator.Destroy();
		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}

#endregion

    #region TextEvents

    public virtual void OnLeftRight()
    {
      try
      {
        // Any exception raised in this block is logged, and the frame continues.
        var text = optionsMenu.Rows[optionsMenu.SelectedIndex].Value;

        // The two numeric rows go through CalculateNewIndexValue and OnSelectChanged. The
        // difficulty row flips between "On" and "Off", and any other text becomes "On", so a
        // loaded enum name such as "Easy" turns into "On" on the first press.
        if (IsSelectionText(text))
        {
          int v = CalculateNewIndexValue(text.DisplayText);

          OnSelectChanged(text, v);
        } else if (IsToggleText(text))
        {
          if (text.DisplayText == "On")
          {
            text.DisplayText = "Off";
          } else
          {
            text.DisplayText = "On";
          }
        } 
      } catch(Exception ex)
      {
        ErrorReporter.LogError(ex);
      }
    }

    private bool IsSelectionText(Text text)
    {
      // IsGameMode matches the music volume text, so both numeric rows count as selection texts.
      return IsVolumeText(text) || IsGameMode(text);
    }

    private bool IsGameMode(Text text)
    {
      return text == musicVolumeTXT;
    }

    private bool IsVolumeText(Text text)
    {
      return text == soundFxTXT;
    }

    private bool IsToggleText(Text text)
    {
      return text == gameDifficultyTXT;
    }

    private void OnSelectChanged(Text text, int newValue)
    {
      if (IsVolumeText(text))
      {
        MusicPlaylist.SetEffectsVolume(newValue);

        // The text changes only when the playlist reports back the value just set, so a rejected
        // value leaves the display unchanged. The sound plays only in that case.
        if (MusicPlaylist.GetEffectsVolume() == newValue)
        {
          text.DisplayText = newValue.ToString(CultureInfo.InvariantCulture);
          MusicPlaylist.PlaySound(StringTable.Get(341916707));
        }
      } else if (IsGameMode(text))
      {
        // Logged before and after the change, so the log shows whether SetMusicVolume took effect.
        ErrorReporter.LogInfo("GameMode: " + MusicPlaylist.GetMusicVolume() + "Text: " + newValue);
        MusicPlaylist.SetMusicVolume(newValue);
        ErrorReporter.LogInfo("GameMode: " + MusicPlaylist.GetMusicVolume() + "Text: " + newValue);

        if (MusicPlaylist.GetMusicVolume() == newValue)
        {
          text.DisplayText = newValue.ToString(CultureInfo.InvariantCulture);
        }
      }
    }

    private int CalculateNewIndexValue(string text)
    {
      int number = 0;

      // The range is 1 to 10: Left lowers the value down to 1, and any other release raises it up
      // to 10. For example, "5" gives 4 on Left and 6 on Right, while "1" stays 1 on Left. Text
      // that does not parse returns 0.
      if (Int32.TryParse(text, out number))
      {
        if (InputManager.Keyboard.KeyReleased(Keys.Left))
        {
          if (number > 1)
            number--;
        }
        else if (number < 10)
            number++;       
      }

      return number;
    }
    #endregion

    protected override void OnEscape()
    {
			try
			{
				// The texts are written back into GameSettings.Current before saving. An exception
				// anywhere in this block skips base.OnEscape.
				SetVariables(true);

				GameSettings.Save();

				base.OnEscape();
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex);
      }
		}

    private void SetVariables(bool toConfig)
    {
      if(toConfig)
      {
        // GetIntValue uses int.Parse, which throws on non-numeric text; OnEscape catches that.
        GameSettings.Current.SetMusicVolume(GetIntValue(musicVolumeTXT));
        GameSettings.Current.SetEffectsVolume(GetIntValue(soundFxTXT));
        GameSettings.Current.SetDifficulty(GetEnumValue(gameDifficultyTXT.DisplayText));
      }
      else
      {
			  musicVolumeTXT.DisplayText = GameSettings.Current.GetMusicVolume().ToString(CultureInfo.InvariantCulture);
				soundFxTXT.DisplayText = GameSettings.Current.GetEffectsVolume().ToString(CultureInfo.InvariantCulture);
				gameDifficultyTXT.DisplayText = GameSettings.Current.GetDifficulty().ToString();

				// Pushes the stored volumes into the playlist so the audio matches the values just
				// displayed.
				MusicPlaylist.SetEffectsVolume(GameSettings.Current.GetEffectsVolume());
				MusicPlaylist.SetMusicVolume(GameSettings.Current.GetMusicVolume());
      }
    }

    private GameSettings.Difficulty GetEnumValue(string text)
    {
      // "Off" and the enum name "Hard" map to Hard; any other text maps to Easy.
      if (text == "Off" || text == "Hard")
        return GameSettings.Difficulty.Hard;

      return GameSettings.Difficulty.Easy;
    }
    public int GetIntValue(Text txt)
    {
      return int.Parse(txt.DisplayText);
    }

    }
	
    
}
