/*
 * Keeps a UI arrow over the current target on screen. Each frame, Update calls ArrowFollowTarget,
 * which turns the target's world position into viewport coordinates and scales them by the canvas
 * size read in SetStart. The arrow stays put while targetEnemy is unset or destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowMove : MonoBehaviour {

	[HideInInspector]public Vector2 sizeI;
	[HideInInspector]public Vector2 ViewportPosition;
	
	public static ArrowMove instance;
	public GameObject targetEnemy;

    public RectTransform rect;
    public RectTransform parentCanvasRect;

    [HideInInspector] public float currentFOV;

    [HideInInspector] public float canvasSizeX;
    [HideInInspector] public float canvasSizeY;
	

	void Awake() {
		instance= this;
	}
	void Start() {
		SetStart();
	}

	public void SetStart() {
		Debug.Log("arrow SetStart");
        // The canvas size is read only here, so a later canvas resize takes effect only after
        // SetStart runs again.
        canvasSizeX = parentCanvasRect.sizeDelta.x;
        canvasSizeY = parentCanvasRect.sizeDelta.y;
	}
	public void SetEnemyTut(GameObject enemy) {
		targetEnemy = enemy;
	}
	
    
	public void ArrowFollowTarget() {
		if(!targetEnemy) {
			return;
		}
		Vector3 target = targetEnemy.transform.position;
		target.y = targetEnemy.transform.position.y + 0.25f;
	
        ViewportPosition = Camera.main.WorldToViewportPoint(target);

        // Viewport values run from 0 to 1 across the camera, so (0.5, 0.25) on a 1920×1080 canvas
        // gives (960, 270).
        rect.anchoredPosition = new Vector2(ViewportPosition.x * canvasSizeX, ViewportPosition.y * canvasSizeY);
      
	}

	void Update() {
		ArrowFollowTarget();	
	}
}
