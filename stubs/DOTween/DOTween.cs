// Stand-in for DOTween: the running tweens, advanced by the engine's frames, and the Image colour
// tween.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public static class DOTween
{
    internal static List<Tween> tweens = new List<Tween>();

    /// <summary>
    /// Does nothing in this stub, whereas DOTween uses these numbers to size its tween pools.
    /// </summary>
    public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
    {
    }

    /// <summary>
    /// Returns nothing here, unlike DOTween's KillAll, which returns how many tweens it killed.
    /// </summary>
    public static void KillAll()
    {
        tweens.Clear();
    }

    public static Tween DOColor(this Image target, Color endValue, float duration)
    {
        Color from = target.color;
        Tween tween = new Tween { duration = duration, target = target };
        tween.step = p => target.color = new Color(from.r + (endValue.r - from.r) * p, from.g + (endValue.g - from.g) * p,
            from.b + (endValue.b - from.b) * p, from.a + (endValue.a - from.a) * p);
        tweens.Add(tween);
        return tween;
    }

    internal static void Step()
    {
        foreach (Tween tween in tweens.ToList())
        {
            // A tween whose target was destroyed with its scene is dropped.
            if (tween.target is UnityEngine.Object target && target == null)
            {
                tweens.Remove(tween);
                continue;
            }
            tween.elapsed += tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            float progress = tween.elapsed < tween.duration ? tween.elapsed / tween.duration : 1;
            tween.step?.Invoke(progress);
            if (progress < 1 || !tweens.Remove(tween))
            {
                continue;
            }
            try
            {
                tween.onComplete?.Invoke();
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + " in a tween callback: " + e.Message);
            }
        }
    }
}
