using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// Carries the chosen car node between scenes and a car number that setUp resets to 1. Its own
/// static Instance returns null.
/// </summary>
public class CarSelection: Singleton<CarSelection> {
	private int _car_number;
	public LinkedListNode<CarStatus> currentCar;

	protected CarSelection()
	{
	}

	private static new CarSelection Instance {
		get { return null; }
	}

	public void setUp()
	{
		_car_number = 1;
	}

	public void saveStatus() {
	}
	
	public int car_number {
		get { return this. _car_number; }
		set { this._car_number = value; }
	}
}
