// Stand-in for the game's random-map engine, not the engine itself: it keeps what a script asks
// for (status, terrain, placed objects, groupings, armies, triggers) in RandomMap.Map and prints
// it. Constraints are kept, not solved; nothing is rendered or simulated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace RandomMap
{
  public abstract class RandomMap
  {
    public static MapRecord Map = new MapRecord();

    public abstract void Main();

    public static void Reset()
    {
      RandomMap.Map = new MapRecord();
    }

    public static void SetStatusText(string strText, float nProgress)
    {
      RandomMap.Map.mStatusText = strText;
    }

    public static string VariableGet(string strName, string strDefault)
    {
      return RandomMap.Map.mVariables.GetValueOrDefault(strName, strDefault);
    }

    public static void VariableSet(string strName, string strValue)
    {
      RandomMap.Map.mVariables[strName] = strValue;
    }

    public static void SetTerrain(string strTerrain)
    {
      RandomMap.Map.mTerrain = strTerrain;
    }

    public static void SetSkipBeautify(bool bSkip)
    {
      RandomMap.Map.mSkipBeautify = bSkip;
    }

    // The scenario file: <scenario size="metres"> with <area name x z/> and <object unit player x z/>.
    public static void InitializeFromScenario(string strFile)
    {
      XElement scenario = XElement.Load(strFile);
      RandomMap.Map.mSize = (float)scenario.Attribute("size");
      foreach (XElement area in scenario.Elements("area"))
        RandomMap.Map.mAreas[(string)area.Attribute("name")] = new Area { mX = (float)area.Attribute("x"), mZ = (float)area.Attribute("z") };
      foreach (XElement obj in scenario.Elements("object"))
        RandomMap.Map.mExternalObjects.Add(new ExternalObject { mUnit = (string)obj.Attribute("unit"), mPlayer = (int)obj.Attribute("player"), mX = (float)obj.Attribute("x"), mZ = (float)obj.Attribute("z") });
    }

    public static Area GetScenarioArea(string strName)
    {
      return RandomMap.Map.mAreas.GetValueOrDefault(strName);
    }

    public static List<ExternalObject> GetExternalObjects()
    {
      return RandomMap.Map.mExternalObjects;
    }

    public static float XFractionToMeters(float nFraction)
    {
      return nFraction * RandomMap.Map.mSize;
    }

    public static float ZFractionToMeters(float nFraction)
    {
      return nFraction * RandomMap.Map.mSize;
    }

    public static float XMetersToFraction(float nMeters)
    {
      return nMeters / RandomMap.Map.mSize;
    }

    public static float ZMetersToFraction(float nMeters)
    {
      return nMeters / RandomMap.Map.mSize;
    }

    public static void GetUnitPosition(int nUnitID, out float nX, out float nZ)
    {
      nX = RandomMap.Map.mUnits[nUnitID].mX;
      nZ = RandomMap.Map.mUnits[nUnitID].mZ;
    }

    public static string GetTriggerLocationString(float nX, float nZ)
    {
      return nX.ToString("0.##", CultureInfo.InvariantCulture) + "," + nZ.ToString("0.##", CultureInfo.InvariantCulture);
    }

    public static int CreateArmy(int nPlayer, string strName)
    {
      RandomMap.Map.mArmies.Add(new Army { mName = strName, mPlayer = nPlayer });
      return RandomMap.Map.mArmies.Count - 1;
    }

    public static void AddUnitsToArmy(int nPlayer, int nArmyID, int nObjectDefID)
    {
      for (int index = 0; index < RandomMap.Map.mUnits.Count; ++index)
      {
        if (RandomMap.Map.mUnits[index].mObjectDefID == nObjectDefID && RandomMap.Map.mUnits[index].mPlayer == nPlayer)
          RandomMap.Map.mArmies[nArmyID].mUnits.Add(index);
      }
    }

    public static void PlaceGrouping(string strName, string strGrouping, int nPlayer, float nX, float nZ, Class cClass, bool bRandomRotation)
    {
      RandomMap.Map.mGroupings.Add(new Grouping { mName = strName, mGrouping = strGrouping, mPlayer = nPlayer, mX = nX, mZ = nZ, mClass = cClass, mRandomRotation = bRandomRotation });
    }

    public static int AddTrigger(string strName, bool bActive, bool bRunImmediately, bool bLoop)
    {
      RandomMap.Map.mCurrentTrigger = new Trigger { mID = RandomMap.Map.mTriggers.Count, mName = strName, mActive = bActive, mRunImmediately = bRunImmediately, mLoop = bLoop };
      RandomMap.Map.mTriggers.Add(RandomMap.Map.mCurrentTrigger);
      return RandomMap.Map.mCurrentTrigger.mID;
    }

    public static void SetCurrentTrigger(int nTriggerID)
    {
      RandomMap.Map.mCurrentTrigger = RandomMap.Map.mTriggers[nTriggerID];
    }

    public static void SetTriggerActive(bool bActive)
    {
      RandomMap.Map.mCurrentTrigger.mActive = bActive;
    }

    public static void SetTriggerPriority(int nPriority)
    {
      RandomMap.Map.mCurrentTrigger.mPriority = nPriority;
    }

    public static void AddTriggerCondition(string strType)
    {
      RandomMap.Map.mCurrentItem = new TriggerItem { mType = strType };
      RandomMap.Map.mCurrentTrigger.mConditions.Add(RandomMap.Map.mCurrentItem);
    }

    public static void AddTriggerEffect(string strType)
    {
      RandomMap.Map.mCurrentItem = new TriggerItem { mType = strType };
      RandomMap.Map.mCurrentTrigger.mEffects.Add(RandomMap.Map.mCurrentItem);
    }

    // Sets a parameter of the condition or effect added last.
    public static void SetTriggerParameter(string strName, object oValue)
    {
      RandomMap.Map.mCurrentItem.mParameters[strName] = Convert.ToString(oValue, CultureInfo.InvariantCulture);
    }

    public static void PrintRecord()
    {
      MapRecord map = RandomMap.Map;
      Console.WriteLine("Status: " + map.mStatusText);
      Console.WriteLine("Terrain: " + map.mTerrain + (map.mSkipBeautify ? " (beautify skipped)" : ""));
      foreach (PlacedUnit unit in map.mUnits)
        Console.WriteLine("Object " + unit.mName + ": player " + unit.mPlayer + ", " + unit.mUnit + " at " + RandomMap.GetTriggerLocationString(unit.mX, unit.mZ));
      foreach (Grouping grouping in map.mGroupings)
        Console.WriteLine("Grouping " + grouping.mName + ": player " + grouping.mPlayer + ", " + grouping.mGrouping + " at " + RandomMap.GetTriggerLocationString(grouping.mX, grouping.mZ) + " in class " + grouping.mClass.mName + (grouping.mRandomRotation ? ", turned at random" : ""));
      for (int index = 0; index < map.mArmies.Count; ++index)
        Console.WriteLine("Army " + index + " " + map.mArmies[index].mName + ": player " + map.mArmies[index].mPlayer + ", units [" + string.Join(" ", map.mArmies[index].mUnits) + "]");
      foreach (Trigger trigger in map.mTriggers)
      {
        Console.WriteLine("Trigger " + trigger.mID + " " + trigger.mName + ":" + (trigger.mActive ? " active" : " inactive") + (trigger.mRunImmediately ? ", run immediately" : "") + (trigger.mLoop ? ", loop" : "") + ", priority " + trigger.mPriority);
        foreach (TriggerItem condition in trigger.mConditions)
          Console.WriteLine("  if " + condition);
        foreach (TriggerItem effect in trigger.mEffects)
          Console.WriteLine("  do " + effect);
      }
    }
  }
}
