// Stand-in for the DOTween library's tween shortcuts. There is no frame clock here, so each tween sets its end
// value at once.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public static class DOTweenShortcuts
{
	public static void DOColor(this SpriteRenderer target, Color endValue, float duration)
	{
		target.color = endValue;
	}

	public static void DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
	{
		target.localEulerAngles = endValue;
	}

	public static void DOOrthoSize(this Camera target, float endValue, float duration)
	{
		target.orthographicSize = endValue;
	}

	public static void DOFade(this Image target, float endValue, float duration)
	{
		Color color = target.color;
		color.a = endValue;
		target.color = color;
	}
}
