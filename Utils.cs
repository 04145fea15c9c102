/*
 * Scales coordinates from an 800 by 480 reference layout to the current screen; for example,
 * getX(400) on a 1920-pixel-wide screen returns 960.
 */
using UnityEngine;

public class Utils
{
    public static float getX(float valX)
    {
        float posRatioX = valX / 800f * 100f;
        return posRatioX / 100 * Screen.width;
    }

    public static float getY(float valY)
    {
        float posRatioY = valY / 480f * 100f;
        return posRatioY / 100 * Screen.height;
    }

    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }

}
