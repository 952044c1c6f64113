/*
 * Drives the end-of-level sequence: Start converts the gameplay frame into a screen-pixel size
 * shared through Func, _isWin plays three staggered star tweens, captures the frame as a sprite,
 * shows the win panel and unlocks the next level, and _noWin cancels it. The capture is also
 * written to disk and cached per level when the achieved star count is at least the stored one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetStar : MonoBehaviour
{
    public RectTransform _khungGamePlay;
    private Texture2D _tex;
    public GameObject _3;
    public GameObject _2;
    public GameObject _1;
    public GameObject _pnlWin;
    public UI2DSprite _img;
    public GamePlayManager _gamePlayerManager;
    public Coroutine _c;
    public GameObject _effectWin;
    private void Start()
    {
        // Clears the shared win flag when a level starts, so a previous win does not carry over.
        Func._instance.IsWin = false;
        int width = Screen.width;
        int height = Screen.height;
        // Maps the frame's corners into the canvas' world box, normalizes them to 0..1 and scales
        // by screen pixels: a frame spanning 10%–90% of the width on a 1920-pixel screen gives
        // 192..1728, so RectX is 1536.
        RectTransform canvas = _khungGamePlay.GetComponentInParent<Canvas>().GetComponent<RectTransform>();
        Vector2 canvasMin = canvas.transform.TransformPoint(canvas.rect.min);
        Vector2 canvasMax = canvas.transform.TransformPoint(canvas.rect.max);
        Vector2 frameMin = _khungGamePlay.TransformPoint(_khungGamePlay.rect.min);
        Vector2 frameMax = _khungGamePlay.TransformPoint(_khungGamePlay.rect.max);
        Vector2 canvasSize = canvasMax - canvasMin;
        Vector2 frameLocalMin = frameMin - canvasMin;
        Vector2 frameLocalMax = frameMax - canvasMin;
        Vector2 normalizedMin = new Vector2(frameLocalMin.x / canvasSize.x, frameLocalMin.y / canvasSize.y);
        Vector2 normalizedMax = new Vector2(frameLocalMax.x / canvasSize.x, frameLocalMax.y / canvasSize.y);
        Vector2 screenMin = new Vector2(0, 0);
        Vector2 screenMax = new Vector2(width, height);
        Vector2 screenFrameMin = new Vector2(Mathf.Lerp(screenMin.x, screenMax.x, normalizedMin.x), Mathf.Lerp(screenMin.y, screenMax.y, normalizedMin.y));
        Vector2 screenFrameMax = new Vector2(Mathf.Lerp(screenMin.x, screenMax.x, normalizedMax.x), Mathf.Lerp(screenMin.y, screenMax.y, normalizedMax.y));
        Vector2 screenFrameSize = screenFrameMax - screenFrameMin;
        Func._instance.RectX = (int)screenFrameSize.x;
        Func._instance.RectY = (int)screenFrameSize.y;
    }
    private IEnumerator _showDelay(float time, Transform trans)
    {
        yield return new WaitForSeconds(time);
        trans.gameObject.SetActive(true);
        // Writes 1 under the key for the following level, e.g. Level6 when LevelSelect is 5, the
        // same key _delay writes.
        PlayerPrefs.SetInt("Level" + (Func._instance.LevelSelect + 1).ToString(), 1);
    }
    public void _hide3()
    {
        _3.SetActive(false);
    }
    public void _hide2()
    {
        _2.SetActive(false);
    }
    public void _hide1()
    {
        _1.SetActive(false);
    }
    public void _isWin()
    {
        // _c keeps a second call from restarting the sequence; only _noWin clears it.
        if (_c == null)
        {
            _c = StartCoroutine(_delay());
        }
        Func._instance.IsWin = true;
    }
    public void _noWin()
    {
        // Stops every coroutine on this component, including a running _delay or _screenShot, and
        // resets _c so a later _isWin can start over.
        StopAllCoroutines();
        _c = null;
        if (_3.gameObject != null)
        {
            _3.SetActive(false);
        }
        if (_2.gameObject != null)
        {
            _2.SetActive(false);
        }
        if (_1.gameObject != null)
        {
            _1.SetActive(false);
        }
        _effectWin.SetActive(false);
        Func._instance.IsWin = false;
    }
    /// <summary>
    /// From the start: third star at 0 s, second at 1 s, first at 2 s, capture started at 2.9 s,
    /// win panel shown at 3 s.
    /// </summary>
    IEnumerator _delay()
    {
        yield return new WaitForSeconds(0f);
        _3.SetActive(true);
        _3.GetComponent<TweenScale>().ResetToBeginning();
        _3.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(1);
        _2.SetActive(true);
        _2.GetComponent<TweenScale>().ResetToBeginning();
        _2.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(1);
        _1.SetActive(true);
        _1.GetComponent<TweenScale>().ResetToBeginning();
        _1.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(0.9f);
        _1.SetActive(false);
        // Started before the 0.1 s wait, so the frame is still active when its pixels are read at
        // the end of this frame.
        StartCoroutine(_screenShot());
        yield return new WaitForSeconds(0.1f);
        _khungGamePlay.gameObject.SetActive(false);
        _pnlWin.SetActive(true);
        PlayerPrefs.SetInt("Level" + (Func._instance.LevelSelect + 1).ToString(), 1);
        _effectWin.SetActive(false);
    }
    IEnumerator _screenShot()
    {
        _gamePlayerManager._setStarWin();
        // ReadPixels copies the rendered frame, so it has to wait until drawing has finished.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        RectTransform canvas = _khungGamePlay.GetComponentInParent<Canvas>().GetComponent<RectTransform>();
        Vector2 canvasMin = canvas.transform.TransformPoint(canvas.rect.min);
        Vector2 canvasMax = canvas.transform.TransformPoint(canvas.rect.max);
        Vector2 frameMin = _khungGamePlay.TransformPoint(_khungGamePlay.rect.min);
        Vector2 frameMax = _khungGamePlay.TransformPoint(_khungGamePlay.rect.max);
        Vector2 canvasSize = canvasMax - canvasMin;
        Vector2 frameLocalMin = frameMin - canvasMin;
        Vector2 frameLocalMax = frameMax - canvasMin;
        Vector2 normalizedMin = new Vector2(frameLocalMin.x / canvasSize.x, frameLocalMin.y / canvasSize.y);
        Vector2 normalizedMax = new Vector2(frameLocalMax.x / canvasSize.x, frameLocalMax.y / canvasSize.y);
        Vector2 screenMin = new Vector2(0, 0);
        Vector2 screenMax = new Vector2(width, height);
        Vector2 screenFrameMin = new Vector2(Mathf.Lerp(screenMin.x, screenMax.x, normalizedMin.x), Mathf.Lerp(screenMin.y, screenMax.y, normalizedMin.y));
        Vector2 screenFrameMax = new Vector2(Mathf.Lerp(screenMin.x, screenMax.x, normalizedMax.x), Mathf.Lerp(screenMin.y, screenMax.y, normalizedMax.y));
        Vector2 screenFrameSize = screenFrameMax - screenFrameMin;
        // One pixel larger than the read area in each direction because the sizes are truncated;
        // the sprite rect uses the unrounded size.
        _tex = new Texture2D((int)screenFrameSize.x + 1, (int)screenFrameSize.y + 1, TextureFormat.RGB24, false);
        _tex.ReadPixels(new Rect(screenFrameMin.x, screenFrameMin.y, screenFrameSize.x, screenFrameSize.y), 0, 0);
        _tex.Apply();
        _tex.wrapMode = TextureWrapMode.Clamp;
        _img.sprite2D = Sprite.Create(_tex, new Rect(0f, 0f, screenFrameSize.x, screenFrameSize.y), new Vector2(0f, 0f));
        _checkFolder();
        StartCoroutine(_saveImg());
        _effectWin.SetActive(true);
    }
    public IEnumerator _saveImg()
    {
        // A missing star key reads as 0 from PlayerPrefs, so any non-negative star count saves on
        // a level's first win.
        if (GamePlayManager._setStar >= PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star"))
        {
            byte[] bytes = _tex.EncodeToPNG();
            string path = System.IO.Path.Combine("/sdcard/brainlines/", "Level" + Func._instance.LevelSelect.ToString() + ".png");
            System.IO.File.WriteAllBytes(path, bytes);
            // The cached sprite uses the RectX and RectY from Start, so it assumes the screen size
            // has not changed since.
            Func._instance._tex[Func._instance.LevelSelect] = Sprite.Create(_tex, new Rect(0, 0, Func._instance.RectX, Func._instance.RectY), new Vector2(0f, 0f));
        }
        this.GetComponent<SetStar>().enabled = false;
        yield return null;
    }
    private void _checkFolder()
    {
        if (!System.IO.Directory.Exists("/sdcard/brainlines/"))
        {
            System.IO.Directory.CreateDirectory("/sdcard/brainlines/");
        }
    }
}
