using RandomMap;
using System;
using System.Collections.Generic;


public partial class RMScript
{
  // The player's tier from the map variable playerLevel, kept as the map variable _gtPlayerTier.
  private void UtilsGT_PreInit()
  {
    int nLevel;
    if (!int.TryParse(RandomMap.RandomMap.VariableGet("playerLevel", ""), out nLevel))
      nLevel = this._gtStartingPlayerLevel;
    nLevel = Math.Clamp(nLevel, this._gtStartingPlayerLevel, this._gtMaxPlayerLevel);
    int nTier = (nLevel - this._gtStartingPlayerLevel) / this._gtLevelsPerTier;
    RandomMap.RandomMap.VariableSet(this._gtPlayerTier, nTier.ToString());
  }

  // A trigger that runs at once: sets the tier's quest variable and gives the nuggets, player 0's
  // external objects, the tier's hit points and damage.
  private void UtilsGT_Init()
  {
    int nTier = int.Parse(RandomMap.RandomMap.VariableGet(this._gtPlayerTier, "0"));
    this.CreateTrigger("UtilsGT_TIER_" + this._gtCurrentTrackingIndex, true, true);
    ++this._gtCurrentTrackingIndex;
    this.TriggerEffect_QuestVarSet(this._gtPlayerTier, nTier);
    float nMelee = this._gtNuggetMeleeDps[nTier];
    float nRanged = this._gtNuggetRangedDps[nTier];
    List<string> nuggetUnits = new List<string>();
    foreach (ExternalObject externalObject in RandomMap.RandomMap.GetExternalObjects())
    {
      if (externalObject.mPlayer != 0 || nuggetUnits.Contains(externalObject.mUnit))
        continue;
      nuggetUnits.Add(externalObject.mUnit);
      this.TriggerEffect_SetUnitHitpoints(0, externalObject.mUnit, this._gtNuggetHp[nTier]);
      this.TriggerEffect_ModifyUnitDamage(0, externalObject.mUnit, true, nMelee, nMelee, nMelee, nMelee);
      this.TriggerEffect_ModifyUnitDamage(0, externalObject.mUnit, false, nRanged, nRanged, nRanged, nRanged);
    }
  }
}
