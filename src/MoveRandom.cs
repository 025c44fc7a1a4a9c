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
       
        // Reflecting when past the bound can flip again next frame if the object has not come back
        // inside yet, which leaves it jittering at the edge.
        if(Mathf.Abs(transform.localPosition.x) >= distanceToCenter.x)
        {
            moveDirection.x *= -1;
        }

        if (Mathf.Abs(transform.localPosition.y) >= distanceToCenter.y)
        {
            moveDirection.y *= -1;
        }
    }
}
