/// <summary>
/// Holds a screen target number together with a new name and a previous name.
/// </summary>
[System.Serializable]
public class renameObject
{
    public renameObject(int s, string n, string p)
    {
        screenTarget = s;
        newName = n;
        prevName = p;
    }

    public int screenTarget;

    public string newName;

    public string prevName;
}
