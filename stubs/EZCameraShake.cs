// Stand-in for the EZ Camera Shake plug-in: nothing is rendered here, so a shake is printed.
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        void Awake()
        {
            Instance = this;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            Debug.Log("Camera shake: magnitude " + magnitude + ", roughness " + roughness + ", fade in " + fadeInTime + ", fade out " + fadeOutTime);
        }
    }
}
