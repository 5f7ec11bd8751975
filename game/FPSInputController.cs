using UnityEngine;

[System.Serializable]
[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
    private CharacterMotor motor;
    /// <summary>
    /// RequireComponent ensures a CharacterMotor is present, so motor is never null here.
    /// </summary>
    void Awake() { motor = GetComponent<CharacterMotor>(); }
    /// <summary>
    /// Input is normalized, clamped to 1, then squared: a half-tilted stick (0.5) gives 0.25 speed,
    /// and diagonal keys (length 1.41) give 1.
    /// </summary>
    void Update()
    {
        // Get the input vector from kayboard or analog stick
        Vector3 directionVector= new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")); if (directionVector != Vector3.zero)
        {
            // Get the length/magnitude of the input vector
            float directionLength = directionVector.magnitude; directionVector = directionVector / directionLength;
            // Make sure the length is no bigger than 1
            directionLength = Mathf.Min(1, directionLength);
            // Make the input vector more sensitive towards the extremes and less sensitive in the middle
            // This makes it easier to control slow speeds when using analog sticks
            directionLength = directionLength * directionLength; directionVector= directionVector *directionLength;
        }
        // Apply the direction to the CharacterMotor
        motor.inputMoveDirection = transform.rotation * directionVector; motor.inputJump = Input.GetButton("Jump");
    }
}
