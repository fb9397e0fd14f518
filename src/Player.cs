/*
 * Runs the player piece. Each frame it updates the count label and plays the spear sound once per
 * attack. When Battle.isdead is set, it spawns obj and then clears that flag. It shows objc when
 * Playercount equals manager.totalCount while clear is true. Dragging with the mouse moves the
 * piece under the cursor unless a battle is running, and releasing outside a battle returns it to
 * a fixed start point.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public GameObject thePlayer;
    [SerializeField]
    public static int Playercount = 2;
    public Text countText;
    public static bool clear = true;
    public GameObject m_goHpBar;
    public AudioClip spearSfx;
    public AudioSource mySfx;
    public GameManagerLogic manager;

    public GameObject obj;
    public GameObject objc;
    private bool spearhit;

    void Update()
    {
        m_goHpBar.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, 2, 0));
        countText.text = Playercount.ToString();

        // The early return skips the death and clear checks while an attack is running. The sound
        // plays once, on the attack's first frame.
        if (Battle.isattack)
        {
            if (!spearhit)
            {
                Spearhit();
            }
            spearhit = true;
            return;
        }
        else if (Battle.isdead)
        {
            Instantiate(obj, new Vector3(0,0,0), Quaternion.identity);
            // Flipping the flag back makes the spawn happen only once for each death.
            Battle.isdead = !Battle.isdead;
        }
        spearhit = false;

        // Example: with totalCount 9, reaching a Playercount of exactly 9 shows objc, while 10
        // does not.
        if (Playercount == manager.totalCount && clear)
        {
            objc.gameObject.SetActive(true);
        }

        if (!clear)
        {
            objc.gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        thePlayer = GameObject.Find("thePlayer");
        m_goHpBar = GameObject.Find("Canvas/Playercount");
    }
    private float distance = 10.0f;
    void OnMouseDrag()
    {
        if (Battle.isBattle == true)
        {
            return;
        }

        // distance is the depth in front of the camera used for the conversion to world space.
        Vector3 focusMe = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);

        Vector3 objPosition = Camera.main.ScreenToWorldPoint(focusMe);
        transform.position = objPosition;
    }

    void OnMouseUp()
    {
        if (Battle.isBattle == false)
        {
            // The same start point that ugui.OnClickrestart uses.
            transform.position = new Vector3(-10.5f, -21.1f, 0.0f);
        }
    }
    void Spearhit()
    {
        mySfx.PlayOneShot(spearSfx);
    }
}
