/*
 * Every frame, once the shared player health drops to zero or below, flags this object's Animator
 * as dead.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDie : MonoBehaviour
{
    private bool DiePlayed;

    private void Start()
    {
    }

    private void Update()
    {
        // A health of exactly 0 already counts as dead, and a true DiePlayed suppresses the flag.
        if (PlayerCondition.Instance.Health > 0 || this.DiePlayed) { return; }
        GetComponent<Animator>().SetBool("IsDead", true);
    }
}
