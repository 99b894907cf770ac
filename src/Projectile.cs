using UnityEngine;

public class Projectile : MonoBehaviour {

	Vector3 start;
	Vector3 target;
	float height;
	float duration;
	float progress;
	bool flying;
	NetworkViewID owner;
	int damage;

	/// <summary>
	/// Flies from start to target at speed along an arc whose height grows with curve and with
	/// the distance, flat at both ends.
	/// </summary>
	public void Fire(Vector3 start, Vector3 target, float speed, NetworkViewID owner, int damage, float curve)
	{
		this.start = start;
		this.target = target;
		this.owner = owner;
		this.damage = damage;
		float distance = Vector3.Distance(start, target);
		height = distance * curve * 0.25f;
		duration = distance / speed;
		progress = 0;
		flying = true;
		transform.position = start;
	}

	void Update () {
		if(!flying)
		{
			return;
		}
		progress = Mathf.Clamp01(progress + Time.deltaTime / duration);
		transform.position = Vector3.Lerp(start, target, progress) + Vector3.up * (Mathf.Sin(progress * Mathf.PI) * height);
		if(progress >= 1)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Only a ship other than the owner's is hurt.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		Transform root = other.transform.root;
		ShipHealth health = root.GetComponent<ShipHealth>();
		if(health && root.networkView.viewID != owner)
		{
			health.RecordHit(damage);
			Destroy(gameObject);
		}
	}
}
