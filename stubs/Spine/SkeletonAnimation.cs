// Stands in for Spine.Unity.SkeletonAnimation: a skeleton component holding its AnimationState.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state;

        void Awake()
        {
            state = new Spine.AnimationState();
        }

        void Update()
        {
            state.Update(Time.deltaTime);
        }
    }
}
