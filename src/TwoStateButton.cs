using UnityEngine;

/// <summary>
/// A button with a name and two looks, normal and selected, one shown at a time.
/// </summary>
public class TwoStateButton : MonoBehaviour
{
    public string buttonName;
    public GameObject normalLook;
    public GameObject selectLook;

    public void ChangeToNormal()
    {
        normalLook.SetActive(true);
        selectLook.SetActive(false);
    }

    public void ChangeToSelect()
    {
        normalLook.SetActive(false);
        selectLook.SetActive(true);
    }
}
