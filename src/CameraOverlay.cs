/*
 * Scales the active descendant transforms of this camera so each one fills the camera's view, like
 * a full-screen backdrop quad. Start collects those transforms into a list. Update, which also
 * runs in the editor, resizes them: to the view's width and height for an orthographic camera, and
 * for a perspective camera by turning each one toward the camera and matching the view's size at
 * its distance.
 */
using UnityEngine;

using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class CameraOverlay : MonoBehaviour
{
	private List<Transform> quads;
	
	void Start()
	{
		// This array includes the camera's own transform, which is skipped below. With no
		// children, quads stays null, and Update then does nothing.
		Transform[] transforms = gameObject.GetComponentsInChildren<Transform>();

		if (transforms.Length > 0) {
			foreach(var t in transforms)		
				if (t != transform) {
					if (quads == null)
						quads = new List<Transform>();
					quads.Add(t);
				}
		}
		
		if (quads == null || !GetComponent<Camera>()) {
			Debug.Log("This script must be attached to Camera. Camera must have at least one Quad Transform as a child");
			return;
		}
	}
	
	void Update()
	{
		
		if (GetComponent<Camera>() && quads != null)
		{
			if (GetComponent<Camera>().orthographic)
			{
				float camAspect =  (float)Screen.width / (float)Screen.height;
				// orthographicSize is half the view height, so a size of 5 on a 1920x1080 screen
				// gives a quad of 17.78 x 10.
				float camSize = GetComponent<Camera>().orthographicSize * 2;
				Vector3 quadSize = new Vector3(camSize * camAspect, camSize, 0);
				
				foreach(Transform t in quads)
				{
					t.localScale = new Vector3(quadSize.x, quadSize.y, 1f);
				}
				
			}
			else
			{
				foreach(Transform t in quads)
				{
					float d = Vector3.Distance(t.position, GetComponent<Camera>().transform.position);
					t.LookAt(GetComponent<Camera>().transform);
					if (d < GetComponent<Camera>().nearClipPlane)
					{
						// adjust the distance so we can have the quad in front of the camera: after LookAt the quad faces the camera,
						// so it moves back along its own axis, away from it
						Vector3 distAdjust = 1.1f * GetComponent<Camera>().nearClipPlane * Vector3.back;
						t.Translate(distAdjust);
						
						d = Vector3.Distance(t.position, GetComponent<Camera>().transform.position);
					}
					// At distance d the view's height is 2·d·tan(fov/2). For example, a 60° field
					// of view at d = 10 gives about 11.55, and the width is that height times the
					// camera aspect.
					float height = Mathf.Tan(GetComponent<Camera>().fieldOfView * 0.5f * Mathf.Deg2Rad) * d * 2;
					float width = height * GetComponent<Camera>().aspect;
					t.localScale = new Vector3(width, height, 1.0f);
				}
			}
		}
	}
}
