using System.Collections.Generic;


public partial class RMScript
{
  // One army, deployed nRepeats times: the i-th deploy (from 0) at nStartTime + i * nInterval,
  // nCount units at spawn location i mod the spawn list's length, then sent to target location i
  // mod the target list's length. Nothing deploys once ATTACK_COMPLETE is not 0.
  private void UtilsWA_SpawnWave(float nStartTime, int nPlayer, string strUnit, int nCount, int nRepeats, float nInterval, List<string> spawnLocations, List<string> targetLocations)
  {
    string strBaseName = "UtilsWA_WAVE_" + this.m_CurrentGroupIndex;
    int armyID = RandomMap.RandomMap.CreateArmy(nPlayer, strBaseName + "_ARMY");
    for (int index = 0; index < nRepeats; ++index)
    {
      this.CreateTrigger(strBaseName + "_TRIGGER_" + index, true, false);
      this.TriggerCondition_Timer(nStartTime + index * nInterval);
      this.TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
      this.TriggerEffect_ArmyDeploy(nPlayer, armyID, strUnit, spawnLocations[index % spawnLocations.Count], nCount, "true");
      this.TriggerEffect_ArmyMove(nPlayer, armyID, targetLocations[index % targetLocations.Count], "true");
    }
    ++this.m_CurrentGroupIndex;
  }
}
