/*
 * A tappable energy well that recharges every frame and, while held, raises OnTapHold each frame
 * after recharging. Its energy shows as the sprite sliding down as energy falls. Running dry or
 * releasing ends the hold, which raises OnTapUp once.
 */
using UnityEngine;

public class EnergyWell : MonoBehaviour {
	
    /// <summary>
    /// Per second, so an empty well refills in 50 seconds.
    /// </summary>
    public float rechargeRate = 0.02f;
	private bool _isHoldingTap;
	private Vector3 _startScale;
	private Vector3 _startPos;
	private float _energy;
	Element _element = Element.Void;	
		
	public event System.Action<EnergyWell> OnTapDown;
	public event System.Action<EnergyWell> OnTapHold;
	public event System.Action<EnergyWell> OnTapUp;
	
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
		get { return _energy; }
		set {
			// Checked before clamping, so a drain below zero still ends the hold.
			if (value <= 0f){
				StopTap();
			}
			_energy = Mathf.Clamp(value, 0f, 1f);
			LayoutForEnergy();
		}
	}
	
	public void Awake(){
		_startScale = this.Cached<Transform>().localScale;
		_startPos = this.Cached<Transform>().localPosition;
	}
	
	public void Start(){
		Energy = 1.0f;
	}
	
	private void LayoutForElement(){
		this.Cached<SpriteRenderer>().color = this.Element.Color;
	}
	
	private void LayoutForEnergy(){
		var scale = _startScale;
		scale.y *= _energy;
		var pos = _startPos;
		// Moves the sprite down by the missing energy times 90% of its height; energy 0.5 with a
		// height of 2 lowers it by 0.9.
		pos.y -= (1f - _energy) * (this.Cached<SpriteRenderer>().sprite.bounds.size.y * 0.9f);
		this.Cached<Transform>().localPosition = pos;
	}
	
	public void OnMouseDown(){
		_isHoldingTap = true;
		if (OnTapDown != null) {
			OnTapDown(this);
		}
	}
	public void OnMouseExit(){
	}
	public void OnMouseUp() {
		StopTap();
	}
	
	void StopTap(){
		// This guard makes OnTapUp fire once per hold, even when both emptying and release call
		// here.
		if (_isHoldingTap == false) {
			return;
		}
		_isHoldingTap = false;
		if (OnTapUp != null) {
			OnTapUp(this);
		}
	}
	
	public void Update(){
		Energy += rechargeRate * Time.deltaTime;
		if (_isHoldingTap){
			if (OnTapHold != null) {
				OnTapHold(this);
			}
		}
	}
	
}
