// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UI2DSprite, UITexture, UIPanel, UIProgressBar, UISlider): no rendering, they hold what the game sets.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = Mathf.Clamp01(value); color = c; }
	}

	public virtual void MakePixelPerfect()
	{
		transform.localScale = Vector3.one;
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	private float mFill = 1f;

	public float fillAmount
	{
		get { return mFill; }
		set { mFill = Mathf.Clamp01(value); }
	}
}

public class UI2DSprite : UIWidget
{
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Material material;

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mainTexture != null) { width = mainTexture.width; height = mainTexture.height; }
	}
}

public class UIPanel : UIRect
{
	private float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}

public class UIProgressBar : MonoBehaviour
{
	private float mValue = 1f;

	/// <summary>
	/// This only stores the clamped value; NGUI's progress bar also redraws its foreground and runs
	/// an onChange list, which this stub does not have.
	/// </summary>
	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}
