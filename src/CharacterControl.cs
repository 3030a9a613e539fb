/*
 * Runs one player character each frame according to MyState. In NORMAL it reads that player's axes
 * and jump button, turns and moves the character through the CharacterController, applies gravity
 * and handles attacks. In DAMAGE it drifts the character back until it lands. ScorePoints is both
 * what attacks earn and what hits take away: SetScore moves points, and any negative change pushes
 * the player into DAMAGE. SetInitializePlayer must run before play, because it fills the weapon
 * tables that ChangeWeapon and attacks index. EnemyZoneDetect supplies nearby enemies through
 * SetEnemyZone, and GameControl's static arrays mirror score and weapon icons by player index.
 */
using UnityEngine;

public class CharacterControl : MonoBehaviour {
	
	/*Declaración de todas variables*/
	public PlayerType MyType;
	public PlayerState MyState;  
	public CurrentWeapon MyWeapon;
	/// <summary>
	/// Weapon restored when a secondary weapon's uses run out. ChangeWeapon also replaces it
	/// whenever a weapon below index 3 is chosen.
	/// </summary>
	private CurrentWeapon FirstWeapon;  
	/*es la variables del jugador*/	
	private float HorP1, HorP2, HorP3, HorP4;
	private float VerP1, VerP2, VerP3, VerP4;
	public float SpeedP1, SpeedP2, SpeedP3, SpeedP4;  
	private float HorGlobal,VerGlobal,SpeedGlobal;
	public Color MyColor;
	public Vector3 InitPos;
	public Quaternion InitRot;
	/*controlador del personaje*/
	private CharacterController Control;
	private float AngleDir,MoveX,MoveZ;
    public float Acceleration, Deceleration;
	/*manejor de salto , saltor total, y saltor actual, isjumping es saltar*/ 
	private int CurrentJumps, TotalJumps;
	private bool IsJumping; 
	/// <summary>
	/// Velocity in units per second. On the ground its horizontal part is rebuilt from input. In
	/// the air it is kept and only nudged. Its y is lowered by gravity and set by jumps and hits.
	/// </summary>
	private Vector3 MoveDirection = Vector3.zero;
		public float Gravity = 20f;
		private float JumpSpeed = 8f;
	/// <summary>
	/// Seconds required between attacks, indexed by weapon and compared against CurrentFireRate.
	/// </summary>
	private float[] FireRate = new float[6];
	/*el punto de fuego y daño actual*/
	private float CurrentFireRate;
	public int CurrentDamagePoints;
	private int[] DamageWeapons = new int[6];
	/// <summary>
	/// Uses per secondary weapon, indexed by weapon number minus 3.
	/// </summary>
	private int[] LifesWeapon = new int[4];
	private int CurrentLifes;
	private RaycastHit HitInfo,HitTower;
	/// <summary>
	/// Attack reach per weapon. The zero entries for weapons 3 to 5 mean the distance checks in
	/// SetDamageEnemy never pass for them, so those weapons only pass damage to the ammo they
	/// spawn.
	/// </summary>
	private float[] MaxDistWeapon = new float[6];
	private float DistEnemy;
	public int ScorePoints;
	private bool GettingDamage;
	private Vector3 DamageDir;
	private float TimeAirDamage;
	/*es el arma y si la duplica su daño*/
	public GameObject Weapon;
	public bool DuplicateDamage;
	private float DamageDuplicateTime;
	/// <summary>
	/// Slots indexed by player number and filled by SetEnemyZone. Empty slots are skipped when
	/// dealing damage.
	/// </summary>
	private GameObject[] EnemyInside = new GameObject[4];
	public GameObject TestObj;
  	
/*tipo elemento public //se puede agregar en el editor La declaracion*/
	public GameObject[] AllWeapons = new GameObject[6];
	public Texture2D[] AllImgWeapons = new Texture2D[6];
	public GameObject[] AmmoW = new GameObject[3];
	public GameObject[] ParticlesWeapons = new GameObject[3];

	private Animator MyAnim;
	public GameObject DamageSound, JumpSound, HitSound;
	
	// Use esto para la inicialización
	void Start () 
	{
		// Start only caches components and the jump count. The weapon tables stay empty until
		// SetInitializePlayer runs.
		Control = GetComponent<CharacterController> ();
		TotalJumps = 2;
		CurrentJumps = TotalJumps;
		MyAnim = transform.Find ("Dwarf_idle_final_tx").GetComponent<Animator> ();
	}
	
