/*
 * Spins the object steadily; rotation gives degrees per second per axis.
 */
using UnityEngine;

public class RotateByVector : MonoBehaviour
{
    public Vector3 rotation;

    private void Update()
    {
        transform.Rotate(rotation * Time.deltaTime);
    }
}
