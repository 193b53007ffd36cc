/*
 * A carried item that can be set alight. Pickup makes its Rigidbody kinematic and parents it to
 * the picker, and Drop returns it to free physics. ignite spawns a copy of the scene object named
 * Fire here and destroys that copy after 75 seconds.
 */
using UnityEngine;

public class Logs : MonoBehaviour, Pickupable, Ignitable
{
    public void Drop()
    {
        transform.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<Rigidbody>().mass = 1;
        transform.parent = null;
    }

    public void ignite()
    {
        Debug.Log("Ignited");
        Destroy(Instantiate(GameObject.Find("Fire"), transform.position, transform.rotation), 75.0f);
    }

    public GameObject Pickup(GameObject upPicker)
    {
        gameObject.transform.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.transform.GetComponent<Rigidbody>().mass = 0;
        gameObject.transform.parent = upPicker.transform;
        // The 1.1 right and 0.7 up offsets are both in the picker's local space.
        gameObject.transform.position = upPicker.transform.position + upPicker.transform.TransformDirection(new Vector3(1.1f, 0, 0)+new Vector3(0, .7f, 0));
        gameObject.transform.rotation = new Quaternion(0,0,0,0);
        return this.gameObject;
    }

}
