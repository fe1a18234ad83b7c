using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's levels through the stand-in, as a player does.
/// </summary>
public class GameTests {
	
	static void Load(int level){
		Program.Register();
		Application.LoadLevel(level);
		Frames(2);
	}
	
	static void Frames(int count){
		for (int i = 0; i < count; i++){
			Engine.Frame();
		}
	}
	
	static GameObject Find(string name){
		return Engine.Objects.LastOrDefault(gameObject => gameObject.name == name);
	}
	
	static void Tap(GameObject target){
		Hold(target, 1);
	}
	
	static void Hold(GameObject target, int frames){
		Engine.Press(target.transform.position.x, target.transform.position.y);
		Frames(frames);
		Engine.Release();
		Frames(1);
	}
	
	/// <summary>
	/// Fills a sphere from the wells, taps it to step its shape, and drags it to x beside the queue.
	/// </summary>
	static ElementalSphere Queue(float x, int taps, params string[] wells){
		foreach (string well in wells){
			Hold(Find(well), 210 / wells.Length);
		}
		GameObject sphere = Find("Sphere(Clone)");
		for (int i = 0; i < taps; i++){
			Tap(sphere);
		}
		Vector3 at = sphere.transform.position;
		Engine.Press(at.x, at.y);
		Frames(1);
		Engine.Move(at.x, at.y + 0.3f);
		Frames(1);
		Engine.Move(x, 1f);
		Frames(1);
		Engine.Release();
		Frames(1);
		return sphere.GetComponent<ElementalSphere>();
	}
	
	static ShipController Ship {
		get { return Find("Ship").GetComponent<ShipController>(); }
	}
	
	static float ShipMoveAfterTrigger(float x, int taps, params string[] wells){
		Load(1);
		ElementalSphere sphere = Queue(x, taps, wells);
		float start = Ship.transform.position.x;
		Tap(sphere.gameObject);
		Frames(60);
		return Ship.transform.position.x - start;
	}
	
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void MenuLoadsTheGameOnReturnOrATap(bool byKey){
		Load(0);
		if (byKey){
			Engine.Hold(KeyCode.Return);
			Frames(1);
		} else {
			Tap(Find("StartButton"));
		}
		Assert.NotNull(Find("Ship"));
		Assert.Null(Find("StartButton"));
	}
	
	[Fact]
	public void WaypointTurnsBackPastFour(){
		Load(1);
		GameObject enemy = Find("PlasmaEnemy");
		enemy.transform.position = new Vector3(3.9f, 3f, 0f);
		Frames(30);
		Assert.InRange(enemy.transform.position.x, 3.5f, 4f);
		Assert.True(enemy.GetComponent<Waypoint>().goingLeft);
		// An enemy pushed well past the edge walks back in rather than stopping there.
		enemy.transform.position = new Vector3(5f, 3f, 0f);
		enemy.GetComponent<Waypoint>().goingLeft = false;
		enemy.GetComponent<Waypoint>().goingRight = true;
		Frames(30);
		Assert.InRange(enemy.transform.position.x, 4.4f, 4.6f);
	}
	
	[Fact]
	public void WrapAroundMovesTheShipToTheOppositeEdges(){
		Load(1);
		Find("Ship").transform.position = new Vector3(8.5f, 5.5f, 0f);
		Frames(1);
		Assert.Equal(-8f, Find("Ship").transform.position.x, 3);
		Assert.Equal(-5f, Find("Ship").transform.position.y, 3);
	}
	
	[Fact]
	public void RotaterTurnsByDirection(){
		Load(1);
		Frames(1);
		Assert.True(Find("RingLeft").transform.right.y > 0.1f);
		Assert.True(Find("RingRight").transform.right.y < -0.1f);
		Find("RingLeft").GetComponent<Rotater>().direction = Direction.None;
		float still = Find("RingLeft").transform.right.y;
		Frames(5);
		Assert.Equal(still, Find("RingLeft").transform.right.y);
	}
	
	[Fact]
	public void ElementsMixOneComponentAtATime(){
		// The elements are mutable statics, so each is copied before it is changed.
		Element soul = Element.Soul, mercury = Element.Mercury, electricity = Element.Electricity;
		Assert.Equal(Element.Electricity, soul.AddElement(Element.Plasma));
		Assert.Equal(Element.Life, mercury.AddElement(Element.Electricity));
		Assert.Equal(Element.Void, electricity.AddElement(Element.Mercury));
	}
	
