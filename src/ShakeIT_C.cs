/*
 * Measures device shaking from the accelerometer. Each frame it takes the per-axis change in
 * acceleration, stores it in a 128-slot ring buffer, and sums the per-axis maxima over the buffer
 * into avr. The result is shown on a label. Above 10, avr starts the quake on the EQAnimation
 * component if none is running. Above 30, it jitters the camera around its starting position.
 */
using UnityEngine;

public class ShakeIT_C : MonoBehaviour
{
    // accelerometer
    Vector3 lastAcc = Vector3.zero;
    Vector3[] lastAccs;
    int head;
    int bufSize = 128;
    int i = 0;
    EQAnimation eq_script;
    Vector3 acc = Vector3.zero, maxAcc = Vector3.zero, newDiff = Vector3.zero, next = Vector3.zero;
    //view
    public GameObject shakecamera;
    private Vector3 originPosition;
    private Quaternion originRotation;
    // colection of values
    public UILabel GL_Number;
    private float shake_decay;
    private float shake_intensity;
    //math
    public float avr;

    void Start()
    {
        this.lastAccs = new Vector3[bufSize];
        this.originPosition = shakecamera.transform.position;
        this.originRotation = shakecamera.transform.rotation;
        this.avr = 0;
        this.shake_intensity = 1f;
        this.shake_decay = 0.002f;
        eq_script = gameObject.GetComponent<EQAnimation>();
    }

    void Update()
    {
        // for each axis, the average acceration with respect to a constant speed
        acc = Input.acceleration;
        // Dividing by deltaTime turns the frame-to-frame change into a rate, which keeps samples
        // comparable when frame times differ.
        newDiff = new Vector3(Mathf.Abs(acc.x - lastAcc.x) / Time.deltaTime,
                              Mathf.Abs(acc.y - lastAcc.y) / Time.deltaTime,
                              Mathf.Abs(acc.z - lastAcc.z) / Time.deltaTime);
        this.lastAcc = acc;
        // average acceleration for buffer
        this.lastAccs[head] = newDiff;
        // head wraps to 0 after slot 127, so the buffer holds the newest 128 samples. Slots not
        // yet written stay zero.
        head = (head + 1) % bufSize;
        // calculate the maximum
        this.maxAcc = Vector3.zero;
        i = 0;
        for (; i < bufSize; ++i)
        {
            next = this.lastAccs[i];
            maxAcc.x = Mathf.Max(maxAcc.x, next.x);
            maxAcc.y = Mathf.Max(maxAcc.y, next.y);
            maxAcc.z = Mathf.Max(maxAcc.z, next.z);
        }

        // The maxima are summed, divided by 5 and capped at 80. For example, maxima of 20, 30 and
        // 50 give 20, and the label then shows 2.00.
        this.avr = (maxAcc.x + maxAcc.y + maxAcc.z) / 5.0f;
        if (avr > 80)
            avr = 80;
        GL_Number.text = string.Format("{0,2:f}", avr / 10);
        if ((avr > 10) && !eq_script.quake)
            eq_script.RunEQ();
        if (avr > 30)
        {
            // The offset is a random point within shake_intensity of the stored start position, so
            // the camera does not drift away.
            shakecamera.transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
            avr -= shake_decay;
            if (avr < 30)
                avr = 0;
        }
    }
}
