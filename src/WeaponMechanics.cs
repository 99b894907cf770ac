/*
 * Fires projectiles at a target at most once every rateOfFire seconds and spawns a special
 * ability, each tagged with this ship's view ID.
 */
using UnityEngine;

public class WeaponMechanics : MonoBehaviour {

	public GameObject projectilePrefab;
	public GameObject specialAbilityPrefab;
	public float rateOfFire = 2;
	public float projectileSpeed = 40;
	public int damage = 20;
	public float curve = 0.5f;
	[HideInInspector]
	public float nextTimeToFire;

	/// <summary>
	/// A call before nextTimeToFire does nothing.
	/// </summary>
	public void Fire(Vector3 target)
	{
		if(Time.time < nextTimeToFire)
		{
			return;
		}
		GameObject projectile = (GameObject)Instantiate(projectilePrefab, transform.position, transform.rotation);
		projectile.GetComponent<Projectile>().Fire(transform.position, target, projectileSpeed, networkView.viewID, damage, curve);
		// With rateOfFire 2, a shot at time 1 blocks further shots until time 3.
		nextTimeToFire = Time.time + rateOfFire;
	}

	public void SpecialAbility()
	{
		// No cooldown is checked here.
		GameObject ability = (GameObject)Instantiate(specialAbilityPrefab, transform.position, transform.rotation);
		GalleonSpecialAbility abilityScript = ability.GetComponent<GalleonSpecialAbility>();
		abilityScript.owner = networkView.viewID;
		abilityScript.Fire();
	}
}
