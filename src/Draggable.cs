/*
 * Moves a transform with the mouse once a press has travelled more than 0.2 world units, and
 * raises one event when the drag starts and one when the release ends it.
 */
using UnityEngine;

public class Draggable : MonoBehaviour {
	
	public event System.Action DidStartDragging;
	public event System.Action DidStopDragging;
	
	public UnityEngine.Transform transformToDrag;
	bool _isDragging = false;
	/// <summary>
	/// Offset from the mouse to the dragged transform, so the grabbed point stays under the cursor
	/// instead of snapping to the transform's centre.
	/// </summary>
	Vector2 _mouseOffset;
	private Vector2 _startPos;
	private bool _isDown;
	
	public void Awake(){
		if (transformToDrag == null){
			transformToDrag = transform;
		}
	}
	
	public void OnMouseDown(){
		_isDown = true;
		
		_startPos = MouseWorldPosition;
	}
	
	public void OnMouseUp(){
		_isDown = false;
		if (_isDragging == false){
			return;
		}
		_isDragging = false;
		if (DidStopDragging != null) { 
			DidStopDragging(); 
		}
	}
	
	public void Update () {
		if (_isDragging == false){
			if (_isDown){
				
				float distance = (MouseWorldPosition - _startPos).magnitude;
				// A press that moves less than this stays a plain tap and raises no drag events.
				if (distance > 0.2f){
					if (DidStartDragging != null) { 
						DidStartDragging(); 
					}
					_isDragging = true;
					_mouseOffset = (Vector2) transformToDrag.position - MouseWorldPosition;
				}
			}
			
		} else {
			transformToDrag.position = MouseWorldPosition + _mouseOffset;
		}
	}
	
	Vector2 MouseWorldPosition {
		get {
			// The Vector3 from ScreenToWorldPoint becomes a Vector2, which drops z.
			return Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}
	
}
