/*
 * Moves a charged 2D ball with forces. Each frame it pushes away from same-charge balls and walls
 * within 50 units and pulls toward opposite-charge ones in the same range. Its collisions update a
 * win flag that every instance shares. Start caches the four tagged groups once, so _magnet only
 * sees objects that existed at that moment. _isPlus decides which pair of tags repels and which
 * attracts.
 */
using UnityEngine;

public class MagnetBall : MonoBehaviour
{
    /// <summary>
    /// Static, so all balls share one value. It becomes true when a ball stops touching an
    /// opposite-charge ball and false on every frame such contact lasts.
    /// </summary>
    static public bool _isWinCheck = false;
    private GameObject[] _ballCong;
    private GameObject[] _ballTru;
    private GameObject[] _wallCong;
    private GameObject[] _wallTru;
    private Rigidbody2D _rigi;
    /// <summary>
    /// True makes this ball treat Ball+ and Wall+ as its own charge, and false swaps the roles.
    /// </summary>
    public bool _isPlus = true;
    /// <summary>
    /// Strength of attraction toward opposite charges. _push is the strength of repulsion from same
    /// charges. Both are multiplied by Time.deltaTime each frame.
    /// </summary>
    public float _speed = 500;
    public float _push = 1000;

    private float _hut = 1;


    void Start()
    {
        // Caches the body and the four tag groups. Objects tagged after this point are never
        // affected.
        _rigi = GetComponent<Rigidbody2D>();
        _ballCong = GameObject.FindGameObjectsWithTag("Ball+");
        _ballTru = GameObject.FindGameObjectsWithTag("Ball-");
        _wallCong = GameObject.FindGameObjectsWithTag("Wall+");
        _wallTru = GameObject.FindGameObjectsWithTag("Wall-");
    }

    void Update()
    {
        _magnet();
    }

    private void _magnet()
    {
        if (_isPlus)
        {
            // Repulsion: the direction runs from the other ball toward this one. Excluding
            // this.gameObject keeps the ball from reacting to itself, since it carries the tag
            // being scanned.
            for (int i = 0; i < _ballCong.Length; i++)
            {
                float d = Vector2.Distance(_ballCong[i].transform.position, transform.position);

                if (d < 50 && _ballCong[i] != this.gameObject)
                {
                    Vector2 direction = transform.position - _ballCong[i].transform.position;
                    direction.Normalize();
                    _rigi.AddForce(direction * _push * Time.deltaTime);
                }
            }

            // Attraction: the direction points from this ball to the target. Example: with the
            // ball at (0,0) and a target at (30,0), the distance is 30 < 50 and the direction is
            // (1,0), so the force is (500*deltaTime, 0) with the default _speed.
            for (int i = 0; i < _ballTru.Length; i++)
            {
                float d = Vector2.Distance(_ballTru[i].transform.position, transform.position);
                Vector2 direction = _ballTru[i].transform.position - transform.position;
                direction.Normalize();
                if (d < 50)
                {
                    _rigi.AddForce(direction * _speed * Time.deltaTime);
                }
            }

            // Same-charge walls repel the same way. A wall 60 units away is past the 50 cutoff and
            // adds nothing.
            for (int i = 0; i < _wallCong.Length; i++)
            {
                float d = Vector2.Distance(_wallCong[i].transform.position, transform.position);
                if (d < 50)
                {
                    Vector2 direction = transform.position - _wallCong[i].transform.position;
                    direction.Normalize();
                    _rigi.AddForce(direction * _push * Time.deltaTime);
                }
            }

            // Opposite-charge walls attract with _speed, like opposite balls.
            for (int i = 0; i < _wallTru.Length; i++)
            {
                float d = Vector2.Distance(_wallTru[i].transform.position, transform.position);
                Vector2 direction = _wallTru[i].transform.position - transform.position;
                direction.Normalize();
                if (d < 50)
                {
                    _rigi.AddForce(direction * _speed * Time.deltaTime);
                }
            }
        }

        // Mirror of the branch above, with Ball- and Wall- as the same charge and Ball+ and Wall+
        // as the opposite one.
        if (!_isPlus)
        {
            for (int i = 0; i < _ballTru.Length; i++)
            {
                float d = Vector2.Distance(_ballTru[i].transform.position, transform.position);

                if (d < 50 && _ballTru[i] != this.gameObject)
                {
                    Vector2 direction = transform.position - _ballTru[i].transform.position;
                    direction.Normalize();
                    _rigi.AddForce(direction * _push * Time.deltaTime);
                }
            }

            for (int i = 0; i < _ballCong.Length; i++)
            {
                float d = Vector2.Distance(_ballCong[i].transform.position, transform.position);
                Vector2 direction = _ballCong[i].transform.position - transform.position;
                direction.Normalize();
                if (d < 50)
                {
                    _rigi.AddForce(direction * _speed * Time.deltaTime);
                }
            }

            for (int i = 0; i < _wallTru.Length; i++)
            {
                float d = Vector2.Distance(_wallTru[i].transform.position, transform.position);
                if (d < 50 && _wallTru[i] != this.gameObject)
                {
                    Vector2 direction = transform.position - _wallTru[i].transform.position;
                    direction.Normalize();
                    _rigi.AddForce(direction * _push * Time.deltaTime);
                }
            }

            for (int i = 0; i < _wallCong.Length; i++)
            {
                float d = Vector2.Distance(_wallCong[i].transform.position, transform.position);
                Vector2 direction = _wallCong[i].transform.position - transform.position;
                direction.Normalize();
                if (d < 50)
                {
                    _rigi.AddForce(direction * _speed * Time.deltaTime);
                }
            }

        }
    }

    /// <summary>
    /// Leaving contact with an opposite-charge ball sets the shared flag. OnCollisionStay2D clears
    /// it again on any frame that some contact continues, so the latest callback from any ball
    /// decides the value.
    /// </summary>
    private void OnCollisionExit2D(Collision2D other)
    {
        if (_isPlus)
        {
            if (other.gameObject.tag == "Ball-")
            {
                _isWinCheck = true;
            }
        }
        else
        {
            if (other.gameObject.tag == "Ball+")
            {
                _isWinCheck = true;
            }
        }
    }

    private void OnCollisionStay2D(Collision2D other)
    {
        if (_isPlus)
        {
            if (other.gameObject.tag == "Ball-")
            {
                _isWinCheck = false;
            }
        }
        else
        {
            if (other.gameObject.tag == "Ball+")
            {
                _isWinCheck = false;
            }
        }
    }
}
