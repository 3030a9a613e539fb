/*
 * Builds level 0 in code: Build makes a prefab store, the player prefab, the main menu, the arena
 * with its tower and item spawners, and the selection screen, then fills the script fields that
 * tie them together. Objects go through Obj, which parents and places them in the parent's frame,
 * and Box, which adds a collider of the given full size. Prefabs is set first because Fx and every
 * prefab are created under it. Of the roots, Prefabs, Selection and Game end inactive, while Menu
 * and Tower stay active.
 */
using UnityEngine;

// Builds scene 0 in code, with the fields the inspector would set; prefabs sit under an inactive root.
public static class Scene
{
	static GameObject Prefabs;

	static GameObject Obj (string Name, GameObject Parent, float X = 0, float Y = 0, float Z = 0)
	{
		GameObject NewObj = new GameObject (Name);
		if (Parent != null)
			NewObj.transform.parent = Parent.transform;
		// The parent goes first because its setter keeps the world position; values written after
		// it are offsets from the parent, so Hud at (0, 1.5, 0) rides 1.5 above its player.
		NewObj.transform.localPosition = new Vector3 (X, Y, Z);
		NewObj.transform.localRotation = Quaternion.identity;
		return NewObj;
	}

	static GameObject Box (GameObject Target, float X, float Y, float Z, bool Trigger = false)
	{
		Collider Col = Target.AddComponent<Collider> ();
		Col.size = new Vector3 (X, Y, Z);
		Col.isTrigger = Trigger;
		return Target;
	}

	// Sonido o particulas: un prefab vacio que se destruye solo.
	static GameObject Fx (string Name)
	{
		return Obj (Name, Prefabs).AddComponent<DestroyTime> ().gameObject;
	}

	public static void Build ()
	{
		Prefabs = Obj ("Prefabs", null);
		// Prefab objects keep activeSelf true and only this root is switched off, so the frame
		// loop skips their scripts, while a copy made by Instantiate has no parent and starts
		// active.
		Prefabs.SetActive (false);
		GameObject Sound = Fx ("Sound");
		// A trigger, because the trigger pass only pairs colliders when at least one of them is a
		// trigger.
		GameObject Bala = Box (Obj ("Bala", Prefabs), 0.5f, 0.5f, 0.5f, true);
		Bala.AddComponent<AmmoControl> ();

		// Jugador...
		GameObject Player = Obj ("Player", Prefabs);
		CharacterControl Character = Player.AddComponent<CharacterControl> ();
		// A height of 2 puts the foot 1 below the centre, so standing on the floor's top at y 0
		// gives a centre height of 1, the y of every PosInitPlayer entry.
		Player.AddComponent<CharacterController> ().size = new Vector3 (1, 2, 1);
		GameObject Dwarf = Obj ("Dwarf_idle_final_tx", Player);
		Dwarf.AddComponent<Animator> ();
		Obj ("Body", Dwarf).AddComponent<Renderer> ();
		Character.Weapon = Obj ("Weapon", Dwarf);
		GameObject Hud = Obj ("HudPlayer", Obj ("Hud", Player, 0, 1.5f, 0));
		Hud.AddComponent<Renderer> ();
		Hud.AddComponent<HUDPlayer> ();
		Obj ("Camera", Player).SetActive (false);
		// Against a 1 by 2 by 1 controller this 4 by 2 by 4 trigger overlaps while the centres
		// differ by under 2.5 in x and z and under 2 in y; it also overlaps its own player, since
		// only colliders on one object are skipped.
		Box (Obj ("EnemyZone", Player), 4, 2, 4, true).AddComponent<EnemyZoneDetect> ();
		Character.SpeedP1 = Character.SpeedP2 = Character.SpeedP3 = Character.SpeedP4 = 6;
		Character.Acceleration = Character.Deceleration = 2;
		// Index i stands for CurrentWeapon value i, as the pickup and button casts below assume;
		// the icon names built here show up in the GUI text.
		string[] Names = { "Espada", "Martillo", "Lanza", "Pistola", "Hacha", "Bazoca" };
		for (int i = 0; i < 6; i++) {
			Character.AllWeapons [i] = Obj (Names [i], Prefabs);
			Character.AllImgWeapons [i] = new Texture2D { name = "Icon" + Names [i] };
			Obj ("Surtidor", Character.AllWeapons [i]);
		}
		Character.AmmoW = new GameObject[] { Bala, Bala, Bala };
		Character.ParticlesWeapons [0] = Fx ("Blast");
		Character.DamageSound = Character.JumpSound = Character.HitSound = Sound;

		// Menu principal...
		GameObject Menu = Obj ("Menu", null, 0, 50, 0);
		MenuControl MenuCtrl = Obj ("MenuControl", Menu).AddComponent<MenuControl> ();
		Obj ("Cursor", MenuCtrl.gameObject, 0, 1, 0).transform.localRotation = Quaternion.Euler (90, 180, 0);
		Box (Obj ("NewGame", Menu, 0, 1, 2), 3, 1, 0.2f);
		Box (Obj ("Exit", Menu, 0, -1, 2), 3, 1, 0.2f);
		MenuCtrl.SoundButton = Sound;

		// Arena...
		GameObject Game = Obj ("Game", null);
		GameObject Cameras = Obj ("CamerasManager", Game);
		GameObject CameraPos = Obj ("CameraPos", Cameras);
		Obj ("Main Camera", CameraPos, 0, 15, -15);
		GameControl GameCtrl = CameraPos.AddComponent<GameControl> ();
		GameCtrl.InitPos = Obj ("Center", Game);
		GameCtrl.FinalPos = Obj ("FinalPos", Cameras, 0, -6, 6);
		GameCtrl.CamTower = Obj ("CamTower", Obj ("TowerView", Cameras));
		GameCtrl.CamTower.SetActive (false);
		// One array is shared by all four fields, so writing an element through any of them
		// changes the other three.
		GameCtrl.PosScorePlayers = GameCtrl.PosFirstWeaponPlayers = GameCtrl.PosSecondWeaponPlayers = GameCtrl.PosThirdWeaponPlayers = new float[] { 8, 3.4f, 2.1f, 1.6f };
		GameCtrl.FinJuegoSound = Fx ("FinJuego");
		Box (Obj ("Floor", Game, 0, -0.5f, 0), 40, 1, 40);
		GameObject[] Pickups = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			Pickups [i] = Box (Obj ("Pick" + Names [i + 3], Prefabs), 1, 1, 1, true);
			Pickups [i].AddComponent<PickWeapon> ().Weapon = (CurrentWeapon)(i + 3);
		}
		for (int i = 0; i < 2; i++)
			Obj ("ItemSpawner" + (i + 1), Game, 16 * i - 8, 0.5f, 0).AddComponent<RandomItemControl> ().AllWeapons = Pickups;

