/*
 * Reports the minimap radius as the smaller of the x and y distances from the pivot to the
 * bottom-left local corner. The RectTransform is fetched once and cached.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{

    private RectTransform _innerMapRect;
    public RectTransform InnerMapRect
    {
        get
        {
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }


    public float getMapRadius()
    {
        float rad;
        Vector3[] corners = new Vector3[4];
        InnerMapRect.GetLocalCorners(corners);
        // With a centered pivot, a 200 by 100 rect has corner 0 at (-100, -50), so the radius is
        // 50.
        if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
        {
            rad = Mathf.Abs(corners[0].x);
        }
        else
        {
            rad = Mathf.Abs(corners[0].y);
        }
        return rad;
    }
}
