/*
 * Floating damage text. It plays its spawn tween on Start and exposes setters for its text,
 * background visibility and alpha. SelfDestruct destroys its whole GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Tween;

public class UGUIDamageText : MonoBehaviour {

    [SerializeField]
    private Text _text;

    [SerializeField]
    private TweenGroup _spawnTween;

    [SerializeField]
    private Image m_imageBackground;

    [SerializeField]
    private CanvasGroup m_pAlphaCotent;
    
    void Start()
    {
        _spawnTween.PlayGroup();
    }

    public void SetText(string text)
    {
        _text.text = text;

    }
    public void SelfDestruct()
    {
        Destroy(this.gameObject);
    }

    public void SetBackgroundVisible(bool bVisible)
    {
        if (m_imageBackground != null)
        {
            m_imageBackground.gameObject.SetActive(bVisible);
        }
    }

    /// <summary>
    /// Sets the CanvasGroup alpha, which fades every child of the group together: 0 hides it and 1
    /// shows it fully.
    /// </summary>
    public void SetAlpha(float fAlpha)
    {
        if (m_pAlphaCotent != null)
        {
            m_pAlphaCotent.alpha = fAlpha;
        }
    }
}
