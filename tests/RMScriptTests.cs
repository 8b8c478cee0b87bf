/*
 * Runs RMScript against the RandomMap record and checks what it asked for. The constructor resets
 * the static Map before each test. A test then either runs the whole script through Run or calls
 * one private camp method through Camp by reflection. Triggers are looked up by name with Named,
 * and their conditions and effects are compared as the strings TriggerItem.ToString prints, so
 * parameter order and number formatting are part of what is tested. Positions, the map size and
 * the nugget units come from scenario.xml, which Main or InitializeFromScenario loads.
 */
using RandomMap;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;
using static RandomMap.RandomMap;

// The stand-in engine's state is static, as the engine's is: tests run one at a time, each from a
// clean state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RMScriptTests
{
  /// <summary>
  /// Units the script hands to UtilsCT_ModifyUnitDPS, listed in the order their effects must
  /// appear. Names are compared exactly, and Ce_Cav_HeadHunter_C is in both lists, so it gets a
  /// melee and a ranged change.
  /// </summary>
  private static readonly string[] s_Melee = { "Ce_Inf_Spearman", "Ce_Inf_LongSowrdsman", "Ce_Inf_WoadRaider", "Ce_Cav_HeadHunter_C" };
  private static readonly string[] s_Ranged = { "Ce_Arc_Slinger", "Ce_Cav_HeadHunter_C", "Ce_Arc_Gaesatae_C", "Ce_Arc_Bowman" };

  /// <summary>
  /// xUnit makes a new instance for each test, so Reset runs before every one and no trigger, army
  /// or unit carries over from an earlier test.
  /// </summary>
  public RMScriptTests()
  {
    Reset();
  }

  /// <summary>
  /// An empty playerLevel fails int.TryParse in UtilsGT_PreInit, so the default run uses the
  /// starting level, tier 0. Without scenarioFile, Main stops early, as
  /// Main_WithoutScenarioFile_BuildsNothing shows.
  /// </summary>
  private static void Run(string strPlayerLevel = "")
  {
    VariableSet("scenarioFile", "scenario.xml");
    VariableSet("playerLevel", strPlayerLevel);
    new RMScript().Main();
  }

  /// <summary>
  /// Single throws when no trigger or more than one has the name, so every name looked up here must
  /// appear exactly once in the record.
  /// </summary>
  private static Trigger Named(string strName)
  {
    return Map.mTriggers.Single(trigger => trigger.mName == strName);
  }

  private static IEnumerable<string> Conditions(Trigger trigger)
  {
    return trigger.mConditions.Select(condition => condition.ToString());
  }

  private static IEnumerable<string> Effects(Trigger trigger)
  {
    return trigger.mEffects.Select(effect => effect.ToString());
  }

  /// <summary>
  /// Builds one expected ModifyUnitDamage string per unit, with the same rate in all four slots and
  /// the parameters in TriggerEffect_ModifyUnitDamage's order. strRate is text as printed, "-0.4"
  /// for a 40 percent cut.
  /// </summary>
  private static IEnumerable<string> Damage(int nPlayer, string strAttack, string strRate, params string[] units)
  {
    return units.Select(strUnit => "ModifyUnitDamage Player: " + nPlayer + ", Unit: " + strUnit + ", Attack: " + strAttack + ", Inf: " + strRate + ", Arc: " + strRate + ", Cav: " + strRate + ", Sie: " + strRate);
  }

  // Core_MakeCampInArea's arguments: player 2's camp of spearmen, starting after 30 s, one every
  // 10 s while fewer than 4, sent to 60,340 and pushed there again by a loop.
  private static object[] CampInArea(string strFactoryUnit, Area area)
  {
    // Invoke matches these 18 values to Core_MakeCampInArea's parameters by position, so any
    // change to that parameter list needs the same change in this array.
    return new object[] { 2, strFactoryUnit, "Ce_Inf_Spearman", 30f, 10f, "60,340", true, new Class("camps"), area, 0f, 0f, "Ce_CampGrouping", 5f, -5f, true, "", 4, -1 };
  }

  /// <summary>
  /// Setting m_MaxPopAllowed to 150 by reflection gives the spawn trigger's "PlayerPopulation ...
  /// Count: 150". The result, unboxed to int, is the spawn trigger id, or -1 when nothing was
  /// built. An exception inside the method reaches the test wrapped in TargetInvocationException.
  /// </summary>
  private static int Camp(string strMethod, object[] args)
  {
    RMScript script = new RMScript();
    typeof(RMScript).GetField("m_MaxPopAllowed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, 150);
    return (int)typeof(RMScript).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, args);
  }

  [Fact]
  public void Main_BuildsTheMapOnTheScenario()
  {
    Run();
    Assert.Equal("Done.", Map.mStatusText);
    Assert.Equal("Celtic Alps", Map.mTerrain);
    Assert.Equal(4, Map.mUnits.Count);
    // Each external object gives one placed unit, in order, with the same player, unit and
    // position. Positions are compared through GetTriggerLocationString, which rounds to two
    // decimals, so the float round trip from metres to fraction and back does not break equality.
    Assert.Equal(Map.mExternalObjects.Select(obj => obj.mPlayer + " " + obj.mUnit + " " + GetTriggerLocationString(obj.mX, obj.mZ)), Map.mUnits.Select(unit => unit.mPlayer + " " + unit.mUnit + " " + GetTriggerLocationString(unit.mX, unit.mZ)));
  }

  [Fact]
  public void Main_WithoutScenarioFile_BuildsNothing()
  {
    // Run is not called here, so scenarioFile is never set; the map is left without terrain and
    // without triggers.
    new RMScript().Main();
    Assert.Equal("Failed to load. Invalid scenarioFile.", Map.mStatusText);
    Assert.Null(Map.mTerrain);
    Assert.Empty(Map.mTriggers);
  }

  [Fact]
  public void CampInArea_DeploysFromItsFactoryAndChainsItsTriggers()
  {
    // Main is not run here, so the scenario's areas and size are loaded directly for
    // GetScenarioArea and the metre conversions.
    InitializeFromScenario("scenario.xml");
    int spawnID = Camp("Core_MakeCampInArea", RMScriptTests.CampInArea("Ce_Bld_Camp", GetScenarioArea("Quest_Area_B")));
    Trigger loop = Named("UtilsCA_CAMPA_1001_TRIGGER_LOOP");
    Trigger move = Named("UtilsCA_CAMPA_1001_TRIGGER_MOVE");
    Trigger spawn = Named("UtilsCA_CAMPA_1001_TRIGGER_SPAWN");
    Trigger start = Named("UtilsCA_CAMPA_1001_TRIGGER_START");
    Assert.Equal(spawn.mID, spawnID);
    Assert.True(loop.mLoop && !loop.mActive);
    Assert.Equal(new[] { "Timer Seconds: 19" }, Conditions(loop));
    Assert.Equal(new[] { "ArmyMove Player: 2, Army: 0, Location: 60,340, AttackMove: true", "FireEvent TriggerID: " + loop.mID }, Effects(move));
    Assert.False(spawn.mActive);
    // ArmyDistanceToPoint checks army 1, which the assertion on mArmies[1] shows holds placed unit
    // 0, while army 0 gets the deployed spearmen. The 10 s timer and Count 4 come from
    // CampInArea's arguments, and Count 150 comes from Camp.
    Assert.Equal(new[] { "Timer Seconds: 10", "ArmyDistanceToPoint Player: 2, Army: 1, Location: 200,200, Op: <, Distance: 10", "PlayerUnitCount Player: 2, Unit: Ce_Inf_Spearman, Op: <, Count: 4", "PlayerPopulation Player: 2, Op: <, Count: 150", "QuestVarCheck QuestVar: ATTACK_COMPLETE, Op: ==, Value: 0" }, Conditions(spawn));
    Assert.Equal(new[] { "ArmyDeploy Player: 2, Army: 0, Unit: Ce_Inf_Spearman, Location: 200,200, Count: 1, DontSendHome: true", "FireEvent TriggerID: " + move.mID }, Effects(spawn));
    Assert.True(start.mActive);
    Assert.Equal(new[] { "Timer Seconds: 30" }, Conditions(start));
    Assert.Equal(new[] { "FireEvent TriggerID: " + spawnID }, Effects(start));
    Assert.Equal(new[] { 0 }, Map.mArmies[1].mUnits);
    Grouping grouping = Map.mGroupings.Single();
    // 205,195 is the deploy point 200,200 moved by the 5 and -5 offsets from CampInArea. The class
    // is the script's "player Grouping" rather than the camps class passed in, and True is the
    // rotation flag.
    Assert.Equal("UtilsCA_CAMPA_1001_GROUPING Ce_CampGrouping 2 205,195 player Grouping True", grouping.mName + " " + grouping.mGrouping + " " + grouping.mPlayer + " " + GetTriggerLocationString(grouping.mX, grouping.mZ) + " " + grouping.mClass.mName + " " + grouping.mRandomRotation);
  }

  [Fact]
  public void CampInArea_WithoutAreaOrFactory_BuildsNothing()
  {
    InitializeFromScenario("scenario.xml");
    // A null area and an empty factory unit each give -1; the assertions after them show that
    // neither call left a trigger, army or unit behind.
    Assert.Equal(-1, Camp("Core_MakeCampInArea", RMScriptTests.CampInArea("Ce_Bld_Camp", null)));
    Assert.Equal(-1, Camp("Core_MakeCampInArea", RMScriptTests.CampInArea("", GetScenarioArea("Quest_Area_B"))));
    Assert.Empty(Map.mTriggers);
    Assert.Empty(Map.mArmies);
    Assert.Empty(Map.mUnits);
  }

  [Fact]
  public void CampAtLoc_WithoutFactory_DeploysFromTheLocationInMetres()
  {
    InitializeFromScenario("scenario.xml");
    // 0.25 and 0.5 are map fractions; on this scenario the expected deploy point 100,200 is 0.25 ×
    // 400 and 0.5 × 400 metres. With an empty factory unit, no unit is placed and no START trigger
    // is made, which leaves three triggers.
    int spawnID = Camp("Core_MakeCampAtLoc", new object[] { 2, "", "Ce_Inf_Spearman", 0f, 5f, "60,340", true, new Class("camps"), 0.25f, 0.5f, "", 0f, 0f, false, "", 3, null, 0f, 0f, 15f, -1 });
    Trigger loop = Named("UtilsCA_CAMPL_1001_TRIGGER_LOOP");
    Trigger move = Named("UtilsCA_CAMPL_1001_TRIGGER_MOVE");
    Trigger spawn = Named("UtilsCA_CAMPL_1001_TRIGGER_SPAWN");
    Assert.Equal(3, Map.mTriggers.Count);
    Assert.Equal(new[] { "Timer Seconds: 15" }, Conditions(loop));
    Assert.Equal(new[] { "ArmyMove Player: 2, Army: 0, Location: 60,340, AttackMove: true", "FireEvent TriggerID: " + loop.mID }, Effects(move));
    Assert.True(spawn.mActive && spawn.mLoop && spawn.mID == spawnID);
    Assert.Equal(4, spawn.mPriority);
    Assert.Equal(new[] { "Timer Seconds: 5", "PlayerUnitCount Player: 2, Unit: Ce_Inf_Spearman, Op: <, Count: 3", "PlayerPopulation Player: 2, Op: <, Count: 150", "QuestVarCheck QuestVar: ATTACK_COMPLETE, Op: ==, Value: 0" }, Conditions(spawn));
    Assert.Equal(new[] { "ArmyDeploy Player: 2, Army: 0, Unit: Ce_Inf_Spearman, Location: 100,200, Count: 1, DontSendHome: true", "FireEvent TriggerID: " + move.mID }, Effects(spawn));
    Assert.Empty(Map.mUnits);
  }

  [Fact]
  public void Attack_WavesDeployInTurnUntilTheAttackEnds()
  {
    Run();
    Trigger end = Named("UtilsAH_ATTACK_COMPLETE_1");
    Assert.Equal(new[] { "Timer Seconds: 1020" }, Conditions(end));
    Assert.Equal(new[] { "QuestVarSet QuestVar: ATTACK_COMPLETE, Value: 1" }, Effects(end));
    // The second wave: 3 spearmen 26 times, every 31 s from 140 s, from Quest_Area_A, C and D in
    // turn to Player3 and Player4 in turn.
    string[] spawns = { "200,60", "60,200", "340,200" };
    string[] targets = { "60,340", "340,340" };
    // One trigger per repeat, 26 in all. The first wave took suffix 1001 and army 0, so this wave
    // has 1002 and army 1.
    Assert.Equal(26, Map.mTriggers.Count(trigger => trigger.mName.StartsWith("UtilsWA_WAVE_1002_")));
    for (int index = 0; index < 26; ++index)
    {
      Trigger wave = Named("UtilsWA_WAVE_1002_TRIGGER_" + index);
      // The i-th trigger's timer is 140 + 31 × i, and the locations go round their lists. For i =
      // 4 the timer is 264, the spawn is spawns[1], "60,200", and the target is targets[0],
      // "60,340".
      Assert.Equal(new[] { "Timer Seconds: " + (140 + 31 * index), "QuestVarCheck QuestVar: ATTACK_COMPLETE, Op: ==, Value: 0" }, Conditions(wave));
      Assert.Equal(new[] { "ArmyDeploy Player: 2, Army: 1, Unit: Ce_Inf_Spearman, Location: " + spawns[index % 3] + ", Count: 3, DontSendHome: true", "ArmyMove Player: 2, Army: 1, Location: " + targets[index % 2] + ", AttackMove: true" }, Effects(wave));
    }
  }

  [Fact]
  public void Damage_AttackersStartCut()
  {
    Run();
    Trigger melee = Named("UtilsCT_DPS_1001");
    Trigger ranged = Named("UtilsCT_DPS_1002");
    Assert.True(melee.mActive && melee.mRunImmediately && ranged.mRunImmediately);
    Assert.Equal(Damage(2, "Melee", "-0.4", s_Melee), Effects(melee));
    Assert.Equal(Damage(2, "Ranged", "-0.4", s_Ranged), Effects(ranged));
  }

  [Fact]
  public void Damage_PopulationTogglesRaiseAndTakeBack()
  {
    Run();
    // The 20 triggers are ten RAISE and LOWER pairs. UtilsCT_ModifyUnitDPS used 1001 and 1002 from
    // the same counter, so the pairs run from 1003 to 1012.
    Assert.Equal(20, Map.mTriggers.Count(trigger => trigger.mName.StartsWith("UtilsCT_POP_")));
    // The last pair: ranged units, 0.4 at 110 of player 1's population.
    Trigger raise = Named("UtilsCT_POP_1012_RAISE");
    Trigger lower = Named("UtilsCT_POP_1012_LOWER");
    // Only RAISE starts active; each trigger ends by firing the other, so the pair takes turns as
    // player 1's population crosses 110.
    Assert.True(raise.mActive && !lower.mActive);
    Assert.Equal(new[] { "PlayerPopulation Player: 1, Op: >=, Count: 110" }, Conditions(raise));
    Assert.Equal(new[] { "PlayerPopulation Player: 1, Op: <, Count: 110" }, Conditions(lower));
    Assert.Equal(Damage(2, "Ranged", "0.4", s_Ranged).Append("FireEvent TriggerID: " + lower.mID), Effects(raise));
    Assert.Equal(Damage(2, "Ranged", "-0.4", s_Ranged).Append("FireEvent TriggerID: " + raise.mID), Effects(lower));
  }

  /// <summary>
  /// Level "99" gives tier 4 because UtilsGT_PreInit first clamps it to the maximum level. "high"
  /// fails to parse and falls back to the starting level, tier 0. The hit points and rates are the
  /// nugget tables' entries for each tier.
  /// </summary>
  [Theory]
  [InlineData("10", "0", "150", "0.18", "0.15")]
  [InlineData("32", "2", "225", "0.27", "0.27")]
  [InlineData("99", "4", "700", "0.7", "0.7")]
  [InlineData("high", "0", "150", "0.18", "0.15")]
  public void PlayerTier_SetsTheNuggetsOfItsLevel(string strLevel, string strTier, string strHitpoints, string strMelee, string strRanged)
  {
    Run(strLevel);
    // _gtPlayerTier holds the variable name GT_PlayerTier, which UtilsGT_PreInit writes and
    // UtilsGT_Init reads back.
    Assert.Equal(strTier, VariableGet("GT_PlayerTier", ""));
    Trigger tier = Named("UtilsGT_TIER_1001");
    Assert.True(tier.mActive && tier.mRunImmediately);
    List<string> effects = new List<string> { "QuestVarSet QuestVar: GT_PlayerTier, Value: " + strTier };
    // Player 0's distinct external-object units, in the order they are first seen; UtilsGT_Init
    // skips a unit it has already handled, so each appears once.
    foreach (string strUnit in new[] { "Gaia_Bandit", "Gaia_Wolf" })
    {
      effects.Add("SetUnitHitpoints Player: 0, Unit: " + strUnit + ", Hitpoints: " + strHitpoints);
      effects.AddRange(Damage(0, "Melee", strMelee, strUnit));
      effects.AddRange(Damage(0, "Ranged", strRanged, strUnit));
    }
    // The whole list is compared in order: the QuestVarSet first, then hit points, melee damage
    // and ranged damage for each unit.
    Assert.Equal(effects, Effects(tier));
  }
}
