using UnityEngine;

/* SelectionControl: Script para seleccionar las opciones de cada Player
	Maneja la posición del Player en el menú de selección
	Maneja la pistolita para seleccionar los objetos de seleccón */

public class SelectionControl : MonoBehaviour 
{
	public enum AllPlayers		// Identificador de cada uno de los Playeres
	{
		Player1 = 0,
		Player2 = 1,
		Player3 = 2,
		Player4 = 3
	};

	public AllPlayers MyType;	// Variable para asignar al tipo que pertenece el Player
	private float Hor;			// Variable para almacenar el input horizontal que se recibe
	private float Ver;			// Variable para almacenar el input vertical que se recibe
	private float Speed = 5.0f;	// Variable para establecer la velocidad de desplazamiento
	private RaycastHit HitInfo;	//Variable getter para determinar si se ha impactado con un objeto
	public Color ColorPlayer;	// Color del player, para asignar su color

	private bool CanPlay;		// Boolean para determinar cuando el Player ha aceptado jugar
	public GameObject ButtonsWeapons;
	public GameObject[] AllWeapons = new GameObject[3];
	
	public GameObject PlayerObjInst;
	private GameObject MyPlayer;
	public Vector3 InstancePosPlayerSelect;
	private string LastWeapon;
	public GameObject PrevMenu;
	public GameObject NextMenu;
	public GameObject SoundButton;

