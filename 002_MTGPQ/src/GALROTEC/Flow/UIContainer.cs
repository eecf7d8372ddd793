using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GALROTEC.Flow
{
    /// <summary>
    /// A virtualised list: a few instances of the item's prefab show the data in view, and are assigned again as the content scrolls
    /// </summary>
    public abstract class UIContainer<TData, TItem> : UIContainerBase, IBeginDragHandler, IDragHandler, IEndDragHandler where TItem : ItemBase
    {
        [SerializeField]
        private TItem _itemPrefab;

        private readonly List<TData> _data = new List<TData>();
        private readonly List<TItem> _virtualElements = new List<TItem>();
        private float _position;
        private float? _targetPosition;
        private int _currentIndex;

        public List<TData> Data { get { return _data; } }

        public bool IsDragging { get; private set; }

        private void Start()
        {
            RebindDrivenProperties();
            DoStart();
        }

        protected virtual void DoStart() { }

        protected abstract void Assign(TItem item, int index);

        protected virtual void DoOnItemClicked(ItemBase item) { }

        public void Add(IEnumerable<TData> data)
        {
            _data.AddRange(data);
            Invalidate();
        }

        public override void OnItemClicked(ItemBase item, PointerEventData eventData) => DoOnItemClicked(item);

        public override int GetCurrentIndex() => _currentIndex;

        public override void GoToElement(int index) => _targetPosition = ClampIndex(index);

        public override void GoToElementImmediate(int index)
        {
            _targetPosition = null;
            SetPosition(ClampIndex(index));
        }

        public override void Previous() => Previous(1);
        public override void PreviousImmediate() => PreviousImmediate(1);
        public override void Previous(int offset) => GoToElement(_currentIndex - offset);
        public override void PreviousImmediate(int offset) => GoToElementImmediate(_currentIndex - offset);
        public override void Next() => Next(1);
        public override void NextImmediate() => NextImmediate(1);
        public override void Next(int offset) => GoToElement(_currentIndex + offset);
        public override void NextImmediate(int offset) => GoToElementImmediate(_currentIndex + offset);

        protected override void ResetVirtualElements()
        {
            foreach (TItem item in _virtualElements)
            {
                Destroy(item.gameObject);
            }
            _virtualElements.Clear();
            Invalidate(true);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            IsDragging = true;
            _targetPosition = null;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (_virtualElements.Count == 0)
            {
                return;
            }
            // the content follows the pointer along the elements' step
            Vector2 step = Positioning.GetItemDelta(_virtualElements[0]);
            SetPosition(_position - Vector2.Dot(eventData.delta, step) / step.sqrMagnitude * DragRate);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            IsDragging = false;
            GoToElement(Mathf.RoundToInt(_position));
        }

        private int ClampIndex(int index) => Mathf.Clamp(index, 0, Mathf.Max(_data.Count - 1, 0));

        private void SetPosition(float position)
        {
            _position = position;
            int index = ClampIndex(Mathf.RoundToInt(position));
            if (index != _currentIndex)
            {
                _currentIndex = index;
                OnIndexChanged.Invoke(index);
            }
            Invalidate();
        }

        private void Update()
        {
            if (_targetPosition.HasValue && !IsDragging)
            {
                // eases to the element in about the deceleration rate's time
                float position = Mathf.Lerp(_position, _targetPosition.Value, Mathf.Clamp01(Time.deltaTime / DecelerationRate));
                if (Mathf.Abs(position - _targetPosition.Value) < 0.001f)
                {
                    position = _targetPosition.Value;
                    _targetPosition = null;
                }
                SetPosition(position);
            }
        }

        private void LateUpdate()
        {
            if (!Invalidated)
            {
                return;
            }
            Invalidated = false;

            int multiplier = Positioning.ItemMultiplier();
            while (_virtualElements.Count < MaxVisibleCount * multiplier)
            {
                TItem newItem = Instantiate(_itemPrefab, ContentRoot);
                newItem.Container = this;
                newItem.Index = -1;
                _virtualElements.Add(newItem);
            }

            int line = Mathf.FloorToInt(_position);
            int firstIndex = Mathf.Max(line * multiplier, 0);
            IndexInterval visibleElements = new IndexInterval(firstIndex, Mathf.Min(firstIndex + _virtualElements.Count, _data.Count) - 1);

            // the elements still in view keep their data, the others take the indices that came into view
            Queue<TItem> freeElements = new Queue<TItem>();
            HashSet<int> shownIndices = new HashSet<int>();
            foreach (TItem item in _virtualElements)
            {
                if (item.Index >= visibleElements.FirstIndex && item.Index <= visibleElements.LastIndex)
                {
                    shownIndices.Add(item.Index);
                    if (ForceAssign)
                    {
                        Assign(item, item.Index);
                    }
                }
                else
                {
                    freeElements.Enqueue(item);
                }
            }
            ForceAssign = false;
            for (int index = visibleElements.FirstIndex; index <= visibleElements.LastIndex; index++)
            {
                if (!shownIndices.Contains(index))
                {
                    TItem item = freeElements.Dequeue();
                    item.Index = index;
                    Assign(item, index);
                }
            }
            foreach (TItem item in freeElements)
            {
                item.Index = -1;
                item.gameObject.SetActive(false);
            }

            Positioning.OrderElements(_virtualElements, visibleElements, visibleElements);
            foreach (TItem item in _virtualElements)
            {
                if (item.Index >= 0)
                {
                    item.gameObject.SetActive(true);
                    Positioning.PlaceElement(item, visibleElements, visibleElements, item.Index - visibleElements.FirstIndex, _position - line);
                }
            }
        }
    }
}
