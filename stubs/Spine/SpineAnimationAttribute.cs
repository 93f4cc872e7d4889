// Stands in for Spine.Unity.SpineAnimationAttribute: an editor hint (the animation-name dropdown filter); sets no value.
using System;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimationAttribute : Attribute
    {
        public SpineAnimationAttribute(string startsWith = "") { }
    }
}
