/*
 * Makes the decal library build its renderer from the local DS_SkinnedDecalsMeshRenderer subclass.
 */
using UnityEngine;

public class DS_SkinnedDecals : Edelweiss.DecalSystem.SkinnedDecals
{
	protected override Edelweiss.DecalSystem.SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
	{
		var l_DecalsMeshRenderer = a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>();
		
		return l_DecalsMeshRenderer;
	}
}
