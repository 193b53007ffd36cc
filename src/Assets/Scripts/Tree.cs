using UnityEngine;

public class Tree : MonoBehaviour
{
    public GameObject logs;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider collision) {
        // Matches only Unity's default clone name. Logs spawn where the tree stood.
        if (collision.gameObject.name.Equals("Projectile(Clone)")) {
            Destroy(this.gameObject);
            Instantiate(logs, this.transform.position, this.transform.rotation);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
