using UnityEngine;

public class MoveRandom : MonoBehaviour
{
    [Header("Speed Parameters")]
    [SerializeField] private Vector2 moveSpeedRange;
    private float moveSpeed;
    private Vector2 moveDirection;
    private Vector2 distanceToCenter;


    private void Start()
    {
        moveDirection = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        moveSpeed = Random.Range(moveSpeedRange.x, moveSpeedRange.y);
        // Half the screen in pixels is used as the bounce bound against localPosition, so it
        // assumes local units map to screen pixels around the parent's centre.
        distanceToCenter = new Vector2(Screen.width / 2, Screen.height / 2);
    }

    private void Update()
    {
        transform.position += (Vector3)(moveDirection * moveSpeed * Time.deltaTime);
       
        // Past the bound the direction turns back toward the centre, so an object that has not
        // come back inside yet keeps heading in instead of flipping outward again.
        if(Mathf.Abs(transform.localPosition.x) >= distanceToCenter.x)
        {
            moveDirection.x = -Mathf.Sign(transform.localPosition.x) * Mathf.Abs(moveDirection.x);
        }

        if (Mathf.Abs(transform.localPosition.y) >= distanceToCenter.y)
        {
            moveDirection.y = -Mathf.Sign(transform.localPosition.y) * Mathf.Abs(moveDirection.y);
        }
    }
}
