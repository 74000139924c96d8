/*
 * Scales the camera per axis at wake, width against 720 and height against 1280, so a 1440 by 1280
 * view gives 2 and 1.
 */
using UnityEngine;

public class CameraRatio1 : MonoBehaviour {

    public Camera cam;

    void Awake()
    {

        cam.transform.localScale = new Vector3(cam.pixelWidth / 720f, cam.pixelHeight / 1280f, 1.0f);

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
