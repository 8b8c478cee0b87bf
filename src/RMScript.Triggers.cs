// Trigger helpers: each adds one condition or effect with its parameters to the engine's current
// trigger, the one created last.
public partial class RMScript
{
  /// <summary>
  /// The returned id is what TriggerEffect_FireEvent and RandomMap.SetCurrentTrigger take;
  /// UtilsCT_SetDPSPopCheckToggle keeps two such ids so that each trigger of its pair can fire the
  /// other.
  /// </summary>
  private int CreateTrigger(string strName, bool bActive, bool bRunImmediately, bool bLoop = false)
  {
    return RandomMap.RandomMap.AddTrigger(strName, bActive, bRunImmediately, bLoop);
  }

  private void TriggerCondition_Timer(float nSeconds)
  {
    // The condition must be added before its parameter, since SetTriggerParameter writes to the
    // item added last. The tests compare parameters in the order they are set here, as in "Timer
    // Seconds: 30".
    RandomMap.RandomMap.AddTriggerCondition("Timer");
    RandomMap.RandomMap.SetTriggerParameter("Seconds", nSeconds);
  }

  private void TriggerCondition_ArmyDistanceToPoint(int nPlayer, int nArmyID, string strLocation, string strOp, float nDistance)
  {
    // strLocation is an "x,z" trigger location string in metres, as GetTriggerLocationString makes
    // it, and strOp is comparison text such as "<"; both are passed through as written.
    RandomMap.RandomMap.AddTriggerCondition("ArmyDistanceToPoint");
    RandomMap.RandomMap.SetTriggerParameter("Player", nPlayer);
    RandomMap.RandomMap.SetTriggerParameter("Army", nArmyID);
    RandomMap.RandomMap.SetTriggerParameter("Location", strLocation);
    RandomMap.RandomMap.SetTriggerParameter("Op", strOp);
    RandomMap.RandomMap.SetTriggerParameter("Distance", nDistance);
  }

  private void TriggerCondition_PlayerUnitCount(int nPlayer, string strUnit, string strOp, int nCount)
  {
    RandomMap.RandomMap.AddTriggerCondition("PlayerUnitCount");
    RandomMap.RandomMap.SetTriggerParameter("Player", nPlayer);
    RandomMap.RandomMap.SetTriggerParameter("Unit", strUnit);
    RandomMap.RandomMap.SetTriggerParameter("Op", strOp);
    RandomMap.RandomMap.SetTriggerParameter("Count", nCount);
  }

  private void TriggerCondition_QuestVarCheck(string strQuestVar, string strOp, int nValue)
  {
    // Every wave trigger uses it with ATTACK_COMPLETE, "==" and 0. The value is an int, the same
    // type TriggerEffect_QuestVarSet writes.
    RandomMap.RandomMap.AddTriggerCondition("QuestVarCheck");
    RandomMap.RandomMap.SetTriggerParameter("QuestVar", strQuestVar);
    RandomMap.RandomMap.SetTriggerParameter("Op", strOp);
    RandomMap.RandomMap.SetTriggerParameter("Value", nValue);
  }

  private void TriggerCondition_PlayerPopulation(int nPlayer, string strOp, int nCount)
  {
    // UtilsCT_SetDPSPopCheckToggle gives its pair ">=" and "<" with the same nCount, so exactly
    // one of the two holds at any population.
    RandomMap.RandomMap.AddTriggerCondition("PlayerPopulation");
    RandomMap.RandomMap.SetTriggerParameter("Player", nPlayer);
    RandomMap.RandomMap.SetTriggerParameter("Op", strOp);
    RandomMap.RandomMap.SetTriggerParameter("Count", nCount);
  }

  private void TriggerEffect_ArmyDeploy(int nPlayer, int nArmyID, string strUnit, string strLocation, int nCount, string strDontSendHome)
  {
    // strDontSendHome is text, not a bool, and is stored as given; UtilsWA_SpawnWave passes "true"
    // and follows it with TriggerEffect_ArmyMove on the same army id in the same trigger.
    RandomMap.RandomMap.AddTriggerEffect("ArmyDeploy");
    RandomMap.RandomMap.SetTriggerParameter("Player", nPlayer);
    RandomMap.RandomMap.SetTriggerParameter("Army", nArmyID);
    RandomMap.RandomMap.SetTriggerParameter("Unit", strUnit);
    RandomMap.RandomMap.SetTriggerParameter("Location", strLocation);
    RandomMap.RandomMap.SetTriggerParameter("Count", nCount);
    RandomMap.RandomMap.SetTriggerParameter("DontSendHome", strDontSendHome);
  }

