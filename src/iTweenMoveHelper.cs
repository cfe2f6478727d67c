using UnityEngine;

/// <summary>
/// While enabled, loops its object's move to target, to show the drag to make.
/// </summary>
public class iTweenMoveHelper : MonoBehaviour
{
    public Vector2 target;
    public float time = 1f;

    void OnEnable()
    {
        iTween.MoveTo(gameObject,
            iTween.Hash(
            "x", target.x,
            "y", target.y,
            "time", time,
            "easetype", iTween.EaseType.linear,
            "looptype", "loop"));
    }
}
