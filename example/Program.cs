// Does the host's part: sets the map variables given as name=value, creates the script, runs
// Main and prints what the stand-in engine recorded.
public static class Program
{
  public static void Main(string[] args)
  {
    foreach (string strArg in args)
    {
      string[] nameValue = strArg.Split('=', 2);
      RandomMap.RandomMap.VariableSet(nameValue[0], nameValue[1]);
    }
    new RMScript().Main();
    RandomMap.RandomMap.PrintRecord();
  }
}
