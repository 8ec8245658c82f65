// Stand-in for NGUI's UIAtlas (NGUI, not in the repository): the component of an atlas prefab that
// UISprite.atlas points at. There are no textures here, so it carries no sprite data.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
