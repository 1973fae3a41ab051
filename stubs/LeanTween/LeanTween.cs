// Stand-in for LeanTween: moveLocalX really slides the object's local X over the engine's frames (run on the DOTween stand-in's runner).
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public static class LeanTween
{
	private static readonly Dictionary<GameObject, Tween> moves = new Dictionary<GameObject, Tween>();

	static LeanTween()
	{
		Engine.OnReset += moves.Clear;
	}

	public static void moveLocalX(GameObject gameObject, float to, float time)
	{
		Tween old;
		if (moves.TryGetValue(gameObject, out old)) old.Kill();
		Transform t = gameObject.transform;
		float from = 0f;
		moves[gameObject] = DOTween.Create(time, gameObject, () => from = t.localPosition.x,
			(e, p) => { Vector3 v = t.localPosition; v.x = p >= 1f ? to : from + (to - from) * e; t.localPosition = v; })
			.SetEase(Ease.Linear);
	}
}