	public void SetInitializePlayer (CurrentWeapon Weapon)
	{
		// The tables must be filled before ChangeWeapon reads DamageWeapons from them.
		SetDamageWeapons ();
		ScorePoints = 0;
		GameControl.GeneralScore [(int)MyType] = ScorePoints;
		ChangeWeapon (Weapon);
		// Set after ChangeWeapon, so a secondary starting weapon also becomes the fallback weapon.
		FirstWeapon = Weapon;
		ChangeState (PlayerState.NORMAL);
		// The captured position is where Update puts the character back after a fall.
		InitPos = transform.position;
		InitRot = transform.rotation;
	}


	void SetDamageWeapons ()
	{
		//Matriz de daño de armas...
		DamageWeapons [0] = 1;
		DamageWeapons [1] = 3;
		DamageWeapons [2] = 2;
		DamageWeapons [3] = 4;
		DamageWeapons [4] = 7;
		DamageWeapons [5] = 15;
		//Matriz de distancia de ataque de las armas...
		MaxDistWeapon [0] = 2f;
		MaxDistWeapon [1] = 1f;
		MaxDistWeapon [2] = 3f;
		MaxDistWeapon [3] = 0f;
		MaxDistWeapon [4] = 0f;
		MaxDistWeapon [5] = 0f;
		//Matriz de fuego de cada particula...
		FireRate [0] = 0.3f;
		FireRate [1] = 0.8f;
		FireRate [2] = 0.6f;
		FireRate [3] = 0.5f;
		FireRate [4] = 0.8f;
		FireRate [5] = 1.2f;
		//Matriz de vidas para las armas secundarias...
		LifesWeapon [0] = 6;
		LifesWeapon [1] = 4;
		LifesWeapon [2] = 3;
		LifesWeapon [3] = 1;
	}
	
	// Update es llamado una vez por frame
	void Update () 
	{
		// WAITING only clears animator flags and never calls GravityControl, so the character
		// neither moves nor falls.
		switch (MyState) {
		
		case PlayerState.WAITING:
			MyAnim.SetBool ("Attack", false);
			MyAnim.SetBool ("Jumping", false);
			MyAnim.SetBool ("Moving", false);
			MyAnim.SetBool ("Damage", false);
			break;
		
		case PlayerState.NORMAL:
			//Funcion Movimiento...
			InputMovement ();
			//Funcion de locomocion y control del salto...
			LocomotionControl ();
			// Runs after LocomotionControl, so on a grounded frame CurrentJumps is already reset
			// before the jump spends one.
			JumpControl ();
			//Funcion para duplicar el daño de el arma...
			if (DuplicateDamage) {
				DuplicateDamageActive ();
			}

			//funcion que controla la gravedad...
			GravityControl ();
			// Cleared before WeaponControl, so Attack stays true only on frames when the button is
			// pressed.
			MyAnim.SetBool ("Attack", false);
			//Funcion para disparar con las armas...
			WeaponControl ();
			break;

		case PlayerState.DAMAGE: 
			//Funcion que controla el daño al caer por la plataforma...
			DamageControl ();
			GravityControl ();
			break;
		}
        /* si cae por debajo de -10 vuelve a la posicion inicial*/
		if (transform.position.y < -10) {
			SetScore (-ScorePoints / 2, Vector3.zero);
			InstanceSound (DamageSound);
			// Only the position is reset. Rotation and MoveDirection carry over.
			transform.position = InitPos;
		}
	}
	
	//Funcion de Locomocion para mover el personaje...
	void LocomotionControl ()
	{
		// Turning happens every NORMAL frame, in the air as well as on the ground.
		CharacterRotate (HorGlobal, VerGlobal);
		//Cuando este sobre el suelo...
		if (Control.isGrounded) {
			MyAnim.SetBool ("Jumping", false);
			CharacterMovementFloor (HorGlobal, VerGlobal);
			CurrentJumps = 0;
		} else {
			//Cuando este en el aire...
			LocomotionAir ();
		}
	}
	
