/*
 * Caches this object's Slider at Start; the attribute requires a Text component.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Text))]
public class VolumeController : MonoBehaviour {

    Slider mySlider;

    void Start()
    {
        mySlider = GetComponent <Slider>();
    }


	void Update () {

        
	}
}
