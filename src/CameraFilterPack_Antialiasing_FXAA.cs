/*
 * Runs the camera image through a fixed FXAA shader, passing it only a time value and the screen
 * size; if the shader is not found, the image is copied unchanged.
 */
using UnityEngine;
[ExecuteInEditMode]
[AddComponentMenu("Camera Filter Pack/Antialiasing/FXAA")]
public class CameraFilterPack_Antialiasing_FXAA : MonoBehaviour {
	#region Variables
	public Shader SCShader;
	private Vector4 ScreenResolution;
	#endregion



	#region Properties

	private float TimeX=1.0f;
	private Material SCMaterial;
	Material material
	{
		get
		{
			if(SCMaterial == null)
			{
				SCMaterial = new Material(SCShader);
				SCMaterial.hideFlags = HideFlags.HideAndDontSave;		
			}
			return SCMaterial;
		}
	}
	#endregion
	
	// Use this for initialization
	void Start () 
	{
		// Looks up the shader by name at Start, and disables the component when the platform does
		// not support image effects.
		SCShader = Shader.Find("CameraFilterPack/Antialiasing_FXAA");
		if(!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}
	}
	#region OnRenderImage

	void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
	{
		if(SCShader != null)
		{
			// Time runs at full speed and wraps to 0 past 100, which happens after about 100
			// seconds.
			TimeX+=Time.deltaTime;
			if (TimeX>100) TimeX = 0;
			material.SetFloat("_TimeX", TimeX);
			// The screen size is passed as a Vector2, which becomes a Vector4 with z and w set to
			// 0; it reflects the screen, not the source texture.
			material.SetVector("_ScreenResolution",new Vector2(Screen.width,Screen.height));
			Graphics.Blit(sourceTexture, destTexture, material);
		}
		else
		{
			Graphics.Blit(sourceTexture, destTexture);
		}
	}
	#endregion

	void Update ()
	{
	}
	#region OnDisable
	/// <summary>
	/// Destroys the cached material; the getter recreates it if rendering runs again.
	/// </summary>
	void OnDisable ()
	{
		if(SCMaterial)
		{
			DestroyImmediate(SCMaterial);
		}
	}
	#endregion
}
