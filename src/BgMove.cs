/*
 * Drives a car-travel sequence with iTween. BgMoveDown resumes the tweens, slides bg to x = -12
 * over 4 s and spins the wheel parts, while ByMoveUp pauses them all and plays a brake sound, so
 * alternating these calls starts and stops the car. When the slide finishes, iTween calls
 * BgComplete, which sets b_complete so later ByMoveUp calls do nothing, switches to the zoomed car
 * view and loads the Shopping scene after 1.5 s. Every target is looked up by name with
 * GameObject.Find, so each one must exist and be active under that name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BgMove : MonoBehaviour
{
    
    private bool b_complete = false;
    public GameObject indicator;
    public void BgMoveDown()
    {
        if (indicator)
        {
            indicator.SetActive(false);
        }
        // Resuming undoes the pauses set in ByMoveUp.
        iTween.Resume(GameObject.Find("bg"));
        iTween.Resume(GameObject.Find("front"));
        iTween.Resume(GameObject.Find("back"));
        iTween.Resume(GameObject.Find("rim1"));
        iTween.Resume(GameObject.Find("rim2"));
        // oncompletetarget sends the BgComplete callback to this object, because that method lives
        // here and not on bg.
        iTween.MoveTo(GameObject.Find("bg"),
            iTween.Hash(
            "x", -12,
            "time", 4f,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "BgComplete",
            "oncompletetarget", gameObject));
        
        iTween.RotateBy(GameObject.Find("front"),
            iTween.Hash(
            "z", -360,
            "speed", 200,
            "easetype", iTween.EaseType.linear,
            "looptype", "loop"));
        
        iTween.RotateBy(GameObject.Find("back"),
            iTween.Hash(
            "z", -360,
            "speed", 200,
            "easetype", iTween.EaseType.linear,
            "looptype", "loop"));
        
        // The rims spin at speed 600, against 200 for front and back, and in the opposite
        // direction (+360 against -360).
        iTween.RotateBy(GameObject.Find("rim1"),
            iTween.Hash(
            "z", 360,
            "speed", 600,
            "easetype", iTween.EaseType.linear,
            "looptype", "loop"));
        
        iTween.RotateBy(GameObject.Find("rim2"),
            iTween.Hash(
            "z", 360,
            "speed", 600,
            "easetype", iTween.EaseType.linear,
            "looptype", "loop"));
        ProjectManager.PlaySound(SoundName.carstart, false, 0f);
        ProjectManager.PlaySound(SoundName.carrun, false, 0f);
        ProjectManager.StopSound( SoundName.carbreak);
    }
    void OnEnable()
    {
        // Reset on enable so that a re-enabled object can pause the car again.
        b_complete = false;
        ProjectManager.PlaySound(SoundName.gameplay, true, 0f);

    }
    public void ByMoveUp()
    {

        if (!b_complete)
        {
            if (indicator)
            {
                indicator.SetActive(true);
            }
            iTween.Pause(GameObject.Find("rim1"));
            iTween.Pause(GameObject.Find("rim2"));
            iTween.Pause(GameObject.Find("bg"));
            iTween.Pause(GameObject.Find("front"));
            iTween.Pause(GameObject.Find("back"));
            ProjectManager.StopSound(SoundName.carstart);
            ProjectManager.StopSound(SoundName.carrun);
            ProjectManager.PlaySound(SoundName.carbreak, false, 0f);

        }
    }
    /// <summary>
    /// Ends the drive; turning off the Button and Image keeps the player from starting it again.
    /// </summary>
    public void BgComplete()
    {
        b_complete = true;
        iTween.Pause(GameObject.Find("bg"));
        Destroy(indicator);
        GetComponent<Button>().interactable = false;
        GetComponent<Image>().enabled = false;
        Debug.Log("Reached Final Pos");
        GameObject.Find("car").SetActive(false);
        GameObject.FindGameObjectWithTag("zoomcar").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.FindGameObjectWithTag("carscreen").GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(WaitForSceneSelection());
        ProjectManager.StopSound(SoundName.carstart);
        ProjectManager.StopSound(SoundName.carrun);
        ProjectManager.StopSound(SoundName.carbreak);
        ProjectManager.StopSound(SoundName.gameplay);


    }
    IEnumerator WaitForSceneSelection()
    {
        ProjectManager.playparticles(Particle_name.Ending_celebrations);
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("Shopping");
    }
    void Update()
    {


    }
}
