/*
 * Local subclass of the library's skinned decals mesh renderer, attached by DS_SkinnedDecals.
 */
using UnityEngine;

public class DS_SkinnedDecalsMeshRenderer : Edelweiss.DecalSystem.SkinnedDecalsMeshRenderer
{
}
