using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog with a text and a yes and a no button (the buttons call OnYes and OnNo). It is made
/// from the Resources prefab "InfoWindows".
/// Nothing in it waits on game time, so it works while the game is paused.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
    public Text infoText;
    public GameObject noButton;
    private GameObject target;
    private string yesMethodName;
    private string noMethodName;

    public static void AddInfo(GameObject target, string info, string yesMethodName, bool singleButton, string noMethodName)
    {
        InfoWindowsCtrl window = ((GameObject)Instantiate(Resources.Load("InfoWindows"))).GetComponent<InfoWindowsCtrl>();
        window.infoText.text = info;
        window.noButton.SetActive(!singleButton);
        window.target = target;
        window.yesMethodName = yesMethodName;
        window.noMethodName = noMethodName;
    }

    public void OnYes()
    {
        Close(yesMethodName);
    }

    public void OnNo()
    {
        Close(noMethodName);
    }

    void Close(string methodName)
    {
        if (methodName != string.Empty && target != null)
        {
            target.SendMessage(methodName, null, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(gameObject);
    }
}
