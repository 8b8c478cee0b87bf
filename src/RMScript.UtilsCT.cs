using System.Collections.Generic;


public partial class RMScript
{
  // A trigger that runs at once and changes the melee (bMelee) or ranged damage of each listed
  // unit of the player against infantry, archers, cavalry and siege by those relative amounts.
  private void UtilsCT_ModifyUnitDPS(int nPlayer, List<string> units, float nInf, float nArc, float nCav, float nSie, bool bMelee)
  {
    this.CreateTrigger("UtilsCT_DPS_" + this.m_CurrentCTTriggerIndex, true, true);
    foreach (string strUnit in units)
      this.TriggerEffect_ModifyUnitDamage(nPlayer, strUnit, bMelee, nInf, nArc, nCav, nSie);
    ++this.m_CurrentCTTriggerIndex;
  }

  // Two triggers that take turns: once nCheckPlayer's population reaches nPopulation the units'
  // damage rises by nAmount, and once it falls below again the rise is taken back.
  private void UtilsCT_SetDPSPopCheckToggle(float nAmount, List<string> units, int nPlayer, int nCheckPlayer, int nPopulation, bool bMelee)
  {
    string strBaseName = "UtilsCT_POP_" + this.m_CurrentCTTriggerIndex;
    int raiseID = this.CreateTrigger(strBaseName + "_RAISE", true, false);
    this.TriggerCondition_PlayerPopulation(nCheckPlayer, ">=", nPopulation);
    foreach (string strUnit in units)
      this.TriggerEffect_ModifyUnitDamage(nPlayer, strUnit, bMelee, nAmount, nAmount, nAmount, nAmount);
    int lowerID = this.CreateTrigger(strBaseName + "_LOWER", false, false);
    this.TriggerCondition_PlayerPopulation(nCheckPlayer, "<", nPopulation);
    foreach (string strUnit in units)
      this.TriggerEffect_ModifyUnitDamage(nPlayer, strUnit, bMelee, -nAmount, -nAmount, -nAmount, -nAmount);
    this.TriggerEffect_FireEvent(raiseID);
    RandomMap.RandomMap.SetCurrentTrigger(raiseID);
    this.TriggerEffect_FireEvent(lowerID);
    ++this.m_CurrentCTTriggerIndex;
  }
}
