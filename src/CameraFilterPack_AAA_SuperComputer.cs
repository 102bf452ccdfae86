/*
 * Applies a full-screen shader effect to the camera image, feeding it the Inspector settings and a
 * slowly advancing time value through a lazily created material. Static Change fields let other
 * code drive the settings at runtime. Start and OnValidate copy the instance values into these
 * fields, and Update in play mode copies them back, so a value written to a static field takes
 * effect on the next frame. Because the statics are shared, every instance of this component reads
 * and writes the same set.
 */
using UnityEngine;
[ExecuteInEditMode]
[AddComponentMenu("Camera Filter Pack/AAA/Super Computer")]
public class CameraFilterPack_AAA_SuperComputer : MonoBehaviour {
	#region Variables
	public Shader SCShader;
	private Vector4 ScreenResolution;
	[Range(0.0f, 1f)]
	public float _AlphaHexa = 1f;
	/// <summary>
	/// These statics are shared by all instances, so the last Start or OnValidate to run decides
	/// what every instance picks up in its next Update.
	/// </summary>
	public static Color ChangeBorderColor;
	public static Color ChangeHexaColor;
	public static float ChangeValue;
	public static float ChangeBorderSize = 1f;
	public static float ChangeSpotSize = 2.8f;
	public static float ChangeAlphaHexa = 1f;
	public static Vector2 Changecenter;
	public static float ChangeRadius;
	[Range(-20.0f, 20.0f)]
	public float ShapeFormula = 10f;
	
	[Range(0.0f, 6.0f)]
	public float Shape = 1f;
	
	[Range(-4.0f, 4.0f)]
	public float _BorderSize = 1f;
	public Color _BorderColor = new Color (0f,0.2f,1f,1f);
	public float _SpotSize = 2.5f;
	
	public Vector2 center = new Vector2 (0f, 0f);
	public float Radius= 0.77f; 
	#endregion



	#region Properties

	private float TimeX=1.0f;
	private Material SCMaterial;
	/// <summary>
	/// Creates the material on first use and hides it from the hierarchy and from scene saving;
	/// after OnDisable destroys it, the next render builds a new one.
	/// </summary>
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
		Changecenter = center;
		ChangeRadius = Radius;
		ChangeValue = ShapeFormula;
		ChangeAlphaHexa = _AlphaHexa;
		ChangeBorderSize = _BorderSize;
		ChangeBorderColor = _BorderColor;
		ChangeSpotSize = _SpotSize;
		// Looks up the shader by name, replacing whatever was assigned in the Inspector; if the
		// name is not found the field stays null and rendering falls back to a plain copy.
		SCShader = Shader.Find("CameraFilterPack/AAA_Super_Computer");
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
			// Time runs at a quarter of real speed and wraps to 0 past 100. At 60 frames per
			// second each frame adds about 0.0042, so the wrap happens after about 400 seconds.
			TimeX+=Time.deltaTime/4;
			if (TimeX>100) TimeX = 0;
			material.SetFloat("_TimeX", TimeX);
			material.SetFloat("_Value",ShapeFormula);
			material.SetFloat("_Value2",Shape);
			material.SetFloat("_PositionX",center.x);
			material.SetFloat("_PositionY",center.y);
			material.SetFloat("_Radius",Radius);
			material.SetFloat("_BorderSize",_BorderSize);
			material.SetColor("_BorderColor",_BorderColor);
			material.SetFloat("_AlphaHexa",_AlphaHexa);
			material.SetFloat("_SpotSize",_SpotSize);
			// The resolution is taken from the source texture, so it follows the actual render
			// target size.
			material.SetVector("_ScreenResolution",new Vector4(sourceTexture.width,sourceTexture.height,0,0));
			Graphics.Blit(sourceTexture, destTexture, material);
		}
		else
		{
			Graphics.Blit(sourceTexture, destTexture);
		}
	}
	#endregion
	
	void OnValidate()
	{
		ChangeValue = ShapeFormula;
		Changecenter = center;
		ChangeRadius = Radius;
		ChangeBorderSize = _BorderSize;
		ChangeBorderColor = _BorderColor;
		ChangeSpotSize = _SpotSize;
		ChangeAlphaHexa = _AlphaHexa;
	}
	
	void Update ()
	{
		// This runs only in play mode, so Inspector edits made in edit mode are not overwritten by
		// the statics.
		if (Application.isPlaying)
		{
			ShapeFormula = ChangeValue;
			center = Changecenter;
			Radius = ChangeRadius;
			_BorderSize = ChangeBorderSize;
			_BorderColor = ChangeBorderColor;
			_SpotSize = ChangeSpotSize;
			_AlphaHexa = ChangeAlphaHexa;
		}
	}

	#region OnDisable
	void OnDisable ()
	{
		if(SCMaterial)
		{
			DestroyImmediate(SCMaterial);
		}
	}
	#endregion
}
