/*
 * Moves forward at 25 units per second, with a downward drift that grows by 0.0006 each frame. On
 * any trigger hit it despawns, unless the collider is named Tip or Staff, and ignites any
 * Ignitable on the hit object.
 */
using System;
using UnityEngine;

public class Projectile : MonoBehaviour
{
    private float speed= 25.0f;
    private float currentGravity = 0;
    private float constantGravity = .0006f;
    
    void OnTriggerEnter(Collider col){
        // Despawn if not stopped by staff or staff top.
        if (!col.gameObject.name.Equals("Tip") && !col.gameObject.name.Equals("Staff")) {
            Destroy(this.gameObject);
        }

        // This still runs after the Destroy above, because Unity defers destruction to the end of
        // the frame.
        igniteIfIgnitable(col);
    }

    private void igniteIfIgnitable(Collider col)
    {
        Ignitable ignitable = col.gameObject.GetComponentInParent<Ignitable>();
        if (ignitable != null) {
            ignitable.ignite();
        }
    }
    
    void Update(){
        currentGravity += constantGravity;
        Vector3 move = new Vector3(0,(-currentGravity),1);
        transform.Translate(move*speed*Time.deltaTime);
    }
}