	//funcion para controlar la Rotacion del personaje...
	void CharacterRotate (float Horizontal = 0, float Vertical = 0)
	{
		// The 0.3 dead zone keeps the last facing when the stick is near centre. Atan2(1, 0) gives
		// 90 degrees, facing +x; Atan2(0, 1) gives 0, facing +z.
		if (Horizontal >= 0.3f || Horizontal <= -0.3f || Vertical >= 0.3f || Vertical <= -0.3f) {
            //ayuda a hallar el angulo en especifico para el orientacion.
            //conversion a grados.
			AngleDir = Mathf.Atan2 (Horizontal, Vertical);
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, AngleDir * 180 / Mathf.PI, transform.localEulerAngles.z);
		}
	}
	
	//Funcion de movimiento en el piso...
	void CharacterMovementFloor (float Horizontal = 0, float Vertical = 0)
	{
		//Movimiento a nivel de suelo...
		if (MoveX > 1) {
			MoveX = 1;
		} else if (MoveX < -1) {
			MoveX = -1;
		} else if (Horizontal != 0) {
			MoveX = MoveX + (Horizontal * Time.deltaTime * Acceleration / (Mathf.Abs (MoveX) + 1));
		} else if (MoveX * MoveX < 0.005) {
			MoveX = 0;
		} else {
			MoveX = MoveX - (MoveX * Time.deltaTime * Deceleration / (Mathf.Abs (MoveX) + 1));
		}

		if (MoveZ > 1) {
			MoveZ = 1;
		} else if (MoveZ < -1) {
			MoveZ = -1;
		} else if (Vertical != 0) {
			MoveZ = MoveZ + (Vertical * Time.deltaTime * Acceleration/ (Mathf.Abs (MoveZ) + 1));
		} else if (MoveZ * MoveZ < 0.005) {
			MoveZ = 0;
		} else {
			MoveZ = MoveZ - (MoveZ * Time.deltaTime * Deceleration / (Mathf.Abs (MoveZ) + 1));
		}

		// Ground velocity is the raw axes times SpeedGlobal: axis 0.5 at speed 6 gives 3 units per
		// second. Zeroing y stops gravity from building up while grounded.
		MoveDirection.x = Horizontal;
		MoveDirection.y = 0.0f;
		MoveDirection.z = Vertical;
		MoveDirection *= SpeedGlobal;

		//send Moving to Animator...
		if (Horizontal != 0 || Vertical != 0) {
			MyAnim.SetBool ("Moving", true);
		} else {
			MyAnim.SetBool ("Moving", false);
		}
	}
	
	//comportamiento en el aire...
	void LocomotionAir ()
	{
		// In the air, input only adjusts the current velocity. Pushing against it changes it five
		// times faster than pushing along it, and each axis is clamped to ±10. With speed 6 and a
		// 0.02 s frame, that is 0.6 against versus 0.12 along. Without input past 0.3, the
		// velocity is kept.
		if (HorGlobal > 0.3f) {
			if (MoveDirection.x < 0) {
				MoveDirection.x += (SpeedGlobal * 5) * Time.deltaTime;
				if (MoveDirection.x > 10) {
					MoveDirection.x = 10;
				}
			} else {
				MoveDirection.x += SpeedGlobal * Time.deltaTime;
				if (MoveDirection.x > 10) {
					MoveDirection.x = 10;
				}
			}
		} else if (HorGlobal < -0.3f) {
			if (MoveDirection.x > 0) {
				MoveDirection.x -= (SpeedGlobal * 5) * Time.deltaTime;
				if (MoveDirection.x < -10) {
					MoveDirection.x = -10;
				}
			} else {
				MoveDirection.x -= SpeedGlobal * Time.deltaTime;
				if (MoveDirection.x < -10) {
					MoveDirection.x = -10;
				}
			}
		} 
		
		if (VerGlobal > 0.3f) {
			if (MoveDirection.z < 0) {
				MoveDirection.z += (SpeedGlobal * 5) * Time.deltaTime;
				if (MoveDirection.z > 10) {
					MoveDirection.z = 10;
				}
			} else {
				MoveDirection.z += SpeedGlobal * Time.deltaTime;
				if (MoveDirection.z > 10) {
					MoveDirection.z = 10;
				}
			}
		} else if (VerGlobal < -0.3f) {
			if (MoveDirection.z > 0) {
				MoveDirection.z -= (SpeedGlobal * 5) * Time.deltaTime;
				if (MoveDirection.z < -10) {
					MoveDirection.z = -10;
				}
			} else {
				MoveDirection.z -= SpeedGlobal * Time.deltaTime;
				if (MoveDirection.z < -10) {
					MoveDirection.z = -10;
				}
			}
		} 
	}
	
	void GravityControl ()
	{
		// Velocity y falls by Gravity every second, for example 0.4 per 0.02 s frame. The Move
		// call then scales velocity by deltaTime once more to get this frame's displacement.
		MoveDirection.y -= Gravity * Time.deltaTime;
		Control.Move (MoveDirection * Time.deltaTime);
	}
	
	void JumpControl () 
	{
		if (IsJumping) {
			if (CurrentJumps < TotalJumps) {
				InstanceSound (JumpSound);
				MyAnim.SetBool ("Jumping", true);
				MoveDirection.y = JumpSpeed;
				CurrentJumps++;
			}
			// The press is consumed even when no jumps remain, so it cannot fire later.
			IsJumping = false;
		}
	}
	
	//Funcion de daño...
	void DamageControl ()
	{
		// GettingDamage clears after one second. Until then, landing does not return the player to
		// NORMAL.
		if (GettingDamage) {
			TimeAirDamage += Time.deltaTime;
			if (TimeAirDamage >= 1) {
				TimeAirDamage = 0;
				GettingDamage = false;
			}
		}
		
		if (!Control.isGrounded) {
			// Knockback uses transform.Translate in world space, which bypasses
			// CharacterController collision. GravityControl still runs after it.
			transform.Translate (DamageDir* (JumpSpeed / 2) * Time.deltaTime, Space.World);
		} else if (!GettingDamage) {
			GettingDamage = false;
			MyAnim.SetBool ("Damage", false);
			ChangeState (PlayerState.NORMAL);
		}
	}
	
	void WeaponControl ()
	{		
		// The timer grows every NORMAL frame and is reset only by an attack, so after a long pause
		// the next attack passes the rate check.
		CurrentFireRate += Time.deltaTime;
		// The button name is built from the player type value plus one.
		if (Input.GetButtonDown ("AttackP" + (int)(MyType+1))) {//pregunto por el disparo
			MyAnim.SetBool ("Attack", true);
			
			if ((int)MyWeapon < 6) { //menos de la maza solamente
				if (CurrentFireRate >= FireRate [(int)MyWeapon]) {
					
					// Weapons 3 to 5 spawn ammo, using AmmoW[0] to AmmoW[2].
					if ((int)MyWeapon > 2) {//si es un arma de fuego entonces se dispara
						GameObject AmmoAux = (GameObject)Instantiate (AmmoW [(int)MyWeapon - 3], Weapon.transform.Find ("Surtidor").position, Weapon.transform.Find ("Surtidor").rotation);

						// The ammo receives the shooter, the current damage and the doubling flag
						// as they are at the moment of firing.
						AmmoAux.GetComponent<AmmoControl> ().Padre = gameObject;
						AmmoAux.GetComponent<AmmoControl> ().DamageAmmo = CurrentDamagePoints;
						AmmoAux.GetComponent<AmmoControl> ().DuplicateDamage = DuplicateDamage;
						if (MyWeapon == CurrentWeapon.BAZOCA) {
							GameObject AmmoParticles = (GameObject)Instantiate (ParticlesWeapons [0]);

							AmmoParticles.transform.position = Weapon.transform.position;
							AmmoParticles.transform.rotation = Weapon.transform.rotation;
						}
					}
					
					// WeaponLife may switch back to FirstWeapon first. In that case SetDamageEnemy
					// checks range with the restored weapon.
					WeaponLife ();
					SetDamageEnemy ();
					
					CurrentFireRate = 0;
				}
			} else {
				WeaponLife ();
				SetDamageEnemy ();
				CurrentFireRate = 0;
			}
		}
	}

	void WeaponLife ()
	{
		// Each attack with weapons 3 to 6 uses one life. Weapon 3 starts with 6, so its sixth
		// attack switches back to FirstWeapon.
		if ((int)MyWeapon > 2 && (int)MyWeapon < 7) {
			CurrentLifes--;
			if (CurrentLifes <= 0) {
				ChangeWeapon (FirstWeapon);
			}
		} else if ((int)MyWeapon > 6) { //POWer Up
		}
	}

	void DuplicateDamageActive ()
	{
		// Counts only NORMAL frames, since Update calls it only there, so time spent in DAMAGE
		// does not shorten the five seconds.
		DamageDuplicateTime += Time.deltaTime;
		if (DamageDuplicateTime > 5) {
			DuplicateDamage = false;
			DamageDuplicateTime = 0;
		}
	}

	/// <summary>
	/// Each call replaces all four slots with the detector's current view.
	/// </summary>
	public void SetEnemyZone (GameObject Enemy1, GameObject Enemy2, GameObject Enemy3, GameObject Enemy4)
	{
		EnemyInside [0] = Enemy1;
		EnemyInside [1] = Enemy2;
		EnemyInside [2] = Enemy3;
		EnemyInside [3] = Enemy4;
	}

	void SetDamageEnemy ()
	{
		//DAño AL ENEMIGO...
		for (int i=0; i < EnemyInside.Length; i++) {
			if (EnemyInside [i] != null) {
				DistEnemy = Vector3.Distance (transform.position, EnemyInside [i].transform.position);
				// The attacker earns the points whenever an enemy is in range. The enemy loses
				// them only when it is in NORMAL and holds more than the damage. For example,
				// doubled damage 3 gives 6: an enemy with 5 points keeps them, but the attacker
				// still gains 6.
				if (DistEnemy < MaxDistWeapon [(int)MyWeapon]) {
					InstanceSound (HitSound);
					if (DuplicateDamage) {
						if (EnemyInside [i].GetComponent<CharacterControl> ().MyState == PlayerState.NORMAL
						    && EnemyInside [i].GetComponent<CharacterControl> ().ScorePoints > CurrentDamagePoints * 2) {
							// The attacker's forward direction becomes the victim's knockback
							// direction.
							EnemyInside [i].GetComponent<CharacterControl> ().SetScore (-CurrentDamagePoints * 2, transform.forward, gameObject);
						}
						SetScore (CurrentDamagePoints * 2, Vector3.zero);
					} else {
						if (EnemyInside [i].GetComponent<CharacterControl> ().MyState == PlayerState.NORMAL
						    && EnemyInside [i].GetComponent<CharacterControl> ().ScorePoints > CurrentDamagePoints) {
							EnemyInside [i].GetComponent<CharacterControl> ().SetScore (-CurrentDamagePoints, transform.forward, gameObject);
						}
						SetScore (CurrentDamagePoints, Vector3.zero);
					}
				}
			}
		}
		//DAÑO A LA TORRE...
		if (Physics.Raycast (transform.position, transform.forward, out HitTower)) {
			if (HitTower.transform.tag == "Tower") {
				if (Input.GetButtonDown ("AttackP" + (int)(MyType + 1))) {
					float DistTotal = Vector3.Distance (transform.position, HitTower.point);
					if (DistTotal < MaxDistWeapon [(int)MyWeapon]) {
						InstanceSound (HitSound);
						SetScore (DamageWeapons [(int)MyWeapon], Vector3.zero);
						
						if (DuplicateDamage) {
							if (HitTower.transform.parent == null) {
								HitTower.transform.GetComponent<TowerControl> ().RestarVida (CurrentDamagePoints * 5, gameObject);
							} else {
								HitTower.transform.parent.GetComponent<TowerControl> ().RestarVida (CurrentDamagePoints * 5, gameObject);
							}
						} else {
							if (HitTower.transform.parent == null) {
								HitTower.transform.GetComponent<TowerControl> ().RestarVida (CurrentDamagePoints * 3, gameObject);
							} else {
								HitTower.transform.parent.GetComponent<TowerControl> ().RestarVida (CurrentDamagePoints * 3, gameObject);
							}
						}
					}
				}
				
			}
		}
	}
	
	//Para cambiar de Estado...
	public void ChangeState (PlayerState NewState)
	{
		MyState = NewState;
	}
	
	//Cambiar de arma...
	void ChangeWeapon (CurrentWeapon NewWeapon)
	{
		// Kept so that a power-up can restore the held weapon after setting DuplicateDamage.
		CurrentWeapon OldWeapon = MyWeapon;
		MyWeapon = NewWeapon;
		
		// Weapons 3 to 5 are secondary and set uses and an icon. Weapons below 3 are primary and
		// also become the fallback. Anything else only sets a power-up icon.
		if ((int)MyWeapon > 2 && (int)MyWeapon  < 6) {
			CurrentDamagePoints = DamageWeapons [(int)MyWeapon];
			
			GameControl.CurrentSecondWeapon [(int)MyType] = AllImgWeapons [(int)MyWeapon];
			CurrentLifes = LifesWeapon [(int)MyWeapon - 3];
		} else if ((int)MyWeapon < 3) {
			CurrentDamagePoints = DamageWeapons [(int)MyWeapon];
			FirstWeapon = NewWeapon;
			
			GameControl.CurrentSecondWeapon [(int)MyType] = null;
			GameControl.CurrentWeapon [(int)MyType] = AllImgWeapons [(int)MyWeapon];
		} else {
			GameControl.CurrentSecondWeapon [(int)MyType] = null;
			GameControl.CurrentPowerUp [(int)MyType] = AllImgWeapons [(int)MyWeapon];
		}

		// Values of 7 and above only turn on DuplicateDamage and keep the current weapon. A
		// value of 6 indexes AllWeapons, which has 6 entries.
		if ((int)MyWeapon < 7) {
			GameObject NewWeaponObj = (GameObject)Instantiate (AllWeapons [(int)MyWeapon]);
			NewWeaponObj.transform.parent = Weapon.transform.parent;
			NewWeaponObj.transform.localPosition = Weapon.transform.localPosition;
			NewWeaponObj.transform.localRotation = Weapon.transform.localRotation;
			Destroy (Weapon);
			
			Weapon = NewWeaponObj;
		} else { //PowerUp duplica el daño...
			DuplicateDamage = true;
			MyWeapon = OldWeapon;
		}
	}

	public void PickWeapon (CurrentWeapon WeaponPicked)
	{
		ChangeWeapon (WeaponPicked);
	}
	
	/// <summary>
	/// A negative score starts knockback: the player bounces up at JumpSpeed and drifts along
	/// DirDamage while in DAMAGE. The score is capped at 100 before GameControl's copy is updated.
	/// </summary>
	public void SetScore (int Score, Vector3  DirDamage, GameObject Enemy = null)
	{
		ScorePoints += Score;
		if (Score < 0) {
			GettingDamage = true;
			DamageDir = DirDamage;
			ChangeState (PlayerState.DAMAGE);
			InstanceSound (DamageSound);
			MyAnim.SetBool ("Damage", true);
			MoveDirection.y = JumpSpeed;
		}

		if (ScorePoints >= 100) {
			ScorePoints = 100;
			WinGame (MyType);
		}
		GameControl.GeneralScore [(int)MyType] = ScorePoints;
	}

	void WinGame (PlayerType Winner)
	{
	}

	
	//Instancia del sonido...
	void InstanceSound (GameObject NewSound)
	{
		// Each call creates a new copy of the given object.
		Instantiate (NewSound);	
	}
	
	
	void InputMovement ()
	{
		// Each player type reads its own input axes and jump button and has its own speed. The
		// results go into the shared Global fields.
		switch (MyType) {
		case PlayerType.Player1:
			
			HorP1 = Input.GetAxis ("HorizontalP1");
			VerP1 = Input.GetAxis ("VerticalP1");
			
			if (Input.GetButtonDown ("JumpP1")) {
				IsJumping = true;
			}
			HorGlobal = HorP1;
			VerGlobal = VerP1;
			SpeedGlobal = SpeedP1;
			break;
			
		case PlayerType.Player2:
			HorP2 = Input.GetAxis ("HorizontalP2");
			VerP2 = Input.GetAxis ("VerticalP2");
			
			if (Input.GetButtonDown ("JumpP2")) {
				IsJumping = true;
			}
			HorGlobal = HorP2;
			VerGlobal = VerP2;
			SpeedGlobal = SpeedP2;
			break;
		case PlayerType.Player3:
			HorP3 = Input.GetAxis ("HorizontalP3");
			VerP3 = Input.GetAxis ("VerticalP3");
			
			if (Input.GetButtonDown ("JumpP3")) {
				IsJumping = true;
			}
			HorGlobal = HorP3;
			VerGlobal = VerP3;
			SpeedGlobal = SpeedP3;
			break;
		case PlayerType.Player4:
			HorP4 = Input.GetAxis ("HorizontalP4");
			VerP4 = Input.GetAxis ("VerticalP4");
			
			if (Input.GetButtonDown ("JumpP4")) {
				IsJumping = true;
			}
			HorGlobal = HorP4;
			VerGlobal = VerP4;
			SpeedGlobal = SpeedP4;
			break;
		}
	}
}
