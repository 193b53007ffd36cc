/*
 * A held item that is Shootable, so Fire1 calls shoot instead of throwing it. Pickup and Drop
 * switch its Rigidbody and parenting the same way as the other items.
 */
using UnityEngine;

public class ThrowingKnife : MonoBehaviour, Pickupable, Shootable
{
    public void Drop()
    {
        transform.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<Rigidbody>().mass = 1;
        transform.parent = null;
    }

    public GameObject Pickup(GameObject upPicker)
    {
        gameObject.transform.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.transform.GetComponent<Rigidbody>().mass = 0;
        gameObject.transform.parent = upPicker.transform;
        gameObject.transform.position = upPicker.transform.position + upPicker.transform.TransformDirection(Vector3.right)+new Vector3(0, .7f, 0);
        gameObject.transform.rotation = new Quaternion(0,0,0,0);
        return this.gameObject;
    }

    public void shoot() 
    {
        // Clones the whole object, including this component, at the same world position and
        // rotation with no parent and no force, while the held knife stays in hand.
        Instantiate(this.gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
