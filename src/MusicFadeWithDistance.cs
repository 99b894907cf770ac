/*
 * Pauses or resumes the attached audio to match UserOptions.musicOn, and fades the volume linearly
 * to zero at maxDistance from target. For example, a maxDistance of 100 and a distance of 25 give
 * a volume of 0.75.
 */
using UnityEngine;

public class MusicFadeWithDistance : MonoBehaviour {

    public Transform target;
    public float maxDistance;

    // Update is called once per frame
    void Update () {
        if (audio.isPlaying && !UserOptions.musicOn)
            audio.Pause ();
        else if (!audio.isPlaying && UserOptions.musicOn)
            audio.Play ();

        if (target) {
            float distance = Vector3.Distance (transform.position, target.position);

            audio.volume = (maxDistance - distance)/maxDistance;
        }
    }
}
