// GoKit tweens: working replacement; tweens advance on the engine's frames through a hidden host
// object (DontDestroyOnLoad) whose Update steps them by Time.deltaTime.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// GoKit offers many more ease types. This stub has only these two, and Ease treats any other value
/// as Linear.
/// </summary>
public enum GoEaseType { Linear, CircOut }

public abstract class AbstractGoTween {
	Action<AbstractGoTween> onComplete;
	bool started, finished;

	public void setOnCompleteHandler(Action<AbstractGoTween> onComplete) {
		this.onComplete = onComplete;
	}

	public void play() {
		if (!finished) {
			GoHost.Get().Add(this);
		}
	}

	// Advances by dt; returns the time left over after the end, or -1 while still running.
	internal float Advance(float dt) {
		if (!started) {
			started = true;
			Begin();
		}
		float left = Step(dt);
		if (left >= 0) {
			finished = true;
			if (onComplete != null) onComplete(this);
		}
		return left;
	}

	internal virtual void Begin() { }
	internal abstract float Step(float dt);
	internal virtual bool TargetDestroyed { get { return false; } }
}

public class GoTween : AbstractGoTween {
	readonly object target;
	readonly float duration;
	readonly GoTweenConfig config;
	readonly List<object[]> runs = new List<object[]>(); // member, start, end
	float elapsed;

	public GoTween(object target, float duration, GoTweenConfig config, Action<AbstractGoTween> onComplete = null) {
		this.target = target;
		this.duration = duration;
		this.config = config;
		if (onComplete != null) setOnCompleteHandler(onComplete);
	}

	internal override bool TargetDestroyed {
		get { return target == null || target is UnityEngine.Object o && o == null; }
	}

	internal override void Begin() {
		foreach (var p in config.properties) {
			var type = target.GetType();
			MemberInfo member = (MemberInfo)type.GetProperty(p.name, BindingFlags.Public | BindingFlags.Instance) ?? type.GetField(p.name, BindingFlags.Public | BindingFlags.Instance);
			if (member == null) throw new MissingMemberException(type.Name, p.name);
			var start = Get(member);
			runs.Add(new object[] { member, start, p.relative ? Combine(start, p.end, (a, b) => a + b) : p.end });
		}
	}

	internal override float Step(float dt) {
		elapsed += dt;
		bool end = elapsed >= duration;
		float t = end ? 1f : GoTweenConfig.Ease(config.easeType, elapsed / duration);
		foreach (var run in runs) {
			Set((MemberInfo)run[0], end ? run[2] : Combine(run[1], run[2], (a, b) => a + (b - a) * t));
		}
		return end ? elapsed - duration : -1f;
	}

	object Get(MemberInfo m) {
		return m is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)m).GetValue(target);
	}

	void Set(MemberInfo m, object value) {
		if (m is PropertyInfo p) p.SetValue(target, value); else ((FieldInfo)m).SetValue(target, value);
	}

	static object Combine(object x, object y, Func<float, float, float> f) {
		if (x is Color c) {
			var d = (Color)y;
			return new Color(f(c.r, d.r), f(c.g, d.g), f(c.b, d.b), f(c.a, d.a));
		}
		if (x is Vector2 u) {
			var v = (Vector2)y;
			return new Vector2(f(u.x, v.x), f(u.y, v.y));
		}
		var p = (Vector3)x;
		var q = (Vector3)y;
		return new Vector3(f(p.x, q.x), f(p.y, q.y), f(p.z, q.z));
	}
}

public class GoTweenChain : AbstractGoTween {
	readonly List<AbstractGoTween> items = new List<AbstractGoTween>();
	int index;

	public GoTweenChain append(AbstractGoTween tween) {
		items.Add(tween);
		return this;
	}

	public GoTweenChain appendDelay(float delay) {
		items.Add(new GoDelay(delay));
		return this;
	}

	internal override bool TargetDestroyed {
		get { return index < items.Count && items[index].TargetDestroyed; }
	}

	internal override float Step(float dt) {
		while (index < items.Count) {
			if (items[index].TargetDestroyed) return -1f;
			float left = items[index].Advance(dt);
			if (left < 0) return -1f;
			index++;
			dt = left;
		}
		return dt;
	}
}

sealed class GoDelay : AbstractGoTween {
	float left;

	internal GoDelay(float delay) { left = delay; }

	internal override float Step(float dt) {
		left -= dt;
		return left <= 0 ? -left : -1f;
	}
}

public class GoTweenConfig {
	internal sealed class Property {
		internal string name;
		internal object end;
		internal bool relative;
	}

	internal readonly List<Property> properties = new List<Property>();
	internal GoEaseType easeType = GoEaseType.Linear;

	public GoTweenConfig colorProp(string propertyName, Color endValue, bool isRelative = false) {
		return Add(propertyName, endValue, isRelative);
	}

	public GoTweenConfig vector2Prop(string propertyName, Vector2 endValue, bool isRelative = false) {
		return Add(propertyName, endValue, isRelative);
	}

	public GoTweenConfig scale(Vector3 endValue, bool isRelative = false) {
		return Add("localScale", endValue, isRelative);
	}

	public GoTweenConfig scale(float endValue, bool isRelative = false) {
		return scale(new Vector3(endValue, endValue, endValue), isRelative);
	}

	public GoTweenConfig localPosition(Vector3 endValue, bool isRelative = false) {
		return Add("localPosition", endValue, isRelative);
	}

	public GoTweenConfig setEaseType(GoEaseType easeType) {
		this.easeType = easeType;
		return this;
	}

	GoTweenConfig Add(string name, object end, bool relative) {
		properties.Add(new Property { name = name, end = end, relative = relative });
		return this;
	}

	internal static float Ease(GoEaseType type, float t) {
		switch (type) {
			case GoEaseType.CircOut: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
			default: return t;
		}
	}
}

public static class Go {
	public static GoTween to(object target, float duration, GoTweenConfig config) {
		var tween = new GoTween(target, duration, config);
		tween.play();
		return tween;
	}
}

// Hidden host: made on first use (again after the engine destroyed it); drops tweens whose target is gone.
sealed class GoHost : MonoBehaviour {
	static GoHost host;
	readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();

	internal static GoHost Get() {
		if (host == null) {
			var go = new GameObject("GoKit");
			DontDestroyOnLoad(go);
			host = go.AddComponent<GoHost>();
		}
		return host;
	}

	internal void Add(AbstractGoTween tween) {
		if (!tweens.Contains(tween)) tweens.Add(tween);
	}

	void Update() {
		foreach (var tween in tweens.ToArray()) {
			if (tween.TargetDestroyed || tween.Advance(Time.deltaTime) >= 0) tweens.Remove(tween);
		}
	}
}
