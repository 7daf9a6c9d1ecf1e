/*
 * Activates every direct child of its object, the on-screen controls, whenever it is enabled,
 * including in the editor. If the scene has no EventSystem at Start, it creates one with a
 * StandaloneInputModule so those controls receive pointer input.
 */
using UnityEngine;
using UnityEngine.EventSystems;


namespace UnityStandardAssets.CrossPlatformInput
{
    // This script should be a parent object of any on-screen controls (e.g. a joystick or
    // a button).
    [ExecuteInEditMode]
    public class MobileControlRig : MonoBehaviour
    {
        // Use this for initialization
        void OnEnable()
        {
            CheckEnableControlRig();
        }

        void Start()
        {
            EventSystem sys = FindObjectOfType<EventSystem>();
            if (sys == null)
            {
                // add a new EventSystem object to the scene
                var obj = new GameObject("EventSystem");
                obj.AddComponent<EventSystem>();
                obj.AddComponent<StandaloneInputModule>();
            }
        }

        private void CheckEnableControlRig()
        {
            EnableControlRig(true);
        }

        private void EnableControlRig(bool enabled)
        {
            // Only direct children are switched; deeper objects follow through their parents'
            // active state.
            foreach (Transform t in transform)
            {
                t.gameObject.SetActive(enabled);
            }
        }
    }
}
