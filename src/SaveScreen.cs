/*
 * Hides the menu by moving it off-screen, starts a numbered screenshot save coroutine, and brings
 * the menu back one second later. The restore runs through a flag: a coroutine sets delayshot
 * after the wait and Update reads it, so the menu returns on the next frame.
 */
using UnityEngine;
using System.Collections;

public class SaveScreen : MonoBehaviour
{

    public Camera mainCam;
    public GameObject HideCam;
    public GameObject HideMenu;
    private Transform oldp;
    private Transform newp;
    private string cName;
    private bool delayshot = false;
    private int shotNumber;

    public bool showText = true;
    private string message = string.Empty;

    void Start()
    {
    }

    void OnClick()
    {
        HideMenu.transform.position = new Vector3(0, -300f, 0);
        // The counter starts at zero and is raised before use, so the first click names the shot
        // Screen_1.
        shotNumber++;
        cName = "Screen_" + shotNumber;
        StartCoroutine(ScreenshotManager.Save(cName, "AES2006", false));
        StartCoroutine(RestoreMenuAfter(1.0f));
    }

    IEnumerator RestoreMenuAfter(float timewait)
    {
        yield return new WaitForSeconds(timewait);
        delayshot = true;
    }

    void Update()
    {
        if (delayshot)
        {
            HideMenu.transform.position = Vector3.zero;
            delayshot = false;
        }
    }

    void OnGUI()
    {
        if (message.Length > 0)
        {
            GUI.Label(new Rect(100f, 100f, 800f, 200f), "last msg:" + message);
        }
    }
}
