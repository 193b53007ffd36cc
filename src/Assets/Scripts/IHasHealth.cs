/*
 * Holds a health value and operations to damage, heal and kill the owner.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IHasHealth
{
    float health {get; set;}
    
    void takeDamage(float amount);

    void heal(float amount);

    void die();
}
