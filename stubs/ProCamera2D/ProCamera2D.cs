// Replacement of ProCamera2D (not its maker's code): the camera jumps to its targets' weighted centre each LateUpdate; pinch detection and a pan target.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class CameraTarget
    {
        public Transform TargetTransform;
        public float TargetInfluenceH = 1f;
        public float TargetInfluenceV = 1f;
        public string TargetName;
    }

    public class ProCamera2D : MonoBehaviour
    {
        public static ProCamera2D Instance;
        public List<CameraTarget> CameraTargets = new List<CameraTarget>();

        void Awake() { Instance = this; }

        /// <summary>
        /// Snaps straight to the influence-weighted centre every frame; ProCamera2D instead eases
        /// toward it using its follow smoothness settings.
        /// </summary>
        void LateUpdate()
        {
            float x = 0, y = 0, wx = 0, wy = 0;
            foreach (var t in CameraTargets)
            {
                if (t.TargetTransform == null)
                {
                    continue;
                }
                var p = t.TargetTransform.position;
                x += p.x * t.TargetInfluenceH;
                wx += t.TargetInfluenceH;
                y += p.y * t.TargetInfluenceV;
                wy += t.TargetInfluenceV;
            }
            var c = transform.position;
            transform.position = new Vector3(wx > 0 ? x / wx : c.x, wy > 0 ? y / wy : c.y, c.z);
        }
    }

    public class ProCamera2DPanAndZoom : MonoBehaviour
    {
        GameObject panTarget;

        // True while two touches move apart or together (their distance changed this frame).
        public bool ZoomStarted()
        {
            if (Input.touchCount < 2)
            {
                return false;
            }
            Touch a = Input.GetTouch(0), b = Input.GetTouch(1);
            float now = Vector2.Distance(a.position, b.position);
            float before = Vector2.Distance(a.position - a.deltaPosition, b.position - b.deltaPosition);
            return Mathf.Abs(now - before) > 2f;
        }

        public GameObject GetPanTarget()
        {
            if (panTarget == null)
            {
                panTarget = new GameObject("PC2DPanTarget");
            }
            return panTarget;
        }
    }
}
