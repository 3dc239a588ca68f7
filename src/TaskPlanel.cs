using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The current level's three tasks; a task done turns green, a task failed red.
/// </summary>
public class TaskPlanel : MonoBehaviour
{
    public Text[] taskTexts;

    public void Show()
    {
        GameDataEditor.GDELevelDataData data = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel);
        taskTexts[0].text = data.mission1;
        taskTexts[1].text = data.mission2;
        taskTexts[2].text = data.mission3;
    }

    public void showTaskPanel()
    {
        Show();
    }

    public void showMissionComplete(int index)
    {
        taskTexts[index - 1].color = Color.green;
    }

    public void showMissionFail(int index)
    {
        taskTexts[index - 1].color = Color.red;
    }
}
