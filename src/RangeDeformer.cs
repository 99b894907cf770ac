using System;
using UnityEngine;

[Serializable]
public class RangeDeformer
{
    public float forwardMultiplier = 0.9f;
    public float baseMultiplier = 0.5f;

    public float DeformDistance(float dis, float min, float range, float dot)
    {
        // Distance is held between min and a facing-scaled cap; with range 100 the cap is 140 when
        // dot is 1 and 40 when dot is -1.
        return Mathf.Clamp(dis, min, forwardMultiplier * range + baseMultiplier * range * dot);
    }
}