  // Also fires the trigger nFireTriggerID unless it is -1.
  private void TriggerEffect_ArmyMove(int nPlayer, int nArmyID, string strLocation, string strAttackMove, int nFireTriggerID = -1)
  {
    RandomMap.RandomMap.AddTriggerEffect("ArmyMove");
    RandomMap.RandomMap.SetTriggerParameter("Player", nPlayer);
    RandomMap.RandomMap.SetTriggerParameter("Army", nArmyID);
    RandomMap.RandomMap.SetTriggerParameter("Location", strLocation);
    RandomMap.RandomMap.SetTriggerParameter("AttackMove", strAttackMove);
    // The FireEvent goes on the same trigger after the move, so the effects read ArmyMove, then
    // FireEvent, as the camp MOVE trigger's do. Because -1 means none, a trigger with id -1 cannot
    // be fired this way.
    if (nFireTriggerID != -1)
      this.TriggerEffect_FireEvent(nFireTriggerID);
  }

  private void TriggerEffect_FireEvent(int nTriggerID)
  {
    // The effect is added to the current trigger, not to nTriggerID; nTriggerID is only its
    // parameter, an id returned by CreateTrigger.
    RandomMap.RandomMap.AddTriggerEffect("FireEvent");
    RandomMap.RandomMap.SetTriggerParameter("TriggerID", nTriggerID);
  }

  private void TriggerEffect_QuestVarSet(string strQuestVar, int nValue)
  {
    // UtilsAH_SetAttackComplete writes 1 to ATTACK_COMPLETE, and UtilsGT_Init writes the player's
    // tier to GT_PlayerTier.
    RandomMap.RandomMap.AddTriggerEffect("QuestVarSet");
    RandomMap.RandomMap.SetTriggerParameter("QuestVar", strQuestVar);
    RandomMap.RandomMap.SetTriggerParameter("Value", nValue);
  }

  // Changes the melee (bMelee) or ranged damage of the player's unit against infantry, archers,
  // cavalry and siege by relative amounts: -0.4 takes 40 percent off.
  private void TriggerEffect_ModifyUnitDamage(int nPlayer, string strUnit, bool bMelee, float nInf, float nArc, float nCav, float nSie)
  {
    RandomMap.RandomMap.AddTriggerEffect("ModifyUnitDamage");
    RandomMap.RandomMap.SetTriggerParameter("Player", nPlayer);
    RandomMap.RandomMap.SetTriggerParameter("Unit", strUnit);
    RandomMap.RandomMap.SetTriggerParameter("Attack", bMelee ? "Melee" : "Ranged");
    // The four rates are passed through unchanged; UtilsCT_SetDPSPopCheckToggle's LOWER trigger
    // passes the same rates negated to take back what RAISE added, and the tests expect a cut
    // printed as "-0.4".
    RandomMap.RandomMap.SetTriggerParameter("Inf", nInf);
    RandomMap.RandomMap.SetTriggerParameter("Arc", nArc);
    RandomMap.RandomMap.SetTriggerParameter("Cav", nCav);
    RandomMap.RandomMap.SetTriggerParameter("Sie", nSie);
  }

  private void TriggerEffect_SetUnitHitpoints(int nPlayer, string strUnit, float nHitpoints)
  {
    // UtilsGT_Init passes the tier's entry from _gtNuggetHp, which the tests see printed as a
    // whole number such as 150.
    RandomMap.RandomMap.AddTriggerEffect("SetUnitHitpoints");
    RandomMap.RandomMap.SetTriggerParameter("Player", nPlayer);
    RandomMap.RandomMap.SetTriggerParameter("Unit", strUnit);
    RandomMap.RandomMap.SetTriggerParameter("Hitpoints", nHitpoints);
  }
}
