// Stand-in for the game's random-map engine, not the engine itself: the types a script hands to
// it and the record of what it asked for. ObjectDef places at the area's centre or at the
// location; constraints, classes and distances are kept, not solved.
using System.Collections.Generic;
using System.Linq;

namespace RandomMap
{
  public class Class
  {
    public string mName;

    public Class(string strName)
    {
      this.mName = strName;
    }
  }

  public class Area
  {
    public float mX;
    public float mZ;
  }

  public class Constraint
  {
    public string mName;
  }

  public class EdgeDistanceConstraint : Constraint
  {
    public Area mArea;
    public float mDistance;

    public EdgeDistanceConstraint(string strName, Area area, float nDistance)
    {
      this.mName = strName;
      this.mArea = area;
      this.mDistance = nDistance;
    }
  }

  public class ClassDistanceConstraint : Constraint
  {
    public Class mClass;
    public float mDistance;

    public ClassDistanceConstraint(string strName, Class cClass, float nDistance)
    {
      this.mName = strName;
      this.mClass = cClass;
      this.mDistance = nDistance;
    }
  }

  public class ObjectDef
  {
    private static int s_NextID;
    public int mID = ObjectDef.s_NextID++;
    public string mName;
    public List<string> mItems = new List<string>();
    public List<Class> mClasses = new List<Class>();
    public List<Constraint> mConstraints = new List<Constraint>();
    public float mMinDistance;
    public float mMaxDistance;

    public ObjectDef(string strName)
    {
      this.mName = strName;
    }

    public void AddItem(string strUnit, int nCount, float nClusterDistance)
    {
      this.mItems.AddRange(Enumerable.Repeat(strUnit, nCount));
    }

    public void AddToClass(Class cClass)
    {
      this.mClasses.Add(cClass);
    }

    public void AddConstraint(Constraint constraint)
    {
      this.mConstraints.Add(constraint);
    }

    public void SetMinDistance(float nDistance)
    {
      this.mMinDistance = nDistance;
    }

    public void SetMaxDistance(float nDistance)
    {
      this.mMaxDistance = nDistance;
    }

    public void PlaceInArea(int nPlayer, Area area, int nCount)
    {
      this.Place(nPlayer, area.mX, area.mZ, nCount);
    }

    public void PlaceAtLoc(int nPlayer, float nXFraction, float nZFraction, int nCount)
    {
      this.Place(nPlayer, RandomMap.XFractionToMeters(nXFraction), RandomMap.ZFractionToMeters(nZFraction), nCount);
    }

    private void Place(int nPlayer, float nX, float nZ, int nCount)
    {
      for (int index = 0; index < nCount; ++index)
      {
        foreach (string strUnit in this.mItems)
          RandomMap.Map.mUnits.Add(new PlacedUnit { mObjectDefID = this.mID, mName = this.mName, mPlayer = nPlayer, mUnit = strUnit, mX = nX, mZ = nZ });
      }
    }

    // The id of the last unit this def placed for the player, -1 when none.
    public int GetUnitPlacedOfPlayer(int nPlayer)
    {
      return RandomMap.Map.mUnits.FindLastIndex(unit => unit.mObjectDefID == this.mID && unit.mPlayer == nPlayer);
    }
  }

  public class ExternalObject
  {
    public string mUnit;
    public int mPlayer;
    public float mX;
    public float mZ;
  }

  public class MapRecord
  {
    public string mStatusText = "";
    public string mTerrain;
    public bool mSkipBeautify;
    public float mSize;
    public Dictionary<string, string> mVariables = new Dictionary<string, string>();
    public Dictionary<string, Area> mAreas = new Dictionary<string, Area>();
    public List<ExternalObject> mExternalObjects = new List<ExternalObject>();
    public List<PlacedUnit> mUnits = new List<PlacedUnit>();
    public List<Grouping> mGroupings = new List<Grouping>();
    public List<Army> mArmies = new List<Army>();
    public List<Trigger> mTriggers = new List<Trigger>();
    public Trigger mCurrentTrigger;
    public TriggerItem mCurrentItem;
  }

  public class PlacedUnit
  {
    public int mObjectDefID;
    public string mName;
    public int mPlayer;
    public string mUnit;
    public float mX;
    public float mZ;
  }

  public class Grouping
  {
    public string mName;
    public string mGrouping;
    public int mPlayer;
    public float mX;
    public float mZ;
    public Class mClass;
    public bool mRandomRotation;
  }

  public class Army
  {
    public string mName;
    public int mPlayer;
    public List<int> mUnits = new List<int>();
  }

  public class Trigger
  {
    public int mID;
    public string mName;
    public bool mActive;
    public bool mRunImmediately;
    public bool mLoop;
    public int mPriority;
    public List<TriggerItem> mConditions = new List<TriggerItem>();
    public List<TriggerItem> mEffects = new List<TriggerItem>();
  }

  public class TriggerItem
  {
    public string mType;
    public Dictionary<string, string> mParameters = new Dictionary<string, string>();

    public override string ToString()
    {
      return this.mType + " " + string.Join(", ", this.mParameters.Select(parameter => parameter.Key + ": " + parameter.Value));
    }
  }
}