		// La torre va en la raiz: sin padre, CharacterControl la busca en el objeto golpeado.
		GameObject Tower = Box (Obj ("Tower", null, 0, 1, 10), 3, 2, 3, true);
		Tower.tag = "Tower";
		TowerControl TowerCtrl = Tower.AddComponent<TowerControl> ();
		TowerCtrl.SpeedRotation = 60;
		TowerCtrl.PartRotation = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			TowerCtrl.PartRotation [i] = Obj ("Part" + i, Tower);
			TowerCtrl.PartRotation [i].transform.localRotation = Quaternion.Euler (0, 0, 90);
		}
		TowerCtrl.Canon = Obj ("Canon", TowerCtrl.PartRotation [2]);
		TowerCtrl.Surtidor = Obj ("Surtidor", TowerCtrl.Canon, 0, -1.2f, 0);
		// Euler (90, 0, 0) turns (0, 0, 1) into (0, -1, 0), so the spout's forward points along
		// the canon's -Y, the same way as its -1.2 offset.
		TowerCtrl.Surtidor.transform.localRotation = Quaternion.Euler (90, 0, 0);
		TowerCtrl.FlagObj = Obj ("Flag", Tower, 0, 2, 0);
		TowerCtrl.FlagObj.AddComponent<SkinnedMeshRenderer> ();
		TowerCtrl.Bala = Bala;
		TowerCtrl.TomanTorreAudio = TowerCtrl.CanonAudio = Sound;

		// Seleccion...
		GameObject Selection = Obj ("Selection", null, 0, 100, 0);
		SelectionManager Manager = Selection.AddComponent<SelectionManager> ();
		GameObject[] SelectWeapons = { Obj ("SelEspada", Prefabs), Obj ("SelMartillo", Prefabs), Obj ("SelLanza", Prefabs) };
		GameObject Preview = Obj ("Dwarf", Prefabs);
		GameObject PreviewBody = Obj ("Body", Preview);
		PreviewBody.AddComponent<Renderer> ();
		// Instantiate remaps references into the copied hierarchy, so each copy's Weapon is its
		// own Weapon child.
		Preview.AddComponent<PlayerSelectControl> ().Weapon = Obj ("Weapon", PreviewBody);
		for (int i = 0; i < 4; i++) {
			float X = -6 + 4 * i;
			string P = "P" + (i + 1);
			Obj ("P1_AddBttn", Box (Obj (P + "_Add", Selection, X, 2, 1), 1.5f, 1, 0.2f)).AddComponent<Renderer> ();
			GameObject Buttons = Obj ("ButtonsWeapons" + (i + 1), Selection);
			for (int w = 0; w < 3; w++)
				Box (Obj (P + "_" + w, Buttons, X, -1.5f * w, 1), 1.5f, 1, 0.2f).AddComponent<WeaponType> ().TypeWeapon = (CurrentWeapon)w;
			Buttons.SetActive (false);
			GameObject Cursor = Obj ("Cursor" + P, Selection, X, 2, 0);
			Cursor.transform.localRotation = Quaternion.Euler (90, 180, 0);
			Cursor.AddComponent<Renderer> ();
			SelectionControl Select = Cursor.AddComponent<SelectionControl> ();
			Select.MyType = (SelectionControl.AllPlayers)i;
			Select.ColorPlayer = new[] { Color.red, Color.blue, Color.green, Color.yellow } [i];
			Select.ButtonsWeapons = Buttons;
			Select.AllWeapons = SelectWeapons;
			Select.PlayerObjInst = Preview;
			Select.InstancePosPlayerSelect = new Vector3 (X, 94, 3);
			Select.NextMenu = Game;
			Select.SoundButton = Sound;
			Manager.CreateNewPlayer [i] = (PlayerType)i;
			// i % 2 picks x and i / 2 picks z, so slots 1 to 4 start at (-5, 1, -5), (5, 1, -5),
			// (-5, 1, 5) and (5, 1, 5).
			Manager.PosInitPlayer [i] = new Vector3 (i % 2 * 10 - 5, 1, i / 2 * 10 - 5);
		}
		Manager.PlayerGameInstantiate = Player;
		Manager.GameManager = CameraPos;
		MenuCtrl.NextMenu = Selection;
		Selection.SetActive (false);
		Game.SetActive (false);
	}
}
