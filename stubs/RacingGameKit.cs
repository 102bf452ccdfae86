// Stand-in for the racing kit asset (namespace RacingGameKit: physics, AI drivers and race rules),
// which is not in this repo: a plain replacement. When its track is switched on, Race_Manager puts the
// racers' cars in the scene from the prefabs that the scene gives it and registers each racer, counts
// down one a second, then keeps the race clock until the race is finished. The driving itself (speed,
// lap, standing, finish) is set from outside, by the example's commands.
using System.Collections.Generic;
using UnityEngine;

namespace RacingGameKit
{
	public class Racer_Detail
	{
		public string RacerName;
		public bool IsPlayer;
		public int RacerStanding;
	}

	public class Race_Manager : MonoBehaviour
	{
		public GameObject HumanRacerPrefab;
		public GameObject[] AIRacerPrefabs = new GameObject[0];
		public List<Racer_Detail> RegisteredRacers = new List<Racer_Detail>();
		public int CurrentCount = 3;
		public bool IsRaceStarted, IsRaceFinished;
		public float TimeTotal;
		public int RaceActiveLap = 1, RaceLaps = 3;
		float second;

		void Awake()
		{
			Spawn(HumanRacerPrefab, true);
			foreach (GameObject prefab in AIRacerPrefabs) Spawn(prefab, false);
		}

		void Spawn(GameObject prefab, bool player)
		{
			Vector3 grid = transform.position + new Vector3(3 * RegisteredRacers.Count, 0, 0);
			Instantiate(prefab, grid, transform.rotation);
			RegisteredRacers.Add(new Racer_Detail { RacerName = player ? "Player" : prefab.name, IsPlayer = player, RacerStanding = RegisteredRacers.Count + 1 });
		}

		void Update()
		{
			if (!IsRaceStarted && (second += Time.deltaTime) >= 1f)
			{
				second -= 1f;
				IsRaceStarted = --CurrentCount == 0;
			}
			else if (IsRaceStarted && !IsRaceFinished) TimeTotal += Time.deltaTime;
		}
	}

	public class SpeedometerUI : MonoBehaviour { }
	public class SpeedometerUIVehicleConnector : MonoBehaviour { }
}
