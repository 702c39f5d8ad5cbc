// Stand-in for DOTween: a move ends at its target once its duration has passed.
using UnityEngine;

namespace DG.Tweening;

public static class ShortcutExtensions
{
    public static void DOMove(this Transform target, Vector3 endValue, float duration)
    {
        Time.After(duration, () => target.position = endValue);
    }
}
