/*
 * Shows a floating points label that flies toward a target and then vanishes. SetPoints sets the
 * shown number, the parent and the target. Update then eases the label toward the target each
 * frame, shrinks it once it is within 0.5 units, and destroys it when its x scale falls below
 * 0.05. A coroutine can also fade the alpha of every child renderer.
 */
using UnityEngine;
using System.Collections;

public class Scene10_Text : MonoBehaviour {
    
    float currentPoints;
    TextMesh curTextMesh;
    Transform target;
    
    void Awake() {
        curTextMesh = GetComponentInChildren<TextMesh>();
        // Sorting order 200 draws the text above renderers with lower orders in the same sorting
        // layer.
        curTextMesh.GetComponent<Renderer>().sortingOrder = 200;
    }
    
    void Start() {
         
    }

    void Update() {
        if(target) {
            // Moves a deltaTime*5 fraction of the remaining gap each frame (about 8% at 60 fps),
            // so it never lands exactly; that is why the distance threshold is used.
            transform.position = Vector2.Lerp(transform.position, target.position, Time.deltaTime * 5);
            if(Vector2.Distance(transform.position, target.position) < 0.5f) {
                transform.localScale = Vector2.Lerp(transform.localScale, Vector2.zero, Time.deltaTime * 4);
                if(transform.localScale.x < 0.05f) {
                    Destroy(gameObject);
                }
            }
        }
    }
    
    public void SetPoints(float _points, Transform _parent, Transform _target) {
        currentPoints = _points;
        // The int cast truncates toward zero, so 12.9 shows as "12" and -3.7 as "-3".
        curTextMesh.text = ((int)_points).ToString();
        transform.parent = _parent;
        target = _target;
    }
	
	IEnumerator Mover(Transform _target){
		yield return new WaitForSeconds(1f);
		StartCoroutine(LerpColor(this.gameObject, 0));
	}
	
	IEnumerator LerpColor(GameObject _go, int _colorTarget_a){
		Renderer[] sprites = _go.GetComponentsInChildren<Renderer>();
		// The starting alpha comes from the first renderer only; this throws if the object has
		// none.
		float _a = sprites[0].material.color.a;
		
		do{ 
			// The step is deltaTime per frame, so a fade from 1 to 0 takes about one second.
			_a = Mathf.MoveTowards(_a, _colorTarget_a, Time.deltaTime);
			
			foreach(Renderer spr in sprites) { 
				spr.material.color = new Color(spr.material.color.r, spr.material.color.g, spr.material.color.b, _a);
			}
					
			yield return new WaitForEndOfFrame();
			// Exact equality holds because MoveTowards returns the target itself once within one
			// step.
			if(_a == _colorTarget_a ) { 
				yield break;
			} 
		} while (1-1==0);
	} 
    
}
