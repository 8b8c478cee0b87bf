/*
 * Builds a map from a scenario file and adds enemy spawning and damage triggers for player 2. Main
 * reads the "scenarioFile" variable, loads that scenario, places external objects, runs the GT
 * setup and then PostInitSetup, which schedules the waves and scales their damage by player 1's
 * population. The two Core_MakeCamp methods turn a factory unit into a camp made of triggers: a
 * repeating spawn trigger deploys units at the camp's position, an optional move trigger sends
 * them to a target, and an optional start trigger delays the camp. m_CurrentCampIndex is shared by
 * both camp methods; every name a camp creates includes it, and it advances once per finished
 * camp.
 */
using RandomMap;
using System.Collections.Generic;


public partial class RMScript : RandomMap.RandomMap 
{
  public Dictionary<string, RMScript.TerrainData> terrainList = new Dictionary<string, RMScript.TerrainData>();
  public Dictionary<RMScript.TerrainPickerRegionType, RMScript.AnimalCollective> animalList = new Dictionary<RMScript.TerrainPickerRegionType, RMScript.AnimalCollective>();
  private Class playerGroupingClass = new Class("player Grouping");
  private string m_PopupTextResourceBonus = "{61954}";
  private int m_CurrentCTTriggerIndex = 1001;
  private int m_CurrentCHTriggerIndex = 1001;
  private int m_TechStatusActive = 2;
  private int m_TechStatusObtainable = 1;
  /// <summary>
  /// Has eight entries, matching the eight rows of each 8×3 table below, so a row index valid here
  /// is valid in all four tables.
  /// </summary>
  private int[] m_TechData_Start = new int[8]
  {
    74,
    113,
    780,
    833,
    1916,
    1420,
    1576,
    2364
  };
  /// <summary>
  /// Row 1 holds the same three ids as row 1 of m_TechData_ChampionAge, and rows 0, 4, 5 and 7
  /// share their first id with it; all other slots differ.
  /// </summary>
  private int[,] m_TechData_Age = new int[8, 3]
  {
    {
      0,
      1,
      2
    },
    {
      110,
      111,
      112
    },
    {
      773,
      774,
      775
    },
    {
      830,
      831,
      832
    },
    {
      1917,
      1918,
      1919
    },
    {
      1483,
      1418,
      1419
    },
    {
      1573,
      1574,
      1575
    },
    {
      2365,
      2366,
      2367
    }
  };
  private int[,] m_TechData_ChampionAge = new int[8, 3]
  {
    {
      0,
      1498,
      1179
    },
    {
      110,
      111,
      112
    },
    {
      1777,
      1499,
      1181
    },
    {
      1757,
      1500,
      1180
    },
    {
      1917,
      1992,
      1993
    },
    {
      1483,
      1501,
      1505
    },
    {
      1744,
      1646,
      1648
    },
    {
      2365,
      2467,
      2468
    }
  };
  /// <summary>
  /// -1 marks an empty slot; only row 1 and the first slot of row 5 hold values other than -1.
  /// </summary>
  private int[,] m_TechData_DummyAge = new int[8, 3]
  {
    {
      -1,
      -1,
      -1
    },
    {
      442,
      443,
      444
    },
    {
      -1,
      -1,
      -1
    },
    {
      -1,
      -1,
      -1
    },
    {
      -1,
      -1,
      -1
    },
    {
      1484,
      -1,
      -1
    },
    {
      -1,
      -1,
      -1
    },
    {
      -1,
      -1,
      -1
    }
  };
  private int _gtCurrentTrackingIndex = 1001;
  private readonly int _gtLevelsPerTier = 5;
  private readonly int _gtMaxPlayerLevel = 40;
  /// <summary>
  /// HP rises from 150 to 700 over five entries; the two DPS arrays below also have five, and melee
  /// and ranged differ only in slots 0 and 1 (0.18 against 0.15).
  /// </summary>
  private readonly float[] _gtNuggetHp = new float[5]
  {
    150f,
    180f,
    225f,
    450f,
    700f
  };
  private readonly float[] _gtNuggetMeleeDps = new float[5]
  {
    0.18f,
    0.18f,
    0.27f,
    0.55f,
    0.7f
  };
  private readonly float[] _gtNuggetRangedDps = new float[5]
  {
    0.15f,
    0.15f,
    0.27f,
    0.55f,
    0.7f
  };
  private readonly string _gtPlayerTier = "GT_PlayerTier";
  private readonly int _gtStartingPlayerLevel = 20;
  /// <summary>
  /// Both camp builders use the current value in all of a camp's names, e.g.
  /// UtilsCA_CAMPA_1001_FACTORY for a first in-area camp, then increment it.
  /// </summary>
  private int m_CurrentCampIndex = 1001;
  private int m_CurrentGroupIndex = 1001;
  private int m_CurrentForceCompleteIndex = 1;
  private int m_CurrentObjectIndex = 1;
  private int m_CurrentAreaIndex = 1;
  /// <summary>
  /// Every camp's spawn trigger checks this cap, so spawning pauses while the player's population
  /// is 180 or more.
  /// </summary>
  private int m_MaxPopAllowed = 180;
  /// <summary>
  /// Passed to GetTerrain in Main before the scenario is loaded.
  /// </summary>
  private string m_DefaultTerrain = "Celtic Alps";