	[Fact]
	public void ElementalDamageFollowsTheTable(){
		Assert.Equal(0.0f, Element.ElementalDamageFactor(Element.Fire, Element.Fire));
		Assert.Equal(0.5f, Element.ElementalDamageFactor(Element.Soul, Element.Electricity));
		Assert.Equal(2.0f, Element.ElementalDamageFactor(Element.Electricity, Element.Mercury));
		Assert.Equal(1.0f, Element.ElementalDamageFactor(Element.Life, Element.Fire));
		Assert.Equal(0.0f, Element.ElementalDamageFactor(Element.Void, Element.Null));
		Assert.Equal(1.0f, Element.ElementalDamageFactor(Element.Null, Element.Null));
		Assert.Equal(1.0f, Element.ElementalDamageFactor(Element.Component.Plasma, Element.Component.Soul));
	}
	
	[Fact]
	public void ElementsEqualAndHashByTheirComponents(){
		Element[] all = { Element.Soul, Element.Electricity, Element.Plasma, Element.Fire, Element.Mercury, Element.Life, Element.Null, Element.Void };
		Assert.Equal(8, all.Select(element => element.GetHashCode()).Distinct().Count());
		Assert.Equal(110, Element.Electricity.GetHashCode());
		Element plasma = Element.Plasma;
		Assert.True(Element.Fire.Equals((object) plasma.AddElement(Element.Mercury)));
		Assert.False(Element.Fire.Equals("Fire"));
		Assert.False(Element.Fire.Equals(null));
		Assert.True(Element.Fire != Element.Life);
	}
	
	[Fact]
	public void ElementsShowTheirColourAndMaterial(){
		Load(1);
		Color fire = Element.Fire.Color;
		Assert.Equal(new[] { 1f, 1f, 0f }, new[] { fire.r, fire.g, fire.b });
		Assert.Equal("life", Element.Life.Material.name);
		Assert.Null(Element.Null.Material);
	}
	
	[Fact]
	public void EnemiesThatMeetTheShipHurtItUntilTheGameIsOver(){
		Load(1);
		float[] levels = PlayerHealth.Instance.levels;
		Frames(160);
		Assert.Null(Find("Enemy"));
		Assert.Equal(new[] { 0.5f, 0.5f, 0.5f }, levels);
		Assert.Null(Find("GameOver"));
		Frames(200);
		Assert.Null(Find("PlasmaEnemy"));
		Assert.Equal(new[] { 0f, 0.5f, 0f }, levels);
		Assert.NotNull(Find("GameOver"));
	}
	
	[Fact]
	public void DefenseSpheresOfSoulHealAndOfMercuryHurt(){
		Load(1);
		UnityEngine.Object.Destroy(Find("Enemy"));
		UnityEngine.Object.Destroy(Find("PlasmaEnemy"));
		float[] levels = PlayerHealth.Instance.levels;
		levels[0] = levels[1] = levels[2] = 0.5f;
		Tap(Queue(-2f, 2, "SoulWell").gameObject);
		Frames(40);
		Assert.Equal(0.54f, levels[1], 4);
		Tap(Queue(-2f, 2, "MercuryWell").gameObject);
		Frames(40);
		Assert.Equal(0.52f, levels[1], 4);
	}
	
	[Fact]
	public void HoldingWellsFillsAndMixesASphere(){
		Load(1);
		Assert.Equal(Element.Soul.Color, Find("SoulWell").GetComponent<SpriteRenderer>().color);
		EnergyWell soulWell = Find("SoulWell").GetComponent<EnergyWell>();
		Hold(Find("SoulWell"), 60);
		ElementalSphere sphere = Find("Sphere(Clone)").GetComponent<ElementalSphere>();
		Assert.Equal(Element.Soul, sphere.Element);
		Assert.InRange(sphere.Energy, 0.25f, 0.35f);
		Assert.Equal(sphere.Energy * 0.8f, sphere.transform.localScale.x, 4);
		Assert.InRange(soulWell.Energy, 0.65f, 0.75f);
		Assert.True(soulWell.transform.position.y < -4.2f);
		Hold(Find("PlasmaWell"), 60);
		Assert.Equal(Element.Electricity, sphere.Element);
		Assert.InRange(sphere.Energy, 0.55f, 0.65f);
	}
	
	[Fact]
	public void TappingASphereStepsItsShape(){
		Load(1);
		Hold(Find("MercuryWell"), 30);
		ElementalSphere sphere = Find("Sphere(Clone)").GetComponent<ElementalSphere>();
		Assert.Equal(ElementalAspect.Attack, sphere.Shape);
		Tap(sphere.gameObject);
		Assert.Equal(ElementalAspect.Movement, sphere.Shape);
		Assert.NotNull(Find("Torus"));
		Assert.Null(Find("Pyramid"));
		Tap(sphere.gameObject);
		Assert.Equal(ElementalAspect.Defense, sphere.Shape);
		Tap(sphere.gameObject);
		Assert.Equal(ElementalAspect.Attack, sphere.Shape);
	}
	
