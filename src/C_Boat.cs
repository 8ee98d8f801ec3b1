/*
 * Moves a boat back and forth along local X forever. Each DOTween leg ends by turning the boat 180
 * degrees, flipping side and starting the next leg.
 */
using UnityEngine;
using DG.Tweening;

public class C_Boat : MonoBehaviour 
{
    public Side side;
    public Bounders bounds;

	void Start () 
    {
        f_Move();
	}
	
    private void f_Move()
    {
        switch (side)
        {
            case Side.Left:
                // Side.Left heads to minX. Integer Random.Range excludes 24, so each leg takes 16
                // to 23 seconds at linear speed.
                this.transform.DOLocalMoveX(bounds.minX, Random.Range(16, 24)).SetEase(Ease.Linear).OnComplete(() =>
                {
                    f_Rotate();
                    side = Side.Right;
                    f_Move();
                });
                break;
            case Side.Right:
                this.transform.DOLocalMoveX(bounds.maxX, Random.Range(16, 24)).SetEase(Ease.Linear).OnComplete(() =>
                {
                    f_Rotate();
                    side = Side.Left;
                    f_Move();
                });
                break;
        }
    }
    private void f_Rotate()
    {
        // Adds 180 to the Y angle so the boat faces its new direction.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 180, transform.eulerAngles.z);
    }
}
