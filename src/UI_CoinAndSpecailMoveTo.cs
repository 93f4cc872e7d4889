/*
 * Carries a target transform, a coin flag and an integer speed set in the inspector.
 */
using UnityEngine;

public class UI_CoinAndSpecailMoveTo : MonoBehaviour
{
    public Transform Target;
    public bool IsCoin = true;
    public int speed = 5;
    void Start()
    {
    }


    void Update()
    {

    }
}
