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

        // Emission grows with damage taken: with maxHealth 100 and currentHealth 75, damageTaken is
        // 0.25, giving a quarter of maxEmission.
        float damageTaken = 1f - (float)currentHealth / maxHealth;
        float emission = maxEmission * damageTaken;

        particles.minEmission = emission;
        particles.maxEmission = emission;
    }
}
