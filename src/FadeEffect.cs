using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FadeEffect : MonoBehaviour
{
    private static FadeEffect instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The screen goes dark over time, holds for wait, sends message to target when one is given,
    /// and clears again.
    /// </summary>
    public static void DoFade(float time, GameObject target = null, string message = null, float wait = 0)
    {
        Image image = instance.GetComponent<Image>();
        image.DOColor(new Color(0, 0, 0, 1), time).OnComplete(() =>
        {
            DOVirtual.DelayedCall(wait, () =>
            {
                if (target != null)
                {
                    target.SendMessage(message);
                }
                image.DOColor(new Color(0, 0, 0, 0), time);
            }, false);
        });
    }
}
