using UnityEngine;

public class ThrowingKnife : MonoBehaviour, Pickupable, Shootable
{
    public void Drop()
    {
    }

    public GameObject Pickup(GameObject upPicker)
    {
        return this.gameObject;
    }

    public void shoot() 
    {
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
