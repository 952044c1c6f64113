/*
 * Activates _wave whenever any 2D collider enters this object's trigger, ignoring which collider
 * it is.
 */
using UnityEngine;

public class underWater : MonoBehaviour
{
    public GameObject _wave;
    void OnTriggerEnter2D(Collider2D other)
    {
        _wave.SetActive(true);
    }
}