  /// <summary>
  /// Builds a camp whose factory is placed inside spawnArea and returns the spawn trigger's id.
  /// When spawnArea is null or strFactoryUnit is null or empty it returns -1 without creating
  /// anything or advancing the camp index. An nPredefinedArmyID of -1 makes a new deploy army; any
  /// other id sends deployed units into that army, so several camps can feed one army. Edge and
  /// class distances of 0 or less skip those constraints.
  /// </summary>
  private int Core_MakeCampInArea(
    int playerID,
    string strFactoryUnit,
    string strDeployUnit,
    float nStartDelay,
    float nSpawnInterval,
    string strTargetLoc,
    bool bForceArmy,
    Class cSpawnerClass,
    Area spawnArea,
    float nEdgeDist,
    float nClassDist,
    string strCampGrouping,
    float offsetX,
    float offsetZ,
    bool bRotate,
    string strReqQuestVar,
    int MaintainCount,
    int nPredefinedArmyID)
  {
    if (spawnArea == null || string.IsNullOrEmpty(strFactoryUnit))
      return -1;
    float posX = 0.0f;
    float posZ = 0.0f;
    string strRandomBaseName = "UtilsCA_CAMPA_";
    string strDontSendHome = "true";
    string campLocation = null;
    int moveTriggerID = -1;
    int spawnTriggerID = -1;
    int deployArmyID = nPredefinedArmyID;
    int loopTriggerID = -1;
    if (deployArmyID == -1)
      deployArmyID = RandomMap.RandomMap.CreateArmy(playerID, strRandomBaseName + this.m_CurrentCampIndex + "_ARMY_DEPLOY");
    // The factory joins cSpawnerClass, so the class-distance constraint keeps it nClassDist away
    // from other members of that class, such as earlier factories.
    ObjectDef objectDef = new ObjectDef(strRandomBaseName + this.m_CurrentCampIndex + "_FACTORY");
    objectDef.AddItem(strFactoryUnit, 1, 0.0f);
    objectDef.AddToClass(cSpawnerClass);
    if (nEdgeDist > 0.0f)
      objectDef.AddConstraint(new EdgeDistanceConstraint(strRandomBaseName + this.m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist));
    if (nClassDist > 0.0f)
      objectDef.AddConstraint(new ClassDistanceConstraint(strRandomBaseName + this.m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist));
    // Only one factory is placed; its actual position, not the area, becomes the camp location
    // used for deploying and for the distance check.
    objectDef.PlaceInArea(playerID, spawnArea, 1);
    RandomMap.RandomMap.GetUnitPosition(objectDef.GetUnitPlacedOfPlayer(playerID), out posX, out posZ);
    campLocation = RandomMap.RandomMap.GetTriggerLocationString(posX, posZ);
    // This second army holds only the placed factory, and the spawn trigger's distance condition
    // tracks it.
    int armyID = RandomMap.RandomMap.CreateArmy(playerID, strRandomBaseName + this.m_CurrentCampIndex + "_ARMY_SPAWN");
    RandomMap.RandomMap.AddUnitsToArmy(playerID, armyID, objectDef.mID);
    // The grouping goes at the factory position plus the offsets, e.g. a factory at (200, 340)
    // with offsets (5, -5) gives (205, 335).
    if (!string.IsNullOrEmpty(strCampGrouping))
      this.UtilsAH_AddGrouping(playerID, strCampGrouping, posX + offsetX, posZ + offsetZ, strRandomBaseName, this.m_CurrentCampIndex, bRotate);
    // Without a target location no move or loop trigger is made, and nothing here sends deployed
    // units anywhere.
    if (!string.IsNullOrEmpty(strTargetLoc))
    {
      if (bForceArmy)
      {
        // The loop trigger repeats every 19 seconds and re-sends the deploy army, so troops that
        // stall or scatter are pushed back toward the target. The move trigger fires it.
        loopTriggerID = this.CreateTrigger(strRandomBaseName + this.m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
        this.TriggerCondition_Timer(19f);
        this.TriggerEffect_ArmyMove(playerID, deployArmyID, strTargetLoc, "true");
      }
      // loopTriggerID is still -1 here when bForceArmy is false, and that is the value the move
      // effect receives.
      moveTriggerID = this.CreateTrigger(strRandomBaseName + this.m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
      this.TriggerEffect_ArmyMove(playerID, deployArmyID, strTargetLoc, "true", loopTriggerID);
    }
    // The conditions and effects that follow are written as one block after this CreateTrigger;
    // keep that order. Each condition narrows when it fires: the interval timer, the factory army
    // within 10 of the camp, an optional unit cap, an optional quest variable at 0, population
    // under the cap, and ATTACK_COMPLETE still 0.
    spawnTriggerID = this.CreateTrigger(strRandomBaseName + this.m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
    this.TriggerCondition_Timer(nSpawnInterval);
    if (armyID > -1)
      this.TriggerCondition_ArmyDistanceToPoint(playerID, armyID, campLocation, "<", 10f);
    // A MaintainCount of 0 or less adds no cap; e.g. 6 lets spawning go on only while the player
    // has fewer than 6 of strDeployUnit.
    if (MaintainCount > 0)
      this.TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
    if (!string.IsNullOrEmpty(strReqQuestVar))
      this.TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
    this.TriggerCondition_PlayerPopulation(playerID, "<", this.m_MaxPopAllowed);
    // Every camp checks this same quest variable, so setting it nonzero halts all of them
    // together.
    this.TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
    this.TriggerEffect_ArmyDeploy(playerID, deployArmyID, strDeployUnit, campLocation, 1, strDontSendHome);
    // Fired right after each deploy, so every new unit is passed to the move trigger.
    if (moveTriggerID > -1)
      this.TriggerEffect_FireEvent(moveTriggerID);
    // With a start delay, SetTriggerActive(false) is called while the spawn trigger is still the
    // latest one, and a start trigger fires it after nStartDelay; with no delay this step is
    // skipped.
    if (nStartDelay > 0.0f)
    {
      RandomMap.RandomMap.SetTriggerActive(false);
      this.CreateTrigger(strRandomBaseName + this.m_CurrentCampIndex + "_TRIGGER_START", true, false);
      this.TriggerCondition_Timer(nStartDelay);
      this.TriggerEffect_FireEvent(spawnTriggerID);
    }
    // Incremented only after all names are built, so every object, army and trigger of this camp
    // shares one index.
    ++this.m_CurrentCampIndex;
    return spawnTriggerID;
  }

  /// <summary>
  /// Same camp as Core_MakeCampInArea but anchored at locX/locZ, and with no early -1 return. An
  /// empty strFactoryUnit gives a camp with no factory, deploying straight at the converted
  /// location. The loop interval comes from nLoopDelay. Extra constraints and the min and max
  /// factory distances apply only when a factory is placed.
  /// </summary>
  private int Core_MakeCampAtLoc(
    int playerID,
    string strFactoryUnit,
    string strDeployUnit,
    float nStartDelay,
    float nSpawnInterval,
    string strTargetLoc,
    bool bForceArmy,
    Class cSpawnerClass,
    float locX,
    float locZ,
    string strCampGrouping,
    float offsetX,
    float offsetZ,
    bool bRotate,
    string strReqQuestVar,
    int MaintainCount,
    List<Constraint> factoryConstraints,
    float minFactoryDistance,
    float maxFactoryDistance,
    float nLoopDelay,
    int nPredefinedArmyID)
  {
    float posX = 0.0f;
    float posZ = 0.0f;
    string strRandomBaseName = "UtilsCA_CAMPL_";
    string strDontSendHome = "true";
    string campLocation = null;
    int loopTriggerID = -1;
    int moveTriggerID = -1;
    int spawnTriggerID = -1;
    int armyID = -1;
    int deployArmyID = nPredefinedArmyID;
    if (deployArmyID == -1)
      deployArmyID = RandomMap.RandomMap.CreateArmy(playerID, strRandomBaseName + this.m_CurrentCampIndex + "_ARMY_DEPLOY");
    if (!string.IsNullOrEmpty(strFactoryUnit))
    {
      ObjectDef objectDef = new ObjectDef(strRandomBaseName + this.m_CurrentCampIndex + "_FACTORY");
      objectDef.AddItem(strFactoryUnit, 1, 0.0f);
      // Min and max distance limit the placement; the camp location is read back from where the
      // factory actually landed.
      objectDef.SetMinDistance(minFactoryDistance);
      objectDef.SetMaxDistance(maxFactoryDistance);
      objectDef.AddToClass(cSpawnerClass);
      if (factoryConstraints != null)
      {
        foreach (Constraint factoryConstraint in factoryConstraints)
          objectDef.AddConstraint(factoryConstraint);
      }
      objectDef.PlaceAtLoc(playerID, locX, locZ, 1);
      RandomMap.RandomMap.GetUnitPosition(objectDef.GetUnitPlacedOfPlayer(playerID), out posX, out posZ);
      campLocation = RandomMap.RandomMap.GetTriggerLocationString(posX, posZ);
      armyID = RandomMap.RandomMap.CreateArmy(playerID, strRandomBaseName + this.m_CurrentCampIndex + "_ARMY_SPAWN");
      RandomMap.RandomMap.AddUnitsToArmy(playerID, armyID, objectDef.mID);
    }
    else
    {
      // With no factory, locX and locZ are treated as map fractions and converted to meters, so
      // 0.5 lands mid-map on that axis.
      posX = RandomMap.RandomMap.XFractionToMeters(locX);
      posZ = RandomMap.RandomMap.ZFractionToMeters(locZ);
      campLocation = RandomMap.RandomMap.GetTriggerLocationString(posX, posZ);
    }
    if (!string.IsNullOrEmpty(strCampGrouping))
      this.UtilsAH_AddGrouping(playerID, strCampGrouping, posX + offsetX, posZ + offsetZ, strRandomBaseName, this.m_CurrentCampIndex, bRotate);
    if (!string.IsNullOrEmpty(strTargetLoc))
    {
      if (bForceArmy)
      {
        loopTriggerID = this.CreateTrigger(strRandomBaseName + this.m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
        this.TriggerCondition_Timer(nLoopDelay);
        this.TriggerEffect_ArmyMove(playerID, deployArmyID, strTargetLoc, "true");
      }
      moveTriggerID = this.CreateTrigger(strRandomBaseName + this.m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
      this.TriggerEffect_ArmyMove(playerID, deployArmyID, strTargetLoc, "true", loopTriggerID);
    }
    spawnTriggerID = this.CreateTrigger(strRandomBaseName + this.m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
    // Intervals of 5 s or less raise this spawn trigger's priority to 4; longer ones leave it
    // unchanged. The call comes right after CreateTrigger so it belongs to the spawn trigger.
    if (nSpawnInterval <= 5.0f)
      RandomMap.RandomMap.SetTriggerPriority(4);
    this.TriggerCondition_Timer(nSpawnInterval);
    // armyID stays -1 when no factory was placed, so camps without a factory skip the distance
    // check and spawn on the timer and other conditions alone.
    if (armyID > -1)
      this.TriggerCondition_ArmyDistanceToPoint(playerID, armyID, campLocation, "<", 10f);
    if (MaintainCount > 0)
      this.TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
    if (!string.IsNullOrEmpty(strReqQuestVar))
      this.TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
    this.TriggerCondition_PlayerPopulation(playerID, "<", this.m_MaxPopAllowed);
    this.TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
    this.TriggerEffect_ArmyDeploy(playerID, deployArmyID, strDeployUnit, campLocation, 1, strDontSendHome);
    if (moveTriggerID > -1)
      this.TriggerEffect_FireEvent(moveTriggerID);
    if (nStartDelay > 0.0f)
    {
      RandomMap.RandomMap.SetTriggerActive(false);
      this.CreateTrigger(strRandomBaseName + this.m_CurrentCampIndex + "_TRIGGER_START", true, false);
      this.TriggerCondition_Timer(nStartDelay);
      this.TriggerEffect_FireEvent(spawnTriggerID);
    }
    ++this.m_CurrentCampIndex;
    return spawnTriggerID;
  }

  public override void Main()
  {
    // Runs before the scenarioFile check, so it runs even when loading fails.
    this.UtilsGT_PreInit();
    RandomMap.RandomMap.SetStatusText("", 0.01f);
    string scenarioFile = RandomMap.RandomMap.VariableGet("scenarioFile", "");
    if (string.IsNullOrEmpty(scenarioFile))
    {
      RandomMap.RandomMap.SetStatusText("Failed to load. Invalid scenarioFile.", 1f);
    }
    else
    {
      this.GetTerrain(this.m_DefaultTerrain);
      RandomMap.RandomMap.InitializeFromScenario(scenarioFile);
      RandomMap.RandomMap.SetSkipBeautify(true);
      Class questTargetClass = new Class("questTargets");
      new ClassDistanceConstraint("quest target constraint", questTargetClass, 30f);
      // External objects are placed before UtilsGT_Init and PostInitSetup, which set up their
      // triggers only after the map is loaded.
      this.PlaceExternalObjects(questTargetClass, 0.0f);
      this.UtilsGT_Init();
      this.FinishMapVisuals();
      this.PostInitSetup();
      RandomMap.RandomMap.SetStatusText("Done.", 1f);
    }
  }

  private void FinishMapVisuals()
  {
  }

  /// <summary>
  /// Schedules player 2's waves against the Player3 and Player4 areas and lowers player 2's damage,
  /// turning each named scenario area into a trigger location string first.
  /// </summary>
  private void PostInitSetup()
  {
    List<string> targetLocations = new List<string>();
    targetLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Player3"));
    targetLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Player4"));
    List<string> questBLocations = new List<string>();
    questBLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Quest_Area_B"));
    List<string> questLocations = new List<string>();
    questLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Quest_Area_A"));
    questLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Quest_Area_C"));
    questLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Quest_Area_D"));
    // Quest areas A, C and D plus both player areas, used by the 750 s waves so those units draw
    // from five locations.
    List<string> questAndPlayerLocations = new List<string>();
    questAndPlayerLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Quest_Area_A"));
    questAndPlayerLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Quest_Area_C"));
    questAndPlayerLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Quest_Area_D"));
    questAndPlayerLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Player1"));
    questAndPlayerLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Player2"));
    List<string> playerLocations = new List<string>();
    playerLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Player1"));
    playerLocations.Add(this.UtilsAH_ConvertAreaToTriggerString("Player2"));
    // 1020 comes after every wave start time below; the latest is 887 s.
    this.UtilsAH_SetAttackComplete(1020f);
    // Arguments: start time, player, unit, count, number of repeats, repeat interval, spawn
    // locations, target locations. Example: 25 repeats every 33 s from 120 s run until
    // about 120 + 24 × 33 = 912 s.
    this.UtilsWA_SpawnWave(120f, 2, "Ce_Inf_Spearman", 2, 25, 33f, playerLocations, targetLocations);
    // Read the same way, this one runs 26 times every 31 s from 140 s, the last at 140 + 25 × 31 =
    // 915 s.
    this.UtilsWA_SpawnWave(140f, 2, "Ce_Inf_Spearman", 3, 26, 31f, questLocations, targetLocations);
    this.UtilsWA_SpawnWave(270f, 2, "Ce_Inf_LongSowrdsman", 1, 16, 44f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(270f, 2, "Ce_Inf_Spearman", 4, 16, 44f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(330f, 2, "Ce_Inf_LongSowrdsman", 1, 14, 44f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(330f, 2, "Ce_Inf_Spearman", 4, 14, 44f, playerLocations, targetLocations);
    // Three single waves 5 s apart (385, 390, 395 s) add up to one burst of 8 and 6 spearmen and 2
    // Ce_Arc_Gaesatae_C.
    this.UtilsWA_SpawnWave(385f, 2, "Ce_Inf_Spearman", 8, 1, 4f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(390f, 2, "Ce_Inf_Spearman", 6, 1, 4f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(395f, 2, "Ce_Arc_Gaesatae_C", 2, 1, 4f, playerLocations, targetLocations);
    // These two use quest areas A, C and D instead of player areas, 10 times every 61 s from 330
    // s, the last at 330 + 9 × 61 = 879 s.
    this.UtilsWA_SpawnWave(330f, 2, "Ce_Inf_LongSowrdsman", 2, 10, 61f, questLocations, targetLocations);
    this.UtilsWA_SpawnWave(330f, 2, "Ce_Arc_Slinger", 4, 10, 61f, questLocations, targetLocations);
    // Another burst between 564 and 581 s; the first two calls each run twice, 4 s apart.
    this.UtilsWA_SpawnWave(564f, 2, "Ce_Inf_Spearman", 6, 2, 4f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(572f, 2, "Ce_Inf_Spearman", 7, 2, 4f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(577f, 2, "Ce_Arc_Gaesatae_C", 2, 1, 4f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(581f, 2, "Ce_Inf_WoadRaider", 2, 1, 4f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(690f, 2, "Ce_Inf_Spearman", 5, 1, 4f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(690f, 2, "Ce_Inf_WoadRaider", 2, 2, 4f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(750f, 2, "Ce_Inf_Spearman", 1, 9, 21f, questAndPlayerLocations, targetLocations);
    this.UtilsWA_SpawnWave(750f, 2, "Ce_Inf_LongSowrdsman", 2, 9, 21f, questAndPlayerLocations, targetLocations);
    this.UtilsWA_SpawnWave(750f, 2, "Ce_Arc_Gaesatae_C", 2, 10, 21f, questAndPlayerLocations, targetLocations);
    // Bowmen repeat every 10 s for 19 waves, the last at 750 + 18 × 10 = 930 s.
    this.UtilsWA_SpawnWave(750f, 2, "Ce_Arc_Bowman", 2, 19, 10f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(855f, 2, "Ce_Inf_Spearman", 5, 2, 4f, playerLocations, targetLocations);
    // With a 1 s interval the two ram waves land at 887 and 888 s.
    this.UtilsWA_SpawnWave(887f, 2, "Ce_Sie_Ram", 2, 2, 1f, playerLocations, targetLocations);
    this.UtilsWA_SpawnWave(887f, 2, "Ce_Arc_Gaesatae_C", 4, 2, 4f, questLocations, targetLocations);
    // Ce_Cav_HeadHunter_C is in both lists, so each damage change below is applied to it twice,
    // once with the final flag true and once false.
    List<string> unitsMelee = new List<string>();
    unitsMelee.Add("Ce_Inf_Spearman");
    unitsMelee.Add("Ce_Inf_LongSowrdsman");
    unitsMelee.Add("Ce_Inf_WoadRaider");
    unitsMelee.Add("Ce_Cav_HeadHunter_C");
    List<string> unitsRanged = new List<string>();
    unitsRanged.Add("Ce_Arc_Slinger");
    unitsRanged.Add("Ce_Cav_HeadHunter_C");
    unitsRanged.Add("Ce_Arc_Gaesatae_C");
    unitsRanged.Add("Ce_Arc_Bowman");
    // The same -0.4 goes into all four damage arguments of both calls.
    float damageChange = -0.4f;
    this.UtilsCT_ModifyUnitDPS(2, unitsMelee, damageChange, damageChange, damageChange, damageChange, true);
    this.UtilsCT_ModifyUnitDPS(2, unitsRanged, damageChange, damageChange, damageChange, damageChange, false);
    // Each pair adds a toggle tied to player 1's population; the thresholds rise 55, 70, 90, 100,
    // 110, with amounts 0.1, 0.1, 0.1, 0.2, 0.4. Each amount is added back while the population is
    // at or above its threshold, so once all five are reached the total of 0.9 more than undoes
    // the -0.4.
    this.UtilsCT_SetDPSPopCheckToggle(0.1f, unitsMelee, 2, 1, 55, true);
    this.UtilsCT_SetDPSPopCheckToggle(0.1f, unitsRanged, 2, 1, 55, false);
    this.UtilsCT_SetDPSPopCheckToggle(0.1f, unitsMelee, 2, 1, 70, true);
    this.UtilsCT_SetDPSPopCheckToggle(0.1f, unitsRanged, 2, 1, 70, false);
    this.UtilsCT_SetDPSPopCheckToggle(0.1f, unitsMelee, 2, 1, 90, true);
    this.UtilsCT_SetDPSPopCheckToggle(0.1f, unitsRanged, 2, 1, 90, false);
    this.UtilsCT_SetDPSPopCheckToggle(0.2f, unitsMelee, 2, 1, 100, true);
    this.UtilsCT_SetDPSPopCheckToggle(0.2f, unitsRanged, 2, 1, 100, false);
    // This last toggle, +0.4 at 110, on its own equals the whole starting cut.
    this.UtilsCT_SetDPSPopCheckToggle(0.4f, unitsMelee, 2, 1, 110, true);
    this.UtilsCT_SetDPSPopCheckToggle(0.4f, unitsRanged, 2, 1, 110, false);
  }
}