	[Fact]
	public void SpheresDroppedOnTheQueueAreTriggerableBySide(){
		Load(1);
		ElementalSphere left = Queue(-2f, 0, "SoulWell");
		ElementalSphere right = Queue(2f, 0, "PlasmaWell");
		Assert.NotEqual(left, right);
		Assert.True(left.IsTriggerable && right.IsTriggerable);
		Assert.Equal(Direction.Clockwise, left.direction);
		Assert.Equal(Direction.CounterClockwise, right.direction);
	}
	
	[Fact]
	public void TappingAQueuedSpherePlaysItsClipAndRunsItsCommandUntilItIsSpent(){
		Load(1);
		ElementalSphere sphere = Queue(-2f, 1, "MercuryWell");
		TextWriter console = Console.Out;
		StringWriter heard = new StringWriter();
		Console.SetOut(heard);
		try {
			Tap(sphere.gameObject);
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("sound mercury plays", heard.ToString());
		Assert.True(sphere.transform.localScale.x < 0.75f);
		Tap(sphere.gameObject);
		float paused = sphere.Energy;
		Frames(10);
		Assert.Equal(paused, sphere.Energy);
		Tap(sphere.gameObject);
		Frames(40);
		Assert.True(Ship.transform.position.x < 0f);
		Assert.DoesNotContain(sphere.gameObject, Engine.Objects);
	}
	
	[Fact]
	public void MovementSpheresPushTheShipByElementAndSide(){
		float mercury = ShipMoveAfterTrigger(-2f, 1, "MercuryWell");
		Assert.True(mercury < 0f);
		Assert.Equal(-2f * mercury, ShipMoveAfterTrigger(2f, 1, "PlasmaWell"), 4);
		Assert.Equal(6f * mercury, ShipMoveAfterTrigger(-2f, 1, "PlasmaWell", "MercuryWell"), 4);
	}
	
	[Fact]
	public void LifeMovementSpinsTheShip(){
		Load(1);
		Tap(Queue(2f, 1, "SoulWell", "MercuryWell").gameObject);
		Frames(40);
		Assert.Equal(-Math.Sin(Math.PI * Ship.rotationSpeed / 180.0), Ship.transform.right.y, 4);
	}
	
	[Fact]
	public void PlasmaDefensePullsAndPushesEnemies(){
		// Clockwise pulls the enemy 1 unit toward the ship below it; counter-clockwise pushes it.
		foreach (float side in new[] { -2f, 2f }){
			Load(1);
			GameObject enemy = Find("PlasmaEnemy");
			enemy.GetComponent<Waypoint>().enabled = false;
			enemy.transform.position = new Vector3(0f, 3f, 0f);
			Tap(Queue(side, 2, "PlasmaWell").gameObject);
			Frames(40);
			Assert.Equal(3f + side / 2f, enemy.transform.position.y, 4);
		}
	}
	
	[Fact]
	public void AttackSpheresFireTheirElementsEffect(){
		Load(1);
		Tap(Queue(-2f, 0, "PlasmaWell").gameObject);
		Frames(31);
		Assert.NotNull(Find("AOEShot(Clone)"));
		Frames(65);
		Assert.Null(Find("AOEShot(Clone)"));
		GameObject explosion = Find("Explosion(Clone)");
		Assert.Equal(2f, explosion.GetComponent<Projectile>().damage);
		float scale = explosion.transform.localScale.x;
		Frames(1);
		Assert.True(explosion.transform.localScale.x > scale);
	}
	
	[Fact]
	public void BonusEffectsFireOncePerCooldown(){
		Load(1);
		// Life fires its bonus; Electricity, about four seconds later, finds the bonus used; Fire,
		// past the five-second cooldown, fires again.
		Tap(Queue(-2f, 0, "SoulWell", "MercuryWell").gameObject);
		Frames(40);
		Assert.NotNull(Find("LifeShot(Clone)"));
		Tap(Queue(-2f, 0, "SoulWell", "PlasmaWell").gameObject);
		Frames(40);
		Assert.Null(Find("ElectricShot(Clone)"));
		Tap(Queue(-2f, 0, "PlasmaWell", "MercuryWell").gameObject);
		Frames(40);
		Assert.NotNull(Find("FireShot(Clone)"));
	}
}
