using UnityEngine;

/// <summary>
/// Moves the character through its CharacterController from the input that FPSInputController sets
/// every frame: walks along inputMoveDirection, falls under gravity and jumps when inputJump is set
/// while grounded.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour
{
    // The direction and length of the wanted move, in world space
    [System.NonSerialized] public Vector3 inputMoveDirection = Vector3.zero;
    // Is the jump button held?
    [System.NonSerialized] public bool inputJump = false;

    public float maxForwardSpeed = 6.0f;
    public float gravity = 20.0f;
    public float jumpHeight = 1.0f;

    private CharacterController controller;
    private float verticalSpeed = 0.0f;
    private bool grounded = false;

    void Awake() { controller = GetComponent<CharacterController>(); }

    void Update()
    {
        // Standing stops the fall; a jump starts with the speed that reaches jumpHeight: v = sqrt(2 g h)
        if (grounded)
            verticalSpeed = inputJump ? Mathf.Sqrt(2 * jumpHeight * gravity) : 0;
        else
            verticalSpeed -= gravity * Time.deltaTime;
        Vector3 movement = inputMoveDirection * maxForwardSpeed + new Vector3(0, verticalSpeed, 0);
        grounded = (controller.Move(movement * Time.deltaTime) & CollisionFlags.CollidedBelow) != 0;
    }
}
