/*
 * Waits 1.2 s after start and then loads Level_Shop asynchronously, while clearing the
 * offline-coin flag and setting the enter-game flag straight away.
 */
using UnityEngine;

public class LoadShopScene : MonoBehaviour
{

    void Start()
    {
        Invoke("LoadScene", 1.2f);
        PlayerAccountDB.SetYetAddOffLineCoin(0);
        PlayerAccountDB.SetEnterGame(1);
    }

    void LoadScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Level_Shop");
    }
}
