/*
 * Forces this object's world rotation back to one fixed Euler orientation on every physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class ball_ef_s : MonoBehaviour
{
    private Quaternion rot;
    public void Start()
    {
        rot = transform.rotation;
    }
    public void FixedUpdate()
    {
        transform.rotation = Quaternion.Euler(1.85466f, 272.4364f, 322.472f);
    }
}
