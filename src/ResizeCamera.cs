/*
 * Centres the camera over cells at positions 0 to width-1; width 4 gives x 1.5, midway between
 * cells 0 and 3.
 */
using UnityEngine;

public class ResizeCamera : MonoBehaviour
{
    public Transform CamTrans;
    void Start()
    {
        int w = gamemanager.Instance.puzzle.width;
        int h = gamemanager.Instance.puzzle.height;
        GetComponent<Camera>().transform.localPosition = new Vector3((w / 2f) - (0.5f), (h / 2f) - (0.5f), -10);
    }

}
