/*
 * Subclasses ScrollRect and adds only an m_Jiantou reference; Start just calls the base, and
 * Update is empty.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class UI_ScrollDrag : ScrollRect
{
    public GameObject m_Jiantou;
    public UI_ScrollDrag()
    {

    }

    protected override void Start()
    {
        base.Start();

    }

    void Update()
    {

    }


}
