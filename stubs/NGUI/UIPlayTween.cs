// Stand-in for NGUI's UIPlayTween (NGUI, not in the repository): the game only holds references to it.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
}
