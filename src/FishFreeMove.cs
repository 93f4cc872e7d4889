/*
 * Moves an object back and forth along its facing direction until its local x passes -300 or 300.
 * Start picks a facing with even odds. SetSpeed, half a second later, sets the speed and only then
 * lets Update move it. Turning at each bound flips transform.right, which reverses the motion.
 */
using UnityEngine;

public class FishFreeMove : MonoBehaviour
{
    public bool IsRight;
    bool IsCanMove;
    public Transform Fish;
    float LeftMax = -300;
    float RightMax = 300;
    public float speed = 1;
    FishData m_fd;
    // Use this for initialization
    void Start()
    {
        Fish = this.transform;
        int currSuiji = Random.Range(0, 100);
        if (currSuiji < 50)
        {
            IsRight = true;
        }
        else
        {
            IsRight = false;
        }
        if (IsRight)
        {
            Fish.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
            Fish.localEulerAngles = new Vector3(0, 0, 0);
        }

        Invoke("SetSpeed", 0.5f);
    }

    void SetSpeed()
    {
        if (m_fd == null)
        {
            m_fd = GetComponent<FishData>();
        }
        if (m_fd == null)
        {
            // Without FishData on the object, a fixed speed of 70 is used.
            speed = 70;
        }
        else
        {
            speed = m_fd.MoveSpeed;
            // Random.Range on ints excludes 100, so 0–44 (45%) adds 60, 45–74 (30%) subtracts 40,
            // and the other 25% keep the table speed; for example, MoveSpeed 60 becomes 120, 20 or
            // 60.
            int currSuiji = Random.Range(0, 100);
            if (currSuiji < 45)
            {
                speed += 60;
            }
            else if (currSuiji < 75)
            {
                speed -= 40;
            }
        }
        IsCanMove = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (IsCanMove)
        {
            MoveFree();
        }
    }

    void MoveFree()
    {
        // Moves half of speed per second, for example 60 units a second at speed 120.
        transform.localPosition += transform.right * speed * Time.deltaTime * 0.5f;
        if (transform.localPosition.x >= RightMax)
        {
            Fish.localEulerAngles = new Vector3(0, 180, 0);

        }
        if (transform.localPosition.x <= LeftMax)
        {
            Fish.localEulerAngles = new Vector3(0, 0, 0);
        }
    }
}
