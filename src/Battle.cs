/*
 * Handles the player side of a fight. Touching an object that carries Enemy, Enemy1 or Enemy2 sets
 * the static isBattle and isattack flags. If the player's count is not larger than that enemy's
 * count, isdead is set 1.5 seconds later. isBattle drops back to false after 1.5 seconds, and
 * other scripts read and clear these shared flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Battle : MonoBehaviour
{
    public static bool isdead;
    public static bool isattack;
    /// <summary>
    /// While this is true, Player.OnMouseDrag ignores dragging.
    /// </summary>
    public static bool isBattle;

    public void Start()
    {
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        Enemy Enemy = other.gameObject.GetComponent<Enemy>();
        if (Enemy != null)
        {
            isBattle = true;
            StartCoroutine(NotBattle());
            isattack = true;

            // A tie also loses: Playercount 2 against Enemycount 2 starts Dead().
            if (Player.Playercount <= Enemy.Enemycount)
            {
                StartCoroutine(Dead());
            }
        }
        Enemy1 Enemy1 = other.gameObject.GetComponent<Enemy1>();
        if (Enemy1 != null)
        {
            isBattle = true;
            StartCoroutine(NotBattle());
            isattack = true;
            if (Player.Playercount <= Enemy1.Enemycount1)
            {
                StartCoroutine(Dead());
            }
        }

        Enemy2 Enemy2 = other.gameObject.GetComponent<Enemy2>();
        if (Enemy2 != null)
        {
            isBattle = true;
            StartCoroutine(NotBattle());
            isattack = true;
            if (Player.Playercount <= Enemy2.Enemycount2)
            {
                StartCoroutine(Dead());
            }
        }
    }
    IEnumerator NotBattle()
    {
        yield return new WaitForSeconds(1.5f);
        isBattle = false;
    }
    IEnumerator Dead()
    {
        yield return new WaitForSeconds(1.5f);
        isdead = true;
    }
}
