/*
 * Shows UI images and Spine skeleton graphics while their 2D colliders overlap this trigger, and
 * hides them when they leave, so only objects inside its area draw.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class ControllerCameraCollider : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.GetComponent<Image>() != null)
        {
            coll.GetComponent<Image>().enabled = true;
        }
        if (coll.GetComponent<SkeletonGraphic>() != null)
        {
            coll.GetComponent<SkeletonGraphic>().enabled = true;
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        // Objects tagged YuGou stay visible after leaving.
        if (coll.tag == "YuGou")
        {
            return;
        }
        if (coll.GetComponent<SkeletonGraphic>() != null)
        {
            coll.GetComponent<SkeletonGraphic>().enabled = false;
        }
        if (coll.GetComponent<Image>() != null)
        {
            coll.GetComponent<Image>().enabled = false;
        }
    }
}
