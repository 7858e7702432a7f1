/*
 * Shows a live camera feed as this object's texture, picking the last device that is not
 * front-facing, asking for screen size at 24 fps, and stopping the feed when the object is
 * destroyed.
 */
using UnityEngine;

public class backgroundCamera : MonoBehaviour {

	private WebCamTexture CameraTexture;
	// Use this for initialization
	void Start (){
		WebCamDevice[] devices = WebCamTexture.devices;
		string cameraName = string.Empty;
		for(int i=0 ; i<devices.Length; i++)
		{
			if(!devices[i].isFrontFacing)
				cameraName = devices[i].name;
		}

		CameraTexture = new WebCamTexture(cameraName, Screen.width, Screen.height, 24);
		CameraTexture.Play ();
		gameObject.GetComponent<MeshRenderer>().material.mainTexture = CameraTexture;
	}
	
	// Update is called once per frame
	void Update (){
	
	}
	void OnDestroy (){
		CameraTexture.Stop ();
	}
}
