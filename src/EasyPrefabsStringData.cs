/// <summary>
/// One recorded setting: its name and its value as text.
/// </summary>
[System.Serializable]
public class EasyPrefabsStringData
{
    public string Name;
    public string value;

    public EasyPrefabsStringData(string name, string value)
    {
        Name = name;
        this.value = value;
    }
}
