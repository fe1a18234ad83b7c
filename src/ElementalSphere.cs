/*
 * A draggable energy sphere whose element and shape pick a command. Before triggering, a tap
 * without a drag cycles the shape, and dragging raises the pickup and drop events. Once triggered,
 * the sphere gets a command from the factory, plays its sound, drains energy every frame and runs
 * the command on Game's player ship every callTime seconds; another tap pauses it. At zero energy
 * it raises WillEnd and destroys itself.
 */
using UnityEngine;

public enum ElementalAspect {
	Movement,
	Attack,
	Defense,
}

public class ElementalSphere : MonoBehaviour {
	
	public event System.Action<ElementalSphere> WasPickedUp;
	public event System.Action<ElementalSphere> WasDropped;
	
	public float callTime = 0.5f;
	public float energyLoss = 0.03f;
	public bool useWhiteBackground;
	public GameObject cube;
	public GameObject pyramid;
	public GameObject torus;
	public Direction direction;
	public Transform shapeTransform;
	/// <summary>
	/// Energy is multiplied by this to give the uniform scale; energy 0.5 at 0.75 gives 0.375 on
	/// each axis.
	/// </summary>
	private float _scaleFactor = 0.8f;
	private float curTime;
	private bool _isTriggerable;
	private bool _hasBeenDragged;
	private bool _isTriggering;
	private Transform shrinkTarget;
	Element _element = Element.Void;
	private IElementalCommand command;
	private ElementalAspect _shape;
	private float _energy;
	
	public float scaleFactor {
		get {
			return _scaleFactor;
		}
		set {
			_scaleFactor = value;
			RefreshScale();
		}
	}
	
	GameObject ActiveShape {
		get {
			if (Shape == ElementalAspect.Attack){
				return pyramid;
			} else if (Shape == ElementalAspect.Defense){
				return cube;
			}
			// Movement, and any other value, uses the torus.
			return torus;
		}
	}
	
	public bool IsTriggerable {
		
		get {
			return _isTriggerable;
		}
		// Setting either value turns off dragging, so the sphere can no longer be moved once this
		// is set.
		set {
			_isTriggerable = value;
			this.Cached<Draggable>().enabled = false;
		}
	}
	
	public ElementalAspect Shape {
		
		get {
			return _shape;
		}
		set {
			_shape = value;
			cube.SetActive(_shape == ElementalAspect.Defense);
			pyramid.SetActive(_shape == ElementalAspect.Attack);
			torus.SetActive(_shape == ElementalAspect.Movement);
		}
	}
	
	private void RefreshScale(){
		Transform me = this.Cached<Transform>();
		var myScale = new Vector3(_energy * _scaleFactor, _energy * _scaleFactor, _energy * _scaleFactor);
		// While triggering with a white-background copy, the copy shrinks instead of the sphere,
		// also scaled by the length of the sphere's own scale.
		if (_isTriggering && shrinkTarget != null){
			shrinkTarget.localScale = myScale * me.localScale.magnitude;
		} else {
			me.localScale = myScale;
		}
	}
	
	public Element Element {
		get {
			return _element;
		}
		set {
			_element = value;
			LayoutForElement();
		}
	}
	
	public float Energy {
		get {
			return _energy;
		}
		set {
			// Clamped to 0..1; reaching 0 raises WillEnd and destroys the object, so any setter
			// call can end the sphere.
			_energy = Mathf.Clamp(value, 0.0f, 1.0f);
			RefreshScale();
			if (_energy <= 0.0f){
				if (WillEnd != null){
					WillEnd(this);
				}
				GameObject.Destroy(gameObject);
			}
		}
	}
	
	public void Start(){
		// A small starting energy keeps the sphere just visible until holding a well grows it.
		Energy = 0.01f;
		Shape = ElementalAspect.Attack;
		
	    this.Cached<Draggable>().DidStartDragging += DidStartDragging;
		this.Cached<Draggable>().DidStopDragging += DidStopDragging;
	}
	
	public void CallCommand(ShipController ship, Direction direction){
		if (command == null){
			return;
		}
		command.Execute(ship, direction);
	}
	
	public void DidStartDragging(){
		// Set once and never cleared, so after any drag a tap no longer changes the shape.
		_hasBeenDragged = true;
		if (WasPickedUp != null){
			WasPickedUp(this);
		}
		scaleFactor = 0.75f;
	}
	
	private void LayoutForElement(){
		RefreshMaterial(cube.renderer);
		RefreshMaterial(pyramid.renderer);
		RefreshMaterial(torus.renderer);
	}
	
	void RefreshMaterial(Renderer renderer){
		bool useMaterial = true;
		if (useMaterial){
			if (this.Element.Material != null) {
				renderer.material = this.Element.Material;
			} else {
				renderer.material.color = this.Element.Color;
			}
		}
	}
	
	public void OnMouseUp(){
		if (_hasBeenDragged == false){
			
			// Defense goes to Attack, Attack to Movement and Movement to Defense.
			Shape = Shape == ElementalAspect.Defense ? ElementalAspect.Attack : Shape == ElementalAspect.Attack ? ElementalAspect.Movement : ElementalAspect.Defense;
		}
	}
	
	public void OnMouseDown(){
		if (IsTriggerable){
			StartTriggering();
		} else {
			// Tapping a running sphere pauses it and makes it triggerable again, so the next tap
			// starts over with a new command.
			if (_isTriggering){
				_isTriggering = false;
				_isTriggerable = true;
			}
		}
	}
	
	protected void StartTriggering(){
		_isTriggering = true;
		_isTriggerable = false;
		// The command is fixed here, so later changes to element or shape take effect only on the
		// next trigger.
		command = ElementalCommandFactory.Instance.CommandForElement(this.Element, Shape);
		if (command != null && command.clip != null){
			audio.PlayOneShot(command.clip);
		}
		
		if (useWhiteBackground){
			RefreshScale();
			// A coloured copy of the shape is placed 1 unit closer to the camera. The original
			// turns white behind it as the copy shrinks. A copy left from before a pause goes.
			if (shrinkTarget != null){
				GameObject.Destroy(shrinkTarget.gameObject);
			}
			shrinkTarget = ((GameObject) GameObject.Instantiate(ActiveShape, 
								transform.position, Quaternion.identity)).transform;
			shrinkTarget.position = new Vector3(	shrinkTarget.position.x,
													shrinkTarget.position.y,
													shrinkTarget.position.z - 1);
			shrinkTarget.parent = shapeTransform;
			RefreshMaterial(shrinkTarget.renderer);
			ActiveShape.renderer.material.color = Color.white;
			RefreshScale();
		
		}
	}
	
	public void DidStopDragging(){
		if (WasDropped != null){
			WasDropped(this);
		}
	}
	
	
	public event System.Action<ElementalSphere> WillEnd;
	
	public void Update () {
		// Wobbles ±20 degrees about x and y, one cycle every 2π/4 ≈ 1.57 seconds.
		float xRot = Mathf.Sin(Time.time * 4f) * 20f;
		float yRot = Mathf.Cos(Time.time * 4f) * 20f;
		shapeTransform.localEulerAngles = new Vector3(xRot,yRot,0);
		if (_isTriggering){
			curTime = curTime + Time.deltaTime;
			// The loss is per frame, not per second; at 0.03 a full sphere empties in 34 frames.
			Energy -= energyLoss;
			if (curTime >= callTime){
				// The timer resets to zero, so any time past callTime is dropped.
				curTime = 0.0f;
				CallCommand(Game.Instance.player1, direction);
			}
		}	
	}
	
}
