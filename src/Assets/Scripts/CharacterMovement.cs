/*
 * Reads input each frame to jump, move, strafe and turn the object, tracks health shown in the
 * HealthText UI element, and holds at most one item. Touching a Pickupable picks it up, Drop
 * releases it, and Fire1 fires it through Shootable or else throws it. Update calls die every
 * frame; at zero health or below this destroys the object, shows GameOver and quits five seconds
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterMovement : MonoBehaviour, IHasHealth
{ 
    /// <summary>
    /// Set and cleared together with itemInHand: pickup needs it false, while drop and fire need it
    /// true.
    /// </summary>
    private bool isItemInHand = false;

    private GameObject itemInHand;
    private float speed=10.0f;
    private float jumpStrength=450000000;
    private float rotateSensitivity=200.0f;
    public float health { get; set; }

    //Begins at game start. Used to initialize game behaviour (health, ammo, etc)
    void Start()
    {
        health = 200;

        //Setting up onscreen heath display
        GameObject.Find("HealthText").GetComponent<Text>().text = "Health: " + health; 
    }

    void OnTriggerEnter(Collider col)
    {
        col.gameObject.name.Equals("Terrain");  
    }
    
    void OnCollisionEnter(Collision collision) {
        Pickupable pickupable = collision.gameObject.GetComponent<Pickupable>();
        // Only one item is held at a time, so other Pickupable collisions are ignored until that
        // item is dropped or thrown.
        if (pickupable != null && isItemInHand == false){
            itemInHand = pickupable.Pickup(this.gameObject);
            isItemInHand = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        bool isAir = checkForAirborne();
        float turn = Input.GetAxis("Horizontal");
        float move =Input.GetAxis("Vertical");
        float strafe = Input.GetAxis("HorizontalStrafe");

        //Jumping
        if (Input.GetButtonDown("Jump") && isAir == false)
        {
            GetComponent<Rigidbody>().AddForce(transform.TransformDirection(Vector3.up) * jumpStrength);
        }

        //Standard Movement
        transform.Translate(0, 0, move * Time.deltaTime * speed);
        // Both translations are in local space, so strafing follows the current facing.
        transform.Translate(strafe * Time.deltaTime * speed,0, 0);
        transform.Rotate(0, turn * Time.deltaTime * rotateSensitivity, 0);

        // Health is checked every frame, so damage from any source ends the game within a frame.
        die();


        //Inventory Movement
        if (Input.GetButtonDown("Drop") && isItemInHand == true){
            drop();
        }

        if (Input.GetButtonDown("Fire1") && isItemInHand == true){
           shoot();
        }




    }      
    public void takeDamage(float amount) {
        this.health -= amount;
        GameObject.Find("HealthText").GetComponent<Text>().text = "Health: " + health;
    }

    public void heal(float amount) {
        this.health += amount;
        GameObject.Find("HealthText").GetComponent<Text>().text = "Health: " + health;
    }

    
    public void die(){
        if(this.health <= 0){
            Destroy(this.gameObject);
            Text gameOverText = GameObject.Find("GameOver").GetComponent<Text>();
            gameOverText.enabled=true;
            // The wait runs on the GameOver Text, so the five-second delay is not cut off when
            // this object is destroyed.
            gameOverText.StartCoroutine(terminate());          
         }
    }

    IEnumerator terminate() {
        yield return new WaitForSeconds(5);
        Application.Quit(); 
    }

    /// <summary>
    /// Counts as grounded when vertical speed is within ±0.001, so the peak of a jump also counts
    /// as grounded.
    /// </summary>
    private bool checkForAirborne(){
        if (this.GetComponent<Rigidbody>().velocity.y <= 0.001f && this.GetComponent<Rigidbody>().velocity.y >= -0.001f){
            return false;
        }else {
            return true;
        }
    }

    private void drop(){
        itemInHand.GetComponent<Pickupable>().Drop();
        itemInHand = null;
        isItemInHand = false;
    }

    private void shoot(){
        Shootable s = itemInHand.GetComponent<Shootable>();
        if (s != null){
            s.shoot();
        } else {
            throwItem();
        }
    }

    private void throwItem() {
        // Keeps the reference because drop() sets itemInHand to null.
        GameObject thrown = itemInHand;
        drop();
        thrown.AddComponent<Rigidbody>();
        // The 250 up and 1000 forward are in the player's local space.
        thrown.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0, 250, 1000 ) ));
    }

}
