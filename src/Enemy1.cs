/*
 * Runs one enemy of the second kind. Any trigger contact sets the shared attack flag, and a player
 * whose count is larger marks enemy1dead after one second. Update positions the count label, hides
 * theEnemy1 and its label on death, copies the flags to the Animator, and pays Enemycount1 into
 * Player.Playercount once per stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enemy1 : MonoBehaviour
{
    public Animator animator;
    /// <summary>
    /// The flags are static and shared across instances. ugui.OnClicknext clears enemy1dead and
    /// alreadydead1.
    /// </summary>
    public static bool enemy1dead;
    public static bool isattack;
    public static bool alreadydead1;
    public GameObject theEnemy1;
    public Text countText;
    public GameObject m_goHpBar;
    public bool end = false;

    private void Start()
    {
        theEnemy1 = GameObject.Find("theEnemy1");
        m_goHpBar = GameObject.Find("Canvas/Enemy1count");
        end = false;
    }
    private void Awake()
    {
        animator = GetComponent<Animator>();
    }
    public int Enemycount1 = 2;
    /// <summary>
    /// No component check is made here, so contact with any collider sets isattack and may start
    /// WaitForIt.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
            isattack = true;
            if (Player.Playercount > Enemycount1)
            {
                StartCoroutine(WaitForIt());
            }
    }
    IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(1);
        enemy1dead = true;
    }
    IEnumerator Waitdead()
    {
        yield return new WaitForSeconds(1.5f);
        isattack = false;
    }
    IEnumerator dead()
    {
        yield return new WaitForSeconds(0.5f);
    }

    void Update()
    {       
        // Offset of 0.5 world units above this object, converted to screen coordinates for the
        // canvas label.
        m_goHpBar.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, 0.5f, 0));
        countText.text = Enemycount1.ToString();

        if (enemy1dead && !end)
        {
            animator.SetBool("enemy1dead",true);
            theEnemy1.gameObject.SetActive(false);
            m_goHpBar.gameObject.SetActive(false);
        }

        // While enemy1dead is false, the enemy and its label are enabled again on each frame.
        if (!enemy1dead)
        {
            theEnemy1.gameObject.SetActive(true);
            m_goHpBar.gameObject.SetActive(true);
        }

        if (!isattack)
        {
            animator.SetBool("isattack",false);
        }

        if (isattack)
        {
            animator.SetBool("isattack", true);
        }

        // alreadydead1 turns true here, so the reward is added only once until ugui.OnClicknext
        // clears it. Example: a Playercount of 4 with an Enemycount1 of 2 becomes 6.
        if (enemy1dead && !alreadydead1)
        {
            Player.Playercount = Player.Playercount + Enemycount1;
            alreadydead1 = !alreadydead1;
        }
    }
}
