/*
 * Holds the shared CarSelection, fetched or added on Awake and reset with setUp.
 */
using UnityEngine;

public class CarSelectManager : Singleton<CarSelectManager> {

	public CarSelection carSelect;

	protected CarSelectManager()
	{
	}

	private void Awake()
	{
		carSelect = Singleton<CarSelectManager>.Instance.GetOrAddComponent<CarSelection>();
		carSelect.setUp ();
	}
}
