/*
 * Pickup attaches the item to a holder and returns it, and Drop releases it.
 */
using UnityEngine;

public interface Pickupable
{
    GameObject Pickup(GameObject upPicker);

    void Drop();

}
