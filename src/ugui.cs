/*
 * Button handlers for quitting, returning to mainmenu, restarting after a death and moving to the
 * next stage. Restart puts the object named thePlayer back at its start point, destroys Playerdead
 * and flips Battle.isdead after 1.5 seconds. Next loads the next stage scene, clears every enemy
 * death and reward flag, resets Playercount to 2 and flips Player.clear after 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ugui : MonoBehaviour
{
    public GameManagerLogic manager;
    public GameObject Playerdead;
    public Transform target;
    public GameObject monster;
    public GameObject Playerclear;

    // Start is called before the first frame update
    void Start()
    {
        monster = GameObject.Find("thePlayer");
        target = monster.GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClickQuit()
    {
        Application.Quit();
    }

    public void OnClickrestart()
    {
        target.position = new Vector3(-10.5f, -21.1f, 0.0f);
        Destroy(Playerdead.gameObject);
        StartCoroutine(Dead());
    }

    public void OnClickMainmenu()
    {
        SceneManager.LoadScene("mainmenu");
    }

    public void OnClicknext()
    {
        // Example: a stage value of 2 loads the scene named stage0_2.
        SceneManager.LoadScene("stage0_"+manager.stage);
        Enemy1.enemy1dead = false;
        Enemy2.enemy2dead = false;
        Enemy.enemydead = false;
        Enemy.alreadydead = false;
        Enemy1.alreadydead1 = false;
        Enemy2.alreadydead2 = false;
        Player.Playercount = 2;
        StartCoroutine(clear());
    }
    IEnumerator Dead()
    {
        yield return new WaitForSeconds(1.5f);
        // This is a toggle, so it inverts whatever value isdead holds when the delay ends.
        Battle.isdead = !Battle.isdead;
    }
    IEnumerator clear()
    {       
        yield return new WaitForSeconds(0.5f);
        // Also a toggle: each call to OnClicknext inverts Player.clear once more.
        Player.clear = !Player.clear;
    }

}
