// Stand-in for Invector's third-person and AI controller package; not its code.
// Fields only: the game's scripts read and write them, and nothing here acts on them.
using UnityEngine;

namespace Invector
{
    public class v_AIMotor : MonoBehaviour
    {
        public enum AIStates { Idle, Chase }
        public AIStates currentState;
    }

    public class v_AIController : v_AIMotor
    {
        public float currentHealth;
        public bool agressive = true;
        public float maxDetectDistance;
        public float distanceToLostTarget;
    }
}

namespace Invector.CharacterController
{
    public class vTopDownController : MonoBehaviour
    {
        public float currentHealth;
        public float maxHealth;
    }
}

public class v_AICompanion : MonoBehaviour
{
    public enum CompanionState { Follow, Stay }
    public float currentHealth;
    public float maxHealth;
    public float patrolSpeed;
    public CompanionState companionState;
}
