using UnityEngine;

public class Rotate : MonoBehaviour
{

    Vector3 angle;

    // Use this for initialization
    void Start()
    {
        // Spins about Y at 100 degrees per second, keeping x and z as they were at Start.
        angle = transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        angle.y += Time.deltaTime * 100f;
        transform.eulerAngles = angle;
    }
}
