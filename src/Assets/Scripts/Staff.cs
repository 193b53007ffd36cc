/*
 * A held item that fires projectiles. Pickup and Drop switch its Rigidbody and parenting, and
 * shoot clones the scene object named Projectile at the first child's position, using the staff's
 * rotation, and removes the clone after 5 seconds.
 */
using UnityEngine;

public class Staff : MonoBehaviour, Pickupable, Shootable
{
    private float speed = 25.0f;

    public GameObject Pickup(GameObject upPicker){
        gameObject.transform.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.transform.GetComponent<Rigidbody>().mass = 0;
        gameObject.transform.parent = upPicker.transform;
        // The right offset follows the picker's facing, but the 0.7 lift is in world space.
        gameObject.transform.position = upPicker.transform.position + upPicker.transform.TransformDirection(Vector3.right)+new Vector3(0, .7f, 0);
        gameObject.transform.rotation = new Quaternion(0,0,0,0);
        return this.gameObject;
        
    }

    public void Drop()
    {
        transform.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<Rigidbody>().mass = 1;
        transform.parent = null;
    }
    
    public void shoot() 
    {
        // Child 0 serves as the muzzle and must exist, or GetChild throws.
        GameObject projectile = Instantiate(GameObject.Find("Projectile"),transform.GetChild(0).transform.position,transform.rotation);
        projectile.transform.Translate(Vector3.forward*1.0f*Time.deltaTime);
        Destroy(projectile, 5);
    }

    void OnTriggerEnter(Collider other) {
    }
    



}
