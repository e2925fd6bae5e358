/*
 * Holds player health, which is lowered by InputControl and read by the UI and the ending check.
 */
using UnityEngine;

public class PlayerCondition : MonoBehaviour
{
    public GameObject HurtText;

    public int Health;
    public int HealthMax { get; private set; }

    public static PlayerCondition Instance;

    /// <summary>
    /// Subtracts and clamps at 0, e.g. 5 health losing 10 becomes 0, not -5.
    /// </summary>
    public void LoseHealth(int amtToLose)
    {
        Health -= amtToLose;
        if (Health < 0)
            Health = 0;
    }

    void Awake()
    {
        Instance = this;
        // HealthMax keeps the starting Health value set on the component.
        HealthMax = Health;
    }
}
