/*
 * Grows its object from 0.01 toward targetScale while fading the material's "_BumpAmt" from 64
 * toward 0, then destroys the object once it passes targetScale.
 */
using UnityEngine;

public class DistortGrow : MonoBehaviour {

    public float targetScale = 3;
    public float speed = 3f;

    float currentScale = 0;

    // Use this for initialization
    void Start () {
        transform.localScale = Vector3.one * 0.01f;
        currentScale = 0.01f;
    }
	
    // Update is called once per frame
    void Update () {
        // Each frame adds speed times deltaTime, so with the defaults of 3 and 3 the growth takes
        // about one second.
        currentScale += Mathf.Clamp (speed * Time.deltaTime, 0, targetScale);
        transform.localScale = Vector3.one * currentScale;

        float percentage = currentScale / targetScale;

        renderer.material.SetFloat ("_BumpAmt", (1 - percentage) * 64);

        if (currentScale > targetScale)
            Destroy (gameObject);
    }
}
