using UnityEngine;

public class Playerteam : MonoBehaviour
{
    public int weapon = 3;
    public bool weaponget;
    public GameObject theweapon;

    /// <summary>
    /// The weapon is collected on the next Update rather than in the trigger, and isBattle blocks
    /// dragging until then.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        Player player = other.gameObject.GetComponent<Player>();

        if (player != null)
        {
            weaponget = true;
            Battle.isBattle = true;
        }
    }
    private void Update()
    {
        if (weaponget == true)
        {
            Player.Playercount += weapon;
            // Destruction is delayed 0.5 seconds, so the weapon is spent at once: a second trigger
            // adds nothing.
            weapon = 0;
            Destroy(theweapon.gameObject, 0.5f);
            weaponget = !weaponget;
            // Toggling rather than setting false assumes isBattle was true from the trigger.
            Battle.isBattle = !Battle.isBattle;
        }
    }
}
