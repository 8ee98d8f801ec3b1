/*
 * On start, logs the screen's aspect class and, below 1.5, sets this object's camera to
 * orthographic size 4.6.
 */
using UnityEngine;

public class BaseView : MonoBehaviour
{
	private void Start ()
	{
    	// For example, 16:9 (1.78) logs 16:9, 16:10 (1.6) logs 3:2, and only 4:3 (1.33) reaches
    	// the camera change.
    	if(Camera.main.aspect >= 1.7){
     		Debug.Log("16:9");
   		}else if(Camera.main.aspect >= 1.5f){
     		Debug.Log("3:2");
   		}else{
     		Debug.Log("4:3");
            // Camera.main is used for the test, but this changes the Camera on this object.
            GetComponent<Camera>().orthographicSize = 4.6f;
   		}
	}
}
