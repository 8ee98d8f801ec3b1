using System;
using System.Linq;
using Assets._Scripts.All.Abstract.Interfaces;
using Assets._Scripts.All.Attributes;
using UnityEngine;

namespace Assets._Scripts.All
{
    [Selectable(DoubleCkicked = true)]
    internal class SelectSelecteble<T> where T : MonoBehaviour, ISelectable
    {
        private T _selectableItem;
        private T _lastSelectItem;

        private float _clickTime;

        private const float DoubleClickInterval = 0.5f;

        public SelectSelecteble()
        {
            OnDoubleClick += item =>
            {
                _lastSelectItem = null;
            };
        }

        public event Action<T> OnMouseButtonDown;
        public event Action<T> OnMouseButtonUp;
        public event Action<T> OnDoubleClick;

        public void Select()
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit raycastHit;
                if (Physics.Raycast(ray, out raycastHit, 500))
                {
                    if (!raycastHit.collider.GetComponent<T>())
                    {
                        return;
                    }

                    _selectableItem = raycastHit.collider.gameObject.GetComponent<T>();
                    if (_selectableItem == null) return;
                    if (_clickTime + DoubleClickInterval >= Time.time)
                    {
                        if (_lastSelectItem == _selectableItem && OnDoubleClick != null)
                        {
                            var attributes = typeof(T).GetCustomAttributes(true);
                            if (attributes.OfType<SelectableAttribute>().Any())
                            {
                                OnDoubleClick(_selectableItem);
                                _selectableItem = null;
                                _lastSelectItem = null;
                                return;
                            }
                            else
                            {
                                OnDoubleClick(_selectableItem);
                            }
                        }
                    }

                    _clickTime = Time.time;
                    _lastSelectItem = _selectableItem;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (_selectableItem != null)
                {
                    _selectableItem.Select();
                    _selectableItem = null;
                }
            }
        }
    }
}
