// Replacement of Destructible2D (not its maker's code): an alpha grid over the object's world rect (position ± lossyScale/2) that stamps clear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Destructible2D
{
    public class D2dSnapshot
    {
        public byte[] AlphaData;
        public int AlphaWidth, AlphaHeight;
    }

    public class D2dDestructible : MonoBehaviour
    {
        static readonly List<D2dDestructible> all = new List<D2dDestructible>();
        int width = 64, height = 32;

        public byte[] AlphaData = Solid(64 * 32);

        // Setting a size makes the grid fully solid at that size.
        public int AlphaWidth { get { return width; } set { width = value; AlphaData = Solid(width * height); } }
        public int AlphaHeight { get { return height; } set { height = value; AlphaData = Solid(width * height); } }

        static byte[] Solid(int n)
        {
            var a = new byte[n];
            Array.Fill(a, (byte)255);
            return a;
        }

        void Awake() { all.Add(this); }
        void OnDestroy() { all.Remove(this); }

        public D2dSnapshot GetSnapshot(object data)
        {
            return new D2dSnapshot { AlphaData = (byte[])AlphaData.Clone(), AlphaWidth = width, AlphaHeight = height };
        }

        public void BeginAlphaModifications() { }
        public void EndAlphaModifications() { }

        public void WriteAlpha(int x, int y, byte alpha) { AlphaData[x + y * width] = alpha; }

        // Clears every cell whose world centre lies in the ellipse of half-size `size` around position (angle, shape and hardness are not used).
        public static void StampAll(Vector2 position, Vector2 size, float angle, Texture2D shape, float hardness, int layerMask)
        {
            all.RemoveAll(d => d == null);
            foreach (var d in all)
            {
                if (!d.enabled || !d.gameObject.activeInHierarchy || (layerMask & (1 << d.gameObject.layer)) == 0)
                {
                    continue;
                }
                Vector3 c = d.transform.position, s = d.transform.lossyScale;
                for (int y = 0; y < d.height; y++)
                {
                    float dy = (c.y + ((y + 0.5f) / d.height - 0.5f) * s.y - position.y) / size.y;
                    for (int x = 0; x < d.width; x++)
                    {
                        float dx = (c.x + ((x + 0.5f) / d.width - 0.5f) * s.x - position.x) / size.x;
                        if (dx * dx + dy * dy <= 1f)
                        {
                            d.AlphaData[x + y * d.width] = 0;
                        }
                    }
                }
            }
        }
    }
}
