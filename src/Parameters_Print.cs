/*
 * When BoeingAnimation.crash becomes true, OnGUI starts a linear count from beginValue to endValue
 * over totalTime seconds. It shows the value in param1 and clears crash once the end is reached.
 */
using UnityEngine;

public class Parameters_Print : MonoBehaviour
{
    public float beginValue = 0f,
                 endValue = 5f,
                 totalTime = 5f;
    private float currValue = 0f;
    private float startTime = 0f;
	public UILabel param1;
    private bool trigger;
	
	void Start()
	{
	}
	
	private float next()
    { 
        if ((endValue > beginValue && currValue < endValue) ||
            (endValue < beginValue && currValue > endValue))
        {
            // Example: begin 0, end 5, totalTime 5, two seconds after reset gives 2.
            currValue = beginValue + (endValue - beginValue) *
                        (Time.time - startTime) / totalTime;
            return currValue;
        }
        // Also reached at once when beginValue equals endValue. OnGUI's equality check depends on
        // this exact endValue to stop.
        return endValue;
    }
    
    private void reset()
    { 
        currValue = beginValue; 
        startTime = Time.time; 
    }
    
	void OnGUI()
    {
        if(!trigger)
        {
            if(BoeingAnimation.crash)
            {
                reset();
                trigger = true;
            }
        }
        else
        {
            float val = next();
            if(val == endValue)
            {
                trigger = false;
                BoeingAnimation.crash = false;
            }
            // Fixed-point format, padded to a width of at least two characters.
            param1.text = string.Format("{0,2:f}", val);
        }
    }
}
