/*
 * Bobs and spins the child "Circle" as a marker, and shows it only while the ShipMovement passed
 * to SetMovementScript reports moving.
 */
using UnityEngine;

public class DiamondScript : MonoBehaviour {

    private Transform diamond;
    private ShipMovement shipMovement;

    public Vector3 offset = new Vector3 ();

    // Use this for initialization
    void Start () {
        diamond = transform.FindChild ("Circle");
    }
	
    // Update is called once per frame
    void Update () {
        // The sine keeps the bob within one unit above or below offset, and one full cycle takes
        // about 3.14 seconds.
        diamond.localPosition = offset + new Vector3 (0, Mathf.Sin (Time.time * 2), 0);
        diamond.localEulerAngles = new Vector3 (270, diamond.localEulerAngles.y + Time.deltaTime * 30, 0);

        if (shipMovement)
            diamond.renderer.enabled = shipMovement.moving;
        else
            diamond.renderer.enabled = false;


    }

    public void SetMovementScript(ShipMovement newMovementScript)
    {
        shipMovement = newMovementScript;
    }

}
