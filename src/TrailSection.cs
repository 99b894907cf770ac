/*
 * Plain data holder for a point, an up direction and a time.
 */
using UnityEngine;

public class TrailSection
{
    public Vector3 point;
    public Vector3 upDir;
    public float time;
}
