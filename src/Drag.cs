/*
 * Lets the player drag an item into a rectangular drop zone, which places it in a cart and
 * advances a chain of hand hints. OnMouseDown stores the start position and a pointer offset,
 * OnMouseDrag follows the pointer and tests the zone each frame, and OnMouseUp hides the item and
 * snaps it back, so a miss returns it. The first frame inside the zone parents the item to cart1,
 * or to cart2 when secondTrolly is set, and destroys this component so the item stays there. The
 * static count links all instances into one sequence of hints named 1hand to 6hand.
 */
using UnityEngine;

/// <summary>
/// Unity mouse events need a collider; this one is also disabled after a successful drop.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Optional object that is activated on a successful drop; a null value is skipped.
    /// </summary>
    public GameObject nextItem;
    /// <summary>
    /// Start position captured on press and restored on release.
    /// </summary>
    public Vector3 objectPosition;

    /// <summary>
    /// Never assigned, so its z is 0 and every ScreenToWorldPoint call here uses a depth of 0.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the pointer at press time; it is added back while
    /// dragging so the item does not jump to the pointer.
    /// </summary>
    private Vector3 offset;
    private GameObject RedChild;
    /// <summary>
    /// This field hides the inherited Component.tag. A bare tag here means this inspector string,
    /// while transform.tag is the object's real Unity tag, and a drop only counts when the two
    /// match.
    /// </summary>
    public string tag;
    /// <summary>
    /// Bounds of the drop zone, all exclusive: x must lie in (poxXGre, posXLess) and y in (posYGre,
    /// posYLess). With poxXGre 2, posXLess 5, posYGre -1 and posYLess 1, a point at (3, 0) counts
    /// but (5, 0) does not.
    /// </summary>
    public float poxXGre, posYGre, posXLess, posYLess;
    /// <summary>
    /// Chooses the destination parent: cart1 when false, cart2 when true.
    /// </summary>
    public bool secondTrolly;
    /// <summary>
    /// Local position that the first child tweens to after the drop.
    /// </summary>
    public float childPosX, childPosY;

    #region Events
    /// <summary>
    /// Optional hooks for other scripts, raised on press, on every drag frame and on release; each
    /// is null when nobody has subscribed.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    #endregion
    void OnMouseDown()
    {
        ProjectManager.PlaySound(SoundName.buttonpress, false, 0f);
        // Uses the same depth as OnMouseDrag, so the offset and the drag positions are computed in
        // the same plane.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        if (ActionDownEvent != null)
            ActionDownEvent();
        
            // The sprite shows only while the item is held; OnMouseUp hides it again.
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
        objectPosition = gameObject.transform.position;
    }
    /// <summary>
    /// Static and shared by every Drag, so drops across all items form one sequence. Being static,
    /// it also outlives scene loads, and this class only ever increments it.
    /// </summary>
    public static int count = 0;
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Moves the item first, then tests the zone against the new position in the same frame.
        transform.position = curPosition;

        if (ActionMoveEvent != null)
            ActionMoveEvent();

        if (!secondTrolly)
        {
            if (transform.tag == tag)
            {
                if (gameObject.transform.position.x > poxXGre)
                {
                    if (gameObject.transform.position.x < posXLess)
                    {
                        if (gameObject.transform.position.y > posYGre)
                        {
                            if (gameObject.transform.position.y < posYLess)
                            {
                                ProjectManager.playparticles(Particle_name.Task_Complition);
                                if (nextItem)
                                {
                                    nextItem.SetActive(true);
                                }
                                Debug.Log("I'm From 1nd trolly");
                                ProjectManager.PlaySound(SoundName.dragdrop, false, 0f);

                                // Hides the hint for the current step before count changes; at
                                // count 6 or above none of these tests match and no hint changes.
                                if (count == 0)
                                {
                                    GameObject.Find("1hand").SetActive(false); 
                                }

                                if (count == 1)
                                { GameObject.Find("2hand").SetActive(false);
                                }

                                if (count == 2)
                                {
                                    GameObject.Find("3hand").SetActive(false);
                                }

                                if (count == 3)
                                {
                                    GameObject.Find("4hand").SetActive(false);
                                }

                                if (count == 4)
                                {
                                    GameObject.Find("5hand").SetActive(false);
                                }

                                if (count == 5)
                                {
                                    GameObject.Find("6hand").SetActive(false);
                                }

                                // Worked step: with count 0 the drop hides 1hand, count becomes 1,
                                // and the block below reveals 2hand by enabling its renderer,
                                // iTweenMoveHelper and IndicatorDelay. After the sixth drop count
                                // is 6 and no further hint is shown.
                                count++;

                                if (count == 1)
                                {
                                    // GameObject.Find only returns active objects, so each hint
                                    // object must stay active, with only its components disabled,
                                    // until its turn.
                                    GameObject.Find("2hand").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("2hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                    GameObject.Find("2hand").GetComponent<IndicatorDelay>().enabled = true;
                                }

                                if (count == 2)
                                {
                                    GameObject.Find("3hand").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("3hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                    GameObject.Find("3hand").GetComponent<IndicatorDelay>().enabled = true;
                                }

                                if (count == 3)
                                {
                                    GameObject.Find("4hand").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("4hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                    GameObject.Find("4hand").GetComponent<IndicatorDelay>().enabled = true;
                                }

                                if (count == 4)
                                {
                                    GameObject.Find("5hand").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("5hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                    GameObject.Find("5hand").GetComponent<IndicatorDelay>().enabled = true;
                                }

                                if (count == 5)
                                {
                                    GameObject.Find("6hand").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("6hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                    GameObject.Find("6hand").GetComponent<IndicatorDelay>().enabled = true;
                                }


                                // The item's own sprite and collider are switched off, and its
                                // first child, which must exist, is shown in its place.
                                gameObject.GetComponent<SpriteRenderer>().enabled = false;
                                gameObject.GetComponent<BoxCollider>().enabled = false;
                                gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;

                                // Destroy takes effect after this frame, so the rest of this
                                // method still runs. Afterwards no OnMouseUp arrives, so the item
                                // is not snapped back to objectPosition.
                                Destroy(gameObject.GetComponent<Drag>());
                                // islocal makes childPosX and childPosY local to this object,
                                // which is reparented below.
                                iTween.MoveTo(gameObject.transform.GetChild(0).gameObject,
                                    iTween.Hash(
                                    "x", childPosX,
                                    "y", childPosY,
                                    "time", 2f,
                                    "islocal", true,
                                    "easetype", iTween.EaseType.easeInOutBack));

                                Debug.Log("I'm From 2nd trolly");

                                // Parenting to cart1 makes the placed item move with that cart;
                                // the name must match an active object.
                                gameObject.transform.parent = GameObject.Find("cart1").transform;
                               
                                Debug.Log("value of Count is " + count);

                            }
                        }
                    }
                }
            }
        }
        else if (transform.tag == tag)
        {
            if (gameObject.transform.position.x > poxXGre)
            {

                if (gameObject.transform.position.x < posXLess)
                {

                    if (gameObject.transform.position.y > posYGre)
                    {
                        if (gameObject.transform.position.y < posYLess)
                        {
                            ProjectManager.playparticles(Particle_name.Task_Complition);
                            ProjectManager.PlaySound(SoundName.dragdrop, false, 0f);
                            if (nextItem)
                            {
                                nextItem.SetActive(true);
                            }

                            if (count == 0)
                            {
                                GameObject.Find("1hand").SetActive(false);
                            }

                            if (count == 1)
                            {
                                GameObject.Find("2hand").SetActive(false);
                            }
                            if (count == 2)
                            {
                                GameObject.Find("3hand").SetActive(false);
                            }

                            if (count == 3)
                            {
                                GameObject.Find("4hand").SetActive(false);
                            }

                            if (count == 4)
                            {
                                GameObject.Find("5hand").SetActive(false);
                            }

                            if (count == 5)
                            {
                                GameObject.Find("6hand").SetActive(false);
                            }

                            count++;

                            if (count == 1)
                            {
                                GameObject.Find("2hand").GetComponent<SpriteRenderer>().enabled = true;
                                GameObject.Find("2hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                GameObject.Find("2hand").GetComponent<IndicatorDelay>().enabled = true;
                            }

                            if (count == 2)
                            {
                                GameObject.Find("3hand").GetComponent<SpriteRenderer>().enabled = true;
                                GameObject.Find("3hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                GameObject.Find("3hand").GetComponent<IndicatorDelay>().enabled = true;
                            }

                            if (count == 3)
                            {
                                GameObject.Find("4hand").GetComponent<SpriteRenderer>().enabled = true;
                                GameObject.Find("4hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                GameObject.Find("4hand").GetComponent<IndicatorDelay>().enabled = true;
                            }

                            if (count == 4)
                            {
                                GameObject.Find("5hand").GetComponent<SpriteRenderer>().enabled = true;
                                GameObject.Find("5hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                GameObject.Find("5hand").GetComponent<IndicatorDelay>().enabled = true;
                            }

                            if (count == 5)
                            {
                                GameObject.Find("6hand").GetComponent<SpriteRenderer>().enabled = true;
                                GameObject.Find("6hand").GetComponent<iTweenMoveHelper>().enabled = true;
                                GameObject.Find("6hand").GetComponent<IndicatorDelay>().enabled = true;
                            }



                            gameObject.GetComponent<SpriteRenderer>().enabled = false;
                            gameObject.GetComponent<BoxCollider>().enabled = false;
                            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;

                            Destroy(gameObject.GetComponent<Drag>());
                            iTween.MoveTo(gameObject.transform.GetChild(0).gameObject,
                                iTween.Hash(
                                "x", childPosX,
                                "y", childPosY,
                                "time", 2f,
                                "islocal", true,
                                "easetype", iTween.EaseType.easeInOutBack));

                            gameObject.transform.parent = GameObject.Find("cart2").transform;

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Any release while this component still exists hides the sprite and returns the item to its
    /// press position, which is how a drop outside the zone is undone.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
            ActionUpEvent();
        
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.transform.position = objectPosition;
    }
}
