/*
 * Exposes this object's RectTransform, fetched once on first access and cached; RequireComponent
 * ensures GetComponent finds one.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Marker Group"), RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{
	private RectTransform _rectTransform;
	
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
