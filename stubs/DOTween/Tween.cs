// Stand-in for DOTween's Tween: runs its step with the progress 0..1 each frame, in scaled or
// unscaled time, then its completion callback.
using System;

namespace DG.Tweening;

public class Tween
{
    internal float duration;
    internal float elapsed;
    internal bool unscaled;
    internal UnityEngine.Object target;
    internal Action<float> step;
    internal TweenCallback onComplete;

    public Tween OnComplete(TweenCallback action)
    {
        onComplete = action;
        return this;
    }
}
