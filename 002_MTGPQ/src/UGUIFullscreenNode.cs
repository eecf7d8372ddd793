/*
 * Moves one card slot of a swipe carousel between preset anchor positions and shrinks it as its
 * anchorMin.x moves away from zero. Each node index from -2 to 2 maps to an anchor rect:
 * UpdateTweenTransform snaps the slot there and points the swipe tween from the position one step
 * right to the one step left, so dragging moves it along the row. After a drag or a RevertNode
 * animation, RecalculateNodeIndex reads the anchors back into an index. A slot that reached an
 * extreme edge wraps to the opposite end and is flagged for new content. RemoveNodeContent empties
 * the slot for reuse.
 */
using System.Collections;
using Lorrorio.Core;
using Lorrorio.Core.Extensions;
using Lorrorio.Tween;
using Lorrorio.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UGUIFullscreenNode : MonoBehaviour
{
    [SerializeField] private int _startingNodeIndex;
    [SerializeField] [ShowName] private TweenGroup _swipeTween;
    [SerializeField] private UIDragToControlTween _dragTween;

    [SerializeField] private RectTransform _nodeExtremeLeft;
    [SerializeField] private RectTransform _nodeMoreLeft;
    [SerializeField] private RectTransform _nodeLeft;
    [SerializeField] private RectTransform _nodeCenter;
    [SerializeField] private RectTransform _nodeRight;
    [SerializeField] private RectTransform _nodeMoreRight;
    [SerializeField] private RectTransform _nodeExtremeRight;
    [SerializeField] private float _maxScale = 1f;

    private RectTransform _thisTransform;

    public bool RequiresNewContent { get { return _requiresNewContent; } }

    /// <summary>
    /// Set when the slot wrapped from an extreme edge, telling callers to fill it with a different
    /// card; cleared by RevertNode and RemoveNodeContent.
    /// </summary>
    private bool _requiresNewContent;
    private int _currentNodeIndex;

    public int CurrentNodeIndex { get { return _currentNodeIndex; } }
    private bool _initialize;

    // Use this for initialization
    public void Awake()
    {
        Initialize();
    }

    /// <summary>
    /// Runs its body once; ResetNode also calls it when it runs before Awake, so the transform is
    /// cached before it is used.
    /// </summary>
    void Initialize()
    {
        if (!_initialize)
        {
            _currentNodeIndex = _startingNodeIndex;
            _thisTransform = transform as RectTransform;
            _initialize = true;
        }
    }

    void OnEnable()
    {
        UpdateTweenTransform();
    }

    void Update()
    {
        // The scale shrinks by a quarter of the anchor's x value: with _maxScale 1 and anchorMin.x
        // 0.4 the scale is 0.9, and at x 0 it is the full _maxScale.
        var newScale = _maxScale - Mathf.Abs(_thisTransform.anchorMin.x / 4);
        _thisTransform.localScale = new Vector3(newScale, newScale, 1f);
    }

    public void ResetNode(int index, Transform hideNode = null)
    {
        // Both branches clear content, set the index and snap. The else branch first initializes
        // because the transform has not been cached yet. Initialize must come before the index is
        // set, since it overwrites the index with _startingNodeIndex.
        if (_thisTransform != null)
        {
            RemoveNodeContent(hideNode);
            _currentNodeIndex = index;
            UpdateTweenTransform();
        }
        else
        {
            RemoveNodeContent(hideNode);
            Initialize();
            _currentNodeIndex = index;
            UpdateTweenTransform();
        }
    }

    public void RevertNode(float stopTime)
    {
        _requiresNewContent = false;
        // Dragging is switched off so input cannot move the slot during the revert;
        // UpdateTweenTransform turns it back on.
        _dragTween.enabled = false;
        SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(RevertTween(stopTime));
    }

    IEnumerator RevertTween(float stopTime)
    {
        yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(_swipeTween.PlayAndWait(0.5f, stopTime, 5f));
        // Runs only after the tween finishes, so the index is read from the final anchors.
        RecalculateNodeIndex();
    }

    public void RecalculateNodeIndex()
    {
        // Extreme left is checked first and wraps to index 2 at the far right, flagged for new
        // content; extreme right likewise wraps to -2. If no anchor matches, the index stays and
        // the slot snaps back to its current position.
        if (Approximately(_thisTransform.anchorMin.x, _nodeExtremeLeft.anchorMin.x) && Approximately(_thisTransform.anchorMax.x, _nodeExtremeLeft.anchorMax.x))
        {
            _currentNodeIndex = 2;
            _requiresNewContent = true;
        }
        else if (Approximately(_thisTransform.anchorMin.x, _nodeMoreLeft.anchorMin.x) && Approximately(_thisTransform.anchorMax.x, _nodeMoreLeft.anchorMax.x))
        {
            _currentNodeIndex = -2;
        }
        else if (Approximately(_thisTransform.anchorMin.x, _nodeLeft.anchorMin.x) && Approximately(_thisTransform.anchorMax.x, _nodeLeft.anchorMax.x))
        {
            _currentNodeIndex = -1;
        }
        else if (Approximately(_thisTransform.anchorMin.x, _nodeCenter.anchorMin.x) && Approximately(_thisTransform.anchorMax.x, _nodeCenter.anchorMax.x))
        {
            _currentNodeIndex = 0;
        }
        else if (Approximately(_thisTransform.anchorMin.x, _nodeRight.anchorMin.x) && Approximately(_thisTransform.anchorMax.x, _nodeRight.anchorMax.x))
        {
            _currentNodeIndex = 1;
        }
        else if (Approximately(_thisTransform.anchorMin.x, _nodeMoreRight.anchorMin.x) && Approximately(_thisTransform.anchorMax.x, _nodeMoreRight.anchorMax.x))
        {
            _currentNodeIndex = 2;
        }
        else if (Approximately(_thisTransform.anchorMin.x, _nodeExtremeRight.anchorMin.x) && Approximately(_thisTransform.anchorMax.x, _nodeExtremeRight.anchorMax.x))
        {
            _currentNodeIndex = -2;
            _requiresNewContent = true;
        }
        UpdateTweenTransform();
    }

    bool Approximately(float a, float b)
    {
        // Anchors are fractions of the parent, so 0.01 is one percent of its width.
        return Mathf.Abs(a - b) < 0.01f;
    }

    void UpdateTweenTransform()
    {
        // Indexes outside -2..2 leave the anchors and tween targets untouched, but the drag tween
        // is still reset and enabled.
        switch (_currentNodeIndex)
        {
            case (-2):
                _thisTransform.anchorMin = new Vector2(_nodeMoreLeft.anchorMin.x, _nodeMoreLeft.anchorMin.y);
                _thisTransform.anchorMax = new Vector2(_nodeMoreLeft.anchorMax.x, _nodeMoreLeft.anchorMax.y);
                // Both tween parameters get the same targets, so the swipe tween needs at least
                // two entries.
                _swipeTween.tweenParameter[0].startTarget = _nodeLeft;
                _swipeTween.tweenParameter[0].destinationTarget = _nodeExtremeLeft;
                _swipeTween.tweenParameter[1].startTarget = _nodeLeft;
                _swipeTween.tweenParameter[1].destinationTarget = _nodeExtremeLeft;
                break;
            case (-1):
                _thisTransform.anchorMin = new Vector2(_nodeLeft.anchorMin.x, _nodeLeft.anchorMin.y);
                _thisTransform.anchorMax = new Vector2(_nodeLeft.anchorMax.x, _nodeLeft.anchorMax.y);
                _swipeTween.tweenParameter[0].startTarget = _nodeCenter;
                _swipeTween.tweenParameter[0].destinationTarget = _nodeMoreLeft;
                _swipeTween.tweenParameter[1].startTarget = _nodeCenter;
                _swipeTween.tweenParameter[1].destinationTarget = _nodeMoreLeft;
                break;
            case (0):
                _thisTransform.anchorMin = new Vector2(_nodeCenter.anchorMin.x, _nodeCenter.anchorMin.y);
                _thisTransform.anchorMax = new Vector2(_nodeCenter.anchorMax.x, _nodeCenter.anchorMax.y);
                _swipeTween.tweenParameter[0].startTarget = _nodeRight;
                _swipeTween.tweenParameter[0].destinationTarget = _nodeLeft;
                _swipeTween.tweenParameter[1].startTarget = _nodeRight;
                _swipeTween.tweenParameter[1].destinationTarget = _nodeLeft;
                break;
            case (1):
                _thisTransform.anchorMin = new Vector2(_nodeRight.anchorMin.x, _nodeRight.anchorMin.y);
                _thisTransform.anchorMax = new Vector2(_nodeRight.anchorMax.x, _nodeRight.anchorMax.y);
                _swipeTween.tweenParameter[0].startTarget = _nodeMoreRight;
                _swipeTween.tweenParameter[0].destinationTarget = _nodeCenter;
                _swipeTween.tweenParameter[1].startTarget = _nodeMoreRight;
                _swipeTween.tweenParameter[1].destinationTarget = _nodeCenter;
                break;
            case (2):
                _thisTransform.anchorMin = new Vector2(_nodeMoreRight.anchorMin.x, _nodeMoreRight.anchorMin.y);
                _thisTransform.anchorMax = new Vector2(_nodeMoreRight.anchorMax.x, _nodeMoreRight.anchorMax.y);
                _swipeTween.tweenParameter[0].startTarget = _nodeExtremeRight;
                _swipeTween.tweenParameter[0].destinationTarget = _nodeRight;
                _swipeTween.tweenParameter[1].startTarget = _nodeExtremeRight;
                _swipeTween.tweenParameter[1].destinationTarget = _nodeRight;
                break;
        }
        _dragTween.ResetTweenTime();
        _dragTween.enabled = true;
    }

    public void RemoveNodeContent(Transform hideNode = null)
    {
        if (hideNode == null)
        {
            gameObject.DestroyAllChildrenImmediate();
        }
        else
        {
            // The array holds this transform and every descendant. Only direct children pass the
            // parent check, and reparenting them does not change the array already collected.
            Transform[] transforms = gameObject.transform.GetComponentsInChildren<Transform>(true);
            foreach (Transform child in transforms)
            {
                if (child.parent == this.transform)
                {
                    // Passing false keeps each child's local values, so it takes its place
                    // relative to hideNode.
                    child.SetParent(hideNode, false);
                }
            }
        }
       
        _requiresNewContent = false;
        _dragTween.ResetTweenTime();
    }

    public UIDragToControlTween DragTween { get { return _dragTween; } }
}
