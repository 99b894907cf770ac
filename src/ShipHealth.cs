using UnityEngine;

public class ShipHealth : MonoBehaviour
{
    public int maxHealth;
    [HideInInspector] public int currentHealth;
    public float maxEmission;
    public ParticleEmitter particles;

    private void Start()
    {
        currentHealth = maxHealth;
    }

    public void RecordHit(int damage)
    {
        currentHealth -= damage;

        particles.emit = true;

        // Emission grows with damage taken: with maxHealth 100 and currentHealth 75, num is 0.25,
        // giving a quarter of maxEmission.
        float num = 1f - (float)currentHealth / (float)maxHealth;
        float num2 = maxEmission * num;

        particles.minEmission = num2;
        particles.maxEmission = num2;
    }
}
