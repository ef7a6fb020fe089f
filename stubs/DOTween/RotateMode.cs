// Stand-in for the DOTween library's RotateMode: Fast turns the shortest way to the end angle.
namespace DG.Tweening;

public enum RotateMode
{
	Fast
}
