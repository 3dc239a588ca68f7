using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the mission nodes and detectors: GetExData records their settings as name and text in
/// exData, and SetExData reads such a record back (each subclass reads its own).
/// </summary>
public class EasyPrefabExData : MonoBehaviour
{
    public List<EasyPrefabsStringData> exData = new List<EasyPrefabsStringData>();

    public virtual void GetExData()
    {
        exData = new List<EasyPrefabsStringData>();
    }

    public virtual void SetExData(List<EasyPrefabsStringData> list)
    {
    }

    public void RegisterValue<T>(T value, string name)
    {
        exData.Add(new EasyPrefabsStringData(name, value.ToString()));
    }
}
