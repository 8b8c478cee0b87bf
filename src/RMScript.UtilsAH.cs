using RandomMap;


public partial class RMScript
{
  // Places the grouping for the player at (x, z) in metres, in playerGroupingClass.
  private void UtilsAH_AddGrouping(int nPlayer, string strGrouping, float nX, float nZ, string strBaseName, int nIndex, bool bRotate)
  {
    RandomMap.RandomMap.PlaceGrouping(strBaseName + nIndex + "_GROUPING", strGrouping, nPlayer, nX, nZ, this.playerGroupingClass, bRotate);
  }

  // The trigger location string of the centre of the loaded scenario's area of that name.
  private string UtilsAH_ConvertAreaToTriggerString(string strAreaName)
  {
    Area area = RandomMap.RandomMap.GetScenarioArea(strAreaName);
    return RandomMap.RandomMap.GetTriggerLocationString(area.mX, area.mZ);
  }

  // At nSeconds sets ATTACK_COMPLETE to 1, which stops every wave and camp.
  private void UtilsAH_SetAttackComplete(float nSeconds)
  {
    this.CreateTrigger("UtilsAH_ATTACK_COMPLETE_" + this.m_CurrentForceCompleteIndex, true, false);
    this.TriggerCondition_Timer(nSeconds);
    this.TriggerEffect_QuestVarSet("ATTACK_COMPLETE", 1);
    ++this.m_CurrentForceCompleteIndex;
  }
}
