// Stand-in for the NGUI widgets the game scripts use, written from what they and the start call;
// not NGUI's code. Widgets hold their values and tweeners run; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		Center,
		Left,
		Right,
	}

	public Color color = Color.white;
	public Pivot pivot;
}

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
	}

	public string spriteName;

	public virtual Type type { get; set; }
}

public class UISlicedSprite : UISprite
{
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		Center,
		Left,
		Right,
	}

	public Side side;
}

/// <summary>
/// Runs while enabled over its duration, then calls onFinished and disables itself.
/// </summary>
public class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public OnFinished onFinished;
	public float duration = 1;

	float elapsed;
	bool forward = true;

	void Update()
	{
		elapsed += Time.deltaTime;
		float factor = Mathf.Clamp01(elapsed / duration);
		Sample(forward ? factor : 1 - factor);
		if (factor < 1) return;
		enabled = false;
		if (onFinished != null) onFinished(this);
	}

	protected virtual void Sample(float factor)
	{
	}

	public void Reset()
	{
		elapsed = 0;
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1);
	public Vector3 to = new Vector3(1, 1, 1);

	protected override void Sample(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenOffset : UITweener
{
}
