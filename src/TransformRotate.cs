/*
 * Spins the object about its local z axis at speed degrees per second; for example, 90 gives a
 * quarter turn each second. The rotation restarts from zero on each enable.
 */
using UnityEngine;

[System.Serializable]
public class TransformRotate : MonoBehaviour
{

    public float speed;

    // Update is called once per frame
    void Update()
    {
        Vector3 angles = transform.localEulerAngles;
        angles.z = transform.localEulerAngles.z + (speed * Time.deltaTime);
        transform.localEulerAngles = angles;
    }

    public void OnEnable()
    {
        transform.localEulerAngles = Vector3.zero;
    }

    void Main()
    {
    }
}
