// Stand-in for the missing piece of the standard-assets input code: the axes come from the
// engine stand-in's keyboard axes.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxisRaw(string name) => Input.GetAxisRaw(name);
    }
}
