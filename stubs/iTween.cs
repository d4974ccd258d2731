// Stand-in for the iTween tweening package: MoveTo and ScaleTo with a delay, back easing and an oncomplete message.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each call adds one tween to the object. It waits its delay, then eases the named axes from
/// their values at that moment to the targets over its time, and sends oncomplete at the end.
/// </summary>
public class iTween : MonoBehaviour
{
	private const float Overshoot = 1.70158f;

	public enum EaseType
	{
		linear,
		easeInBack,
		easeOutBack
	}

	public enum LoopType
	{
		none
	}

	private Hashtable args;
	private bool scale;
	private float elapsed;
	private bool begun;
	private Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	private static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
	}

	private float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float running = elapsed - Number("delay", 0f);
		if (running < 0)
		{
			return;
		}
		Vector3 value = scale ? transform.localScale : transform.position;
		if (!begun)
		{
			from = value;
			begun = true;
		}
		float duration = Number("time", 1f);
		float t = duration > 0 ? Math.Min(1f, running / duration) : 1f;
		float eased = Ease(t);
		if (args.ContainsKey("x"))
		{
			value.x = t >= 1 ? Number("x", 0) : from.x + (Number("x", 0) - from.x) * eased;
		}
		if (args.ContainsKey("y"))
		{
			value.y = t >= 1 ? Number("y", 0) : from.y + (Number("y", 0) - from.y) * eased;
		}
		if (scale)
		{
			transform.localScale = value;
		}
		else
		{
			transform.position = value;
		}
		if (t >= 1)
		{
			enabled = false;
			if (args.ContainsKey("oncomplete"))
			{
				GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
				target.SendMessage((string)args["oncomplete"]);
			}
		}
	}

	private float Ease(float t)
	{
		object type = args["easeType"];
		if (type is EaseType && (EaseType)type == EaseType.easeInBack)
		{
			return t * t * ((Overshoot + 1) * t - Overshoot);
		}
		if (type is EaseType && (EaseType)type == EaseType.easeOutBack)
		{
			t -= 1;
			return t * t * ((Overshoot + 1) * t + Overshoot) + 1;
		}
		return t;
	}
}
