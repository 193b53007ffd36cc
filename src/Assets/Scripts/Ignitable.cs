/*
 * Projectile calls ignite when the object it hits, or one of its parents, implements this.
 */
using UnityEngine;

public interface Ignitable 
{
    void ignite();
}
