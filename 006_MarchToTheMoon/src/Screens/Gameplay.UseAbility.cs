/*
 * Turns one use of an ability into its effect on the Gameplay screen, using a single switch on the
 * ability's ID. Most cases build Blast projectiles and route them by team into MarcherBlastList or
 * EnemyBlastList. Others place GroundItems in GroundItemList, put a status on the user or on
 * enemies, heal the user, call CreateMinion, or spawn new enemies into Enemies. Every spawned
 * object follows the same order: construct it, configure it, call AddToManagers(Layer2D), then add
 * it to the list that tracks it. The method shares the screen's lists, totalEnemies,
 * GlobalData.rand and GlobalData.audio, and writes its results only through them and the user
 * object.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Model;

using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Utilities;

using MarchToTheMoon.Entities;
using System.Collections.Generic;

#endregion

namespace MarchToTheMoon.Screens
{
    public partial class Gameplay : Screen
    {
        /// <summary>
        /// Applies one use of an ability for one fighter. posX and posY are where most projectiles
        /// and ground items start. isHeroTeam picks the destination list and the base direction for
        /// shots that check it. user receives statuses, heals and continuous-fire settings, and
        /// supplies attack boosts. Nothing is returned. IDs without a case do nothing beyond the
        /// boost step, and the Potion of Chance case calls this method again with another ability.
        /// </summary>
        private void UseAbility(Ability ability, float posX, float posY, bool isHeroTeam, FighterBase user)
        {
            // Boosts are written onto the ability before any case runs, so they are in place when
            // a case later calls Build or AttackDamage1. Minions skip this step, so their ability
            // keeps whatever AttackMultiplier it already held. Every other fighter type, heroes
            // included, overwrites it on each use.
            if (user.MyType != FighterBase.FighterType.Minion)
            {
                ability.AttackMultiplier = user.GetAttackBoost();
                ability.TempPhysicalBoost(user.GetPhysicalBoost());
            }
            // Each case stands alone and ends with break. Some IDs share a body through stacked
            // labels: 26/101, 62/144, 111/142, 112/143 and 139/141. All sections share one
            // variable scope, which is why a later case can assign numBolts without declaring it
            // again.
            switch (ability.abilityID)
            {
                #region Arrow Shot
                case 0://Arrow Shot
                    GlobalData.audio.AddSFX("bow_start");
                    // number2 is truncated toward zero, so 2.9 gives 2 arrows. Any value that
                    // truncates below 1, including 0 and negatives, still gives one arrow.
                    int numArrows = (int)ability.number2;
                    if (numArrows < 1)
                        numArrows = 1;
                    for (int i = 0; i < numArrows; i++)
                    {
                        // Each arrow is its own Blast. Every Blast and GroundItem in this method
                        // is built with ContentManagerName and false, so it uses the screen's
                        // content manager.
                        Blast temp = new Blast(ContentManagerName, false);
                        temp.Build(ability);
                        temp.X = posX;
                        temp.Y = posY;
                        // Each arrow gets the ability's number3. The Call Beasts, Spirit Sweep and
                        // Gun cases copy number3 the same way.
                        temp.Number3 = ability.number3;
                        temp.SetCollision(5f, 16f);
                        temp.SetArt("BowArrow");
                        temp.Damage = ability.AttackDamage1();
                        float angle = 0;
                        // With one arrow the angle stays 0, the straight hero direction, and the
                        // fan formula below is skipped. It would divide by zero when numArrows is
                        // 1.
                        if (numArrows > 1)
                        {
                            // The formula spreads arrows evenly from -0.5 to +0.5 and then scales
                            // the spread by the arrow count over 17, so more arrows fan wider.
                            // With 3 arrows: i=0 gives -0.5 × 3/17 ≈ -0.088, i=1 gives 0, and i=2
                            // gives +0.088. With 5 arrows the outer pair reach ±0.147.
                            angle = (float)i / (float)(numArrows - 1) - .5f;
                            angle *= (float)numArrows / 17f;
                        }
                        // Arrow Shot never reads isHeroTeam. Every arrow uses the hero base
                        // direction of 0 plus its fan offset and goes into MarcherBlastList.
                        temp.SetVelocity(angle, 350f);
                        temp.AddToManagers(Layer2D);
                        MarcherBlastList.Add(temp);
                    }
                    break;
                #endregion
                // A Trap shot deals no damage itself and gets a square 22 by 22 hitbox. As in most
                // single-shot cases, it is added to the managers before its velocity is set.
                case 1://Trap
                    GlobalData.audio.AddSFX("trap_start");
                    Blast temp2 = new Blast(ContentManagerName, false);
                    temp2.Build(ability);
                    temp2.X = posX;
                    temp2.Y = posY;
                    temp2.DoesDamage = false;
                    temp2.SetCollision(22f, 22f);
                    temp2.SetArt("Trap");
                    temp2.AddToManagers(Layer2D);
                    // This is the team routing used by nearly every projectile case. The hero team
                    // fires at direction value 0 and the shot joins MarcherBlastList. Otherwise it
                    // fires at 1 and joins EnemyBlastList. Single shots use exactly 0 or 1, and
                    // fans add their offset to those bases.
                    if (isHeroTeam)
                    {
                        temp2.SetVelocity(0f, 300f);
                        MarcherBlastList.Add(temp2);
                    }
                    else
                    {
                        temp2.SetVelocity(1f, 300f);
                        EnemyBlastList.Add(temp2);
                    }
                    break;
                #region Call Beasts
                case 6://Call Beasts
                    GlobalData.audio.AddSFX("call_beasts");
                    // The beast count comes from number3, not number2, and is truncated. Unlike
                    // Arrow Shot, there is no minimum, so 0 or a negative number3 summons nothing.
                    int maxBeasts = (int)ability.number3;
                    for (int i = 0; i < maxBeasts; i++)
                    {
                        Blast beast = new Blast(ContentManagerName, false);
                        beast.Build(ability);
                        beast.Number3 = ability.number3;
                        // Random.Next excludes its upper bound. X is therefore a whole number from
                        // -350 to 350 inclusive, and Y from -400 to -271. Beasts ignore posX and
                        // posY and appear anywhere along that band.
                        beast.X = GlobalData.rand.Next(-350, 350 + 1);
                        beast.Y = GlobalData.rand.Next(-400, -270);
                        beast.SetCollision(10, 30);
                        beast.SetArt("A_Dog");
                        beast.Damage = ability.AttackDamage1();
                        // Beasts always move at direction 0, speed 300, and always join
                        // MarcherBlastList, whatever isHeroTeam says.
                        beast.SetVelocity(0f, 300f);
                        beast.AddToManagers(Layer2D);
                        MarcherBlastList.Add(beast);
                    }
                    break;
                #endregion
                // Call Beasts 2 matches Call Beasts, including its sound, count source and spawn
                // band. Only the 32 by 16 hitbox and the Hawk art differ.
                case 8://Call Beasts 2
                    GlobalData.audio.AddSFX("call_beasts");
                    int maxBeasts2 = (int)ability.number3;
                    for (int i = 0; i < maxBeasts2; i++)
                    {
                        Blast beast = new Blast(ContentManagerName, false);
                        beast.Build(ability);
                        beast.Number3 = ability.number3;
                        beast.X = GlobalData.rand.Next(-350, 350 + 1);
                        beast.Y = GlobalData.rand.Next(-400, -270);
                        beast.SetCollision(32, 16);
                        beast.SetArt("Hawk");
                        beast.Damage = ability.AttackDamage1();
                        beast.SetVelocity(0f, 300f);
                        beast.AddToManagers(Layer2D);
                        MarcherBlastList.Add(beast);
                    }
                    break;
                #region Fire Bolt
                case 9://Fire Bolt
                    GlobalData.audio.AddSFX("fire_bolt_start");
                    int numBolts = (int)ability.number2;
                    // Only an exact zero is raised to one bolt. A negative number2 stays negative,
                    // so the loop runs zero times and only the sound plays.
                    if (numBolts == 0)
                        numBolts = 1;
                    for (int i = 0; i < numBolts; i++)
                    {
                        Blast temp3 = new Blast(ContentManagerName, false);
                        temp3.Build(ability);
                        temp3.X = posX;
                        temp3.Y = posY;
                        temp3.SetCollision(5f, 16f);
                        temp3.SetArt("A_FireBall");
                        temp3.Damage = ability.AttackDamage1();
                        temp3.AddToManagers(Layer2D);
                        float angle = 0;
                        if (numBolts > 1)
                        {
                            // This is the same fan as Arrow Shot with the same divisor of 17. Two
                            // bolts land at -0.5 × 2/17 ≈ -0.059 and +0.059.
                            angle = (float)i / (float)(numBolts - 1) - .5f;
                            angle *= (float)numBolts / 17f;
                        }
                        if (isHeroTeam)
                        {
                            temp3.SetVelocity(angle, 350f);
                            MarcherBlastList.Add(temp3);
                        }
                        else
                        {
                            // Enemy bolts add 1 to the fan offset, so the same spread sits around
                            // the enemy base direction. Three bolts go out at about 0.912, 1.0 and
                            // 1.088.
                            temp3.SetVelocity(angle + 1, 350f);
                            EnemyBlastList.Add(temp3);
                        }
                    }
                    break;
                #endregion
                #region Wall of Fire
                // Wall of Fire plays no sound here. Its shot carries no Damage value and is
                // flagged to make ground.
                case 13://Wall of Fire
                    Blast fireWall = new Blast(ContentManagerName, false);
                    fireWall.Build(ability);
                    fireWall.X = posX;
                    fireWall.Y = posY;
                    fireWall.DoesDamage = false;
                    // Wall of Fire, Rush Cloud, Poison Bottle, Molotov, the Fire, Ice and No
                    // Movement runes, Vine Rune and Nuke Egg all pair DoesDamage = false with
                    // MakesGround = true. None of them assigns Damage.
                    fireWall.MakesGround = true;
                    fireWall.SetCollision(12, 14);
                    fireWall.SetArt("A_WallOfFireShot");
                    fireWall.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        fireWall.SetVelocity(0f, 300f);
                        MarcherBlastList.Add(fireWall);
                    }
                    else
                    {
                        fireWall.SetVelocity(1f, 300f);
                        EnemyBlastList.Add(fireWall);
                    }
                    break;
                #endregion
                #region Fire Blast
                case 14://Fire Blast
                    GlobalData.audio.AddSFX("fire_blast");
                    Blast fireBlast = new Blast(ContentManagerName, false);
                    fireBlast.Build(ability);
                    fireBlast.X = posX;
                    fireBlast.Y = posY;
                    // Both hitbox sides scale with number2, and number2 also goes to SetArt. With
                    // number2 = 2 the hitbox is 120 by 30. With number2 = 0 both sides are 0.
                    fireBlast.SetCollision(60f * ability.number2, 15 * ability.number2);
                    fireBlast.SetArt("A_FireBlast", ability.number2);
                    fireBlast.Damage = ability.AttackDamage1();

                    fireBlast.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        fireBlast.SetVelocity(0, 350f);
                        MarcherBlastList.Add(fireBlast);
                    }
                    else
                    {
                        fireBlast.SetVelocity(1, 350f);
                        EnemyBlastList.Add(fireBlast);
                    }
                    break;
                #endregion
                #region Eruption
                case 15://Eruption
                    GlobalData.audio.AddSFX("eruption");
                    // The number of eruptions is number2 truncated, with no minimum. Each
                    // GroundItem is created with ID 15, the ability's damage, the constants 1000
                    // and 1.30, and the literal true in the team slot, so isHeroTeam is never
                    // read. Each lands at a random X from -375 to 374 and Y from -170 to 299.
                    int numEnrupt = (int)ability.number2;
                    for (int i = 0; i < numEnrupt; i++)
                    {
                        GroundItem temp4 = new GroundItem(ContentManagerName, false);
                        temp4.Create(15, ability.AttackDamage1(), 1000f, 1.30, true, GlobalData.rand.Next(-375, 375),
                            GlobalData.rand.Next(-170, 300), 0f);
                        temp4.AddToManagers(Layer2D);
                        GroundItemList.Add(temp4);
                    }
                    break;
                #endregion
                case 16://Fire Walker
                    GlobalData.audio.AddSFX("fire_walker");
                    // Fire Walker spawns nothing. It puts a FireWalking status on the user, with
                    // number2 in the first numeric slot and the boosted attack damage in the
                    // second.
                    user.SetStatus(StatusManager.StatusName.FireWalking, ability.number2, ability.AttackDamage1());
                    break;
                case 17://Explosion
                    GlobalData.audio.AddSFX("explosion");
                    GroundItem explosion = new GroundItem(ContentManagerName, false);
                    // An explosion is a single GroundItem at posX, posY. It passes number2 in the
                    // third slot, where Eruption passes a fixed 1000, and 1.00 in the fourth.
                    explosion.Create(17, ability.AttackDamage1(), ability.number2, 1.00, isHeroTeam, posX, posY, 0f);
                    explosion.AddToManagers(Layer2D);
                    GroundItemList.Add(explosion);
                    break;
                #region Confusion Bolt
                case 18://Confusion Bolt
                    GlobalData.audio.AddSFX("confusion_bolt");
                    Blast temp5 = new Blast(ContentManagerName, false);
                    temp5.Build(ability);
                    temp5.X = posX;
                    temp5.Y = posY;
                    temp5.SetCollision(5f, 16f);
                    temp5.SetArt("A_ConfusionBolt");
                    temp5.Damage = ability.AttackDamage1();
                    temp5.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        temp5.SetVelocity(0f, 350f);
                        MarcherBlastList.Add(temp5);
                    }
                    else
                    {
                        temp5.SetVelocity(1f, 350f);
                        EnemyBlastList.Add(temp5);
                    }
                    break;
                #endregion
                #region Decoy
                case 19://Decoy
                    // Decoy uses a fixed 10000 in the first status slot instead of number2. Its
                    // second value is number1 truncated to an int. The sound plays after the
                    // status is set.
                    user.SetStatus(StatusManager.StatusName.Decoy, 10000f, (int)ability.number1);
                    GlobalData.audio.AddSFX("decoy");
                    break;
                #endregion
                #region Gas
                case 20://Gas
                    GlobalData.audio.AddSFX("gas");
                    GroundItem gas = new GroundItem(ContentManagerName, false);
                    // Gas differs from the other ground items. It passes the ID from the ability
                    // itself (20 on this path), the raw number1 instead of AttackDamage1, a fixed
                    // 5 in the third slot, and number2 in the fourth slot, where the other calls
                    // pass constants such as 1.00 or 1.30.
                    gas.Create(ability.abilityID, ability.number1, 5f, ability.number2, isHeroTeam, posX, posY, 0f);
                    gas.AddToManagers(Layer2D);
                    GroundItemList.Add(gas);
                    break;
                #endregion
                #region Shadow Dance
                case 21://Shadow Dance
                    GlobalData.audio.AddSFX("shadow_dance");
                    // Shadow Dance passes number2 first and number1 second. War Cry, Enrage,
                    // Caffine, Conviction and several others use the same order.
                    user.SetStatus(StatusManager.StatusName.ShadowDance, ability.number2, ability.number1);
                    break;
                #endregion
                #region Rush Cloud
                case 24://Rush Cloud
                    // Rush Cloud is built like Wall of Fire, a silent non-damaging ground-making
                    // shot with a 12 by 14 hitbox, but with different art.
                    Blast rushCloud = new Blast(ContentManagerName, false);
                    rushCloud.Build(ability);
                    rushCloud.X = posX;
                    rushCloud.Y = posY;
                    rushCloud.DoesDamage = false;
                    rushCloud.MakesGround = true;
                    rushCloud.SetCollision(12, 14);
                    rushCloud.SetArt("RushCloudShot");
                    rushCloud.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        rushCloud.SetVelocity(0, 300f);
                        MarcherBlastList.Add(rushCloud);
                    }
                    else
                    {
                        rushCloud.SetVelocity(1, 300f);
                        EnemyBlastList.Add(rushCloud);
                    }
                    break;
                #endregion
                #region Blind Bolt
                case 25://Blind Bolt
                    GlobalData.audio.AddSFX("blind_bolt_start");
                    Blast temp7 = new Blast(ContentManagerName, false);
                    temp7.Build(ability);
                    temp7.X = posX;
                    temp7.Y = posY;
                    temp7.SetCollision(5f, 16f);
                    temp7.SetArt("A_BlindBolt");
                    temp7.Damage = ability.AttackDamage1();
                    // Blind Bolt copies the ability's number2 into the shot's Number1 slot, so the
                    // shot holds that value under a different index than the ability does.
                    temp7.Number1 = ability.number2;
                    temp7.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        temp7.SetVelocity(0f, 350f);
                        MarcherBlastList.Add(temp7);
                    }
                    else
                    {
                        temp7.SetVelocity(1f, 350f);
                        EnemyBlastList.Add(temp7);
                    }
                    break;
                #endregion


                #region Hurlf Axe
                // numBolts is the variable declared in the Fire Bolt section and is reassigned
                // here. Redeclaring it would not compile, because all switch sections share one
                // scope. The temp3 and angle names can repeat only because they live inside
                // separate for-loop blocks.
                case 27:
                    GlobalData.audio.AddSFX("hurl");
                    numBolts = (int)ability.number2;
                    if (numBolts == 0)
                        numBolts = 1;
                    for (int i = 0; i < numBolts; i++)
                    {
                        Blast temp3 = new Blast(ContentManagerName, false);
                        temp3.Build(ability);
                        temp3.X = posX;
                        temp3.Y = posY;
                        // Each axe spins at a fixed rotation speed of 10, which none of the
                        // straight bolt cases set.
                        temp3.RotationZVelocity = 10f;
                        temp3.SetCollision(5f, 16f);
                        temp3.SetArt("HurlAxe");
                        temp3.Damage = ability.AttackDamage1();
                        temp3.AddToManagers(Layer2D);
                        float angle = 0;
                        if (numBolts > 1)
                        {
                            angle = (float)i / (float)(numBolts - 1) - .5f;
                            // The divisor is 14 instead of 17, so axes fan wider than arrows of
                            // the same count. Three axes go out at about -0.107, 0 and +0.107.
                            angle *= (float)numBolts / 14f;
                        }
                        if (isHeroTeam)
                        {
                            temp3.SetVelocity(angle, 350f);
                            MarcherBlastList.Add(temp3);
                        }
                        else
                        {
                            temp3.SetVelocity(angle + 1, 350f);
                            EnemyBlastList.Add(temp3);
                        }
                    }
                    break;
                #endregion
                #region War Cry
                case 28://War Cry
                    // War Cry only sets a status and plays a sound. UnlockHead(8) runs only for
                    // the Hero type, so other fighter types using the same ability unlock nothing.
                    user.SetStatus(StatusManager.StatusName.WarCry, ability.number2, ability.number1);
                    if (user.MyType == FighterBase.FighterType.Hero)
                        Unlocker.UnlockHead(8);
                    GlobalData.audio.AddSFX("war_cry");
                    break;
                #endregion
                #region Dash
                case 29://Dash
                    // Dash lasts a fixed 0.75 regardless of the ability's numbers, and its second
                    // value is the boosted attack damage. Case 96 has an identical body.
                    user.SetStatus(StatusManager.StatusName.Dash, 0.75f, ability.AttackDamage1());
                    GlobalData.audio.AddSFX("dash");
                    break;
                #endregion
                #region Ground Pound
                case 32://Ground Pound
                    GroundItem bounce = new GroundItem(ContentManagerName, false);
                    // Ground Pound passes the raw number1 instead of AttackDamage1, so boosts
                    // written at the top of the method are not applied through this value. The
                    // GroundItem is placed at posX, posY.
                    bounce.Create(32, ability.number1, ability.number2, 1.00, isHeroTeam, posX, posY, 0f);
                    GlobalData.audio.AddSFX("ground_pound");
                    bounce.AddToManagers(Layer2D);
                    GroundItemList.Add(bounce);
                    break;
                #endregion
                #region Enrage
                case 34://Enrage
                    user.SetStatus(StatusManager.StatusName.Enraged, ability.number2, ability.number1);
                    if (user.MyType == FighterBase.FighterType.Hero)
                        Unlocker.UnlockHead(8);
                    GlobalData.audio.AddSFX("enrage");
                    break;
                #endregion
                #region Whirling Death
                case 35://Whirling Death
                    GlobalData.audio.AddSFX("whirling_death");
                    // Before new souls are made, every existing blast in MarcherBlastList whose
                    // AbilityID is 35 is destroyed, so a second use replaces the first set instead
                    // of stacking. The loop walks from the end, which keeps the remaining indexes
                    // valid if Destroy takes an entry out of the list.
                    for (int i = MarcherBlastList.Count - 1; i >= 0; i--)
                    {
                        if (MarcherBlastList[i].AbilityID == 35)
                        {
                            MarcherBlastList[i].Destroy();
                        }
                    }
                    int numSouls = (int)ability.number2;
                    // MathHelper.TwoPi is a full turn in radians, so the souls are spaced evenly
                    // around a circle. With 4 souls, angleDif is about 1.571 and the Number3
                    // values are 0, 1.571, 3.142 and 4.712. With number2 of 0 the float division
                    // gives infinity, but the loop then creates nothing.
                    float angleDif = MathHelper.TwoPi / (float)numSouls;
                    // Souls get no SetVelocity call. Each stores its own starting angle in Number3
                    // and spins at rate 10. They always join MarcherBlastList, whatever isHeroTeam
                    // says.
                    for (int i = 0; i < numSouls; i++)
                    {
                        Blast temp6 = new Blast(ContentManagerName, false);
                        temp6.Build(ability);
                        temp6.X = posX;
                        temp6.Y = posY;
                        temp6.Number3 = angleDif * i;
                        temp6.RotationZVelocity = 10f;
                        temp6.SetCollision(12, 14);
                        temp6.Damage = ability.AttackDamage1();
                        temp6.SetArt("WhirlingDeath");
                        temp6.AddToManagers(Layer2D);
                        MarcherBlastList.Add(temp6);
                    }
                    break;
                #endregion
                #region Poison Bottle
                case 36://Poison Bottle
                    Blast poisonBottle = new Blast(ContentManagerName, false);
                    poisonBottle.Build(ability);
                    poisonBottle.X = posX;
                    poisonBottle.Y = posY;
                    poisonBottle.DoesDamage = false;
                    poisonBottle.MakesGround = true;
                    // Poison Bottle is a thrown, non-damaging ground-making shot that turns slowly
                    // at rate 1.5. It plays no sound here.
                    poisonBottle.RotationZVelocity = 1.5f;
                    poisonBottle.SetCollision(12, 14);
                    poisonBottle.SetArt("PoisonBottle");
                    poisonBottle.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        poisonBottle.SetVelocity(0, 300f);
                        MarcherBlastList.Add(poisonBottle);
                    }
                    else
                    {
                        poisonBottle.SetVelocity(1, 300f);
                        EnemyBlastList.Add(poisonBottle);
                    }
                    break;
                #endregion
                #region Pot of Numbness
                case 38://Pot of Numbness
                    // Pot of Numbness is built like Poison Bottle, with the same spin and hitbox,
                    // but it does not set MakesGround.
                    Blast numbPot = new Blast(ContentManagerName, false);
                    numbPot.Build(ability);
                    numbPot.X = posX;
                    numbPot.Y = posY;
                    numbPot.DoesDamage = false;
                    numbPot.RotationZVelocity = 1.5f;
                    numbPot.SetCollision(12, 14);
                    numbPot.SetArt("PotOfNumbness");
                    numbPot.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        numbPot.SetVelocity(0, 300f);
                        MarcherBlastList.Add(numbPot);
                    }
                    else
                    {
                        numbPot.SetVelocity(1, 300f);
                        EnemyBlastList.Add(numbPot);
                    }
                    break;
                #endregion
                #region Swig
                case 39://Swig
                    // Swig heals the user by number1 truncated to an int and places nothing in the
                    // world. UnlockBody(4) runs only for heroes. Healing Spring and Prayer use the
                    // same check.
                    user.Heal((int)ability.number1);
                    if (user.MyType == FighterBase.FighterType.Hero)
                        Unlocker.UnlockBody(4);
                    GlobalData.audio.AddSFX("gulp");
                    break;
                #endregion
                #region Molatov
                case 40://Molotov
                    Blast molotov = new Blast(ContentManagerName, false);
                    molotov.Build(ability);
                    molotov.X = posX;
                    molotov.Y = posY;
                    molotov.DoesDamage = false;
                    molotov.MakesGround = true;
                    molotov.RotationZVelocity = 1.5f;
                    molotov.SetCollision(12, 14);
                    molotov.SetArt("Molotov");
                    molotov.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        molotov.SetVelocity(0, 300f);
                        MarcherBlastList.Add(molotov);
                    }
                    else
                    {
                        molotov.SetVelocity(1, 300f);
                        EnemyBlastList.Add(molotov);
                    }
                    break;
                #endregion
                #region War Tonic
                case 42://War Tonic
                    GlobalData.audio.AddSFX("gulp");
                    // War Tonic applies the Rockskin status, with number2 as the first value and
                    // number1 as the second.
                    user.SetStatus(StatusManager.StatusName.Rockskin, ability.number2, ability.number1);
                    break;
                #endregion
                #region Caffine
                case 43://Caffine
                    GlobalData.audio.AddSFX("gulp");
                    user.SetStatus(StatusManager.StatusName.Caffine, ability.number2, ability.number1);
                    if (user.MyType == FighterBase.FighterType.Hero)
                        Unlocker.UnlockHead(8);
                    break;
                #endregion
                #region Potion of Chance
                case 44://Potion of Chance
                    GlobalData.audio.AddSFX("gulp");
                    // Potion of Chance asks the user for a replacement ability based on number1,
                    // then runs this whole method again at the same position and team. The boost
                    // step therefore runs again on the replacement ability.
                    UseAbility(user.GetPotionOfChanceAbility((int)ability.number1), posX, posY, isHeroTeam, user);
                    break;
                #endregion
                case 45://Boneman
                    // Minion cases pass only an ID to CreateMinion. The user, position and team
                    // flag are not handed over from here.
                    CreateMinion(45);
                    break;
                case 47://Soul Pet
                    CreateMinion(47);
                    break;
                // IDs 26 and 101 share this body and pass their own ID through. Cases 51, 52, 53,
                // 82 and 87 do the same with one label each.
                case 26:
                case 101:
                    CreateMinion(ability.abilityID);
                    break;
                #region Towwie
                case 51://Towwie
                    CreateMinion(ability.abilityID);
                    break;
                #endregion
                #region Skeletonwarrior
                case 52:
                    CreateMinion(ability.abilityID);
                    break;
                #endregion
                #region Mummy
                case 53://Mummy
                    CreateMinion(ability.abilityID);
                    break;
                #endregion
                #region Fire Rune
                case 54://Fire Rune
                    Blast temp8 = new Blast(ContentManagerName, false);
                    temp8.Build(ability);
                    temp8.X = posX;
                    temp8.Y = posY;
                    temp8.DoesDamage = false;
                    temp8.MakesGround = true;
                    temp8.SetCollision(14, 14);
                    // The Fire, Ice and No Movement runes use the same art, hitbox and flags. In
                    // this method they differ only in the ability object handed to Build.
                    temp8.SetArt("RuneShot");
                    temp8.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        temp8.SetVelocity(0, 300f);
                        MarcherBlastList.Add(temp8);
                    }
                    else
                    {
                        temp8.SetVelocity(1, 300f);
                        EnemyBlastList.Add(temp8);
                    }
                    break;
                #endregion
                #region Ice Rune
                case 56://Ice Rune
                    Blast temp9 = new Blast(ContentManagerName, false);
                    temp9.Build(ability);
                    temp9.X = posX;
                    temp9.Y = posY;
                    temp9.DoesDamage = false;
                    temp9.MakesGround = true;
                    temp9.SetCollision(14, 14);
                    temp9.SetArt("RuneShot");
                    temp9.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        temp9.SetVelocity(0, 300f);
                        MarcherBlastList.Add(temp9);
                    }
                    else
                    {
                        temp9.SetVelocity(1, 300f);
                        EnemyBlastList.Add(temp9);
                    }
                    break;
                #endregion
                #region Protection Rune
                case 57://Protection Rune
                    // Random.Next(1, 3) returns 1 or 2, so one of two rune sound names is chosen
                    // at random each time.
                    GlobalData.audio.AddSFX("rune_" + GlobalData.rand.Next(1, 3));
                    // Protection Rune uses the fixed 10000 in the first slot, as Decoy, Bone Armor
                    // and Defense Bot do, with number1 as the second value.
                    user.SetStatus(StatusManager.StatusName.ProtectionRune, 10000f, ability.number1);
                    break;
                #endregion
                #region No Movement Rune
                case 61://No Movement Rune
                    Blast temp10 = new Blast(ContentManagerName, false);
                    temp10.Build(ability);
                    temp10.X = posX;
                    temp10.Y = posY;
                    temp10.DoesDamage = false;
                    temp10.MakesGround = true;
                    temp10.SetCollision(14, 14);
                    temp10.SetArt("RuneShot");
                    temp10.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        temp10.SetVelocity(0, 300f);
                        MarcherBlastList.Add(temp10);
                    }
                    else
                    {
                        temp10.SetVelocity(1, 300f);
                        EnemyBlastList.Add(temp10);
                    }
                    break;
                #endregion
                #region Healing Spring
                case 60://Healing Spring    
                    GlobalData.audio.AddSFX("healing");
                    // Healing Spring heals the user right away and also drops a GroundItem with ID
                    // 60 at posX, posY. It passes number1 and number2 raw.
                    user.Heal((int)ability.number1);
                    if (user.MyType == FighterBase.FighterType.Hero)
                        Unlocker.UnlockBody(4);
                    GroundItem healing = new GroundItem(ContentManagerName, false);
                    healing.Create(60, ability.number1, ability.number2, 1.00, isHeroTeam, posX, posY, 0f);
                    healing.AddToManagers(Layer2D);
                    GroundItemList.Add(healing);
                    break;
                #endregion
                #region Ground Rune
                case 62://Mark of Celerity
                case 144:
                    GlobalData.audio.AddSFX("mark_of_celerity");
                    // IDs 62 and 144 share this body. It gives the user the Celerity status, and
                    // only a Hero unlocks head 8.
                    user.SetStatus(StatusManager.StatusName.Celerity, ability.number2, ability.number1);
                    if (user.MyType == FighterBase.FighterType.Hero)
                        Unlocker.UnlockHead(8);
                    break;
                #endregion
                #region Rock Blast
                case 63://Rock Blast
                    GlobalData.audio.AddSFX("rock_blast_start");
                    numBolts = (int)ability.number2;
                    if (numBolts == 0)
                        numBolts = 1;
                    for (int i = 0; i < numBolts; i++)
                    {
                        Blast temp3 = new Blast(ContentManagerName, false);
                        // Rock Blast skips Build. It sets AbilityID and the depth Z = 0.004
                        // directly. Boulder Bowling, Weakness, Energy Drain, Gun, Cannon, Holy
                        // Bolt, the plasma shots, Bolt and the spawn clouds do the same.
                        temp3.AbilityID = ability.abilityID;
                        temp3.Z = .004f;
                        temp3.X = posX;
                        temp3.Y = posY;
                        temp3.SetCollision(6f, 6f);
                        temp3.SetArt("RockBlast");
                        temp3.Damage = ability.AttackDamage1();
                        temp3.AddToManagers(Layer2D);
                        float angle = 0;
                        if (numBolts > 1)
                        {
                            angle = (float)i / (float)(numBolts - 1) - .5f;
                            // This fan uses a divisor of 15. Four rocks give offsets of i/3 - 0.5
                            // (−0.5, −0.167, 0.167, 0.5), each multiplied by 4/15, which is about
                            // −0.133, −0.044, +0.044 and +0.133.
                            angle *= (float)numBolts / 15f;
                        }
                        if (isHeroTeam)
                        {
                            temp3.SetVelocity(angle, 350f);
                            MarcherBlastList.Add(temp3);
                        }
                        else
                        {
                            temp3.SetVelocity(angle + 1, 350f);
                            EnemyBlastList.Add(temp3);
                        }
                    }
                    break;
                #endregion
                #region Vine Rune
                case 64://Vine Rune
                    Blast temp11 = new Blast(ContentManagerName, false);
                    temp11.Build(ability);
                    temp11.X = posX;
                    temp11.Y = posY;
                    temp11.DoesDamage = false;
                    temp11.MakesGround = true;
                    temp11.SetCollision(14, 14);
                    temp11.SetArt("VineShot");
                    temp11.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        temp11.SetVelocity(0, 300f);
                        MarcherBlastList.Add(temp11);
                    }
                    else
                    {
                        temp11.SetVelocity(1, 300f);
                        EnemyBlastList.Add(temp11);
                    }
                    break;
                #endregion
                #region Boulder Bowll
                case 69://Boulder Bowll
                    GlobalData.audio.AddSFX("boulder_bowling");
                    Blast boulderBowl = new Blast(ContentManagerName, false);
                    // Boulder Bowling fires one large 30 by 30 shot at speed 350. It follows the
                    // usual team routing, without Build.
                    boulderBowl.AbilityID = ability.abilityID;
                    boulderBowl.Z = .004f;
                    boulderBowl.X = posX;
                    boulderBowl.Y = posY;
                    boulderBowl.SetCollision(30f, 30f);
                    boulderBowl.SetArt("A_BoulderBowling");
                    boulderBowl.Damage = ability.AttackDamage1();
                    boulderBowl.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        boulderBowl.SetVelocity(0f, 350f);
                        MarcherBlastList.Add(boulderBowl);
                    }
                    else
                    {
                        boulderBowl.SetVelocity(1f, 350f);
                        EnemyBlastList.Add(boulderBowl);
                    }
                    break;
                #endregion
                #region Earthquake
                case 70://Earthquake
                    GlobalData.audio.AddSFX("earthquake");
                    GroundItem bounce1 = new GroundItem(ContentManagerName, false);
                    // Earthquake is centred at 0, 0 rather than at the caster's position. Its
                    // third slot is a fixed 1000 and its fourth is number2, and unlike Eruption it
                    // passes isHeroTeam.
                    bounce1.Create(70, ability.AttackDamage1(), 1000f, ability.number2, isHeroTeam, 0, 0, 0f);
                    bounce1.AddToManagers(Layer2D);
                    GroundItemList.Add(bounce1);
                    break;
                #endregion
                #region Bone Hammer
                case 71://Bone Hammer
                    // Bone Hammer repeats Eruption's pattern with GroundItem ID 71. It has no
                    // sound, the same random area, the constants 1000 and 1.30, and a literal true
                    // for the team.
                    int numHits = (int)ability.number2;
                    for (int i = 0; i < numHits; i++)
                    {
                        GroundItem temp4 = new GroundItem(ContentManagerName, false);
                        temp4.Create(71, ability.AttackDamage1(), 1000f, 1.30, true, GlobalData.rand.Next(-375, 375),
                            GlobalData.rand.Next(-170, 300), 0f);
                        temp4.AddToManagers(Layer2D);
                        GroundItemList.Add(temp4);
                    }
                    break;
                #endregion
                #region Skelly Thrower
                case 72://Skelly Thrower
                    GlobalData.audio.AddSFX("hurl");
                    Blast temp12 = new Blast(ContentManagerName, false);
                    temp12.Build(ability);
                    temp12.X = posX;
                    temp12.Y = posY;
                    temp12.SetCollision(5f, 16f);
                    // Skelly Thrower is a single 5 by 16 shot at speed 350 with the usual team
                    // routing. It shares the hurl sound with the axe cases.
                    temp12.SetArt("skeletonbolt");
                    temp12.Damage = ability.AttackDamage1();
                    temp12.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        temp12.SetVelocity(0, 350f);
                        MarcherBlastList.Add(temp12);
                    }
                    else
                    {
                        temp12.SetVelocity(1, 350f);
                        EnemyBlastList.Add(temp12);
                    }
                    break;
                #endregion
                #region Weakness
                case 73://Weakness
                    GlobalData.audio.AddSFX("weakness_start");
                    Blast temp13 = new Blast(ContentManagerName, false);
                    // Weakness skips Build and copies all three ability numbers onto the shot. It
                    // sets no Damage and travels more slowly, at 250.
                    temp13.AbilityID = ability.abilityID;
                    temp13.Z = .004f;
                    temp13.X = posX;
                    temp13.Y = posY;
                    temp13.SetCollision(5f, 16f);
                    temp13.SetArt("A_Curse");
                    temp13.Number1 = ability.number1;
                    temp13.Number2 = ability.number2;
                    temp13.Number3 = ability.number3;
                    temp13.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        temp13.SetVelocity(0f, 250f);
                        MarcherBlastList.Add(temp13);
                    }
                    else
                    {
                        temp13.SetVelocity(1f, 250f);
                        EnemyBlastList.Add(temp13);
                    }
                    break;
                #endregion


                #region Mummy Bolt
                case 75://Mummy Bolt
                    GlobalData.audio.AddSFX("mummy_bolt");
                    Blast mummy = new Blast(ContentManagerName, false);
                    mummy.Build(ability);
                    mummy.X = posX;
                    mummy.Y = posY;
                    mummy.SetCollision(5f, 16f);
                    mummy.SetArt("mummybolt");
                    mummy.Damage = ability.AttackDamage1();
                    mummy.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        mummy.SetVelocity(0, 350f);
                        MarcherBlastList.Add(mummy);
                    }
                    else
                    {
                        mummy.SetVelocity(1, 350f);
                        EnemyBlastList.Add(mummy);
                    }
                    break;
                #endregion
                #region Bone Armor
                case 76://Bone Armor
                    GlobalData.audio.AddSFX("bone_armor");
                    // Bone Armor uses the fixed 10000 first value, with number1 as the second
                    // value.
                    user.SetStatus(StatusManager.StatusName.BoneArmor, 10000f, ability.number1);
                    break;
                #endregion
                #region Energy Drain
                case 77://Energy Drain
                    GlobalData.audio.AddSFX("energy_drain");
                    Blast drain = new Blast(ContentManagerName, false);
                    drain.AbilityID = ability.abilityID;
                    drain.Z = .004f;
                    drain.X = posX;
                    drain.Y = posY;
                    drain.SetCollision(5f, 16f);
                    drain.SetArt("A_EnergyDrain");
                    drain.Damage = ability.AttackDamage1();
                    drain.Number2 = ability.number2;
                    drain.AddToManagers(Layer2D);
                    // Energy Drain always uses direction 0, even on the enemy team. Only the
                    // destination list depends on isHeroTeam. The shot also carries number2 in its
                    // Number2 slot.
                    drain.SetVelocity(0f, 350f);
                    if (isHeroTeam)
                        MarcherBlastList.Add(drain);
                    else
                        EnemyBlastList.Add(drain);
                    break;
                #endregion
                #region Vampire bolt
                case 79://Vampire bolt
                    Blast vampire = new Blast(ContentManagerName, false);
                    vampire.Build(ability);
                    vampire.X = posX;
                    vampire.Y = posY;
                    vampire.SetCollision(5f, 16f);
                    vampire.SetArt("vampirebolt");
                    vampire.Damage = ability.AttackDamage1();
                    vampire.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        vampire.SetVelocity(0, 350f);
                        MarcherBlastList.Add(vampire);
                    }
                    else
                    {
                        vampire.SetVelocity(1, 350f);
                        EnemyBlastList.Add(vampire);
                    }
                    break;
                #endregion
                // Gun shots are faster for the hero team (450) than for the enemy team (350), and
                // they carry number3 in Number3.
                case 81://Gun
                    GlobalData.audio.AddSFX("gun_shot");
                    Blast gun = new Blast(ContentManagerName, false);
                    gun.AbilityID = ability.abilityID;
                    gun.Z = .004f;
                    gun.X = posX;
                    gun.Y = posY;
                    gun.Number3 = ability.number3;
                    gun.SetCollision(5f, 8f);
                    gun.SetArt("Bullet");
                    gun.Damage = ability.AttackDamage1();
                    gun.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        gun.SetVelocity(0f, 450f);
                        MarcherBlastList.Add(gun);
                    }
                    else
                    {
                        gun.SetVelocity(1f, 350f);
                        EnemyBlastList.Add(gun);
                    }
                    break;
                case 82://Mechanical Bot
                    CreateMinion(ability.abilityID);
                    break;
                #region Defense Bot
                case 83://Defense Bot
                    // Defense Bot sets a long status with the fixed 10000 duration rather than
                    // calling CreateMinion. The sound plays after the status.
                    user.SetStatus(StatusManager.StatusName.DefenseBot, 10000f, ability.number1);
                    GlobalData.audio.AddSFX("defense_bot");
                    break;
                #endregion
                case 87://Missle Bot
                    CreateMinion(ability.abilityID);
                    break;
                #region Continuous Shot
                case 88://Continuous Shot
                    // Continuous Shot spawns nothing and plays no sound. It stores the ability and
                    // a shot count (number2 truncated) on the user for later firing. Milk Cannon
                    // and Doom Reloader use the same two fields.
                    user.myContinuousBlast = ability;
                    user.continuousBlastCount = (int)ability.number2;
                    break;
                #endregion
                #region Cannon
                case 89://Cannon
                    Blast cannon = new Blast(ContentManagerName, false);
                    cannon.AbilityID = ability.abilityID;
                    cannon.Z = .004f;
                    cannon.X = posX;
                    // The cannon sound is queued between setting X and Y. Its ball is a 30 by 30
                    // shot at speed 450 for both teams.
                    GlobalData.audio.AddSFX("cannon");
                    cannon.Y = posY;
                    cannon.SetCollision(30f, 30f);
                    cannon.SetArt("CannonBall");
                    cannon.Damage = ability.AttackDamage1();
                    cannon.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        cannon.SetVelocity(0f, 450f);
                        MarcherBlastList.Add(cannon);
                    }
                    else
                    {
                        cannon.SetVelocity(1f, 450f);
                        EnemyBlastList.Add(cannon);
                    }
                    break;
                #endregion
                #region HolyBolt
                case 90://Holy Bolt
                    Blast holyBlast = new Blast(ContentManagerName, false);
                    holyBlast.AbilityID = ability.abilityID;
                    holyBlast.Z = .004f;
                    holyBlast.X = posX;
                    holyBlast.Y = posY;
                    holyBlast.SetCollision(5f, 16f);
                    holyBlast.SetArt("A_HolyBolt");
                    holyBlast.Damage = ability.AttackDamage1();
                    GlobalData.audio.AddSFX("holy_bolt_start");
                    holyBlast.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        holyBlast.SetVelocity(0f, 350f);
                        MarcherBlastList.Add(holyBlast);
                    }
                    else
                    {
                        holyBlast.SetVelocity(1f, 350f);
                        EnemyBlastList.Add(holyBlast);
                    }
                    break;
                #endregion
                #region Repulse Evil
                case 91:
                    GroundItem repulse = new GroundItem(ContentManagerName, false);
                    // Repulse Evil is the only case that uses AttackDamage2. It passes number1 in
                    // the third slot and 0.8 in the fourth, and it is centred on user.X, user.Y
                    // rather than on posX, posY.
                    repulse.Create(91, ability.AttackDamage2(), ability.number1, .8f, isHeroTeam, user.X, user.Y, 0f);
                    GlobalData.audio.AddSFX("repulse_evil");
                    repulse.AddToManagers(Layer2D);
                    GroundItemList.Add(repulse);
                    break;
                #endregion
                #region Conviction
                case 92://Conviction
                    GlobalData.audio.AddSFX("conviction");
                    // Conviction gives a status to the user (number2 then number1) with the usual
                    // Hero-only head unlock.
                    user.SetStatus(StatusManager.StatusName.Conviction, ability.number2, ability.number1);
                    if (user.MyType == FighterBase.FighterType.Hero)
                        Unlocker.UnlockHead(8);
                    break;
                #endregion
                #region Prayer
                case 93://Prayer
                    // Prayer heals the user, unlocks body 4 for heroes, and drops a GroundItem
                    // with ID 93 at the cast position using number1 and number2 raw.
                    user.Heal((int)ability.number1);
                    if (user.MyType == FighterBase.FighterType.Hero)
                        Unlocker.UnlockBody(4);
                    GlobalData.audio.AddSFX("prayer");
                    GroundItem healing1 = new GroundItem(ContentManagerName, false);
                    healing1.Create(93, ability.number1, ability.number2, 1.00, isHeroTeam, posX, posY, 0f);
                    healing1.AddToManagers(Layer2D);
                    GroundItemList.Add(healing1);
                    //heal minions
                    if (user.GetAbilityScore(95) > 0)
                    {
                        // The minion effect runs only if the user has a score above zero in
                        // ability 95. The extra time is read once from that ability's number1 at
                        // the user's score. Each current minion then gets AddTime(buff) and its
                        // own GroundItem with ID 93 at its position, tied to it through
                        // ConnectToMinion with its DamagerID.
                        float buff = user.GetAbilityNumber1(95, user.GetAbilityScore(95));
                        for (int i = Minions.Count - 1; i >= 0; i--)
                        {
                            Minions[i].AddTime(buff);
                            GroundItem healing2 = new GroundItem(ContentManagerName, false);
                            healing2.Create(93, ability.number1, ability.number2, 1.00, isHeroTeam,
                                Minions[i].X, Minions[i].Y, 0f);
                            healing2.ConnectToMinion(Minions[i].DamagerID);
                            healing2.AddToManagers(Layer2D);
                            GroundItemList.Add(healing2);
                        }
                    }
                    break;
                #endregion
                #region Dash
                case 96://Dash
                    user.SetStatus(StatusManager.StatusName.Dash, 0.75f, ability.AttackDamage1());
                    GlobalData.audio.AddSFX("dash");
                    break;
                #endregion
                // Spirit Orb is a single 13 by 13 shot at speed 350 with a slow spin of 0.5 and
                // the usual team routing.
                case 99://Spirit Orb
                    GlobalData.audio.AddSFX("spirit_orb");
                    Blast spirit = new Blast(ContentManagerName, false);
                    spirit.Build(ability);
                    spirit.X = posX;
                    spirit.Y = posY;
                    spirit.SetCollision(13f, 13f);
                    spirit.SetArt("SpiritOrb");
                    spirit.Damage = ability.AttackDamage1();
                    spirit.RotationZVelocity = 0.5f;
                    spirit.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        spirit.SetVelocity(0f, 350f);
                        MarcherBlastList.Add(spirit);
                    }
                    else
                    {
                        spirit.SetVelocity(1f, 350f);
                        EnemyBlastList.Add(spirit);
                    }
                    break;
                #region Reveal
                case 100://Reveal
                    GlobalData.audio.AddSFX("reveal");
                    // Reveal gives every enemy in Enemies the Reveal status for a fixed 5 with
                    // number1 as the value. The team flag is not read, and the "Reveal" back image
                    // is then started.
                    for (int i = Enemies.Count - 1; i >= 0; i--)
                    {
                        Enemies[i].SetStatus(StatusManager.StatusName.Reveal, 5f, ability.number1);
                    }
                    StartBackImage("Reveal");
                    break;
                #endregion
                #region Mirror Shield
                case 105://Mirror Shield
                    // Mirror Shield passes number1 first and number2 second, the reverse of the
                    // order War Cry, Conviction and similar status cases use.
                    user.SetStatus(StatusManager.StatusName.MirrorShield, ability.number1, ability.number2);
                    GlobalData.audio.AddSFX("mirror_shield_start");
                    break;
                #endregion
                case 106://Spirit Sweep
                    GlobalData.audio.AddSFX("spirit_sweep");
                    // Spirit Sweep repeats Call Beasts. It uses number3 as the count with no
                    // minimum, the same random spawn band and the hero direction, and always joins
                    // MarcherBlastList. Only the 11 by 25 hitbox and the art differ.
                    int maxSpirits = (int)ability.number3;
                    for (int i = 0; i < maxSpirits; i++)
                    {
                        Blast spirit2 = new Blast(ContentManagerName, false);
                        spirit2.Build(ability);
                        spirit2.Number3 = ability.number3;
                        spirit2.X = GlobalData.rand.Next(-350, 350 + 1);
                        spirit2.Y = GlobalData.rand.Next(-400, -270);
                        spirit2.SetCollision(11, 25);
                        spirit2.SetArt("A_Spirit");
                        spirit2.Damage = ability.AttackDamage1();
                        spirit2.SetVelocity(0f, 300f);
                        spirit2.AddToManagers(Layer2D);
                        MarcherBlastList.Add(spirit2);
                    }
                    break;
                #region Shield of Faith
                case 102://Shield of faith
                    GlobalData.audio.AddSFX("shield_start");
                    // Shield of Faith passes number1 and a literal 0. number2 is not used.
                    user.SetStatus(StatusManager.StatusName.Shield, ability.number1, 0);
                    break;
                #endregion
                case 104://Blinding Light
                    GlobalData.audio.AddSFX("blinding_light");
                    for (int i = Enemies.Count - 1; i >= 0; i--)
                    {
                        // NextDouble returns a value from 0 up to but not including 1, so each
                        // roll succeeds with probability number2. The two rolls are independent.
                        // With number2 = 0.3, an enemy is stopped 30% of the time, blinded 30% of
                        // the time, and hit by both 9% of the time. Any number2 of 1 or more hits
                        // every enemy with both.
                        if (GlobalData.rand.NextDouble() <= ability.number2)
                            Enemies[i].SetStatus(StatusManager.StatusName.Stopped, ability.number1, 0f);
                        if (GlobalData.rand.NextDouble() <= ability.number2)
                            Enemies[i].SetStatus(StatusManager.StatusName.Blind, ability.number1, 0f);
                    }
                    StartBackImage("BlindingLight");
                    break;
                #region Conversion
                case 107://Conversion
                    GlobalData.audio.AddSFX("conversion");
                    GroundItem conversion = new GroundItem(ContentManagerName, false);
                    // Conversion drops a GroundItem with ID 107 at the cast position, using
                    // number1 and number2 raw.
                    conversion.Create(107, ability.number1, ability.number2, 1.00, isHeroTeam, posX, posY, 0f);
                    conversion.AddToManagers(Layer2D);
                    GroundItemList.Add(conversion);
                    break;
                #endregion
                #region Poison Spit
                case 108://Poison Spit
                    GlobalData.audio.AddSFX("poison_spit");
                    Blast spit = new Blast(ContentManagerName, false);
                    spit.Build(ability);
                    spit.X = posX;
                    spit.Y = posY;
                    spit.SetCollision(5f, 13f);
                    spit.SetArt("A_PoisonSpit");
                    spit.Damage = ability.AttackDamage1();
                    spit.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        // Poison Spit is a slow single shot at speed 150, and Virus Spit matches
                        // it with different art.
                        spit.SetVelocity(0f, 150f);
                        MarcherBlastList.Add(spit);
                    }
                    else
                    {
                        spit.SetVelocity(1f, 150f);
                        EnemyBlastList.Add(spit);
                    }
                    break;
                #endregion
                #region Plasma Ball
                case 109://Plasma Ball
                    // Plasma Ball always goes into EnemyBlastList and starts 80 units below posY.
                    // It gets no SetVelocity call, only a constant YAcceleration of -275, so any
                    // motion comes from that acceleration and whatever velocity a new Blast starts
                    // with.
                    Blast plasmaBall = new Blast(ContentManagerName, false);
                    plasmaBall.AbilityID = ability.abilityID;
                    plasmaBall.Z = .004f;
                    plasmaBall.X = posX;
                    plasmaBall.Y = posY - 80;
                    plasmaBall.SetCollision(30f, 30f);
                    plasmaBall.SetArt("A_PlasmaBall");
                    plasmaBall.Damage = ability.AttackDamage1();
                    plasmaBall.AddToManagers(Layer2D);
                    plasmaBall.YAcceleration = -275f;
                    EnemyBlastList.Add(plasmaBall);
                    GlobalData.audio.AddSFX("plasma_ball");
                    break;
                #endregion
                #region Plasma Bolt
                case 110://Plasma Bolt
                    GlobalData.audio.AddSFX("plasma_bolt");
                    // The loop compares an int with the float number2, so a fractional count
                    // rounds up. A number2 of 2.5 runs for i = 0, 1 and 2. Every bolt goes into
                    // EnemyBlastList.
                    for (int i = 0; i < ability.number2; i++)
                    {
                        Blast plasmaBolt = new Blast(ContentManagerName, false);
                        plasmaBolt.AbilityID = ability.abilityID;
                        plasmaBolt.Z = .004f;
                        plasmaBolt.X = posX;
                        plasmaBolt.Y = posY - 60;
                        plasmaBolt.SetCollision(4f, 8f);
                        plasmaBolt.SetArt("A_PlasmaBolt");
                        plasmaBolt.Damage = ability.AttackDamage1();
                        // The ratio i/(number2 - 1) spans 0 to 1 and is then mapped onto 0.4 to
                        // 1.6, centred on the enemy base direction of 1. With 3 bolts the angles
                        // are 0.4, 1.0 and 1.6. A single bolt uses the 0.5 fallback and gets
                        // exactly 1.0, which also avoids dividing by zero.
                        float angle = ability.number2 != 1 ? (float)i / (ability.number2 - 1) : .5f;
                        angle = (angle * 1.2f) + .4f;
                        plasmaBolt.SetVelocity(angle, 250f);
                        plasmaBolt.AddToManagers(Layer2D);
                        EnemyBlastList.Add(plasmaBolt);
                    }
                    break;
                #endregion
                #region Wave
                case 111://Wave
                case 142://Apocalypse Wave
                    // IDs 111 and 142 share this body. Its hitbox (16 by 6 per unit of number2)
                    // and art both scale with number2, and the wave always goes into
                    // EnemyBlastList.
                    Blast wave = new Blast(ContentManagerName, false);
                    wave.Build(ability);
                    wave.Z = .004f;
                    wave.X = posX;
                    wave.Y = posY;
                    GlobalData.audio.AddSFX("lightning_wave");
                    wave.SetCollision(16 * ability.number2, 6 * ability.number2);
                    wave.SetArt("A_LightningWave", ability.number2);
                    wave.Damage = ability.AttackDamage1();

                    // Random.Next(3) returns 0, 1 or 2, so the first branch runs two times in
                    // three. The other third is split evenly by Next(2), giving right and left one
                    // chance in six each. The branches pick direction 1, 1.5 or 0.5 respectively.
                    if (GlobalData.rand.Next(3) <= 1)//sides
                    {
                        wave.SetVelocity(1f, 250f);
                        // (NextDouble() - 0.5) × 2 falls in [-1, 1), so the first branch shifts X
                        // by up to 128 units either way and moves Y 32 units down. The side
                        // branches shift X by 90 and Y by up to 64 either way.
                        wave.X += ((float)GlobalData.rand.NextDouble() - .5f) * 2f * 128f;
                        wave.Y -= 32f;
                    }
                    else if (GlobalData.rand.Next(2) == 0)//right
                    {
                        wave.SetVelocity(1.5f, 250f);
                        wave.X += 90;
                        wave.Y += ((float)GlobalData.rand.NextDouble() - .5f) * 2f * 64f;
                    }
                    else//left
                    {
                        wave.SetVelocity(.5f, 250f);
                        wave.X -= 90;
                        wave.Y += ((float)GlobalData.rand.NextDouble() - .5f) * 2f * 64f;
                    }
                    wave.AddToManagers(Layer2D);
                    EnemyBlastList.Add(wave);
                    break;
                #endregion
                #region Bolt
                case 112://Bolt
                case 143://Lightning Pulse
                    GlobalData.audio.AddSFX("lightning_pulse");
                    // IDs 112 and 143 share this body. The direction is a random value in [0, 2),
                    // the same range the ring patterns below spread over, and the shot always goes
                    // into EnemyBlastList.
                    Blast bolt = new Blast(ContentManagerName, false);
                    bolt.AbilityID = ability.abilityID;
                    bolt.Z = .004f;
                    bolt.X = posX;
                    bolt.Y = posY;
                    bolt.SetCollision(4f, 16f);
                    bolt.SetArt("A_LightningBolt");
                    bolt.Damage = ability.AttackDamage1();
                    bolt.SetVelocity((float)(GlobalData.rand.NextDouble() * 2.0), 200f);
                    bolt.AddToManagers(Layer2D);
                    EnemyBlastList.Add(bolt);
                    break;
                #endregion
                #region Creation
                case 113://Creation
                    GlobalData.audio.AddSFX("create");
                    // Creation places a cloud with a zero hitbox, zero damage and a 1.5 lifetime
                    // at a random point with X from -270 to 269 and Y from 100 to 249. The cloud
                    // does not use posX or posY. A new enemy appears at the same point.
                    Blast creation = new Blast(ContentManagerName, false);
                    creation.AbilityID = ability.abilityID;
                    creation.Z = .004f;
                    creation.X = (float)GlobalData.rand.Next(-270, 270);
                    creation.Y = (float)GlobalData.rand.Next(100, 250);
                    creation.SetCollision(0, 0);
                    creation.SetArt("A_CreationCloud");
                    creation.Damage = 0f;
                    creation.TimeToLive = 1.5;
                    // The cloud's vertical speed is set straight to GlobalData.movementSpeed
                    // rather than through SetVelocity.
                    creation.YVelocity = GlobalData.movementSpeed;
                    // The pool of enemy types depends on the ability's number2, in tiers of
                    // below 15, below 30, and the rest.
                    List<int> bestOptions = new List<int>();
                    if (ability.number2 < 15)
                    {
                        bestOptions.Add(0);
                        bestOptions.Add(1);
                        bestOptions.Add(2);
                    }
                    else if (ability.number2 < 30)
                    {
                        // IDs 37, 38 and 39 are each added twice, so in this tier each is picked
                        // with chance 2/7 and 41 with chance 1/7. In the other two tiers every
                        // entry is equally likely.
                        bestOptions.Add(37);
                        bestOptions.Add(38);
                        bestOptions.Add(39);
                        bestOptions.Add(37);
                        bestOptions.Add(38);
                        bestOptions.Add(39);
                        bestOptions.Add(41);
                    }
                    else
                    {
                        bestOptions.Add(74);
                        bestOptions.Add(75);
                        bestOptions.Add(76);
                        bestOptions.Add(78);
                        bestOptions.Add(7);
                    }
                    // The new enemy is read back as the last element, which relies on List.Add
                    // appending at the end. It is created from a uniformly chosen pool entry,
                    // placed at the cloud, drawn at half PixelSize, and counted in totalEnemies.
                    Enemies.Add(new Enemy(ContentManagerName, false));
                    Enemies[Enemies.Count - 1].Create(bestOptions[GlobalData.rand.Next(bestOptions.Count)]);
                    Enemies[Enemies.Count - 1].X = creation.X;
                    Enemies[Enemies.Count - 1].Y = creation.Y;
                    Enemies[Enemies.Count - 1].AddToManagers(Layer2D);
                    Enemies[Enemies.Count - 1].Art.PixelSize = .5f;
                    totalEnemies++;
                    creation.AddToManagers(Layer2D);
                    EnemyBlastList.Add(creation);
                    break;
                #endregion
                #region Hurlf Axe
                // Case 114 fires a single BoneWallShot with a slower 1.5 spin and a 7 by 13
                // hitbox. It has no fan, although it shares the hurl sound with case 27.
                case 114:
                    GlobalData.audio.AddSFX("hurl");
                    Blast hurl = new Blast(ContentManagerName, false);
                    hurl.Build(ability);
                    hurl.X = posX;
                    hurl.Y = posY;
                    hurl.SetCollision(7f, 13f);
                    hurl.SetArt("BoneWallShot");
                    hurl.Damage = ability.AttackDamage1();
                    hurl.RotationZVelocity = 1.5f;
                    hurl.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        hurl.SetVelocity(0, 350f);
                        MarcherBlastList.Add(hurl);
                    }
                    else
                    {
                        hurl.SetVelocity(1, 350f);
                        EnemyBlastList.Add(hurl);
                    }
                    break;
                #endregion
                #region Dark Bolt
                case 115://Dark Bolt
                    Blast hades = new Blast(ContentManagerName, false);
                    hades.Build(ability);
                    hades.X = posX;
                    hades.Y = posY;
                    hades.SetCollision(13, 13);
                    hades.SetArt("A_DarkBolt");
                    hades.Damage = ability.AttackDamage1();
                    GlobalData.audio.AddSFX("dark_bolt");
                    hades.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        hades.SetVelocity(0f, 350f);
                        MarcherBlastList.Add(hades);
                    }
                    else
                    {
                        hades.SetVelocity(1f, 350f);
                        EnemyBlastList.Add(hades);
                    }
                    break;
                #endregion
                #region Dark Aura
                case 116://Dark Aura
                    // Dark Aura drops a GroundItem with ID 116 at the cast position, using number1
                    // and number2 raw. The sound plays after Create.
                    GroundItem darkness = new GroundItem(ContentManagerName, false);
                    darkness.Create(116, ability.number1, ability.number2, 1.00, isHeroTeam, posX, posY, 0f);
                    GlobalData.audio.AddSFX("dark_aura");
                    darkness.AddToManagers(Layer2D);
                    GroundItemList.Add(darkness);
                    break;
                #endregion
                #region Virus Spit
                case 117://Virus Spit
                    Blast plagueSpit = new Blast(ContentManagerName, false);
                    plagueSpit.Build(ability);
                    plagueSpit.X = posX;
                    plagueSpit.Y = posY;
                    plagueSpit.SetCollision(5f, 13f);
                    plagueSpit.SetArt("A_VirusSpit");
                    plagueSpit.Damage = ability.AttackDamage1();
                    plagueSpit.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        plagueSpit.SetVelocity(0f, 150f);
                        MarcherBlastList.Add(plagueSpit);
                    }
                    else
                    {
                        plagueSpit.SetVelocity(1f, 150f);
                        EnemyBlastList.Add(plagueSpit);
                    }
                    break;
                #endregion
                #region Laser
                case 118://Laser
                    GlobalData.audio.AddSFX("laser");
                    Blast laser = new Blast(ContentManagerName, false);
                    laser.Build(ability);
                    laser.X = posX;
                    laser.Y = posY;
                    laser.SetCollision(3.5f, 8f);
                    laser.SetArt("Laser");
                    laser.Damage = ability.AttackDamage1();
                    laser.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        laser.SetVelocity(0f, 350f);
                        MarcherBlastList.Add(laser);
                    }
                    else
                    {
                        laser.SetVelocity(1f, 350f);
                        EnemyBlastList.Add(laser);
                    }
                    break;
                #endregion
                #region Cripple Shot
                case 119://Cripple Shot
                    GlobalData.audio.AddSFX("cripple_shot");
                    Blast cripple = new Blast(ContentManagerName, false);
                    cripple.Build(ability);
                    cripple.X = posX;
                    cripple.Y = posY;
                    cripple.SetCollision(5f, 16f);
                    cripple.SetArt("A_CrippleShot");
                    cripple.Damage = ability.AttackDamage1();
                    cripple.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        cripple.SetVelocity(0f, 250f);
                        MarcherBlastList.Add(cripple);
                    }
                    else
                    {
                        cripple.SetVelocity(1f, 250f);
                        EnemyBlastList.Add(cripple);
                    }
                    break;
                #endregion
                #region Champion Wave
                case 120://Champion Wave
                    GlobalData.audio.AddSFX("champion_wave");
                    Blast championWave = new Blast(ContentManagerName, false);
                    championWave.Build(ability);
                    championWave.Z = .004f;
                    championWave.X = posX;
                    championWave.Y = posY;
                    // Champion Wave uses the same three-way random placement and direction as
                    // Wave. Its hitbox is larger (60 by 15 per unit of number2), the team flag is
                    // not read, and it always goes into EnemyBlastList.
                    championWave.SetCollision(60 * ability.number2, 15 * ability.number2);
                    championWave.SetArt("A_ChampionWave", ability.number2);
                    championWave.Damage = ability.AttackDamage1();
                    if (GlobalData.rand.Next(3) <= 1)//sides
                    {
                        championWave.SetVelocity(1f, 250f);
                        championWave.X += ((float)GlobalData.rand.NextDouble() - .5f) * 2f * 128f;
                        championWave.Y -= 32f;
                    }
                    else if (GlobalData.rand.Next(2) == 0)//right
                    {
                        championWave.SetVelocity(1.5f, 250f);
                        championWave.X += 90;
                        championWave.Y += ((float)GlobalData.rand.NextDouble() - .5f) * 2f * 64f;
                    }
                    else//left
                    {
                        championWave.SetVelocity(.5f, 250f);
                        championWave.X -= 90;
                        championWave.Y += ((float)GlobalData.rand.NextDouble() - .5f) * 2f * 64f;
                    }
                    championWave.AddToManagers(Layer2D);
                    EnemyBlastList.Add(championWave);
                    break;
                #endregion
                #region Banish
                case 121://Banish
                    GlobalData.audio.AddSFX("banish");
                    Blast banish = new Blast(ContentManagerName, false);
                    banish.Build(ability);
                    banish.X = posX;
                    banish.Y = posY;
                    // Banish and Supersonic are non-damaging single shots at speed 200 with the
                    // usual team routing. Only their hitboxes and art differ.
                    banish.DoesDamage = false;
                    banish.SetCollision(5f, 16f);
                    banish.SetArt("A_Banish");
                    banish.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        banish.SetVelocity(0f, 200f);
                        MarcherBlastList.Add(banish);
                    }
                    else
                    {
                        banish.SetVelocity(1f, 200f);
                        EnemyBlastList.Add(banish);
                    }
                    break;
                #endregion
                case 122://Supersonic
                    GlobalData.audio.AddSFX("supersonic");
                    Blast supersonic = new Blast(ContentManagerName, false);
                    supersonic.Build(ability);
                    supersonic.X = posX;
                    supersonic.Y = posY;
                    supersonic.DoesDamage = false;
                    supersonic.SetCollision(16f, 8f);
                    supersonic.SetArt("A_Supersonic");
                    supersonic.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        supersonic.SetVelocity(0f, 200f);
                        MarcherBlastList.Add(supersonic);
                    }
                    else
                    {
                        supersonic.SetVelocity(1f, 200f);
                        EnemyBlastList.Add(supersonic);
                    }
                    break;
                #region Pig Pal Stuff
                #region Bacon
                case 123://Bacon
                    GlobalData.audio.AddSFX("bacon");
                    Blast bacon = new Blast(ContentManagerName, false);
                    bacon.Build(ability);
                    bacon.X = posX;
                    bacon.Y = posY;
                    bacon.SetCollision(5f, 13f);
                    bacon.SetArt("Bacon");
                    bacon.Damage = ability.AttackDamage1();
                    bacon.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        bacon.SetVelocity(0, 200f);
                        MarcherBlastList.Add(bacon);
                    }
                    else
                    {
                        bacon.SetVelocity(1, 200f);
                        EnemyBlastList.Add(bacon);
                    }
                    break;
                #endregion
                #region Egg
                case 124://Egg
                    GlobalData.audio.AddSFX("egg");
                    Blast egg = new Blast(ContentManagerName, false);
                    egg.Build(ability);
                    egg.X = posX;
                    egg.Y = posY;
                    // Each egg gets a random spin rate from 0 up to 10, assigned through
                    // RelativeRotationZVelocity rather than RotationZVelocity.
                    egg.RelativeRotationZVelocity = (float)GlobalData.rand.NextDouble() * 10f;
                    egg.SetCollision(9f, 11f);
                    egg.SetArt("Egg");
                    egg.Damage = ability.AttackDamage1();
                    egg.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        egg.SetVelocity(0f, 200f);
                        MarcherBlastList.Add(egg);
                    }
                    else
                    {
                        egg.SetVelocity(1f, 200f);
                        EnemyBlastList.Add(egg);
                    }
                    break;
                #endregion
                #region Cow Curse
                case 125://Cow Curse
                    Blast cowperson = new Blast(ContentManagerName, false);
                    cowperson.Build(ability);
                    // Cow Curse turns DoesDamage off but still assigns Damage from AttackDamage1.
                    // Its sound is queued partway through setup.
                    cowperson.DoesDamage = false;
                    cowperson.X = posX;
                    cowperson.Y = posY;
                    GlobalData.audio.AddSFX("cow_curse");
                    cowperson.SetCollision(5f, 13f);
                    cowperson.SetArt("A_CowCurse");
                    cowperson.Damage = ability.AttackDamage1();
                    cowperson.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        cowperson.SetVelocity(0f, 150f);
                        MarcherBlastList.Add(cowperson);
                    }
                    else
                    {
                        cowperson.SetVelocity(1f, 150f);
                        EnemyBlastList.Add(cowperson);
                    }
                    break;
                #endregion

                case 126://Nuke Egg
                    GlobalData.audio.AddSFX("egg");
                    Blast nukeEgg = new Blast(ContentManagerName, false);
                    nukeEgg.Build(ability);
                    nukeEgg.X = posX;
                    nukeEgg.Y = posY;
                    // Nuke Egg is a non-damaging ground-making egg at speed 250, with the same
                    // hitbox as the plain Egg.
                    nukeEgg.DoesDamage = false;
                    nukeEgg.MakesGround = true;
                    nukeEgg.SetCollision(9f, 11f);
                    nukeEgg.SetArt("NukeEgg");
                    nukeEgg.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        nukeEgg.SetVelocity(0f, 250f);
                        MarcherBlastList.Add(nukeEgg);
                    }
                    else
                    {
                        nukeEgg.SetVelocity(1f, 250f);
                        EnemyBlastList.Add(nukeEgg);
                    }
                    break;
                #region Sticky Egg
                case 127://Sickly Egg
                    GlobalData.audio.AddSFX("egg");
                    Blast stickyEgg = new Blast(ContentManagerName, false);
                    stickyEgg.Build(ability);
                    // Sticky Egg is non-damaging like Nuke Egg but does not set MakesGround. It
                    // uses a larger 14 by 14 hitbox and speed 150.
                    stickyEgg.DoesDamage = false;
                    stickyEgg.X = posX;
                    stickyEgg.Y = posY;
                    stickyEgg.SetCollision(14f, 14f);
                    stickyEgg.SetArt("StickyEgg");
                    stickyEgg.AddToManagers(Layer2D);
                    if (isHeroTeam)
                    {
                        stickyEgg.SetVelocity(0f, 150f);
                        MarcherBlastList.Add(stickyEgg);
                    }
                    else
                    {
                        stickyEgg.SetVelocity(1f, 150f);
                        EnemyBlastList.Add(stickyEgg);
                    }
                    break;
                #endregion
                #region Milk Shot
                case 128://Milk Shot
                    GlobalData.audio.AddSFX("milk_shot");
                    // Milk Shot raises zero and negative counts to one, as Arrow Shot does. Its
                    // fan divisor is 18, the narrowest here.
                    int numMilk = (int)ability.number2;
                    if (numMilk <= 0)
                        numMilk = 1;
                    for (int i = 0; i < numMilk; i++)
                    {
                        Blast temp14 = new Blast(ContentManagerName, false);
                        temp14.Build(ability);
                        temp14.X = posX;
                        temp14.Y = posY;
                        temp14.SetCollision(5f, 13f);
                        temp14.SetArt("A_MilkShot");
                        temp14.Damage = ability.AttackDamage1();
                        temp14.AddToManagers(Layer2D);
                        float angle = 0;
                        if (numMilk > 1)
                        {
                            angle = (float)i / (float)(numMilk - 1) - .5f;
                            // Two milk shots land at -0.5 × 2/18 ≈ -0.056 and +0.056 around the
                            // team's base direction.
                            angle *= (float)numMilk / 18f;
                        }
                        if (isHeroTeam)
                        {
                            temp14.SetVelocity(angle, 350f);
                            MarcherBlastList.Add(temp14);
                        }
                        else
                        {
                            temp14.SetVelocity(angle + 1, 350f);
                            EnemyBlastList.Add(temp14);
                        }
                    }
                    break;
                #endregion
                #region Lightning Bolt
                case 129://Lightning Bolt
                    GlobalData.audio.AddSFX("lightning_bolt");
                    // Unlike the fan cases, Lightning Bolt spreads its shots evenly around a full
                    // ring. Counts of zero or less are raised to one.
                    int numBolts2 = (int)ability.number2;
                    if (numBolts2 <= 0)
                        numBolts2 = 1;
                    for (int i = 0; i < numBolts2; i++)
                    {
                        Blast temp15 = new Blast(ContentManagerName, false);
                        temp15.Build(ability);
                        temp15.X = posX;
                        temp15.Y = posY;
                        temp15.SetCollision(4f, 16f);
                        temp15.SetArt("A_LightningBolt");
                        temp15.Damage = ability.AttackDamage1();
                        temp15.AddToManagers(Layer2D);
                        float angle = 0;
                        if (numBolts2 > 1)
                            angle = (float)i * (1f / (float)numBolts2) * 2f;
                        if (isHeroTeam)
                        {
                            temp15.SetVelocity(angle, 200f);
                            MarcherBlastList.Add(temp15);
                        }
                        else
                        {
                            temp15.SetVelocity(angle + 1, 200f);
                            EnemyBlastList.Add(temp15);
                        }
                    }
                    break;
                #endregion
                #region Sword Strike
                case 130://Sword Strike
                    GlobalData.audio.AddSFX("hurl");
                    int numSwords = 0;
                    // The sword count depends only on number2 tiers: below 15 gives 2, below 25
                    // gives 4, and anything else gives 8. The values are checked in that order.
                    if (ability.number2 < 15)
                        numSwords = 2;
                    else if (ability.number2 < 25)
                        numSwords = 4;
                    else
                        numSwords = 8;
                    for (int i = 0; i < numSwords; i++)
                    {
                        Blast temp16 = new Blast(ContentManagerName, false);
                        temp16.Build(ability);
                        temp16.X = posX;
                        temp16.Y = posY;
                        temp16.SetCollision(6.5f, 30f);
                        temp16.SetArt("Sword");
                        temp16.Damage = ability.AttackDamage1();
                        temp16.AddToManagers(Layer2D);
                        float angle = 0;
                        // The table lists directions in the order opposites first, then halfway
                        // points, then quarter points. The first 2, 4 or 8 entries therefore
                        // always form an evenly spaced ring: 2 swords give 0 and 1, 4 give 0, 1,
                        // 0.5 and 1.5, and 8 fill in every quarter step up to 1.75.
                        switch (i)
                        {
                            case 0:
                                angle = 0;
                                break;
                            case 1:
                                angle = 1;
                                break;
                            case 2:
                                angle = .5f;
                                break;
                            case 3:
                                angle = 1.5f;
                                break;
                            case 4:
                                angle = .25f;
                                break;
                            case 5:
                                angle = .75f;
                                break;
                            case 6:
                                angle = 1.25f;
                                break;
                            case 7:
                                angle = 1.75f;
                                break;
                        }
                        if (isHeroTeam)
                        {
                            temp16.SetVelocity(angle, 200f);
                            MarcherBlastList.Add(temp16);
                        }
                        else
                        {
                            temp16.SetVelocity(angle + 1, 200f);
                            EnemyBlastList.Add(temp16);
                        }
                    }
                    break;
                #endregion
                #region Laser Aura
                case 131://Laser Aura
                    GlobalData.audio.AddSFX("laser_aura");
                    // Laser Aura uses the same ring formula as Lightning Bolt, with Laser art, the
                    // 3.5 by 8 laser hitbox and speed 200.
                    int numBeams = (int)ability.number2;
                    if (numBeams <= 0)
                        numBeams = 1;
                    for (int i = 0; i < numBeams; i++)
                    {
                        Blast laserAura = new Blast(ContentManagerName, false);
                        laserAura.Build(ability);
                        laserAura.X = posX;
                        laserAura.Y = posY;
                        laserAura.SetCollision(3.5f, 8f);
                        laserAura.SetArt("Laser");
                        laserAura.Damage = ability.AttackDamage1();
                        laserAura.AddToManagers(Layer2D);
                        float angle = 0;
                        if (numBeams > 1)
                            angle = (float)i * (1f / (float)numBeams) * 2;
                        if (isHeroTeam)
                        {
                            laserAura.SetVelocity(angle, 200f);
                            MarcherBlastList.Add(laserAura);
                        }
                        else
                        {
                            laserAura.SetVelocity(angle + 1, 200f);
                            EnemyBlastList.Add(laserAura);
                        }
                    }
                    break;
                #endregion
                #region Milk Cannon
                case 132://Milk Cannon
                    GlobalData.audio.AddSFX("milk_cannon");
                    user.myContinuousBlast = ability;
                    user.continuousBlastCount = (int)ability.number2;
                    break;
                #endregion
                #region Doom Reloader
                case 133://Doom Reloader
                    user.myContinuousBlast = ability;
                    // Doom Reloader queues 1.5 times number2 shots, truncated. A number2 of 5
                    // gives 7.5, which becomes 7. It plays no sound here.
                    user.continuousBlastCount = (int)(ability.number2 * 1.5f);
                    break;
                #endregion
                #region Bacon Bomb
                case 134://Bacon Blast
                    GlobalData.audio.AddSFX("bacon_blast");
                    // Bacon Blast is the ring pattern again, with Bacon art and a 5 by 13 hitbox.
                    // Counts of zero or less become one.
                    int numBaconBlast = (int)ability.number2;
                    if (numBaconBlast <= 0)
                        numBaconBlast = 1;
                    for (int i = 0; i < numBaconBlast; i++)
                    {
                        Blast temp17 = new Blast(ContentManagerName, false);
                        temp17.Build(ability);
                        temp17.X = posX;
                        temp17.Y = posY;
                        temp17.SetCollision(5f, 13f);
                        temp17.SetArt("Bacon");
                        temp17.Damage = ability.AttackDamage1();
                        temp17.AddToManagers(Layer2D);
                        float angle = 0;
                        if (numBaconBlast > 1)
                            angle = (float)i * (1f / (float)numBaconBlast) * 2f;
                        if (isHeroTeam)
                        {
                            temp17.SetVelocity(angle, 200f);
                            MarcherBlastList.Add(temp17);
                        }
                        else
                        {
                            temp17.SetVelocity(angle + 1, 200f);
                            EnemyBlastList.Add(temp17);
                        }
                    }
                    break;
                #endregion
                #endregion
                case 135://Posion Strength
                    // Poison Strength sets PoisonWalking on the user with number2 and the boosted
                    // attack damage, mirroring Fire Walker but with no sound.
                    user.SetStatus(StatusManager.StatusName.PoisonWalking, ability.number2, ability.AttackDamage1());
                    break;
                #region Default
                // Case 136 repeats the Creation flow with its own enemy pools of 4, 5 or 7
                // entries, chosen by the same number2 tiers. Each entry is equally likely, since
                // none repeats.
                case 136:
                    GlobalData.audio.AddSFX("create");
                    Blast defaultUse = new Blast(ContentManagerName, false);
                    defaultUse.AbilityID = ability.abilityID;
                    defaultUse.Z = .004f;
                    defaultUse.X = (float)GlobalData.rand.Next(-270, 270);
                    defaultUse.Y = (float)GlobalData.rand.Next(100, 250);
                    defaultUse.SetCollision(0, 0);
                    defaultUse.SetArt("A_CreationCloud");
                    defaultUse.Damage = 0f;
                    defaultUse.TimeToLive = 1.5;
                    defaultUse.YVelocity = GlobalData.movementSpeed;
                    List<int> bestOptions2 = new List<int>();
                    if (ability.number2 < 15)
                    {
                        bestOptions2.Add(9);
                        bestOptions2.Add(10);
                        bestOptions2.Add(11);
                        bestOptions2.Add(15);
                    }
                    else if (ability.number2 < 30)
                    {
                        bestOptions2.Add(46);
                        bestOptions2.Add(47);
                        bestOptions2.Add(48);
                        bestOptions2.Add(49);
                        bestOptions2.Add(51);
                    }
                    else
                    {
                        bestOptions2.Add(83);
                        bestOptions2.Add(84);
                        bestOptions2.Add(85);
                        bestOptions2.Add(86);
                        bestOptions2.Add(88);
                        bestOptions2.Add(89);
                        bestOptions2.Add(16);
                    }
                    Enemies.Add(new Enemy(ContentManagerName, false));
                    Enemies[Enemies.Count - 1].Create(bestOptions2[GlobalData.rand.Next(bestOptions2.Count)]);
                    Enemies[Enemies.Count - 1].X = defaultUse.X;
                    Enemies[Enemies.Count - 1].Y = defaultUse.Y;
                    Enemies[Enemies.Count - 1].AddToManagers(Layer2D);
                    Enemies[Enemies.Count - 1].Art.PixelSize = .5f;
                    totalEnemies++;
                    defaultUse.AddToManagers(Layer2D);
                    EnemyBlastList.Add(defaultUse);
                    break;
                #endregion
                #region Repair
                case 137://Repair
                    GlobalData.audio.AddSFX("repair");
                    user.Heal((int)ability.number1);
                    break;
                #endregion
                #region Super Dash
                case 138://Super Dash
                    GlobalData.audio.AddSFX("super_dash");
                    // Super Dash uses a fixed 100000 as its first status value, larger than the
                    // 10000 the long-lasting statuses above use, with number1 as the second value.
                    user.SetStatus(StatusManager.StatusName.SuperDash, 100000, ability.number1);
                    break;
                #endregion
                #region Meteor Shower
                case 139:
                case 141:
                    // IDs 139 and 141 both create GroundItems with ID 139, so the two cannot be
                    // told apart through these items. Unlike Eruption, they pass isHeroTeam and
                    // use 1.35. No sound is queued, and a count below one creates nothing.
                    int numMeteors = (int)ability.number2;
                    for (int i = 0; i < numMeteors; i++)
                    {
                        GroundItem temp4 = new GroundItem(ContentManagerName, false);
                        temp4.Create(139, ability.AttackDamage1(), 1000f, 1.35, isHeroTeam, GlobalData.rand.Next(-375, 375),
                            GlobalData.rand.Next(-170, 300), 0f);
                        temp4.AddToManagers(Layer2D);
                        GroundItemList.Add(temp4);
                    }
                    break;
                #endregion
                #region Invent
                case 140://Invent
                    GlobalData.audio.AddSFX("invent");
                    // Invent repeats the Creation flow with its own sound and pools, spawning one
                    // enemy at a random cloud position and raising totalEnemies by one.
                    Blast defaultUse2 = new Blast(ContentManagerName, false);
                    defaultUse2.AbilityID = ability.abilityID;
                    defaultUse2.Z = .004f;
                    defaultUse2.X = (float)GlobalData.rand.Next(-270, 270);
                    defaultUse2.Y = (float)GlobalData.rand.Next(100, 250);
                    defaultUse2.SetCollision(0, 0);
                    defaultUse2.SetArt("A_CreationCloud");
                    defaultUse2.Damage = 0f;
                    defaultUse2.TimeToLive = 1.5;
                    defaultUse2.YVelocity = GlobalData.movementSpeed;
                    List<int> bestOptions3 = new List<int>();
                    // The tiers use the same thresholds as Creation: number2 below 15, below 30,
                    // and 30 or more. These pools have 3, 4 and 4 entries, and each is equally
                    // likely.
                    if (ability.number2 < 15)
                    {
                        bestOptions3.Add(18);
                        bestOptions3.Add(19);
                        bestOptions3.Add(20);
                    }
                    else if (ability.number2 < 30)
                    {
                        bestOptions3.Add(55);
                        bestOptions3.Add(56);
                        bestOptions3.Add(57);
                        bestOptions3.Add(59);
                    }
                    else
                    {
                        bestOptions3.Add(92);
                        bestOptions3.Add(93);
                        bestOptions3.Add(94);
                        bestOptions3.Add(96);
                    }
                    Enemies.Add(new Enemy(ContentManagerName, false));
                    Enemies[Enemies.Count - 1].Create(bestOptions3[GlobalData.rand.Next(bestOptions3.Count)]);
                    Enemies[Enemies.Count - 1].X = defaultUse2.X;
                    Enemies[Enemies.Count - 1].Y = defaultUse2.Y;
                    Enemies[Enemies.Count - 1].AddToManagers(Layer2D);
                    Enemies[Enemies.Count - 1].Art.PixelSize = .5f;
                    totalEnemies++;
                    defaultUse2.AddToManagers(Layer2D);
                    EnemyBlastList.Add(defaultUse2);
                    break;
                #endregion
            }
        }
    }
}
