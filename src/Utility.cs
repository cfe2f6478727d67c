using UnityEngine;

public static class Utility
{
    /// <summary>
    /// True on the frame the pointer is pressed over the collider; false for a null or destroyed one.
    /// </summary>
    public static bool isClicked_2D(BoxCollider2D collider)
    {
        return collider && Input.GetMouseButtonDown(0)
            && collider.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }
}