	// Use this for initialization
	void Start () 
	{
		/* Al empezar cambiamos el material de la pistolita por el color que contiene, 
		 * tambien el del botón del campo que muestra si el player está participando */
		renderer.material.color = ColorPlayer;
		// The child path mixes this player's number with a fixed "P1_AddBttn" name, so every
		// Pn_Add object must contain a child with that exact name.
		transform.parent.Find("P" + ((int)MyType+1) + "_Add/P1_AddBttn").renderer.material.color = ColorPlayer;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// MyType is 0-based and the input and object names are 1-based, hence the +1 throughout.
		Hor = Input.GetAxis("HorizontalP" + ((int)MyType+1));
		Ver = Input.GetAxis("VerticalP" + ((int)MyType+1));

		if(transform.localPosition.x >= 8.4f) 
			transform.localPosition = new Vector3(8.4f, transform.localPosition.y, transform.localPosition.z);

		if(transform.localPosition.x <= -8.4f)
			transform.localPosition = new Vector3(-8.4f, transform.localPosition.y, transform.localPosition.z);

		if(transform.localPosition.y >= 4.6f) 
			transform.localPosition = new Vector3(transform.localPosition.x, 4.6f, transform.localPosition.z);

		if(transform.localPosition.y <= -4.6f) 
			transform.localPosition = new Vector3(transform.localPosition.x, -4.6f, transform.localPosition.z);

		// Me muevo por la escena siguiendo el input que se recibe
		transform.Translate(-Vector3.right * Hor * Speed * Time.deltaTime);
		transform.Translate(-Vector3.forward * Ver * Speed * Time.deltaTime);
		//Si el player no ha confirmado, tiene la opción de unirse o no a la partida
		if(CanPlay == false)
		{
			if(Input.GetButtonDown("JumpP" + ((int)MyType+1)))// Cuando presiona el salto (acepta unirse a la partida)
			{
				// Joining needs both the jump press and the cursor sitting over this player's own
				// Pn_Add button; the button is destroyed so the player cannot join twice.
				if(Physics.Raycast(transform.position, Vector3.forward, out HitInfo))	// RayCast del frente del player
				{
					if(HitInfo.transform.name == "P" + ((int)MyType+1) + "_Add") // Si detecta que ha impactado con el objeto QUE ME INTERESA (player add)
					{
						InstanceSound(SoundButton);
						CanPlay = true;		// El player confirma que va a jugar
						Destroy(HitInfo.transform.gameObject); // Destruyo el objeto que me ha permitido la confirmación de ingresar a la escena
						
						ButtonsWeapons.SetActive(true);
						
						// The preview model is stored in the manager's slot for this player;
						// SetPlayerGames later treats any non-null slot as a joined player.
						MyPlayer = (GameObject)Instantiate(PlayerObjInst, InstancePosPlayerSelect, Quaternion.Euler(0.0f, 165.0f,0.0f));
						MyPlayer.transform.Find("Body").renderer.materials[0].color = ColorPlayer;///Le asigno el color del player a su instancia
						transform.parent.GetComponent<SelectionManager>().PlayersPlay[(int)MyType] = MyPlayer;	// Asigno la Instancia con su correspondiente ID
						transform.parent.GetComponent<SelectionManager>().PlayersColor[(int)MyType] = ColorPlayer;
						MyPlayer.transform.parent = transform.parent;
					}
				}
			}
		}
		else	//En caso de que el player acepte jugar la partida
		{
			if(Input.GetButtonDown("JumpP" + ((int)MyType+1)))// Cuando presiona el salto (selecciona un arma)
			{
				if(Physics.Raycast(transform.position, Vector3.forward, out HitInfo))	// RayCast del frente del player
				{
					// LastWeapon prevents re-creating the same weapon when its button is pressed
					// again. Each branch copies the old weapon's parent and local pose before
					// destroying it, so the new weapon sits in the same hand.
					if(HitInfo.transform.name == "P" + ((int)MyType+1) + "_0" && LastWeapon != "P" + ((int)MyType+1) + "_0")	// Si detecta que ha impactado con el botón de un arma distinta a la actual
					{
						InstanceSound(SoundButton);
						LastWeapon = "P" + ((int)MyType+1) + "_0";
						transform.parent.GetComponent<SelectionManager>().WeaponInitPlayer[(int)MyType] = HitInfo.transform.GetComponent<WeaponType>().TypeWeapon;

						GameObject SwordWeap = (GameObject)Instantiate(AllWeapons[0]);
						SwordWeap.transform.parent = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.parent;
						SwordWeap.transform.localPosition = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.localPosition;
						SwordWeap.transform.localRotation = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.localRotation;
						Destroy(MyPlayer.GetComponent<PlayerSelectControl>().Weapon);
						MyPlayer.GetComponent<PlayerSelectControl>().Weapon = SwordWeap;
					}
					else if(HitInfo.transform.name == "P" + ((int)MyType+1) + "_1" && LastWeapon != "P" + ((int)MyType+1) + "_1")
					{
						InstanceSound(SoundButton);
						LastWeapon = "P" + ((int)MyType+1) + "_1";
						transform.parent.GetComponent<SelectionManager>().WeaponInitPlayer[(int)MyType] = HitInfo.transform.GetComponent<WeaponType>().TypeWeapon;

						GameObject HammerWeap = (GameObject)Instantiate(AllWeapons[1]);
						HammerWeap.transform.parent = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.parent;
						HammerWeap.transform.localPosition = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.localPosition;
						HammerWeap.transform.localRotation = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.localRotation;
						Destroy(MyPlayer.GetComponent<PlayerSelectControl>().Weapon);
						MyPlayer.GetComponent<PlayerSelectControl>().Weapon = HammerWeap;
					}
					else if(HitInfo.transform.name == "P" + ((int)MyType+1) + "_2" && LastWeapon != "P" + ((int)MyType+1) + "_2")
					{
						InstanceSound(SoundButton);
						LastWeapon = "P" + ((int)MyType+1) + "_2";
						transform.parent.GetComponent<SelectionManager>().WeaponInitPlayer[(int)MyType] = HitInfo.transform.GetComponent<WeaponType>().TypeWeapon;
						GameObject SpearWeap = (GameObject)Instantiate(AllWeapons[2]);
						SpearWeap.transform.parent = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.parent;
						SpearWeap.transform.localPosition = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.localPosition;
						SpearWeap.transform.localRotation = MyPlayer.GetComponent<PlayerSelectControl>().Weapon.transform.localRotation;
						Destroy(MyPlayer.GetComponent<PlayerSelectControl>().Weapon);
						MyPlayer.GetComponent<PlayerSelectControl>().Weapon = SpearWeap;
					}
				}
			}
			// Any joined player can press Start to begin the match; the menu is deactivated before
			// SetPlayerGames runs, which works because the method is called on the component
			// directly.
			if(Input.GetButtonDown("Start"))
			{
				InstanceSound(SoundButton);
				NextMenu.SetActive(true);
				transform.parent.gameObject.SetActive(false);
				transform.parent.GetComponent<SelectionManager>().SetPlayerGames();
			}
		}

		// Back reloads scene 0 at any time, dropping all selections.
		if(Input.GetButtonDown("Back"))
		{
			InstanceSound(SoundButton);
			Application.LoadLevel(0);
		}
	}

	private void InstanceSound(GameObject NewSound)
	{
		Instantiate(NewSound);
	}
}
