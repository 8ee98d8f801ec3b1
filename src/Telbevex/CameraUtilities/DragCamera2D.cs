/*
 * Pans a camera by mouse drag so that the world point grabbed on press stays under the cursor.
 * Each frame the camera moves by the gap between that point and the cursor's current world point,
 * and reset re-anchors the grab point to the cursor.
 */
using UnityEngine;

namespace Telbevex.CameraUtilities
{
    public class DragCamera2D:MonoBehaviour
    {
        Vector2 lastPos;
        bool drag;
    
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                drag = true;
                lastPos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
            }
 
            if (drag)
            {
                Vector2 currentPos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
                transform.position += (Vector3)(lastPos - currentPos);
            }
 
            if (Input.GetMouseButtonUp(0))
            {
                drag = false;
            }
        }

        public void reset()
        {
            lastPos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
