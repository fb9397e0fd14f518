/*
 * Runs one enemy of the third kind, using its own static flags enemy2dead, isattack and
 * alreadydead2. A trigger sets isattack, and beating the count sets enemy2dead one second later.
 * Update then hides theEnemy2 and its label, updates the Animator, and adds Enemycount2 to the
 * player's count once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enemy2 : MonoBehaviour
{
    public Animator animator;
    public static bool enemy2dead;
    public static bool isattack;
    public static bool alreadydead2;
    public GameObject theEnemy2;
    public Text countText;
    public GameObject m_goHpBar;
    public bool end = false;

    private void Start()
    {
        theEnemy2 = GameObject.Find("theEnemy2");
        m_goHpBar = GameObject.Find("Canvas/Enemy2count");

    }
    private void Awake()
    {
        animator = GetComponent<Animator>();
    }
    public int Enemycount2 = 2;

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any collider entering sets the flag, because the other object is not checked for a
        // Player component.
        isattack = true;
        if (Player.Playercount > Enemycount2)
        {
            StartCoroutine(WaitForIt());
        }
    }
    IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(1);
        enemy2dead = true;
    }
    IEnumerator Waitdead()
    {
        yield return new WaitForSeconds(1.5f);
        isattack = false;
    }

    void Update()
    {
        m_goHpBar.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, 0.5f, 0));
        countText.text = Enemycount2.ToString();

        // theEnemy2 and m_goHpBar come from GameObject.Find in Start, so they are the objects
        // named in the scene.
        if (enemy2dead && !end)
        {
            animator.SetBool("enemy2dead", true);
            theEnemy2.gameObject.SetActive(false);
            m_goHpBar.gameObject.SetActive(false);
        }

        if (!enemy2dead)
        {
            theEnemy2.gameObject.SetActive(true);
            m_goHpBar.gameObject.SetActive(true);
        }

        if (!isattack)
        {
            animator.SetBool("isattack", false);
        }

        if (isattack)
        {
            animator.SetBool("isattack", true);
        }
        if (enemy2dead && !alreadydead2)
        {
            // Example: a Playercount of 3 beating an Enemycount2 of 2 becomes 5, and then
            // alreadydead2 blocks any repeat.
            Player.Playercount = Player.Playercount + Enemycount2;
            alreadydead2 = !alreadydead2;
        }
    }
}
