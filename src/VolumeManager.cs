/*
 * Awake finds or adds the Volume component on the singleton and loads the saved volumes.
 */
using UnityEngine;

public class VolumeManager : Singleton<VolumeManager> {

	public Volume volume;

  protected VolumeManager(){}
  void Awake(){

        volume = Singleton<VolumeManager>.Instance.GetOrAddComponent<Volume>();
        volume.setUp();
}

}
