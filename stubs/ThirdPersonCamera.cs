// A plain stand-in for the Standard Assets' ThirdPersonCamera, the follow camera that FaucetSwitch turns off.
using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour {
}
