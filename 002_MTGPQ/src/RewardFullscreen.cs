/*
 * Gives read-only access to scene references set in the inspector: text, mask, background,
 * planeswalker object and a root transform. It has no behaviour of its own.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class RewardFullscreen : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _text;
    [SerializeField]
    private Mask _mask;
    [SerializeField]
    private RawImage _background;
    [SerializeField]
    private GameObject _planeswalker;
    [SerializeField]
    private Transform _root;

    public Transform Root => _root;
    public TextMeshProUGUI Text => _text;
    public Mask Mask => _mask;
    public RawImage Background => _background;
    public GameObject Planeswalker => _planeswalker;
}
