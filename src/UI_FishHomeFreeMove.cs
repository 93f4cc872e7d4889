/*
 * Swims a fish back and forth between local x -345 and 345, flipping the child sprite by a 180
 * degree turn about y whenever it reaches an edge and reverses.
 */
using UnityEngine;

public class UI_FishHomeFreeMove : MonoBehaviour
{
    public bool IsRight = false;
    public Transform Fish;
    float LeftMax = -345f;//左右偏移量
    float RightMax = 345f;//左右偏移量


    public int speed = 1;

    // Use this for initialization
    private void Start()
    {
        Fish = transform.GetChild(0);
        // Overrides any inspector value, so each fish starts at 50 units per second.
        speed = 50;
        if (IsRight)
        {
            Fish.localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            Fish.localEulerAngles = new Vector3(0, 180, 0);
        }
    }

    void OnEnable()
    {

    }

    void MoveToBg()
    {
        if (IsRight)
        {
            transform.localPosition += transform.right * speed * Time.deltaTime;
            // Checked after the move, so a fish may pass the edge by up to one frame's travel
            // before turning.
            if (transform.localPosition.x >= RightMax)//大于背景之后需要转弯
            {
                Fish.localEulerAngles = new Vector3(0, 180, 0);
                IsRight = false;
            }
        }
        else
        {
            transform.localPosition -= transform.right * speed * Time.deltaTime;
            if (transform.localPosition.x <= LeftMax)//大于背景之后需要转弯
            {
                Fish.localEulerAngles = new Vector3(0, 0, 0);
                IsRight = true;
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
        MoveToBg();
    }


}
