using UnityEngine;

public class SnowChange : MonoBehaviour
{
    public UILabel label;

    void Awake()
    {
        UIProgressBar bar = GetComponent<UIProgressBar>();

        EventDelegate.Add(bar.onChange, new EventDelegate.Callback(MyFunc));
        EventDelegate.Add(bar.onChange, new EventDelegate.Callback(Func));        
    }

    void MyFunc()
    {
        // Maps the bar's 0–1 value onto -50..50, e.g. 0.25 gives -25.
        float xValue = UIProgressBar.current.value * 100 - 50;
        label.text = xValue.ToString("F");
    }

    void Func()
    {
        Debug.Log("Called");
    }
}
