/*
 * Registers itself as the static Instence in Awake, saves SelectId as the current role, then
 * rebuilds the saved fish prefab list from three consecutive element ids; for example, SelectId 5
 * adds elements 5, 6 and 7.
 */
using UnityEngine;

public class LoadPlayerPrafabs : MonoBehaviour
{
    public int SelectId = 5;
    public static LoadPlayerPrafabs Instence=null;

    void Awake()
    {
        Instence = this;

        //玩家保存
        PlayerAccountDB.SetCurrentSelectRoleGUID(SelectId);

        PlayerAccountDB.ClearFishPrefabList();

        // &可能有3个鱼
        for (int i = SelectId; i < SelectId + 3; i++)
        {

            PlayerAccountDB.AddFishPrefabList(LoadGameConfigDB.Instance.GetElementInfo(i).ElementPrefab);
        }


    }

    void Start()
    {
    }
}
