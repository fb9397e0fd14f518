/*
 * A Battle subclass that also caches its own Animator in Awake.
 */
using UnityEngine;

public class EnemyAnimator : Battle
{
    Animator animator; 

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }
}
