// Stand-in for the NGUI kit: labels, sprites, a grid, and position and scale tweens that play on
// unscaled time (panels slide in while the game is paused), then disable themselves and call
// what SetOnFinished gave.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

/// <summary>Lays its children out in a row, cellWidth apart, while enabled.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200;

    private void Update()
    {
        for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0, 0);
    }
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 0.5f;
    private float factor;
    private Action onFinished;

    public void SetOnFinished(Action callback)
    {
        onFinished = callback;
    }

    public void ResetToBeginning()
    {
        factor = 0;
        Sample(0);
    }

    /// <summary>Enabling a finished tween plays it again.</summary>
    internal override void OnEnabled()
    {
        if (factor >= 1) factor = 0;
    }

    private void Update()
    {
        factor = Math.Min(1, factor + Time.unscaledDeltaTime / duration);
        Sample(factor);
        if (factor < 1) return;
        enabled = false;
        onFinished?.Invoke();
    }

    protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float f) => transform.localPosition = Vector3.Lerp(from, to, f);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Sample(float f) => transform.localScale = Vector3.Lerp(from, to, f);
}
