/*
 * Reads keyboard input every frame to walk the object left or right and to push it upward when
 * Space is pressed.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    bool jumped = false;
    Animator anim;
    public float speed = 6f;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Movement();

    }

    void Movement()
    {
        if (Input.GetAxisRaw("Horizontal") > 0)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
            transform.eulerAngles = new Vector2(0, 0);
        }
        if (Input.GetAxisRaw("Horizontal") < 0)
        {
            // Both directions translate along local right. The 180-degree Y rotation flips that
            // axis, so the object moves left and faces left.
            transform.Translate(Vector3.right * speed * Time.deltaTime);
            transform.eulerAngles = new Vector2(0, 180);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            GetComponent<Rigidbody2D>().AddForce(transform.up * 200f);
        }
    }

}
