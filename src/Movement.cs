/*
 * Moves a CharacterController each frame from raw axis input. It adds ground-plane velocity to a
 * vertical velocity that persists between frames under gravity, and switches controller height for
 * crouching.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    private CharacterController controller;
    private Vector3 forward, strafe, vertical;

    private float forwardSpeed = 6;
    private float strafeSpeed = 6;
    private float maxJumpHeight = 2;
    private float timeToMaxHeight = .5f;
    private float gravity;

    private float jumpSpeed;

    private bool isCrouching;

    public float pushForce = 10f;

    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
        // Jump physics comes from height and time to apex: gravity is -2*2/(0.5*0.5) = -16 and
        // jump speed is 2*2/0.5 = 8, so a jump peaks 2 units up after 0.5 s.
        gravity = -2 * maxJumpHeight / (timeToMaxHeight * timeToMaxHeight);
        jumpSpeed = 2 * maxJumpHeight / timeToMaxHeight;
    }

    // Update is called once per frame
    void Update()
    {
        float vertical_movement = Input.GetAxisRaw("Vertical");
        float horizontal_movement = Input.GetAxisRaw("Horizontal");

        forward = vertical_movement * forwardSpeed * transform.forward;
        strafe = horizontal_movement * strafeSpeed * transform.right;

        vertical += gravity * Time.deltaTime * Vector3.up;

        if(controller.isGrounded)
        {
            // When grounded, a small constant downward speed replaces the accumulated gravity, so
            // fall speed stops growing on the ground.
            vertical = Vector3.down;
            if(Input.GetKeyDown(KeyCode.Space))
            {
                vertical = jumpSpeed * Vector3.up;
            }
            if(Input.GetKeyDown(KeyCode.LeftShift))
            {
                isCrouching = true;
            }
            else if (Input.GetKeyUp(KeyCode.LeftShift))
            {
                isCrouching = false;
            }
        }

        if (isCrouching)
        {
            controller.height = 1f;
        }
        else
        {
            controller.height = 2f;
        }

        Vector3 motion = forward + strafe + vertical;
        // Speeds are in units per second and are scaled by deltaTime only here.
        controller.Move(motion * Time.deltaTime);
    }

}
