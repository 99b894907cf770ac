using UnityEngine;

public class HitText : MonoBehaviour {
    private Transform camTransform;
    public float fadeOutTime = 1;
    float currentTime = 0;

    public string text = "";
    public float speed = 2;

    Color startColor;

	// Use this for initialization
	void Start () {

        TextMesh textMesh = gameObject.GetComponent<TextMesh>();
        if (textMesh)
            textMesh.text = text;

        // The camera is cached once, so the text keeps facing the camera that was main at spawn.
        camTransform = Camera.mainCamera.transform;
	}
	
	// Update is called once per frame
	void Update () {
        currentTime += Time.deltaTime;

        Color color = renderer.material.color;
        // Alpha stays near full early (0.97 at half of fadeOutTime) and drops sharply near the end.
        float progress = Mathf.Pow (currentTime/fadeOutTime, 5);
        color.a = 1 - progress;

        transform.Translate (Vector3.up * Time.deltaTime * speed);
        renderer.material.color = color;
        transform.rotation = camTransform.rotation;

        if (currentTime > fadeOutTime) {
            Destroy (gameObject);
        }
	}

}
