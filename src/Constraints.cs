/*
 * Pins chosen axes of the object's position every frame and lets the other axes move freely.
 */
using UnityEngine;

public class Constraints : MonoBehaviour {

    public bool ConstrainX;
    public bool ConstrainY;
    public bool ConstrainZ;

    public float OverrideX;
    public float OverrideY;
    public float OverrideZ;
    public bool UseOverrides;

    float startingX;
    float startingY;
    float startingZ;

    /// <summary>
    /// Records the position once at start. Constrained axes return to these values when overrides
    /// are off.
    /// </summary>
    void Start()
    {
        startingX = this.transform.position.x;
        startingZ = this.transform.position.z;
        startingY = this.transform.position.y;
    }

    void Update()
    {
        // Each constrained axis takes its override when UseOverrides is set, and its starting
        // value otherwise. For example, with ConstrainY on, overrides off and a starting y of 2, y
        // is reset to 2 every frame.
        Vector3 overallPos = new Vector3((ConstrainX) ? ((UseOverrides) ? OverrideX : startingX) : (this.transform.position.x),
                                     (ConstrainY) ? ((UseOverrides) ? OverrideY : startingY) : (this.transform.position.y),
                                     (ConstrainZ) ? ((UseOverrides) ? OverrideZ : startingZ) : (this.transform.position.z));


        this.transform.position = overallPos;
    }
}
