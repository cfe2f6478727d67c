using UnityEngine;

/// <summary>
/// When enabled, hides the hand's sprite and shows it again after delay seconds, once the dropped
/// item has settled.
/// </summary>
public class IndicatorDelay : MonoBehaviour
{
    public float delay = 2f;

    void OnEnable()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        Invoke("Show", delay);
    }

    void Show()
    {
        GetComponent<SpriteRenderer>().enabled = true;
    }
}
