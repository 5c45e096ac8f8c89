/*
 * Moves a tooltip rectangle to the mouse position every frame.
 */
using UnityEngine;


public class ToolTip : MonoBehaviour
{
    public RectTransform toolTip;

    void Update()
    {
        toolTip.anchoredPosition = Input.mousePosition;
    }
}
