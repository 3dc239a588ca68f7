/*
 * Shows the strs entries one at a time, advancing every changetime seconds from one past a random
 * starting index and wrapping to 0 after the last. Each new string fades in from zero alpha over
 * half a second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ChangeText : MonoBehaviour {
    public string[] strs;
    public int nowIndex;
    public float changetime = 2f;
    void Start()
    {
        nowIndex = Random.Range(0, strs.Length);
       
        Change();
    }

    void Change()
    {
        nowIndex++;
        if (nowIndex >= strs.Length)
        {
            nowIndex = 0;
        }
        GetComponent<Text>().text = strs[nowIndex];
        Invoke("Change", changetime);

        GetComponent<Text>().color = new Color(GetComponent<Text>().color.r, GetComponent<Text>().color.g, GetComponent<Text>().color.b, 0);
        GetComponent<Text>().DOFade(1,0.5f);
    }
}
