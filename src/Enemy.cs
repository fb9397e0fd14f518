/*
 * Drives one enemy. A trigger from a Player sets the shared attack flag, and if the player's count
 * is larger than Enemycount, the static enemydead flag is set one second later. Each frame, Update
 * keeps the count label above the enemy, copies the flags onto the Animator, hides or shows the
 * enemy and its label, and adds Enemycount to Player.Playercount once per death, guarded by
 * alreadydead. These flags are static, so all Enemy instances share them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    public Animator animator;
    public static bool enemydead;
    public static bool isattack;
    /// <summary>
    /// alreadydead keeps the count reward to once a stage; ugui.OnClicknext clears it.
    /// </summary>
    public static bool alreadydead;
    public GameObject theEnemy;
    public Text countText;
    public GameObject m_goHpBar;
    public bool end = false;


    private void Start()
    {
        theEnemy = GameObject.Find("theEnemy");
        m_goHpBar = GameObject.Find("Canvas/Enemycount");

    }
    private void Awake()
    {
        animator = GetComponent<Animator>();
    }
    public int Enemycount = 2;

    private void OnTriggerEnter2D(Collider2D other)
    {
        Player player = other.gameObject.GetComponent<Player>();
        if (player != null)
        {
            isattack = true;
            // This test is strictly greater, so a tie starts nothing here; on a tie, Battle sets
            // isdead instead.
            if (Player.Playercount > Enemycount)
            {
                StartCoroutine(WaitForIt());
            }
        }
    }
    IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(1);
        enemydead = true;
    }
    IEnumerator Waitdead()
    {
        yield return new WaitForSeconds(0.5f);
        isattack = false;
    }

    void Update()
    {
        // Puts the label 0.5 world units above the enemy, converted into screen pixels.
        m_goHpBar.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, 0.5f, 0));
        countText.text = Enemycount.ToString();

        if (isattack)
        {
            animator.SetBool("attack", true);
        }

        if (!isattack)
        {
            animator.SetBool("attack", false);
        }

        if (enemydead && !end)
        {
            animator.SetBool("enemydead", true);
            // theEnemy and m_goHpBar are the scene objects found by name in Start.
            theEnemy.gameObject.SetActive(false);
            m_goHpBar.gameObject.SetActive(false);
        }

        if (!enemydead)
        {
            theEnemy.gameObject.SetActive(true);
            m_goHpBar.gameObject.SetActive(true);
        }
        if(enemydead && !alreadydead)
        {
            // Example: a Playercount of 5 that beats an Enemycount of 2 becomes 7, and flipping
            // alreadydead stops this addition from happening again.
            Player.Playercount = Player.Playercount + Enemycount;
            alreadydead = !alreadydead;
        }
    }
}
