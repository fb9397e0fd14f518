/*
 * Copies the static Battle flags isdead and isattack onto this object's Animator each frame, and
 * ends an attack one second after it is seen by clearing Battle.isattack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimatorParameters : MonoBehaviour
{
    public Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Battle.isdead)
        {
            animator.SetBool("isdead", true);
        }
        if (Battle.isattack)
        {
            animator.SetBool("isattack", true);
            // A new coroutine starts on every frame that the flag is still set, and each one
            // clears Battle.isattack after one second.
            StartCoroutine(WaitForIt());
        }
        if (!Battle.isattack)
        {
            animator.SetBool("isattack", false);
        }
        if (!Battle.isdead)
        {
            animator.SetBool("isdead", false);
        }
    }
    IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(1);
        Battle.isattack = false;
    }

}
