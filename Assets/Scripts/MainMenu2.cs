/*
 * Orbits this object around a center transform. Start snaps it onto the circle of the given
 * radius, and each frame Update turns it about the axis, then pulls its distance back toward the
 * radius.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu2 : MonoBehaviour
{
    public Transform center;

    public Vector3 axis;

    public float radius;

    public float radiusSpeed;

    public float rotationSpeed;

    public MainMenu2()
    {
        axis = Vector3.up;
        radius = 2f;
        radiusSpeed = 0.5f;
        rotationSpeed = 80f;
    }

    public virtual void Start()
    {
        this.transform.position = (this.transform.position - center.position).normalized * radius + center.position;
    }

    public virtual void Update()
    {
        this.transform.RotateAround(center.position, axis, rotationSpeed * Time.deltaTime);
        var desiredPosition = (this.transform.position - center.position).normalized * radius + center.position;
        // The correction moves at most radiusSpeed units per second, so a changed radius is
        // reached gradually rather than in one jump.
        this.transform.position = Vector3.MoveTowards(this.transform.position, desiredPosition, Time.deltaTime * radiusSpeed);
    }
}
