// Stand-in for the Edelweiss decal system asset (namespace Edelweiss.DecalSystem), a renderer part
// that is not in this repo: a plain replacement that draws nothing. SkinnedDecals adds its mesh
// renderer through the virtual factory when it starts, so a subclass picks the renderer's class.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
	public class SkinnedDecals : MonoBehaviour
	{
		void Start() { AddSkinnedDecalsMeshRendererComponentToGameObject(gameObject); }

		protected virtual SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<SkinnedDecalsMeshRenderer>();
		}
	}

	public class SkinnedDecalsMeshRenderer : MonoBehaviour { }
	public class SkinnedDecalProjectorComponent : MonoBehaviour { }
	public class SkinnedDecalProjectorGroup : MonoBehaviour { }
}
