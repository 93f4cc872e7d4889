/*
 * Moves a fish back and forth along local x, turning it around at LeftMax and RightMax. Each frame
 * it steps opposite its facing, and the Y rotation picks the direction.
 */
using UnityEngine;

public class ControllerFreeFish : MonoBehaviour
{
    public float LeftMax;
    public float RightMax;
    public float speed = 1;

    public bool IsRight;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // At Y rotation 0, right is +x, so the fish moves toward -x. At 180 it moves toward +x.
        // Speed 1 covers one unit per second.
        transform.localPosition -= transform.right * speed * Time.deltaTime;
        if (IsRight)
        {
            if (transform.localPosition.x > RightMax)
            {
                transform.localEulerAngles = new Vector3(0, 0, 0);
                IsRight = false;
            }
        }
        else
        {
            if (transform.localPosition.x < LeftMax)
            {
                // Turning 180 degrees flips transform.right, so the same subtraction now moves the
                // fish toward RightMax.
                transform.localEulerAngles = new Vector3(0, 180, 0);
                IsRight = true;
            }
        }

    }
}
