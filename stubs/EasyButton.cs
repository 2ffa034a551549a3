// Stand-in for the EasyButton component of a touch-input plugin: it only holds what the scripts
// set. The host's "show" prints its texture.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public bool isActivated;
	public Texture2D NormalTexture;
}
