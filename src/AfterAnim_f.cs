using UnityEngine;

public class AfterAnim_f : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }
    void Update()
    {

    }
   public void AfterAnim()
    {
    }
    /// <summary>
    /// Meant to be called as an animation event, so the sound starts at a set frame of the clip.
    /// </summary>
    public void After_AnimSpray()
    {
        ProjectManager.PlaySound(SoundName.spray, false, 0f);
    }
    public void After_Animbandage()
    {
        ProjectManager.PlaySound(SoundName.bandage, false, 0f);
    }
}
