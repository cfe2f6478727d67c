using UnityEngine;

/// <summary>
/// Hides its own object endTime seconds after each enable, so it can be reused by re-enabling.
/// </summary>
public class deactivationAfterTime : MonoBehaviour
{
    public float endTime;

    private float time;
    private bool isStart;

    // Start is called before the first frame update
    
        void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            time += Time.deltaTime;

            if(time >= endTime)
            {
                gameObject.SetActive(false);
                time = 0;
                isStart = false;
            }
        }
    }

    private void OnEnable()
    {
        isStart = true;
        // Restarts the timer on every enable so a re-enable before expiry gets the full time
        // again.
        time = 0;
    }
}
