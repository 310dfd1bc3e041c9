/*
 * Counts minorTimeLeft down each frame and shows it as m:ss on this button's child Text. When the
 * timer reaches 0.1 or less, it adds 61 seconds to the static Countdown.timeLeft a single time.
 */
using UnityEngine;
using UnityEngine.UI;

public class minorTimer : MonoBehaviour
{
    Button button;
    public float minorTimeLeft;
    /// <summary>
    /// Cleared after the bonus is added so that it is never added again.
    /// </summary>
    private bool check = true;
    // Use this for initialization
    void Start()
    {
        button = GetComponent<Button>();
    }
    void Update()
    {

        if (minorTimeLeft > .1)
        {
            minorTimeLeft -= Time.deltaTime;
            //Aded This Lines to see timer in real time
            int minutes = Mathf.FloorToInt(minorTimeLeft / 60F);
            // For example, 125.7 seconds gives 2 and 5, shown as "2:05".
            int seconds = Mathf.FloorToInt(minorTimeLeft - minutes * 60);
            string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
            button.GetComponentInChildren<Text>().text = niceTime;
        }

        else
        {
            if (check)
            {

                Countdown.timeLeft += 61f;
                check = false;
            }
        }

    }

}
