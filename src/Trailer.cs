using UnityEngine;

/// <summary>
/// A trailer: its rear lights, and its load rack, which places a loaded item at the pose saved
/// for that item's index.
/// </summary>
public class Trailer : MonoBehaviour
{
    public GameObject backRunLight;
    public GameObject rightBackLight;
    public GameObject leftBackLight;
    public GameObject breakLight;
    public ItemsShow itemsShow;

    public void SetBackRunLight(bool on)
    {
        backRunLight.SetActive(on);
    }

    public void SetRightBackLight(bool on)
    {
        rightBackLight.SetActive(on);
    }

    public void SetLeftBackLight(bool on)
    {
        leftBackLight.SetActive(on);
    }

    public void SetBreakLight(bool on)
    {
        breakLight.SetActive(on);
    }

    public void setItemPosition(int itemNum, Transform item)
    {
        itemsShow.setItemShow(itemNum, item);
    }
}
