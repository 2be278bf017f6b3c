/*
 * Shows a splash screen. Start finds the logo object, waits for the end of a frame plus 0.2
 * seconds, and then loads scene index 1. Meanwhile OnGUI repositions the logo every frame, sizes
 * it to 40% of the smaller screen side and draws a label at the top left.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class startPage : MonoBehaviour
{
    public string txt;
    private GameObject logo;
    public string errortext;
    public GUIStyle guistyle;

    // Use this for initialization
    public virtual IEnumerator Start()
    {
        logo = GameObject.Find("/LorbeviaLogo");
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(1);
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
        }

    }

    public virtual void OnGUI()
    {

        // On an 800x480 screen, minValue is 480, so the logo inset becomes 192 pixels square.
        int minValue = Screen.width;
        if (Screen.height < minValue)
            minValue = Screen.height;

        Vector3 pos = logo.transform.position;
        pos.x = 0;
        pos.y = 0.6f;
        logo.transform.position = pos;


        float remapSize = minValue * 0.4f;
        Rect inset = logo.guiTexture.pixelInset;
        inset.width = remapSize;
        inset.height = remapSize;
        logo.guiTexture.pixelInset = inset;

        GUI.contentColor = Color.blue;
        GUI.Label(new Rect(0,0,200,30), "    --- LORBEVIA AR B2B ver 1.1 ---");

    }

}
