// Stand-in for DOTween's DOVirtual.
namespace DG.Tweening;

public static class DOVirtual
{
    public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
    {
        Tween tween = new Tween { duration = delay, unscaled = ignoreTimeScale, onComplete = callback };
        DOTween.tweens.Add(tween);
        return tween;
    }
}
