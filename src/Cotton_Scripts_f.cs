/*
 * Handles the cotton step. Dropping the item onto this object's collider hides the hint and icon
 * and starts the cotton and medicine animations, while pressing and releasing turn a particle
 * effect off and on. ForNextPacket moves on to the next packet and shows the line, null-checking
 * each reference.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Cotton_Scripts_f : MonoBehaviour
{
    public GameObject nextPacket, currentPacket;
    public GameObject cotton, cotton_icon;

    public GameObject medicien;


    public GameObject line, indication, particle;



    private void OnMouseDown()
    {
        if (particle)
        {
            particle.SetActive(false);
        }
    }
    private void OnMouseUp()
    {
        if (particle)
        {
            particle.SetActive(true);
        }
    }
    void OnEnable()
    {
        ProjectManager.StopSound(SoundName.mainmenu);
        ProjectManager.StopSound(SoundName.selection);


    }


    // Update is called once per frame
    void Update()
    {


    }
    /// <summary>
    /// Runs on every 2D collision, so each contact replays the sounds and re-enables the animators.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {

        ProjectManager.PlaySound(SoundName.dragdrop, false, 0f);
        ProjectManager.PlaySound(SoundName.cotton, false, 0f);
        indication.SetActive(false);
        cotton.GetComponent<SpriteRenderer>().enabled = true;
        cotton.GetComponent<Animator>().enabled = true;
        medicien.GetComponent<SpriteRenderer>().enabled = true;
        medicien.GetComponent<Animator>().enabled = true;
        cotton_icon.SetActive(false);
       
    }

    void ForNextPacket()
    {
        // The completion particles play only when a next packet is assigned.
        if (nextPacket)
        {
            ProjectManager.playparticles(Particle_name.Task_Complition);
            nextPacket.SetActive(true);
        }
        if (currentPacket)
        {
            currentPacket.SetActive(false);
        }
        if (line)
        {
            line.SetActive(true);
        }
        ProjectManager.StopSound(SoundName.cotton);
    }
}
