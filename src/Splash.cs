/*
 * Steps the texture's x offset by 0.125 every 0.04 s, then destroys the root object once the
 * offset passes 1.
 */
using UnityEngine;

public class Splash : MonoBehaviour
{
    private float timeTillNext;
    private float scrollSpeed = 0.04f;
    private float offset = 0.125f;
    public Vector2 offsetVector;

    private void Start()
    {
        timeTillNext = Time.time + scrollSpeed;
    }

    private void Update()
    {
        if (timeTillNext < Time.time)
        {
            offsetVector.x += offset;
            renderer.material.mainTextureOffset = offsetVector;
            timeTillNext = Time.time + scrollSpeed;
        }
        // Starting from x 0, the ninth step (1.125) is the first past 1.
        if (offsetVector.x > 1f)
        {
            Destroy(transform.root.gameObject);
        }
    }
}
