/*
 * Clears finished objects from the gameplay screen once per pass and turns enemy deaths into
 * rewards and effects. The pass first handles the marcher's death, then goes over the text,
 * minion, pop-effect, enemy, player-blast, ground-item and enemy-blast lists in turn. Each list is
 * walked from its end, so indices still to be visited stay valid if Destroy takes an entity out of
 * its list. A defeated enemy grants XP, may unlock parts and fire a dying ability, and gets a
 * particle burst that is tracked in EnemyPopList until that pop reports IsDead.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Screens;

namespace MarchToTheMoon.Screens
{
	public partial class Gameplay : Screen
	{
		void RemoveFinished()
		{
			// The death message runs once, only after the marcher has finished fading and only if
			// the level was not already won; deathMessageShown stops it repeating on later passes.
			if (TheMarcher.isDead && !TheMarcher.Fading() && !levelDefeated && !deathMessageShown)
			{
				GlobalData.audio.AddSFX("died_" + GlobalData.rand.Next(1, 3));
				deathMessageShown = true;
				Unlocker.UnlockBody(6);
				// The level end time is set six seconds before the current pause-adjusted time.
				LevelEndTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - 6;
				TheMarcher.FadeOut();
				AddString("YOU HAVE DIED", 0, 0);
			}
			for (int i = Strings.Count - 1; i >= 0; i--)
			{
				
				// A text below -230 has left the bottom of the play area, so its text and its
				// background sprite at the same index are removed together.
				if (Strings[i].Y < -230)
				{
					
					TextManager.RemoveText(Strings[i]);
					SpriteManager.RemoveSprite(StringBackgrounds[i]);
				}
				
			}
			
			for (int i = Minions.Count - 1; i >= 0; i--)
			{
				bool del = false;
				if (Minions[i].Gone)
				{
					Minions[i].Destroy();
					del = true;
				}
				// The del flag keeps a minion that was just destroyed from being checked again.
				if (!del && Minions[i].MinionID == 82)
				{
					if (Minions[i].Y < -230)
						Minions[i].Destroy();
				}
			}
			for (int i = EnemyPopList.Count - 1; i >= 0; i--)
			{
				if (EnemyPopList[i].IsDead())
					EnemyPopList[i].Destroy();
			}

			for (int i = Enemies.Count - 1; i >= 0; i--)
			{
				
				// Y plus ScaleY is the enemy's top edge, so this is true only once the whole body
				// is below -230; Y = -250 with ScaleY = 15 gives -235.
				if (Enemies[i].Y + Enemies[i].Collision.ScaleY < -230)
				{
					if (Enemies[i].IsSuperDashing())
					{
						// A super-dashing enemy wraps to just above the top instead of counting as
						// missed; with ScaleY = 15 it restarts at Y = 320.
						Enemies[i].Y = 300 + Enemies[i].Collision.ScaleY + 5;
						Enemies[i].StopSuperDashing();
					}
					else
					{
						Enemies[i].Destroy();
						missedEnemies++;
					}
				}
				else if (Enemies[i].isDead)
				{
					
					if (Enemies[i].isBoss)
					{
						if (Enemies[i].Name.Equals("Plasma Rat"))
						{
							Unlocker.UnlockBody(3);
						}
						else if (Enemies[i].Name.Equals("Rat Maker"))
						{
							Unlocker.UnlockHead(5);
						}
						else if (Enemies[i].Name.Equals("Nega Goblin"))
						{
							Unlocker.UnlockLegs(4);
						}
						else if (Enemies[i].Name.Equals("Gob Maker"))
						{
							Unlocker.UnlockBody(9);
						}
						else if (Enemies[i].Name.Equals("UFO"))
						{
							Unlocker.UnlockHead(4);
						}
						else if (Enemies[i].Name.Equals("Alien Champion"))
						{
							Unlocker.UnlockLegs(5);
						}
						else if (Enemies[i].Name.Equals("Space Chicken Hero"))
						{
							Unlocker.UnlockBody(5);
						}
						else if (Enemies[i].Name.Equals("Space Cow Hero"))
						{
							Unlocker.UnlockHead(9);
						}
					}
					
					Unlocker.UnlockLegs(2);
					if (Enemies[i].EndSFX != null)
					    GlobalData.audio.AddSFX(Enemies[i].EndSFX);
					TheMarcher.EarnXP(Enemies[i].XP);
					float PopWidth = 0;
					float PopHeight = 0;
					int numparticles = 0;
					// A level-up adds its own 350-particle pop at the marcher before the enemy's
					// pop, so each later EnemyPopList[Count - 1] refers to the enemy's pop.
					if (TheMarcher.JustLeveled)
					{
						HUD.SetLevel(TheMarcher.saveInfo.level);
						TheMarcher.JustLeveled = false;
						EnemyPopList.Add(new MarchToTheMoon.Entities.EnemyPop(ContentManagerName));
						PopWidth = 350;
						PopHeight = 350;
						numparticles = 350;
						for (int p = 0; p < numparticles; p++)
						{
							Sprite spr = new Sprite();
							SpriteManager.AddSprite(spr);
							spr.X = TheMarcher.X;
							spr.Y = TheMarcher.Y;
							spr.ScaleX = 4;
							spr.ScaleY = 4;
							spr.PixelSize = 2;
							EnemyPopList[EnemyPopList.Count - 1].Particles.Add(spr);
							SpriteManager.AddToLayer(spr, Layer2D);
						}

						EnemyPopList[EnemyPopList.Count - 1].CreateLeveledUp();

					}
					if (Enemies[i].Name.Equals("Bomb Bot"))
					{
						Ability a = Enemies[i].GetSuddenAbility(17);
						UseAbility(a, Enemies[i].X, Enemies[i].Y, false, Enemies[i]);
					}
					else if (Enemies[i].Name.Equals("Space Pig"))
					{
						if (GlobalData.currLevelID > 32)
						{
							Ability a = Enemies[i].GetSuddenAbility(134);
							UseAbility(a, Enemies[i].X, Enemies[i].Y, false, Enemies[i]);
						}
					}
					
					if (TheMarcher.saveInfo.experience > 9000)
					{
						Unlocker.UnlockHead(demoMaxLevels);
					}
					if (TheMarcher.saveInfo.level >= 20)
					{
						Unlocker.UnlockLegs(6);
					}
					if (TheMarcher.saveInfo.level >= 50)
					{
						Unlocker.UnlockBody(7);
					}
					if (TheMarcher.saveInfo.level >= 100)
					{
						Unlocker.UnlockHead(6);
					}
					EnemyPopList.Add(new MarchToTheMoon.Entities.EnemyPop(ContentManagerName));
					EnemyPopList[EnemyPopList.Count - 1].Create(Enemies[i].enemyID, (int)Enemies[i].X, (int)Enemies[i].Y);
					PopWidth = GlobalContent.EnemyData[Enemies[i].enemyID].CollisionX;
					PopHeight = GlobalContent.EnemyData[Enemies[i].enemyID].CollisionY;
					// The particle count is the mean of the enemy's collision sizes, so 40 by 20
					// gives 30 particles, and 90 for a boss.
					numparticles = ((int)(PopWidth) + (int)(PopHeight)) / 2;
					if (Enemies[i].isBoss)
					{
						numparticles *= 3;
					}
					for (int p = 0; p < numparticles; p++)
					{
						Sprite spr = new Sprite();
						SpriteManager.AddSprite(spr);
						spr.ScaleX = 4;
						spr.ScaleY = 4;
						spr.X = Enemies[i].X;
						spr.Y = Enemies[i].Y;
						EnemyPopList[EnemyPopList.Count - 1].Particles.Add(spr);
						SpriteManager.AddToLayer(spr, Layer2D);
					}
					// This second Create call runs only after the particle sprites have been added
					// to the pop.
					EnemyPopList[EnemyPopList.Count - 1].Create(Enemies[i].enemyID, PopWidth, PopHeight);
					Enemies[i].Destroy();
				}
			}

			for (int i = MarcherBlastList.Count - 1; i >= 0; i--)
			{
				if (OutOfBounds(MarcherBlastList[i]))
				{
					if (MarcherBlastList[i].MakesGround)
						CreateGroundItem(MarcherBlastList[i]);
					MarcherBlastList[i].Destroy();
				}
			}

			for (int i = GroundItemList.Count - 1; i >= 0; i--)
			{
				if (GroundItemList[i].IsDead())
				{
					GroundItemList[i].Destroy();
				}
			}


			for (int i = EnemyBlastList.Count - 1; i >= 0; i--)
			{
				if (EnemyBlastList[i].isDead)
				{
					EnemyBlastList[i].Destroy();
					continue;
				}
				if (OutOfBounds(EnemyBlastList[i]))
				{
					EnemyBlastList[i].Destroy();
					continue;
				}
			}

			
		}
		
		void RunEmitter(float X, float Y, float r, float g, float b, float velocity, int count)
		{
			
		}
		
		bool OutOfBounds(MarchToTheMoon.Entities.Blast blast)
		{
			if (blast.X > 450 && blast.XVelocity > 0)
				return true;
			if (blast.X < -450 && blast.XVelocity < 0)
				return true;
			if (blast.Y > 350 && blast.YVelocity > 0)
				return true;
			if (blast.Y < -230 && blast.YVelocity < 0)
				return true;
			return false;
		}
	}

}
