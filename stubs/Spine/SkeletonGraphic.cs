// Stands in for Spine.Unity.SkeletonGraphic: a skeleton drawn as a UI graphic (material, enabled from Graphic).
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : Graphic
    {
    }
}
