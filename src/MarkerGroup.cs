/*
 * Hands minimap code this object's RectTransform, fetching it on first access and caching it
 * afterward.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{
    RectTransform _rectTransform;
    public RectTransform MarkerGroupRect
    {
        get
        {
            if(!_rectTransform)
            { 
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }
}
