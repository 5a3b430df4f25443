// Stand-in for UnityEngine.UI.GraphicRaycaster: hits the active graphics under its canvas whose
// rect, from anchoredPosition, pivot and sizeDelta, holds the point.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GraphicRaycaster : Behaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Hit(transform, eventData.position, resultAppendList);
        }

        private static void Hit(Transform parent, Vector2 point, List<RaycastResult> results)
        {
            // Hits are appended in depth-first hierarchy order with no sorting, unlike Unity,
            // which sorts them so the topmost graphic comes first.
            foreach (Transform child in parent.Children)
            {
                if (!child.gameObject.activeInHierarchy)
                {
                    continue;
                }
                Graphic graphic = child.GetComponent<Graphic>();
                RectTransform rect = (RectTransform)child;
                Vector2 position = child.position;
                Rect area = new Rect(position.x - rect.pivot.x * rect.sizeDelta.x, position.y - rect.pivot.y * rect.sizeDelta.y, rect.sizeDelta.x, rect.sizeDelta.y);
                if (graphic != null && graphic.raycastTarget && area.Contains(point))
                {
                    results.Add(new RaycastResult { gameObject = child.gameObject });
                }
                Hit(child, point, results);
            }
        }
    }
}
