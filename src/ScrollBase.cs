/*
 * Runs a sideways carousel of this object's children. A touch drag shifts every item by the
 * finger's x movement, and a release starts a glide that slows each frame. With no touch, the row
 * drifts slowly in the last direction while Scene7 is busy. Each frame the outermost item wraps to
 * the far end, and items past the border behind the motion may leave the moving list. Drag and
 * glide state sits in static fields shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollBase : MonoBehaviour 
{
	private Plane		planeHit;
	private Vector3 	v3StartPos;
	private Vector3 	v3LastPos;
	private float 		fStartTime;
	public bool 		isAllowedMove = false;
    public SmoothScroll neighbourLeft;
    public SmoothScroll neighbourRight;

    /// <summary>
    /// These statics are shared by every ScrollBase and can be read from other scripts, so two
    /// carousels in one scene would move together.
    /// </summary>
    public static bool bTranslating = false;
	public static bool	bIsDragNow = false;
	public static bool	bIsSelectDone = false;
	public static SmoothScroll 	currentChoice;
	public static Vector3 v3Delta;
	public static float dragX = 0;

    public List<SmoothScroll> list_items = new List<SmoothScroll>();
    public List<SmoothScroll> list_ALLitems = new List<SmoothScroll>();
    public float distanceBetween = 1;
    public float fResistanceFactor = 0.9f;
    public float fStopThreashold = 0.01f;

	private Transform		BorderPosRight;
	private Transform		BorderPosLeft;
	
	private SmoothScroll lastLeftMove;
	private SmoothScroll lastRightMove;

	private bool isLasrRightScroll = false;

	private float dragTimer;
	private float timerNoAction;

	/// <summary>
	/// Projects the pointer onto planeHit; a ray that misses the plane yields Vector3.zero.
	/// </summary>
	private Vector3 GetHitPoint()
	{
		Ray	ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		
		float	fHit = 0;
		if ( planeHit.Raycast( ray, out fHit ) )
		{
			return ray.GetPoint( fHit );
		}
		else
		{
			return Vector3.zero;
		}
	}

	/// <summary>
	/// Both border objects must exist under these names on wake, or reading .transform throws.
	/// </summary>
	void Awake()
	{
		BorderPosLeft = GameObject.Find ("BorderPosLeft").transform;
		BorderPosRight = GameObject.Find ("BorderPosRight").transform;
	}

	void Start () 
	{
        planeHit = new Plane( new Vector3(0,0,1), transform.position );

        foreach (Transform item in transform)
        {
            list_ALLitems.Add(item.GetComponent<SmoothScroll>());
            list_items.Add(item.GetComponent<SmoothScroll>());
        }

		SetDistancePoses ();

		lastRightMove = list_items [0];
		lastLeftMove = list_items [list_items.Count - 1];
    }

    /// <summary>
    /// Keeps item 0 in place and spaces the rest to its right: with spacing 1 and item 0 at x = -2,
    /// the items land at -2, -1, 0 and 1.
    /// </summary>
    void SetDistancePoses()
    {
        for (int i = 0; i < list_items.Count; i++)
        {
			list_items[i].transform.position = 
				new Vector3(
					list_items[0].transform.position.x + i * distanceBetween,
					list_items[i].transform.position.y,
					list_items[i].transform.position.z
				);
        }
    }

	SmoothScroll FindLastLeftElement()
	{
		SmoothScroll obj = list_items [0];
		foreach (SmoothScroll sc in list_items) {
			if (sc.transform.position.x < obj.transform.position.x) {
				obj = sc;
			}
		}
		return obj;
	}

	SmoothScroll FindLastRightElement()
	{
		SmoothScroll obj = list_items [0];
		foreach (SmoothScroll sc in list_items) {
			if (sc.transform.position.x > obj.transform.position.x) {
				obj = sc;
			}
		}
		return obj;
	}

	SmoothScroll FindLastLeftMove()
	{
		SmoothScroll obj = list_items [0];
		foreach (SmoothScroll sc in list_items) {
			if (sc.transform.position.x > obj.transform.position.x) {
				obj = sc;
			}
		}
		return obj;
	}

	SmoothScroll FindLastRightMove()
	{
		SmoothScroll obj = list_items [0];
		foreach (SmoothScroll sc in list_items) {
			if (sc.transform.position.x < obj.transform.position.x) {
				obj = sc;
			}
		}
		return obj;
	}

	void Update () 
	{
        if (OBTAVEL.PauseManager.IsPaused())
        {
            return;
        }

		// Recomputed each frame, because moving and wrapping change which item is at each end
		// without reordering the list.
		lastLeftMove = FindLastLeftElement ();
		lastRightMove = FindLastRightElement ();

		if (dragX > 0) {
			isLasrRightScroll = true;
		} else if (dragX < 0) {
			isLasrRightScroll = false;
		}

		// Wrap while moving left: once the rightmost item is inside the right border, the leftmost
		// jumps one spacing past it, so with spacing 1 a rightmost at 3.5 sends the leftmost to
		// 4.5. The Vector2 sets z to 0.
		if (!isLasrRightScroll) {
			if (lastRightMove.transform.position.x < BorderPosRight.transform.position.x) {
				lastLeftMove.transform.position = new Vector2 (lastRightMove.transform.position.x + distanceBetween, lastLeftMove.transform.position.y);
			}
		} else {
			if (lastLeftMove.transform.position.x > BorderPosLeft.transform.position.x) {
				lastRightMove.transform.position = new Vector2 (lastLeftMove.transform.position.x - distanceBetween, lastRightMove.transform.position.y);
			}
		}

		// At most one item is removed per frame before the loop breaks, since changing the list
		// mid-foreach makes the enumerator throw. An item past the border behind the motion leaves
		// when it has no Entity child (inactive ones count) or its isNeedScroll is false.
		foreach (SmoothScroll sc in list_items) {
			if (!isLasrRightScroll) {
				if (sc.transform.position.x > BorderPosRight.position.x) {
					if (sc.GetComponentInChildren<Entity> (true) == null) {
						list_items.Remove (sc);
						break;
					} else {
						if (!sc.isNeedScroll) {
							list_items.Remove (sc);
							break;
						}
					}
				} else {
					sc.gameObject.SetActive (true);
				}
			} else {
				if (sc.transform.position.x < BorderPosLeft.position.x) {
					if (sc.GetComponentInChildren<Entity> (true) == null) {
						list_items.Remove (sc);
						break;
					} else {
						if (!sc.isNeedScroll) {
							list_items.Remove (sc);
							break;
						}
					}
				} else {
					sc.gameObject.SetActive (true);
				}
			}
		}

		if( bIsDragNow )
		{
			for (int i = 0; i < list_items.Count; i++) {
					list_items [i].transform.position = 
						new Vector3 (
						list_items [i].transform.position.x + dragX,
						list_items [i].transform.position.y,
						list_items [i].transform.position.z
					);
			}

			// Drag ends once dragX has stayed exactly zero for over a second; any nonzero frame
			// restarts the count. Each move is applied once: a finger held still adds nothing.
			if (dragX == 0f) {
				dragTimer += Time.deltaTime;

				if (dragTimer > 1f) {
					dragTimer = 0f;
					bIsDragNow = false;
					bIsSelectDone = true;
					if (currentChoice) Debug.Log (currentChoice.name);
				}
			} else {
				dragTimer = 0f;
			}
			dragX = 0f;
		}
		else
		{
			// Glide: each frame adds v3Delta.x and scales v3Delta by fResistanceFactor. From 0.5
			// with factor 0.9 and threshold 0.01, it stops after 38 frames, just under 5 units in
			// total. The stop test uses the whole vector, y included.
			if( bTranslating )
			{
				for( int i = 0; i < list_items.Count; i++ )
				{
					list_items [i].transform.position = 
						new Vector3 (
						list_items [i].transform.position.x + v3Delta.x,
						list_items [i].transform.position.y,
						list_items [i].transform.position.z
					);
				}
				
				v3Delta *= fResistanceFactor;
				
				if( v3Delta.magnitude < fStopThreashold )
				{
					bTranslating = false;
				}
			}
		}

		if( Input.touchCount > 0 )
		{
			timerNoAction = 0f;
			if( Input.GetTouch(0).phase == TouchPhase.Began )
            {
				SFX.PlayLoop("вешалки");
				bTranslating = false;
                v3StartPos = GetHitPoint();
				v3LastPos = v3StartPos;
				fStartTime = Time.time;
			}
            else if( Input.GetTouch(0).phase == TouchPhase.Moved )
            {
				bIsDragNow = true;
				Vector3 hit = GetHitPoint ();
				dragX = ( hit-v3LastPos ).x;
				dragX = Mathf.Clamp (dragX, -1f, 1f);
				v3LastPos = hit;
			}
            else if( Input.GetTouch(0).phase == TouchPhase.Ended)
            {
				bIsDragNow = false;
				bTranslating = true;
                v3Delta = GetHitPoint();
                // Average gesture velocity times this frame's delta gives the glide step: 3 units
                // in 0.5 s at 60 fps is 6 × 0.0167, about 0.1 per frame.
                v3Delta = ( v3Delta - v3StartPos ) / ( Time.time - fStartTime ) * Time.deltaTime;
				bIsSelectDone = false;
				timerNoAction = 0f;
				SFX.StopLoop("вешалки");
			}
		}
		else
		{
			timerNoAction += Time.deltaTime;
		}

		// Drift adds 0.04 per frame in the last direction, so its speed follows the frame rate,
		// and it overwrites dragX.
		if ( timerNoAction > 0.1f && Scene7.instance.busy)
		{
			if (isLasrRightScroll) {

				dragX = 0.04f;
			} else {
				dragX = -0.04f;
			}

			for( int i = 0; i < list_items.Count; i++ )
			{
				list_items [i].transform.position = 
					new Vector3 (
						list_items [i].transform.position.x + dragX,
						list_items [i].transform.position.y,
						list_items [i].transform.position.z
					);
			}
		}
	}
}
