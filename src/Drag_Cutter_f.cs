/*
 * Drives a cutting step. A collision swaps the cutter icon for the cutter sprite, pressing shows
 * the first layer, and dragging slides the cutter along x only. Reaching posX finishes the cut: it
 * hides the current packet, the marker line and the optional extra object, then shows the next
 * packet.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drag_Cutter_f : MonoBehaviour
{
    public GameObject Cutter_icon, Cutter;
    public GameObject indication, indication1;

    public GameObject Current_Packet, Next_Packet;
    public GameObject Marker_line_Packet, first_layer_Packet,blood_layer_Packet;
    public float moveAway = 1.5f;
    public float posX;


    public GameObject otherGameObject;

    private Vector2 offset;


    private float distance = 10f;
    private float x, y, z;

    private Vector3 initialPos = Vector3.zero;

    void Start()
    {
        initialPos = this.gameObject.transform.position;
    }

    void OnMouseDrag()
    {
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePos);

        // Clamp's upper bound is the current x, so the cutter can only move toward posX and never
        // back. From x = 3 with posX = -2, a pointer at 5 leaves it at 3, while one at 1 moves it
        // to 1. offset stays zero here.
        transform.position = new Vector2(Mathf.Clamp(worldPos.x + offset.x, posX, transform.position.x), transform.position.y);

        // Exact equality works because Clamp returns posX itself once the pointer passes it; the
        // activeSelf check makes this block run only once.
        if (transform.position.x == posX && Current_Packet.activeSelf)
        {
            Cutter.GetComponent<SpriteRenderer>().enabled = false;
            Current_Packet.SetActive(false);
            Marker_line_Packet.SetActive(false);

            if (otherGameObject)
            {
                otherGameObject.SetActive(false);
            }

            if (Next_Packet)
            {
                Next_Packet.SetActive(true);
            }

            ProjectManager.playparticles(Particle_name.Task_Complition);
            print("Unable To Reach Here");
        }
    }

    void OnMouseDown()
    {
        Debug.Log("Cutter Tool");
        first_layer_Packet.SetActive(true);
    }
    private void OnMouseUp()
    {
        ProjectManager.StopSound(SoundName.skin_cut);

    }

    void OnCollisionEnter2D(Collision2D col)
    {

        ProjectManager.PlaySound(SoundName.dragdrop, false, 0f);
        Cutter_icon.GetComponent<SpriteRenderer>().enabled = false;
        Cutter.GetComponent<SpriteRenderer>().enabled = true;
        if (indication) indication.SetActive(false);
        if (indication1 != null)
        {
            indication1.SetActive(false);

           

        }

    }
}
