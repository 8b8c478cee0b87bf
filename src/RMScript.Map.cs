using RandomMap;


public partial class RMScript
{
  public class TerrainData
  {
    public string mName;
  }

  public class AnimalCollective
  {
  }

  public enum TerrainPickerRegionType
  {
  }

  // Gives the terrain of that name, kept in terrainList, and makes it the map's terrain.
  private RMScript.TerrainData GetTerrain(string strName)
  {
    RMScript.TerrainData terrainData;
    if (!this.terrainList.TryGetValue(strName, out terrainData))
    {
      terrainData = new RMScript.TerrainData();
      terrainData.mName = strName;
      this.terrainList.Add(strName, terrainData);
    }
    RandomMap.RandomMap.SetTerrain(terrainData.mName);
    return terrainData;
  }

  // Places each external object of the loaded scenario for its player at its position, at most
  // nMaxDistance from it.
  private void PlaceExternalObjects(Class cClass, float nMaxDistance)
  {
    foreach (ExternalObject externalObject in RandomMap.RandomMap.GetExternalObjects())
    {
      ObjectDef objectDef = new ObjectDef("ExternalObject_" + this.m_CurrentObjectIndex);
      objectDef.AddItem(externalObject.mUnit, 1, 0.0f);
      objectDef.AddToClass(cClass);
      objectDef.SetMaxDistance(nMaxDistance);
      objectDef.PlaceAtLoc(externalObject.mPlayer, RandomMap.RandomMap.XMetersToFraction(externalObject.mX), RandomMap.RandomMap.ZMetersToFraction(externalObject.mZ), 1);
      ++this.m_CurrentObjectIndex;
    }
  }
}
