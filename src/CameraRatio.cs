/*
 * Scales the camera uniformly by screen height at wake, relative to 1280 pixels, so a 640-pixel
 * screen gives 0.5.
 */
using UnityEngine;

public class CameraRatio : MonoBehaviour {

    public Camera cam;


    void Awake()
    {
        cam.transform.localScale = new Vector3(Screen.height / 1280f, Screen.height / 1280f,1.0f);
    }

    public float getCamScaleX()
    {
        return cam.transform.localScale.x;
    }

    public float getCamScaleY()
    {
        return cam.transform.localScale.y;
    }
}
