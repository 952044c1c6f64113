/*
 * Recolors and retags each object entering this 2D trigger whose tag matches any entry of _other,
 * so later tag checks see it as _changeTag.
 */
using UnityEngine;

public class ChangeBall : MonoBehaviour
{
    public string[] _other;
    public Color _color;
    public string _changeTag;
    private void Start()
    {

    }
    private void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        for (int i = 0; i < _other.Length; i++)
        {
            if (other.gameObject.tag == _other[i])
            {
                other.transform.GetComponent<SpriteRenderer>().color = _color;
                other.tag = _changeTag;
            }
        }
    }
}
