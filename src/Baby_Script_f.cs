/*
 * Reveals a randomly chosen baby when this object is clicked, then after a delay moves on to the
 * next step. In click mode a roll of 0–9 is stored in the static number, and msg decides the
 * mapping: for "bluemom" an odd roll shows the boy, for "pinkmom" an even roll does. With AsfScene
 * set, Start ignores clicks and reads that same static roll, showing boy if odd and girl
 * otherwise. If no click has rolled earlier in the session, number is still 0 and the girl shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;


public class Baby_Script_f : MonoBehaviour
{
    public GameObject nextPacket, currentPacket, boy, girl, boy2;

    public bool AsfScene;

    public GameObject stitches_layer;
    /// <summary>
    /// Static, so the last roll survives scene loads and is shared by every instance; Start reads
    /// it in AsfScene mode.
    /// </summary>
    static int number;
    public string msg;
    /// <summary>
    /// Counts clicks; only the first (i == 1) reveals a baby, and later clicks just log.
    /// </summary>
    public int i;
    // Start is called before the first frame update
    void Start()
    {
        if (AsfScene)
        {
            if (number % 2 != 0)

                boy.SetActive(true);
            else girl.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {



        if (Utility.isClicked_2D(GetComponent<BoxCollider2D>()) && !AsfScene)
        {
            number = Random.Range(0, 10);
            i++;
            Debug.Log("value of Eye is " + i);
            if (i == 1)
            {
                if (msg == "bluemom")
                {
                    if (number % 2 != 0)
                    {
                        // Destroys the collider that the click test above reads.
                        Destroy(gameObject.GetComponent<BoxCollider2D>());
                        ProjectManager.PlaySound(SoundName.baby_crying, false, 0);
                        ProjectManager.PlaySound(SoundName.its_a_boy, false, 0f);
                        boy.GetComponent<SpriteRenderer>().enabled = true;
                        boy.GetComponent<Animator>().enabled = true;
                        girl.GetComponent<SpriteRenderer>().enabled = false;
                        // Next_packet is invoked by name after 2.5 s so the cry and announcement
                        // can play first; renaming that method must be matched in this string.
                        Invoke("Next_packet", 2.5f);


                    }

                    else
                    {
                        Destroy(gameObject.GetComponent<BoxCollider2D>());
                        ProjectManager.PlaySound(SoundName.baby_crying, false, 0);
                        ProjectManager.PlaySound(SoundName.its_a_girl, false, 0f);
                        girl.GetComponent<SpriteRenderer>().enabled = true;
                        girl.GetComponent<Animator>().enabled = true;
                        boy.GetComponent<SpriteRenderer>().enabled = false;
                        Invoke("Next_packet", 2.5f);

                    }
                    
                }
                
                else if (msg == "pinkmom")
                {
                    if (number % 2 == 0)
                    {
                        Destroy(gameObject.GetComponent<BoxCollider2D>());
                        ProjectManager.PlaySound(SoundName.baby_crying, false, 0);
                        ProjectManager.PlaySound(SoundName.its_a_boy, false, 0f);
                        boy.GetComponent<Animator>().enabled = true;
                        boy.GetComponent<SpriteRenderer>().enabled = true;

                        girl.GetComponent<SpriteRenderer>().enabled = false;
                        Invoke("Next_packet", 2.5f);
                    }
                    else
                    {
                        Destroy(gameObject.GetComponent<BoxCollider2D>());
                        ProjectManager.PlaySound(SoundName.baby_crying, false, 0);
                        ProjectManager.PlaySound(SoundName.its_a_girl, false, 0f);
                        girl.GetComponent<SpriteRenderer>().enabled = true;
                        girl.GetComponent<Animator>().enabled = true;
                        boy.GetComponent<SpriteRenderer>().enabled = false;
                        Invoke("Next_packet", 2.5f);
                    }
                    
                }

            }
            else
            {
                print("Mojen");
                Debug.Log("value of Eye is " + i);

            }

        }

    }
    /// <summary>
    /// Shows the next packet and the stitches layer, hides this packet and stops the crying sound.
    /// </summary>
    void Next_packet()
    {
        nextPacket.SetActive(true);
        currentPacket.SetActive(false);
        stitches_layer.SetActive(true);
        ProjectManager.StopSound(SoundName.baby_crying);
    }
}
