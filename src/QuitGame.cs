/*
 * Quits the application when Escape is pressed twice within one second. The first press sets
 * exitMessage, and a coroutine clears it again after a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public bool exitMessage;//退出游戏消息
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!exitMessage)
            {
                exitMessage = true;
                StartCoroutine("ResetQuitMessage");
            }
            else
            {
                // Application.Quit has no effect in the Unity editor.
                Application.Quit();
            }
        }
    }

    IEnumerator ResetQuitMessage()
    {
        yield return new WaitForSeconds(1.0f);
        if (exitMessage)
        {
            exitMessage = false;
        }
    }
}
