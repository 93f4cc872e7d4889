using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一个渔夫拿一根鱼竿的四个姿势：0 待机，1 普通抛竿，2 Perfect 抛竿，3 出水。
/// </summary>
public class ControllerFishRod : MonoBehaviour
{
    public List<GameObject> PlayerList = new List<GameObject>();//四个姿势
}
