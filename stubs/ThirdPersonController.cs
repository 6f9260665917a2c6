// A plain stand-in for the Standard Assets' ThirdPersonController: only the field that Player sets.
// The squirrel is moved by example/Play.cs's walk command.
using UnityEngine;

public class ThirdPersonController : MonoBehaviour {
	public float jumpHeight;
}
