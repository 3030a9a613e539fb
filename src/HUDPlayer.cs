using UnityEngine;

public class HUDPlayer : MonoBehaviour {
	
	public GameObject CamPos;//camara posicion 

	// Use esto para la inicialización
	void Start () {
		

	}
	
	// Update es llamado una vez por frame
	void Update () {
		// Find is called on every frame. If no camera is found, CamPos stays null and LookAt
		// fails.
		if(GameObject.Find("CamerasManager/CameraPos/Main Camera").gameObject !=null && CamPos==null)
		{
			CamPos = GameObject.Find("CamerasManager/CameraPos/Main Camera").gameObject;		
		}
		// The object turns to face the camera so the HUD stays readable.
		transform.LookAt (CamPos.transform.position);		
	}
}
