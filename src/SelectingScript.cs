/*
 * Tints every material on this object's renderer toward selectedColor while the mouse is over it,
 * and restores the saved colors on exit.
 */
using UnityEngine;

public class SelectingScript : MonoBehaviour
{

    Color[] lastColor;
    public Color selectedColor = Color.yellow;
    public float intensity = 0.1f;


    void Start()
    {
        this.lastColor = new Color[transform.renderer.materials.Length];
    }

    void OnMouseEnter()
    {
        int i = 0;
        foreach (var mat in transform.renderer.materials)
        {
            this.lastColor[i++] = mat.color;
            // With intensity 0.1, each color moves one tenth of the way toward selectedColor.
            Color newColor = Color.Lerp(mat.color, selectedColor, intensity);
            mat.color = newColor;
        }
    }

    void OnMouseExit()
    {
        int i = 0;
        foreach (var mat in transform.renderer.materials)
        {
            mat.color = this.lastColor[i++];
        }
    }
}
