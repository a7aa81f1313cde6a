/*
 * Each tween registers itself under its object's name in Awake, so static calls can set its show
 * flag by name. A name that was never registered is ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITween : MonoBehaviour
{
    private static Dictionary<string, UITween> tweens = new Dictionary<string, UITween>();

    public bool isShow;

    void Awake()
    {
        // Objects with the same name overwrite each other's entry, so the last one to wake wins.
        tweens[gameObject.name] = this;
    }

    public static void ShowTween(string name)
    {
        UITween tween;
        if (tweens.TryGetValue(name, out tween))
        {
            tween.isShow = true;
        }
    }

    public static void SetTweenHide(string name)
    {
        UITween tween;
        if (tweens.TryGetValue(name, out tween))
        {
            tween.isShow = false;
        }
    }
}
