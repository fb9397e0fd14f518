/*
 * Per-scene settings: Player compares its count with totalCount, and ugui builds the next scene's
 * name from stage.
 */
using UnityEngine;

public class GameManagerLogic : MonoBehaviour
{
    public int totalCount;
    public int stage;
}
