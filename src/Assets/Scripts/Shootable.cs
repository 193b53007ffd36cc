/*
 * A held item that implements this fires on Fire1 instead of being thrown.
 */
using UnityEngine;

public interface Shootable {

    void shoot();
}
