using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 显示当前渔夫（50 / 51 / 52）和当前鱼竿。
/// </summary>
public class ControllerPlayerCreat : MonoBehaviour
{
    public static ControllerPlayerCreat Instence = null;

    void Awake()
    {
        Instence = this;
    }

    void Start()
    {
        CreatPlayer();
    }

    public void CreatPlayer()
    {
        List<GameObject> PlayerParentList = UI_GameController.Instence.PlayerParentList;//渔夫 50、51、52 的父物体
        int id = PlayerAccountDB.GetCurrentPlayerId;
        // Ids 50, 51 and 52 map to indices 0, 1 and 2. Any other id hides every parent, and
        // PlayerParentList[index] then throws.
        int index = id - 50;
        for (int i = 0; i < PlayerParentList.Count; i++)
        {
            PlayerParentList[i].SetActive(i == index);
        }
        UI_GameController.Instence.ShowFishRodPlayer(PlayerParentList[index].transform, id);
    }
}
