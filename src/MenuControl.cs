/*
 * Drives the main menu with player 1's stick. It moves a child Cursor inside a fixed rectangle and
 * casts a ray forward from it, and pressing jump on the object hit picks it. "NewGame" shows
 * NextMenu and hides this menu. "Exit" quits.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour 
{
	private GameObject Cursor;
	private float Hor;
	private float Ver;
	private float Speed = 5.0f;
	private RaycastHit HitInfo;
	public GameObject NextMenu;
	public GameObject SoundButton;

	// Use this for initialization
	void Start () 
	{
		// The menu object must have a direct child named Cursor, or this lookup fails.
		Cursor = transform.Find("Cursor").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Hor = Input.GetAxis("HorizontalP1");
		Ver = Input.GetAxis("VerticalP1");

		// The clamp runs before the move, so the cursor can pass ±8.4 / ±4.6 by up to one frame's
		// step before being pulled back.
		if(Cursor.transform.localPosition.x >= 8.4f) 
			Cursor.transform.localPosition = new Vector3(8.4f, Cursor.transform.localPosition.y, Cursor.transform.localPosition.z);

		if(Cursor.transform.localPosition.x <= -8.4f)
			Cursor.transform.localPosition = new Vector3(-8.4f, Cursor.transform.localPosition.y, Cursor.transform.localPosition.z);

		if(Cursor.transform.localPosition.y >= 4.6f) 
			Cursor.transform.localPosition = new Vector3(Cursor.transform.localPosition.x, 4.6f, Cursor.transform.localPosition.z);

		if(Cursor.transform.localPosition.y <= -4.6f) 
			Cursor.transform.localPosition = new Vector3(Cursor.transform.localPosition.x, -4.6f, Cursor.transform.localPosition.z);


		// The axes are negated to match the menu's orientation in local space.
		Cursor.transform.Translate(-Vector3.right * Hor * Speed * Time.deltaTime);
		Cursor.transform.Translate(-Vector3.forward * Ver * Speed * Time.deltaTime);

		// The ray runs along world +Z, and buttons are told apart only by the name of the object
		// hit.
		if(Physics.Raycast(Cursor.transform.position, Vector3.forward, out HitInfo))
		{
			if(HitInfo.transform.name == "NewGame" && Input.GetButtonDown("JumpP1"))
			{
				print ("Start");
				InstanceSound(SoundButton);
				NextMenu.SetActive(true);
				transform.parent.gameObject.SetActive(false);
			}

			if(HitInfo.transform.name == "Exit" && Input.GetButtonDown("JumpP1"))
			{
				print ("Quit");
				InstanceSound(SoundButton);
				Application.Quit();
			}
		}
	}

	private void InstanceSound(GameObject NewSound)
	{
		Instantiate(NewSound);
	}
}
