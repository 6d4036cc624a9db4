// Replacement of LeanTween (not its maker's code): scale, move and text-alpha tweens, advanced each frame (linearly) by a hidden in-scene updater.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { linear, easeOutBack, easeOutBounce, easeInElastic, easeInOutElastic, punch }

public class LTDescr
{
    internal UnityEngine.Object target;
    internal float time, delay, elapsed;
    internal Func<Action<float>> begin; // captures the start value, returns the setter for progress 0..1
    internal Action<float> apply;
    internal Action onComplete;

    /// <summary>
    /// The ease argument is ignored, so every tween here runs linearly; LeanTween shapes progress
    /// with the chosen ease curve.
    /// </summary>
    public LTDescr setEase(LeanTweenType ease) { return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public static class LeanTween
{
    static LeanTweenUpdater updater;

    static LTDescr Add(UnityEngine.Object target, float time, Func<Action<float>> begin)
    {
        if (updater == null)
        {
            updater = new GameObject("~LeanTween").AddComponent<LeanTweenUpdater>();
        }
        var d = new LTDescr { target = target, time = time, begin = begin };
        updater.tweens.Add(d);
        return d;
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, () => { var t = go.transform; var from = t.localScale; return p => t.localScale = Vector3.Lerp(from, to, p); });
    }

    public static LTDescr scale(RectTransform rt, Vector3 to, float time) { return scale(rt.gameObject, to, time); }

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, () => { var t = go.transform; var from = t.position; return p => t.position = Vector3.Lerp(from, to, p); });
    }

    /// <summary>
    /// Tweens the object's world position, whereas LeanTween's RectTransform overload of move
    /// tweens anchoredPosition3D.
    /// </summary>
    public static LTDescr move(RectTransform rt, Vector3 to, float time) { return move(rt.gameObject, to, time); }

    public static LTDescr moveY(RectTransform rt, float to, float time)
    {
        return Add(rt, time, () => { var from = rt.anchoredPosition; return p => rt.anchoredPosition = new Vector2(from.x, Mathf.Lerp(from.y, to, p)); });
    }

    public static LTDescr alphaText(RectTransform rt, float to, float time)
    {
        return Add(rt, time, () =>
        {
            var texts = rt.GetComponentsInChildren<Text>();
            var from = Array.ConvertAll(texts, x => x.color.a);
            return p =>
            {
                for (int i = 0; i < texts.Length; i++)
                {
                    var c = texts[i].color;
                    c.a = Mathf.Lerp(from[i], to, p);
                    texts[i].color = c;
                }
            };
        });
    }
}

class LeanTweenUpdater : MonoBehaviour
{
    internal readonly List<LTDescr> tweens = new List<LTDescr>();

    void Update()
    {
        foreach (var d in tweens.ToArray())
        {
            if (d.target == null)
            {
                tweens.Remove(d);
                continue;
            }
            if (d.delay > 0)
            {
                d.delay -= Time.deltaTime;
                continue;
            }
            d.apply ??= d.begin();
            d.elapsed += Time.deltaTime;
            float p = d.time > 0 ? Mathf.Clamp01(d.elapsed / d.time) : 1f;
            d.apply(p);
            if (p >= 1f)
            {
                tweens.Remove(d);
                d.onComplete?.Invoke();
            }
        }
    }
}
