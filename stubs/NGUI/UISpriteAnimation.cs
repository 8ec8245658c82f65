// Stand-in for NGUI's UISpriteAnimation (NGUI, not in the repository): plays the atlas sprites whose
// names start with namePrefix. Atlases carry no sprite lists here, so only the settings are kept.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = "";
    public bool loop = true;
}
