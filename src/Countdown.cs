using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour
{
    Text text;
    public static float timeLeft;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
    }
    /// <summary>
    /// Counts timeLeft down to 0 and shows it as m:ss; minorTimer adds its bonus to timeLeft.
    /// </summary>
    void Update()
    {

        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft < 0)
            {
                timeLeft = 0;
            }
            int minutes = Mathf.FloorToInt(timeLeft / 60F);
            int seconds = Mathf.FloorToInt(timeLeft - minutes * 60);
            text.text = string.Format("{0:0}:{1:00}", minutes, seconds);
        }

    }

}
