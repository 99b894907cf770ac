/*
 * Fires one projectile from each side cannon toward a point range units straight ahead of that
 * cannon, and hands owner, damage and curve to each Projectile. It then destroys its own object,
 * so one instance fires only once.
 */
using UnityEngine;

public class GalleonSpecialAbility : MonoBehaviour {
	
    public GameObject projectilePrefab;
    public Transform[] sideCannons;

    public float range = 30;
    public float projectileSpeed = 72;
    public int damage = 35;
    public float curve = 0.75f;
    [HideInInspector]
    public NetworkViewID owner;

    public void Fire (){
        foreach (Transform cannon in sideCannons) {
            Vector3 spot = cannon.position + cannon.forward * range;
            GameObject projectile = (GameObject)Instantiate (projectilePrefab, cannon.position, cannon.rotation);
            Projectile projectileScript = projectile.GetComponent<Projectile>();
            projectileScript.Fire (cannon.position, spot, projectileSpeed, owner, damage, curve);

        }
		
        Destroy(this.gameObject);
    }
	
}
