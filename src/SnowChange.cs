/*
 * Hooks two callbacks onto the progress bar on the same object, so each value change rewrites the
 * label and logs a line.
 */
using UnityEngine;

public class SnowChange : MonoBehaviour
{
    public UILabel label;

    void Awake()
    {
        UIProgressBar bar = GetComponent<UIProgressBar>();

        EventDelegate.Add(bar.onChange, new EventDelegate.Callback(ShowValue));
        EventDelegate.Add(bar.onChange, new EventDelegate.Callback(LogCalled));        
    }

    void ShowValue()
    {
        // Scales the bar value and shifts it down by 50, so 0.75 becomes 25 and is shown as
        // "25.00".
        float xValue = UIProgressBar.current.value * 100 - 50;
        label.text = xValue.ToString("F");
    }

    void LogCalled()
    {
        Debug.Log("Called");
    }
}
