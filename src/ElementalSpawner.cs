/*
 * Lets the player build one sphere at a time from three single-component wells. A tap on a well
 * creates a sphere of that well's element, and holding a well adds its component and moves energy
 * from the well into the sphere each frame. Once the sphere is dragged away it goes to the
 * infinity queue, and the next tap can create a new one.
 */
using UnityEngine;

public class ElementalSpawner : MonoBehaviour {
	
	/// <summary>
	/// Both rates are per second; at 0.3, a sphere starting near zero fills in about 3.3 seconds of
	/// holding.
	/// </summary>
	public float sphereFillRate = 0.3f;
	public float wellEmptyRate = 0.3f;
	public GameObject spherePrefab;
	public EnergyWell soulWell;
	public EnergyWell plasmaWell;
	public EnergyWell mercuryWell;
	public InfintyQueue infinityQueue;
	private ElementalSphere _currentSphere;
	
	public void Start(){
		// Each well gets a single-component element, so holding the Plasma well over a Soul sphere
		// makes Electricity.
		soulWell.Element = Element.Soul;
		plasmaWell.Element = Element.Plasma;
		mercuryWell.Element = Element.Mercury;
	}
	
	public void OnEnable(){
		soulWell.OnTapDown += EnergyWellTapDown;
		plasmaWell.OnTapDown += EnergyWellTapDown;
		mercuryWell.OnTapDown += EnergyWellTapDown;
		
		soulWell.OnTapHold += EnergyWellTapHold;
		plasmaWell.OnTapHold += EnergyWellTapHold;
		mercuryWell.OnTapHold += EnergyWellTapHold;
	}
	
	// This method is called by the MonoBehaviour framework while this object is
	// disabled to allow it to remove event registrations.
	public void OnDisable(){
		soulWell.OnTapDown -= EnergyWellTapDown;
		plasmaWell.OnTapDown -= EnergyWellTapDown;
		mercuryWell.OnTapDown -= EnergyWellTapDown;
		
		soulWell.OnTapHold -= EnergyWellTapHold;
		plasmaWell.OnTapHold -= EnergyWellTapHold;
		mercuryWell.OnTapHold -= EnergyWellTapHold;
	}
	
	public void EnergyWellTapDown(EnergyWell well){
		if (_currentSphere == null){
			CreateSphere(well.Element);
		}
	}
	
	public void EnergyWellTapHold(EnergyWell well){
		if (_currentSphere == null){
			return;
		}
		
		// A full sphere stops both the filling and the draining of the well.
		if (_currentSphere.Energy >= 1.0f) {
			return;
		}
		
		_currentSphere.Element = _currentSphere.Element.AddElement(well.Element);
		_currentSphere.Energy += sphereFillRate * Time.deltaTime;
		well.Energy -= wellEmptyRate * Time.deltaTime;
	}
	
	public void SphereWasPickedUp(ElementalSphere sphere){
		infinityQueue.SphereWasPickedUp(_currentSphere);
		// Unsubscribing means later pickups of the queued sphere no longer reach the spawner.
		_currentSphere.WasPickedUp -= SphereWasPickedUp;
		_currentSphere = null;
	}
	
	private void CreateSphere(Element element){
		GameObject go = GameObject.Instantiate(spherePrefab, this.Cached<Transform>().position, Quaternion.identity) as GameObject;
		var pos = go.transform.localPosition;
		pos.z += -1.0f;
		go.transform.localPosition = pos;
		_currentSphere = go.GetComponent<ElementalSphere>();
		_currentSphere.Element = element;
		_currentSphere.WasPickedUp += SphereWasPickedUp;
	}
	
}
