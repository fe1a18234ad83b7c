using System;
using UnityEngine;

/// <summary>
/// The start: it does Unity's part. It builds the menu (level 0) and the game (level 1) in code, as
/// their scenes would hold them, with blank placeholder art, then runs a frame after each command
/// that it reads from standard input. The camera is at the origin, so a screen point is a world
/// point.
/// </summary>
public static class Program {
	
	public static void Main(){
		Register();
		Application.LoadLevel(0);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null){
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			float x, y;
			KeyCode key;
			int frames;
			if (words.Length == 3 && (words[0] == "press" || words[0] == "move") && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)){
				if (words[0] == "press"){
					Engine.Press(x, y);
				} else {
					Engine.Move(x, y);
				}
			} else if (words.Length == 1 && words[0] == "release"){
				Engine.Release();
			} else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key)){
				Engine.Hold(key);
			} else if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out frames)){
				for (int i = 1; i < frames; i++){
					Engine.Frame();
				}
			} else if (words.Length == 1 && words[0] == "look"){
				Look();
				continue;
			} else {
				Console.WriteLine("commands: press X Y, move X Y, release, key NAME, frames N, look");
				continue;
			}
			Engine.Frame();
		}
	}
	
	public static void Register(){
		Engine.levels = new Action[] { MenuLevel, GameLevel };
	}
	
	static void Look(){
		foreach (GameObject gameObject in Engine.Objects){
			string look = gameObject.name + " at " + Text(gameObject.transform.position) + " scale " + Text(gameObject.transform.localScale);
			Renderer renderer = gameObject.renderer;
			if (renderer is SpriteRenderer){
				Color color = ((SpriteRenderer) renderer).color;
				look += " colour " + Text(new Vector3(color.r, color.g, color.b));
			} else if (renderer != null && renderer.material != null){
				look += " material " + renderer.material.name;
			}
			Console.WriteLine(look);
		}
	}
	
	static string Text(Vector3 v){
		return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
	}
	
	static GameObject Make(string name, float x, float y, float z = 0f, Transform parent = null){
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}
	
	/// <summary>
	/// Level 0: the start button, tapped or with Return, loads the game.
	/// </summary>
	static void MenuLevel(){
		Make("Camera", 0f, 0f, -10f).AddComponent<Camera>();
		GameObject button = Make("StartButton", 0f, 0f);
		button.transform.localScale = new Vector3(4f, 1f, 1f);
		button.AddComponent<Collider>();
		Make("StartMenu", 0f, 0f).AddComponent<StartMenu>().startButton = button.AddComponent<Button>();
	}
	
	/// <summary>
	/// Level 1: the ship on its row, the wells and spawner below it, the queue above, and two enemies
	/// on the ship's row.
	/// </summary>
	static void GameLevel(){
		Make("Camera", 0f, 0f, -10f).AddComponent<Camera>();
		GameObject shipObject = Make("Ship", 0f, -1f);
		ShipController ship = shipObject.AddComponent<ShipController>();
		shipObject.AddComponent<Rigidbody>();
		shipObject.AddComponent<Collider>();
		shipObject.AddComponent<WrapAround>();
		GameObject explosion = Shot("Explosion", 0f);
		explosion.AddComponent<ExplosionScaling>();
		GameObject aoeShot = Shot("AOEShot", 2f);
		aoeShot.AddComponent<AOEShot>().explosion = explosion;
		ship.soulEffects = new[] { Shot("SoulShot", 1f) };
		ship.mercuryEffects = new[] { Shot("MercuryShot", 1f) };
		ship.plasmaEffects = new[] { aoeShot };
		ship.fireEffects = new[] { Shot("FireShot", 1f) };
		ship.lifeEffects = new[] { Shot("LifeShot", 1f) };
		ship.elecEffects = new[] { Shot("ElectricShot", 1f) };
		
		Game game = Make("Game", 0f, 0f).AddComponent<Game>();
		game.player1 = ship;
		game.gameOverModal = Make("GameOver", 0f, 0f, -5f);
		game.gameOverModal.transform.localScale = new Vector3(8f, 4f, 1f);
		game.gameOverModal.SetActive(false);
		Make("PlayerHealth", 0f, 0f).AddComponent<PlayerHealth>();
		GameObject bounds = Make("GameBounds", 0f, 0f, 10f);
		bounds.transform.localScale = new Vector3(16f, 10f, 1f);
		bounds.AddComponent<Collider>();
		bounds.AddComponent<GameBounds>();
		
		ElementalCommandFactory factory = Make("CommandFactory", 0f, 0f).AddComponent<ElementalCommandFactory>();
		factory.soulSound = new AudioClip { name = "soul" };
		factory.electricSound = new AudioClip { name = "electric" };
		factory.plasmaSound = new AudioClip { name = "plasma" };
		factory.fireSound = new AudioClip { name = "fire" };
		factory.mercurySound = new AudioClip { name = "mercury" };
		factory.lifeSound = new AudioClip { name = "life" };
		ElementalMaterials materials = Make("Materials", 0f, 0f).AddComponent<ElementalMaterials>();
		materials.soulMaterial = new Material { name = "soul" };
		materials.electricMaterial = new Material { name = "electric" };
		materials.plasmaMaterial = new Material { name = "plasma" };
		materials.fireMaterial = new Material { name = "fire" };
		materials.mercuryMaterial = new Material { name = "mercury" };
		materials.lifeMaterial = new Material { name = "life" };
		materials.voidMaterial = new Material { name = "void" };
		
		GameObject sphere = Engine.Prefab("Sphere");
		ElementalSphere elementalSphere = sphere.AddComponent<ElementalSphere>();
		elementalSphere.shapeTransform = Make("Shape", 0f, 0f, 0f, sphere.transform).transform;
		elementalSphere.cube = Make("Cube", 0f, 0f, 0f, elementalSphere.shapeTransform);
		elementalSphere.pyramid = Make("Pyramid", 0f, 0f, 0f, elementalSphere.shapeTransform);
		elementalSphere.torus = Make("Torus", 0f, 0f, 0f, elementalSphere.shapeTransform);
		elementalSphere.cube.AddComponent<Renderer>();
		elementalSphere.pyramid.AddComponent<Renderer>();
		elementalSphere.torus.AddComponent<Renderer>();
		sphere.AddComponent<Draggable>();
		sphere.AddComponent<Collider>();
		sphere.AddComponent<AudioSource>();
		
		ElementalSpawner spawner = Make("Spawner", 0f, -2.5f).AddComponent<ElementalSpawner>();
		spawner.spherePrefab = sphere;
		spawner.soulWell = Well("SoulWell", -2f);
		spawner.plasmaWell = Well("PlasmaWell", 0f);
		spawner.mercuryWell = Well("MercuryWell", 2f);
		spawner.infinityQueue = Make("InfinityQueue", 0f, 2f).AddComponent<InfintyQueue>();
		Make("RingLeft", -2f, 0f, 0f, spawner.infinityQueue.transform).AddComponent<Rotater>().direction = Direction.Clockwise;
		Make("RingRight", 2f, 0f, 0f, spawner.infinityQueue.transform).AddComponent<Rotater>().direction = Direction.CounterClockwise;
		
		Enemy("Enemy", -3.5f, 0.5f);
		BaseEnemy plasmaEnemy = Enemy("PlasmaEnemy", 1.5f, 0.5f);
		plasmaEnemy.doesElementalDamage = true;
		plasmaEnemy.elementComponent = Element.Component.Plasma;
	}
	
	static GameObject Shot(string name, float damage){
		GameObject shot = Engine.Prefab(name);
		shot.AddComponent<Projectile>().damage = damage;
		return shot;
	}
	
	static EnergyWell Well(string name, float x){
		GameObject well = Make(name, x, -4f);
		well.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds(new Vector3(), Vector3.one) };
		well.AddComponent<Collider>();
		return well.AddComponent<EnergyWell>();
	}
	
	static BaseEnemy Enemy(string name, float x, float damage){
		GameObject enemy = Make(name, x, -1f);
		enemy.AddComponent<Collider>();
		enemy.AddComponent<Waypoint>();
		BaseEnemy baseEnemy = enemy.AddComponent<BaseEnemy>();
		baseEnemy.damage = damage;
		return baseEnemy;
	}
}
